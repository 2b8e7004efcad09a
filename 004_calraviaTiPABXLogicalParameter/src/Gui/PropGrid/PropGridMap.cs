using System.Collections.Generic;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Raised when a value changes in any grid of a PropGridMap.
    /// </summary>
    public delegate void PropertyChanged();

    /// <summary>
    /// The property grids of the tree, each under the key its tree node carries.
    /// </summary>
    class PropGridMap
    {
        private Dictionary<string, BTPropertyGrid> grids = new Dictionary<string, BTPropertyGrid>();
        private int lastKey;

        public event PropertyChanged PropertyChangedEvent;

        /// <summary>
        /// Registers the grid under a new key and returns the key.
        /// </summary>
        public string AddPropertyGrid(BTPropertyGrid grid)
        {
            string key = "pg" + (++lastKey);
            grids.Add(key, grid);
            grid.PGModified += new PropertyGridModifiedEventHandler(grid_PGModified);
            return key;
        }

        /// <summary>
        /// The grid registered under key, null for an unknown key.
        /// </summary>
        public BTPropertyGrid GetPropertyGrid(string key)
        {
            BTPropertyGrid grid;
            if (key != null && grids.TryGetValue(key, out grid))
                return grid;
            return null;
        }

        public void Localize()
        {
            foreach (BTPropertyGrid grid in grids.Values)
                grid.Localize();
        }

        public void DisposeInternal()
        {
            foreach (BTPropertyGrid grid in grids.Values)
                grid.Dispose();
            grids.Clear();
        }

        private void grid_PGModified()
        {
            if (PropertyChangedEvent != null)
                PropertyChangedEvent();
        }
    }
}
