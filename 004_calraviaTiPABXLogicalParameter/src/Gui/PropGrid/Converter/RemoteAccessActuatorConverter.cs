/*
 * Shows a remote-access actuator value as the description that AutomationAddressUtility produces,
 * while text entered in the grid is passed back unchanged.
 */
using System;
using System.ComponentModel;
using CalraVia.GUI.Plugins.AutomationAddress;
using calravia.TiPABX.LogicalParameter.Gui;
namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Converter
{
	class RemoteAccessActuatorConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
				return true;
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
            // Returns the value exactly as given, with no parsing or checking, so the edited text
            // itself is stored.
            return value;
		}

 

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{

            // Null and whitespace-only values display as empty without constructing the utility.
            if (value == null || value.ToString().Trim().Equals(string.Empty))
                return string.Empty;

            System.Collections.ArrayList values = new System.Collections.ArrayList();
            
            // A new utility is built on every call from GenericUtility's Lang, TextID and
            // LogLevel. Convert.ToInt32 throws if LogLevel cannot be converted to an integer.
            AutomationAddressUtility automationUtil = new AutomationAddressUtility(GenericUtility.Lang, GenericUtility.TextID,
                                                        Convert.ToInt32(GenericUtility.LogLevel), AddressType.STANDARD_ADDRESS, true, false);
            // SetValues receives a one-element list that holds the raw value. destinationType is
            // never checked, so the description string is returned for any destination.
            values.Add(value);    
            automationUtil.SetValues(values);
            return automationUtil.GetDescription();
		}
	}
}
