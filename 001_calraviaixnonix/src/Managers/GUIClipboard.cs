/*
 * Keeps one copied PanelRectangle in a single static slot shared by the whole process, so a copy
 * made in one place can be pasted elsewhere until SetEmpty clears it. GetData returns null while
 * the slot is empty.
 */
using calravia.ixnonix.Entity2.Project;
using System.Windows.Forms;

namespace calravia.ixnonix.Managers
{
    //Overall design around a clipboard object
    //Keeps the clipboard globally alive
    internal class GUIClipBoard
    {
        private static object _internaldata;

        internal static void SetEmpty()
        {
            _internaldata = null;
        }

        internal static bool IsEmpty()
        {
            return _internaldata == null;
        }

        internal static void SetData(PanelRectangle panel)
        {
            IXNONIXHelper.logger.Log("[GUIClipBoard][SetData] {0}", panel.ToString());
            _internaldata = panel;
        }

        internal static PanelRectangle GetData()
        {
            IXNONIXHelper.logger.Log("[GUIClipBoard][GetData] {0}", (_internaldata==null) ? "NULL" : _internaldata.ToString());
            return _internaldata as PanelRectangle;
        }

    }
}
