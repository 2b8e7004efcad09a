/*
 * Converts the GenericCallCito setting between its Model.GenericCallCito value, cast to int, and
 * the shared GenericDescriptor DisableM or EnableM display text. Unrecognised input in either
 * direction lands on DISABLE, so the two methods agree on the fallback and an unknown value
 * round-trips as disabled.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Converter
{
    class DerivatoCitoGenericCallConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return false;
        }

        /// <summary>
        /// Reports only int as a destination, although ConvertTo produces its result only when
        /// asked for string.
        /// </summary>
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
                // Text is compared ordinally and case-sensitively against texts fetched on each
                // call. DisableM is checked first, so it wins if both keys ever produce the same
                // text.
                if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.GenericDescriptor.DisableM)))
                    return (int)Model.GenericCallCito.DISABLE;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.GenericDescriptor.EnableM)))
                    return (int)Model.GenericCallCito.ENABLE;
            }
          // Reached by non-string input and by text that matches neither key.
          return (int)calravia.TiPABX.LogicalParameter.Model.GenericCallCito.DISABLE;
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (value is int && destinationType == typeof(string))
            {
                int intValue = (int)value;
                if (intValue == (int)Model.GenericCallCito.DISABLE)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.GenericDescriptor.DisableM);
                else if (intValue == (int)Model.GenericCallCito.ENABLE)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.GenericDescriptor.EnableM);
            }
            // Any int other than the two enum values, any other value type, and any destination
            // other than string all show the DisableM text.
            return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.GenericDescriptor.DisableM);
        }

    }
}
