using System;
using System.Collections;
using System.Collections.Generic;
using VisualHint.SmartPropertyGrid;
using CalraVia.GUI.Plugins.IPAddress;
using CalraVia.GUI.Plugins.Common;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Model;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Grid of the ten enabled IP addresses. Its rows are not bound to the model, so each change
    /// is written to IpList here: position n of IdEnabling and IdIpAddresses is IpList[n].
    /// </summary>
    class PGIPAddressEnabling : BTPropertyGrid
    {
        private IPAddressEnabling ipAddressEnabling;

        public List<int> IdEnabling { get; set; }

        public List<int> IdIpAddresses { get; set; }

        public PGIPAddressEnabling(string key, IPAddressEnabling ipAddrEbl)
            : base(key)
        {
            this.ipAddressEnabling = ipAddrEbl;
            IdEnabling = new List<int>();
            IdIpAddresses = new List<int>();
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGIPAddressEnablingBuilder.Build(this, ipAddressEnabling);
        }

        /// <summary>
        /// Disabling a range clears its address; enabling it lets the address be chosen.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            int index = IdEnabling.IndexOf(e.PropertyEnum.Property.Id);
            if (index >= 0)
            {
                bool enabled = e.PropertyEnum.Property.Value.DisplayString.Equals(Internationalization.Localize.RM.GetString(GenericDescriptor.EnableM));
                PropertyEnumerator ipProp = FindProperty(IdIpAddresses[index]);
                EnableProperty(ipProp, enabled);
                if (!enabled)
                {
                    ipProp.Property.Value.SetValue(string.Empty);
                    ipAddressEnabling.IpList[index] = string.Empty;
                }
            }

            index = IdIpAddresses.IndexOf(e.PropertyEnum.Property.Id);
            if (index >= 0)
            {
                ipAddressEnabling.IpList[index] = e.PropertyEnum.Property.Value.GetValue().ToString();
            }

            SetModified();
            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// The address of a range is chosen with the IP address picker.
        /// </summary>
        protected override void OnPropertyButtonClicked(PropertyButtonClickedEventArgs e)
        {
            int index = IdIpAddresses.IndexOf(e.PropertyEnum.Property.Id);
            if (index >= 0)
            {
                IPAddressUtility ipaddress = new IPAddressUtility(GenericUtility.Lang, GenericUtility.TextID, Convert.ToInt32(GenericUtility.LogLevel), 0, "192.168.1.1");
                PluginManagerBase.ThemeParser = GenericUtility.ThemeParser;
                ArrayList list = new ArrayList();
                list.Add(e.PropertyEnum.Property.Value.DisplayString);
                ipaddress.SetValues(list);
                ipaddress.Show();

                if (ipaddress.GetResponse() == Response.Ok)
                {
                    string address = ipaddress.GetValues()[0].ToString();
                    e.PropertyEnum.Property.Value.SetValue(address);
                    ipAddressEnabling.IpList[index] = address;
                    SetModified();
                }
            }

            base.OnPropertyButtonClicked(e);
        }
    }
}
