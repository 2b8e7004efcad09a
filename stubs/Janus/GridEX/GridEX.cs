// Stand-in for Janus.Windows.GridEX.GridEX (commercial Janus): a DataGridView in virtual mode showing a bound list's objects, one column per public property.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    /// <summary>
    /// SetDataBinding takes the list's objects as rows (in that order until sorted), RetrieveStructure
    /// makes a column per public property of the item type. Edits are written to the objects
    /// (UpdatingCell first, CellValueChanged after); Delete also removes the objects from the list.
    /// </summary>
    public class GridEX : DataGridView
    {
        private IList _list;
        private PropertyDescriptorCollection _properties = new PropertyDescriptorCollection(null);
        private readonly List<GridEXRow> _rows = new List<GridEXRow>();
        private GridEXTable _rootTable;
        private readonly GridEXFormatStyle _alternatingRowFormatStyle = new GridEXFormatStyle();
        private readonly GridEXSelectedItemCollection _selectedItems;
        private SelectionMode _selectionMode = SelectionMode.SingleSelection;
        private bool _columnAutoResize;
        private int _position = -1;
        private Control _editingControl;

        public GridEX()
        {
            VirtualMode = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            base.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            BackgroundColor = SystemColors.Window;
            _rootTable = new GridEXTable(this);
            _selectedItems = new GridEXSelectedItemCollection(this);
        }

        public event RowLoadEventHandler FormattingRow;

        public new event ColumnActionEventHandler CellValueChanged;

        public event UpdatingCellEventHandler UpdatingCell;

        public GridEXTable RootTable
        {
            get { return _rootTable; }
        }

        /// <summary>Rows are deleted by Delete only when this is True.</summary>
        public InheritableBoolean AllowDelete { get; set; }

        /// <summary>Kept only: rows are never grouped here.</summary>
        public bool GroupByBoxVisible { get; set; }

        public bool AlternatingColors { get; set; }

        public GridEXFormatStyle AlternatingRowFormatStyle
        {
            get { return _alternatingRowFormatStyle; }
        }

        /// <summary>When true the columns share the grid's width in proportion to their Width.</summary>
        public bool ColumnAutoResize
        {
            get { return _columnAutoResize; }
            set
            {
                _columnAutoResize = value;
                FitColumns();
            }
        }

        public new SelectionMode SelectionMode
        {
            get { return _selectionMode; }
            set
            {
                _selectionMode = value;
                MultiSelect = value == SelectionMode.MultipleSelection;
            }
        }

        /// <summary>Position of the current row, -1 when there is none.</summary>
        public int Row
        {
            get { return _position; }
            set
            {
                if (value < 0 || value >= _rows.Count)
                {
                    return;
                }
                _position = value;
                DataGridViewColumn first = base.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                if (first != null && value < base.Rows.Count)
                {
                    CurrentCell = this[first.Index, value];
                }
            }
        }

        /// <summary>The current cell's column; before a cell is current, the first visible column of the current row.</summary>
        public GridEXColumn CurrentColumn
        {
            get
            {
                if (CurrentCell != null)
                {
                    return ColumnAt(CurrentCell.ColumnIndex);
                }
                DataGridViewColumn first = base.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                return GetRow() == null || first == null ? null : ColumnAt(first.Index);
            }
        }

        public GridEXSelectedItemCollection SelectedItems
        {
            get { return _selectedItems; }
        }

        public void SetDataBinding(object dataSource, string dataMember)
        {
            IListSource listSource = dataSource as IListSource;
            _list = listSource != null ? listSource.GetList() : dataSource as IList;
            _properties = ItemProperties(_list);
            LoadRows();
        }

        /// <summary>Makes a new root table with a column for each public property of the bound items.</summary>
        public void RetrieveStructure()
        {
            GridEXTable table = new GridEXTable(this);
            foreach (PropertyDescriptor property in _properties)
            {
                if (!property.IsBrowsable)
                {
                    continue;
                }
                GridEXColumn column = new GridEXColumn(property.Name);
                column.Property = property;
                if (property.PropertyType == typeof(bool))
                {
                    column.EditType = EditType.CheckBox;
                }
                table.Columns.Add(column);
            }
            _rootTable = table;
            BuildColumns(table);
            LoadRows();
        }

        public void ClearStructure()
        {
            _rootTable = new GridEXTable(this);
            BuildColumns(_rootTable);
        }

        public GridEXRow[] GetRows()
        {
            return _rows.ToArray();
        }

        /// <summary>The current row, or null.</summary>
        public GridEXRow GetRow()
        {
            return _position >= 0 && _position < _rows.Count ? _rows[_position] : null;
        }

        public object GetValue(string key)
        {
            return GetValue(_rootTable.Columns[key]);
        }

        /// <summary>The current row's value in the column; while the cell is being typed in, the typed text.</summary>
        public object GetValue(GridEXColumn column)
        {
            GridEXRow row = GetRow();
            if (row == null || column == null)
            {
                return null;
            }
            if (IsCurrentCellInEditMode && CurrentColumn == column && EditingControl is TextBox)
            {
                return EditingControl.Text;
            }
            return row.Cells[column].Value;
        }

        /// <summary>When AllowDelete is True, removes the selected rows (or the current one) and their objects from the bound list.</summary>
        public void Delete()
        {
            if (AllowDelete != InheritableBoolean.True)
            {
                return;
            }
            List<GridEXRow> deleted = new List<GridEXRow>();
            foreach (DataGridViewRow selected in base.SelectedRows)
            {
                if (selected.Index < _rows.Count)
                {
                    deleted.Add(_rows[selected.Index]);
                }
            }
            if (deleted.Count == 0 && GetRow() != null)
            {
                deleted.Add(GetRow());
            }
            if (deleted.Count == 0)
            {
                return;
            }
            CancelEdit();
            foreach (GridEXRow row in deleted)
            {
                _rows.Remove(row);
                if (_list != null && !_list.IsReadOnly && !_list.IsFixedSize)
                {
                    _list.Remove(row.DataRow);
                }
            }
            int position = Math.Min(_position, _rows.Count - 1);
            SyncRowCount();
            ClearSelection();
            _position = position;
            Row = position;
        }

        /// <summary>Formats every row again (FormattingRow) and redraws.</summary>
        public override void Refresh()
        {
            FormatRows();
            Invalidate();
            base.Refresh();
        }

        protected virtual void OnFormattingRow(RowLoadEventArgs e)
        {
            if (FormattingRow != null)
            {
                FormattingRow(this, e);
            }
        }

        protected virtual void OnUpdatingCell(UpdatingCellEventArgs e)
        {
            if (UpdatingCell != null)
            {
                UpdatingCell(this, e);
            }
        }

        protected virtual void OnCellValueChanged(ColumnActionEventArgs e)
        {
            if (CellValueChanged != null)
            {
                CellValueChanged(this, e);
            }
        }

        internal int SelectedRowCount
        {
            get
            {
                int count = base.SelectedRows.Count;
                return count > 0 ? count : (GetRow() != null ? 1 : 0);
            }
        }

        internal void SelectRow(int position)
        {
            if (position >= 0 && position < base.Rows.Count)
            {
                base.Rows[position].Selected = true;
            }
        }

        /// <summary>Remakes the shown columns from the table's columns.</summary>
        internal void BuildColumns(GridEXTable table)
        {
            if (table != _rootTable)
            {
                return;
            }
            int position = _position;
            base.Columns.Clear();
            bool wrap = false;
            foreach (GridEXColumn column in table.Columns)
            {
                DataGridViewColumn shown = (DataGridViewColumn)Activator.CreateInstance(ColumnType(column));
                Configure(column, shown);
                base.Columns.Add(shown);
                wrap |= column.WordWrap;
            }
            AutoSizeRowsMode = wrap ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            SyncRowCount();
            _position = position;
            FitColumns();
        }

        internal void ApplyColumn(GridEXColumn column)
        {
            if (column.Table != _rootTable)
            {
                return;
            }
            DataGridViewColumn shown = ShownColumn(column);
            if (shown == null || shown.GetType() != ColumnType(column) || column.WordWrap != (shown.DefaultCellStyle.WrapMode == DataGridViewTriState.True))
            {
                BuildColumns(_rootTable);
                return;
            }
            Configure(column, shown);
            FitColumns();
        }

        internal void ApplySort(GridEXTable table)
        {
            if (table != _rootTable || table.SortKeys.Count == 0)
            {
                return;
            }
            GridEXRow current = GetRow();
            IOrderedEnumerable<GridEXRow> sorted = null;
            foreach (GridEXSortKey key in table.SortKeys)
            {
                GridEXColumn column = key.Column;
                Func<GridEXRow, object> value = r => r.Cells[column].Value;
                bool descending = key.SortOrder == SortOrder.Descending;
                if (sorted == null)
                {
                    sorted = descending ? _rows.OrderByDescending(value, Comparer<object>.Default) : _rows.OrderBy(value, Comparer<object>.Default);
                }
                else
                {
                    sorted = descending ? sorted.ThenByDescending(value, Comparer<object>.Default) : sorted.ThenBy(value, Comparer<object>.Default);
                }
            }
            List<GridEXRow> rows = sorted.ToList();
            _rows.Clear();
            _rows.AddRange(rows);
            _position = current == null ? -1 : _rows.IndexOf(current);
            foreach (DataGridViewColumn shown in base.Columns)
            {
                GridEXColumn column = ColumnAt(shown.Index);
                GridEXSortKey key = table.SortKeys.FirstOrDefault(k => k.Column == column);
                if (shown.SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    shown.HeaderCell.SortGlyphDirection = key == null ? SortOrder.None : key.SortOrder;
                }
            }
            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            FitColumns();
        }

        /// <summary>With ColumnAutoResize, shares the client width among the visible columns in proportion to their Width.</summary>
        private void FitColumns()
        {
            if (!_columnAutoResize)
            {
                return;
            }
            List<DataGridViewColumn> shown = base.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
            int total = shown.Sum(c => Math.Max(ColumnAt(c.Index).Width, 1));
            int room = ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 2;
            foreach (DataGridViewColumn column in shown)
            {
                column.Width = Math.Max(room * Math.Max(ColumnAt(column.Index).Width, 1) / total, column.MinimumWidth);
            }
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            GridEXColumn column = ColumnAt(e.ColumnIndex);
            if (column == null || !column.AllowSort)
            {
                return;
            }
            GridEXSortKey old = _rootTable.SortKeys.FirstOrDefault(k => k.Column == column);
            SortOrder order = old != null && old.SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            EndEdit();
            _rootTable.SortKeys.Clear();
            _rootTable.SortKeys.Add(new GridEXSortKey(column, order));
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            GridEXRow row = e.RowIndex >= 0 && e.RowIndex < _rows.Count ? _rows[e.RowIndex] : null;
            GridEXColumn column = ColumnAt(e.ColumnIndex);
            if (row != null && column != null)
            {
                e.Value = row.Cells[column].ShownValue;
            }
            base.OnCellValueNeeded(e);
        }

        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValuePushed(e);
            GridEXRow row = e.RowIndex >= 0 && e.RowIndex < _rows.Count ? _rows[e.RowIndex] : null;
            GridEXColumn column = ColumnAt(e.ColumnIndex);
            if (row == null || column == null)
            {
                return;
            }
            GridEXCell cell = row.Cells[column];
            object initialValue = cell.Value;
            object value = column.ShowsValueList ? column.ValueForText(e.Value) : e.Value;
            UpdatingCellEventArgs updating = new UpdatingCellEventArgs(column, value, initialValue);
            OnUpdatingCell(updating);
            if (updating.Cancel)
            {
                return;
            }
            cell.Value = updating.Value;
            if (!Equals(initialValue, cell.Value))
            {
                OnCellValueChanged(new ColumnActionEventArgs(column));
            }
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            // A check box is written as soon as it is clicked.
            if (IsCurrentCellInEditMode && CurrentCell is DataGridViewCheckBoxCell)
            {
                EndEdit();
            }
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (CurrentCell != null)
            {
                _position = CurrentCell.RowIndex;
            }
        }

        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            base.OnEditingControlShowing(e);
            // Keys typed in a cell reach the grid's KeyPress, where a handler may refuse them.
            if (_editingControl != null)
            {
                _editingControl.KeyPress -= EditingControl_KeyPress;
            }
            _editingControl = e.Control;
            _editingControl.KeyPress += EditingControl_KeyPress;
        }

        private void EditingControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            EndEdit();
            base.OnLeave(e);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (AlternatingColors && e.RowIndex % 2 == 1)
            {
                e.CellStyle.BackColor = _alternatingRowFormatStyle.BackColor.IsEmpty ? SystemColors.ControlLight : _alternatingRowFormatStyle.BackColor;
            }
            base.OnCellFormatting(e);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            GridEXColumn column = e.RowIndex >= 0 && e.RowIndex < _rows.Count ? ColumnAt(e.ColumnIndex) : null;
            GridEXCell cell = column == null ? null : _rows[e.RowIndex].Cells.Find(column);
            if (e.Handled || cell == null || cell.Image == null)
            {
                return;
            }
            e.PaintBackground(e.ClipBounds, true);
            Image image = cell.Image;
            ImageHorizontalAlignment align = cell.FormatStyle == null ? ImageHorizontalAlignment.Near : cell.FormatStyle.ImageHorizontalAlignment;
            int x = align == ImageHorizontalAlignment.Near ? e.CellBounds.Left + 2
                : align == ImageHorizontalAlignment.Far ? e.CellBounds.Right - image.Width - 2
                : e.CellBounds.Left + (e.CellBounds.Width - image.Width) / 2;
            int y = e.CellBounds.Top + (e.CellBounds.Height - image.Height) / 2;
            e.Graphics.DrawImage(image, x, y, image.Width, image.Height);
            e.PaintContent(e.ClipBounds);
            e.Handled = true;
        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            // A value the cell can't show or parse leaves the cell as it is, without a dialog.
            base.OnDataError(false, e);
        }

        private GridEXColumn ColumnAt(int index)
        {
            return index >= 0 && index < base.Columns.Count ? base.Columns[index].Tag as GridEXColumn : null;
        }

        private DataGridViewColumn ShownColumn(GridEXColumn column)
        {
            foreach (DataGridViewColumn shown in base.Columns)
            {
                if (shown.Tag == column)
                {
                    return shown;
                }
            }
            return null;
        }

        private void LoadRows()
        {
            _rows.Clear();
            if (_list != null)
            {
                foreach (object item in _list)
                {
                    _rows.Add(new GridEXRow(this, item));
                }
            }
            SyncRowCount();
            _position = _rows.Count > 0 ? 0 : -1;
            ApplySort(_rootTable);
            FormatRows();
        }

        private void SyncRowCount()
        {
            base.Rows.Clear();
            if (base.Columns.Count > 0 && _rows.Count > 0)
            {
                RowCount = _rows.Count;
            }
        }

        private void FormatRows()
        {
            foreach (GridEXRow row in _rows)
            {
                OnFormattingRow(new RowLoadEventArgs(row));
            }
        }

        private static Type ColumnType(GridEXColumn column)
        {
            if (column.ShowsValueList)
            {
                return typeof(DataGridViewComboBoxColumn);
            }
            return column.EditType == EditType.CheckBox ? typeof(DataGridViewCheckBoxColumn) : typeof(DataGridViewTextBoxColumn);
        }

        private void Configure(GridEXColumn column, DataGridViewColumn shown)
        {
            shown.Tag = column;
            shown.Name = column.Key;
            shown.HeaderText = column.Caption;
            shown.Visible = column.Visible;
            shown.ReadOnly = column.EditType == EditType.NoEdit || (column.Property != null && column.Property.IsReadOnly);
            shown.Width = Math.Max(column.Width, shown.MinimumWidth);
            shown.Resizable = column.AllowSize ? DataGridViewTriState.True : DataGridViewTriState.False;
            shown.SortMode = column.AllowSort ? DataGridViewColumnSortMode.Programmatic : DataGridViewColumnSortMode.NotSortable;
            shown.DefaultCellStyle.Alignment = Alignment(column.TextAlignment);
            shown.HeaderCell.Style.Alignment = Alignment(column.HeaderAlignment);
            shown.DefaultCellStyle.WrapMode = column.WordWrap ? DataGridViewTriState.True : DataGridViewTriState.False;
            Type type = column.Property == null ? typeof(object) : column.Property.PropertyType;
            DataGridViewComboBoxColumn combo = shown as DataGridViewComboBoxColumn;
            if (combo != null)
            {
                type = typeof(string);
                combo.Items.Clear();
                foreach (GridEXValueListItem item in column.ValueList)
                {
                    combo.Items.Add(item.Text ?? string.Empty);
                }
            }
            shown.ValueType = type;
            shown.DefaultCellStyle.DataSourceNullValue = type == typeof(string) ? (object)string.Empty : null;
        }

        private static DataGridViewContentAlignment Alignment(TextAlignment alignment)
        {
            return alignment == TextAlignment.Center ? DataGridViewContentAlignment.MiddleCenter
                : alignment == TextAlignment.Far ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
        }

        private static PropertyDescriptorCollection ItemProperties(IList list)
        {
            if (list == null)
            {
                return new PropertyDescriptorCollection(null);
            }
            ITypedList typed = list as ITypedList;
            if (typed != null)
            {
                return typed.GetItemProperties(null);
            }
            foreach (Type type in list.GetType().GetInterfaces())
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IList<>))
                {
                    return TypeDescriptor.GetProperties(type.GetGenericArguments()[0]);
                }
            }
            return list.Count > 0 && list[0] != null ? TypeDescriptor.GetProperties(list[0]) : new PropertyDescriptorCollection(null);
        }
    }
}
