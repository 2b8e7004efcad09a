/*
 * Holds the internal-station settings LUIn, CITO1 and CITO2 and writes them as a PI block.
 */
using System.Text;

namespace calravia.TiPABX.LogicalParameter.Model
{
    public class PostiInterni
    {
        public string Description { get; set; }

        public int CITO1 { get; set; }

        public int CITO2 { get; set; }

        public int LUIn { get; set; }

        public PostiInterni()
        {
            Description = Gui.PropGrid.Descriptor.PostiInterniDescriptor.Description;
        }

        public string ToXML(int indent)
        {
            StringBuilder result = new StringBuilder();

            // The blank line first separates the PI block from earlier output; the children follow
            // in the order lu_in, CITO1, CITO2 at indent+2.
            result.AppendLine();
            result.AppendLine(StrUt.Indent(indent) + "<PI>");
            result.AppendLine(StrUt.Indent(indent+2) + "<lu_in>" + LUIn + "</lu_in>");
            result.AppendLine(StrUt.Indent(indent+2) + "<CITO1>" + CITO1 + "</CITO1>");
            result.AppendLine(StrUt.Indent(indent+2) + "<CITO2>" + CITO2 + "</CITO2>");
            result.AppendLine(StrUt.Indent(indent) + "</PI>");

            return result.ToString();
        }
    }
}
