using System;
using System.Windows.Forms;
using calravia.ixnonix.managers;
using calravia.ixnonix.Entity2.Project;
using calravia.ixnonix.PanelCreator;
using calravia.ixnonix.Entity2;

namespace calravia.ixnonix
{
    /// <summary>
    /// Used to create TabPages from pages
    /// </summary>
    public class PageBuilder
    {
        private GUIPanelCreator panelCreator;

        /// <summary>
        /// Default initializer
        /// </summary>
        public PageBuilder()
        {
            this.panelCreator = new GUIPanelCreator();
        }

        /// <summary>
        /// Build a tabPage with its panel
        /// </summary>
        public TabPanelPage BuildPage(PageInst pageInst, String title)
        {
            // The panel is built hidden and attached before handlers are subscribed, so every
            // rectangle in its grid is already present when the subscription loop runs.
            TabPanelPage tabPanPage = this.CreateTabPanelPage(title);
            PanelPage panPage = this.CreatePanelPage(pageInst);
            // The inner panel starts hidden; showing it is left to whoever owns the returned tab
            // page.
            panPage.Visible = false;
            this.AddPanelPage(tabPanPage, panPage);
            this.AssignEventHandler(tabPanPage);
            return tabPanPage;
        }

        /// <summary>
        /// Create a TabPage Object with the specified <paramref name="text" />
        /// </summary>
        private TabPanelPage CreateTabPanelPage(String text)
        {
            TabPanelPage tabPanPage = new TabPanelPage(text);
            return tabPanPage;
        }

        /// <summary>
        /// Create Panel from <paramref name="page" />
        /// </summary>
        private PanelPage CreatePanelPage(Page page)
        {
            // The cast assumes the creator returns a PanelPage for a Page; any other object type
            // would make it throw InvalidCastException.
            return (PanelPage)this.panelCreator.CreatePanel(page);
        }

        /// <summary>
        /// Create Panel from inst of <paramref name="page" />
        /// </summary>
        private PanelPage CreatePanelPage(PageInst pageInst)
        {
            // For an instance whose object is not a Page, the creator returns a command or link
            // panel, and this cast then throws.
            return (PanelPage)this.panelCreator.CreatePanel(pageInst);
        }

        /// <summary>
        /// Add <paramref name="panPage" /> to <paramref name="tabPanPage" />
        /// </summary>
        private void AddPanelPage(TabPanelPage tabPanPage, PanelPage panPage)
        {
            tabPanPage.AddPanelPage(panPage);
        }

        /// <summary>
        /// Assign Event Handler from <paramref name="panPage"/> to GUIEventListener
        /// </summary>
        private void AssignEventHandler(TabPanelPage panPage)
        {
            // Every rectangle of every row is subscribed to the shared GUIEventListener; calling
            // this twice for the same tab page would subscribe each rectangle twice.
            foreach (PanelRectangleRow panRecRow in panPage.InternalPanelPage.GridRectangle.Rows)
            {
                foreach (PanelRectangle panRec in panRecRow.Rectangles)
                {
                    GUIEventListener.Instance.SubscribeToPanelRectangle(panRec);
                }
            }
        }
    }
}
