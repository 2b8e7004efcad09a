/*
 * Holds one emergency number entry and writes it as an e_number element. The ID is written as an
 * attribute, and the description and number are child elements indented two deeper.
 */
using System.Text;

namespace calravia.TiPABX.LogicalParameter.Model
{
    public class EmergencyNumber
    {
        public string ID
        {
            get;
            set;
        }
        public string Descr
        {
            get;
            set;
        }
        public string Number
        {
            get;
            set;
        }
        public string ToXML(int indent)
        {
            StringBuilder sortSb = new StringBuilder();
            // ID, Descr and Number are concatenated as they are, so a null property yields an
            // empty attribute or element.
            sortSb.AppendLine(StrUt.Indent(indent) + "<e_number id=\"" + ID + "\">");
            sortSb.AppendLine(StrUt.Indent(indent + 2) + "<descr>" + Descr + "</descr>");
            sortSb.AppendLine(StrUt.Indent(indent + 2) + "<number>" + Number + "</number>");
            sortSb.AppendLine(StrUt.Indent(indent) + "</e_number>");
            return sortSb.ToString();
        }
    }
}
