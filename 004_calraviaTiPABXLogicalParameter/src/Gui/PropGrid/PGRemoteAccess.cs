/*
 * Edits a RemoteAccess model in a property grid. IdEnabling holds ids of yes/no enabling
 * properties and IdRemoteAccessProperty holds ids of the properties they control; both start empty
 * and nothing here fills them, so that is left to other code such as PGRemoteAccessBuilder.
 * Changing an enabling property enables or disables its paired property and clears that property's
 * value. A property button click opens an actuator address picker seeded with the model's
 * RemoteAccessActuator, and on Ok stores the first returned address as the property value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Builder;
using VisualHint.SmartPropertyGrid;
using calravia.TiPABX.LogicalParameter.Internationalization;
using CalraVia.GUI.Plugins.AutomationAddress;
using CalraVia.GUI.Plugins.Common;
using System.Collections;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    class PGRemoteAccess : BTPropertyGrid
    {
        private calravia.TiPABX.LogicalParameter.Model.RemoteAccess _remoteAccess;
        public calravia.TiPABX.LogicalParameter.Model.RemoteAccess remoteAccess
        {
            get { return _remoteAccess; }
            set { _remoteAccess = value; }
        }

        private int _idRemoteAccessChannel;
        public int IdRemoteAccessChannel
        {
            get { return _idRemoteAccessChannel; }
            set { _idRemoteAccessChannel = value; }
        }

        private int _idRemoteAccessActuator;
        public int IdRemoteAccessActuator
        {
            get { return _idRemoteAccessActuator; }
            set { _idRemoteAccessActuator = value; }
        }

        /// <summary>
        /// Ids of the enable/disable properties; SetImages gives each of them the yes/no image
        /// list.
        /// </summary>
        private List<int> _idEnabling;
        public List<int> IdEnabling
        {
            get{            
                return _idEnabling;
            }
            set
            {
                _idEnabling = value;
            }
        }

        /// <summary>
        /// Ids of the controlled properties, indexed by the changed id's position in the sorted
        /// IdEnabling list.
        /// </summary>
        private List<int> _idRemoteAccessProperty;
        public List<int> IdRemoteAccessProperty
        {
            get
            {
                return _idRemoteAccessProperty;
            }
            set
            {
                _idRemoteAccessProperty = value;
            }
        }

        public PGRemoteAccess(string key, calravia.TiPABX.LogicalParameter.Model.RemoteAccess pRemoteAccess)
            : base(key)
        {
            remoteAccess = pRemoteAccess;
            // Both lists must exist before Initialize and SetImages, which run next.
            IdRemoteAccessProperty = new List<int>();
            IdEnabling = new List<int>();
            Initialize();
            ResetTag();
            SetImages();
        }

        private void Initialize()
        {
            PGRemoteAccessBuilder.Build(this, remoteAccess);
        }

        public override void SetImages()
        {
            foreach (int item in IdEnabling){
                PGUtil.SetImgList(this, item, imgListYesNo);
            }
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Only enabling properties are handled here; any other change goes straight to the
            // base handler.
            if (IdEnabling.Contains(e.PropertyEnum.Property.Id))
            {
                IdEnabling.Sort();
                // Sorts IdEnabling in place and uses the changed id's position as the index: for
                // ids {12, 5}, sorting gives {5, 12}, a change to 12 gives index 1, and so
                // IdRemoteAccessProperty[1] is used.
                PropertyEnumerator prop = FindProperty(IdRemoteAccessProperty[IdEnabling.BinarySearch(e.PropertyEnum.Property.Id)]);
                // Enabled only when the displayed text equals the localized EnableM string; any
                // other value disables.
                bool propEnabling = e.PropertyEnum.Property.Value.DisplayString.Equals(Internationalization.Localize.RM.GetString(GenericDescriptor.EnableM));
                EnableProperty(prop, propEnabling);
                // The controlled value is cleared on both enabling and disabling.
                prop.Property.Value.SetValue(string.Empty);
            }

            base.OnPropertyChanged(e);
        }

        protected override void OnPropertyButtonClicked(PropertyButtonClickedEventArgs e)
        {

            // The picker is set up for actuator addresses with language, text id and log level
            // taken from GenericUtility.
            AutomationAddressUtility aaU = new AutomationAddressUtility(GenericUtility.Lang, GenericUtility.TextID, Convert.ToInt32(GenericUtility.LogLevel), AddressType.Actuators, true, false);
            GenericUtility.ThemeParser.ApplyTheme(this);
            ArrayList addresses = new ArrayList();
            // The model's current actuator is passed as the only initial entry.
            addresses.Add(remoteAccess.RemoteAccessActuator);
            aaU.SetValues(addresses);
            aaU.Show();

            // The response is read after Show returns; only Ok writes the first returned value as
            // a string and marks the grid modified.
            if (aaU.GetResponse() == Response.Ok)
            {
                e.PropertyEnum.Property.Value.SetValue(aaU.GetValues()[0].ToString());
                SetModified();
            }

            base.OnPropertyButtonClicked(e);
        }

    }
}
