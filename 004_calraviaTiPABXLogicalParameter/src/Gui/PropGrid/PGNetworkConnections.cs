using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of the network-connections node: its category only.
    /// </summary>
    class PGNetworkConnections : BTPropertyGrid
    {
        private calravia.TiPABX.LogicalParameter.Model.NetworkConnections networkConnections;

        public PGNetworkConnections(string key, calravia.TiPABX.LogicalParameter.Model.NetworkConnections m)
            : base(key)
        {
            this.networkConnections = m;
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGNetworkConnectionsBuilder.Build(this, networkConnections);
        }
    }
}
