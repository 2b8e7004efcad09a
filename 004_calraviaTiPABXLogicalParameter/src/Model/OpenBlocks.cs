/*
 * Keeps an ordered list of block strings and writes them as zero-padded, numbered elements inside
 * a bloccoopen block.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Model
{
    class OpenBlocks
    {
        public string Description { get; set; }

        public List<string> BlockedOpen { get; set; }

        public OpenBlocks()
        {
            Description = SetupDescriptor.OpenBlocksCategoryDescription;
            BlockedOpen = new List<string>();
        }

        public void AddOpenBlock(string openBlock)
        {
            BlockedOpen.Add(openBlock);
        }

        public string ToXML(int indent)
        {
            StringBuilder result = new StringBuilder();
            // With a null or empty list nothing is written, not even the wrapper.
            if (BlockedOpen != null && BlockedOpen.Count > 0)
            {
                result.AppendLine(StrUt.Indent(indent+2) + "<bloccoopen>");
                for (int i = 1; i <= BlockedOpen.Count; i++)
                {
                    // The "00" format pads to two digits, so position 1 becomes open01 and
                    // position 12 becomes open12; past 99 the number grows to three digits.
                    // Entries are written as they are, blank ones included.
                    result.AppendLine(StrUt.Indent(indent+4) + "<open" + i.ToString("00") + ">" + BlockedOpen[i - 1] + "</open" + i.ToString("00") + ">");
                }
                result.AppendLine(StrUt.Indent(indent+2) + "</bloccoopen>");
            }
            return result.ToString();
        }
    }
}
