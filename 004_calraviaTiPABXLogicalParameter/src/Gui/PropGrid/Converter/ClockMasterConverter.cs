namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Converter
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using calravia.TiPABX.LogicalParameter.Internationalization;
	using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

	/// <summary>
	/// Clock.Master: 0 (not master) and any value above 0 (master) shown as the two clock-mode
	/// labels.
	/// </summary>
	internal class ClockMasterConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(string);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string && ((string)value).Equals(Localize.RM.GetString(ClockDescriptor.clockMode_list_index1)))
				return 1;
			return 0;
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (value is int && (int)value > 0)
				return Localize.RM.GetString(ClockDescriptor.clockMode_list_index1);
			return Localize.RM.GetString(ClockDescriptor.clockMode_list_index0);
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(new int[] { 0, 1 });
		}
	}
}
