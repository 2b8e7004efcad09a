using System.Collections.Generic;
using System.Text;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Model
{
    /// <summary>
    /// Area codes the exchange blocks (not_all_pref) and the exceptions it lets through
    /// (except_pref).
    /// </summary>
    public class AreaCodes
    {
        public string Description { get; set; }

        /// <summary>
        /// 1 when the block lists are in use (presenza).
        /// </summary>
        public int Presence { get; set; }

        public List<string> BlockedAreaCodes { get; set; }

        public List<string> NotBlockedAreaCodes { get; set; }

        public AreaCodes()
        {
            Description = BlocksDescriptor.AreaCodesDescription;
            BlockedAreaCodes = new List<string>();
            NotBlockedAreaCodes = new List<string>();
        }

        public void AddBlockedArea(string areaCode)
        {
            BlockedAreaCodes.Add(areaCode);
        }

        public void AddNotBlockedArea(string areaCode)
        {
            NotBlockedAreaCodes.Add(areaCode);
        }

        /// <summary>
        /// Codes in both lists.
        /// </summary>
        public int AreaCodesCount()
        {
            return BlockedAreaCodes.Count + NotBlockedAreaCodes.Count;
        }

        /// <summary>
        /// Both list elements are written even when empty, because the loader needs them.
        /// </summary>
        public string ToXML(int indent)
        {
            StringBuilder result = new StringBuilder();

            result.AppendLine(StrUt.Indent(indent) + "<presenza>" + Presence + "</presenza>");
            result.AppendLine(StrUt.Indent(indent) + "<not_all_pref>");
            foreach (string areaCode in BlockedAreaCodes)
                result.AppendLine(StrUt.Indent(indent + 2) + "<pref>" + areaCode + "</pref>");
            result.AppendLine(StrUt.Indent(indent) + "</not_all_pref>");
            result.AppendLine(StrUt.Indent(indent) + "<except_pref>");
            foreach (string areaCode in NotBlockedAreaCodes)
                result.AppendLine(StrUt.Indent(indent + 2) + "<pref>" + areaCode + "</pref>");
            result.AppendLine(StrUt.Indent(indent) + "</except_pref>");

            return result.ToString();
        }
    }
}
