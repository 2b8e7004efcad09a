using System;
using Janus.Windows.UI.Dock;
using calravia.ixnonix.Entity2.Project;

namespace calravia.ixnonix
{
    /// <summary>
    /// Esegue sommatoria tra l'UIPanel e PanelPage. Serve a gestire correttamente
    /// il displaying della pagina 
    /// </summary>
    [Serializable]
    public class TabPanelPage : UIPanel
    {
        /// <summary>
        /// L'effettiva pagina visualizzata
        /// </summary>
        private PanelPage panelPage;

        /// <summary>
        /// Set from outside; nothing in this class reads it, it only carries the page instance this
        /// tab shows.
        /// </summary>
        private PageInst _pageInstReference;

        public PanelPage InternalPanelPage
        {
            get
            {
                return panelPage;
            }
        }

        public PageInst PageInstReference
        {
            get { return _pageInstReference; }
            set { _pageInstReference = value; }
        }
      
        /// <summary>
        /// Resizing method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TabPanelPage_Resize(object sender, EventArgs e)
        {
            // Re-centers on every resize, so AddPanelPage must run before the first resize or
            // panelPage is null here.
            CenterInternalPage();
        }

        /// <summary>
        /// Costruttore per la classe TabPanelPage
        /// </summary>
        /// <param name="text"></param>
        public TabPanelPage(string text) : base (text)
        {
            // The handler is hooked in the constructor, before any inner page exists.
            this.Resize += new EventHandler(TabPanelPage_Resize);
        }
        /// <summary>
        /// Aggiugne la pagina interna su questa tabpagina
        /// </summary>
        public void AddPanelPage(PanelPage page)
        {
            // Only one inner page is kept; a second call replaces the reference but leaves the
            // earlier control in InnerContainer.
            panelPage = page;
            this.InnerContainer.Controls.Add(page);
        }
        /// <summary>
        /// Centra la pagina interna nel pannello
        /// </summary>
        private void CenterInternalPage()
        {
            int x, y;
            // Centers by halving the spare space: a 800 wide panel and a 600 wide page give x =
            // 100.
            x = (this.Size.Width - panelPage.Size.Width) / 2;
            // The extra 12 pixels shift the page up; with 600 high panel and 400 high page, y =
            // 100 - 12 = 88.
            y = (this.Size.Height - panelPage.Size.Height) / 2 - 12;
                
            // Clamped to zero so a page larger than the panel stays anchored at the top left
            // instead of going to negative coordinates.
            if (x<0)
            {
                x = 0;
            }
            if (y < 0)
            {
                y = 0;
            }
            panelPage.UpdateLocation(x, y);
        }
        internal void DisposeInternal()
        {
            // The inner page is released first, so InternalPanelPage must be set before this is
            // called.
            InternalPanelPage.DisposeInternal();
            Dispose();
        }
    }
}
