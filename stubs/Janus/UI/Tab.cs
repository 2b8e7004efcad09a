// Stand-in for Janus.Windows.UI.Tab (commercial Janus): UITab is a TabControl, UITabPage a TabPage.
using System.ComponentModel;
using System.Windows.Forms;

namespace Janus.Windows.UI.Tab
{
    public class UITab : TabControl, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class UITabPage : TabPage
    {
    }
}
