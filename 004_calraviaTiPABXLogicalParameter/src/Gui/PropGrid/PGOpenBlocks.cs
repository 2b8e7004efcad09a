/*
 * Edits the list of blocked open commands of an OpenBlocks model in a property grid. The
 * constructor stores the model, lets PGOpenBlocksBuilder fill the grid, then resets tags and sets
 * images. A property button click opens the open-blocks plugin in multiple-commands mode, starting
 * from the model's BlockedOpen. On OK it replaces that list with the dialog's selection and shows
 * a localized summary as the property value.
 */
using System;
using System.Text;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.plugin;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Internationalization;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    class PGOpenBlocks : BTPropertyGrid
    {
        private calravia.TiPABX.LogicalParameter.Model.OpenBlocks openBlocks;

        public PGOpenBlocks(string key, calravia.TiPABX.LogicalParameter.Model.OpenBlocks o) :
            base(key)
        {
            this.openBlocks = o;
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGOpenBlocksBuilder.Build(this, openBlocks);
        }

        protected override void OnPropertyButtonClicked(PropertyButtonClickedEventArgs e)
        {
            PluginOpenBlocks p = (PluginOpenBlocks)PluginManager.GetPlugin(PluginType.OpenBlocks);
            p.ClearOpens();
            // The dialog starts from the model's current blocked commands rather than from the
            // property's displayed text.
            p.OpenArray = openBlocks.BlockedOpen;
            p.SetMode(OpenEditorMode.multipleCommands);

            if (p == null)
                return;

            PluginOpenBlocks.commandName = !string.IsNullOrEmpty(e.PropertyEnum.Property.Name) ? e.PropertyEnum.Property.Name : string.Empty;

            if (p.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The model's contents are replaced with the dialog's OpenArray entries, in the
                // same order.
                openBlocks.BlockedOpen.Clear();
                foreach (string o in p.OpenArray)
                {
                    openBlocks.BlockedOpen.Add(o);
                }

                // The shown value is a summary, not the commands: with 3 entries it is "3 "
                // followed by the localized CommandsConfigured text, and with none it is the
                // localized NoCommands text.
                e.PropertyEnum.Property.Value.SetValue((openBlocks.BlockedOpen == null || openBlocks.BlockedOpen.Count <= 0) ? Internationalization.Localize.RM.GetString(SetupDescriptor.OpenBlocks_NoCommands) : openBlocks.BlockedOpen.Count + " " + Internationalization.Localize.RM.GetString(SetupDescriptor.OpenBlocks_CommandsConfigured));

                // Only reached on OK, so a cancelled dialog leaves both the model and the modified
                // state unchanged.
                SetModified();
            }

            base.OnPropertyButtonClicked(e);
        }

    }
}
