using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using calravia.TiPABX.LogicalParameter.Model;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of the urban lines of a scenario: the DOSA and DISA settings and every line.
    /// </summary>
    class PGListaLineeUrbane : BTPropertyGrid
    {
        private LineeUrbane listLinUrb;

        public LineeUrbane ListLinUrb
        {
            get { return listLinUrb; }
        }

        public PGListaLineeUrbane(string key, LineeUrbane linee)
            : base(key)
        {
            this.listLinUrb = linee;
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGLineaUrbanaBuilder.Build(this, listLinUrb);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            SetModified();
            base.OnPropertyChanged(e);
        }
    }
}
