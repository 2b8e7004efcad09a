// Stand-in for the maker's CalraVia.GUI.Plugins.Common.PluginManagerBase: values, dialog and description of an editor plugin.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CalraVia.GUI.Template.v2;

namespace CalraVia.GUI.Plugins.Common
{
    /// <summary>
    /// An editor plugin holds the values it edits (SetValues/GetValues, or their XML form through
    /// SetXmlData/GetXmlData), edits them in a modal dialog (Show, then GetResponse) and describes
    /// them in words (GetDescription).
    /// </summary>
    public abstract class PluginManagerBase : PluginsUtility
    {
        /// <summary>Theme given to the plugin dialogs; none when null.</summary>
        public static BTThemeParser ThemeParser;

        protected ArrayList _values = new ArrayList();
        Response _response = Response.Cancel;

        protected PluginManagerBase(string lang, bool textID, int logLevel)
            : base(lang, textID, logLevel)
        {
        }

        public virtual void SetValues(ArrayList values)
        {
            _values = new ArrayList(values);
        }

        public virtual ArrayList GetValues()
        {
            return _values;
        }

        /// <summary>The value in its XML form is kept as the plugin's only value.</summary>
        public virtual void SetXmlData(string xmlData)
        {
            _values = new ArrayList();
            _values.Add(xmlData);
        }

        public virtual string GetXmlData()
        {
            return _values.Count > 0 ? Convert.ToString(_values[0]) : string.Empty;
        }

        public Response GetResponse()
        {
            return _response;
        }

        public abstract string GetDescription();

        /// <summary>Caption of the dialog.</summary>
        protected abstract string Caption { get; }

        /// <summary>The control that edits the current values.</summary>
        protected abstract Control CreateEditor();

        /// <summary>
        /// Takes the edited values from the editor; false (after telling the user why) keeps the
        /// dialog open.
        /// </summary>
        protected abstract bool ReadEditor(Control editor);

        /// <summary>Client size of the dialog; empty to fit the editor.</summary>
        protected virtual Size DialogSize
        {
            get { return Size.Empty; }
        }

        /// <summary>Shows the editing dialog; OK stores the edited values.</summary>
        public void Show()
        {
            _response = Response.Cancel;
            Control editor = CreateEditor();
            using (Form form = new Form())
            {
                form.Text = Caption;
                form.Tag = "plugInForm/main";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;

                Button ok = new Button();
                ok.Text = GetText("common.ok");
                Button cancel = new Button();
                cancel.Text = GetText("common.cancel");
                cancel.DialogResult = DialogResult.Cancel;
                ok.Click += delegate
                {
                    if (ReadEditor(editor))
                        form.DialogResult = DialogResult.OK;
                };

                FlowLayoutPanel buttons = new FlowLayoutPanel();
                buttons.Tag = "plugInForm/tableLayoutPanel";
                buttons.FlowDirection = FlowDirection.RightToLeft;
                buttons.Dock = DockStyle.Bottom;
                buttons.Height = ok.Height + 12;
                buttons.Padding = new Padding(3);
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);

                editor.Dock = DockStyle.Fill;
                form.Controls.Add(editor);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;

                Size size = DialogSize;
                if (size.IsEmpty)
                {
                    Size editorSize = editor.GetPreferredSize(Size.Empty);
                    size = new Size(Math.Max(editorSize.Width, 2 * ok.Width + 24), editorSize.Height + buttons.Height);
                }
                form.ClientSize = size;

                if (ThemeParser != null)
                    ThemeParser.ApplyTheme(form);

                if (form.ShowDialog() == DialogResult.OK)
                    _response = Response.Ok;
            }
        }

        /// <summary>A panel that lays out labelled editing fields in two columns.</summary>
        protected static TableLayoutPanel CreateFieldTable()
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.ColumnCount = 2;
            table.AutoSize = true;
            table.Padding = new Padding(8);
            return table;
        }

        protected static void AddField(TableLayoutPanel table, string label, Control field)
        {
            Label l = new Label();
            l.Text = label;
            l.AutoSize = true;
            l.Anchor = AnchorStyles.Left;
            field.Anchor = AnchorStyles.Left;
            table.Controls.Add(l);
            table.Controls.Add(field);
        }

        protected void ShowError(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
