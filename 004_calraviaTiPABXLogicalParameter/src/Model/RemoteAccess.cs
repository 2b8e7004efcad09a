/*
 * Holds the remote-access channel and actuator address, which are edited through property-grid
 * converters and written as a remoteaccess block.
 */
using System;
using System.ComponentModel;
using System.Text;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Converter;

namespace calravia.TiPABX.LogicalParameter.Model
{
    class RemoteAccess
    {
        public string Description { get; set; }

        [TypeConverter(typeof(RemoteAccessChannelConverter))]
        public int RemoteAccessChannel { get; set; }

        [TypeConverter(typeof(RemoteAccessActuatorConverter))]
        public string RemoteAccessActuator { get; set; }

        public RemoteAccess()
        {
            Description = RemoteAccessDescriptor.Description;
            // The defaults are channel 0 and an empty actuator, which ToXML writes as an empty
            // addr_spia element.
            RemoteAccessChannel = 0;
            RemoteAccessActuator = String.Empty;
        }

        public string ToXML(int indent)
        {
            StringBuilder result = new StringBuilder();

            // The wrapper sits at indent+2 and its children at indent+4, so the caller's indent
            // refers to the parent element.
            result.AppendLine(StrUt.Indent(indent + 2) + "<remoteaccess>");
            result.AppendLine(StrUt.Indent(indent + 4) + "<aux>" + RemoteAccessChannel + "</aux>");
            result.AppendLine(StrUt.Indent(indent + 4) + "<addr_spia>" + RemoteAccessActuator + "</addr_spia>");
            result.AppendLine(StrUt.Indent(indent + 2) + "</remoteaccess>");

            return result.ToString();
        }
    }
}
