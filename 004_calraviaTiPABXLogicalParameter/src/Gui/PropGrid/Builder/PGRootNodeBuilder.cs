/*
 * Builds the grid for the root node: a root category captioned with r.Name and one read-only list
 * property bound to that same Name, both labelled from SetupDescriptor.
 */
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Model;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
    class PGRootNodeBuilder
    {
        public static void Build(PGRootNode pg, calravia.TiPABX.LogicalParameter.Model.RootNode r)
        {
            // When no grid is given, nothing is built and the model is not read.
            if (pg == null)
                return;

            PropertyEnumerator rootEnum;
            PropertyEnumerator propEnum;

            // Root node
            rootEnum = pg.AppendRootCategory(pg.NewId(), r.Name);
            pg.PropList.Add(rootEnum);
            pg.AddPrpNameLabel(rootEnum.Property.Id, SetupDescriptor.ApplicationName);
			pg.AddPrpCommentLabel(rootEnum.Property.Id, SetupDescriptor.ApplicationComment);

            // Nome sotto-nodo
            propEnum = pg.AppendProperty(rootEnum, pg.NewId(), "$name", r, "Name", "$name");
            propEnum.Property.Feel = pg.GetRegisteredFeel("list");
            // Set read-only through PGUtil, the same way the hidden command property is in the
            // open-commands grid.
            PGUtil.SetValueReadOnly(propEnum, true);
            pg.PropList.Add(propEnum);
            pg.AddPrpNameLabel(propEnum.Property.Id, SetupDescriptor.ApplicationDescription);
            pg.AddPrpCommentLabel(propEnum.Property.Id, SetupDescriptor.ApplicationComment);
        }
    }
}
