using System.Collections.Generic;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using calravia.TiPABX.LogicalParameter.Gui.plugin;
using calravia.TiPABX.LogicalParameter.Model;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of the open commands, one sub-category each; IdOpenCommands[i] holds the ids of
    /// Commands[i].
    /// </summary>
    class PGOpenCommands : BTPropertyGrid
    {
        private OpenCommands openCommands;

        internal List<IdPropOpenCommand> IdOpenCommands { get; set; }

        public PGOpenCommands(string key, OpenCommands o)
            : base(key)
        {
            this.openCommands = o;
            IdOpenCommands = new List<IdPropOpenCommand>();
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGOpenCommandsBuilder.Build(this, openCommands);
        }

        /// <summary>
        /// Enabling a command enables its name, open and text rows; disabling greys them out, as
        /// the builder does.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            for (int i = 0; i < IdOpenCommands.Count; i++)
            {
                IdPropOpenCommand ids = IdOpenCommands[i];
                if (ids.idEnable == e.PropertyEnum.Property.Id)
                {
                    bool enabled = openCommands.Commands[i].Enable == 1;
                    EnableProperty(FindProperty(ids.idDescription), enabled);
                    EnableProperty(FindProperty(ids.idOpen), enabled);
                    EnableProperty(FindProperty(ids.idTxtIn), enabled);
                    EnableProperty(FindProperty(ids.idTxtOut), enabled);
                }
            }
            SetModified();
            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// The open of a command is edited in the command editor in single-command mode.
        /// </summary>
        protected override void OnPropertyButtonClicked(PropertyButtonClickedEventArgs e)
        {
            PluginOpenBlocks p = (PluginOpenBlocks)PluginManager.GetPlugin(PluginType.OpenBlocks);
            p.ClearOpens();
            p.SetMode(OpenEditorMode.singleCommand);
            if (!e.PropertyEnum.Property.Value.GetValue().ToString().Trim().Equals(string.Empty))
            {
                p.AddOpen(e.PropertyEnum.Property.Value.GetValue().ToString());
            }
            PluginOpenBlocks.commandName = !string.IsNullOrEmpty(e.PropertyEnum.Property.Name) ? e.PropertyEnum.Property.Name : string.Empty;
            if (p.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (p.OpenArray.Count > 0)
                    e.PropertyEnum.Property.Value.SetValue(p.OpenArray[0]);
                else
                    e.PropertyEnum.Property.Value.SetValue(string.Empty);
                SetModified();
            }
            base.OnPropertyButtonClicked(e);
        }
    }
}
