using System;
using System.Collections;
using VisualHint.SmartPropertyGrid;

using CalraVia.GUI.Plugins.IPAddress;
using CalraVia.GUI.Plugins.Common;
using CalraVia.GUI.Plugins.AutomationAddress;

using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Converter;
using calravia.TiPABX.LogicalParameter.Model;

using static calravia.TiPABX.LogicalParameter.Internationalization.Localize;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Property grid for the Ethernet settings; the Id properties are set by the builder so the
    /// grid can find each field by id.
    /// </summary>
    class PGEthernet : BTPropertyGrid
    {        
        private Ethernet ethernet = null;

        public int IdAddressType
        {
            get;
            set;
        }

        public int IdIPAddress
        {
            get;
            set;
        }

        public int IdSubnetMask
        {
            get;
            set;
        }

        public int IdRouterIP
        {
            get;
            set;
        }

        public int IdPrimaryDNS
        {
            get;
            set;
        }

        public int IdSecondaryDNS
        {
            get;
            set;
        }

        /// <summary>
        /// Initialize must run before ResetTag and SetImages, since those act on the properties the
        /// builder adds.
        /// </summary>
        public PGEthernet(string key, Ethernet e) : base(key)
		{  
			ethernet = e;
            Initialize();
			ResetTag();
			SetImages();
		}

        /// <summary>
        /// Inizializzazione delle proprietà della PG
        /// </summary>
        private void Initialize()
		{
            PGEthernetBuilder.Build(this, ethernet);
		}
       
        /// <summary>
        /// Visualizzazione della finestra per la selezione di un valori di IPaddress relativo alla propS
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyButtonClicked(PropertyButtonClickedEventArgs e)
        {
            // The picker is created in mask mode only for the subnet mask field; every other IP
            // field opens it as a plain address.
            int idIPAddress = e.PropertyEnum.Property.Id;
            int isMask = (idIPAddress == IdSubnetMask) ? 1 : 0;
            // The last argument is the address the picker starts from.
            IPAddressUtility ipaddress = new IPAddressUtility(GenericUtility.Lang, GenericUtility.TextID, Convert.ToInt32(GenericUtility.LogLevel), isMask, "192.168.1.1");

            // The theme must be set on the plugin base before the picker is shown so it uses the
            // tool's look.
            CalraVia.GUI.Plugins.Common.PluginManagerBase.ThemeParser = GenericUtility.ThemeParser;
            ArrayList list = new ArrayList();
            // The current display string is passed as the single value so the picker opens on the
            // field's present address.
            list.Add(e.PropertyEnum.Property.Value.DisplayString);
            ((CalraVia.GUI.Plugins.Common.PluginManagerBase)ipaddress).SetValues(list);

            ((CalraVia.GUI.Plugins.Common.PluginManagerBase)ipaddress).Show();

            // Only an Ok answer writes the first returned value back and marks the grid modified;
            // a cancelled picker leaves the field as it was.
            if (((CalraVia.GUI.Plugins.Common.PluginManagerBase)ipaddress).GetResponse() == Response.Ok)
            {
                e.PropertyEnum.Property.Value.SetValue(((CalraVia.GUI.Plugins.Common.PluginManagerBase)ipaddress).GetValues()[0].ToString());
                SetModified();
            }
            
            base.OnPropertyButtonClicked(e);
        }

        /// <summary>
        /// Scenevea di eventi su variazioni di vlaori delle propS
        /// all'interno della PG
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Gestione caso PropAddressType modificata
            if (IdAddressType == e.PropertyEnum.Property.Id)
            {
                // The base handler runs first here, so it runs twice for an address type change.
                base.OnPropertyChanged(e);
                // The type is compared by its localized text: index0 of the address type list is
                // DHCP; the match depends on the current language resource.
                bool flagDHCP = e.PropertyEnum.Property.Value.DisplayString.Equals(RM.GetString(EthernetDescriptor.addressType_list_index0));
                PropertyEnumerator prop = FindProperty(IdIPAddress);
                // With DHCP the five address fields are disabled; the static type enables them.
                EnableProperty(prop, (!flagDHCP));
                prop = FindProperty(IdSubnetMask);
                EnableProperty(prop, (!flagDHCP));
                prop = FindProperty(IdRouterIP);
                EnableProperty(prop, (!flagDHCP));
                prop = FindProperty(IdPrimaryDNS);
                EnableProperty(prop, (!flagDHCP));
                prop = FindProperty(IdSecondaryDNS);
                EnableProperty(prop, (!flagDHCP));
            }
            base.OnPropertyChanged(e);
        } 
    }
}
