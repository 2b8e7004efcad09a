/*
 * Groups the setup settings into a tree of nodes, each built in its constructor so that no node
 * starts null. Setup holds the general parameter, network connection and security nodes, and
 * Security holds the password, IP-address enabling and Open-block nodes. Security.ToXML
 * concatenates its three children's XML in that fixed order at the same indent, with no wrapping
 * element, and ends with one newline.
 */
using CalraVia.Core;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using System.ComponentModel;

namespace calravia.TiPABX.LogicalParameter.Model
{
    class Setup
    {
        public string Description { get; set; }
        public GeneralParameters GeneralParametersNode { get; set; }
        public NetworkConnections NetworkConnectionsNode { get; set; }
        public Security SecurityNode { get; set; }

        public Setup()
        {
            Description = SetupDescriptor.Description;
            GeneralParametersNode = new GeneralParameters();
            NetworkConnectionsNode = new NetworkConnections();
            SecurityNode = new Security();
        }
    }

    class Security
    {
        public string Description { get; set; }
        public Authentication PasswordOpenNode { get; set; }
        public IPAddressEnabling IPAddressEnablingNode { get; set; }
        public OpenBlocks OpenBlocksNode { get; set; }

        public Security()
        {
            Description = SetupDescriptor.SecurityDescription;
            PasswordOpenNode = new Authentication();
            IPAddressEnablingNode = new IPAddressEnabling();
            OpenBlocksNode = new OpenBlocks();
        }

        public string ToXML(int indent)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // The children's outputs are joined with nothing between them, so any separating
            // newlines must come from the children themselves.
            sb.AppendLine(PasswordOpenNode.ToXML(indent) +
                        IPAddressEnablingNode.ToXML(indent) +
                        OpenBlocksNode.ToXML(indent)
                        );
            return sb.ToString();
        }
    }
}
