/*
 * Shared delegates and enums for clipboard, drag-and-drop, panel, item-selection and
 * project-modification events. Nothing here runs; it fixes the signatures and value sets that
 * other classes raise and switch on.
 */
using System.Windows.Forms;

using calravia.ixnonix.Entity2.Project;

namespace calravia.ixnonix
{
    public delegate void ClipBoardAccessStatusEventHandler(object sender, int status);

    /// <summary>
    /// Values are distinct bits (1, 2, 4), so commands can be combined with bitwise OR and tested
    /// with AND.
    /// </summary>
    public enum ClipboardCommands
    {
        copy = 1,
        paste = 2,
        cut = 4
    }

    public enum DragDestination
    {
        PanelRectangle,
        Garbage,
        Unidentified
    }

    public enum DragOperation
    {
        Copy,
        Move
    }

    public enum DragSource
    {
        ItemsList,
        PanelRectangle,
        Unidentified
    }

    public delegate void DrawingInProgressEventHandler();

    /// <summary>
    /// Internal counterpart of DrawingInProgressEventHandler that also says whether the whole page
    /// must be redrawn.
    /// </summary>
    internal delegate void DrawingInProgressEventHandler_Internal(bool refreshEntirePage);

    public delegate void FullPathChanged(string path);

    public delegate void ItemSelectedChanged(PageInst page, ItemInst item);

    public enum ModificationSource
    {
        project,
        page,
        item,
        propertyGrid
    }

    public delegate void PanelChanged(PanelRectangle rect, PanelOperation op, object arg);

    public delegate void PanelClick(PanelRectangle rect, MouseEventArgs e);

    /// <summary>
    /// Values are explicit: undefined is -1 and the seven real operations run from 0 to 6.
    /// </summary>
    public enum PanelOperation
    {
        undefined = -1,
        added = 0,
        removed = 1,
        moved_From = 2,
        moved_To = 3,
        itemLeftMouseClick = 4,
        itemRightMouseClick = 5,
        itemDoubleClick = 6
    }

    public delegate void PanelRectangleClick(PanelRectangle rect, MouseEventArgs e);

    /// <summary>
    /// The last flag tells handlers whether the project must be checked for validity after this
    /// change.
    /// </summary>
    public delegate void ProjectModifiedEventHandler(object sender, ModificationSource sourceType, object args, bool mustCheckProjectValidity);

    public delegate void RightButtonClicked(object sender, object arg);

    public delegate void RunIXNONIXEventHandler(PageInst page, ItemInst item, object args);

    public delegate void TreePageChanged(PageInst page);

    public delegate void UnzipInProgressEventHandler();
}
