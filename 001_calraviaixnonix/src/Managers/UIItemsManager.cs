using System.Windows.Forms;
using calravia.ixnonix.Entity2;
using Janus.Windows.ButtonBar;

namespace calravia.ixnonix.managers
{
    /// <summary>
    /// The toolbox: one button for every item the page admits and shows in the toolbar; an item
    /// is dragged from its button onto an empty cell of the page.
    /// </summary>
    internal class UIItemsManager
    {
        private const string ToolboxId = "toolbox";

        private ButtonBar _buttonBar;

        public UIItemsManager(ButtonBar buttonBar)
        {
            _buttonBar = buttonBar;
            _buttonBar.MouseMove += new MouseEventHandler(_buttonBar_MouseMove);
        }

        /// <summary>
        /// Fills the toolbox with the items of the page
        /// </summary>
        public void PopulateToolbox(Page page)
        {
            ButtonBarGroup group = _buttonBar.Groups[0];
            group.Items.Clear();
            group.Text = page.Description;
            foreach (PageItem pageItem in page.AdmissibleItems)
            {
                if (pageItem.ShowInToolBar)
                    group.Items.Add(new BTButtonBarItem(pageItem.PItem));
            }
        }

        /// <summary>
        /// Moving the pressed mouse over a button starts the drag of its item
        /// </summary>
        private void _buttonBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            BTButtonBarItem button = _buttonBar.GetItemAt(e.X, e.Y) as BTButtonBarItem;
            if (button == null)
                return;

            DroppedObj obj = new DroppedObj(ToolboxId, DragSource.ItemsList, button.GUIObj, DragOperation.Copy);
            _buttonBar.DoDragDrop(obj, DragDropEffects.Copy);
        }
    }
}
