/*
 * Models a designer grid as a list of rows of PanelRectangle cells and routes clicks from those
 * cells to a single PanelClickEvent. Rows are appended with AppendEmptyRow and filled with
 * AddPanelRectangle, which also subscribes to each rectangle's MouseDown. AddInternalPanel places
 * an item panel into a cell and subscribes to that cell's own PanelClickEvent, and
 * RemoveInternalPanel undoes both. Cells are addressed by list position, row first and then
 * column, while SetCBoxTextValue and SetCBoxImageValue find a cell by its ContainerCol and
 * ContainerRow. StructureCoordinates2GridCoordinates converts between the two schemes by counting
 * item-container cells.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace calravia.ixnonix {
    [Serializable]
    public class GridRectangle
    {
        private List<PanelRectangleRow> _rows;

        public event PanelRectangleClick PanelClickEvent;

        public List<PanelRectangleRow> Rows
        {
            get { return _rows; }
        }

        public int RowsCount
        {
            get { return _rows.Count; }
        }

        /// <summary>
        /// Returns null rather than throwing when row is outside the list.
        /// </summary>
        public PanelRectangleRow this[int row]
        {
            get
            {
                if (row >= 0 && row < _rows.Count)
                    return _rows[row];
                else return null;
            }
        }

        public GridRectangle()
        {
            _rows = new List<PanelRectangleRow>();
        }

        internal PanelRectangleRow AppendEmptyRow(int width, int height)
        {
            PanelRectangleRow row = new PanelRectangleRow(width, height);
            _rows.Add(row);

            return row;
        }

        /// <summary>
        /// Returns -1 when the row index is at or beyond the number of rows.
        /// </summary>
        internal int GetRectangleCount(int row)
        {
            if (_rows.Count <= row) return -1;

            return _rows[row].Count;
        }

        /// <summary>
        /// A row index past the end is ignored silently. In that case the rectangle is neither
        /// added nor subscribed to.
        /// </summary>
        internal void AddPanelRectangle(int row, PanelRectangle panRect)
        {
            if (_rows.Count <= row)
                return;

            _rows[row].AppendRectangle(panRect);

            //Aggiungo un listener x tutti i pan che si vanno ad aggiungere al grid rect
            panRect.MouseDown += new MouseEventHandler(panRect_MouseDown);
        }

        /// <summary>
        /// Forwards a mouse-down only when the sender is a PanelRectangle that is an item
        /// container. Clicks on other rectangles are dropped.
        /// </summary>
        private void panRect_MouseDown(object sender, MouseEventArgs e)
        {
            if (PanelClickEvent != null)
            {
                IXNONIXHelper.logger.Log("[GridRectangle][panRect_MouseDown] -> PanelClickEvent");
                PanelRectangle rect = sender as PanelRectangle;
                
                if(rect == null)
                    return;

                if (!rect.IsAItemContainer)
                    return;

                PanelClickEvent(sender as PanelRectangle, e);
            }
            else
            {
                IXNONIXHelper.logger.Log("[GridRectangle][panRect_MouseDown] nessun event handler associato!");
            }
        }

        //Questo metodo riceve un evento da ciascun panel conytenuto in un GridRectangle e la sua semplice funzione è lanciare 
        //l'evento comune
        internal void GridRectangle_PanelClickEvent(PanelRectangle rect, MouseEventArgs e)
        {
            // Re-raises clicks coming from the cells' own PanelClickEvent, which AddInternalPanel
            // subscribes to, so both click paths reach the same subscribers.
            if (PanelClickEvent!=null) 
            {
                IXNONIXHelper.logger.Log("[GridRectangle][GridRectangle_PanelClickEvent] -> PanelClickEvent");
                PanelClickEvent( rect, e );
            }
            else
            {
                IXNONIXHelper.logger.Log("[GridRectangle][GridRectangle_PanelClickEvent] nessun event handler associato!");                
            }
        }

        /// <summary>
        /// Inserisce il pannello nella cella indicata del grid
        /// </summary>
        internal void AddInternalPanel(Panel p, int col, int row)
        {
            // Unlike AddPanelRectangle, this overload does no range check on row or col before
            // indexing.
            _rows[row][col].AddInternalPanel(p);
            _rows[row][col].PanelClickEvent += new PanelClick(GridRectangle_PanelClickEvent);
        }

        /// <summary>
        /// Inserisce il primo pannello disponibile nel grid
        /// </summary>
        internal void AddInternalPanel(Panel p)
        {
            // Scans row by row, left to right, and places the panel in the first cell that accepts
            // drops, is free and has exactly the panel's width and height. If no cell fits, the
            // panel is not placed.
            int iRow = -1;
            int iCol = -1;
            
            foreach (PanelRectangleRow row in _rows)
            {
                iRow++;
                iCol = -1;
                for (int i = 0; i < row.Count; i++)
                {
                    iCol++;
                    if (row[i].AllowDrop &&
                        row[i].IsFree() &&
                        row[i].Width == p.Width &&
                        row[i].Height == p.Height)
                    {
                        this.AddInternalPanel(p, iCol, iRow);
                        return;
                    }
                }
            }

        }

        /// <summary>
        /// Casting delle coordinate del grid
        /// </summary>
        internal void StructureCoordinates2GridCoordinates(int structureX, int structureY, out int gridX, out int gridY)
        {
            // Structure coordinates count item-container cells only. X is the index among rows
            // that contain at least one container, and Y is the position among containers within
            // that row. For example, with row 0 being [plain, container, container], structure
            // (0,1) reaches the third cell and yields gridX 0 and gridY 2.
            int iRow = -1;
            int iCol = -1;

            int _itemXCount = -1;
            int _itemYCount = -1;

            // Both outputs stay -1 when no container matches the requested structure coordinates.
            gridX = -1;
            gridY = -1;

            foreach (PanelRectangleRow row in _rows)
            {
                iRow++;
                iCol = -1;
                _itemYCount = -1;

                for (int i = 0; i < row.Count; i++)
                {
                    iCol++;
                    if (row[i].IsAItemContainer)
                    {
                        _itemYCount++;

                        // X advances only on the first container of a row, so rows without
                        // containers do not use up an X index.
                        if (_itemYCount == 0) _itemXCount++;
                        if (_itemXCount == structureX && _itemYCount == structureY)
                        {
                            // gridX receives the row index and gridY the column index within that
                            // row.
                            gridX = iRow;
                            gridY = iCol;
                            return;
                        }
                    }
                }
            }

        }


        /// <summary>
        /// Remove del panel identificato
        /// </summary>
        internal void RemoveInternalPanel(int col, int row)
        {
            // The cell is found by list position. Removing a newly created delegate still
            // unsubscribes the handler added by AddInternalPanel, because delegates for the same
            // method and target compare equal.
            _rows[row][col].DeleteItem();
            _rows[row][col].PanelClickEvent -= new PanelClick(GridRectangle_PanelClickEvent);
        }

        /// <summary>
        /// Returns the value produced by the matched panel's SetTextValue. If no cell matches, or
        /// the matched panel is neither a PanelCommand nor a PanelLink, the input value comes back
        /// unchanged.
        /// </summary>
        internal string SetCBoxTextValue(string txtId, string value, int col, int row)
        {
            string ret = value;
            foreach (PanelRectangleRow r in this._rows)
            {
                for (int i = 0; i < r.Count; i++)
                {
                    // Cells are matched by the ContainerCol and ContainerRow stored on the cell,
                    // not by their position in the lists.
                    if (r[i].InternalPanel is PanelItem &&
                        r[i].ContainerCol == col &&
                        r[i].ContainerRow == row)
                    {
                        Panel p = r[i].InternalPanel as Panel;
                        if (p is PanelCommand)
                            ret = (p as PanelCommand).SetTextValue(txtId, value);
                        else if (p is PanelLink)
                            ret = (p as PanelLink).SetTextValue(txtId, value);

                        // Stops at the first matching cell, even when its panel is of a type that
                        // is not updated.
                        return ret;
                    }
                }
            }

            return ret;
        }


        internal void SetCBoxImageValue(string imgId, string imgName, int col, int row)
        {
            foreach (PanelRectangleRow r in this._rows)
            {
                for (int i = 0; i < r.Count; i++)
                {
                    if (r[i].InternalPanel is PanelItem &&
                        r[i].ContainerCol == col &&
                        r[i].ContainerRow == row)
                    {
                        // Unlike the text setter, this keeps scanning after a match and updates
                        // the image on every matching PanelCommand.
                        Panel p = r[i].InternalPanel as Panel;
                        if (p is PanelCommand)
                            (p as PanelCommand).SetImageValue(imgId, imgName);
                    }
                }
            }
        }

        /// <summary>
        /// Delegates cleanup to each row in list order.
        /// </summary>
        internal void DisposeInternal()
        {
            foreach (PanelRectangleRow r in this.Rows)
                r.DisposeInternal();
        }
    }
}
