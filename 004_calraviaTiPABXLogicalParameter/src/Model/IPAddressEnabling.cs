/*
 * Collects a list of IP strings and writes them as numbered range elements inside an abilita_ip
 * block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Converter;

namespace calravia.TiPABX.LogicalParameter.Model
{
    class IPAddressEnabling
    {
        public string Description { get; set; }

        public List<String> IpList { get; set; }

        public IPAddressEnabling()
        {
            Description = IPAddressEnablingDescriptor.Description;
            IpList = new List<string>();
        }

        /// <summary>
        /// Appends the string as given, with no format check and no duplicate check.
        /// </summary>
        public void AddIpAddress(string IPAddress)
        {
            IpList.Add(IPAddress);
        }

        public string ToXML(int indent)
        {
            StringBuilder result = new StringBuilder();

            // A null or empty list produces an empty string, so the caller gets no abilita_ip
            // element at all.
            if (IpList != null && IpList.Count > 0)
            {
                result.AppendLine(StrUt.Indent(indent+2) + "<abilita_ip>");
                for (int i = 1; i <= IpList.Count; i++)
                {
                    // Blank or whitespace-only entries are skipped but still use up their number,
                    // so the list "a", "", "b" yields range_1 and range_3.
                    if (!(IpList[i - 1].Trim().Equals(string.Empty)))
                        result.AppendLine(StrUt.Indent(indent+4) + "<range_" + i + ">" + IpList[i - 1] + "</range_" + i + ">");
                    
                }
                result.AppendLine(StrUt.Indent(indent+2) + "</abilita_ip>");
            }
            return result.ToString();
        }
    }
}
