/*
 * Turns model objects into WinForms panels: a Page or PageInst becomes a PanelPage, and a Command
 * or Link becomes a PanelCommand or PanelLink with one child panel per grid cell. Both item kinds
 * walk their grid row by row, place each cell at a running x,y offset, and wire the cell's
 * MouseDown and DoubleClick to the item panel's handlers, so a click anywhere in the item is
 * raised by the item panel itself. Cell types are chosen by runtime type checks; a cell of unknown
 * type yields no panel but still advances the x offset.
 */
using System;
using calravia.ixnonix.Entity2;
using System.Windows.Forms;
using calravia.ixnonix.DataStructure;

namespace calravia.ixnonix.PanelCreator
{
    internal class GUIPanelCreator
    {
        public GUIPanelCreator()
        {

        }

        public Panel CreatePanel(GUIObject guiObj)
        {
            // Any other GUIObject type gets this empty plain Panel; callers that cast the result
            // to PanelPage, like PageBuilder, depend on passing a Page.
            Panel pan = new Panel();
            if (guiObj is Page)
            {
                pan = this.CreatePanelFromPage((Page)guiObj);
            }
            else if (guiObj is Command)
            {
                pan = this.CreatePanelFromCommand((Command)guiObj);
            }
            else if (guiObj is Link)
            {
                pan = this.CreatePanelFromLink((Link)guiObj);
            }

            return pan;
        }
        /// <summary>
        /// Only page instances keep their instance data: the PanelPage is built from the PageInst
        /// itself, while for any other item the instance is dropped and the panel is built from its
        /// underlying GUIObj.
        /// </summary>
        public Panel CreatePanel(Entity2.Project.GUIObjectInst itemInst)
        {
            Panel pan = new Panel();
            if (itemInst.GUIObj is Page)
            {
                // The cast assumes that an instance whose GUIObj is a Page is itself a PageInst.
                pan = this.CreatePanelFromPage((Entity2.Project.PageInst)itemInst);
                return pan;
            }else{
                return this.CreatePanel(itemInst.GUIObj);
            }
            
        }
        #region CreatePanelFromPage

        private PanelPage CreatePanelFromPage(Page page)
        {
            IXNONIXHelper.logger.Log("[GUIPanelCreator][CreatePanelFromPage] with gui obj");
            PanelPage pp = new PanelPage(page,true);
            return pp;

        }

        private PanelPage CreatePanelFromPage(Entity2.Project.PageInst page)
        {
            IXNONIXHelper.logger.Log("[GUIPanelCreator][CreatePanelFromPage] with inst obj");
            PanelPage pp = new PanelPage(page, true);
            return pp;

        }
        #endregion

        #region CreatePanelFromLink
        private PanelLink CreatePanelFromLink(Link lnk)
        {
            int w = 0;
            int h = 0;

            PanelLink pl = new PanelLink(lnk);

            // x restarts at 0 for each row and grows by each column width, while y grows by each
            // row height; rows of heights 20 and 30 with columns 50 and 40 put cells at (0,0),
            // (50,0), (0,20) and (50,20).
            foreach (SRow<LBox> row in lnk.LGrid.Rows)
            {
                foreach (SCol<LBox> col in row.Cols)
                {

                    // Each cell gets its column width and its row's height, so all cells in a row
                    // share one height.
                    Panel p = CreatePanelFromLBox(col.Element, col.Width, row.Height);
                    if (p != null)
                    {

                        p.Location = new System.Drawing.Point(w, h);
                        // Hooking the item panel's handlers lets it re-raise a cell's left single
                        // click or double click as its own event.
                        p.MouseDown += new MouseEventHandler(pl.MouseDownEventHandler);
                        p.DoubleClick += new EventHandler(pl.DoubleClickEventHandler);

                        pl.Controls.Add(p);
                    }
                    // The offset grows even when no panel was made, so an unrecognised box leaves
                    // an empty gap of its width.
                    w += col.Width;
                }
                w = 0;
                h += row.Height;
            }

            return pl;
        }

