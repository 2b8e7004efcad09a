/*
 * Rejects property grid text whose trimmed length exceeds 50 characters and sets a localized
 * max-length message; null, empty and shorter text all pass.
 */
using System;
using System.Text;
using VisualHint.SmartPropertyGrid;
using CalraVia.Core.Validation;
using static calravia.TiPABX.LogicalParameter.Internationalization.Localize;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Validator {
    class BTPropertyValidatorOpenTxt : PropertyValidatorBase {
        public override bool Check(object value, bool modify) {
            if (value == null) return true;

            string txt = (string)value;
            txt = txt.Trim();
            // Exactly 50 characters still passes, and leading or trailing spaces don't count
            // toward the limit.
            if (txt.Length > 50)
            {
                Message = RM.GetString(OpenCommandsDescriptor.Error_TxtLength_MaxLength);
                return false;
            }

            return true;
        }
    }
}
