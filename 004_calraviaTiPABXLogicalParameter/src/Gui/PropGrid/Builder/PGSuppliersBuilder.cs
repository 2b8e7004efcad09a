/*
 * Builds the suppliers section of its property grid and later supplies the displayed choices for
 * its list rows. Build makes the root category, then AddProperties adds one subcategory per
 * supplier with four rows bound to that supplier's Enabled, Description, SupplierCode and
 * LCREnabled properties. The row ids of each supplier are saved in pg.IdSuppliers. PopulateValue
 * uses them, through IsEnableProperty and IsLCREnableProperty, to recognise the two list rows, so
 * AddProperties must run first.
 */
using System;
using System.Text;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Internationalization;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid;
using calravia.TiPABX.LogicalParameter.Model;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Validator;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
    class PGSuppliersBuilder
    {
        public static void Build(PGSuppliers pg, Suppliers suppliers)
        {
            if (pg == null)
                return;

            PropertyEnumerator rootEnum = null;
            rootEnum = pg.AppendRootCategory(pg.NewId(), suppliers.Description);
            pg.PropList.Add(rootEnum);

            pg.AddPrpNameLabel(rootEnum.Property.Id, BlocksDescriptor.SuppliersDescription);
            pg.AddPrpCommentLabel(rootEnum.Property.Id, BlocksDescriptor.SuppliersComment);
            AddProperties(pg, suppliers, rootEnum);
        }
        /// <summary>
        /// Walks SupplierList in order; an empty list adds no subcategories and nothing to
        /// IdSuppliers.
        /// </summary>
        private static void AddProperties(PGSuppliers pg, Suppliers suppliers, PropertyEnumerator rootEnum)
        {
            PropertyEnumerator manprop, manprop1;
            bool enabled;
            IdPropSuppliers sup;
            for (int i = 0; i < suppliers.SupplierList.Count; i++)
            {
                sup = new IdPropSuppliers();
                // Only the value 1 counts as enabled; 0 or any other value disables the three rows
                // after the Enable row.
                enabled = (suppliers.SupplierList[i].Enabled == 1) ? true : false;
                // Titles are 1-based: the supplier at index 0 gets the localized supplier text
                // followed by " 1".
                manprop1 = pg.AppendSubCategory(rootEnum, pg.NewId(), Localize.RM.GetString(BlocksDescriptor.SuppliersNDescription) + " " + (i + 1).ToString());
                manprop1.Property.Tag = "OK";
                
                // The assignment inside the call stores the new id in sup and passes it to the
                // grid in one step, so the saved id matches the row.
                manprop = pg.AppendProperty(manprop1, sup.idEnable = pg.NewId(), "suppEnable", suppliers.SupplierList[i], "Enabled", "$suppEnable");
                manprop.Property.Feel = pg.GetRegisteredFeel("list");
                // Pairs stored values with localized text: 1 shows as the enable text and 0 as the
                // disable text.
                manprop.Property.Value.ResetDisplayedValues(true, new Object[]{1,Localize.RM.GetString(GenericDescriptor.EnableM),0,
                  Localize.RM.GetString(GenericDescriptor.DisableM)});
                pg.PropList.Add(manprop);
                pg.AddPrpNameLabel(manprop.Property.Id, BlocksDescriptor.SupplierEnableDescription);
                pg.AddPrpCommentLabel(manprop.Property.Id, BlocksDescriptor.SupplierEnableComment);

                manprop = pg.AppendProperty(manprop1, sup.idDescription = pg.NewId(), "suppDescr", suppliers.SupplierList[i], "Description", "$suppDescr");
                manprop.Property.Feel = pg.GetRegisteredFeel("edit");
                pg.PropList.Add(manprop);
                pg.AddPrpNameLabel(manprop.Property.Id, BlocksDescriptor.SupplierDescription);
                pg.AddPrpCommentLabel(manprop.Property.Id, BlocksDescriptor.SupplierComment);
                // The Enable row is left enabled; only the rows after it follow the supplier's
                // state.
                if (!enabled)
                    pg.EnableProperty(manprop, false);


                manprop = pg.AppendProperty(manprop1, sup.idCode=  pg.NewId(), "suppCode", suppliers.SupplierList[i], "SupplierCode", "$suppCode");
                manprop.Property.Feel = pg.GetRegisteredFeel("edit");
                manprop.Property.Value.Validator = new BTPropertyValidatorAreaCode();
                pg.PropList.Add(manprop);
                pg.AddPrpNameLabel(manprop.Property.Id, BlocksDescriptor.SupplierCodeDescription);
                pg.AddPrpCommentLabel(manprop.Property.Id, BlocksDescriptor.SupplierCodeComment);
                if (!enabled)
                    pg.EnableProperty(manprop, false);

                manprop = pg.AppendProperty(manprop1, sup.idLCREnabled = pg.NewId(), "suppLCREn", suppliers.SupplierList[i], "LCREnabled", "$suppLCREn");
                manprop.Property.Feel = pg.GetRegisteredFeel("list");
                manprop.Property.Value.ResetDisplayedValues(true, new Object[]{1,Localize.RM.GetString(GenericDescriptor.EnableM),0,
                  Localize.RM.GetString(GenericDescriptor.DisableM)});
                pg.PropList.Add(manprop);
                pg.AddPrpNameLabel(manprop.Property.Id, BlocksDescriptor.SupplierLCRDescription);
                pg.AddPrpCommentLabel(manprop.Property.Id, BlocksDescriptor.SupplierLCRComment);
                if (!enabled)
                    pg.EnableProperty(manprop, false);

                // Added once all four ids are filled in.
                pg.IdSuppliers.Add(sup);

            }
        }

        /// <summary>
        /// Both Enable and LCR rows get the same two localized strings, enable first, matching the
        /// 1-then-0 order used in AddProperties. Any other row returns early and leaves
        /// e.DisplayedValues untouched.
        /// </summary>
        public static void PopulateValue(PGSuppliers pg, DisplayedValuesNeededEventArgs e)
        {
            String[] newValues = null;
            if (IsEnableProperty(pg, e.PropertyEnum.Property.Id))
                newValues = GetSuppliersValues();
            else
                if (IsLCREnableProperty(pg, e.PropertyEnum.Property.Id))
                    newValues = GetSuppliersValues();
                else
                    return;
            e.DisplayedValues = newValues;


        }
        /// <summary>
        /// Builds a new array on each call, so each caller gets its own copy.
        /// </summary>
        public static String[] GetSuppliersValues()
        {
            String[] values = new String[]{Localize.RM.GetString(GenericDescriptor.EnableM),
			                      Localize.RM.GetString(GenericDescriptor.DisableM)};


            return values;
        }

        /// <summary>
        /// Does a linear search over every registered supplier and returns false when IdSuppliers
        /// is empty or no entry has this id as its Enable row.
        /// </summary>
        public static bool IsEnableProperty(PGSuppliers pg, Int32 propertyId)
        {
            foreach (IdPropSuppliers sidp in pg.IdSuppliers)
            {
                if (sidp.idEnable == propertyId)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Works like IsEnableProperty, but matches against each entry's LCR row id.
        /// </summary>
        public static bool IsLCREnableProperty(PGSuppliers pg, Int32 propertyId)
        {
            foreach (IdPropSuppliers sidp in pg.IdSuppliers)
            {
                if (sidp.idLCREnabled == propertyId)
                    return true;
            }
            return false;
        }


    }
}
