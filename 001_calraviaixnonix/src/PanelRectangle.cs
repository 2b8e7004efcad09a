using System;
using System.Drawing;
using System.Windows.Forms;

namespace calravia.ixnonix
{
    /// <summary>
    /// A cell of a page grid. A container cell can hold one item panel and is a drop target; the
    /// other cells only show the look of the page (colour, image or text).
    /// </summary>
    public class PanelRectangle : Panel
    {
        /// <summary>
        /// Counter used to give every cell a unique name, so a drag can name its source cell
        /// </summary>
        private static int _counter = 0;

        private Control _internalPanel;
        private Color _backColor;

        private int _gridRow;
        private int _gridCol;
        private int _containerRow = -1;
        private int _containerCol = -1;
        private bool _isAItemContainer;
        private PanelPage _containerPanelPage;

        /// <summary>
        /// Raised when the item inside the cell is pressed or double clicked (Clicks = 2)
        /// </summary>
        public event PanelClick PanelClickEvent;

        /// <summary>
        /// Costruttore della cella
        /// </summary>
        /// <param name="width">larghezza della cella</param>
        /// <param name="height">altezza della cella</param>
        /// <param name="isAItemContainer">true se la cella puo' contenere un item</param>
        public PanelRectangle(int width, int height, bool isAItemContainer)
        {
            _counter++;
            this.Name = "PanelRectangle" + _counter.ToString();
            this.Width = width;
            this.Height = height;
            this.Margin = Padding.Empty;
            this._isAItemContainer = isAItemContainer;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// The panel of the item held by the cell, null when the cell is empty
        /// </summary>
        public Control CurrentItem
        {
            get { return _internalPanel as PanelItem; }
        }

        /// <summary>
        /// The panel placed in the cell (command or link), null when the cell is empty
        /// </summary>
        public Control InternalPanel
        {
            get { return _internalPanel; }
        }

        /// <summary>
        /// Width of the cell, compared with the cell of a copied item on paste
        /// </summary>
        public int DWidth
        {
            get { return this.Width; }
        }

        /// <summary>
        /// Height of the cell, compared with the cell of a copied item on paste
        /// </summary>
        public int DHeight
        {
            get { return this.Height; }
        }

        /// <summary>
        /// Row of the cell in the GridRectangle
        /// </summary>
        public int GridRow
        {
            get { return _gridRow; }
            set { _gridRow = value; }
        }

        /// <summary>
        /// Column of the cell in its GridRectangle row
        /// </summary>
        public int GridCol
        {
            get { return _gridCol; }
            set { _gridCol = value; }
        }

        /// <summary>
        /// Row of the cell among the container cells (PageInst.ProjectGridItems), -1 if not a container
        /// </summary>
        public int ContainerRow
        {
            get { return _containerRow; }
            set { _containerRow = value; }
        }

        /// <summary>
        /// Column of the cell among the container cells of its row, -1 if not a container
        /// </summary>
        public int ContainerCol
        {
            get { return _containerCol; }
            set { _containerCol = value; }
        }

        public bool IsAItemContainer
        {
            get { return _isAItemContainer; }
        }

        /// <summary>
        /// The page that holds the cell
        /// </summary>
        public PanelPage ContainerPanelPage
        {
            get { return _containerPanelPage; }
            set { _containerPanelPage = value; }
        }

        public bool IsFree()
        {
            return (_internalPanel == null);
        }

        /// <summary>
        /// Puts the item panel in the cell; its presses and double clicks are raised as
        /// PanelClickEvent of the cell
        /// </summary>
        public void AddInternalPanel(Panel p)
        {
            p.Location = new Point(0, 0);
            _internalPanel = p;
            this.Controls.Add(p);
            p.MouseDown += new MouseEventHandler(internalPanel_MouseDown);
            p.DoubleClick += new EventHandler(internalPanel_DoubleClick);
            SubscribeInnerBoxes(p);
        }

        /// <summary>
        /// Removes and releases the item panel of the cell
        /// </summary>
        public void DeleteItem()
        {
            if (_internalPanel == null)
                return;

            Control p = _internalPanel;
            _internalPanel = null;
            this.Controls.Remove(p);
            p.Dispose();
        }

        /// <summary>
        /// Marks the cell as the selected one
        /// </summary>
        internal void SetHighlight(bool highlight)
        {
            if (highlight)
            {
                _backColor = this.BackColor;
                this.BackColor = SystemColors.Highlight;
            }
            else
            {
                this.BackColor = _backColor;
            }
        }

        /// <summary>
        /// The moves over the item and its inner boxes are raised as moves of the cell, so a drag
        /// can start from any point of the item. The inner boxes pass on only left presses: a
        /// right press on any of them is raised as a press of the cell, so the context menu opens
        /// on the item
        /// </summary>
        private void SubscribeInnerBoxes(Control c)
        {
            c.MouseMove += new MouseEventHandler(internalPanel_MouseMove);
            foreach (Control child in c.Controls)
            {
                child.MouseDown += new MouseEventHandler(internalPanel_RightPress);
                SubscribeInnerBoxes(child);
            }
        }

        private void internalPanel_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        private void internalPanel_RightPress(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                internalPanel_MouseDown(sender, e);
        }

        private void internalPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (PanelClickEvent != null)
                PanelClickEvent(this, e);
        }

        private void internalPanel_DoubleClick(object sender, EventArgs e)
        {
            if (PanelClickEvent != null)
                PanelClickEvent(this, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
        }
    }
}
