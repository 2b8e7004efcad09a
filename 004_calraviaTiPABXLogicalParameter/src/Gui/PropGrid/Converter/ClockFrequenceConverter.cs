/*
 * Converts between the localized entries of the ClockDescriptor clockFrequence list and the
 * integers stored for them. ConvertFrom matches a string against five resource strings and returns
 * 600, 1800, 3600, 21600 or 86400. ConvertTo maps exactly those integers back to the same strings.
 * Anything unrecognised becomes 0 in one direction and an empty string in the other, and 0 itself
 * converts back to an empty string.
 */
namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Converter
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using calravia.TiPABX.LogicalParameter.Internationalization;
	using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;


	/// <summary>
	/// Summary description for ClockFrequenceConverter.
	/// </summary>
	internal class ClockFrequenceConverter: TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if(sourceType == typeof(string))
				return true;
			
			return false;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if(destinationType == typeof(int))
				return true; 

			return false;
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// The comparison is exact and case-sensitive against the current localized text. For
			// example, the index0 string gives 10 * 60 = 600 and the index4 string gives 24 * 60 *
			// 60 = 86400.
			if(value is string)
			{
				string to_string = (string)value;

				if(to_string.Equals(Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index0)))
					return 10 * 60;
				else if(to_string.Equals(Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index1)))
					return 30 * 60;
				else if(to_string.Equals(Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index2)))
					return 1 * 60 * 60;
				else if(to_string.Equals(Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index3)))
					return 6 * 60 * 60;
				else if(to_string.Equals(Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index4)))
					return 24 * 60 * 60; 
			}
			// Non-string input, or text matching none of the five entries, yields 0.
			return 0;
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (value is int && destinationType == typeof(string))
			{
				int to_int = (int) value;

				// Handles only int values requested as string; 0 stands for no entry and shows
				// blank.
				if(to_int == 0)
					return string.Empty;
				else if(to_int == 600)
					return Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index0);
				else if(to_int == 1800)
					return Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index1);
				else if(to_int == 3600)
					return Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index2);
				else if(to_int == 21600)
					return Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index3);
				else if(to_int == 86400)
					return Localize.RM.GetString(ClockDescriptor.clockFrequence_list_index4);
			}
			// Any other integer, such as 900, and any other value or destination type, gives an
			// empty string.
			return string.Empty;
		}
	}
}
