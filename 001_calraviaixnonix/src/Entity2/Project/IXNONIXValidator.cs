/*
 * Validates a value typed into a SmartPropertyGrid cell against the rules of one attribute
 * definition, returning false with a localized Message at the first hard failure. Check runs its
 * rules in a fixed order: not null, mandatory or blank, the attribute's own regular expression,
 * the global custom character expressions, the unique constraint, and last the
 * not-equal-to-default rule. The custom character rule never rejects a value. It only stores a
 * warning tag on the grid property and may show a tooltip. The project Property passed in supplies
 * the session id for the unique check and the linked grid row used for the tooltip.
 */
using System;
using System.Text;
using VisualHint.SmartPropertyGrid;
using System.Windows.Forms;
using CalraVia.GUI.CommonComponents.Grids.PropertyGrids;
using calravia.ixnonix.Utility;
using calravia.ixnonix.Entity2.Attributes;
using System.Text.RegularExpressions;
using calravia.ixnonix.Config;
using calravia.ixnonix.PropertyGrids;

namespace calravia.ixnonix.Entity2.Project
{
    /// <summary>
    /// Message, set on each failing path, is inherited from PropertyValidatorBase and holds the
    /// text shown to the user.
    /// </summary>
    class IXNONIXValidator : PropertyValidatorBase
    {
        calravia.ixnonix.Entity2.Attributes.Attribute _att;
        Property _attInst;
        VisualHint.SmartPropertyGrid.Property _spgProp;
        VisualHint.SmartPropertyGrid.PropertyGrid _propGrid;

        String _regexp = string.Empty;

        public IXNONIXValidator(VisualHint.SmartPropertyGrid.PropertyGrid propGrid, calravia.ixnonix.Entity2.Attributes.Attribute att, Property attInst, VisualHint.SmartPropertyGrid.Property spgProp)
        {
            _att = att;
            _attInst = attInst;
            _spgProp = spgProp;
            // The pattern string is copied here once, so a later reassignment of att.RegExp does
            // not reach an existing validator.
            _regexp = att.RegExp;
            _propGrid = propGrid;
        }

        /// <summary>
        /// The modify argument is not read. Only the value and the captured attribute state decide
        /// the result.
        /// </summary>
        public override bool Check(object value, bool modify)
        {
            // Added check for the null value
            if(value == null)
            {
                // Return result
                Message = GenericUtility.GetString("err.notNullConstraintViolated");
                return false;
            }

            // verifico se e' OK per la mandatory
            if (value.ToString().Trim().Equals("") && !_att.Mandatory)
            {
                // A blank optional value passes at once and skips every later rule, including
                // regex, uniqueness and not-equal-to-default. For example, "   " on a
                // non-mandatory attribute returns true.
                return true;
            }
            else if (value.ToString().Trim().Equals("") && _att.Mandatory)
            {
                // Whitespace-only input counts as empty because of the Trim, so "  " fails a
                // mandatory attribute just like "".
                Message = GenericUtility.GetString("err.mandatoryConstraintViolated");
                IXNONIXHelper.logger.Log("[TextValidator][CheckMandatory] KO ");
                return false;
            }

            // validazione delle regular expression
            if (_att.RegExpValidation)
            {
                IXNONIXHelper.logger.Log("[TextValidator][Check] value={0}, regexp={1}", value, _regexp);
                if (value == null)
                {
                    IXNONIXHelper.logger.Log("[TextValidator][Check] value=null!");
                    return false;
                }

                // IsMatch succeeds if the pattern matches anywhere in the text unless the pattern
                // itself is anchored. For example, "[0-9]" accepts "a1", while "^[0-9]+$" rejects
                // it.
                Regex reg = new Regex(_regexp);
                // if not match regexp return result
                if (!reg.IsMatch(value.ToString()))
                {
                    // set error message
                    String err = calravia.ixnonix.Entity2.Attributes.Attribute.DefaultRegExpErrMsg;
                    // A non-blank RegExpErrMsg on the attribute replaces the default message key.
                    // Either key is then resolved through GetString.
                    if (!_att.RegExpErrMsg.Trim().Equals(""))
                        err = _att.RegExpErrMsg;

                    Message = GenericUtility.GetString(err);
                    IXNONIXHelper.logger.Log("[TextValidator][Check] regexp ko");
                    return false;
                }

                IXNONIXHelper.logger.Log("[TextValidator][Check] regexp ok");
            }

            // validazione delle Custom Regular Expression
            _spgProp.Tag = PropertyStatusTags.OK;
            // The tag is reset to OK before this check so that a warning left by an earlier edit
            // is cleared when the new value has no invalid characters.
            if( IXNONIXHelper.CustomRegExps != null && IXNONIXHelper.CustomRegExps.Count > 0)
            {
                string firstInvalidChar = string.Empty;
                if(CalraVia.Core.Utils.BTUtil.DoRegExpValidation(value.ToString(), IXNONIXHelper.CustomRegExps, out firstInvalidChar))
                {
                    // Ok all valid chars
                }
                else
                {
                    // at least one not valid char found, set warning message
                    string strMsg = GenericUtility.GetString("err.foundInvalidChars", firstInvalidChar);

                    // The tag ends up with WARNING status and the message naming the first invalid
                    // character, and Check carries on to the remaining rules.
                    BTPropertyTag spgTag = new BTPropertyTag(PropertyStatusTags.OK);
                    spgTag.PrpStatus = PropertyStatusTags.WARNING;
                    spgTag.Message = strMsg;
                    _spgProp.Tag = spgTag;

                    // The tooltip needs both an active in-place editor to anchor to and the linked
                    // grid row of the property. Otherwise only the tag records the warning.
                    if(_propGrid.InPlaceControl != null)
                        if (_attInst.LinkedSPGPrp != null)
                            BTPropertyGrid.ShowTooltip(spgTag.Message, null, _propGrid.InPlaceControl, _attInst.LinkedSPGPrp, BTPropertyGrid.MessageLevel.warning);

                    // even when we have an error we signal as a warning
                }
            }

            // validazione del unique constrain
            if (_att.IsUnique)
            {
                // The property's session id, passed as a string, lets the validator tell this
                // property apart from others that share the same constraint.
                if (!UniqueConstraintValidator.Instance.CheckUnique(_att.UniqueConstraint, _attInst.SessionId.ToString(), value.ToString()))
                {
                    Message = GenericUtility.GetString("err.uniqueConstraintViolated");
                    IXNONIXHelper.logger.Log("[TextValidator][CheckUnique] KO ");
                    return false;
                }
                else
                {
                    IXNONIXHelper.logger.Log("[TextValidator][CheckUnique] OK ");
                }
            }

            // validazione not equal to default (e.g. for Menu text)
            if (value != null && _att.NotEqualToDefault && value.ToString().Trim().Equals(IXNONIXConfig.GetDefaultValue(_att.DefValue)))
            {
                // set error message
                Message = GenericUtility.GetString("err.notEqualToDefaultConstraintViolated");
                return false;
            }
            
            // The not-equal-to-default rule above compares the trimmed value with the configured
            // default for DefValue using exact, case-sensitive string equality.
            return true;
        }
    }
}
