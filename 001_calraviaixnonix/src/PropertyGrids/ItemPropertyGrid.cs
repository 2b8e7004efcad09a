using calravia.ixnonix.Entity2.Project;
using VisualHint.SmartPropertyGrid;
using calravia.ixnonix.Entity2.Attributes;

namespace calravia.ixnonix.PropertyGrids
{
    /// <summary>
    /// SmartGrid con i parametri relativi agli item
    /// </summary>
    class ItemPropertyGrid : IXNONIXPropertyGrid
    {
        private PropGridBuilder propBuilder;

        private string gridId;

        /// <summary>
        /// Costruttore per ItemPropertyGrid
        /// </summary>
        public ItemPropertyGrid()
        {
            // One builder per grid; it fills this grid and restarts its property ids on each
            // build.
            propBuilder = new PropGridBuilder(this);
        }

        /// <summary>
        /// Crea i parametri dell'item corrente
        /// </summary>
        /// <param name="guiObjInst"></param>
        public void Initialize(GUIObjectInst guiObjInst)
        {
            // Rebuilding clears the grid first, so calling Initialize again replaces the shown
            // properties.
            propBuilder.CreateGrid(guiObjInst);
            SetData(guiObjInst);

            // The column width is set after the build, as CreateGrid does not set it.
            this.LeftColumnWidth = 10;

        }



        #region internal test classes

        /// <summary>
        /// Test class
        /// </summary>
        public class testObj
        {
            private string member;

            public string Member
            {
                get { return member; }
                set { member = value; }
            }
        }

        #endregion

    }

}
