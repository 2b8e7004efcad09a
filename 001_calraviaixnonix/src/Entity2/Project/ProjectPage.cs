using calravia.ixnonix.Utility;
using calravia.ixnonix.DataStructure;

namespace calravia.ixnonix.Entity2.Project
{
    /// <summary>
    /// Page changed event autodefinition (first argument is the sender)
    /// </summary>
    /// <param name="sender">sender identification</param>
    /// <param name="currentPage">actual page number</param>
    /// <param name="totalPages">total page number</param>
    public delegate void PageChangedHandler(object sender, int currentPage, int totalPages);
}
