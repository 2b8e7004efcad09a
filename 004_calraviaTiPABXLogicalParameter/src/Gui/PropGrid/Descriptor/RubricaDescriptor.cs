/*
 * Holds the resource key pair for the rubrica node: a description and its comment.
 */
namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor
{
    internal class RubricaDescriptor
    {
        public static string Description = "logiclPar.rubric.desc";
        public static string Comment = "logiclPar.rubric.desc.comm";        
    }
}
