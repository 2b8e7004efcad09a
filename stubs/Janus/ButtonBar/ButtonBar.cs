// Stand-in for Janus.Windows.ButtonBar (commercial Janus): a scrolling column of groups, each a caption over one button per item.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.ButtonBar
{
    public delegate void ItemEventHandler(object sender, ItemEventArgs e);

    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(ButtonBarItem item)
        {
            Item = item;
        }

        public ButtonBarItem Item { get; private set; }
    }

    public class ButtonBarItem
    {
        public ButtonBarItem()
        {
        }

        public ButtonBarItem(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        public Image Image { get; set; }
    }

    /// <summary>A list that tells its bar when it changes.</summary>
    public class ButtonBarCollection<T> : Collection<T>
    {
        internal Action Changed;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }

        protected virtual void OnChanged()
        {
            if (Changed != null)
            {
                Changed();
            }
        }
    }

    public class ButtonBarItemCollection : ButtonBarCollection<ButtonBarItem>
    {
    }

    public class ButtonBarGroup
    {
        private readonly ButtonBarItemCollection _items = new ButtonBarItemCollection();

        public ButtonBarGroup()
        {
        }

        public ButtonBarGroup(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        public ButtonBarItemCollection Items
        {
            get { return _items; }
        }
    }

    public class ButtonBarGroupCollection : ButtonBarCollection<ButtonBarGroup>
    {
        protected override void OnChanged()
        {
            foreach (ButtonBarGroup group in this)
            {
                group.Items.Changed = Changed;
            }
            base.OnChanged();
        }
    }

    /// <summary>
    /// Shows Groups and their Items, rebuilt after they change. A click on an item raises ItemClick;
    /// mouse events on an item reach the bar's own MouseDown/MouseMove/MouseUp, where GetItemAt finds it.
    /// </summary>
    public class ButtonBar : Control
    {
        private readonly ButtonBarGroupCollection _groups = new ButtonBarGroupCollection();
        private readonly FlowLayoutPanel _flow = new FlowLayoutPanel();
        private bool _rebuildPending;

        public ButtonBar()
        {
            _groups.Changed = ScheduleRebuild;
            _flow.Dock = DockStyle.Fill;
            _flow.FlowDirection = FlowDirection.TopDown;
            _flow.WrapContents = false;
            _flow.AutoScroll = true;
            Controls.Add(_flow);
        }

        public event ItemEventHandler ItemClick;

        public ButtonBarGroupCollection Groups
        {
            get { return _groups; }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }

        private void ScheduleRebuild()
        {
            if (!_rebuildPending && IsHandleCreated)
            {
                _rebuildPending = true;
                BeginInvoke(new MethodInvoker(Rebuild));
            }
        }

        private void Rebuild()
        {
            _rebuildPending = false;
            _flow.SuspendLayout();
            while (_flow.Controls.Count > 0)
            {
                _flow.Controls[0].Dispose();
            }
            int width = Math.Max(ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 6, 40);
            foreach (ButtonBarGroup group in _groups)
            {
                if (!string.IsNullOrEmpty(group.Text))
                {
                    Label caption = new Label();
                    caption.Text = group.Text;
                    caption.Width = width;
                    caption.Font = new Font(Font, FontStyle.Bold);
                    _flow.Controls.Add(caption);
                }
                foreach (ButtonBarItem item in group.Items)
                {
                    _flow.Controls.Add(CreateButton(item, width));
                }
            }
            _flow.ResumeLayout();
        }

        /// <summary>The item shown at the point (bar client coordinates), or null.</summary>
        public ButtonBarItem GetItemAt(int x, int y)
        {
            Point p = _flow.PointToClient(PointToScreen(new Point(x, y)));
            Control c = _flow.GetChildAtPoint(p);
            return c == null ? null : c.Tag as ButtonBarItem;
        }

        private Button CreateButton(ButtonBarItem item, int width)
        {
            Button button = new Button();
            button.Tag = item;
            button.Text = item.Text;
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.TextImageRelation = TextImageRelation.ImageAboveText;
            button.Image = item.Image;
            button.Width = width;
            button.Height = (item.Image == null ? 0 : item.Image.Height) + Font.Height * 2 + 8;
            button.Click += delegate
            {
                if (ItemClick != null)
                {
                    ItemClick(this, new ItemEventArgs(item));
                }
            };
            button.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(ToBar(button, e)); };
            button.MouseMove += delegate(object sender, MouseEventArgs e) { OnMouseMove(ToBar(button, e)); };
            button.MouseUp += delegate(object sender, MouseEventArgs e) { OnMouseUp(ToBar(button, e)); };
            return button;
        }

        private MouseEventArgs ToBar(Control child, MouseEventArgs e)
        {
            Point p = PointToClient(child.PointToScreen(e.Location));
            return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }
    }
}
