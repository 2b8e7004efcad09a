/*
 * Panel for one Link, sized to its LGrid, whose cell panels GUIPanelCreator adds; it can update
 * one text cell by id.
 */
using calravia.ixnonix.Entity2;
using System.Windows.Forms;

namespace calravia.ixnonix
{
    internal class PanelLink : PanelItem
    {
        public Link Lnk
        {
            get
            {
                return (Link)this.item;
            }
        }

        public PanelLink(Link lk)
            : base(lk)
        {
            this.Width = lk.LGrid.Width;
            this.Height = lk.LGrid.Heigth;
        }

        internal string SetTextValue(string txtId, string value)
        {
            string ret = value;
            foreach (Control c in this.Controls)
            {
                // Only the first PanelLBoxText whose id equals the parsed txtId is updated; with
                // no match the value comes back unchanged.
                if (c is PanelLBoxText && (c as PanelLBoxText).GetTextId() == short.Parse(txtId))
                {
                    ret = (c as PanelLBoxText).SetText(ret, true);
                    break;
                }
            }

            return ret;
        }
    }
}
