using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of the setup node: its category only.
    /// </summary>
    class PGSetup : BTPropertyGrid
    {
        private calravia.TiPABX.LogicalParameter.Model.Setup setup;

        public PGSetup(string key, calravia.TiPABX.LogicalParameter.Model.Setup m)
            : base(key)
        {
            this.setup = m;
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGSetupBuilder.Build(this, setup);
        }
    }
}
