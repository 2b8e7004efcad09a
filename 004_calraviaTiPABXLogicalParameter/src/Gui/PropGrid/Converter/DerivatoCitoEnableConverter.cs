/*
 * Converts the Cito-enable setting of a Derivato between its Model.CitoEnable value, carried as an
 * int, and one of four display texts from the DerivatoDescriptor keys CitoEnBoth, CitoEnFirst,
 * CitoEnSecond and CitoEnNone. Both directions fall back to CITO_BOTH, so unknown input on either
 * side reads as that choice.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Converter
{
	class DerivatoCitoEnableConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
				return true;
			return false;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(int))
				return true;
			return false;
		}

		/// <summary>
		/// Text is compared ordinally and case-sensitively against a fresh GetString result in each
		/// branch, and the first key whose text matches wins.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is string)
			{
				string valueString = (string)value;
				if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.DerivatoDescriptor.CitoEnBoth)))
					return (int)Model.CitoEnable.CITO_BOTH;
				else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.DerivatoDescriptor.CitoEnFirst)))
					return (int)Model.CitoEnable.CITO_FIRST;
				else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.DerivatoDescriptor.CitoEnSecond)))
					return (int)Model.CitoEnable.CITO_SECOND;
				else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.DerivatoDescriptor.CitoEnNone)))
					return (int)Model.CitoEnable.CITO_NONE;
			}
			// Non-string values and unmatched text both become CITO_BOTH, so a bad entry selects
			// that option instead of raising an error.
			return (int)calravia.TiPABX.LogicalParameter.Model.CitoEnable.CITO_BOTH;
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			// This cast requires context to be null or a SmartPropertyGrid
			// PropertyTypeDescriptorContext. Any other context type throws InvalidCastException
			// before any conversion happens.
			VisualHint.SmartPropertyGrid.PropertyTypeDescriptorContext tcontext = (VisualHint.SmartPropertyGrid.PropertyTypeDescriptorContext)context;
			if (value is int && destinationType == typeof(string))
			{
				int intValue = (int)value;
				if (intValue == (int)Model.CitoEnable.CITO_BOTH)
					return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.DerivatoDescriptor.CitoEnBoth);
				else if (intValue == (int)Model.CitoEnable.CITO_FIRST)
					return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.DerivatoDescriptor.CitoEnFirst);
				else if (intValue == (int)Model.CitoEnable.CITO_SECOND)
					return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.DerivatoDescriptor.CitoEnSecond);
				else if (intValue == (int)Model.CitoEnable.CITO_NONE)
					return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.DerivatoDescriptor.CitoEnNone);

			}
			// Integers outside the four enum values, non-int values and non-string destinations
			// all display the CitoEnBoth text, which matches the ConvertFrom default.
			return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.DerivatoDescriptor.CitoEnBoth);
		}

	}
}
