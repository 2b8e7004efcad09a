// Stand-in for the column, row, cell and event types of Janus.Windows.GridEX (commercial Janus), used by the GridEX stand-in.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    public enum InheritableBoolean
    {
        Default,
        True,
        False
    }

    public enum EditType
    {
        TextBox,
        NoEdit,
        Combo,
        CheckBox
    }

    public enum TextAlignment
    {
        Near,
        Center,
        Far
    }

    public enum ImageHorizontalAlignment
    {
        Near,
        Center,
        Far
    }

    public enum SelectionMode
    {
        SingleSelection,
        MultipleSelection
    }

    public delegate void ColumnActionEventHandler(object sender, ColumnActionEventArgs e);

    public class ColumnActionEventArgs : EventArgs
    {
        public ColumnActionEventArgs(GridEXColumn column)
        {
            Column = column;
        }

        public GridEXColumn Column { get; private set; }
    }

    public delegate void UpdatingCellEventHandler(object sender, UpdatingCellEventArgs e);

    /// <summary>Raised before an edited value is written; the handler may change Value or Cancel.</summary>
    public class UpdatingCellEventArgs : CancelEventArgs
    {
        public UpdatingCellEventArgs(GridEXColumn column, object value, object initialValue)
        {
            Column = column;
            Value = value;
            InitialValue = initialValue;
        }

        public GridEXColumn Column { get; private set; }

        public object Value { get; set; }

        public object InitialValue { get; private set; }
    }

    public delegate void RowLoadEventHandler(object sender, RowLoadEventArgs e);

    public class RowLoadEventArgs : EventArgs
    {
        public RowLoadEventArgs(GridEXRow row)
        {
            Row = row;
        }

        public GridEXRow Row { get; private set; }
    }

    public class GridEXFormatStyle
    {
        public Color BackColor { get; set; }

        public ImageHorizontalAlignment ImageHorizontalAlignment { get; set; }
    }

    public class GridEXValueListItem
    {
        public GridEXValueListItem(object value, string text)
        {
            Value = value;
            Text = text;
        }

        public object Value { get; set; }

        public string Text { get; set; }
    }

    public class GridEXValueListItemCollection : Collection<GridEXValueListItem>
    {
        private readonly GridEXColumn _column;

        internal GridEXValueListItemCollection(GridEXColumn column)
        {
            _column = column;
        }

        protected override void InsertItem(int index, GridEXValueListItem item)
        {
            base.InsertItem(index, item);
            _column.Changed();
        }
    }

    /// <summary>A column; bound to the property of the same name when made by RetrieveStructure.</summary>
    public class GridEXColumn
    {
        private string _caption;
        private int _width = 100;
        private bool _visible = true;
        private EditType _editType = EditType.TextBox;
        private TextAlignment _textAlignment = TextAlignment.Near;
        private TextAlignment _headerAlignment = TextAlignment.Near;
        private bool _allowSort = true;
        private bool _allowSize = true;
        private bool _wordWrap;
        private bool _hasValueList;
        private readonly GridEXValueListItemCollection _valueList;

        public GridEXColumn()
        {
            _valueList = new GridEXValueListItemCollection(this);
        }

        public GridEXColumn(string key) : this()
        {
            Key = key;
            _caption = key;
        }

        internal PropertyDescriptor Property { get; set; }

        internal GridEXTable Table { get; set; }

        public string Key { get; set; }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; Changed(); }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; Changed(); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; Changed(); }
        }

        public EditType EditType
        {
            get { return _editType; }
            set { _editType = value; Changed(); }
        }

        public TextAlignment TextAlignment
        {
            get { return _textAlignment; }
            set { _textAlignment = value; Changed(); }
        }

        public TextAlignment HeaderAlignment
        {
            get { return _headerAlignment; }
            set { _headerAlignment = value; Changed(); }
        }

        public bool AllowSort
        {
            get { return _allowSort; }
            set { _allowSort = value; Changed(); }
        }

        public bool AllowSize
        {
            get { return _allowSize; }
            set { _allowSize = value; Changed(); }
        }

        public bool WordWrap
        {
            get { return _wordWrap; }
            set { _wordWrap = value; Changed(); }
        }

        /// <summary>Kept only: wrapped rows grow to fit their text.</summary>
        public int MaxLines { get; set; }

        public bool HasValueList
        {
            get { return _hasValueList; }
            set { _hasValueList = value; Changed(); }
        }

        public GridEXValueListItemCollection ValueList
        {
            get { return _valueList; }
        }

        internal bool ShowsValueList
        {
            get { return _hasValueList || _editType == EditType.Combo; }
        }

        internal void Changed()
        {
            if (Table != null)
            {
                Table.Grid.ApplyColumn(this);
            }
        }

        internal string TextForValue(object value)
        {
            foreach (GridEXValueListItem item in _valueList)
            {
                if (Equals(item.Value, value))
                {
                    return item.Text;
                }
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        internal object ValueForText(object text)
        {
            foreach (GridEXValueListItem item in _valueList)
            {
                if (Equals(item.Text, text))
                {
                    return item.Value;
                }
            }
            return text;
        }
    }

    /// <summary>Columns of a table; the key lookup ignores case and gives null for an unknown key.</summary>
    public class GridEXColumnCollection : Collection<GridEXColumn>
    {
        private readonly GridEXTable _table;

        internal GridEXColumnCollection(GridEXTable table)
        {
            _table = table;
        }

        public GridEXColumn this[string key]
        {
            get
            {
                foreach (GridEXColumn column in this)
                {
                    if (string.Equals(column.Key, key, StringComparison.OrdinalIgnoreCase))
                    {
                        return column;
                    }
                }
                return null;
            }
        }

        protected override void InsertItem(int index, GridEXColumn item)
        {
            base.InsertItem(index, item);
            item.Table = _table;
            _table.Grid.BuildColumns(_table);
        }
    }

    public class GridEXSortKey
    {
        public GridEXSortKey(GridEXColumn column) : this(column, SortOrder.Ascending)
        {
        }

        public GridEXSortKey(GridEXColumn column, SortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridEXColumn Column { get; private set; }

        public SortOrder SortOrder { get; private set; }
    }

    public class GridEXSortKeyCollection : Collection<GridEXSortKey>
    {
        private readonly GridEXTable _table;

        internal GridEXSortKeyCollection(GridEXTable table)
        {
            _table = table;
        }

        protected override void InsertItem(int index, GridEXSortKey item)
        {
            base.InsertItem(index, item);
            _table.Grid.ApplySort(_table);
        }
    }

    public class GridEXTable
    {
        internal GridEXTable(GridEX grid)
        {
            Grid = grid;
            Columns = new GridEXColumnCollection(this);
            SortKeys = new GridEXSortKeyCollection(this);
        }

        internal GridEX Grid { get; private set; }

        public GridEXColumnCollection Columns { get; private set; }

        public GridEXSortKeyCollection SortKeys { get; private set; }
    }

    /// <summary>A row of the grid, showing one object of the bound list.</summary>
    public class GridEXRow
    {
        internal GridEXRow(GridEX grid, object dataRow)
        {
            DataRow = dataRow;
            Cells = new GridEXCellCollection(grid, this);
        }

        public object DataRow { get; private set; }

        public GridEXCellCollection Cells { get; private set; }

        public void BeginEdit()
        {
        }

        /// <summary>Cell values are written at once; this only redraws.</summary>
        public void EndEdit()
        {
            Cells.Grid.Invalidate();
        }
    }

    public class GridEXCellCollection
    {
        private readonly GridEXRow _row;
        private readonly Dictionary<GridEXColumn, GridEXCell> _cells = new Dictionary<GridEXColumn, GridEXCell>();

        internal GridEXCellCollection(GridEX grid, GridEXRow row)
        {
            Grid = grid;
            _row = row;
        }

        internal GridEX Grid { get; private set; }

        public GridEXCell this[string key]
        {
            get { return this[Grid.RootTable.Columns[key]]; }
        }

        public GridEXCell this[GridEXColumn column]
        {
            get
            {
                if (column == null)
                {
                    return null;
                }
                GridEXCell cell;
                if (!_cells.TryGetValue(column, out cell))
                {
                    cell = new GridEXCell(_row, column);
                    _cells.Add(column, cell);
                }
                return cell;
            }
        }

        internal GridEXCell Find(GridEXColumn column)
        {
            GridEXCell cell;
            _cells.TryGetValue(column, out cell);
            return cell;
        }
    }

    /// <summary>
    /// A cell. Value reads and writes the bound property of the row's object; a column with no
    /// writable property keeps what is set in the cell.
    /// </summary>
    public class GridEXCell
    {
        private readonly GridEXRow _row;
        private object _value;
        private string _text;

        internal GridEXCell(GridEXRow row, GridEXColumn column)
        {
            _row = row;
            Column = column;
        }

        public GridEXColumn Column { get; private set; }

        public GridEXFormatStyle FormatStyle { get; set; }

        public Image Image { get; set; }

        private bool Writable
        {
            get { return Column.Property != null && !Column.Property.IsReadOnly; }
        }

        public object Value
        {
            get
            {
                if (Column.Property != null && _row.DataRow != null)
                {
                    return Column.Property.GetValue(_row.DataRow);
                }
                return _value;
            }
            set
            {
                _text = null;
                if (Writable && _row.DataRow != null)
                {
                    Column.Property.SetValue(_row.DataRow, ConvertTo(value, Column.Property.PropertyType));
                }
                else
                {
                    _value = value;
                }
            }
        }

        public string Text
        {
            get
            {
                if (_text != null)
                {
                    return _text;
                }
                return Column.ShowsValueList ? Column.TextForValue(Value) : Convert.ToString(Value, CultureInfo.CurrentCulture);
            }
            set
            {
                if (Writable && _row.DataRow != null)
                {
                    Value = Column.ShowsValueList ? Column.ValueForText(value) : value;
                }
                else
                {
                    _text = value;
                }
            }
        }

        /// <summary>What the grid shows: the text set on the cell, the value-list text or the value.</summary>
        internal object ShownValue
        {
            get
            {
                if (_text != null || Column.ShowsValueList)
                {
                    return Text;
                }
                return Value;
            }
        }

        internal static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull)
            {
                if (type == typeof(string))
                {
                    return string.Empty;
                }
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            TypeConverter converter = TypeDescriptor.GetConverter(type);
            if (converter.CanConvertFrom(value.GetType()))
            {
                return converter.ConvertFrom(null, CultureInfo.CurrentCulture, value);
            }
            return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
        }
    }

    public class GridEXSelectedItemCollection
    {
        private readonly GridEX _grid;

        internal GridEXSelectedItemCollection(GridEX grid)
        {
            _grid = grid;
        }

        /// <summary>The selected rows; with none selected, the current row counts.</summary>
        public int Count
        {
            get { return _grid.SelectedRowCount; }
        }

        public void Add(int position)
        {
            _grid.SelectRow(position);
        }
    }
}
