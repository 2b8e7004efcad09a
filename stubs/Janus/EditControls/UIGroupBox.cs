// Stand-in for Janus.Windows.EditControls.UIGroupBox and UICheckBox (commercial Janus): the standard GroupBox and CheckBox; visual styles are kept, not drawn.
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.UI.Dock;

namespace Janus.Windows.EditControls
{
    public enum BackgroundStyle
    {
        Default,
        ExplorerBarBackground
    }

    public class UIGroupBox : GroupBox, ISupportInitialize
    {
        public BackgroundStyle BackgroundStyle { get; set; }

        public PanelVisualStyle VisualStyle { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class UICheckBox : CheckBox
    {
    }
}
