/*
 * Models the external-line block: four global integer flags plus a list of LineaUrbana entries.
 * Its checks combine the global flags with each line's own answer and stop at the first line that
 * reports true. ToXML hands each line's markup to LineaUrbana.ToXML inside a linee_urb wrapper.
 * Message is a separate record, serialised as a msg element that carries its ID as an attribute.
 */
using System.Collections.Generic;
using System.Text;

namespace calravia.TiPABX.LogicalParameter.Model
{
    public class LineeUrbane
    {
        public int DosaSerratura { get; set; }
        public int DosaExtLine { get; set; }
        public int Disa { get; set; }
        public int DisaMessage { get; set; }
        public List<LineaUrbana> Linee { get; set; }

        public LineeUrbane()
        {
            Linee = new List<LineaUrbana>();
        }

        /// <summary>
        /// Test if any Isdn External Line is configured for Dosa Services
        /// </summary>
        /// <returns>True if any easycome switch/serratura configured</returns>
        public bool IsDosaServicesEnabled()
        {
            // The global flags are checked first, so when DosaSerratura or DosaExtLine equals 1
            // the lines are never consulted; any other value, such as 2, counts as off.
            if (DosaSerratura == 1 || DosaExtLine == 1)
                return true;
            
            foreach(LineaUrbana lu in Linee)
                if (lu.IsDosaServicesEnabled()) 
                    return true;
            
            return false;
        }

        /// <summary>
        /// Test if any Isdn External Line is configured for Fax/Switch Services
        /// </summary>
        /// <returns>True if any Fax/Switch configured</returns>
        public bool IsFaxSwitchServicesEnabled()
        {
            // An empty Linee list returns false.
            foreach (LineaUrbana lu in Linee)
                if (lu.IsFaxSwitchServicesEnabled())
                    return true;
            
            return false;
        }

        public bool IsCallTransferEnabled()
        {
            // Only DosaExtLine decides this; DosaSerratura and the per-line settings play no part.
            if (DosaExtLine != 1)
                return false;
            
            return true;
        }

        /// <summary>
        /// Returns true when two lines of the list, next to each other or not, both set the same
        /// CITO flag to 1; with CITO1 values 1, 0, 1 the result is true.
        /// </summary>
        public bool AreMoreLinesEnableOnSameCito()
        {
            bool cito1Enabled = false;
            bool cito2Enabled = false;
            
            // Each line is tested against flags seen on earlier lines before its own flags are
            // recorded, so a single line with both DosaCito1 and DosaCito2 at 1 does not make the
            // result true.
            foreach (LineaUrbana lu in Linee)
            {
                if (cito1Enabled && lu.DosaCito1 == 1)
                    return true;
                cito1Enabled |= (lu.DosaCito1 == 1);
                if (cito2Enabled && lu.DosaCito2 == 1)
                    return true;
                cito2Enabled |= (lu.DosaCito2 == 1);
            }

            return false;
        }

        public string ToXML(int indent)
        {
            StringBuilder result = new StringBuilder();
            
            // The leading blank line separates this block from earlier output.
            result.AppendLine();
            result.AppendLine(StrUt.Indent(indent) + "<linee_urb>");
            result.AppendLine(StrUt.Indent(indent+2) + "<dosa_serratura>" + DosaSerratura + "</dosa_serratura>");
            result.AppendLine(StrUt.Indent(indent+2) + "<dosa_ext_line>" + DosaExtLine + "</dosa_ext_line>");
            result.AppendLine(StrUt.Indent(indent+2) + "<disa>" + Disa + "</disa>");
            result.AppendLine(StrUt.Indent(indent+2) + "<disa_msg>" + DisaMessage + "</disa_msg>");
            // Each line gets the same indent as the wrapper, so LineaUrbana.ToXML decides its own
            // nesting depth.
            foreach (LineaUrbana linea in Linee)
                result.AppendLine(linea.ToXML(indent));
            result.AppendLine(StrUt.Indent(indent) + "</linee_urb>");

            return result.ToString();
        }
    }

    public class Message
    {
        public string ID { get; set; }

        public string Meaning { get; set; }

        public string Text { get; set; }

        public int MinLength { get; set; }

        public int MaxLength { get; set; }

        public string ToXML(int indent)
        {
            StringBuilder result = new StringBuilder();

            // The ID is written as an attribute, and the other four values become child elements
            // at indent+2.
            result.AppendLine(StrUt.Indent(indent) + "<msg ID=\"" + ID + "\">");
            result.AppendLine(StrUt.Indent(indent+2) + "<meaning>" + Meaning + "</meaning>");
            result.AppendLine(StrUt.Indent(indent+2) + "<text>" + Text + "</text>");
            result.AppendLine(StrUt.Indent(indent+2) + "<min_lenght>" + MinLength + "</min_lenght>");
            result.AppendLine(StrUt.Indent(indent+2) + "<max_lenght>" + MaxLength + "</max_lenght>");
            result.AppendLine(StrUt.Indent(indent) + "</msg>");

            return result.ToString();
        }
    }
}
