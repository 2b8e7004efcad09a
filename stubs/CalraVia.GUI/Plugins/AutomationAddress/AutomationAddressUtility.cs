// Stand-in for the maker's CalraVia.GUI.Plugins.AutomationAddress: a dialog to pick bus (automation) addresses and describe them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using CalraVia.GUI.Plugins.Common;

namespace CalraVia.GUI.Plugins.AutomationAddress
{
    /// <summary>Which addresses the dialog offers.</summary>
    public enum AddressType
    {
        /// <summary>general, room, group or light point</summary>
        STANDARD_ADDRESS = -1,
        /// <summary>a scenario module, addressed as a light point</summary>
        Scenarios = 0,
        /// <summary>a light point</summary>
        Actuators = 1,
        /// <summary>a group</summary>
        GroupsOfActuators = 2
    }

    /// <summary>
    /// Edits bus addresses. An address is "0" (general), "A" (room A, 1-9), "#G" (group G, 1-9)
    /// or "AP" (light point P, 1-9, of room A, 0-9). A single address is the first value, the
    /// empty string meaning none; multiple addresses travel as XML,
    /// &lt;addresses&gt;&lt;address&gt;11&lt;/address&gt;...&lt;/addresses&gt;.
    /// </summary>
    public class AutomationAddressUtility : PluginManagerBase
    {
        enum Kind { None, General, Room, Group, Point }

        readonly AddressType _type;
        readonly bool _allowNone;
        readonly bool _multiple;

        List<Kind> _kinds = new List<Kind>();
        ComboBox _kind;
        NumericUpDown _room;
        NumericUpDown _point;
        NumericUpDown _group;
        ListBox _list;

        public AutomationAddressUtility(string lang, bool textID, int logLevel, AddressType type, bool allowNone, bool multiple)
            : base(lang, textID, logLevel)
        {
            _type = type;
            _allowNone = allowNone;
            _multiple = multiple;

            if (_allowNone && !_multiple)
                _kinds.Add(Kind.None);
            switch (_type)
            {
                case AddressType.Scenarios:
                case AddressType.Actuators:
                    _kinds.Add(Kind.Point);
                    break;
                case AddressType.GroupsOfActuators:
                    _kinds.Add(Kind.Group);
                    break;
                default:
                    _kinds.Add(Kind.General);
                    _kinds.Add(Kind.Room);
                    _kinds.Add(Kind.Group);
                    _kinds.Add(Kind.Point);
                    break;
            }
        }

        /// <summary>For a caller's own address-type enum numbered like AddressType.</summary>
        public AutomationAddressUtility(string lang, bool textID, int logLevel, Enum type, bool allowNone, bool multiple)
            : this(lang, textID, logLevel, (AddressType)Convert.ToInt32(type), allowNone, multiple)
        {
        }

        protected override string Caption
        {
            get { return GetText("aa.caption"); }
        }

        static Kind KindOf(string address, out int room, out int point)
        {
            room = point = 0;
            Match m;
            if (address.Length == 0)
                return Kind.None;
            if (address == "0")
                return Kind.General;
            if ((m = Regex.Match(address, "^([1-9])$")).Success)
            {
                room = int.Parse(m.Groups[1].Value);
                return Kind.Room;
            }
            if ((m = Regex.Match(address, "^#([1-9])$")).Success)
            {
                point = int.Parse(m.Groups[1].Value);
                return Kind.Group;
            }
            if ((m = Regex.Match(address, "^([0-9])([1-9])$")).Success)
            {
                room = int.Parse(m.Groups[1].Value);
                point = int.Parse(m.Groups[2].Value);
                return Kind.Point;
            }
            return (Kind)(-1);
        }

        string Describe(string address)
        {
            int room, point;
            switch (KindOf(address, out room, out point))
            {
                case Kind.None:
                    return string.Empty;
                case Kind.General:
                    return GetText("aa.general");
                case Kind.Room:
                    return GetText("aa.room", room);
                case Kind.Group:
                    return GetText("aa.group", point);
                case Kind.Point:
                    return GetText(_type == AddressType.Scenarios ? "aa.scenario" : "aa.point", room, point);
                default:
                    return address;
            }
        }

