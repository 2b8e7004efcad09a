using calravia.ixnonix.Entity2;
using calravia.ixnonix.DataStructure;
using calravia.ixnonix.Utility;

namespace calravia.ixnonix.DataAccessLayer
{
    /// <summary>
    /// This is an "internal" class of the framework that should be used to access the GUI lib data in structured manner
    /// with the framework
    /// </summary>
    interface GUIDataManager
    {
        /// <summary>
        /// Load the GUI object from a given xml file (project version)
        /// </summary>
        /// <param name="guiFileName">gui (in general we assume to load from gui.xml)</param>
        /// <param name="navFileName">nav(in general we assume to load from ns.xml)</param>
        /// <returns>fully populated GUI object</returns>
        GUI LoadGUI(string guiFileName, string navFileName);

        /// <summary>
        /// UnLoad GUI object
        /// </summary>
        void UnloadGUI();
    }
}
