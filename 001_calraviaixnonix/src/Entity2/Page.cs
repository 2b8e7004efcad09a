using System.Collections.Generic;
using System.Drawing;
using calravia.ixnonix.DataStructure;
using calravia.ixnonix.Utility;
using System.Windows.Forms;

namespace calravia.ixnonix.Entity2
{
    /// <summary>
    /// This class represents the property of the GUIObject Page.
    /// It contains PBox that is a class representing all the graphic property of
    /// a cell in the Page's grid.
    /// </summary>
    public class Page : GUIObject
    {
        private InsertMode _mode;               // Insert mode for Page Items
        /// <summary>
        /// -1 stands for a page with no handler assigned.
        /// </summary>
        private int _hid = -1;
        private int _containers;                // number of slot for containers ( = No. Cols)
        private int _maxItemsAllowed;           // maximum number of allowed items
        private int _minItemsAllowed;           // minimum number of allowed items

        // gridSkeleton + Link cells graphics
        private Structure<PBox> pGrid;
        
        // this property is used to save the rules insert on this page
        // if not to lose every time there is a rebuild of the page
        List<PageItem> admissibleItems;

        private List<int> _defaultItemsCid = new List<int>();

        /// <summary>
        /// Gets and sets the Handler ID
        /// </summary>
        public int Hid
        {
            get { return this._hid; }
            set { this._hid = value; }
        }

        /// <summary>
        /// mode for items insertion
        /// </summary>
        public Page.InsertMode Mode
        {
            get { return this._mode; }
            set { this._mode = value; }
        }

        /// <summary>
        /// maximum allowed number of containers
        /// </summary>
        public int Containers
        {
            get { return this._containers; }
            set { this._containers = value; }
        }

        /// <summary>
        /// maximum number of items allowed in the page
        /// </summary>
        public int MaxItemsAllowed
        {
            get { return this._maxItemsAllowed; }
            set { this._maxItemsAllowed = value; }
        }

        /// <summary>
        /// minimum number of items allowed in the page
        /// </summary>
        public int MinItemsAllowed
        {
            get { return this._minItemsAllowed; }
            set { this._minItemsAllowed = value; }
        }

        /// <summary>
        /// Gets the p grid.
        /// </summary>
        /// <value>The p grid.</value>
        public Structure<PBox> PGrid
        {
            get { return pGrid; }
        }
        
        /// <summary>
        /// Gets the admissible items.
        /// </summary>
        /// <value>The admissible items.</value>
        public List<PageItem> AdmissibleItems
        {
            get { return admissibleItems; }
        }

        /// <summary>
        /// Gets the width.
        /// </summary>
        /// <value>The width.</value>
        public int Width
        {
            // Width and Heigth come from the grid, so they reflect whatever cells have been placed
            // in it.
            get { return this.pGrid.Width; }
        }
        
        /// <summary>
        /// Gets the heigth.
        /// </summary>
        /// <value>The heigth.</value>
        public int Heigth
        {
            get { return this.pGrid.Heigth; }
        }

        public string BackgroundImage
        {
            get;
            set;
        }

        public ImageLayout BackgroundImageLayout
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Page"/>
        /// This constructor will initialize only the identification properties of the object.
        /// The graphic representation will be initialize separately by the user.
        /// </summary>
        /// <param name="cid">The cid.</param>
        /// <param name="id">The id.</param>
        public Page(int cid, int id)
            : base(cid, id, ItemType.Page)
        {
            this.pGrid = new Structure<PBox>();
            this.admissibleItems = new List<PageItem>();
            this.BackgroundImage = null;
            this.BackgroundImageLayout = ImageLayout.None;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Page"/> class.
        /// </summary>
        /// <param name="cid">The cid.</param>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="descr">The descr.</param>
        /// <param name="toolboxImg">The toolbox img.</param>
        public Page(int cid, int id, string name, string descr, Image toolboxImg)
            : base(cid, id, ItemType.Page, name, descr, toolboxImg)
        {
            this.pGrid = new Structure<PBox>();
            this.admissibleItems = new List<PageItem>();
            this.BackgroundImage = null;
            this.BackgroundImageLayout = ImageLayout.None;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Page"/> class.
        /// </summary>
        /// <param name="cid">The cid.</param>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="descr">The descr.</param>
        /// <param name="toolboxImg">The toolbox img.</param>
        /// <param name="backgroundImage">The background image.</param>
        /// <param name="backgroundImageLayout">The background image layout.</param>
        public Page(int cid, int id, string name, string descr, Image toolboxImg, string backgroundImage, ImageLayout backgroundImageLayout)
            : base(cid, id, ItemType.Page, name, descr, toolboxImg)
        {
            this.pGrid = new Structure<PBox>();
            this.admissibleItems = new List<PageItem>();
            this.BackgroundImage = backgroundImage;
            this.BackgroundImageLayout = backgroundImageLayout;
        }

        /// <summary>
        /// Adds the admissible item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="min">The min.</param>
        /// <param name="max">The max.</param>
        public void AddAdmissibleItem(Item item, short min, short max)
        {
            // Nothing checks for duplicates; when a cid is added twice, the lookups below use only
            // the first entry.
            this.admissibleItems.Add(new PageItem(item, min, max));
        }

        /// <summary>
        /// check the ability of the page to ave a particular item droop on itself
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        internal bool IsAdmissible(int cid)
        {
            // A linear scan matching on cid; the first matching rule wins.
            foreach (PageItem item in this.admissibleItems)
            {
                if (item.PItem.Cid == cid)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the minimum number of occurrences of an item in the page, -1 if not admissible
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        internal int GetMinOccurrences(int cid)
        {
            foreach (PageItem item in this.admissibleItems)
            {
                if (item.PItem.Cid == cid)
                {
                    // A min of 0 is a real answer and differs from -1, which means the item is not
                    // admissible.
                    return item.Min;
                }
            }
            // -1 marks a cid with no rule on this page, so callers must test for it before using
            // the value as a count.
            return -1;
        }

        /// <summary>
        /// Gets the maximum number of occurrences of an item in the page, -1 if not admissible
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        internal int GetMaxOccurrences(int cid)
        {
            foreach (PageItem item in this.admissibleItems)
            {
                if (item.PItem.Cid == cid)
                {
                    return item.Max;
                }
            }
            return -1;
        }

        /// <summary>
        /// Gets the default items cid.
        /// </summary>
        /// <value>The default items cids.</value>
        public List<int> DefaultItemsCids
        {
            get { return _defaultItemsCid; }
        }

        /// <summary>
        /// Adds the default items cid.
        /// </summary>
        /// <param name="id">The id.</param>
        public void AddDefaultItemsCid(int id)
        {
            // Duplicates are allowed; Remove below drops one occurrence at a time.
            this._defaultItemsCid.Add(id);
        }
        /// <summary>
        /// Removes the default items cid.
        /// </summary>
        /// <param name="id">The id.</param>
        public void RemoveDefaultItemsCid(int id)
        {
            // List.Remove deletes only the first match and does nothing when the id is absent.
            this._defaultItemsCid.Remove(id);
        }

        public enum InsertMode { free, sequential };
    }
}
