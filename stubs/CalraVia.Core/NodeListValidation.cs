// Stand-in for the maker's CalraVia.Core.Validation.NodeListValidation (the types of a grid's validity check), which can't be had here.
namespace CalraVia.Core.Validation.NodeListValidation
{
    /// <summary>How a validity check runs (no caller names a mode).</summary>
    public enum ValidityCheckModes
    {
    }

    /// <summary>What a validity check reports about a node.</summary>
    public class NodeStatus
    {
    }
}
