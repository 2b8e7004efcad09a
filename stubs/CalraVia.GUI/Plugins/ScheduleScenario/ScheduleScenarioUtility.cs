// Stand-in for the maker's CalraVia.GUI.Plugins.ScheduleScenario: a dialog to schedule a scenario and describe the schedule.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using CalraVia.GUI.Plugins.Common;

namespace CalraVia.GUI.Plugins.ScheduleScenario
{
    /// <summary>
    /// Edits a scenario schedule, which travels as XML:
    /// &lt;schedScen&gt;&lt;scenario&gt;3&lt;/scenario&gt;&lt;time&gt;08:30&lt;/time&gt;&lt;days&gt;1,2,3,4,5&lt;/days&gt;&lt;/schedScen&gt;
    /// runs scenario 3 (1-16) at 08:30 on the days listed (0 = Sunday ... 6 = Saturday).
    /// The empty string is no schedule.
    /// </summary>
    public class ScheduleScenarioUtility : PluginManagerBase
    {
        CheckBox _active;
        NumericUpDown _scenario;
        DateTimePicker _time;
        CheckBox[] _days;

        public ScheduleScenarioUtility(string lang, bool textID, int logLevel)
            : base(lang, textID, logLevel)
        {
        }

        protected override string Caption
        {
            get { return GetText("ss.caption"); }
        }

        /// <summary>The schedule's element, or null for no schedule.</summary>
        XmlElement Schedule()
        {
            string data = GetXmlData().Trim();
            if (data.Length == 0)
                return null;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(data);
            return doc.DocumentElement;
        }

        static List<int> Days(XmlElement schedule)
        {
            List<int> days = new List<int>();
            foreach (string day in schedule.SelectSingleNode("days").InnerText.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                days.Add(int.Parse(day.Trim()));
            return days;
        }

        string[] DayNames()
        {
            return new CultureInfo(_lang == "en" ? "en" : "it").DateTimeFormat.AbbreviatedDayNames;
        }

        public override string GetDescription()
        {
            XmlElement schedule = Schedule();
            if (schedule == null)
                return string.Empty;

            string[] dayNames = DayNames();
            List<string> days = new List<string>();
            foreach (int day in Days(schedule))
                days.Add(dayNames[day]);
            return GetText("ss.description", schedule.SelectSingleNode("scenario").InnerText.Trim(),
                schedule.SelectSingleNode("time").InnerText.Trim(), string.Join(", ", days.ToArray()));
        }

        protected override Control CreateEditor()
        {
            XmlElement schedule = Schedule();
            TableLayoutPanel table = CreateFieldTable();

            _active = new CheckBox();
            _active.AutoSize = true;
            _active.Text = GetText("ss.active");
            _active.Checked = schedule != null;
            _scenario = new NumericUpDown();
            _scenario.Minimum = 1;
            _scenario.Maximum = 16;
            _scenario.Width = 50;
            _time = new DateTimePicker();
            _time.Format = DateTimePickerFormat.Custom;
            _time.CustomFormat = "HH':'mm";
            _time.ShowUpDown = true;
            _time.Width = 70;
            _time.Value = DateTime.Today;

            FlowLayoutPanel dayBoxes = new FlowLayoutPanel();
            dayBoxes.AutoSize = true;
            dayBoxes.WrapContents = false;
            string[] dayNames = DayNames();
            _days = new CheckBox[7];
            // Monday first, Sunday last
            for (int i = 1; i <= 7; i++)
            {
                CheckBox day = new CheckBox();
                day.AutoSize = true;
                day.Text = dayNames[i % 7];
                _days[i % 7] = day;
                dayBoxes.Controls.Add(day);
            }

            if (schedule != null)
            {
                _scenario.Value = int.Parse(schedule.SelectSingleNode("scenario").InnerText.Trim());
                _time.Value = DateTime.Today.Add(TimeSpan.Parse(schedule.SelectSingleNode("time").InnerText.Trim(), CultureInfo.InvariantCulture));
                foreach (int day in Days(schedule))
                    _days[day].Checked = true;
            }

            AddField(table, string.Empty, _active);
            AddField(table, GetText("ss.scenario"), _scenario);
            AddField(table, GetText("ss.time"), _time);
            AddField(table, GetText("ss.days"), dayBoxes);
            return table;
        }

        protected override bool ReadEditor(Control editor)
        {
            _values = new ArrayList();
            if (!_active.Checked)
            {
                _values.Add(string.Empty);
                return true;
            }

            List<string> days = new List<string>();
            for (int day = 0; day < 7; day++)
            {
                if (_days[day].Checked)
                    days.Add(day.ToString());
            }
            if (days.Count == 0)
            {
                ShowError(GetText("ss.errNoDays"));
                return false;
            }

            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("schedScen");
            doc.AppendChild(root);
            root.AppendChild(doc.CreateElement("scenario")).InnerText = ((int)_scenario.Value).ToString();
            root.AppendChild(doc.CreateElement("time")).InnerText = _time.Value.ToString("HH:mm", CultureInfo.InvariantCulture);
            root.AppendChild(doc.CreateElement("days")).InnerText = string.Join(",", days.ToArray());
            _values.Add(doc.OuterXml);
            return true;
        }
    }
}
