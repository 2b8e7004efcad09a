using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of the security node: its category only.
    /// </summary>
    class PGSecurity : BTPropertyGrid
    {
        private calravia.TiPABX.LogicalParameter.Model.Security security;

        public PGSecurity(string key, calravia.TiPABX.LogicalParameter.Model.Security m)
            : base(key)
        {
            this.security = m;
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGSecurityBuilder.Build(this, security);
        }
    }
}
