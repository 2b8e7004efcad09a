// Stand-in for VisualHint.SmartPropertyGrid.PropertyGrid, which can't be had here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    /// <summary>
    /// A property grid: rows of categories and properties (label on the left, value on the
    /// right) with a comments area below. Clicking a property opens its in-place editor, chosen
    /// by the property's feel: "list" (drop-down), "edit" (text box), "maskededit" (masked text
    /// box) or "button" (the value and a "…" button raising PropertyButtonClicked).
    /// </summary>
    public class PropertyGrid : Control
    {
        [Flags]
        public enum ToolTipModes
        {
            None = 0,
            ToolTipsOnLabels = 1,
            ToolTipsOnValues = 2
        }

        public enum ReadOnlyVisuals
        {
            Disabled,
            ForeColorApplied
        }

        /// <summary>What happens to a refused edit: the old value comes back, or the text stays in the editor.</summary>
        public enum ValueNotValidBehaviorModes
        {
            IgnoreAndRestoreInitialValue,
            LeaveInPropertyAndValidationFails
        }

        // DT_VCENTER | DT_SINGLELINE | DT_NOPREFIX | DT_END_ELLIPSIS
        internal const int LabelFormat = 0x0004 | 0x0020 | 0x0800 | 0x8000;

        private const int CommentsGap = 3;

        private static readonly Dictionary<string, PropertyFeel> feels = new Dictionary<string, PropertyFeel>();

        private readonly List<Property> roots = new List<Property>();
        private readonly List<Property> rows = new List<Property>();
        private readonly VScrollBar scrollBar = new VScrollBar();
        private bool rowsDirty;
        private bool layingOut;
        private int topRow;
        private Property selected;
        private Control inPlaceControl;
        private Action syncEditor;
        private Action commitEditor;
        private DotnetDrawManager drawManager;
        private bool commentsVisibility = true;
        private int commentsHeight = 60;
        private int propertyVerticalMargin = 4;
        private int leftColumnWidth = 16;
        private double labelColumnWidthRatio = 0.5;
        private Color gridColor = SystemColors.ControlDark;
        private Color gridBackColor = SystemColors.Control;

        static PropertyGrid()
        {
            foreach (string name in new string[] { "list", "edit", "maskededit", "button" })
            {
                feels[name] = new PropertyFeel(name);
            }
        }

        public PropertyGrid()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            DoubleBuffered = true;
            BackColor = SystemColors.Window;
            SelectedBackColor = Color.LightSteelBlue;
            ReadOnlyForeColor = SystemColors.GrayText;
            DrawManager = new DotnetDrawManager();
            scrollBar.Visible = false;
            scrollBar.ValueChanged += delegate
            {
                if (!layingOut)
                {
                    topRow = scrollBar.Value;
                    LayoutRows();
                    Invalidate();
                }
            };
            Controls.Add(scrollBar);
        }

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        public event PropertyButtonClickedEventHandler PropertyButtonClicked;

        public event ValueValidationEventHandler ValueValidation;

        public event DisplayedValuesNeededEventHandler DisplayedValuesNeeded;

        /// <summary>Called after an edit was committed to a property.</summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        /// <summary>Called when the "…" button of a "button" feel is clicked.</summary>
        protected virtual void OnPropertyButtonClicked(PropertyButtonClickedEventArgs e)
        {
            if (PropertyButtonClicked != null)
            {
                PropertyButtonClicked(this, e);
            }
        }

        /// <summary>Called when an edit was refused (type not parsed, or the validator failed).</summary>
        protected virtual void OnValueValidation(ValueValidationEventArgs e)
        {
            if (ValueValidation != null)
            {
                ValueValidation(this, e);
            }
        }

        /// <summary>Called when a "list" opens, to let the values it offers be set.</summary>
        protected virtual void OnDisplayedValuesNeeded(DisplayedValuesNeededEventArgs e)
        {
            if (DisplayedValuesNeeded != null)
            {
                DisplayedValuesNeeded(this, e);
            }
        }

        #endregion

        #region Settings

        public ToolTipModes ToolTipMode { get; set; }

        public ReadOnlyVisuals ReadOnlyVisual { get; set; }

        /// <summary>The feel of properties whose Feel is null.</summary>
        public PropertyFeel DefaultFeel { get; set; }

        public ValueNotValidBehaviorModes ValueNotValidBehaviorMode { get; set; }

        public DotnetDrawManager DrawManager
        {
            get { return drawManager; }
            set
            {
                drawManager = value;
                drawManager.Grid = this;
                Invalidate();
            }
        }

        public bool CommentsVisibility
        {
            get { return commentsVisibility; }
            set { commentsVisibility = value; RowsChanged(); }
        }

        public int CommentsHeight
        {
            get { return commentsHeight; }
            set { commentsHeight = value; RowsChanged(); }
        }

        /// <summary>Space added to the font height to make a row.</summary>
        public int PropertyVerticalMargin
        {
            get { return propertyVerticalMargin; }
            set { propertyVerticalMargin = value; RowsChanged(); }
        }

        /// <summary>Width of the left column, where the +/- signs are; each level is indented by it.</summary>
        public int LeftColumnWidth
        {
            get { return leftColumnWidth; }
            set { leftColumnWidth = value; RowsChanged(); }
        }

        /// <summary>The share of the width given to the labels.</summary>
        public double LabelColumnWidthRatio
        {
            get { return labelColumnWidthRatio; }
            set { labelColumnWidthRatio = value; RowsChanged(); }
        }

        public Color GridColor
        {
            get { return gridColor; }
            set { gridColor = value; Invalidate(); }
        }

        public Color GridBackColor
        {
            get { return gridBackColor; }
            set { gridBackColor = value; Invalidate(); }
        }

        public Color SelectedBackColor { get; set; }

        /// <summary>Text colour of read-only values when ReadOnlyVisual is ForeColorApplied.</summary>
        public Color ReadOnlyForeColor { get; set; }

        /// <summary>The splitter between labels and values can't be dragged in this grid.</summary>
        public bool ColumnsLock { get; set; }

        /// <summary>The comments area can't be resized in this grid.</summary>
        public bool CommentsLock { get; set; }

        /// <summary>The editor open on the selected property, or null.</summary>
        public Control InPlaceControl
        {
            get { return inPlaceControl; }
        }

        public bool GridContainsFocus
        {
            get { return ContainsFocus; }
        }

        #endregion

        #region Building

        public PropertyEnumerator AppendRootCategory(int id, string name)
        {
            Property p = new RootCategory(this, id, name);
            roots.Add(p);
            RowsChanged();
            return p.Enumerator;
        }

        public PropertyEnumerator AppendSubCategory(PropertyEnumerator parent, int id, string name)
        {
            Property p = new SubCategory(this, parent.Property, id, name);
            return Append(parent, p);
        }

        /// <summary>Appends a property bound to target.propertyName.</summary>
        public PropertyEnumerator AppendProperty(PropertyEnumerator parent, int id, string displayName, object target, string propertyName, string comment)
        {
            Property p = new Property(this, parent.Property, id, displayName, comment);
            p.Value = new PropertyValue(p, target, propertyName);
            return Append(parent, p);
        }

        /// <summary>Appends a property whose value the row keeps.</summary>
        public PropertyEnumerator AppendManagedProperty(PropertyEnumerator parent, int id, string displayName, Type valueType, object initialValue, string comment)
        {
            Property p = new Property(this, parent.Property, id, displayName, comment);
            p.Value = new PropertyValue(p, valueType, initialValue);
            return Append(parent, p);
        }

        private PropertyEnumerator Append(PropertyEnumerator parent, Property p)
        {
            parent.Property.Children.Add(p);
            RowsChanged();
            return p.Enumerator;
        }

        /// <summary>Gives the feel named "list", "edit", "maskededit" or "button"; null for other names.</summary>
        public PropertyFeel GetRegisteredFeel(string name)
        {
            PropertyFeel feel;
            feels.TryGetValue(name, out feel);
            return feel;
        }

        /// <summary>Enables or disables a row and everything under it.</summary>
        public void EnableProperty(PropertyEnumerator propEnum, bool enable)
        {
            propEnum.Property.Enabled = enable;
            foreach (Property child in propEnum.Property.Children)
            {
                EnableProperty(child.Enumerator, enable);
            }
        }

        /// <summary>Shows or hides a row (with everything under it).</summary>
        public void ShowProperty(PropertyEnumerator propEnum, bool show)
        {
            propEnum.Property.Visible = show;
        }

        /// <summary>The first row with this id, or null.</summary>
        public PropertyEnumerator FindProperty(int id)
        {
            Property p = Find(roots, id);
            return p != null ? p.Enumerator : null;
        }

        private static Property Find(List<Property> list, int id)
        {
            foreach (Property p in list)
            {
                if (p.Id == id)
                {
                    return p;
                }
                Property found = Find(p.Children, id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>Removes every row.</summary>
        public void Clear()
        {
            CloseEditor();
            selected = null;
            roots.Clear();
            topRow = 0;
            RowsChanged();
        }

        #endregion

        #region Editing

        /// <summary>
        /// Commits a value as a user edit does: a string is taken as typed text (a pair's label gives
        /// the pair's value, other text is parsed by the TypeConverter), the Validator checks it,
        /// and then the value is stored and PropertyChanged raised. A refused value raises
        /// ValueValidation and leaves the old value; the result tells which happened.
        /// </summary>
        public bool CommitValue(PropertyEnumerator propEnum, object value)
        {
            return Commit(propEnum.Property, value, false);
        }

        private bool Commit(Property p, object input, bool isValue)
        {
            PropertyValue v = p.Value;
            object value;
            try
            {
                value = isValue ? input : v.ToValue(input);
            }
            catch (Exception ex)
            {
                return Refuse(p, ValueValidationResults.TypeNotValid, ex.Message);
            }

            if (v.Validator != null && !v.Validator.Check(value, true))
            {
                return Refuse(p, ValueValidationResults.ValidatorFails, v.Validator.Message);
            }

            v.Store(value);
            ValueWritten(p);
            OnPropertyChanged(new PropertyChangedEventArgs(p.Enumerator));
            return true;
        }

        private bool Refuse(Property p, ValueValidationResults result, string message)
        {
            OnValueValidation(new ValueValidationEventArgs(p.Enumerator, result, message));
            if (ValueNotValidBehaviorMode != ValueNotValidBehaviorModes.LeaveInPropertyAndValidationFails && p == selected && syncEditor != null)
            {
                syncEditor();
            }
            return false;
        }

        internal Property SelectedProperty
        {
            get { return selected; }
        }

        /// <summary>Selects a row and opens the editor of an editable property.</summary>
        internal void SelectProperty(Property p, bool focusEditor)
        {
            if (p == selected)
            {
                return;
            }
            if (commitEditor != null)
            {
                commitEditor();
            }
            CloseEditor();
            selected = p;
            if (p != null)
            {
                EnsureRows();
                int index = rows.IndexOf(p);
                if (index >= 0 && index < topRow)
                {
                    topRow = index;
                }
                else if (index >= topRow + VisibleRowCount)
                {
                    topRow = index - VisibleRowCount + 1;
                }
                OpenEditor(focusEditor);
                LayoutRows();
            }
            Invalidate();
        }

        /// <summary>Called when a value was written, to show it.</summary>
        internal void ValueWritten(Property p)
        {
            if (p == selected && syncEditor != null)
            {
                syncEditor();
            }
            Invalidate();
        }

        internal object[] AskDisplayedValues(Property p)
        {
            DisplayedValuesNeededEventArgs e = new DisplayedValuesNeededEventArgs(p.Enumerator);
            OnDisplayedValuesNeeded(e);
            return e.DisplayedValues;
        }

        private bool IsEditable(Property p)
        {
            return p != null && p.Value != null && !p.Value.ReadOnly && IsEnabled(p);
        }

        private string FeelName(Property p)
        {
            PropertyFeel feel = p.Feel ?? DefaultFeel;
            if (feel != null)
            {
                return feel.Name;
            }
            return p.Value.HasStandardValues ? "list" : "edit";
        }

        private void OpenEditor(bool focus)
        {
            if (!IsEditable(selected))
            {
                return;
            }
            Property p = selected;
            switch (FeelName(p))
            {
                case "list":
                    inPlaceControl = CreateList(p);
                    break;
                case "button":
                    inPlaceControl = CreateButton(p);
                    break;
                default:
                    inPlaceControl = CreateText(p);
                    break;
            }
            inPlaceControl.Font = Font;
            Controls.Add(inPlaceControl);
            PlaceEditor();
            if (focus)
            {
                inPlaceControl.Focus();
            }
        }

        private Control CreateList(Property p)
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            List<DisplayedValue> values = p.Value.GetDisplayedValues(true);
            if (values.Count == 0)
            {
                combo.Items.Add(p.Value.DisplayString);
            }
            foreach (DisplayedValue value in values)
            {
                combo.Items.Add(value.Label);
            }
            if (p.Value.ImageList != null)
            {
                combo.DrawMode = DrawMode.OwnerDrawFixed;
                combo.DrawItem += delegate(object sender, DrawItemEventArgs e)
                {
                    e.DrawBackground();
                    if (e.Index >= 0)
                    {
                        Rectangle text = DrawImage(e.Graphics, p.Value, e.Index, e.Bounds);
                        Win32Calls.DrawText(e.Graphics, combo.Items[e.Index].ToString(), ref text, e.Font, e.ForeColor, LabelFormat);
                    }
                };
            }
            bool syncing = false;
            syncEditor = delegate
            {
                syncing = true;
                combo.SelectedIndex = values.Count == 0 ? 0 : p.Value.IndexOfCurrent(values);
                syncing = false;
            };
            syncEditor();
            combo.SelectedIndexChanged += delegate
            {
                if (!syncing && inPlaceControl == combo && values.Count > 0 && combo.SelectedIndex >= 0)
                {
                    DisplayedValue chosen = values[combo.SelectedIndex];
                    Commit(p, chosen.Value, chosen.IsValue);
                }
            };
            return combo;
        }

        private Control CreateText(Property p)
        {
            PropertyMaskedEditLook look = p.Value.Look as PropertyMaskedEditLook;
            if (FeelName(p) == "maskededit" && look != null)
            {
                MaskedTextBox masked = new MaskedTextBox(look.Mask);
                masked.PromptChar = look.PromptChar;
                masked.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
                return HookText(p, masked);
            }
            return HookText(p, new TextBox());
        }

        /// <summary>A text editor commits on Enter, when it loses the focus and when the selection moves; Escape restores the value.</summary>
        private Control HookText(Property p, TextBoxBase box)
        {
            box.BorderStyle = BorderStyle.None;
            syncEditor = delegate { box.Text = p.Value.DisplayString; };
            syncEditor();
            box.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    CommitText(p, box);
                    e.SuppressKeyPress = true;
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    box.Text = p.Value.DisplayString;
                    e.SuppressKeyPress = true;
                }
            };
            commitEditor = delegate { CommitText(p, box); };
            box.Leave += delegate { CommitText(p, box); };
            return box;
        }

        private void CommitText(Property p, TextBoxBase box)
        {
            if (inPlaceControl == box && box.Text != p.Value.DisplayString)
            {
                Commit(p, box.Text, false);
            }
        }

        private Control CreateButton(Property p)
        {
            Panel panel = new Panel();
            TextBox box = new TextBox();
            box.ReadOnly = true;
            box.BorderStyle = BorderStyle.None;
            box.Dock = DockStyle.Fill;
            Button button = new Button();
            button.Text = "…";
            button.Dock = DockStyle.Right;
            button.Width = RowHeight;
            button.Click += delegate
            {
                OnPropertyButtonClicked(new PropertyButtonClickedEventArgs(p.Enumerator));
                Invalidate();
            };
            panel.Controls.Add(box);
            panel.Controls.Add(button);
            syncEditor = delegate { box.Text = p.Value.DisplayString; };
            syncEditor();
            return panel;
        }

        private void CloseEditor()
        {
            Control control = inPlaceControl;
            inPlaceControl = null;
            syncEditor = null;
            commitEditor = null;
            if (control == null)
            {
                return;
            }
            Controls.Remove(control);
            // The editor may be closing from one of its own events, so it is let go afterwards.
            if (IsHandleCreated)
            {
                BeginInvoke((MethodInvoker)control.Dispose);
            }
            else
            {
                control.Dispose();
            }
        }

        #endregion

        #region Layout

        internal int IndentWidth
        {
            get { return Math.Max(leftColumnWidth, 10); }
        }

        private int RowHeight
        {
            get { return Font.Height + Math.Max(propertyVerticalMargin, 7); }
        }

        private Rectangle RowsArea
        {
            get
            {
                int height = ClientSize.Height - (commentsVisibility ? commentsHeight + CommentsGap : 0);
                int width = ClientSize.Width - (scrollBar.Visible ? scrollBar.Width : 0);
                return new Rectangle(0, 0, Math.Max(width, 0), Math.Max(height, 0));
            }
        }

        private int VisibleRowCount
        {
            get { return Math.Max(1, RowsArea.Height / RowHeight); }
        }

        /// <summary>Called when rows were added, hidden, disabled, expanded or collapsed.</summary>
        internal void RowsChanged()
        {
            rowsDirty = true;
            Invalidate();
        }

        private void EnsureRows()
        {
            if (!rowsDirty)
            {
                return;
            }
            rowsDirty = false;
            rows.Clear();
            foreach (Property p in roots)
            {
                AddRows(p);
            }
            LayoutRows();
        }

        private void AddRows(Property p)
        {
            if (!p.Visible)
            {
                return;
            }
            rows.Add(p);
            if (p.Expanded)
            {
                foreach (Property child in p.Children)
                {
                    AddRows(child);
                }
            }
        }

        /// <summary>Sets the scroll bar and moves the editor over its row (closing it if the row can no longer be edited).</summary>
        private void LayoutRows()
        {
            layingOut = true;
            int count = VisibleRowCount;
            scrollBar.Visible = rows.Count > count;
            Rectangle area = RowsArea;
            topRow = Math.Max(0, Math.Min(topRow, rows.Count - count));
            if (scrollBar.Visible)
            {
                scrollBar.SetBounds(area.Right, 0, scrollBar.Width, area.Height);
                scrollBar.Maximum = rows.Count - 1;
                scrollBar.LargeChange = count;
                scrollBar.Value = topRow;
            }
            layingOut = false;
            PlaceEditor();
        }

        private void PlaceEditor()
        {
            if (inPlaceControl == null)
            {
                return;
            }
            int index = rows.IndexOf(selected);
            if (index < 0 || !IsEditable(selected))
            {
                CloseEditor();
                return;
            }
            Rectangle value = ValueRect(RowRect(index));
            inPlaceControl.Visible = index >= topRow && index < topRow + VisibleRowCount;
            inPlaceControl.SetBounds(value.X + 1, value.Y + 1, value.Width - 1, value.Height - 1);
        }

        private Rectangle RowRect(int index)
        {
            Rectangle area = RowsArea;
            return new Rectangle(0, (index - topRow) * RowHeight, area.Width, RowHeight);
        }

        private int SplitX
        {
            get { return (int)(RowsArea.Width * labelColumnWidthRatio); }
        }

        private Rectangle ValueRect(Rectangle row)
        {
            return new Rectangle(SplitX, row.Y, row.Width - SplitX, row.Height);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutRows();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            RowsChanged();
        }

        #endregion

        #region Mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Taking the focus first lets an open text editor commit before the selection moves.
            Focus();
            base.OnMouseDown(e);
            EnsureRows();
            if (e.Y >= RowsArea.Height)
            {
                return;
            }
            int index = topRow + e.Y / RowHeight;
            if (index >= rows.Count)
            {
                return;
            }
            Property p = rows[index];
            if (p.Children.Count > 0 && (e.Clicks > 1 || e.X < (p.Depth + 1) * IndentWidth))
            {
                p.Expanded = !p.Expanded;
            }
            SelectProperty(p, true);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            topRow -= e.Delta / 40;
            LayoutRows();
            Invalidate();
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            EnsureRows();
            Graphics g = e.Graphics;
            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                g.FillRectangle(brush, ClientRectangle);
            }

            Rectangle area = RowsArea;
            using (Pen gridPen = new Pen(gridColor))
            {
                for (int i = topRow; i < rows.Count && (i - topRow) * RowHeight < area.Height; i++)
                {
                    Rectangle row = RowRect(i);
                    PaintRow(g, rows[i], row);
                    g.DrawLine(gridPen, row.Left, row.Bottom - 1, row.Right, row.Bottom - 1);
                    if (rows[i].Value != null)
                    {
                        g.DrawLine(gridPen, SplitX - 1, row.Top, SplitX - 1, row.Bottom);
                    }
                }
            }

            if (commentsVisibility)
            {
                drawManager.DrawCommentsGap(g, new Rectangle(0, area.Bottom, ClientSize.Width, CommentsGap));
                Rectangle comments = new Rectangle(0, area.Bottom + CommentsGap, ClientSize.Width, commentsHeight);
                drawManager.DrawCommentsBackground(g, comments);
                if (selected != null)
                {
                    comments.Inflate(-4, -3);
                    using (Font bold = new Font(Font, FontStyle.Bold))
                    {
                        TextRenderer.DrawText(g, selected.DisplayName, bold, comments, ForeColor, TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
                    }
                    comments.Y += Font.Height + 2;
                    comments.Height -= Font.Height + 2;
                    TextRenderer.DrawText(g, selected.Comment, Font, comments, ForeColor, TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
                }
            }
            base.OnPaint(e);
        }

        private void PaintRow(Graphics g, Property p, Rectangle row)
        {
            PropertyEnumerator pe = p.Enumerator;
            int textX = (p.Depth + 1) * IndentWidth;
            Color textColor = IsEnabled(p) ? ForeColor : SystemColors.GrayText;
            if (p.Value == null)
            {
                Rectangle text = new Rectangle(textX, row.Y, row.Width - textX, row.Height);
                if (p is SubCategory)
                {
                    drawManager.DrawSubCategoryLabelBackground(g, textX, row, pe);
                    drawManager.DrawSubCategoryLabelText(g, row, text, textColor, pe);
                }
                else
                {
                    drawManager.DrawCategoryLabelBackground(g, row, pe);
                    drawManager.DrawCategoryLabelText(g, row, text, textColor, pe);
                }
                if (p.Children.Count > 0)
                {
                    drawManager.DrawPlusMinusSign(g, this, row, pe);
                }
                return;
            }

            int labelX = p.Depth * IndentWidth;
            drawManager.DrawLeftColumnBackground(g, new Rectangle(0, row.Y, labelX, row.Height), pe);
            Rectangle label = new Rectangle(labelX, row.Y, SplitX - labelX, row.Height);
            drawManager.DrawPropertyLabelBackground(g, label, pe);
            if (p.Children.Count > 0)
            {
                drawManager.DrawPlusMinusSign(g, this, row, pe);
            }
            label.X += 3;
            label.Width -= 3;
            Win32Calls.DrawText(g, p.DisplayName, ref label, Font, textColor, LabelFormat);

            Rectangle value = ValueRect(row);
            drawManager.DrawPropertyValueBackground(g, value, pe, PropertyValue.DrawValueIn.Grid);
            if (p == selected && inPlaceControl != null)
            {
                return;
            }
            Color valueColor = textColor;
            if (p.Value.ReadOnly && IsEnabled(p) && ReadOnlyVisual == ReadOnlyVisuals.ForeColorApplied)
            {
                valueColor = p.Value.ReadOnlyForeColor.IsEmpty ? ReadOnlyForeColor : p.Value.ReadOnlyForeColor;
            }
            if (p.Value.ImageList != null)
            {
                value = DrawImage(g, p.Value, p.Value.IndexOfCurrent(p.Value.GetDisplayedValues(false)), value);
            }
            value.X += 3;
            value.Width -= 3;
            Win32Calls.DrawText(g, p.Value.DisplayString, ref value, Font, valueColor, LabelFormat);
        }

        /// <summary>Draws image index of the value's ImageList at the left of rect; gives the rest of rect.</summary>
        private static Rectangle DrawImage(Graphics g, PropertyValue v, int index, Rectangle rect)
        {
            Size size = v.ImageSize.IsEmpty ? v.ImageList.ImageSize : v.ImageSize;
            if (index >= 0 && index < v.ImageList.Images.Count)
            {
                g.DrawImage(v.ImageList.Images[index], new Rectangle(rect.X + 2, rect.Y + (rect.Height - size.Height) / 2, size.Width, size.Height));
            }
            return new Rectangle(rect.X + size.Width + 2, rect.Y, rect.Width - size.Width - 2, rect.Height);
        }

        private static bool IsEnabled(Property p)
        {
            for (Property q = p; q != null; q = q.Parent)
            {
                if (!q.Enabled)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
