using System.Collections.Generic;

namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    /// <summary>
    /// Classe di appoggio.
    /// </summary>
    internal class WeekSchedDataSource
    {
        public List<DaySchedDataSource> WeekSchedule { get; set; }

        public WeekSchedDataSource()
        {
            WeekSchedule = new List<DaySchedDataSource>();
        }

        /// <summary>
        /// Funzione di appoggio che cerca per ogni item della settimana il profilo selezionato.
        /// </summary>
        /// <param name="profId">Id del profilo selezionato.</param>
        /// <returns></returns>
        public DaySchedDataSource FindProfileEntry(int profId)
        {
            // Find returns the first day whose ProfileId matches, or null when no day uses that
            // profile or the list is empty.
            return WeekSchedule.Find(delegate(DaySchedDataSource d)
            {
                return d.ProfileId == profId;
            });
        }
    }

}
