/*
 * Adds the general parameters root category to its grid, captioned with GP.Description and
 * labelled from the SetupDescriptor keys, with no rows beneath it.
 */
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Model;
using calravia.TiPABX.LogicalParameter.Internationalization;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
    class PGGeneralParametersBuilder
    {
        #region Public static methods

        public static void Build(PGGeneralParameters pg, GeneralParameters GP)
        {
            // A null grid makes Build a no-op.
            if (pg == null)
                return;

            PropertyEnumerator peCat = null; //category

            //insert categories
            peCat = pg.AppendRootCategory(pg.NewId(), GP.Description);

            pg.PropList.Add(peCat);
            pg.AddPrpNameLabel(peCat.Property.Id, SetupDescriptor.GeneralParametersDescription);
            pg.AddPrpCommentLabel(peCat.Property.Id, SetupDescriptor.GeneralParametersComment);
        }
        #endregion
    }
}
