/*
 * Validates a property grid value as an area code. A null or blank value passes. Any other value
 * is trimmed and must be numeric and at most six characters long, or a localized "incorrect code"
 * message is set and false is returned.
 */
using System;
using System.Text;
using CalraVia.Core.Validation;
using VisualHint.SmartPropertyGrid;
using static calravia.TiPABX.LogicalParameter.Internationalization.Localize;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Validator
{
    class BTPropertyValidatorAreaCode : PropertyValidatorBase
    {
        public override bool Check(object value, bool modify)
        {
            if (value == null)
                return true;

            string spk_addr = (string)value;
            spk_addr = spk_addr.Trim();

            if (spk_addr.Equals(string.Empty))
                return true;

            if (!CheckAreaCode(spk_addr))
            {
                Message = RM.GetString(BlocksDescriptor.Supplier_Error_Code_Incorrect);
                return false;
            }

            return true;
        }

        private bool CheckAreaCode(string areaCode)
        {
            // Text the shared numeric check rejects fails, and so does any length over six:
            // "123456" passes, but "1234567" fails.
            if (!CalraVia.Core.Validation.Validator.CheckIfNumeric(areaCode) || areaCode.Length > 6)
                return false;

            return true;
        }


    }
}
