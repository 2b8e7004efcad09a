using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using calravia.TiPABX.LogicalParameter.Model;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of the internal stations of a scenario: the two CITO flags.
    /// </summary>
    class PGPostiInterni : BTPropertyGrid
    {
        private PostiInterni postiInterni;

        public int IdCITO1 { get; set; }

        public int IdCITO2 { get; set; }

        public int IdLUIn { get; set; }

        public PGPostiInterni(string key, PostiInterni pi)
            : base(key)
        {
            this.postiInterni = pi;
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGPostiInterniBuilder.Build(this, postiInterni);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            SetModified();
            base.OnPropertyChanged(e);
        }
    }
}
