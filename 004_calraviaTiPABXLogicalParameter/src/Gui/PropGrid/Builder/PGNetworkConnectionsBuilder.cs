/*
 * Fills a network-connections property grid with a single root category titled by the model's
 * description, adds that category to the grid's property list, and attaches name and comment
 * labels to it.
 */
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Model;
using calravia.TiPABX.LogicalParameter.Internationalization;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
    /// <summary>
    /// Constructs the Network Connection property grid
    /// </summary>
    class PGNetworkConnectionsBuilder
    {
        public static void Build(PGNetworkConnections pg, NetworkConnections NC)
        {
            // A null grid makes the method return before anything is built.
            if (pg == null)
                return;
            PropertyEnumerator rcat = null;

            //
            // This is the Root Property Category of the Property Grid
            //
            rcat = pg.AppendRootCategory(pg.NewId(), NC.Description);
            pg.PropList.Add(rcat);

            // Both labels are keyed by the root property's Id, so they apply to the root category.
            pg.AddPrpNameLabel(rcat.Property.Id, SetupDescriptor.NetworkConnectionDescription);
            pg.AddPrpCommentLabel(rcat.Property.Id, SetupDescriptor.NetworkConnectionComment);
        }
    }
}
