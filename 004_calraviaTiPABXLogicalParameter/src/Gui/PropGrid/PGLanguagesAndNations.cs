using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.Managers;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using calravia.TiPABX.LogicalParameter.Gui.plugin;
using calravia.TiPABX.LogicalParameter.Model;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of the languages and nations; its button opens the emergency numbers and voice
    /// messages editor.
    /// </summary>
    class PGLanguagesAndNations : BTPropertyGrid
    {
        private LanguagesAndNations languagesAndNations;

        public PGLanguagesAndNations(string key, LanguagesAndNations l)
            : base(key)
        {
            this.languagesAndNations = l;
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGLanguagesAndNationsBuilder.Build(this, languagesAndNations);
        }

        /// <summary>
        /// The editor works on copies of the lists; OK puts its lists into the model.
        /// </summary>
        protected override void OnPropertyButtonClicked(PropertyButtonClickedEventArgs e)
        {
            using (PluginLanguageAndNation p = new PluginLanguageAndNation(AppFolderManager.GetFolder(FolderType.temporaryFolder)))
            {
                p.ClearLanguagesAndNations();
                p.LanguagesNations = languagesAndNations;
                if (p.ShowDialog() == DialogResult.OK)
                {
                    LanguagesAndNations edited = p.LanguagesNations;
                    languagesAndNations.EmergencyNumberList = edited.EmergencyNumberList;
                    languagesAndNations.WavMessagesList = edited.WavMessagesList;
                    SetModified();
                }
            }
            base.OnPropertyButtonClicked(e);
        }
    }
}
