/*
 * Converts the generic-call setting between a Model.GenericCallImpl value, carried as int, and one
 * of three DerivatoDescriptor texts: GenCallImm, GenCallAft5 and GenCallNever. The two directions
 * use different fallbacks, so unknown input does not round-trip to a single value.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Converter
{
	class DerivatoGenericCallConverter : TypeConverter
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

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is string)
			{
				string valueString = (string)value;
				// Each branch fetches its text again and compares ordinally. The first match in
				// the order GenCallImm, GenCallAft5, GenCallNever wins.
				if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.DerivatoDescriptor.GenCallImm)))
					return (int)Model.GenericCallImpl.CALL_STANDARD_IMMEDIATELY;
				else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.DerivatoDescriptor.GenCallAft5)))
					return (int)Model.GenericCallImpl.CALL_STANDARD_AFTER_5_SECONDS;
				else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.DerivatoDescriptor.GenCallNever)))
					return (int)Model.GenericCallImpl.NO_CALL;
			}
			// Non-string values and unmatched text map to NO_CALL, whose display text is
			// GenCallNever.
			return (int)Model.GenericCallImpl.NO_CALL;
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (value is int && destinationType == typeof(string))
			{
				int intValue = (int)value;
				// This chain tests CALL_STANDARD_AFTER_5_SECONDS before CALL_STANDARD_IMMEDIATELY.
				// While the enum values are distinct, that order does not change the result.
				if (intValue == (int)Model.GenericCallImpl.CALL_STANDARD_AFTER_5_SECONDS)
					return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.DerivatoDescriptor.GenCallAft5);
				else if (intValue == (int)Model.GenericCallImpl.CALL_STANDARD_IMMEDIATELY)
					return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.DerivatoDescriptor.GenCallImm);
				else if (intValue == (int)Model.GenericCallImpl.NO_CALL)
					return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.DerivatoDescriptor.GenCallNever);

			}
			// Unknown ints, non-int values and non-string destinations display GenCallImm, whereas
			// the ConvertFrom fallback is NO_CALL. Writing this text back stores
			// CALL_STANDARD_IMMEDIATELY, not the original number.
			return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.DerivatoDescriptor.GenCallImm);
		}

	}
}
