// Stand-in for DevComponents.DotNetBar.Office2007Form (commercial DotNetBar): a plain Windows Forms Form.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007Form : Form
    {
    }
}
