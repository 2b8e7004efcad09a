using System.IO;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.Managers;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using calravia.TiPABX.LogicalParameter.Gui.plugin;
using calravia.TiPABX.LogicalParameter.Model;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of one extension of a scenario.
    /// </summary>
    class PGDerivato : BTPropertyGrid
    {
        private Derivato derivato;

        public int IdDescription { get; set; }

        internal IdPropDerivato Ids { get; set; }

        public int IdCitoEnable
        {
            get { return Ids.idCitoEnable; }
        }

        public int IdCitoServiceEnable
        {
            get { return Ids.idCitoServiceEnable; }
        }

        public int IdGenericCall
        {
            get { return Ids.idGenericCall; }
        }

        public int IdCitoGenericCall
        {
            get { return Ids.idCitoGenericCall; }
        }

        public PGDerivato(string key, Derivato d)
            : base(key)
        {
            this.derivato = d;
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGDerivatoBuilder.Build(this, derivato);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            SetModified();
            base.OnPropertyChanged(e);
        }

        protected override void OnPropertyButtonClicked(PropertyButtonClickedEventArgs e)
        {
            if (EditLineeUrbane(e))
                SetModified();
            base.OnPropertyButtonClicked(e);
        }

        /// <summary>
        /// The incoming and outgoing lines of an extension ("1|3") are chosen among the urban lines
        /// of the project's conf.xml. True when the choice was confirmed and written.
        /// </summary>
        internal static bool EditLineeUrbane(PropertyButtonClickedEventArgs e)
        {
            using (PluginLineeUrbane p = new PluginLineeUrbane(Path.Combine(AppFolderManager.GetFolder(FolderType.systemFolder), AppAttributes.XmlName)))
            {
                p.InitSelection(e.PropertyEnum.Property.Value.GetValue().ToString());
                if (p.ShowDialog() == DialogResult.OK)
                {
                    e.PropertyEnum.Property.Value.SetValue(p.GetSelection());
                    return true;
                }
            }
            return false;
        }
    }
}