        /// <summary>
        /// Create new item in Panel from link box
        /// </summary>
        private Panel CreatePanelFromLBox(LBox lb, int w, int h)
        {
            // The checks run against the runtime type in this order; a box matching none returns
            // null, and the caller then skips it.
            if (lb is LBoxEmpty)
            {
                return this.CreatePanelFromLBoxEmpty((LBoxEmpty)lb, w, h);
            }
            else if (lb is LBoxImage)
            {
                return this.CreatePanelFromLBoxImage((LBoxImage)lb, w, h);
            }
            else if (lb is LBoxText)
            {
                return this.CreatePanelFromLBoxText((LBoxText)lb, w, h);
            }
            return null;
        }
        /// <summary >
        /// Create a new LBoxEmpty Panel
        /// </summary>
        private Panel CreatePanelFromLBoxEmpty(LBoxEmpty lbe, int w, int h)
        {
            PanelLBoxEmpty pe = new PanelLBoxEmpty(lbe, w, h);
            return pe;
        }

        /// <summary>
        /// Create a new LBoxImage Panel
        /// </summary>
        private Panel CreatePanelFromLBoxImage(LBoxImage lbi, int w, int h)
        {
            return new PanelLBoxImage(lbi, w, h);
        }

        /// <summary>
        /// Create a new LBoxText Panel
        /// </summary>
        private Panel CreatePanelFromLBoxText(LBoxText lbt, int w, int h)
        {
            return new PanelLBoxText(lbt, w, h);
        }

        #endregion

        #region CreatePanelFromCommand

        /// <summary>
        /// Create new item in Panel from command
        /// </summary>
        private PanelCommand CreatePanelFromCommand(Command cmd)
        {
            int w = 0;
            int h = 0;

            PanelCommand pc = new PanelCommand(cmd);

            // Same row-by-row layout as for links, using the command grid and command box types.
            foreach (SRow<CBox> row in cmd.CGrid.Rows)
            {
                foreach (SCol<CBox> col in row.Cols)
                {

                    Panel p = CreatePanelFromCBox(col.Element, col.Width, row.Height);
                    if (p != null)
                    {

                        p.Location = new System.Drawing.Point(w, h);
                        p.MouseDown += new MouseEventHandler(pc.MouseDownEventHandler);
                        p.DoubleClick += new EventHandler(pc.DoubleClickEventHandler);

                        pc.Controls.Add(p);
                    }
                    w += col.Width;
                }
                w = 0;
                h += row.Height;
            }

            return pc;
        }
        /// <summary>
        /// Create new item in Panel from command box
        /// </summary>
        private Panel CreatePanelFromCBox(CBox cb, int w, int h)
        {
            // Four command box types are recognised; anything else returns null and is left as an
            // empty gap by the caller.
            if (cb is CBoxEmpty)
            {
                return this.CreatePanelFromCBoxEmpty((CBoxEmpty)cb, w, h);
            }
            else if (cb is CBoxImage)
            {
                return this.CreatePanelFromCBoxImage((CBoxImage)cb, w, h);
            }
            else if (cb is CBoxText)
            {
                return this.CreatePanelFromCBoxText((CBoxText)cb, w, h);
            }
            else if (cb is CBoxImageSelector)
            {
                return this.CreatePanelFromCBoxImageSelector((CBoxImageSelector)cb, w, h);
            }
            return null;
        }
        /// <summary >
        /// Create a new CBoxEmpty Panel
        /// </summary>
        private Panel CreatePanelFromCBoxEmpty(CBoxEmpty lbe, int w, int h)
        {
            PanelCBoxEmpty pe = new PanelCBoxEmpty(lbe,w, h);
            return pe;
        }

        /// <summary>
        /// Create a new CBoxImage Panel
        /// </summary>
        private Panel CreatePanelFromCBoxImage(CBoxImage lbi, int w, int h)
        {
            return new PanelCBoxImage(lbi, w, h);
        }

        /// <summary>
        /// Create a new CBoxText Panel
        /// </summary>
        private Panel CreatePanelFromCBoxText(CBoxText lbt, int w, int h)
        {
            return new PanelCBoxText(lbt, w, h);
        }

        /// <summary>
        /// Create a new CBoxImageSelector Panel
        /// </summary>
        private Panel CreatePanelFromCBoxImageSelector(CBoxImageSelector cbis, int w, int h)
        {
            return new PanelCBoxImageSelector(cbis, w, h);
        }

        #endregion

        internal void Uninit()
        {
        }
    }
}
