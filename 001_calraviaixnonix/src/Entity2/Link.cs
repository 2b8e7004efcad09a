using System.Drawing;
using calravia.ixnonix.DataStructure;

namespace calravia.ixnonix.Entity2
{
    /// <summary>
    /// This class represents the shape and the property of the GUIObject Link.
    /// It contains LBox that is all the graphic property of each cell in the
    /// Link's grid.
    /// </summary>
    public class Link : Item
    {
        /// <summary>
        /// Stored as a short, so the int constructor narrows the id it is given.
        /// </summary>
        private short pageLinkId;

        // gridSkeleton + Link cells graphics
        private calravia.ixnonix.DataStructure.Structure<LBox> lGrid;
        
        /// <summary>
        /// number of the subpage to link with this link
        /// </summary>
        public short PageLinkId
        {
            get { return pageLinkId; }
        }
        
        /// <summary>
        /// Gets the grid of the link's cells.
        /// </summary>
        public Structure<LBox> LGrid
        {
            get { return lGrid; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Link"/>
        /// This constructor will initialize only the identification properties of the object.
        /// The graphic representation will be initialize separately by the user.
        /// </summary>
        /// <param name="cid">The cid.</param>
        /// <param name="id">The id.</param>
        /// <param name="pageLinkId">The linked subpage.</param>
        public Link(int cid, int id, int pageLinkId)
            : base(cid, id, ItemType.Link)
        {
            // The cast truncates values outside the short range with no error, for example 40000
            // becomes -25536.
            this.pageLinkId = (short)pageLinkId;
            // The grid starts empty; the cells are filled in later by the caller, not by this
            // constructor.
            lGrid = new Structure<LBox>();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Link"/> class.
        /// </summary>
        /// <param name="cid">The cid.</param>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="desc">The desc.</param>
        /// <param name="pageLinkId">The linked subpage.</param>
        /// <param name="toolboxImg">The toolbox img.</param>
        public Link(int cid, int id, string name, string desc, short pageLinkId, Image toolboxImg)
            : base(cid, id, ItemType.Link, name, desc, toolboxImg)
        {
            this.pageLinkId = pageLinkId;
            lGrid = new Structure<LBox>();
        }

    }
}
