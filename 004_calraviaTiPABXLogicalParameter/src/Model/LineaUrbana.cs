using System.Text;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Internationalization;

namespace calravia.TiPABX.LogicalParameter.Model
{
    /// <summary>
    /// One urban line of a scenario; each flag counts as on only when it equals 1.
    /// </summary>
    public class LineaUrbana
    {
        public int Id { get; set; }
        public int DosaCito1 { get; set; }
        public int DosaCito2 { get; set; }
        public int DosaChGen { get; set; }
        public int Teleattivabile { get; set; }
        public int NumSquilli { get; set; }
        public int FaxSwitch { get; set; }

        /// <summary>
        /// The localized name followed by the line id, e.g. "Linea urbana 2".
        /// </summary>
        public string Description
        {
            get { return Localize.RM.GetString(LineaUrbanaDescriptor.Description) + " " + Id; }
        }

        public bool IsDosaServicesEnabled()
        {
            return DosaCito1 == 1 || DosaCito2 == 1 || DosaChGen == 1;
        }

        public bool IsFaxSwitchServicesEnabled()
        {
            return FaxSwitch == 1;
        }

        public string ToXML(int indent)
        {
            StringBuilder result = new StringBuilder();

            result.AppendLine(StrUt.Indent(indent + 2) + "<linea_urb>");
            result.AppendLine(StrUt.Indent(indent + 4) + "<ID>" + Id + "</ID>");
            result.AppendLine(StrUt.Indent(indent + 4) + "<dosa_cito1>" + DosaCito1 + "</dosa_cito1>");
            result.AppendLine(StrUt.Indent(indent + 4) + "<dosa_cito2>" + DosaCito2 + "</dosa_cito2>");
            result.AppendLine(StrUt.Indent(indent + 4) + "<dosa_ch_gen>" + DosaChGen + "</dosa_ch_gen>");
            result.AppendLine(StrUt.Indent(indent + 4) + "<urbana_teleattivabile>" + Teleattivabile + "</urbana_teleattivabile>");
            result.AppendLine(StrUt.Indent(indent + 4) + "<n_squilli>" + NumSquilli + "</n_squilli>");
            result.AppendLine(StrUt.Indent(indent + 4) + "<fax_switch>" + FaxSwitch + "</fax_switch>");
            result.Append(StrUt.Indent(indent + 2) + "</linea_urb>");

            return result.ToString();
        }
    }
}
