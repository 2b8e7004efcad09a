using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calravia.ixnonix.DataStructure;
using calravia.ixnonix.Entity2;
using calravia.ixnonix.Entity2.Attributes;
using calravia.ixnonix.Entity2.Project;
using calravia.ixnonix.Utility;

namespace calravia.ixnonix
{
    /// <summary>
    /// The drawn page: one PanelRectangle for every cell of the page grid, with the look given by
    /// the skin, and the item panels of the page instance in its container cells.
    /// </summary>
    public class PanelPage : Panel
    {
        private GridRectangle _gridRectangle;
        private Page _page;
        private PageInst _pageInst;
        private PanelRectangle _highlightedRect;

        public GridRectangle GridRectangle
        {
            get { return _gridRectangle; }
        }

        public PageInst PageInst
        {
            get { return _pageInst; }
        }

        /// <summary>
        /// Builds the empty page from its definition
        /// </summary>
        /// <param name="page">definizione della pagina</param>
        /// <param name="designMode">true: the container cells accept drops</param>
        public PanelPage(Page page, bool designMode)
        {
            _page = page;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BuildGrid(designMode);
        }

        /// <summary>
        /// Builds the page of a page instance, with its items
        /// </summary>
        /// <param name="pageInst">pagina del progetto</param>
        /// <param name="designMode">true: the container cells accept drops</param>
        public PanelPage(PageInst pageInst, bool designMode)
            : this((Page)pageInst.GUIObj, designMode)
        {
            _pageInst = pageInst;
            SetPageTexts();
            RefreshItems();
        }

        private void BuildGrid(bool designMode)
        {
            _gridRectangle = new GridRectangle();
            this.Size = new Size(_page.Width, _page.Heigth);
            this.BackColor = ColorTranslator.FromHtml(GenericUtility.CurrentSkin.BackColor);
            if (!String.IsNullOrEmpty(_page.BackgroundImage))
            {
                this.BackgroundImage = GenericUtility.LoadImage(Path.Combine(GenericUtility.SkinFolder, _page.BackgroundImage));
                this.BackgroundImageLayout = _page.BackgroundImageLayout;
            }

            int y = 0;
            int gridRow = -1;
            int containerRow = -1;
            foreach (SRow<PBox> row in _page.PGrid.Rows)
            {
                gridRow++;
                _gridRectangle.AppendEmptyRow(row.Width, row.Height);

                int x = 0;
                int gridCol = -1;
                int containerCol = -1;
                foreach (SCol<PBox> col in row.Cols)
                {
                    gridCol++;
                    bool container = col.Element is PBoxContainer;
                    PanelRectangle rect = new PanelRectangle(col.Width, row.Height, container);
                    rect.AllowDrop = container && designMode;
                    rect.GridRow = gridRow;
                    rect.GridCol = gridCol;
                    rect.Location = new Point(x, y);
                    rect.ContainerPanelPage = this;
                    // Container cells are counted as PageInst counts them: rows without
                    // containers do not count.
                    if (container)
                    {
                        if (containerCol == -1)
                            containerRow++;
                        containerCol++;
                        rect.ContainerRow = containerRow;
                        rect.ContainerCol = containerCol;
                    }
                    SetLook(rect, col.Element);

                    _gridRectangle.AddPanelRectangle(gridRow, rect);
                    this.Controls.Add(rect);
                    x += col.Width;
                }
                y += row.Height;
            }
        }

        /// <summary>
        /// Colour, image or text of a cell, from its box
        /// </summary>
        private void SetLook(PanelRectangle rect, PBox box)
        {
            rect.BackColor = ColorTranslator.FromHtml(box.BackColor);

            if (box is PBoxImage)
            {
                rect.BackgroundImage = GenericUtility.LoadImage(Path.Combine(GenericUtility.SkinFolder, (box as PBoxImage).ImgName));
            }
            else if (box is PBoxText)
            {
                PBoxText pbt = box as PBoxText;
                Label lbl = new Label();
                lbl.AutoSize = false;
                lbl.Dock = DockStyle.Fill;
                lbl.Tag = pbt.TextId;
                lbl.TextAlign = AlignmentConverter.HVAlignmentToContentAlignment(pbt.OAlign, pbt.VAlign);
                lbl.Font = new Font(pbt.Font, float.Parse(pbt.FontSize));
                lbl.ForeColor = ColorTranslator.FromHtml(pbt.TextColor);
                lbl.BackColor = Color.Transparent;
                rect.Controls.Add(lbl);
            }
        }

        /// <summary>
        /// The text cells of the page show the page property whose txtPtr is their text id
        /// </summary>
        private void SetPageTexts()
        {
            foreach (PanelRectangleRow row in _gridRectangle.Rows)
            {
                foreach (PanelRectangle rect in row.Rectangles)
                {
                    if (rect.Controls.Count == 0 || !(rect.Controls[0] is Label))
                        continue;

                    Label lbl = rect.Controls[0] as Label;
                    for (int i = 0; i < _pageInst.Properties.Count; i++)
                    {
                        TextBoxAtt att = _pageInst.Properties[i].GUIAttribute as TextBoxAtt;
                        if (att != null && att.TxtPtr.Equals(lbl.Tag.ToString()))
                            lbl.Text = _pageInst.Properties[i].PValue1;
                    }
                }
            }
        }

        /// <summary>
        /// Puts in every container cell the panel of the item that the page instance holds there
        /// and empties the cells whose item was removed
        /// </summary>
        internal void RefreshItems()
        {
            foreach (PanelRectangleRow row in _gridRectangle.Rows)
            {
                foreach (PanelRectangle rect in row.Rectangles)
                {
                    if (rect.ContainerRow < 0)
                        continue;

                    ItemInst item = _pageInst.GetItemAt(rect.ContainerRow, rect.ContainerCol);
                    if (!rect.IsFree() && (item is NullGUIObjectInst || (rect.InternalPanel as PanelItem).ItemCid != item.Cid))
                    {
                        _gridRectangle.RemoveInternalPanel(rect.GridCol, rect.GridRow);
                    }
                    if (rect.IsFree() && !(item is NullGUIObjectInst))
                    {
                        _gridRectangle.AddInternalPanel(GenericUtility.PanelCreator.CreatePanel(item), rect.GridCol, rect.GridRow);
                    }
                }
            }
        }

        public void UpdateLocation(int x, int y)
        {
            this.Location = new Point(x, y);
        }

        public void HighlightCurrentItem(PanelRectangle rect)
        {
            RemoveHighlight();
            rect.SetHighlight(true);
            _highlightedRect = rect;
        }

        public void RemoveHighlight()
        {
            if (_highlightedRect != null)
                _highlightedRect.SetHighlight(false);
            _highlightedRect = null;
        }

        public void RemoveBoxFromRectangle(int gridCol, int gridRow)
        {
            _gridRectangle.RemoveInternalPanel(gridCol, gridRow);
        }

        internal void DisposeInternal()
        {
            _gridRectangle.DisposeInternal();
            Dispose();
        }
    }
}
