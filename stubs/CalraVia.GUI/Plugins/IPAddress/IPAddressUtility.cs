// Stand-in for the maker's CalraVia.GUI.Plugins.IPAddress.IPAddressUtility: a dialog to enter an IP address or a subnet mask.
using System;
using System.Collections;
using System.Windows.Forms;
using CalraVia.GUI.Plugins.Common;

namespace CalraVia.GUI.Plugins.IPAddress
{
    /// <summary>
    /// Edits one dotted address ("192.168.1.1"), the first value. With isMask set to 1 the value
    /// is a subnet mask, whose 1 bits must all come before its 0 bits. A value that is not a
    /// dotted address starts the dialog from defaultIp.
    /// </summary>
    public class IPAddressUtility : PluginManagerBase
    {
        readonly bool _isMask;
        readonly string _defaultIp;
        NumericUpDown[] _parts;

        public IPAddressUtility(string lang, bool textID, int logLevel, int isMask, string defaultIp)
            : base(lang, textID, logLevel)
        {
            _isMask = isMask == 1;
            _defaultIp = defaultIp;
        }

        protected override string Caption
        {
            get { return GetText(_isMask ? "ip.captionMask" : "ip.caption"); }
        }

        public override string GetDescription()
        {
            return _values.Count > 0 ? Convert.ToString(_values[0]) : string.Empty;
        }

        /// <summary>The four bytes of a dotted address, or null when it is not one.</summary>
        static byte[] Parse(string text)
        {
            string[] parts = (text ?? string.Empty).Trim().Split('.');
            if (parts.Length != 4)
                return null;
            byte[] bytes = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                if (!byte.TryParse(parts[i], out bytes[i]))
                    return null;
            }
            return bytes;
        }

        protected override Control CreateEditor()
        {
            byte[] bytes = Parse(GetDescription()) ?? Parse(_defaultIp) ?? new byte[4];

            FlowLayoutPanel fields = new FlowLayoutPanel();
            fields.AutoSize = true;
            fields.WrapContents = false;
            _parts = new NumericUpDown[4];
            for (int i = 0; i < 4; i++)
            {
                if (i > 0)
                {
                    Label dot = new Label();
                    dot.Text = ".";
                    dot.AutoSize = true;
                    fields.Controls.Add(dot);
                }
                NumericUpDown part = new NumericUpDown();
                part.Maximum = 255;
                part.Width = 50;
                part.Value = bytes[i];
                fields.Controls.Add(part);
                _parts[i] = part;
            }

            TableLayoutPanel table = CreateFieldTable();
            AddField(table, GetText(_isMask ? "ip.mask" : "ip.address"), fields);
            return table;
        }

        protected override bool ReadEditor(Control editor)
        {
            uint address = 0;
            string[] parts = new string[4];
            for (int i = 0; i < 4; i++)
            {
                parts[i] = ((int)_parts[i].Value).ToString();
                address = (address << 8) | (uint)_parts[i].Value;
            }

            // a mask is a run of 1 bits followed by 0 bits: its complement plus one is a power of two
            uint hostBits = ~address;
            if (_isMask && (hostBits & (hostBits + 1)) != 0)
            {
                ShowError(GetText("ip.errMask"));
                return false;
            }

            _values = new ArrayList();
            _values.Add(string.Join(".", parts));
            return true;
        }
    }
}
