namespace calravia.ixnonix.Entity2
{
    /// <summary>
    /// Pairs an item type with the least and most times it may appear on a page, and says whether
    /// it shows in the toolbar.
    /// </summary>
    public class PageItem 
    {
        private Item item;
        private bool showInToolBar = true;
        private short min;
        /// <summary>
        /// Gets or sets the min.
        /// </summary>
        /// <value>The min.</value>
        public short Min
        {
            get { return min; }
            set { min = value; }
        }
        
        private short max;
        /// <summary>
        /// Gets or sets the max.
        /// </summary>
        /// <value>The max.</value>
        public short Max
        {
            get { return max; }
            set { max = value; }
        }
        

        /// <summary>
        /// Determines whether [is show in tool bar].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is show in tool bar]; otherwise, <c>false</c>.
        /// </returns>
        public bool ShowInToolBar
        {
            get { return showInToolBar; }
            set { showInToolBar = value; }
        }

        /// <summary>
        /// Gets the p item.
        /// </summary>
        /// <value>The p item.</value>
        public Item PItem
        {
            get { return item; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:PageItem"/> class.
        /// </summary>
        public PageItem(Item item) { this.item = item; }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:PageItem"/> class.
        /// </summary>
        public PageItem(Item item, short min, short max) 
        { 
            this.item = item;
            this.min = min;
            this.max = max;
            this.showInToolBar = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:PageItem"/> class.
        /// </summary>
        public PageItem(Item item, short min, short max, bool showInToolBar)
        {
            this.item = item;
            this.min = min;
            this.max = max;
            this.showInToolBar = showInToolBar;
        }


    }
}
