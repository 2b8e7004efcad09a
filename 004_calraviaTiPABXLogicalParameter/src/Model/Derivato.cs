using System.Text;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Internationalization;

namespace calravia.TiPABX.LogicalParameter.Model
{
    /// <summary>
    /// The settings of one extension in a scenario. LinUrbIn and LinUrbOut hold the urban line ids
    /// it answers and calls on, joined by '|' ("1|3").
    /// </summary>
    public class Derivato
    {
        public string LDer { get; set; }
        public int CitoEnable { get; set; }
        public int CitoServiceEnable { get; set; }
        public int GenericCall { get; set; }
        public int CitoGenericCall { get; set; }
        public string LinUrbIn { get; set; }
        public string LinUrbOut { get; set; }

        public Derivato()
        {
            LDer = string.Empty;
            LinUrbIn = string.Empty;
            LinUrbOut = string.Empty;
        }

        /// <summary>
        /// The localized name followed by the extension number, e.g. "Derivato 10".
        /// </summary>
        public string Description
        {
            get { return Localize.RM.GetString(DerivatoDescriptor.Description) + " " + LDer; }
        }

        public string ToXML(int indent)
        {
            StringBuilder result = new StringBuilder();

            result.AppendLine(StrUt.Indent(indent + 2) + "<derivato>");
            result.AppendLine(StrUt.Indent(indent + 4) + "<l_der>" + LDer + "</l_der>");
            result.AppendLine(StrUt.Indent(indent + 4) + "<abil_cito>" + CitoEnable + "</abil_cito>");
            result.AppendLine(StrUt.Indent(indent + 4) + "<abil_servizi_cito>" + CitoServiceEnable + "</abil_servizi_cito>");
            result.AppendLine(StrUt.Indent(indent + 4) + "<chiamata_generica>" + GenericCall + "</chiamata_generica>");
            result.AppendLine(StrUt.Indent(indent + 4) + "<abil_ch_gen>" + CitoGenericCall + "</abil_ch_gen>");
            result.Append(LinesToXML("linee_urb_in", LinUrbIn, indent + 4));
            result.Append(LinesToXML("linee_urb_out", LinUrbOut, indent + 4));
            result.Append(StrUt.Indent(indent + 2) + "</derivato>");

            return result.ToString();
        }

        private static string LinesToXML(string element, string lines, int indent)
        {
            StringBuilder result = new StringBuilder();

            result.AppendLine(StrUt.Indent(indent) + "<" + element + ">");
            foreach (string id in lines.Split('|'))
            {
                if (!id.Equals(string.Empty))
                    result.AppendLine(StrUt.Indent(indent + 2) + "<linea_urb>" + id + "</linea_urb>");
            }
            result.AppendLine(StrUt.Indent(indent) + "</" + element + ">");

            return result.ToString();
        }
    }
}
