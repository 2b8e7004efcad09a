/*
 * Validates the opening password entered in the property grid. A null value is accepted. A value
 * that is blank after trimming is rejected with its own localized message. Any other value must
 * pass the numeric and length check, or an "incorrect" message is set.
 */
using System;
using System.Text;
using VisualHint.SmartPropertyGrid;
using CalraVia.Core.Validation;
using static calravia.TiPABX.LogicalParameter.Internationalization.Localize;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Validator {
    class BTPropertyValidatorOpenPwd : PropertyValidatorBase {
        public override bool Check(object value, bool modify) {
            if (value == null) return true;

            string spk_addr = (string)value;
            // Trimming changes only this local copy used for checking, not the value handed in.
            spk_addr = spk_addr.Trim();

            if (spk_addr == string.Empty) {
                Message = RM.GetString(SetupDescriptor.Error_PwdOpen_EmptyValue);
                return false;
            }

            if (!CheckOpenPassword(spk_addr)) {
                Message = RM.GetString(SetupDescriptor.Error_PwdOpen_Incorrect);
                return false;
            }
            return true;
        }

        private bool CheckOpenPassword(string openPsw) {
            // Length must be five to nine inclusive: "1234" fails, while "12345" and "123456789"
            // pass.
            if (!CalraVia.Core.Validation.Validator.CheckIfNumeric(openPsw) || openPsw.Length < 5 || openPsw.Length > 9)
                return false;

            return true;
        }
    }
}
