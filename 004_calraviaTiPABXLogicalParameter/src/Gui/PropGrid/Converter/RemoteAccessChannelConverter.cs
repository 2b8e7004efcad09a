/*
 * Translates the remote-access channel setting between the integers 1 to 9 held in the property
 * and the localized labels shown for them. ConvertFrom and ConvertTo walk the same nine
 * RemoteAccessDescriptor.remoteAccessChannel_list_index keys in the same order, so label index0
 * pairs with 1 and index8 with 9. The two chains must be edited together or a round trip breaks.
 * GetStandardValues offers the same nine integers as the grid's choices, and ConvertTo can turn
 * each of them into a label.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using static calravia.TiPABX.LogicalParameter.Internationalization.Localize;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Converter
{
    /// <summary>
    /// Holds no state, and every conversion looks the labels up again with RM.GetString.
    /// </summary>
    internal class RemoteAccessChannelConverter : TypeConverter
    {
        /// <summary>
        /// Accepting strings routes text typed or picked in the grid to ConvertFrom; any other
        /// source type gets the base TypeConverter answer.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Adds int as a target to what the base converter allows, although ConvertTo only produces
        /// labels when the requested type is string.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(int))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Compares the incoming text with each label in turn using case-sensitive string.Equals
        /// and returns the 1-based position of the first match; for example, text equal to the
        /// index2 label yields 3.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                string stringValue = (string)value;

                if (stringValue.Equals(RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index0)))
                {
                    return 1;
                }

                if (stringValue.Equals(RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index1)))
                {
                    return 2;
                }

                if (stringValue.Equals(RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index2)))
                {
                    return 3;
                }

                if (stringValue.Equals(RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index3)))
                {
                    return 4;
                }

                if (stringValue.Equals(RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index4)))
                {
                    return 5;
                }

                if (stringValue.Equals(RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index5)))
                {
                    return 6;
                }

                if (stringValue.Equals(RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index6)))
                {
                    return 7;
                }

                if (stringValue.Equals(RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index7)))
                {
                    return 8;
                }

                if (stringValue.Equals(RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index8)))
                {
                    return 9;
                }
            }

            // A non-string value, null, or text that matches none of the nine labels ends here as
            // 0, which lies outside the 1 to 9 range that the matches produce.
            return 0;
        }

        /// <summary>
        /// Only an int value asked for as a string is mapped: 1 gives the index0 label and 9 the
        /// index8 label, so each key's position is the value minus one.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value is int && destinationType == typeof(string))
            {
                int intValue = (int)value;

                if (intValue.Equals(1))
                {
                    return RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index0);
                }

                if (intValue.Equals(2))
                {
                    return RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index1);
                }

                if (intValue.Equals(3))
                {
                    return RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index2);
                }

                if (intValue.Equals(4))
                {
                    return RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index3);
                }

                if (intValue.Equals(5))
                {
                    return RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index4);
                }

                if (intValue.Equals(6))
                {
                    return RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index5);
                }

                if (intValue.Equals(7))
                {
                    return RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index6);
                }

                if (intValue.Equals(8))
                {
                    return RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index7);
                }

                if (intValue.Equals(9))
                {
                    return RM.GetString(RemoteAccessDescriptor.remoteAccessChannel_list_index8);
                }
            }

            // Integers outside 1 to 9, non-int values and other target types all give an empty
            // string rather than an exception.
            return string.Empty;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Listed in the same order as the label keys, so the choices appear as index0 through
            // index8 once ConvertTo turns each number into text.
            int[] standardRemoteAccessChannelEnabled = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
            return new TypeConverter.StandardValuesCollection(standardRemoteAccessChannelEnabled);
        }

    }
}
