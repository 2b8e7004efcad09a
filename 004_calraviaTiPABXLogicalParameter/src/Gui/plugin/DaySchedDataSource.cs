namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    /// <summary>
    /// One row of the weekly schedule: a profile and the days it runs on.
    /// </summary>
    internal class DaySchedDataSource
    {
        public int ProfileId { get; set; }
        public string ProfileName { get; set; }
        public bool ActiveOnMonday { get; set; }
        public bool ActiveOnTuesday { get; set; }
        public bool ActiveOnWednesday { get; set; }
        public bool ActiveOnThursday { get; set; }
        public bool ActiveOnFriday { get; set; }
        public bool ActiveOnSaturday { get; set; }
        public bool ActiveOnSunday { get; set; }

        /// <summary>
        /// Marks the profile active on day, 0 (Sunday) to 6 (Saturday), the numbering of the
        /// conf.xml week.
        /// </summary>
        public void SetDayActivation(int day)
        {
            switch (day)
            {
                case 0: ActiveOnSunday = true; break;
                case 1: ActiveOnMonday = true; break;
                case 2: ActiveOnTuesday = true; break;
                case 3: ActiveOnWednesday = true; break;
                case 4: ActiveOnThursday = true; break;
                case 5: ActiveOnFriday = true; break;
                case 6: ActiveOnSaturday = true; break;
            }
        }
    }
}
