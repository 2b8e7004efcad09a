using System.Collections.Generic;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using calravia.TiPABX.LogicalParameter.Model;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of the suppliers, one sub-category each; IdSuppliers[i] holds the ids of
    /// SupplierList[i].
    /// </summary>
    class PGSuppliers : BTPropertyGrid
    {
        private Suppliers suppliers;

        internal List<IdPropSuppliers> IdSuppliers { get; set; }

        public PGSuppliers(string key, Suppliers s)
            : base(key)
        {
            this.suppliers = s;
            IdSuppliers = new List<IdPropSuppliers>();
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGSuppliersBuilder.Build(this, suppliers);
        }

        /// <summary>
        /// Enabling a supplier enables its name, code and LCR rows; disabling greys them out.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            for (int i = 0; i < IdSuppliers.Count; i++)
            {
                IdPropSuppliers ids = IdSuppliers[i];
                if (ids.idEnable == e.PropertyEnum.Property.Id)
                {
                    bool enabled = suppliers.SupplierList[i].Enabled == 1;
                    EnableProperty(FindProperty(ids.idDescription), enabled);
                    EnableProperty(FindProperty(ids.idCode), enabled);
                    EnableProperty(FindProperty(ids.idLCREnabled), enabled);
                }
            }
            SetModified();
            base.OnPropertyChanged(e);
        }
    }
}
