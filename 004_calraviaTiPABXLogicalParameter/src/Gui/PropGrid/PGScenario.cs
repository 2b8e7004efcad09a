using System;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using calravia.TiPABX.LogicalParameter.Gui.plugin;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of one scenario, with the same properties as its entry in PGListaScenari.
    /// </summary>
    class PGScenario : BTPropertyGrid
    {
        private calravia.TiPABX.LogicalParameter.Model.Scenario scenario;

        internal IdPropScenario Ids { get; set; }

        public PGScenario(string key, calravia.TiPABX.LogicalParameter.Model.Scenario pScenario)
            : base(key)
        {
            this.scenario = pScenario;
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGScenarioBuilder.Build(this, scenario);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            SetModified();
            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Start-on-open and open-on-start are edited in the command editor in single-command
        /// mode, as in PGListaScenari.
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

        public override void SetImages()
        {
            PGUtil.SetImgList(this, Ids.idRispAuto, imgListYesNo);
            PGUtil.SetImgList(this, Ids.idCallinAutOpen, imgListYesNo);
            PGUtil.SetImgList(this, Ids.idRoomMonitor, imgListYesNo);
        }
    }
}
