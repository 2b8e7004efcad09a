/*
 * Adds the area codes block to its property grid as one root category holding a single
 * button-styled summary row whose text reports how many area codes are configured. The labels are
 * registered under BlocksDescriptor resource keys, while the row's shown name and comment are
 * localized text.
 */
using System;
using System.Text;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Internationalization;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid;
using calravia.TiPABX.LogicalParameter.Model;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
    class PGAreaCodesBuilder
    {
        /// <summary>
        /// Does nothing when pg is null; areaCodes is read without a check, so it must be non-null.
        /// </summary>
        public static void Build(PGAreaCodes pg, AreaCodes areaCodes)
        {
            if (pg == null)
                return;

            PropertyEnumerator rootEnum = null;
            PropertyEnumerator askAccessCodeEnum = null;
            rootEnum = pg.AppendRootCategory(pg.NewId(), areaCodes.Description);
            pg.PropList.Add(rootEnum);

            pg.AddPrpNameLabel(rootEnum.Property.Id, BlocksDescriptor.AreaCodesDescription);
            pg.AddPrpCommentLabel(rootEnum.Property.Id, BlocksDescriptor.AreaCodesComment);

            // For the summary text, a Presence of 0 gives the localized no-area-codes message;
            // otherwise the count is prefixed, so 3 codes give "3 " followed by the localized
            // configured text.
            askAccessCodeEnum =
                pg.AppendManagedProperty(
                rootEnum,
                pg.NewId(),
                Localize.RM.GetString(BlocksDescriptor.AreaCodesDescription),
                typeof(String),
                (areaCodes.Presence == 0 ? Localize.RM.GetString(BlocksDescriptor.AreaCodes_NoAreaCodes) : areaCodes.AreaCodesCount() + " " + Localize.RM.GetString(BlocksDescriptor.AreaCodes_AreaCodesConfigured)) ,
                Localize.RM.GetString(BlocksDescriptor.AreaCodesComment)
                );
            askAccessCodeEnum.Property.Tag = "OK";
            askAccessCodeEnum.Property.Feel = pg.GetRegisteredFeel("button");

        }


    }
}
