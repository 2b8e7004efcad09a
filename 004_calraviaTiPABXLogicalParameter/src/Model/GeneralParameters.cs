/*
 * Holds the general-parameters description from SetupDescriptor and a ClockNode, which the
 * constructor leaves null until it is assigned.
 */
using System.ComponentModel;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Model
{
    class GeneralParameters
    {
        public string Description { get; set; }

        public Clock ClockNode { get; set; }

        public GeneralParameters()
        {
            Description = SetupDescriptor.GeneralParametersDescription;
        }
    }
}
