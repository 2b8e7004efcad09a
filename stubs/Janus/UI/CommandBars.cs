// Stand-in for Janus.Windows.UI.CommandBars (commercial Janus): keyed commands shown as context-menu items, raising CommandClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI.CommandBars
{
    public delegate void CommandEventHandler(object sender, CommandEventArgs e);

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(UICommand command)
        {
            Command = command;
        }

        public UICommand Command { get; private set; }
    }

    /// <summary>
    /// A command. In a context menu, the unset Text, ImageIndex, Enabled and Visible come from the
    /// command manager's command of the same key.
    /// </summary>
    public class UICommand
    {
        public UICommand()
        {
            ImageIndex = -1;
        }

        public UICommand(string key) : this()
        {
            Key = key;
        }

        public string Key { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }

        public int ImageIndex { get; set; }

        public InheritableBoolean Enabled { get; set; }

        public InheritableBoolean Visible { get; set; }
    }

    public class UICommandCollection : List<UICommand>
    {
        /// <summary>The first command with the key, or null.</summary>
        public UICommand this[string key]
        {
            get { return Find(c => c.Key == key); }
        }
    }

    public class UIContextMenuCollection : List<UIContextMenu>
    {
    }

    public class UICommandManager : Component, ISupportInitialize
    {
        private readonly UICommandCollection _commands = new UICommandCollection();
        private readonly UIContextMenuCollection _contextMenus = new UIContextMenuCollection();

        public UICommandManager()
        {
        }

        public UICommandManager(IContainer container)
        {
            container.Add(this);
        }

        public event CommandEventHandler CommandClick;

        public UICommandCollection Commands
        {
            get { return _commands; }
        }

        public UIContextMenuCollection ContextMenus
        {
            get { return _contextMenus; }
        }

        public Control ContainerControl { get; set; }

        public Guid Id { get; set; }

        public ImageList ImageList { get; set; }

        public UIRebar TopRebar { get; set; }

        public UIRebar BottomRebar { get; set; }

        public UIRebar LeftRebar { get; set; }

        public UIRebar RightRebar { get; set; }

        internal void OnCommandClick(UICommand command)
        {
            if (CommandClick != null)
            {
                CommandClick(this, new CommandEventArgs(command));
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class UIContextMenu : Component, ISupportInitialize
    {
        private readonly UICommandCollection _commands = new UICommandCollection();
        private ContextMenuStrip _strip;

        public event CommandEventHandler CommandClick;

        public UICommandCollection Commands
        {
            get { return _commands; }
        }

        public UICommandManager CommandManager { get; set; }

        public string Key { get; set; }

        public InheritableBoolean UseThemes { get; set; }

        public VisualStyle VisualStyle { get; set; }

        /// <summary>Shows the menu at the mouse position.</summary>
        public void Show()
        {
            BuildStrip().Show(Cursor.Position);
        }

        public void Show(Control control, Point point)
        {
            BuildStrip().Show(control, point);
        }

        private ContextMenuStrip BuildStrip()
        {
            if (_strip != null)
            {
                _strip.Dispose();
            }
            _strip = new ContextMenuStrip();
            foreach (UICommand command in _commands)
            {
                UICommand inherited = CommandManager == null ? null : CommandManager.Commands[command.Key];
                if (Resolve(command.Visible, inherited == null ? InheritableBoolean.Default : inherited.Visible) == InheritableBoolean.False)
                {
                    continue;
                }
                string text = command.Text;
                if (string.IsNullOrEmpty(text) && inherited != null)
                {
                    text = inherited.Text;
                }
                int imageIndex = command.ImageIndex < 0 && inherited != null ? inherited.ImageIndex : command.ImageIndex;
                Image image = null;
                if (CommandManager != null && CommandManager.ImageList != null && imageIndex >= 0 && imageIndex < CommandManager.ImageList.Images.Count)
                {
                    image = CommandManager.ImageList.Images[imageIndex];
                }
                ToolStripMenuItem item = new ToolStripMenuItem(text, image);
                item.Enabled = Resolve(command.Enabled, inherited == null ? InheritableBoolean.Default : inherited.Enabled) != InheritableBoolean.False;
                UICommand clicked = command;
                item.Click += delegate { OnCommandClick(clicked); };
                _strip.Items.Add(item);
            }
            return _strip;
        }

        private static InheritableBoolean Resolve(InheritableBoolean own, InheritableBoolean inherited)
        {
            return own != InheritableBoolean.Default ? own : inherited;
        }

        private void OnCommandClick(UICommand command)
        {
            if (CommandClick != null)
            {
                CommandClick(this, new CommandEventArgs(command));
            }
            if (CommandManager != null)
            {
                CommandManager.OnCommandClick(command);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _strip != null)
            {
                _strip.Dispose();
            }
            base.Dispose(disposing);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A docking strip of the command manager; it holds no command bars here.</summary>
    public class UIRebar : Control, ISupportInitialize
    {
        public UICommandManager CommandManager { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
