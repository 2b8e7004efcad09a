/*
 * Holds the network-connection description from SetupDescriptor and an Ethernet node, which the
 * constructor leaves null until it is assigned.
 */
using System.ComponentModel;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Model
{
    class NetworkConnections
    {
        public string Description { get; set; }

        public Ethernet EthernetNode { get; set; }

        public NetworkConnections()
        {
            Description = SetupDescriptor.NetworkConnectionDescription;
        }

        public void ToXML(int indent)
        {
            
        }
    }
}
