/*
 * Holds the home-automation scenarios and the weekly scenario schedule, and turns them into XML
 * fragments. ScenariDomotici collects Scenario objects and asks each one's Linee whether the
 * services are enabled. Each Scenario writes its own fields and delegates its Derivato,
 * LineeUrbane and PostiInterni members to their own ToXML. A scenario's two open commands are
 * turned into object and command IDs, first through the plugin's command lists and otherwise by
 * parsing the command text. ScenarioScheduling pairs days with profile IDs and writes a week
 * element followed by the profiles.
 */
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Gui.plugin;
using CalraVia.GUI.Plugins.OpenParser2;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace calravia.TiPABX.LogicalParameter.Model
{
    class ScenariDomotici
    {
        public List<Scenario> Scenari { get; set; }
        public string ScenarioAttivoType { get; set; }
        public string ScenarioAttivoDescr { get; set; }

        public ScenariDomotici()
        {
            Scenari = new List<Scenario>();
        }

        public void AddScenario(Scenario s)
        {
            Scenari.Add(s);
        }

        /// <summary>
        /// Stops at the first scenario whose lines report the services enabled, and returns false
        /// for an empty list; each scenario's Linee must be non-null.
        /// </summary>
        public bool AreDosaServicesEnabled()
        {
            foreach (Scenario s in Scenari)
            {
                if (s.Linee.IsDosaServicesEnabled())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each scenario fragment already begins with an empty line and AppendLine adds another
        /// line break after it, so scenarios end up separated by blank lines.
        /// </summary>
        public string ScenariToXML(short indent)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Scenario s in Scenari)
            {
                sb.AppendLine(s.ToXML(indent));
            }
            return sb.ToString();
        }
    }

    public class Scenario
    {
        string description;
        string type;
        string descr;
        int rispAuto;
        int callinAutOpen;
        int roomMonitor;
        string startOnOpen;
        string openOnStart;

        List<Derivato> derivati;
        LineeUrbane linee;
        PostiInterni pi;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Descr
        {
            get { return descr; }
            set { descr = value; }
        }

        public int RispAuto
        {
            get { return rispAuto; }
            set { rispAuto = value; }
        }

        public int CallinAutOpen
        {
            get { return callinAutOpen; }
            set { callinAutOpen = value; }
        }

        public int RoomMonitor
        {
            get { return roomMonitor; }
            set { roomMonitor = value; }
        }

        public string StartOnOpen
        {
            get { return startOnOpen; }
            set { startOnOpen = value; }
        }

        public string OpenOnStart
        {
            get { return openOnStart; }
            set { openOnStart = value; }
        }

        public List<Derivato> Derivati
        {
            get { return derivati; }
            set { derivati = value; }
        }

        public LineeUrbane Linee
        {
            get { return linee; }
            set { linee = value; }
        }

        public PostiInterni PI
        {
            get { return pi; }
            set { pi = value; }
        }

        /// <summary>
        /// Builds the child list and objects up front so AddDerivato and ToXML can use them without
        /// null checks; type, descr and the two open commands stay null until they are set.
        /// </summary>
        public Scenario()
        {
            description = ScenarioDescriptor.Descripion;
            derivati = new List<Derivato>();
            linee = new LineeUrbane();
            pi = new PostiInterni();
        }

        public void AddDerivato(Derivato d)
        {
            Derivati.Add(d);
        }

        public string ToXML(short indent)
        {
            StringBuilder sb = new StringBuilder();
            // x and y are reused for both open-command blocks, and each branch assigns both before
            // they are written.
            int indexInCommandList, x, y;

            sb.AppendLine();
            sb.AppendLine(StrUt.Indent(indent) + "<scenario>");
            sb.AppendLine(StrUt.Indent(indent+2) + "<tipo>" + type + "</tipo>");
            
            foreach (Derivato d in derivati)
            {
                // Children receive the same indent as the scenario itself, not indent+2.
                sb.AppendLine(d.ToXML(indent));
            }

            sb.AppendLine(StrUt.Indent(indent+2) + "<risp_automatica>" + rispAuto + "</risp_automatica>");
            sb.AppendLine(linee.ToXML(indent));
            sb.AppendLine(StrUt.Indent(indent+2) + "<callin_aut_open>" + CallinAutOpen + "</callin_aut_open>");
            sb.AppendLine(PI.ToXML(indent));
            sb.AppendLine(StrUt.Indent(indent+2) + "<room_monitor>" + RoomMonitor + "</room_monitor>");
            sb.AppendLine(StrUt.Indent(indent + 2) + "<descr>" + Descr + "</descr>");

            // When the command text is in the plugin's command list, both IDs come from
            // objectIDList and commandIDList at the same index, so the three lists must stay
            // aligned; otherwise the IDs are taken from the command text itself.
            indexInCommandList = PluginOpenBlocks.commandList.IndexOf(StartOnOpen);
            if (indexInCommandList >= 0)
            {
                x = Convert.ToInt32(PluginOpenBlocks.objectIDList[indexInCommandList]);
                y = Convert.ToInt32(PluginOpenBlocks.commandIDList[indexInCommandList]);
            }
            else
            {
                OpenParserUtility.GetIdsByOpenCommand(StartOnOpen, out x, out y);
            }
            // Every line of the action block uses indent+2, so the nesting is not shown by the
            // indentation.
            sb.AppendLine(StrUt.Indent(indent+2) + "<startonopen>");
            sb.AppendLine(StrUt.Indent(indent+2) + "<action>");
            sb.AppendLine(StrUt.Indent(indent+2) + "<open>" + StartOnOpen + "</open>");
            // A negative ID leaves the element empty instead of writing the number.
            sb.AppendLine(StrUt.Indent(indent+2) + "<objectID>" + (x>=0?x.ToString():String.Empty) + "</objectID>");
            sb.AppendLine(StrUt.Indent(indent+2) + "<commandID>" + (y>=0?y.ToString():String.Empty) + "</commandID>");
            sb.AppendLine(StrUt.Indent(indent+2) + "</action>");
            sb.AppendLine(StrUt.Indent(indent+2) + "</startonopen>");

            // Repeats the same two-step lookup for OpenOnStart.
            indexInCommandList = PluginOpenBlocks.commandList.IndexOf(OpenOnStart);
            if (indexInCommandList >= 0)
            {
                x = Convert.ToInt32(PluginOpenBlocks.objectIDList[indexInCommandList]);
                y = Convert.ToInt32(PluginOpenBlocks.commandIDList[indexInCommandList]);
            }
            else
            {
                OpenParserUtility.GetIdsByOpenCommand(OpenOnStart, out x, out y);
            }
            sb.AppendLine(StrUt.Indent(indent+2) + "<openonstart>");
            sb.AppendLine(StrUt.Indent(indent+2) + "<action>");
            sb.AppendLine(StrUt.Indent(indent+2) + "<open>" + OpenOnStart + "</open>");
            sb.AppendLine(StrUt.Indent(indent+2) + "<objectID>" + (x>=0?x.ToString():String.Empty) + "</objectID>");
            sb.AppendLine(StrUt.Indent(indent+2) + "<commandID>" + (y>=0?y.ToString():String.Empty) + "</commandID>");
            sb.AppendLine(StrUt.Indent(indent+2) + "</action>");
            sb.AppendLine(StrUt.Indent(indent+2) + "</openonstart>");

            sb.AppendLine(StrUt.Indent(indent) + "</scenario>");
            return sb.ToString();
        }
    }

    public class ScenarioScheduling
    {
        public string Description { get; set; }
        public List<DaySchedule> Week { get; set; }
        public List<Profile> Profiles {get; set;}

        public ScenarioScheduling()
        {
            Description = ScenarioDescriptor.ScenarioSchedulingCategoryDescription;
            Week = new List<DaySchedule>();
            Profiles = new List<Profile>();
        }

        /// <summary>
        /// Days are appended in call order with no check for repeats, so adding the same day twice
        /// writes two d_ elements.
        /// </summary>
        public void AddDaySchedule(int day, int profId)
        {
            DaySchedule ds = new DaySchedule();
            ds.Day = day;
            ds.ProfileId = profId;
            Week.Add(ds);
        }

        public void AddDaySchedule(DaySchedule daySchedule)
        {
            Week.Add(daySchedule);
        }

        public void AddProfile(Profile profile)
        {
            Profiles.Add(profile);
        }

        /// <summary>
        /// Returns the first profile with a matching ID, or null when none matches.
        /// </summary>
        public Profile Find(int profId)
        {
            return (Profile)(Profiles.Find(p => p.ID == profId));
        }

        public string ToXML(int indent)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(StrUt.Indent(indent+2) + "<week>");
            foreach (DaySchedule d in Week)
            {
                // Each day becomes an element named after its number; for example, Day 3 gives a
                // d_3 element that wraps that DaySchedule's own XML on the same line.
                sb.AppendLine(StrUt.Indent(indent+4) + "<d_" + d.Day + ">" + d.ToXML(indent+4) + "</d_" + d.Day + ">");
            }
            sb.AppendLine(StrUt.Indent(indent+2) + "</week>");
            // Profiles follow the week at indent+2, and Description is not serialised.
            foreach (Profile p in Profiles)
            {
                sb.AppendLine(p.ToXML(indent+2));
            }
            
            return sb.ToString();
        }
    }
}
