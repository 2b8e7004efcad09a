/*
 * Adds the blocks section to its property grid as a bare root category titled with the model's
 * description, with name and comment labels under BlocksDescriptor keys and no child rows.
 */
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid;
using calravia.TiPABX.LogicalParameter.Model;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
    class PGBlocksBuilder
    {
        public static void Build(PGBlocks pg, Blocks blocks)
        {
            if(pg == null)
                return;

            PropertyEnumerator rootEnum = null;

            rootEnum = pg.AppendRootCategory(pg.NewId(), blocks.Description);

            pg.PropList.Add(rootEnum);
            pg.AddPrpNameLabel(rootEnum.Property.Id, BlocksDescriptor.Description);
            pg.AddPrpCommentLabel(rootEnum.Property.Id, BlocksDescriptor.Comment);



        }

         
    }
}
