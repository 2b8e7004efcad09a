using System.Collections.Generic;
using System.Text;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Model
{
    /// <summary>
    /// The emergency numbers of the nation, written as e_number elements.
    /// </summary>
    public class EmergencyNumbers
    {
        public string Description { get; set; }

        public List<EmergencyNumber> EmergencyNumberList { get; set; }

        public EmergencyNumbers()
        {
            Description = LanguagesAndNationsDescriptor.EmergencyNumbersDescription;
            EmergencyNumberList = new List<EmergencyNumber>();
        }

        public void AddEmergencyNumber(string id, string descr, string number)
        {
            EmergencyNumber en = new EmergencyNumber();
            en.ID = id;
            en.Descr = descr;
            en.Number = number;
            EmergencyNumberList.Add(en);
        }

        /// <summary>
        /// The highest numeric id plus one, "1" for an empty list.
        /// </summary>
        public string GetNewId()
        {
            int maxId = 0;
            int id;
            foreach (EmergencyNumber en in EmergencyNumberList)
            {
                if (int.TryParse(en.ID, out id) && id > maxId)
                    maxId = id;
            }
            return (maxId + 1).ToString();
        }

        public string ToXML(int indent)
        {
            StringBuilder result = new StringBuilder();
            foreach (EmergencyNumber en in EmergencyNumberList)
                result.Append(en.ToXML(indent));
            return result.ToString();
        }
    }
}
