using System;
using System.Windows.Forms;
using calravia.ixnonix.Entity2;

namespace calravia.ixnonix.managers
{
    /// <summary>
    /// Turns the mouse and drag-and-drop events of the page cells and of the garbage into panel
    /// changes (cell, operation, dragged item) for the controller.
    /// </summary>
    internal class GUIEventListener
    {
        private static GUIEventListener instance = null;
        private static readonly object objLock = new object();

        public event Designer_PanelChanged Designer_PanelChangedEvent;

        public static GUIEventListener Instance
        {
            get
            {
                lock (objLock)
                {
                    if (instance == null)
                        instance = new GUIEventListener();
                    return instance;
                }
            }
        }

        private GUIEventListener()
        {
        }

        /// <summary>
        /// Listens to the cell; calling it again for the same cell keeps one subscription
        /// </summary>
        public void SubscribeToPanelRectangle(PanelRectangle rect)
        {
            rect.MouseDown -= new MouseEventHandler(rect_MouseDown);
            rect.MouseDown += new MouseEventHandler(rect_MouseDown);
            rect.MouseMove -= new MouseEventHandler(rect_MouseMove);
            rect.MouseMove += new MouseEventHandler(rect_MouseMove);
            rect.PanelClickEvent -= new PanelClick(rect_PanelClickEvent);
            rect.PanelClickEvent += new PanelClick(rect_PanelClickEvent);
            rect.DragEnter -= new DragEventHandler(rect_DragOver);
            rect.DragEnter += new DragEventHandler(rect_DragOver);
            rect.DragOver -= new DragEventHandler(rect_DragOver);
            rect.DragOver += new DragEventHandler(rect_DragOver);
            rect.DragDrop -= new DragEventHandler(rect_DragDrop);
            rect.DragDrop += new DragEventHandler(rect_DragDrop);
        }

        /// <summary>
        /// Listens to the garbage: an item of a cell dropped on it is removed
        /// </summary>
        public void SubscribeToGarbage(Control garbage)
        {
            garbage.AllowDrop = true;
            garbage.DragEnter -= new DragEventHandler(garbage_DragOver);
            garbage.DragEnter += new DragEventHandler(garbage_DragOver);
            garbage.DragOver -= new DragEventHandler(garbage_DragOver);
            garbage.DragOver += new DragEventHandler(garbage_DragOver);
            garbage.DragDrop -= new DragEventHandler(garbage_DragDrop);
            garbage.DragDrop += new DragEventHandler(garbage_DragDrop);
        }

        private void OnPanelChanged(PanelRectangle rect, PanelOperation op, object arg)
        {
            if (Designer_PanelChangedEvent != null)
                Designer_PanelChangedEvent(rect, op, arg);
        }

        private void rect_MouseDown(object sender, MouseEventArgs e)
        {
            PanelRectangle rect = sender as PanelRectangle;
            if (rect.IsAItemContainer && e.Button == MouseButtons.Left && e.Clicks == 1)
                OnPanelChanged(rect, PanelOperation.itemLeftMouseClick, null);
        }

        private void rect_PanelClickEvent(PanelRectangle rect, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            if (e.Clicks == 2)
                OnPanelChanged(rect, PanelOperation.itemDoubleClick, null);
            else
                OnPanelChanged(rect, PanelOperation.itemLeftMouseClick, null);
        }

        /// <summary>
        /// Moving the pressed mouse over an item starts its drag
        /// </summary>
        private void rect_MouseMove(object sender, MouseEventArgs e)
        {
            PanelRectangle rect = sender as PanelRectangle;
            if (e.Button != MouseButtons.Left || rect.IsFree())
                return;

            DroppedObj obj = new DroppedObj(rect.Name, DragSource.PanelRectangle, (rect.CurrentItem as PanelItem).ItemObj, DragOperation.Move);
            rect.DoDragDrop(obj, DragDropEffects.Move);
        }

        /// <summary>
        /// The dragged object, or null if the drag carries something else
        /// </summary>
        private DroppedObj GetDroppedObj(DragEventArgs e)
        {
            return e.Data.GetData(typeof(DroppedObj)) as DroppedObj;
        }

        /// <summary>
        /// A cell takes an item of its own size, when it is an empty container
        /// </summary>
        private bool CanDrop(PanelRectangle rect, DroppedObj obj)
        {
            if (obj == null || !rect.AllowDrop || !rect.IsFree())
                return false;

            if (!obj.AcceptDraggedObj(DragDestination.PanelRectangle, rect.Name))
                return false;

            Item item = obj.Obj as Item;
            return (item != null && item.Width == rect.DWidth && item.Heigth == rect.DHeight);
        }

        private void rect_DragOver(object sender, DragEventArgs e)
        {
            DroppedObj obj = GetDroppedObj(e);
            if (CanDrop(sender as PanelRectangle, obj))
                e.Effect = (obj.Operation == DragOperation.Copy) ? DragDropEffects.Copy : DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }

        private void rect_DragDrop(object sender, DragEventArgs e)
        {
            PanelRectangle rect = sender as PanelRectangle;
            DroppedObj obj = GetDroppedObj(e);
            if (!CanDrop(rect, obj))
                return;

            if (obj.Source == DragSource.ItemsList)
            {
                OnPanelChanged(rect, PanelOperation.added, obj.Obj);
            }
            else
            {
                PanelRectangle source = FindRectangle(rect.ContainerPanelPage, obj.SourceId);
                if (source == null)
                    return;
                OnPanelChanged(source, PanelOperation.moved_From, obj.Obj);
                OnPanelChanged(rect, PanelOperation.moved_To, obj.Obj);
            }
        }

        private void garbage_DragOver(object sender, DragEventArgs e)
        {
            DroppedObj obj = GetDroppedObj(e);
            if (obj != null && obj.AcceptDraggedObj(DragDestination.Garbage, (sender as Control).Name))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }

        private void garbage_DragDrop(object sender, DragEventArgs e)
        {
            DroppedObj obj = GetDroppedObj(e);
            if (obj == null || !obj.AcceptDraggedObj(DragDestination.Garbage, (sender as Control).Name))
                return;

            PanelRectangle source = FindRectangle(IXNONIXHelper.panelPageManager.GetCurrentPage(), obj.SourceId);
            if (source != null)
                OnPanelChanged(source, PanelOperation.removed, obj.Obj);
        }

        /// <summary>
        /// The cell of the page with the given name, null if the page has none
        /// </summary>
        private PanelRectangle FindRectangle(PanelPage page, string name)
        {
            if (page == null)
                return null;

            foreach (PanelRectangleRow row in page.GridRectangle.Rows)
            {
                foreach (PanelRectangle rect in row.Rectangles)
                {
                    if (rect.Name == name)
                        return rect;
                }
            }
            return null;
        }
    }
}
