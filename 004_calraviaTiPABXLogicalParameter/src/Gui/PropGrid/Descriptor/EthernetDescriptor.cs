/*
 * Holds resource keys for the Ethernet connection settings under logiclPar.setup.netConn.eth.
 * There is a caption and help pair for the section, pairs for IP address, subnet mask, router,
 * primary and secondary DNS and address type, and two item keys for the address type list.
 */
using System;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor
{
    internal class EthernetDescriptor
    {
        public EthernetDescriptor() { }


        /// <summary>
        /// Each help key is its caption key plus .comm.
        /// </summary>
        public static String Description = "logiclPar.setup.netConn.eth.desc";
        public static String Comment = "logiclPar.setup.netConn.eth.desc.comm";

        public static String IPAddressDescription = "logiclPar.setup.netConn.eth.ipAdd.desc";
        public static String IPAddressComment = "logiclPar.setup.netConn.eth.ipAdd.desc.comm";

        public static String SubnetMaskDescription = "logiclPar.setup.netConn.eth.sbnMsk.desc";
        public static String SubnetMaskComment = "logiclPar.setup.netConn.eth.sbnMsk.desc.comm";

        public static String IPRouterDescription = "logiclPar.setup.netConn.eth.ipRtr.desc";
        public static String IPRouterComment = "logiclPar.setup.netConn.eth.ipRtr.desc.comm";

        public static String PrimaryDNSDescription = "logiclPar.setup.netConn.eth.prmDns.desc";
        public static String PrimaryDNSComment = "logiclPar.setup.netConn.eth.prmDns.desc.comm";

        public static String SecondaryDNSDescription = "logiclPar.setup.netConn.eth.secDns.desc";
        public static String SecondaryDNSComment = "logiclPar.setup.netConn.eth.secDns.desc.comm";

        public static String AddressTypeDescription = "logiclPar.setup.netConn.eth.addType.desc";
        public static String AddressTypeComment = "logiclPar.setup.netConn.eth.addType.desc.comm";

        /// <summary>
        /// Two address type list items, index0 and index1; these keys put an underscore after
        /// addType, where the caption keys use a dot.
        /// </summary>
        public static String addressType_list_index0 = "logiclPar.setup.netConn.eth.addType_list_index0";
        public static String addressType_list_index1 = "logiclPar.setup.netConn.eth.addType_list_index1";
    }
}
