// Stand-in for the maker's CalraVia.GUI.Plugins.OpenParser2: the OPEN bus command dialog and the object/command ids of an OPEN string.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using CalraVia.GUI.Plugins.Common;

namespace CalraVia.GUI.Plugins.OpenParser2
{
    /// <summary>Where the OPEN command is sent.</summary>
    public enum TempEnum
    {
        Bus
    }

    /// <summary>
    /// Builds an OPEN command "*WHO*WHAT*WHERE##" by choosing an object (WHO), one of its commands
    /// (WHAT) and an address (WHERE). Each object and command of the catalogue has an id; the
    /// ids of an OPEN string are those of the catalogue entry with its WHO and WHAT.
    /// The dialog's data travels as XML:
    /// &lt;openParser&gt;&lt;open&gt;*1*1*11##&lt;/open&gt;&lt;objectID&gt;1&lt;/objectID&gt;&lt;commandID&gt;2&lt;/commandID&gt;&lt;/openParser&gt;.
    /// </summary>
    public class OpenParserUtility : PluginManagerBase
    {
        public const string _defaultOpenCommand = "*1*1*11##";
        public const int _defaultObjectID = 1;
        public const int _defaultCommandID = 2;

        class OpenCommandEntry
        {
            public int Id;
            public string What;
            public string TextKey;
            public object TextArg;
        }

        class OpenObject
        {
            public int Id;
            public int Who;
            public string TextKey;
            public List<OpenCommandEntry> Commands = new List<OpenCommandEntry>();

            public OpenObject Add(int id, string what, string textKey, object textArg)
            {
                OpenCommandEntry cmd = new OpenCommandEntry();
                cmd.Id = id;
                cmd.What = what;
                cmd.TextKey = textKey;
                cmd.TextArg = textArg;
                Commands.Add(cmd);
                return this;
            }
        }

        static readonly List<OpenObject> _catalogue = BuildCatalogue();

        /// <summary>
        /// The objects the dialog offers. The CEN object 23 with its command 94 (button 00) is the
        /// entry PluginOpenBlocks presets for the start control, "*15*00*10##".
        /// </summary>
        static List<OpenObject> BuildCatalogue()
        {
            List<OpenObject> catalogue = new List<OpenObject>();
            catalogue.Add(NewObject(1, 1, "op.obj.light").Add(1, "0", "op.cmd.off", null).Add(2, "1", "op.cmd.on", null));
            catalogue.Add(NewObject(2, 2, "op.obj.automation").Add(3, "0", "op.cmd.stop", null).Add(4, "1", "op.cmd.up", null).Add(5, "2", "op.cmd.down", null));
            OpenObject scenario = NewObject(3, 0, "op.obj.scenario");
            for (int i = 1; i <= 16; i++)
                scenario.Add(5 + i, i.ToString(), "op.cmd.scenario", i);
            catalogue.Add(scenario);
            OpenObject cen = NewObject(23, 15, "op.obj.cen");
            for (int i = 0; i <= 31; i++)
                cen.Add(94 + i, i.ToString("00"), "op.cmd.button", i.ToString("00"));
            catalogue.Add(cen);
            return catalogue;
        }

        static OpenObject NewObject(int id, int who, string textKey)
        {
            OpenObject o = new OpenObject();
            o.Id = id;
            o.Who = who;
            o.TextKey = textKey;
            return o;
        }

        static readonly Regex _openRegex = new Regex(@"^\*(\d+)\*(\d+)\*([0-9#]+)##$");

        /// <summary>
        /// The ids of the object and command that give the OPEN string (*WHO*WHAT*WHERE##); both
        /// are -1 when the string is no such command or the catalogue has no entry for it.
        /// </summary>
        public static void GetIdsByOpenCommand(string open, out int objectId, out int commandId)
        {
            objectId = -1;
            commandId = -1;
            Match m = _openRegex.Match(open.Trim());
            if (!m.Success)
                return;
            int who = int.Parse(m.Groups[1].Value);
            int what = int.Parse(m.Groups[2].Value);
            foreach (OpenObject o in _catalogue)
            {
                if (o.Who != who)
                    continue;
                foreach (OpenCommandEntry cmd in o.Commands)
                {
                    if (int.Parse(cmd.What) == what)
                    {
                        objectId = o.Id;
                        commandId = cmd.Id;
                        return;
                    }
                }
            }
        }

        readonly int _width;
        readonly int _height;
        readonly string _destAddress;
        readonly bool _noFamily;

        ComboBox _object;
        ComboBox _command;
        TextBox _address;
        TextBox _open;

