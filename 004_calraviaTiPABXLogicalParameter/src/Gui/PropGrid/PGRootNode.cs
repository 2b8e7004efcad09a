using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of the root node: the application name.
    /// </summary>
    class PGRootNode : BTPropertyGrid
    {
        private calravia.TiPABX.LogicalParameter.Model.RootNode rootNode;

        public PGRootNode(string key, calravia.TiPABX.LogicalParameter.Model.RootNode m)
            : base(key)
        {
            this.rootNode = m;
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGRootNodeBuilder.Build(this, rootNode);
        }
    }
}
