/*
 * Models the addressing settings of one Ethernet interface, which are edited through property-grid
 * type converters and written out as XML child elements. The constructor gives every address a
 * fresh IPAddress and sets AddressType to 1, which IsDHCP treats as DHCP, so a new object
 * serialises without any null checks. ToXML reads the five addresses through GetFormattedValue, so
 * each one must be non-null when it is called.
 */
using System;
using System.ComponentModel;
using System.Text;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Converter;

namespace calravia.TiPABX.LogicalParameter.Model
{
    class Ethernet
    {
        public string Description { get; set; }

        [TypeConverter(typeof(AddressTypeConverter))]
        public int AddressType { get; set; }

        [TypeConverter(typeof(IPAddressConverter))]
        public IPAddress SubNetmask { get; set; }

        [TypeConverter(typeof(IPAddressConverter))]
        public IPAddress IpAddress { get; set; }

        [TypeConverter(typeof(IPAddressConverter))]
        public IPAddress IpRouter { get; set; }

        [TypeConverter(typeof(IPAddressConverter))]
        public IPAddress PrimaryDNS { get; set; }

        [TypeConverter(typeof(IPAddressConverter))]
        public IPAddress SecondaryDNS { get; set; }

        public Ethernet()
        {
            // Description comes from EthernetDescriptor and is not passed in, so every instance
            // starts with the same text.
            Description = EthernetDescriptor.Description;
            AddressType = 1; // Dhcp
            SubNetmask = new IPAddress();
            IpAddress = new IPAddress();
            IpRouter = new IPAddress();
            PrimaryDNS = new IPAddress();
            SecondaryDNS = new IPAddress();
        }

        /// <summary>
        /// Test if Dhcp Type was selected
        /// </summary>
        /// <returns></returns>
        public bool IsDHCP()
        {
            return (AddressType == 1);
        }

        /// <summary>
        /// Emits only the child elements, each at indent+2, with no enclosing tag, so the caller
        /// supplies the wrapper. The element order is mode, address, netmask, router, primary DNS,
        /// secondary DNS, which differs from the order of the properties.
        /// </summary>
        public string ToXML(int indent)
        {
            StringBuilder result = new StringBuilder();

            result.AppendLine(StrUt.Indent(indent+2) + "<mode>" + AddressType.ToString() + "</mode>");
            result.AppendLine(StrUt.Indent(indent+2) + "<addressip>" + IpAddress.GetFormattedValue() + "</addressip>");
            result.AppendLine(StrUt.Indent(indent+2) + "<netmask>" + SubNetmask.GetFormattedValue() + "</netmask>");
            result.AppendLine(StrUt.Indent(indent+2) + "<router>" + IpRouter.GetFormattedValue() + "</router>");
            result.AppendLine(StrUt.Indent(indent+2) + "<dnspri>" + PrimaryDNS.GetFormattedValue() + "</dnspri>");
            result.AppendLine(StrUt.Indent(indent+2) + "<dnssec>" + SecondaryDNS.GetFormattedValue() + "</dnssec>");

            return result.ToString();
        }
    }
}
