/*
 * Translates a clock time-zone setting in both directions between its stored integer code and the
 * text shown in the property grid. ConvertFrom compares the chosen text against 25 texts, each
 * fetched from Internationalization.Localize.RM.GetString under a ClockDescriptor list key from
 * index0 to index24, and returns the code paired with the matching key. ConvertTo walks the same
 * keys in the same order to get from a code back to its text. The two methods share no state, so
 * each key must be paired with the same code in both chains or values will not round-trip.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel.Design;


namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid.Converter
{
    /// <summary>
    /// Has no fields and keeps no state between calls, so every conversion fetches the texts it
    /// compares again.
    /// </summary>
    class ClockTimeZoneConverter : TypeConverter
    {
        /// <summary>
        /// Reports that only string input can be converted. ConvertFrom does not check this answer:
        /// it accepts any object and returns 0 for anything that is not a string.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return false;
        }

        /// <summary>
        /// Answers true only for int destinations, although ConvertTo below produces text only when
        /// the destination is string; ConvertTo never consults this answer.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(int))
                return true;
            return false;
        }

        /// <summary>
        /// Maps display text to a code. Key indexes 0 to 11 give 112 minus the index, so index3
        /// yields 109 and index11 yields 101. Indexes 12 to 24 give the index minus 12, so index12
        /// yields 0 and index24 yields 12. No key maps to a code from 13 to 100.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // A value that is not a string skips the whole chain and reaches the final return of
            // 0.
            if (value is string)
            {
                string valueString = (string)value;
                // Each branch calls GetString again, so text that matches index24 costs 25
                // lookups. string.Equals compares ordinally and case-sensitively, so text that
                // differs only in case or surrounding spaces matches nothing. If two keys ever
                // produce the same text, the earlier index wins.
                if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index0)))
                    return 112;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index1)))
                    return 111;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index2)))
                    return 110;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index3)))
                    return 109;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index4)))
                    return 108;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index5)))
                    return 107;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index6)))
                    return 106;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index7)))
                    return 105;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index8)))
                    return 104;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index9)))
                    return 103;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index10)))
                    return 102;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index11)))
                    return 101;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index12)))
                    return 0;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index13)))
                    return 1;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index14)))
                    return 2;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index15)))
                    return 3;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index16)))
                    return 4;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index17)))
                    return 5;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index18)))
                    return 6;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index19)))
                    return 7;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index20)))
                    return 8;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index21)))
                    return 9;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index22)))
                    return 10;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index23)))
                    return 11;
                else if (valueString.Equals(Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index24)))
                    return 12;
                
            }
            // Unmatched text and any non-string input yield 0, the same code as index12. An
            // unknown text is therefore stored as that zone instead of being rejected, and
            // displaying it again shows the index12 text.
            return 0;
        }


        /// <summary>
        /// Code-to-text direction, the exact inverse of the ConvertFrom chain: for example, 109
        /// gives the index3 text and 5 gives the index17 text. Only the 25 codes 101 to 112 and 0
        /// to 12 have a text.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Both conditions must hold. A non-int value, or an int requested as any type other
            // than string, goes straight to the empty-string result without any lookup.
            if (value is int && destinationType == typeof(string))
            {
                int intValue = (int)value;
                // Codes are tested in the same key order as in ConvertFrom. Each code appears only
                // once, so the order changes how many comparisons run but not the result.
                if (intValue == 112)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index0);
                else if (intValue == 111)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index1);
                else if (intValue == 110)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index2);
                else if (intValue == 109)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index3);
                else if (intValue == 108)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index4);
                else if (intValue == 107)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index5);
                else if (intValue == 106)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index6);
                else if (intValue == 105)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index7);
                else if (intValue == 104)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index8);
                else if (intValue == 103)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index9);
                else if (intValue == 102)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index10);
                else if (intValue == 101)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index11);
                else if (intValue == 0)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index12);
                else if (intValue == 1)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index13);
                else if (intValue == 2)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index14);
                else if (intValue == 3)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index15);
                else if (intValue == 4)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index16);
                else if (intValue == 5)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index17);
                else if (intValue == 6)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index18);
                else if (intValue == 7)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index19);
                else if (intValue == 8)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index20);
                else if (intValue == 9)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index21);
                else if (intValue == 10)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index22);
                else if (intValue == 11)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index23);
                else if (intValue == 12)
                    return Internationalization.Localize.RM.GetString(Gui.PropGrid.Descriptor.ClockDescriptor.clockTimeZone_list_index24);
            }
            // A code outside the 25 listed, such as 13 or 100, shows as an empty cell instead of
            // throwing. Writing that cell's text back through ConvertFrom cannot restore the
            // original code, because ConvertFrom only returns codes from the two listed ranges.
            return string.Empty; 
        }
        
    }
}
