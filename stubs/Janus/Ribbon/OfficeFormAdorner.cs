// Stand-in for Janus.Windows.Ribbon.OfficeFormAdorner (commercial Janus): a component that only keeps its settings and draws nothing.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.Ribbon
{
    public class OfficeFormAdorner : Component, ISupportInitialize
    {
        public OfficeFormAdorner()
        {
        }

        public OfficeFormAdorner(IContainer container)
        {
            container.Add(this);
        }

        public Form Form { get; set; }

        public Color Office2007CustomColor { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
