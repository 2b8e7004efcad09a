using System;
using System.Text;
using calravia.ixnonix.Utility;
using calravia.ixnonix.DataStructure;

namespace calravia.ixnonix.Entity2.Project
{
    /// <summary>
    /// This class represents any item instance in a user's solution.Inherits from GUIObjectInst.
    /// </summary>
    public class ItemInst : GUIObjectInst
    {
        /// <summary>
        /// -1 on the link and the coordinates means unset; ToXML leaves out the fields that are
        /// still -1.
        /// </summary>
        private int _linkedPageID = -1;
        private int _row=-1;
        private int _col=-1;
        private PageInst _parentPage;

        /// <summary>
        /// Gets or sets the Id of the page linked by this item
        /// </summary>
        /// <value>The linked page ID.</value>
        public int LinkedPageID
        {
            get { return this._linkedPageID; }
            set { this._linkedPageID = value; }
        }

        /// <summary>
        /// Gets or sets the row.
        /// </summary>
        /// <value>The row.</value>
        public int Row
        {
            get { return this._row; }
            set { this._row = value; }
        }

        /// <summary>
        /// Gets or sets the col.
        /// </summary>
        /// <value>The col.</value>
        public int Col
        {
            get { return this._col; }
            set { this._col = value; }
        }

        /// <summary>
        /// Parent page
        /// </summary>
        /// <value>The parent page.</value>
        public PageInst ParentPage
        {
            get { return _parentPage; }
            set { _parentPage = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ItemInst"/> class.
        /// </summary>
        public ItemInst()
        {
            // Used only for the empty placeholder, with no object and no properties.
            this.guiObj = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemInst"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        public ItemInst(Item item, bool getNewId)
        {
            if (getNewId)
            {
                // When getNewId is false the session id stays 0 and is not reserved.
                this.sessionId = TicketManager.GetNewID();
            }
            this.guiObj = item;

            this.Id = item.Id;
            this.Cid = item.Cid;

            CreatePropertiesList(item);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemInst"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        public ItemInst(Item item, int id)
        {
            // Going through the setter reserves the given id with the ticket manager.
            this.SessionId = id;

            this.guiObj = item;

            this.Id = item.Id;
            this.Cid = item.Cid;

            // Id and Cid are copied before the properties are built, because the properties are
            // built from the same item.
            CreatePropertiesList(item);
        }

        #region Overridden MS Methods

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // The placeholder has no GUIObj, and Descr would throw on it, so it gets fixed text
            // instead.
            if (this is NullGUIObjectInst)
            {
                return "Empty Element";
            }

            return string.Format("{0}", this.Descr);
        }
        #endregion

        #region XML Grid serialization

        /// <summary>
        /// Gets the XML string for this object
        /// </summary>
        /// <param name="indent">The indentation String.</param>
        /// <returns>A string</returns>
        public string ToXML(int indent)
        {
            return this.ToXML(indent, false, null);
        }


        /// <summary>
        /// Gets the XML string for this object, optionally with its square in the grid
        /// </summary>
        /// <param name="indent"></param>
        /// <param name="writeCoord"></param>
        /// <param name="ProjectGridItems"></param>
        /// <returns></returns>
        public string ToXML(int indent, bool writeCoord, Structure<ItemInst> ProjectGridItems)
        {
            string s = string.Empty;

            for (int i = 1; i <= indent; i++)
            {
                s += " ";
            }

            StringBuilder sb = new StringBuilder();

                sb.AppendLine(s + "<item>");

                // The square is written only when both coordinates are set and a grid is given,
                // since it is worked out from them.
                if (writeCoord)
                {
                    if (this.Row >= 0 && this.Col >= 0 && ProjectGridItems != null)
                    {
                        // re-added the square attribute, because the Analyzer thinks that there are items outside the page but really
                        // the only thing that it has to do is to get the item's square regardless of the coords.
                        sb.AppendLine(s + "  <square>" + GenericUtility.GetSquareFromCoord(this.Row, this.Col, ProjectGridItems) + "</square>");
                    }
                }

                sb.AppendLine(s + "  <id>" + this.GUIObj.Id + "</id>");

                sb.AppendLine(s + "  <cid>" + this.GUIObj.Cid + "</cid>");

                sb.AppendLine(s + "  <itemID>" + this.SessionId + "</itemID>");

                if (this.LinkedPageID != -1)
                {
                    sb.AppendLine(s + "  <lnk_pageID>" + this.LinkedPageID + "</lnk_pageID>");
                }


                // <property> colled in 1 lines
                sb.Append(PropertiesListToXML(indent+2));

                sb.AppendLine(s + "</item>");

            string retval = sb.ToString();

            return retval;
        }
        #endregion
    }
}
