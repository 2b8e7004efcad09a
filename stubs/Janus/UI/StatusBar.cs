// Stand-in for Janus.Windows.UI.StatusBar (commercial Janus): a StatusStrip whose keyed panels are status labels.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI.StatusBar
{
    public delegate void StatusBarEventHandler(object sender, StatusBarEventArgs e);

    public class StatusBarEventArgs : EventArgs
    {
        public StatusBarEventArgs(UIStatusBarPanel panel)
        {
            Panel = panel;
        }

        public UIStatusBarPanel Panel { get; private set; }
    }

    public class UIStatusBarFormatStyle
    {
        public Color BackColor { get; set; }
    }

    /// <summary>A status bar panel, shown by its ToolStripStatusLabel.</summary>
    public class UIStatusBarPanel
    {
        private readonly ToolStripStatusLabel _label = new ToolStripStatusLabel();
        private StatusBarPanelAutoSize _autoSize = StatusBarPanelAutoSize.None;
        private HorizontalAlignment _alignment = HorizontalAlignment.Left;

        public UIStatusBarPanel()
        {
            _label.AutoSize = false;
            _label.Width = 100;
            _label.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            DrawBorder = true;
            _label.Click += delegate
            {
                if (StatusBar != null)
                {
                    StatusBar.OnPanelClick(this);
                }
            };
        }

        internal ToolStripStatusLabel Label
        {
            get { return _label; }
        }

        internal UIStatusBar StatusBar { get; set; }

        public string Key { get; set; }

        public string Text
        {
            get { return _label.Text; }
            set { _label.Text = value; }
        }

        public string ToolTipText
        {
            get { return _label.ToolTipText; }
            set { _label.ToolTipText = value; }
        }

        public Image Image
        {
            get { return _label.Image; }
            set { _label.Image = value; }
        }

        public int Width
        {
            get { return _label.Width; }
            set { _label.Width = value; }
        }

        public StatusBarPanelAutoSize AutoSize
        {
            get { return _autoSize; }
            set
            {
                _autoSize = value;
                _label.Spring = value == StatusBarPanelAutoSize.Spring;
                _label.AutoSize = value == StatusBarPanelAutoSize.Contents;
            }
        }

        public HorizontalAlignment Alignment
        {
            get { return _alignment; }
            set
            {
                _alignment = value;
                ContentAlignment align = value == HorizontalAlignment.Center ? ContentAlignment.MiddleCenter
                    : value == HorizontalAlignment.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                _label.TextAlign = align;
                _label.ImageAlign = align;
            }
        }

        public bool DrawBorder
        {
            get { return _label.BorderSides != ToolStripStatusLabelBorderSides.None; }
            set { _label.BorderSides = value ? ToolStripStatusLabelBorderSides.All : ToolStripStatusLabelBorderSides.None; }
        }

        public Color BorderColor { get; set; }

        public int ProgressBarValue { get; set; }
    }

    public class UIStatusBarPanelCollection : List<UIStatusBarPanel>
    {
        private readonly UIStatusBar _owner;

        internal UIStatusBarPanelCollection(UIStatusBar owner)
        {
            _owner = owner;
        }

        /// <summary>The panel with the key, or null.</summary>
        public UIStatusBarPanel this[string key]
        {
            get { return Find(p => p.Key == key); }
        }

        public new void Add(UIStatusBarPanel panel)
        {
            base.Add(panel);
            panel.StatusBar = _owner;
            _owner.Items.Add(panel.Label);
        }

        public new void AddRange(IEnumerable<UIStatusBarPanel> panels)
        {
            foreach (UIStatusBarPanel panel in panels)
            {
                Add(panel);
            }
        }
    }

    public class UIStatusBar : StatusStrip
    {
        private readonly UIStatusBarPanelCollection _panels;
        private readonly UIStatusBarFormatStyle _panelsFormatStyle = new UIStatusBarFormatStyle();

        public UIStatusBar()
        {
            _panels = new UIStatusBarPanelCollection(this);
            SizingGrip = false;
            ShowItemToolTips = true;
        }

        public event StatusBarEventHandler PanelClick;

        public UIStatusBarPanelCollection Panels
        {
            get { return _panels; }
        }

        public Size ImageSize
        {
            get { return ImageScalingSize; }
            set { ImageScalingSize = value; }
        }

        public Color PanelsBorderColor { get; set; }

        public UIStatusBarFormatStyle PanelsFormatStyle
        {
            get { return _panelsFormatStyle; }
        }

        public VisualStyle VisualStyle { get; set; }

        internal void OnPanelClick(UIStatusBarPanel panel)
        {
            if (PanelClick != null)
            {
                PanelClick(this, new StatusBarEventArgs(panel));
            }
        }
    }
}
