// Stand-in for Janus.Windows.UI.Dock (commercial Janus): panels docked in the manager's container; a panel group shows its panels as tabs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI.Dock
{
    public enum PanelVisualStyle
    {
        Standard,
        VS2005,
        Office2003,
        Office2007
    }

    public delegate void PanelActionEventHandler(object sender, PanelActionEventArgs e);

    public class PanelActionEventArgs : EventArgs
    {
        public PanelActionEventArgs(UIPanelBase panel)
        {
            Panel = panel;
        }

        public UIPanelBase Panel { get; private set; }
    }

    public class PanelSettings
    {
        public Color BorderCaptionColor { get; set; }
    }

    public abstract class UIPanelBase : Control
    {
        protected UIPanelBase()
        {
        }

        protected UIPanelBase(string text)
        {
            Text = text;
        }

        internal UIPanelManager Manager { get; set; }
    }

    /// <summary>The area of a panel that holds the caller's controls.</summary>
    public class UIPanelInnerContainer : Panel
    {
    }

    public class UIPanel : UIPanelBase
    {
        private readonly UIPanelInnerContainer _innerContainer = new UIPanelInnerContainer();

        public UIPanel() : this(string.Empty)
        {
        }

        public UIPanel(string text) : base(text)
        {
            _innerContainer.Dock = DockStyle.Fill;
            _innerContainer.AutoScroll = true;
            Controls.Add(_innerContainer);
        }

        public UIPanelInnerContainer InnerContainer
        {
            get { return _innerContainer; }
        }

        internal UIPanelGroup Group { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (Group != null)
            {
                Group.UpdateText(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Group != null)
            {
                Group.Panels.Remove(this);
            }
            base.Dispose(disposing);
        }
    }

    public class UIPanelCollection : List<UIPanelBase>
    {
        private readonly Action<UIPanelBase> _added;
        private readonly Action<UIPanelBase> _removed;

        internal UIPanelCollection(Action<UIPanelBase> added, Action<UIPanelBase> removed)
        {
            _added = added;
            _removed = removed;
        }

        public new void Add(UIPanelBase panel)
        {
            base.Add(panel);
            _added(panel);
        }

        public new bool Remove(UIPanelBase panel)
        {
            if (!base.Remove(panel))
            {
                return false;
            }
            _removed(panel);
            return true;
        }

        public new void Clear()
        {
            while (Count > 0)
            {
                Remove(this[Count - 1]);
            }
        }
    }

    /// <summary>A group showing each of its UIPanels on a tab; the selected panel is the current tab.</summary>
    public class UIPanelGroup : UIPanelBase
    {
        private readonly TabControl _tabs = new TabControl();
        private readonly UIPanelCollection _panels;

        public UIPanelGroup()
        {
            _panels = new UIPanelCollection(AddTab, RemoveTab);
            _tabs.Dock = DockStyle.Fill;
            _tabs.SelectedIndexChanged += delegate
            {
                UIPanelManager manager = Manager;
                if (manager != null)
                {
                    manager.OnSelectedPanelChanged(new PanelActionEventArgs(SelectedPanel));
                }
            };
            Controls.Add(_tabs);
        }

        public UIPanelCollection Panels
        {
            get { return _panels; }
        }

        public UIPanelBase SelectedPanel
        {
            get
            {
                TabPage page = _tabs.SelectedTab;
                return page == null ? null : (UIPanelBase)page.Tag;
            }
            set
            {
                foreach (TabPage page in _tabs.TabPages)
                {
                    if (page.Tag == value)
                    {
                        _tabs.SelectedTab = page;
                    }
                }
            }
        }

        internal void UpdateText(UIPanel panel)
        {
            foreach (TabPage page in _tabs.TabPages)
            {
                if (page.Tag == panel)
                {
                    page.Text = panel.Text;
                }
            }
        }

        private void AddTab(UIPanelBase panel)
        {
            TabPage page = new TabPage(panel.Text);
            page.Tag = panel;
            panel.Dock = DockStyle.Fill;
            page.Controls.Add(panel);
            UIPanel uiPanel = panel as UIPanel;
            if (uiPanel != null)
            {
                uiPanel.Group = this;
            }
            _tabs.TabPages.Add(page);
        }

        private void RemoveTab(UIPanelBase panel)
        {
            UIPanel uiPanel = panel as UIPanel;
            if (uiPanel != null)
            {
                uiPanel.Group = null;
            }
            foreach (TabPage page in _tabs.TabPages)
            {
                if (page.Tag == panel)
                {
                    page.Controls.Remove(panel);
                    _tabs.TabPages.Remove(page);
                    page.Dispose();
                    break;
                }
            }
        }
    }

    /// <summary>Adds its panels to ContainerControl (docked as each panel's Dock says) and tells when a group's selected panel changes.</summary>
    public class UIPanelManager : Component, ISupportInitialize
    {
        private readonly UIPanelCollection _panels;
        private readonly PanelSettings _defaultPanelSettings = new PanelSettings();

        public UIPanelManager()
        {
            _panels = new UIPanelCollection(
                delegate(UIPanelBase panel)
                {
                    panel.Manager = this;
                    if (ContainerControl != null)
                    {
                        ContainerControl.Controls.Add(panel);
                    }
                },
                delegate(UIPanelBase panel)
                {
                    panel.Manager = null;
                    if (panel.Parent != null)
                    {
                        panel.Parent.Controls.Remove(panel);
                    }
                });
        }

        public UIPanelManager(IContainer container) : this()
        {
            container.Add(this);
        }

        public event PanelActionEventHandler SelectedPanelChanged;

        public UIPanelCollection Panels
        {
            get { return _panels; }
        }

        public Control ContainerControl { get; set; }

        public PanelSettings DefaultPanelSettings
        {
            get { return _defaultPanelSettings; }
        }

        public Color BackColorGradientAutoHideStrip { get; set; }

        public PanelVisualStyle VisualStyle { get; set; }

        internal void OnSelectedPanelChanged(PanelActionEventArgs e)
        {
            if (SelectedPanelChanged != null)
            {
                SelectedPanelChanged(this, e);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
