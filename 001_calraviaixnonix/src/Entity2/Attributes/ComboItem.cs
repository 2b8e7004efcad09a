/*
 * Text and value pair, fixed at construction, used as one entry of a combo list such as those held
 * by DoubleComboAtt.
 */
using System;

namespace calravia.ixnonix.Entity2.Attributes
{
    public class ComboItem
    {
        string itext;
        string ivalue;

        public String Text { get { return itext; } }
        public String Value { get { return ivalue; } }

        public ComboItem(String text, String value)
        {
            itext = text;
            ivalue = value;
        }
    }
}
