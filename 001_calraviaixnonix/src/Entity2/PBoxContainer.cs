using System.Drawing;

namespace calravia.ixnonix.Entity2
{
    /// <summary>
    /// All the grafic properties of a container
    /// </summary>
    internal class PBoxContainer : PBox
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:PBoxContainer"/> class.
        /// </summary>
        /// <param name="bkgColor">Color of the back.</param>
        public PBoxContainer(string bkgColor)
        {
            // The container cell carries only a background color.
            this._backColor = bkgColor;
        }
    }
}
