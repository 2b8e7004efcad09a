/*
 * Holds the resource keys for the blocks, area codes and suppliers grids as static strings.
 * Builders pass them either directly to the grid's label methods or to Localize.RM.GetString to
 * get displayed text. The empty constructor does nothing, since every member is static.
 */
using System;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor
{
    class BlocksDescriptor
    {
        public BlocksDescriptor()
        {


        }


        /// <summary>
        /// Root labels used by PGBlocksBuilder.
        /// </summary>
        public static String Description = "logiclPar.blocks.desc";
        public static String Comment = "logiclPar.blocks.desc.comm";


        /// <summary>
        /// Area code keys; the last two give the summary text PGAreaCodesBuilder shows when no
        /// codes or some codes are configured.
        /// </summary>
        public static String AreaCodesDescription = "logiclPar.blocks.areacodes.desc";
        public static String AreaCodesComment = "logiclPar.blocks.areacodes.desc.comm";
        public static String AreaCodes_NoAreaCodes = "logiclPar.blocks.areaCodes.msg.NoAreaCodes";
        public static String AreaCodes_AreaCodesConfigured = "logiclPar.blocks.areaCodes.msg.areaCodesConfigured";



        public static String SuppliersDescription = "logiclPar.blocks.suppliers.desc";
        public static String SuppliersComment = "logiclPar.blocks.suppliers.desc.comm";
        /// <summary>
        /// Followed by a space and the 1-based supplier number, this titles each supplier
        /// subcategory.
        /// </summary>
        public static String SuppliersNDescription = "logiclPar.blocks.suppliers.supp.desc";

        public static String SupplierEnableDescription = "logiclPar.blocks.suppliers.supp.ebl.desc";
        public static String SupplierEnableComment = "logiclPar.blocks.suppliers.supp.ebl.desc.comm";

        public static String SupplierDescription = "logiclPar.blocks.suppliers.name.desc";
        public static String SupplierComment = "logiclPar.blocks.suppliers.name.desc.comm";

        public static String SupplierCodeDescription = "logiclPar.blocks.suppliers.number.desc";
        public static String SupplierCodeComment = "logiclPar.blocks.suppliers.number.desc.comm";

        public static String SupplierLCRDescription = "logiclPar.blocks.suppliers.lcr.desc";
        public static String SupplierLCRComment = "logiclPar.blocks.suppliers.lcr.desc.comm";

        public static String Supplier_Error_Code_EmptyValue = "logiclPar.blocks.suppliers.err.pwdOpn_EmptyValue";
        public static String Supplier_Error_Code_Incorrect = "logiclPar.blocks.suppliers.err.pwdOpn_Incorrect";



    }
}
