/*
 * Holds resource keys for the properties grouped under deriv in the domain scenario property grid.
 * It has caption and help pairs for each property and the item keys offered in its combo boxes.
 * All keys share the logiclPar.scenDom.pg.deriv prefix, and the combo item keys add a conv segment
 * after it.
 */
using System;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor
{
    internal class DerivatoDescriptor
    {
        public DerivatoDescriptor() { }

        /// <summary>
        /// For this and each property below, the help key is the caption key with .comm appended.
        /// </summary>
        public static String Description = "logiclPar.scenDom.pg.deriv.desc";
        public static String DescriptionComment = "logiclPar.scenDom.pg.deriv.desc.comm";

        public static String LDer = "logiclPar.scenDom.pg.deriv.lDer";
        public static String LDerComment = "logiclPar.scenDom.pg.deriv.lDer.comm";

        public static String CitoEnable = "logiclPar.scenDom.pg.deriv.citoEn";
        public static String CitoEnableComment = "logiclPar.scenDom.pg.deriv.citoEn.comm";

        public static String CitoServiceEnable = "logiclPar.scenDom.pg.deriv.citoServEn";
        public static String CitoServiceEnableComment = "logiclPar.scenDom.pg.deriv.citoServEn.comm";

        public static String GenericCall = "logiclPar.scenDom.pg.deriv.genCall";
        public static String GenericCallComment = "logiclPar.scenDom.pg.deriv.genCall.comm";

        public static String LinUrbIn = "logiclPar.scenDom.pg.deriv.linUrbIn";
        public static String LinUrbInComment = "logiclPar.scenDom.pg.deriv.linUrbIn.comm";

        public static String LinUrbOut = "logiclPar.scenDom.pg.deriv.linUrbOut";
        public static String LinUrbOutComment = "logiclPar.scenDom.pg.deriv.linUrbOut.comm";

        public static String ListaDerivati = "logiclPar.scenDom.pg.deriv.lista";
        public static String ListaDerivatiComment = "logiclPar.scenDom.pg.deriv.lista.comm";


        //Stringhe per le combo box
        public static String CitoEnBoth = "logiclPar.scenDom.pg.deriv.conv.citoEn.both";
        /// <summary>
        /// The remaining CitoEn choices share the conv.citoEn segment with CitoEnBoth: first call,
        /// second call and none, as the key suffixes read.
        /// </summary>
        public static String CitoEnFirst = "logiclPar.scenDom.pg.deriv.conv.citoEn.firstCall";
        public static String CitoEnSecond = "logiclPar.scenDom.pg.deriv.conv.citoEn.secondCall";
        public static String CitoEnNone = "logiclPar.scenDom.pg.deriv.conv.citoEn.none";

        /// <summary>
        /// Three choice keys sharing the genCall segment with GenericCall: immediately, after5 and
        /// never.
        /// </summary>
        public static String GenCallImm = "logiclPar.scenDom.pg.deriv.conv.genCall.immediately";
        public static String GenCallAft5 = "logiclPar.scenDom.pg.deriv.conv.genCall.after5";
        public static String GenCallNever = "logiclPar.scenDom.pg.deriv.conv.genCall.never";

        /// <summary>
        /// A further caption pair declared after the combo keys; unlike the item keys just above,
        /// its key has no conv segment.
        /// </summary>
        public static String CitoGenericCall = "logiclPar.scenDom.pg.deriv.citoGenCall";
        public static String CitoGenericCallComment = "logiclPar.scenDom.pg.deriv.citoGenCall.comm";

    }
}
