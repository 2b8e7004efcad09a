/*
 * Holds resource keys under logiclPar.setup.sec.ipEbl for the IP address enabling section, with
 * caption and help pairs for the section and for each range's enable flag and value.
 */
using System;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor
{
    internal class IPAddressEnablingDescriptor
    {
        public IPAddressEnablingDescriptor() { }

        public static String Description = "logiclPar.setup.sec.ipEbl.desc";
        public static String Comment = "logiclPar.setup.sec.ipEbl.desc.comm";

        /// <summary>
        /// The range caption key has no .comm help partner, unlike the other captions here.
        /// </summary>
        public static String IPRangeNDescription = "logiclPar.setup.sec.ipEbl.ipRng.desc";

        public static String IPRangeNEnableDescription = "logiclPar.setup.sec.ipEbl.ipRng.ebl.desc";
        public static String IPRangeNEnableComment = "logiclPar.setup.sec.ipEbl.ipRng.ebl.desc.comm";

        public static String IPRangeNValueDescription = "logiclPar.setup.sec.ipEbl.ipRng.val.desc";
        public static String IPRangeNValueComment = "logiclPar.setup.sec.ipEbl.ipRng.val.desc.comm";

    }
}
