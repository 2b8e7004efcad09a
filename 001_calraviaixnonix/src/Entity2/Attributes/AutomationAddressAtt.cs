/*
 * Extends WizardAAtt with two settable values: the kind of automation address, starting as
 * undefined, and a Multiple flag that starts false; the constructor just passes its arguments to
 * the base.
 */
using CalraVia.Core;
using Janus.Windows.GridEX;
using System.Windows.Forms;

namespace calravia.ixnonix.Entity2.Attributes
{
    class AutomationAddressAtt : WizardAAtt
    {
        /// <summary>
        /// Undefined is -1, outside the 0–2 range of the real kinds.
        /// </summary>
        public enum AddressType
        {
            undefined = -1,
            scenario = 0,
            actuator = 1,
            groupOfActuators =2
        }

        private AddressType _addressType = AddressType.undefined;
        internal AddressType AutomationAddressType
        {
            get { return _addressType; }
            set { _addressType = value; }
        }

        private bool _multiple;
        public bool Multiple
        {
            get { return _multiple; }
            set { _multiple = value; }
        }
      
        public AutomationAddressAtt(string confTag, int guiObjCid)
            : base(confTag, guiObjCid)
        {
        }
    }
}
