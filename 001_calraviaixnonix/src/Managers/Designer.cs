/*
 * Declares a callback type that receives a panel rectangle, an operation and an untyped extra
 * argument.
 */
using CalraVia.Core;
using System.Windows.Forms;
using Janus.Windows.UI.Dock;
using Janus.Windows.GridEX;
using Janus.Windows.UI.Tab;

namespace calravia.ixnonix.managers
{
    public delegate void Designer_PanelChanged(PanelRectangle rect, PanelOperation op, object arg);
}
