using System;

namespace calravia.TiPABX.LogicalParameter.Model
{
    /// <summary>
    /// A dotted four-part address; all four parts at -1 mean an unset address.
    /// </summary>
    public class IPAddress
    {
        public int Value0 { get; set; }
        public int Value1 { get; set; }
        public int Value2 { get; set; }
        public int Value3 { get; set; }

        public IPAddress()
            : this(-1, -1, -1, -1)
        {
        }

        public IPAddress(int value0, int value1, int value2, int value3)
        {
            Value0 = value0;
            Value1 = value1;
            Value2 = value2;
            Value3 = value3;
        }

        /// <summary>
        /// Reads "a.b.c.d". A text that is not four numbers from 0 to 255 throws FormatException
        /// when throwOnError is set, otherwise it leaves the address unset.
        /// </summary>
        public IPAddress(string address, bool throwOnError)
            : this()
        {
            string[] parts = address.Trim().Split('.');
            int[] values = new int[4];
            bool valid = parts.Length == 4;
            for (int i = 0; valid && i < 4; i++)
            {
                valid = int.TryParse(parts[i], out values[i]) && values[i] >= 0 && values[i] <= 255;
            }

            if (valid)
            {
                Value0 = values[0];
                Value1 = values[1];
                Value2 = values[2];
                Value3 = values[3];
            }
            else if (throwOnError)
            {
                throw new FormatException(address);
            }
        }

        /// <summary>
        /// "a.b.c.d", or an empty string for an unset address.
        /// </summary>
        public string GetFormattedValue()
        {
            if (Value0 == -1 && Value1 == -1 && Value2 == -1 && Value3 == -1)
                return string.Empty;
            return string.Format("{0}.{1}.{2}.{3}", Value0, Value1, Value2, Value3);
        }
    }
}
