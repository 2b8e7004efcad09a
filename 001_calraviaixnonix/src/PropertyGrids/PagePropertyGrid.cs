using VisualHint.SmartPropertyGrid;
using calravia.ixnonix.Entity2.Project;
using calravia.ixnonix.Entity2.Attributes;

namespace calravia.ixnonix.PropertyGrids
{
    /// <summary>
    /// Property grid per pagine
    /// </summary>
    class PagePropertyGrid : IXNONIXPropertyGrid
    {
        private PropGridBuilder propBuilder;

        private string gridId;
       
        /// <summary>
        /// Costruttore per la page property grid 
        /// </summary>
        public PagePropertyGrid()
        {
            // The builder is bound to this grid for its whole life.
            propBuilder = new PropGridBuilder(this);
        }

        /// <summary>
        /// Crea la PPG
        /// </summary>
        /// <param name="guiObjInst"></param>
        public void  Initialize (GUIObjectInst guiObjInst)
        {
            // Same build path as the item grid; the only difference is the type the manager
            // stores.
            propBuilder.CreateGrid(guiObjInst);
            SetData(guiObjInst);

            // Set after the build, since clearing and rebuilding leaves it to the caller.
            this.LeftColumnWidth = 10;

        }
        
    }
}
