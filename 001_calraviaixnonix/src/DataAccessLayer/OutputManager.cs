using System;

using calravia.ixnonix.Entity2.Project;
using calravia.ixnonix.DataStructure;

namespace calravia.ixnonix.DataAccessLayer
{
    /// <summary>
    /// Output manager
    /// </summary>
    public interface OutputManager
    {
        /// <summary>
        /// Convert a project to a custom format
        /// (ex: XML for base, or proprietary database format)
        /// </summary>
        /// <param name="prj">project instance to convert</param>
        void ConvertProject(Project prj);
    }
}
