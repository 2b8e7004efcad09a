/*
 * Converts a Model.IPAddress to and from dotted text of four integers. ConvertFrom splits the text
 * on dots and passes the first four parts to the IPAddress constructor, and ConvertTo joins Value0
 * to Value3 with dots.
 */
using System;
using System.ComponentModel;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Converter
{
    class IPAddressConverter : TypeConverter
    {

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                string valueString = (string)value;
                // An empty string throws FormatException at the first Convert.ToInt32, and fewer
                // than four parts, as in "1.2.3", throw IndexOutOfRangeException. Parts beyond the
                // fourth are ignored, so "10.0.0.1.9" gives 10, 0, 0, 1. No 0 to 255 range check
                // is made here.
                string[] values = valueString.Split('.');
                Model.IPAddress ip = new calravia.TiPABX.LogicalParameter.Model.IPAddress(Convert.ToInt32(values[0]), Convert.ToInt32(values[1]), Convert.ToInt32(values[2]), Convert.ToInt32(values[3]));
                return ip;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (value is Model.IPAddress && destinationType == typeof(string))
            {
                Model.IPAddress ip = (Model.IPAddress)value;
                // An address whose four parts are all -1 displays as an empty cell. ConvertFrom
                // cannot produce that value from empty text, since parsing empty text throws.
                if (ip.Value0 == -1 && ip.Value1 == -1 && ip.Value2 == -1 && ip.Value3 == -1)
                    return string.Empty;
                else
                return string.Format("{0}.{1}.{2}.{3}", ip.Value0, ip.Value1, ip.Value2, ip.Value3);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
