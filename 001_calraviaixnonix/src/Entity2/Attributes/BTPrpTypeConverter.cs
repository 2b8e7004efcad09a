/*
 * Converts a property's stored value to the text shown in a property grid and back, choosing the
 * rule from the attribute returned by the GUIAttribute of the Property in context.Instance.
 * ConvertTo returns text boxes and run events as plain strings, maps a combo value to its item
 * text, and loads plugin attribute values into a plugin utility, whose GetDescription gives the
 * display text. ConvertFrom reverses only the combo mapping and passes every other value through.
 * GetStandardValuesSupported and GetStandardValues give combo attributes a drop-down of item
 * values, which the grid then shows through ConvertTo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using calravia.ixnonix.Entity2.Project;
using System.ComponentModel;
using calravia.ixnonix.Utility;
using System.Collections;
using CalraVia.GUI.Plugins.Common;
using CalraVia.GUI.Plugins.AutomationAddress;
using CalraVia.Core.Exceptions;
using CalraVia.GUI.Plugins.ScheduleScenario;
using CalraVia.GUI.Plugins.CondTime;
using CalraVia.GUI.Plugins.VCTAddress;


namespace calravia.ixnonix.Entity2.Attributes
{
    /// <summary>
    /// Grafic conversion for Attributes
    /// Alfabetic, Numeric, Alphanumeric, ComboBox and Event attributes corresponding to the BT Standard
    /// </summary>
    public class BTPrpTypeConverter : TypeConverter 
    {
        /// <summary>
        /// Accepts every source type, because ConvertFrom returns any value it cannot map
        /// unchanged.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        { 
            return true; 
        }
        
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // The context instance is expected to be a Property, since its attribute decides the
            // conversion.
            Property p = context.Instance as Property;
            calravia.ixnonix.Entity2.Attributes.Attribute att = p.GUIAttribute;
            object valObj = value;

            // Numeric combos are skipped because NumericComboAtt.Build gives each item the same
            // string as text and value, so the entered text already is the value.
            if ((att is TextualComboAtt) && !(att is NumericComboAtt))
            {

                TextualComboAtt combo = (TextualComboAtt)att;

                string textValue = value.ToString();

                foreach (ComboItem item in combo.ListItem)
                {
                    // Data-source items are compared by their raw Text, while other combos first
                    // resolve Text through GenericUtility.GetString, which matches what ConvertTo
                    // displays for them.
                    if (combo is ComboDataSource)
                    {
                        if (!item.Text.Equals(textValue))
                        {
                            continue;
                        }

                        valObj = item.Value;
                        break;
                    }
                    else
                    {
                        if (GenericUtility.GetString(item.Text).Equals(textValue))
                        {
                            valObj = item.Value;
                            break;
                        }

                    }
                }
            }           
            // If no item text matches, or the attribute is not a textual combo, the original value
            // is returned.
            return valObj;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return true;
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // A null value is shown as an empty string for text box, run event and combo
            // attributes.
            string valueToDisp = string.Empty ;

            if(value != null)
                    valueToDisp=value.ToString();

            Property p = context.Instance as Property;
            calravia.ixnonix.Entity2.Attributes.Attribute att = p.GUIAttribute;
            PluginsUtility pUtility=null;

            if (att is TextBoxAtt)
            {
                return valueToDisp;
            }
            if (att is RunEventAtt)
            {
                return valueToDisp;
            }
            if (att is TextualComboAtt)
            {
                // A numeric combo skips the lookup and shows value.ToString(), which equals its
                // item text.
                if (!(att is NumericComboAtt))
                {
                    TextualComboAtt combo = (TextualComboAtt)att;

                    foreach (ComboItem item in combo.ListItem)
                    {
                        // A null value matches no item and is shown as an empty string.
                        if (value != null && value.ToString().Equals(item.Value.ToString()))
                        {
                            // Data-source combos show item.Text as it is, and other combos show
                            // its resolved string, mirroring the comparison in ConvertFrom.
                            if (att is ComboDataSource)
                            {
                                valueToDisp = item.Text;
                            }
                            else
                            {
                                valueToDisp = GenericUtility.GetString(item.Text);
                            }
                            break;
                        }
                    }
                }
                return valueToDisp;
                
            }

            // The list carries a single value into the SetValues call of a plugin utility.
            ArrayList vals = new ArrayList();
            if (att is AutomationAddressAtt)
            {
                vals.Clear();

                AutomationAddressAtt automationAtt = att as AutomationAddressAtt;
                
                bool multiple = automationAtt.Multiple;
                pUtility = new AutomationAddressUtility(IXNONIXHelper.langCode, IXNONIXHelper.textID, IXNONIXHelper.logLevel, automationAtt.AutomationAddressType, true,multiple);
                // A multiple address value arrives as an XML string for SetXmlData, while a single
                // one is wrapped in the list for SetValues.
                if (multiple)
                {
                    (pUtility as PluginManagerBase).SetXmlData((string)value);
                }
                else
                {
                    vals.Add(value);
                    (pUtility as PluginManagerBase).SetValues(vals);
                }
            }
            else if (att is SchedScenAtt)
            {
                // A schedule scenario value is always passed as an XML string.
                pUtility = new ScheduleScenarioUtility(IXNONIXHelper.langCode,IXNONIXHelper.textID,IXNONIXHelper.logLevel);                
                (pUtility as PluginManagerBase).SetXmlData((string)value);                
            }
            else if (att is VCTAddressAtt)
            {
                vals.Clear();
                pUtility = new VCTAddressUtility(IXNONIXHelper.langCode, IXNONIXHelper.textID, IXNONIXHelper.logLevel);
                vals.Add(value);
                (pUtility as PluginManagerBase).SetValues(vals);
            }
            else if (att is CondTimeAtt)
            {
                vals.Clear();
                // Mode.Pretty is passed to the condition-time utility that produces the
                // description.
                pUtility = new CondTimeUtility(IXNONIXHelper.langCode, IXNONIXHelper.textID, IXNONIXHelper.logLevel,Mode.Pretty);
                vals.Add(value);
                (pUtility as PluginManagerBase).SetValues(vals);
            }
            else if (att is LanguageBoxAtt)
            {   
                // The value is appended to a fixed prefix to form a text key, so a value of 2
                // looks up "pabx.prop.lang.2".
                return GenericUtility.GetString("pabx.prop.lang." + value.ToString());
            }
            else
            {
                // Any other attribute type is reported as unsupported with error code 9014.
                throw new BTException(9014, string.Format("Attribute not supported: {0}", att.ToString()));
            }
            // Every plugin branch ends here, and the description the utility builds becomes the
            // displayed text.
            valueToDisp = (pUtility as PluginManagerBase).GetDescription();

            return valueToDisp;
            
            
        }

        
        
        /// <summary>
        /// Sees if the values are specified for that attribute or not (that's the case for a list)
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // With no instance there is no attribute to inspect, so no list is offered.
            if (context.Instance == null)
                return false;
            Property p = context.Instance as Property;

            calravia.ixnonix.Entity2.Attributes.Attribute att = p.GUIAttribute;

            // Only combo attributes get a drop-down list of standard values.
            if (att is ComboAttribute)
            {
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Sets the standard values list for combo attribute kind of attributes
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (context.Instance == null)
                return null;
            Property p = context.Instance as Property;
            calravia.ixnonix.Entity2.Attributes.Attribute att = p.GUIAttribute;
            
            List<object> valObj=new List<object>();
            
            // This cast relies on the grid calling this only after GetStandardValuesSupported
            // returned true, which happens only for a ComboAttribute.
            foreach (ComboItem item in (att as ComboAttribute).ListItem)
            {
                // The list holds item values, not texts, and ConvertTo turns each one into its
                // display text.
                valObj.Add(item.Value);
            }

            return new StandardValuesCollection(valObj.ToArray());
        }
    }
}
