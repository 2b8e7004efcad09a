/*
 * Holds clock settings and writes them as three indented XML elements: the time zone index, the
 * master selection (shown through its type converter) and the frequence. The time zone index
 * selects a row of a fixed lookup table, whose second column is written as fuso. The index itself
 * is written as fuso_txt. The master element is written from Master and Frequence together.
 */
using System;
using System.ComponentModel;
using System.Text;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Converter;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Model
{
    class Clock
    {   
        public string Description {
            get;
            set;
        }

        public int TimeZone
        {
            get;
            set;
        }

        [TypeConverter(typeof(ClockMasterConverter))]
        public int Master
        {
            get;
            set;
        }

        public int Frequence
        {
            get;
            set;
        }

        /// <summary>
        /// Only Description is set here. TimeZone, Master and Frequence stay 0, so a fresh clock
        /// writes fuso "112", fuso_txt "000" and master 0.
        /// </summary>
        public Clock()
        {
            Description = ClockDescriptor.Description;

        }

        public string ToXML(int indent)
        {
            // Each row's first column equals its row index, from 0 to 80, and only the second
            // column is read. Several indexes share one code, and the table is rebuilt on every
            // call.
            int[,] timeZones = {
                                   { 0, 112 }, {  1, 111 }, {  2, 110 }, {  3, 109 }, {  4, 108 },
                                   { 5, 108 }, {  6, 107 }, {  7, 107 }, {  8, 107 }, {  9, 106 },
                                   { 10, 106 }, { 11, 106 }, { 12, 106 }, { 13, 105 }, { 14, 105 },
                                   { 15, 105 }, { 16, 104 }, { 17, 104 }, { 18, 104 }, { 19, 104 },
                                   { 20, 104 }, { 21, 103 }, { 22, 103 }, { 23, 103 }, { 24, 103 },
                                   { 25, 103 }, { 26, 102 }, { 27, 101 }, { 28, 101 }, { 29, 0},
                                   { 30, 0}, { 31, 0}, { 32, 0}, { 33, 1}, { 34, 1}, { 35, 1},
                                   { 36, 1}, { 37, 1}, { 38, 2}, { 39, 2}, { 40, 2}, { 41, 2},
                                   { 42, 2}, { 43, 2}, { 44, 2}, { 45, 2}, { 46, 2}, { 47, 3},
                                   { 48, 3}, { 49, 3}, { 50, 3}, { 51, 3}, { 52, 4}, { 53, 4},
                                   { 54, 4}, { 55, 4}, { 56, 4}, { 57, 5}, { 58, 5}, { 59, 5},
                                   { 60, 6}, { 61, 6}, { 62, 7}, { 63, 7}, { 64, 8}, { 65, 8},
                                   { 66, 8}, { 67, 8}, { 68, 8}, { 69, 9}, { 70, 9}, { 71, 9},
                                   { 72, 10}, { 73, 10}, { 74, 10}, { 75, 10}, { 76, 10}, { 77, 11},
                                   { 78, 12}, { 79, 12}, { 80, 12}
                               };

            StringBuilder clockSb = new StringBuilder();
            // TimeZone picks the row directly, so a value outside 0 to 80 throws
            // IndexOutOfRangeException. For example, TimeZone 5 gives code 108, written "108", and
            // a code of 0 is padded to "000".
            clockSb.AppendLine(StrUt.Indent(indent + 2) + "<fuso>" + (timeZones[TimeZone, 1]).ToString("000") + "</fuso>");
            // Unlike fuso, fuso_txt writes the raw index zero-padded, so TimeZone 5 gives "005"
            // and TimeZone 33 gives "033".
            clockSb.AppendLine(StrUt.Indent(indent + 2) + "<fuso_txt>" + TimeZone.ToString("000") + "</fuso_txt>");
            // A Master of zero always writes 0; any other value writes Frequence in its place, or
            // Master itself while no frequence is set (a slave clock just switched to master).
            clockSb.AppendLine(StrUt.Indent(indent + 2) + "<master>" + ((Master == 0) ? 0 : (Frequence == 0) ? Master : Frequence) + "</master>");
            return clockSb.ToString();
        }
    }
}
