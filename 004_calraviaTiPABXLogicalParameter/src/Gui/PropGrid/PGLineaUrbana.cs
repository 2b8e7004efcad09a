using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using calravia.TiPABX.LogicalParameter.Model;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of one urban line of a scenario.
    /// </summary>
    class PGLineaUrbana : BTPropertyGrid
    {
        private LineaUrbana linUrb;

        public LineaUrbana LinUrb
        {
            get { return linUrb; }
        }

        public PGLineaUrbana(string key, LineaUrbana lu)
            : base(key)
        {
            this.linUrb = lu;
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGLineaUrbanaBuilder.Build(this, linUrb);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            SetModified();
            base.OnPropertyChanged(e);
        }
    }
}
