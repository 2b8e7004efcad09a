/*
 * Builds the Ethernet settings grid: one root category captioned with the Ethernet description,
 * then five rows bound to the Ethernet object's properties. Each row gets a fresh id, which is
 * also stored in a matching id property on the grid. When the Ethernet reports DHCP, the address,
 * mask, router and both DNS rows are still added but disabled. PopulateValue later supplies the
 * address type drop-down strings and recognises that row by pg.IdAddressType.
 */
using System;
using System.Text;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Model;
using calravia.TiPABX.LogicalParameter.Internationalization;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder
{
    class PGEthernetBuilder
    {
        /// <summary>
        /// A null grid makes the call a no-op. The category's name and comment are registered under
        /// its id before any row is added.
        /// </summary>
        public static void Build(PGEthernet pg, Ethernet e)
        {
            if (pg == null)
                return;

            PropertyEnumerator peCat = null; //category
            
            peCat = pg.AppendRootCategory(pg.NewId(), e.Description);

            pg.PropList.Add(peCat);
            pg.AddPrpNameLabel(peCat.Property.Id, EthernetDescriptor.Description);
            pg.AddPrpCommentLabel(peCat.Property.Id, EthernetDescriptor.Comment);

            AddProperties(pg, e, peCat);
        }

        /// <summary>
        /// Rows are added in on-screen order. Each one is created, given its feel, added to
        /// pg.PropList and labelled before the next is started.
        /// </summary>
        private static void AddProperties(PGEthernet pg, Ethernet e, PropertyEnumerator rootEnum)
        {
            PropertyEnumerator peProp = null;

            //Type
            peProp = pg.AppendProperty(rootEnum, pg.IdAddressType = pg.NewId(), "$addressType",
                e, "AddressType", "$addressType");
            // The address type row gets the list feel but no displayed values here. Its choices
            // come only from PopulateValue.
            peProp.Property.Feel = pg.GetRegisteredFeel("list");
            pg.PropList.Add(peProp);
            pg.AddPrpNameLabel(peProp.Property.Id, EthernetDescriptor.AddressTypeDescription);
            pg.AddPrpCommentLabel(peProp.Property.Id, EthernetDescriptor.AddressTypeComment);

            //IPAddress
            peProp = pg.AppendProperty(rootEnum, pg.IdIPAddress = pg.NewId(), "$ipAddress",
                e, "IpAddress", "$ipAddress");
            // The IP address, subnet mask, router and both DNS rows use the button feel.
            peProp.Property.Feel = pg.GetRegisteredFeel("button");
            pg.PropList.Add(peProp);
            pg.AddPrpNameLabel(peProp.Property.Id, EthernetDescriptor.IPAddressDescription);
            pg.AddPrpCommentLabel(peProp.Property.Id, EthernetDescriptor.IPAddressComment);

            // The row is disabled rather than left out, so it stays visible with its bound value
            // while DHCP is set. The same check repeats after each of the next three rows.
            if(e.IsDHCP())
                pg.EnableProperty(peProp, false);
            
            //SubnetMask
            peProp = pg.AppendProperty(rootEnum, pg.IdSubnetMask = pg.NewId(), "$subNetmask",
                e, "SubNetmask", "$subNetmask");
            peProp.Property.Feel = pg.GetRegisteredFeel("button");
            pg.PropList.Add(peProp);
            pg.AddPrpNameLabel(peProp.Property.Id, EthernetDescriptor.SubnetMaskDescription);
            pg.AddPrpCommentLabel(peProp.Property.Id, EthernetDescriptor.SubnetMaskComment);

            if (e.IsDHCP())
                pg.EnableProperty(peProp, false);

            //RouterIP
            peProp = pg.AppendProperty(rootEnum, pg.IdRouterIP = pg.NewId(), "$ipRouter",
                e, "IpRouter", "$ipRouter");
            peProp.Property.Feel = pg.GetRegisteredFeel("button");
            pg.PropList.Add(peProp);
            pg.AddPrpNameLabel(peProp.Property.Id, EthernetDescriptor.IPRouterDescription);
            pg.AddPrpCommentLabel(peProp.Property.Id, EthernetDescriptor.IPRouterComment);

            if (e.IsDHCP())
                pg.EnableProperty(peProp, false);

            //PrimaryDNS
            peProp = pg.AppendProperty(rootEnum, pg.IdPrimaryDNS = pg.NewId(), "$primaryDNS",
                e, "PrimaryDNS", "$primaryDNS");
            peProp.Property.Feel = pg.GetRegisteredFeel("button");
            pg.PropList.Add(peProp);
            pg.AddPrpNameLabel(peProp.Property.Id, EthernetDescriptor.PrimaryDNSDescription);
            pg.AddPrpCommentLabel(peProp.Property.Id, EthernetDescriptor.PrimaryDNSComment);

            if (e.IsDHCP())
                pg.EnableProperty(peProp, false);

            //SecondayDNS
            peProp = pg.AppendProperty(rootEnum, pg.IdSecondaryDNS = pg.NewId(), "$secondaryDNS",
                e, "SecondaryDNS", "$secondaryDNS");
            peProp.Property.Feel = pg.GetRegisteredFeel("button");
            pg.PropList.Add(peProp);
            pg.AddPrpNameLabel(peProp.Property.Id, EthernetDescriptor.SecondaryDNSDescription);
            pg.AddPrpCommentLabel(peProp.Property.Id, EthernetDescriptor.SecondaryDNSComment);

            if (e.IsDHCP())
                pg.EnableProperty(peProp, false);

        }

        /// <summary>
        /// Here e is the event arguments, not an Ethernet. Only the address type row gets values;
        /// any other id returns and leaves e.DisplayedValues as it was.
        /// </summary>
        public static void PopulateValue(PGEthernet pg, VisualHint.SmartPropertyGrid.DisplayedValuesNeededEventArgs e)
        {
            string[] displayedValues = null;
            if (pg.IdAddressType == e.PropertyEnum.Property.Id)
            {
                displayedValues = GetAddressTypeValues();
            }
            else
                return;

            e.DisplayedValues = displayedValues;
        }

        /// <summary>
        /// Two localized labels, index 0 then index 1, so each list position matches its key name.
        /// </summary>
        public static string[] GetAddressTypeValues()
        {
            return new string[] {
                   Localize.RM.GetString(EthernetDescriptor.addressType_list_index0),
                   Localize.RM.GetString(EthernetDescriptor.addressType_list_index1) };
        }
    }
}
