/*
 * Uses the same two-text mapping for Model.CitoService: the GenericDescriptor DisableM and EnableM
 * texts stand for DISABLE and ENABLE, carried as int. Because the display texts are shared, the
 * grid shows the same two choices as for GenericCallCito; only the enum the result is cast from
 * differs.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Converter
{
	class DerivatoCitoServiceConverter : TypeConverter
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
		/// Non-string input and unmatched text become DISABLE. DisableM is tested first, so it
		/// takes precedence if the two texts ever coincide.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is string)
			{
				string valueString = (string)value;
				if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.GenericDescriptor.DisableM)))
					return (int)Model.CitoService.DISABLE;
				else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.GenericDescriptor.EnableM)))
					return (int)Model.CitoService.ENABLE;
			}
			return (int)calravia.TiPABX.LogicalParameter.Model.CitoService.DISABLE;
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (value is int && destinationType == typeof(string))
			{
				int intValue = (int)value;
				if (intValue == (int)Model.CitoService.DISABLE)
					return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.GenericDescriptor.DisableM);
				else if (intValue == (int)Model.CitoService.ENABLE)
					return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.GenericDescriptor.EnableM);
			}
			// Unknown ints, non-int values and non-string destinations all display DisableM, the
			// same fallback that ConvertFrom uses.
			return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.GenericDescriptor.DisableM);
		}

	}
}