        /// <summary>
        /// destAddress is the address offered when the command given has none; noFamily keeps the
        /// object of the command given.
        /// </summary>
        public OpenParserUtility(string lang, int logLevel, int width, int height, TempEnum target, string destAddress, bool noFamily)
            : base(lang, false, logLevel)
        {
            _width = width;
            _height = height;
            _destAddress = destAddress;
            _noFamily = noFamily;
        }

        protected override string Caption
        {
            get { return GetText("op.caption"); }
        }

        protected override Size DialogSize
        {
            get { return new Size(_width, _height); }
        }

        static string Field(XmlDocument doc, string name)
        {
            XmlNode node = doc.SelectSingleNode("openParser/" + name);
            return node == null ? string.Empty : node.InnerText.Trim();
        }

        public override string GetDescription()
        {
            string data = GetXmlData();
            if (data.Trim().Length == 0)
                return string.Empty;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(data);
            return Field(doc, "open");
        }

        /// <summary>The catalogue object holding the command, or null when the pair is not in it.</summary>
        static OpenObject Find(int objectId, int commandId)
        {
            foreach (OpenObject o in _catalogue)
            {
                if (o.Id == objectId && o.Commands.Exists(delegate(OpenCommandEntry c) { return c.Id == commandId; }))
                    return o;
            }
            return null;
        }

        protected override Control CreateEditor()
        {
            string open = string.Empty;
            int objectId = -1, commandId = -1;
            if (GetXmlData().Trim().Length > 0)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(GetXmlData());
                open = Field(doc, "open");
                int.TryParse(Field(doc, "objectID"), out objectId);
                int.TryParse(Field(doc, "commandID"), out commandId);
            }

            // the ids given, else those of the command given, else the default command
            OpenObject selected = Find(objectId, commandId);
            if (selected == null)
            {
                GetIdsByOpenCommand(open, out objectId, out commandId);
                selected = Find(objectId, commandId);
            }
            if (selected == null)
            {
                objectId = _defaultObjectID;
                commandId = _defaultCommandID;
                selected = Find(objectId, commandId);
            }

            Match m = _openRegex.Match(open);

            TableLayoutPanel table = CreateFieldTable();
            _object = new ComboBox();
            _object.DropDownStyle = ComboBoxStyle.DropDownList;
            _object.Width = 220;
            foreach (OpenObject o in _catalogue)
                _object.Items.Add(GetText(o.TextKey));
            _command = new ComboBox();
            _command.DropDownStyle = ComboBoxStyle.DropDownList;
            _command.Width = 220;
            _address = new TextBox();
            _address.Width = 100;
            _address.Text = m.Success ? m.Groups[3].Value : _destAddress;
            _open = new TextBox();
            _open.ReadOnly = true;
            _open.Width = 220;

            _object.SelectedIndexChanged += delegate
            {
                _command.Items.Clear();
                foreach (OpenCommandEntry cmd in _catalogue[_object.SelectedIndex].Commands)
                    _command.Items.Add(GetText(cmd.TextKey, cmd.TextArg));
                _command.SelectedIndex = 0;
            };
            _command.SelectedIndexChanged += delegate { _open.Text = EditedOpen(); };
            _address.TextChanged += delegate { _open.Text = EditedOpen(); };

            _object.SelectedIndex = _catalogue.IndexOf(selected);
            _command.SelectedIndex = selected.Commands.FindIndex(delegate(OpenCommandEntry c) { return c.Id == commandId; });
            _object.Enabled = !_noFamily;

            AddField(table, GetText("op.object"), _object);
            AddField(table, GetText("op.command"), _command);
            AddField(table, GetText("op.address"), _address);
            AddField(table, GetText("op.open"), _open);
            return table;
        }

        string EditedOpen()
        {
            OpenObject o = _catalogue[_object.SelectedIndex];
            return "*" + o.Who + "*" + o.Commands[_command.SelectedIndex].What + "*" + _address.Text.Trim() + "##";
        }

        protected override bool ReadEditor(Control editor)
        {
            if (!Regex.IsMatch(_address.Text.Trim(), "^[0-9#]+$"))
            {
                ShowError(GetText("op.errAddress"));
                return false;
            }

            OpenObject o = _catalogue[_object.SelectedIndex];
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("openParser");
            doc.AppendChild(root);
            root.AppendChild(doc.CreateElement("open")).InnerText = EditedOpen();
            root.AppendChild(doc.CreateElement("objectID")).InnerText = o.Id.ToString();
            root.AppendChild(doc.CreateElement("commandID")).InnerText = o.Commands[_command.SelectedIndex].Id.ToString();
            SetXmlData(doc.OuterXml);
            return true;
        }
    }
}
