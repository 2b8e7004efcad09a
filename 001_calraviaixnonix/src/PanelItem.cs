using System;
using calravia.ixnonix.Entity2;
using System.Windows.Forms;

namespace calravia.ixnonix
{
   /// <summary>
    /// Rappresenta un PanelEx cui è associato un item di stile
    /// </summary>
    public class PanelItem : PanelEx
    {
        /// <summary>
        /// Numero di sessione
        /// </summary>
        protected int itemId;
        /// <summary>
        /// Numero dell'istanza
        /// </summary>
        protected int itemCid;
        /// <summary>
        /// Item di stile associato
        /// </summary>
        protected Item item;

        /// <summary>
        /// Ottiene il Numero di sessione
        /// </summary>
        public int ItemId
        {
            get { return this.itemId; }
        }
        /// <summary>
        /// Ottiene il Numero di istanza
        /// </summary>
        public int ItemCid
        {
            get { return this.itemCid; }
        }
        /// <summary>
        /// Ottiene l'item di stile associato
        /// </summary>
        public Item ItemObj
        {
            get { return this.item; }
        }

        /// <summary>
        /// The parameterless constructor leaves item null and both numbers at zero.
        /// </summary>
        public PanelItem()
        {
 
        }
        /// <summary>
        /// Crea la classe partendo da un <paramref name="item"/> di stile
        /// </summary>
        public PanelItem(Item item)
        {
            this.itemCid = item.Cid;
            this.itemId = item.Id;
            this.item = item;
        }

        /// <summary>
        /// Child tiles feed their presses here, so the whole tile reports one left single press,
        /// whichever child was pressed.
        /// </summary>
        public void MouseDownEventHandler(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                this.OnMouseDown(e);
            }
        }

        /// <summary>
        /// A double click on any child is reported as a double click on the tile.
        /// </summary>
        public void DoubleClickEventHandler(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }
        
    }
}
