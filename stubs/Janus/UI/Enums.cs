// Stand-in for the shared enums of Janus.Windows.UI (commercial Janus).
namespace Janus.Windows.UI
{
    /// <summary>Default takes the value from the owner (e.g. the command manager's command of the same key).</summary>
    public enum InheritableBoolean
    {
        Default,
        True,
        False
    }

    public enum VisualStyle
    {
        Standard,
        VS2005,
        Office2003,
        Office2007
    }
}
