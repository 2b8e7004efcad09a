/*
 * Pairs a day value with a profile id and writes them as dw and exec elements, both indented two
 * more than the given level and without an enclosing element.
 */
using System.Text;

namespace calravia.TiPABX.LogicalParameter.Model
{
    public class DaySchedule
    {
        public int Day
        {
            get;
            set;
        }

        public int ProfileId
        {
            get;
            set;
        }

        public string ToXML(int indent)
        {
            StringBuilder miniTmSb = new StringBuilder();
            miniTmSb.AppendLine(StrUt.Indent(indent + 2) + "<dw>" + Day + "</dw>");
            miniTmSb.AppendLine(StrUt.Indent(indent + 2) + "<exec>" + ProfileId + "</exec>");
            return miniTmSb.ToString();
        }
    }
}
