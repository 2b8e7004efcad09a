/*
 * Builds a grid of ten IP address ranges from ipAddrEbl.IpList. Each range is a sub-category
 * holding an Enable/Disable row and a value row. These rows are managed properties seeded with
 * strings rather than bound to the model. Their ids are collected in pg.IdEnabling and
 * pg.IdIpAddresses, and PopulateValue uses IdEnabling to recognise the enable rows when the grid
 * asks for their list texts.
 */
using System;
using System.Text;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Model;
using calravia.TiPABX.LogicalParameter.Internationalization;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
    class PGIPAddressEnablingBuilder
    {
        public static void Build(PGIPAddressEnabling pg, IPAddressEnabling ipAddrEbl)
        {
            // A null grid makes the call a no-op.
            if (pg == null)
                return;

            PropertyEnumerator peCat = null; //category

            //insert the root category
            peCat = pg.AppendRootCategory(pg.NewId(), ipAddrEbl.Description);
            
            pg.PropList.Add(peCat);
            pg.AddPrpNameLabel(peCat.Property.Id, IPAddressEnablingDescriptor.Description);
            pg.AddPrpCommentLabel(peCat.Property.Id, IPAddressEnablingDescriptor.Comment);

            AddProperties(pg, ipAddrEbl, peCat);
        }

        private static void AddProperties(PGIPAddressEnabling pg, IPAddressEnabling ipAddrEbl, PropertyEnumerator rootEnum)
        {
            PropertyEnumerator IPProp = null;
            PropertyEnumerator EnableProp = null;
            PropertyEnumerator peCat = null;
            
            // The loop always runs ten times, so IpList must hold at least ten entries. Ranges are
            // numbered 1 to 10 in their captions.
            for (int id = 0; id < 10; id++)
            {
                // An entry that is empty after trimming counts as disabled. For example, "  " at
                // index 3 gives range 4, shown as Disable with its value row disabled.
                bool isDisabled = ipAddrEbl.IpList[id].Trim().Equals(string.Empty);
                peCat = pg.AppendSubCategory(rootEnum, pg.NewId(),
                                            Localize.RM.GetString(IPAddressEnablingDescriptor.IPRangeNDescription) + " "
                                            + (id + 1));
                // The category, the enable row and the value row all get the same Tag string.
                peCat.Property.Tag = "OK";

                EnableProp = pg.AppendManagedProperty(peCat, pg.NewId(),
                                            Localize.RM.GetString(IPAddressEnablingDescriptor.IPRangeNEnableDescription),
                                            typeof(string),
                                            isDisabled ? Localize.RM.GetString(GenericDescriptor.DisableM)
                                                       : Localize.RM.GetString(GenericDescriptor.EnableM),
                                            Localize.RM.GetString(IPAddressEnablingDescriptor.IPRangeNEnableComment));

                EnableProp.Property.Tag = "OK";

                EnableProp.Property.Feel = pg.GetRegisteredFeel("list");
                // Enable first, Disable second, the same order as GetIPAddressRangeEnableValues.
                EnableProp.Property.Value.ResetDisplayedValues(new string[] {
                                   Localize.RM.GetString(GenericDescriptor.EnableM),
                                   Localize.RM.GetString(GenericDescriptor.DisableM) });
                // Each pass adds one id to IdEnabling and one to IdIpAddresses. When both lists
                // start empty, the entries at position k belong to range k + 1.
                pg.IdEnabling.Add(EnableProp.Property.Id);
                
                IPProp = pg.AppendManagedProperty(peCat, pg.NewId(),
                                           Localize.RM.GetString(IPAddressEnablingDescriptor.IPRangeNValueDescription),
                                           typeof(string), ipAddrEbl.IpList[id],
                                           Localize.RM.GetString(IPAddressEnablingDescriptor.IPRangeNValueComment));

                IPProp.Property.Tag = "OK";
                pg.IdIpAddresses.Add(IPProp.Property.Id);

                IPProp.Property.Feel = pg.GetRegisteredFeel("button");

                // A disabled value row is still created and its id recorded, so the two id lists
                // stay the same length.
                if (isDisabled)
                    pg.EnableProperty(IPProp, false);
            }
        }

        /// <summary>
        /// Only rows whose id is in IdEnabling get values; other ids return without touching e.
        /// </summary>
        public static void PopulateValue(PGIPAddressEnabling pg, VisualHint.SmartPropertyGrid.DisplayedValuesNeededEventArgs e)
        {
            string[] displayedValues = null;
            if (pg.IdEnabling.Contains(e.PropertyEnum.Property.Id))
            {
                displayedValues = GetIPAddressRangeEnableValues();
            }
            else
                return;

            e.DisplayedValues = displayedValues;
        }

        public static string[] GetIPAddressRangeEnableValues()
        {
            return new string[] {
                                    Localize.RM.GetString(GenericDescriptor.EnableM),
                                    Localize.RM.GetString(GenericDescriptor.DisableM) };
        }
    }
}
