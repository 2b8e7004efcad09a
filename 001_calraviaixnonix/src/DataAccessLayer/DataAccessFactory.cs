/*
 * Returns the Instance of XMLGUIManager and XMLProjectManager to callers, typed as GUIDataManager
 * and ProjectManager.
 */
namespace calravia.ixnonix.DataAccessLayer
{
    class DataAccessFactory
    {
        public static GUIDataManager CreateGUIDataManager()
        {
            return XMLGUIManager.Instance;
        }

        public static ProjectManager CreateProjectDataManager()
        {
            return XMLProjectManager.Instance;
        }
    }
}
