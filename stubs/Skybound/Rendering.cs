// Stand-in for Skybound.VisualTips.Rendering (commercial): renderer settings are kept, the balloon ToolTip draws the tip.
using System.Drawing;

namespace Skybound.VisualTips.Rendering
{
    public enum VisualTipOfficePreset
    {
        XPBlue
    }

    public enum VisualTipOfficeBackgroundEffect
    {
        Professional
    }

    public abstract class VisualTipRenderer
    {
    }

    public class VisualTipOfficeRenderer : VisualTipRenderer
    {
        public VisualTipOfficePreset Preset { get; set; }

        public VisualTipOfficeBackgroundEffect BackgroundEffect { get; set; }

        public Color TextColor { get; set; }
    }
}
