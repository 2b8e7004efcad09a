using System;
using calravia.ixnonix.Utility;
using calravia.ixnonix.DataStructure;

namespace calravia.ixnonix.Entity2.Attributes
{
    /// <summary>
    /// Numeric combo Attribute (the default value is set to the min index, 0 by default)
    /// </summary>
    internal class NumericComboAtt : TextualComboAtt
    {
        private int min;

        /// <summary>
        /// Gets the min index
        /// </summary>
        public int Min
        {
            get { return min; }
        }

        private int max;
        /// <summary>
        /// Gets the max index
        /// </summary>
        public int Max
        {
            get { return max; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericComboAtt"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="min">The min.</param>
        /// <param name="max">The max.</param>
        /// <param name="guiObjCid">The gui obj cid.</param>
        public NumericComboAtt(string name, int min, int max, int guiObjCid)
            : base(name, guiObjCid)
        {
            this.min = min;
            this.max = max;
        }
        
        /// <summary>
        /// Set attribute and shared value to default
        /// </summary>
        public override void Build()
        {
            // If min is greater than max the list stays empty, but the default is still set to
            // min.
            for (int i = min; i <= max; i++)
            {
                // Items are appended to the list built so far, so calling Build twice repeats
                // every entry.
                listItem.Add(new ComboItem(i.ToString(), i.ToString()));
            }
            this.DefValue = min.ToString();
        }
    }
}
