/*
 * Groups the area code lists and the supplier list under one block description. The constructor
 * creates both containers, and ToXML concatenates their XML.
 */
using System.Text;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Model
{
    public class Blocks
    {
        public string Description
        {
            get;
            set;
        }

        public AreaCodes AreaCodeLists
        {
            get;
            set;
        }

        public Suppliers SupplierList
        {
            get;
            set;
        }

        public Blocks()
        {
            Description = BlocksDescriptor.Description;

            this.AreaCodeLists = new AreaCodes();
            this.SupplierList = new Suppliers();
        }

        public string ToXML(int indent)
        {
            StringBuilder blocksSb = new StringBuilder();
            // Area codes are written before suppliers, each at indent + 2, and no wrapper element
            // is added around them.
            blocksSb.Append(AreaCodeLists.ToXML(indent + 2));
            blocksSb.Append(SupplierList.ToXML(indent + 2));

            return blocksSb.ToString();
        }
    }
}
