using calravia.ixnonix.Entity2.Project;
using calravia.ixnonix.DataStructure;

namespace calravia.ixnonix.DataAccessLayer
{
    /// <summary>
    /// This is a project manager class that must do something to manipulate a project data
    /// </summary>
    public interface ProjectManager
    {
        /// <summary>
        /// This will initialize the project object
        /// </summary>
        Project InitProject();

        /// <summary>
        /// Project modified method (for updating), in case external application
        /// </summary>
        event ProjectModifiedEventHandler ProjectModified;

        /// <summary>
        /// Save the project
        /// </summary>
        /// <param name="prj">project instance to save</param>
        void SaveProject(Project prj);

        /// <summary>
        /// nodeXPath selects the configuration node whose key is set to value.
        /// </summary>
        void SetConfValue(string nodeXPath, string key, string value);

    }
}
