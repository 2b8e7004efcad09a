using System.Collections.Generic;

namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    /// <summary>
    /// A scheduling profile as the profile editor shows it: a name and its daily program.
    /// </summary>
    public class ProfileDataSource
    {
        public int ProfileId { get; set; }

        public string ProfileName { get; set; }

        public List<ProfileHourSched> DailyProgram { get; set; }

        public ProfileDataSource()
        {
            ProfileName = string.Empty;
            DailyProgram = new List<ProfileHourSched>();
        }

        public ProfileDataSource(ProfileDataSource source)
            : this()
        {
            Copy(source);
        }

        public void AddTime(ProfileHourSched hourSched)
        {
            DailyProgram.Add(hourSched);
        }

        /// <summary>
        /// Adds a row at 00:00 running the day scenario.
        /// </summary>
        public void NewTime()
        {
            ProfileHourSched hourSched = new ProfileHourSched();
            hourSched.Time = "00:00";
            hourSched.ScenarioType = "00";
            AddTime(hourSched);
        }

        /// <summary>
        /// Takes the values of source; its rows are copied, not shared.
        /// </summary>
        public void Copy(ProfileDataSource source)
        {
            ProfileId = source.ProfileId;
            ProfileName = source.ProfileName;
            DailyProgram.Clear();
            foreach (ProfileHourSched hourSched in source.DailyProgram)
            {
                ProfileHourSched copy = new ProfileHourSched();
                copy.Time = hourSched.Time;
                copy.ScenarioType = hourSched.ScenarioType;
                AddTime(copy);
            }
        }
    }

    /// <summary>
    /// One row of a daily program: the time ("HH:MM") and the scenario type ("00", "11" or "22")
    /// started then.
    /// </summary>
    public class ProfileHourSched
    {
        public string Time { get; set; }

        public string ScenarioType { get; set; }
    }
}
