// Stand-in for the maker's CalraVia.GUI.CommonComponents.Misc.SupportedVersionsForm: a small dialog listing the supported versions.
using System.Drawing;
using System.Windows.Forms;

namespace CalraVia.GUI.CommonComponents.Misc
{
    /// <summary>A table of label and value rows (model, then the versions) with an OK button.</summary>
    public class SupportedVersionsForm : Form
    {
        TableLayoutPanel _table = new TableLayoutPanel();
        Button _ok = new Button();

        public SupportedVersionsForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(10);

            _table.ColumnCount = 2;
            _table.AutoSize = true;
            _table.Dock = DockStyle.Fill;
            _table.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;

            _ok.DialogResult = DialogResult.OK;
            _ok.Anchor = AnchorStyles.Right;
            AcceptButton = _ok;
            CancelButton = _ok;

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Dock = DockStyle.Bottom;
            buttons.AutoSize = true;
            buttons.Controls.Add(_ok);

            Controls.Add(_table);
            Controls.Add(buttons);
        }

        /// <summary>Sets the title, the OK caption and the four rows (label, value).</summary>
        public void SetCaptions(string title, string buttonOk, string modelLabel, string model,
            string uploadLabel, string upload, string downloadLabel, string download,
            string updateLabel, string update)
        {
            Text = title;
            _ok.Text = buttonOk;
            _table.Controls.Clear();
            AddRow(modelLabel, model);
            AddRow(uploadLabel, upload);
            AddRow(downloadLabel, download);
            AddRow(updateLabel, update);
        }

        void AddRow(string label, string value)
        {
            Label l = new Label();
            l.Text = label;
            l.AutoSize = true;
            l.Margin = new Padding(6);
            Label v = new Label();
            v.Text = value;
            v.AutoSize = true;
            v.Margin = new Padding(6);
            v.Font = new Font(Font, FontStyle.Bold);
            _table.Controls.Add(l);
            _table.Controls.Add(v);
        }
    }
}
