// Stand-in for the maker's CalraVia.GUI.Plugins.CondTime: a dialog to set a time condition and describe it.
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using CalraVia.GUI.Plugins.Common;

namespace CalraVia.GUI.Plugins.CondTime
{
    /// <summary>How GetDescription words the time.</summary>
    public enum Mode
    {
        /// <summary>in words, "at 08:30"</summary>
        Pretty
    }

    /// <summary>Edits a time of day "HH:MM", the first value.</summary>
    public class CondTimeUtility : PluginManagerBase
    {
        DateTimePicker _time;

        /// <summary>Pretty, the only mode, words the time.</summary>
        public CondTimeUtility(string lang, bool textID, int logLevel, Mode mode)
            : base(lang, textID, logLevel)
        {
        }

        protected override string Caption
        {
            get { return GetText("ct.caption"); }
        }

        string Time()
        {
            return _values.Count > 0 ? Convert.ToString(_values[0]).Trim() : string.Empty;
        }

        public override string GetDescription()
        {
            string time = Time();
            return time.Length == 0 ? string.Empty : GetText("ct.pretty", time);
        }

        protected override Control CreateEditor()
        {
            string time = Time();
            TableLayoutPanel table = CreateFieldTable();
            _time = new DateTimePicker();
            _time.Format = DateTimePickerFormat.Custom;
            _time.CustomFormat = "HH':'mm";
            _time.ShowUpDown = true;
            _time.Width = 70;
            _time.Value = DateTime.Today.Add(time.Length == 0 ? TimeSpan.Zero : TimeSpan.Parse(time, CultureInfo.InvariantCulture));
            AddField(table, GetText("ct.time"), _time);
            return table;
        }

        protected override bool ReadEditor(Control editor)
        {
            _values = new ArrayList();
            _values.Add(_time.Value.ToString("HH:mm", CultureInfo.InvariantCulture));
            return true;
        }
    }
}
