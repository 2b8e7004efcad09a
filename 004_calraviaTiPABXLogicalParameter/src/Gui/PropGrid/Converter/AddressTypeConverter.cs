namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Converter
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using calravia.TiPABX.LogicalParameter.Internationalization;
	using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

	/// <summary>
	/// Ethernet.AddressType: 1 (DHCP) is the first label of the list, 0 (static address) the
	/// second, the order PGEthernet reads.
	/// </summary>
	internal class AddressTypeConverter : TypeConverter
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
			if (value is string && ((string)value).Equals(Localize.RM.GetString(EthernetDescriptor.addressType_list_index1)))
				return 0;
			return 1;
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (value is int && (int)value != 1)
				return Localize.RM.GetString(EthernetDescriptor.addressType_list_index1);
			return Localize.RM.GetString(EthernetDescriptor.addressType_list_index0);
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
			return new StandardValuesCollection(new int[] { 1, 0 });
		}
	}
}