        List<string> Addresses()
        {
            List<string> addresses = new List<string>();
            string data = _values.Count > 0 ? Convert.ToString(_values[0]).Trim() : string.Empty;
            if (!_multiple)
            {
                addresses.Add(data);
            }
            else if (data.Length > 0)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(data);
                foreach (XmlNode node in doc.DocumentElement.SelectNodes("address"))
                    addresses.Add(node.InnerText.Trim());
            }
            return addresses;
        }

        public override string GetDescription()
        {
            List<string> texts = new List<string>();
            foreach (string address in Addresses())
            {
                string text = Describe(address);
                if (text.Length > 0)
                    texts.Add(text);
            }
            return string.Join("; ", texts.ToArray());
        }

        protected override Control CreateEditor()
        {
            TableLayoutPanel table = CreateFieldTable();

            _kind = new ComboBox();
            _kind.DropDownStyle = ComboBoxStyle.DropDownList;
            _kind.Width = 160;
            foreach (Kind k in _kinds)
                _kind.Items.Add(GetText("aa.kind." + k.ToString()));
            _room = new NumericUpDown();
            _room.Maximum = 9;
            _room.Width = 50;
            _point = new NumericUpDown();
            _point.Minimum = 1;
            _point.Maximum = 9;
            _point.Width = 50;
            _group = new NumericUpDown();
            _group.Minimum = 1;
            _group.Maximum = 9;
            _group.Width = 50;
            _kind.SelectedIndexChanged += delegate
            {
                Kind k = _kinds[_kind.SelectedIndex];
                _room.Enabled = k == Kind.Room || k == Kind.Point;
                _room.Minimum = k == Kind.Room ? 1 : 0;
                _point.Enabled = k == Kind.Point;
                _group.Enabled = k == Kind.Group;
            };

            AddField(table, GetText("aa.kind"), _kind);
            AddField(table, GetText("aa.roomField"), _room);
            AddField(table, GetText("aa.pointField"), _point);
            AddField(table, GetText("aa.groupField"), _group);

            List<string> addresses = Addresses();
            if (!_multiple)
            {
                ShowAddress(addresses[0]);
                return table;
            }

            _list = new ListBox();
            _list.Width = 220;
            _list.Height = 120;
            foreach (string address in addresses)
                _list.Items.Add(new ListItem(address, Describe(address)));
            ShowAddress(string.Empty);

            Button add = new Button();
            add.Text = GetText("aa.add");
            add.Click += delegate
            {
                string address = EditedAddress();
                foreach (ListItem item in _list.Items)
                {
                    if (item.Address == address)
                        return;
                }
                _list.Items.Add(new ListItem(address, Describe(address)));
            };
            Button remove = new Button();
            remove.Text = GetText("aa.remove");
            remove.Click += delegate
            {
                if (_list.SelectedIndex >= 0)
                    _list.Items.RemoveAt(_list.SelectedIndex);
            };
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.AutoSize = true;
            buttons.Controls.Add(add);
            buttons.Controls.Add(remove);

            AddField(table, string.Empty, buttons);
            AddField(table, GetText("aa.list"), _list);
            return table;
        }

        class ListItem
        {
            public readonly string Address;
            readonly string _text;

            public ListItem(string address, string text)
            {
                Address = address;
                _text = text;
            }

            public override string ToString()
            {
                return _text;
            }
        }

        void ShowAddress(string address)
        {
            int room, point;
            Kind k = KindOf(address, out room, out point);
            int index = _kinds.IndexOf(k);
            _kind.SelectedIndex = index >= 0 ? index : 0;
            if (k == Kind.Room || k == Kind.Point)
                _room.Value = room;
            if (k == Kind.Point)
                _point.Value = point;
            if (k == Kind.Group)
                _group.Value = point;
        }

        string EditedAddress()
        {
            switch (_kinds[_kind.SelectedIndex])
            {
                case Kind.General:
                    return "0";
                case Kind.Room:
                    return ((int)_room.Value).ToString();
                case Kind.Group:
                    return "#" + (int)_group.Value;
                case Kind.Point:
                    return ((int)_room.Value).ToString() + (int)_point.Value;
                default:
                    return string.Empty;
            }
        }

        protected override bool ReadEditor(Control editor)
        {
            _values = new ArrayList();
            if (!_multiple)
            {
                _values.Add(EditedAddress());
                return true;
            }

            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("addresses");
            doc.AppendChild(root);
            foreach (ListItem item in _list.Items)
                root.AppendChild(doc.CreateElement("address")).InnerText = item.Address;
            _values.Add(doc.OuterXml);
            return true;
        }
    }
}
