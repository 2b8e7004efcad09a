/*
 * Maps a plain int flag to the GenericDescriptor display texts: 0 to DisableM and 1 to EnableM,
 * with any other input falling back to 0 or to the DisableM text. No enum is involved; the stored
 * values are the literal ints 0 and 1.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Converter
{
    class EnableDisableIntConverter : TypeConverter
    {
        #region TypeConverter Members

        /// <summary>
        /// Accepts every source type; ConvertFrom turns anything that is not a matching string into
        /// 0.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return true;
        }

        /// <summary>
        /// Accepts every destination type, yet ConvertTo returns a string whatever destination is
        /// requested.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return true;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                string valueString = (string)value;
                if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.GenericDescriptor.DisableM)))
                    return 0;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.GenericDescriptor.EnableM)))
                    return 1;
            }
            // Reached by non-string values and by unmatched text, so null also converts to 0.
            return 0;
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (value is int && destinationType == typeof(string))
            {
                int intValue = (int)value;
                if (intValue == 0)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.GenericDescriptor.DisableM);
                else if (intValue == 1)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.GenericDescriptor.EnableM);
            }
            // Values such as 2 or -1, non-int values and any destination other than string all
            // produce the DisableM text, so the grid never shows a bare number here.
            return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.GenericDescriptor.DisableM);
        }

        #endregion
    }
}
