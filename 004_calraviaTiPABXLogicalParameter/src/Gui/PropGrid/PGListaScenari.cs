/*
 * Shows the scenarios of a ScenariDomotici model in a property grid and lets the user pick one
 * open command for a property through the open-blocks plugin dialog. The constructor stores the
 * model and creates the id lists. It then lets PGScenarioBuilder fill the grid and copies each
 * IdList entry's three property ids into flat lists, before resetting tags and setting images.
 * SetImages gives those three ids of every scenario the yes/no image list. A property button click
 * loads the current value into the plugin, shows it, and on OK writes back the first chosen
 * command, or an empty string if none was chosen.
 */
using System;
using System.Collections.Generic;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using calravia.TiPABX.LogicalParameter.Gui.plugin;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Internationalization;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    class PGListaScenari : BTPropertyGrid
    {
        calravia.TiPABX.LogicalParameter.Model.ScenariDomotici scenari;
        /// <summary>
        /// Created empty by the constructor and read after PGScenarioBuilder.Build runs; nothing in
        /// this class adds to it, so its entries come from outside this class, such as the builder.
        /// </summary>
        internal List<IdPropScenario> IdList
        {
            get
            {
                return idList;
            }
            set { idList = value; }
        }
        private List<IdPropScenario> idList;

        /// <summary>
        /// Parallel to IdList: index i holds the idRispAuto of IdList[i], filled in Initialize.
        /// </summary>
        public List<int> IdRispAutoList
        {
            get
            {
                return idRispAutoList;
            }
            set
            {
                idRispAutoList = value;
            }
        }
        private List<int> idRispAutoList;

        public List<int> IdCallinAutOpenList
        {
            get
            {
                return idCallinAutOpenList;
            }
            set
            {
                idCallinAutOpenList = value;
            }
        }
        private List<int> idCallinAutOpenList;

        public List<int> IdRoomMonitorList
        {
            get
            {
                return idRoomMonitorList;
            }
            set
            {
                idRoomMonitorList = value;
            }
        }
        private List<int> idRoomMonitorList;

        public PGListaScenari(string key, calravia.TiPABX.LogicalParameter.Model.ScenariDomotici pScenari)
            : base(key)
        {
            scenari = pScenari;
            // The lists must exist before Initialize, which adds to them, and before SetImages,
            // which walks IdList.
            IdList = new List<IdPropScenario>();
            IdRispAutoList = new List<int>();
            IdCallinAutOpenList = new List<int>();
            IdRoomMonitorList = new List<int>();
            // Initialize must run before SetImages, which only finds ids that are already in
            // IdList.
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder.PGScenarioBuilder.Build(this, scenari);
            // Entries are added in IdList order, so index i of each flat list refers to the same
            // scenario.
            foreach (IdPropScenario item in IdList)
            {
                IdRispAutoList.Add(item.idRispAuto);
                IdCallinAutOpenList.Add(item.idCallinAutOpen);
                IdRoomMonitorList.Add(item.idRoomMonitor);
            }
        }

      protected override void OnPropertyButtonClicked(PropertyButtonClickedEventArgs e)
        {

            PluginOpenBlocks p = (PluginOpenBlocks)PluginManager.GetPlugin(PluginType.OpenBlocks);
            // The shared plugin is cleared and put in single-command mode on every click, so no
            // earlier selection or mode carries over.
            p.ClearOpens();
            p.SetMode(OpenEditorMode.singleCommand);
            // A blank or whitespace-only value adds nothing and the dialog opens empty; a
            // non-blank value is added as is, untrimmed.
            if (!e.PropertyEnum.Property.Value.GetValue().ToString().Trim().Equals(string.Empty))
            {
                p.AddOpen(e.PropertyEnum.Property.Value.GetValue().ToString());
            }
            if (p == null)
                return;
            // The clicked property's name reaches the dialog through the static commandName field,
            // or an empty string if the name is null or empty.
            PluginOpenBlocks.commandName = !string.IsNullOrEmpty(e.PropertyEnum.Property.Name) ? e.PropertyEnum.Property.Name : string.Empty;
            if (p.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Only the first selected command is kept; an empty selection clears the property
                // value.
                if (p.OpenArray.Count > 0)
                {
                    e.PropertyEnum.Property.Value.SetValue(p.OpenArray[0]);
                }
                else
                    e.PropertyEnum.Property.Value.SetValue(string.Empty);
                // Marked modified only on OK; any other dialog result leaves the value and
                // modified state untouched.
                SetModified();
            }
            base.OnPropertyButtonClicked(e);
        }

        public override void SetImages()
        {
            foreach (IdPropScenario item in IdList)
            {
                // Each scenario's three properties share the yes/no image list.
                PGUtil.SetImgList(this, item.idRispAuto, imgListYesNo);
                PGUtil.SetImgList(this, item.idCallinAutOpen, imgListYesNo);
                PGUtil.SetImgList(this, item.idRoomMonitor, imgListYesNo);
            }
        }



    }
}
