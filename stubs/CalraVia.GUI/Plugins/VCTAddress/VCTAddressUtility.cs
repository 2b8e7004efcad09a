// Stand-in for the maker's CalraVia.GUI.Plugins.VCTAddress: a dialog to pick a video door-entry handset (VCT) address and describe it.
using System;
using System.Collections;
using System.Windows.Forms;
using CalraVia.GUI.Plugins.Common;

namespace CalraVia.GUI.Plugins.VCTAddress
{
    /// <summary>
    /// Edits the address of a video handset, the first value: a number 0-3999 as text, the empty
    /// string meaning none.
    /// </summary>
    public class VCTAddressUtility : PluginManagerBase
    {
        CheckBox _set;
        NumericUpDown _address;

        public VCTAddressUtility(string lang, bool textID, int logLevel)
            : base(lang, textID, logLevel)
        {
        }

        protected override string Caption
        {
            get { return GetText("vct.caption"); }
        }

        string Address()
        {
            return _values.Count > 0 ? Convert.ToString(_values[0]).Trim() : string.Empty;
        }

        public override string GetDescription()
        {
            string address = Address();
            return address.Length == 0 ? string.Empty : GetText("vct.description", address);
        }

        protected override Control CreateEditor()
        {
            string address = Address();
            TableLayoutPanel table = CreateFieldTable();
            _set = new CheckBox();
            _set.AutoSize = true;
            _set.Text = GetText("vct.set");
            _set.Checked = address.Length > 0;
            _address = new NumericUpDown();
            _address.Maximum = 3999;
            _address.Width = 70;
            if (address.Length > 0)
                _address.Value = int.Parse(address);
            _address.Enabled = _set.Checked;
            _set.CheckedChanged += delegate { _address.Enabled = _set.Checked; };

            AddField(table, string.Empty, _set);
            AddField(table, GetText("vct.address"), _address);
            return table;
        }

        protected override bool ReadEditor(Control editor)
        {
            _values = new ArrayList();
            _values.Add(_set.Checked ? ((int)_address.Value).ToString() : string.Empty);
            return true;
        }
    }
}
