/*
 * Builds SmartPropertyGrid rows for one Derivato or for a list of them, and supplies the localized
 * drop-down texts the grid asks for at run time. Each Build overload creates a category and
 * registers its name and comment descriptor keys, then calls AppendProperties. AppendProperties
 * adds the same seven bound rows under that category and records their new ids in an
 * IdPropDerivato. Those ids are stored on the grid, in Ids for one item and in IdList for many.
 * The PopulateValue overloads compare an incoming row id with id fields or id lists on the grid to
 * choose which label array to return.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Model;
using calravia.TiPABX.LogicalParameter.Internationalization;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
    class PGDerivatoBuilder
    {
        /// <summary>
        /// Fills a single-item grid. A null grid makes the call a no-op, and the root category
        /// takes its caption from der.Description.
        /// </summary>
        public static void Build(PGDerivato pg, Derivato der)
        {
            if (pg == null)
                return;

            PropertyEnumerator peCat = null;
            // The new id is kept in pg.IdDescription as well as used for the root category, so the
            // description row can be found by id later.
            peCat = pg.AppendRootCategory(pg.IdDescription = pg.NewId(), der.Description);
            pg.PropList.Add(peCat);
            pg.AddPrpNameLabel(peCat.Property.Id, DerivatoDescriptor.Description);
            pg.AddPrpCommentLabel(peCat.Property.Id, DerivatoDescriptor.DescriptionComment);

            IdPropDerivato ids = new IdPropDerivato();
            // ids is passed by ref so the ids assigned inside AppendProperties reach this method
            // even if IdPropDerivato is a value type. It is stored on the grid only after all rows
            // exist.
            AppendProperties(pg, der, peCat, ref ids);
            pg.Ids = ids;
        }

        /// <summary>
        /// Fills a list grid with one root category, then one sub-category for each Derivato in
        /// listDer, in list order. An empty list leaves only the root category.
        /// </summary>
        public static void Build(PGListaDerivati pg, List<Derivato> listDer)
        {
            if (pg == null)
                return;

            PropertyEnumerator peCat = null; //category

            //insert the root category
            PropertyEnumerator prop = pg.RootEnum;
            // The root caption is a fixed key rather than an item description. Its visible name
            // and comment come from the ListaDerivati descriptor keys registered just below.
            prop = pg.AppendRootCategory(pg.NewId(), "$ListaDerivati");
            pg.PropList.Add(prop);
            pg.AddPrpNameLabel(prop.Property.Id, DerivatoDescriptor.ListaDerivati);
            pg.AddPrpCommentLabel(prop.Property.Id, DerivatoDescriptor.ListaDerivatiComment);

            foreach (Derivato der in listDer)
            {
                // A fresh IdPropDerivato is made for each item, so pg.IdList gets one entry per
                // Derivato in list order. For three items it ends with three entries, and index 0
                // belongs to the first item.
                IdPropDerivato ids = new IdPropDerivato();
                peCat = pg.AppendSubCategory(prop, pg.NewId(), der.Description);
                pg.PropList.Add(peCat);
                pg.AddPrpNameLabel(peCat.Property.Id, DerivatoDescriptor.Description);
                pg.AddPrpCommentLabel(peCat.Property.Id, DerivatoDescriptor.DescriptionComment);
                AppendProperties(pg, der, peCat, ref ids);
                pg.IdList.Add(ids);
            }
        }

        /// <summary>
        /// Adds seven rows under root, each bound by property name to der. Each row gets a fresh id
        /// from pg.NewId, which is also stored in the matching ids field. The row is then added to
        /// pg.PropList and its name and comment descriptor keys are registered. Rows appear in the
        /// grid in this order.
        /// </summary>
        private static void AppendProperties(BTPropertyGrid pg, Derivato der, PropertyEnumerator root, ref IdPropDerivato ids)
        {
            PropertyEnumerator peProp = null; //property

            //LDer
            peProp = pg.AppendProperty(root, ids.idLDer = pg.NewId(), "$lDer",
                der, "LDer", "$commentoLDer");
            // Given the list feel but made read-only just below, so LDer can be seen but not
            // changed.
            peProp.Property.Feel = pg.GetRegisteredFeel("list");
            pg.PropList.Add(peProp);
            PGUtil.SetValueReadOnly(peProp, true);
            pg.AddPrpNameLabel(peProp.Property.Id, DerivatoDescriptor.LDer);
            pg.AddPrpCommentLabel(peProp.Property.Id, DerivatoDescriptor.LDerComment);

            //Cito Enable
            peProp = pg.AppendProperty(root, ids.idCitoEnable = pg.NewId(), "$citoEnable",
                der, "CitoEnable", "$citoEnable");
            peProp.Property.Feel = pg.GetRegisteredFeel("list");
            // Value/label pairs: stored values 0 to 3 map to both, first, second and none.
            // GetCitoEnableValues must return the same labels in the same order.
            peProp.Property.Value.ResetDisplayedValues(true, new object[] {
                                        0, Localize.RM.GetString(DerivatoDescriptor.CitoEnBoth),
                                        1, Localize.RM.GetString(DerivatoDescriptor.CitoEnFirst),
                                        2, Localize.RM.GetString(DerivatoDescriptor.CitoEnSecond),
                                        3, Localize.RM.GetString(DerivatoDescriptor.CitoEnNone) });
            pg.PropList.Add(peProp);
            pg.AddPrpNameLabel(peProp.Property.Id, DerivatoDescriptor.CitoEnable);
            pg.AddPrpCommentLabel(peProp.Property.Id, DerivatoDescriptor.CitoEnableComment);
            // Editable only when GenericUtility.Cito1And2AddressAreEqual returns false. When it
            // returns true, the row is locked.
            PGUtil.SetValueReadOnly(peProp, GenericUtility.Cito1And2AddressAreEqual());

            //Cito Service Enable
            peProp = pg.AppendProperty(root, ids.idCitoServiceEnable = pg.NewId(), "$citoServiceEnable",
                der, "CitoServiceEnable", "$citoServiceEnable");
            peProp.Property.Feel = pg.GetRegisteredFeel("list");
            // Enable is listed first with stored value 1, and Disable second with 0. This matches
            // the order of GetCitoServiceEnableValues.
            peProp.Property.Value.ResetDisplayedValues(true, new object[] {
                                        1, Localize.RM.GetString(GenericDescriptor.EnableM),
                                        0, Localize.RM.GetString(GenericDescriptor.DisableM) });
            pg.PropList.Add(peProp);
            pg.AddPrpNameLabel(peProp.Property.Id, DerivatoDescriptor.CitoServiceEnable);
            pg.AddPrpCommentLabel(peProp.Property.Id, DerivatoDescriptor.CitoServiceEnableComment);

            //GenericCall
            peProp = pg.AppendProperty(root, ids.idGenericCall = pg.NewId(), "$genericCall",
                der, "GenericCall", "$genericCall");
            peProp.Property.Feel = pg.GetRegisteredFeel("list");
            // Stored value 1 is immediate, 2 is after five, and 0 is never. GetGenericCallValues
            // must keep the list order 1, 2, 0.
            peProp.Property.Value.ResetDisplayedValues(true, new object[] {
                                        1, Localize.RM.GetString(DerivatoDescriptor.GenCallImm),
                                        2, Localize.RM.GetString(DerivatoDescriptor.GenCallAft5),
                                        0, Localize.RM.GetString(DerivatoDescriptor.GenCallNever) });
            pg.PropList.Add(peProp);
            pg.AddPrpNameLabel(peProp.Property.Id, DerivatoDescriptor.GenericCall);
            pg.AddPrpCommentLabel(peProp.Property.Id, DerivatoDescriptor.GenericCallComment);
            
            //Plugin LinUrb In
            peProp = pg.AppendProperty(root, ids.idPluginLinIn = pg.NewId(), "$linUrbIn",
                der, "LinUrbIn", "$linUrbIn");
            // The two LinUrb rows use the button feel and get no displayed values, so
            // PopulateValue passes them by.
            peProp.Property.Feel = pg.GetRegisteredFeel("button");
            pg.PropList.Add(peProp);
            pg.AddPrpNameLabel(peProp.Property.Id, DerivatoDescriptor.LinUrbIn);
            pg.AddPrpCommentLabel(peProp.Property.Id, DerivatoDescriptor.LinUrbInComment);
            
            //Plugin LinUrb Out
            peProp = pg.AppendProperty(root, ids.idPluginLinOut = pg.NewId(), "$linUrbOut",
                der, "LinUrbOut", "$linUrbOut");
            peProp.Property.Feel = pg.GetRegisteredFeel("button");
            pg.PropList.Add(peProp);
            pg.AddPrpNameLabel(peProp.Property.Id, DerivatoDescriptor.LinUrbOut);
            pg.AddPrpCommentLabel(peProp.Property.Id, DerivatoDescriptor.LinUrbOutComment);

            //Cito GenericCall Enable
            peProp = pg.AppendProperty(root, ids.idCitoGenericCall = pg.NewId(), "$citoGenericCall",
                der, "CitoGenericCall", "$citoGenericCall");
            // Here the displayed values are set before the feel, unlike the rows above. The pairs
            // are 1 for Enable and 0 for Disable.
            peProp.Property.Value.ResetDisplayedValues(true, new object[] {
                                        1, Localize.RM.GetString(GenericDescriptor.EnableM),
                                        0, Localize.RM.GetString(GenericDescriptor.DisableM) });
            peProp.Property.Feel = pg.GetRegisteredFeel("list");
            pg.PropList.Add(peProp);
            pg.AddPrpNameLabel(peProp.Property.Id, DerivatoDescriptor.CitoGenericCall);
            pg.AddPrpCommentLabel(peProp.Property.Id, DerivatoDescriptor.CitoGenericCallComment);
        }

        /// <summary>
        /// Handler for a displayed-values request on a single-item grid. It compares the row id
        /// with the four list-row ids held on pg and puts the matching localized array into
        /// e.DisplayedValues. Any other id returns without touching e.
        /// </summary>
        public static void PopulateValue(PGDerivato pg, VisualHint.SmartPropertyGrid.DisplayedValuesNeededEventArgs e)
        {
            string[] displayedValues = null;
            if (e.PropertyEnum.Property.Id == pg.IdCitoEnable)
            {
                displayedValues = GetCitoEnableValues();
            }
            else if (e.PropertyEnum.Property.Id == pg.IdCitoServiceEnable)
            {
                displayedValues = GetCitoServiceEnableValues();
            }
            else if (e.PropertyEnum.Property.Id == pg.IdGenericCall)
            {
                displayedValues = GetGenericCallValues();
            }
            else if (e.PropertyEnum.Property.Id == pg.IdCitoGenericCall)
            {
                displayedValues = GetCitoGenericCallEnableValues();
            }
            else
                return;

            e.DisplayedValues = displayedValues;
        }

        /// <summary>
        /// List-grid counterpart, matched by membership in id lists on pg. A hit in IdCitoEnaList,
        /// for instance, selects the CitoEnable labels whichever Derivato the row belongs to.
        /// Unmatched ids leave e untouched.
        /// </summary>
        public static void PopulateValue(PGListaDerivati pg, VisualHint.SmartPropertyGrid.DisplayedValuesNeededEventArgs e)
        {
            string[] displayedValues = null;
            if (pg.IdCitoEnaList.Contains(e.PropertyEnum.Property.Id))
            {
                displayedValues = GetCitoEnableValues();
            }
            else if (pg.IdCitoServList.Contains(e.PropertyEnum.Property.Id))
            {
                displayedValues = GetCitoServiceEnableValues();
            }
            else if (pg.IdGenCallList.Contains(e.PropertyEnum.Property.Id))
            {
                displayedValues = GetGenericCallValues();
            }
            else if (pg.IdCitoGenCallList.Contains(e.PropertyEnum.Property.Id))
            {
                displayedValues = GetCitoGenericCallEnableValues();
            }
            else
                return;

            e.DisplayedValues = displayedValues;
        }

        /// <summary>
        /// Four labels in the order of stored values 0, 1, 2, 3 used in AppendProperties. A new
        /// array with fresh lookups is built on each call.
        /// </summary>
        public static string[] GetCitoEnableValues()
        {
            return new string[] {
                                    Localize.RM.GetString(DerivatoDescriptor.CitoEnBoth),
                                    Localize.RM.GetString(DerivatoDescriptor.CitoEnFirst),
                                    Localize.RM.GetString(DerivatoDescriptor.CitoEnSecond),
                                    Localize.RM.GetString(DerivatoDescriptor.CitoEnNone) };
        }

        /// <summary>
        /// Enable then Disable, matching stored values 1 then 0.
        /// </summary>
        public static string[] GetCitoServiceEnableValues()
        {
            return new string[] {
                                    Localize.RM.GetString(GenericDescriptor.EnableM),
                                    Localize.RM.GetString(GenericDescriptor.DisableM) };
        }
        
        /// <summary>
        /// Immediate, after five, never, matching stored values 1, 2, 0.
        /// </summary>
        public static string[] GetGenericCallValues()
        {
            return new string[] {
                                    Localize.RM.GetString(DerivatoDescriptor.GenCallImm),
                                    Localize.RM.GetString(DerivatoDescriptor.GenCallAft5),
                                    Localize.RM.GetString(DerivatoDescriptor.GenCallNever) };
        }
        
        /// <summary>
        /// Same labels and order as GetCitoServiceEnableValues, used for the CitoGenericCall row.
        /// </summary>
        public static string[] GetCitoGenericCallEnableValues()
        {
            return new string[] {
                                    Localize.RM.GetString(GenericDescriptor.EnableM),
                                    Localize.RM.GetString(GenericDescriptor.DisableM) };
        }
    }
}
