/*
 * Holds caption and help key pairs under logiclPar.scenDom.pg.scen.postiInterni for the section,
 * the two CITO entries and LUIn.
 */
using System;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor
{
    internal class PostiInterniDescriptor
    {

        public PostiInterniDescriptor() { }

        /// <summary>
        /// Each caption key ends in .desc, and its help partner adds .comm after that.
        /// </summary>
        public static String Description = "logiclPar.scenDom.pg.scen.postiInterni.desc";
        public static String DescriptionComment = "logiclPar.scenDom.pg.scen.postiInterni.desc.comm";

        public static String CITO1 = "logiclPar.scenDom.pg.scen.postiInterni.cito1.desc";
        public static String CITO1Comment = "logiclPar.scenDom.pg.scen.postiInterni.cito1.desc.comm";

        public static String CITO2 = "logiclPar.scenDom.pg.scen.postiInterni.cito2.desc";
        public static String CITO2Comment = "logiclPar.scenDom.pg.scen.postiInterni.cito2.desc.comm";

        public static String LUIn = "logiclPar.scenDom.pg.scen.postiInterni.luIn.desc";
        public static String LUInComment = "logiclPar.scenDom.pg.scen.postiInterni.luIn.desc.comm";
    }


}
