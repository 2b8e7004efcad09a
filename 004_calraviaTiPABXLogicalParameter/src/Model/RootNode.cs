/*
 * Holds the display name of the tree root, looked up through Localize.RM with
 * SetupDescriptor.ApplicationName as the resource key.
 */
using System.Text;
using calravia.TiPABX.LogicalParameter.Internationalization;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Model
{
    class RootNode
    {
        public string Name { get; set; }

        public RootNode()
        {
            Name = Localize.RM.GetString(SetupDescriptor.ApplicationName);
        }
    }
}
