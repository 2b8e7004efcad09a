using System.Drawing;
using System.Windows.Forms;

namespace calravia.ixnonix.Entity2
{
    /// <summary>
    /// This class contains all the graphic properties for a cell in a page. It can contain an image or an object.
    /// </summary>
    internal class PBoxImage : PBox
    {
        private string imgName;
        /// <summary>
        /// Only the constructor and the getters touch this field, so Img stays null and the image
        /// is known only by ImgName.
        /// </summary>
        private Image img;

        /// <summary>
        /// Gets the name of the image where it is done the clipping
        /// of graphic rendering
        /// </summary>
        public string ImgName
        {
            get { return this.imgName; }
        }

        /// <summary>
        /// Gets the image where it is done the clipping
        /// of graphic rendering
        /// </summary>
        public Image Img
        {
            get { return this.img; }
        }

        /// <summary>
        /// complete constructor
        /// </summary>
        /// <param name="imgName">Name of the image</param>
        /// <param name="bkgColor">Background color</param>
        public PBoxImage(string imgName, string bkgColor)
        {
            this.imgName = imgName;
            this._backColor = bkgColor;
        }
    }
}
