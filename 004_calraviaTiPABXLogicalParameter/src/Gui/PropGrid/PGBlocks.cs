using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of the blocks node: its category only.
    /// </summary>
    class PGBlocks : BTPropertyGrid
    {
        private calravia.TiPABX.LogicalParameter.Model.Blocks blocks;

        public PGBlocks(string key, calravia.TiPABX.LogicalParameter.Model.Blocks m)
            : base(key)
        {
            this.blocks = m;
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGBlocksBuilder.Build(this, blocks);
        }
    }
}
