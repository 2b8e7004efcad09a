using System.Collections.Generic;
using System.Text;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Model
{
    /// <summary>
    /// Telephone suppliers selected by prefix. The file holds only the enabled ones.
    /// </summary>
    public class Suppliers
    {
        private const int defaultSuppliersNumber = 3;

        public string Description { get; set; }

        public List<Supplier> SupplierList { get; set; }

        public Suppliers()
        {
            Description = BlocksDescriptor.SuppliersDescription;
            SupplierList = new List<Supplier>();
        }

        public void AddSupplier(Supplier supplier)
        {
            SupplierList.Add(supplier);
        }

        /// <summary>
        /// Adds a disabled supplier with no name and no code.
        /// </summary>
        public void AddDefaultSupplier()
        {
            Supplier supplier = new Supplier();
            supplier.Enabled = 0;
            supplier.Description = string.Empty;
            supplier.SupplierCode = string.Empty;
            supplier.LCREnabled = 0;
            AddSupplier(supplier);
        }

        public void CreateDefaultSuppliersList()
        {
            SupplierList.Clear();
            for (int i = 0; i < defaultSuppliersNumber; i++)
                AddDefaultSupplier();
        }

        public string ToXML(int indent)
        {
            StringBuilder result = new StringBuilder();

            result.AppendLine(StrUt.Indent(indent) + "<suppliers>");
            foreach (Supplier supplier in SupplierList)
            {
                if (supplier.Enabled != 1)
                    continue;
                result.AppendLine(StrUt.Indent(indent + 2) + "<supplier>");
                result.AppendLine(StrUt.Indent(indent + 4) + "<descr>" + supplier.Description + "</descr>");
                result.AppendLine(StrUt.Indent(indent + 4) + "<pref>" + supplier.SupplierCode + "</pref>");
                result.AppendLine(StrUt.Indent(indent + 4) + "<mobile>" + supplier.LCREnabled + "</mobile>");
                result.AppendLine(StrUt.Indent(indent + 2) + "</supplier>");
            }
            result.AppendLine(StrUt.Indent(indent) + "</suppliers>");

            return result.ToString();
        }
    }
}
