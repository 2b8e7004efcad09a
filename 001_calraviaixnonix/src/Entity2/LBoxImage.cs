using System.Windows.Forms;
using System.Drawing;
using calravia.ixnonix.DataStructure;

namespace calravia.ixnonix.Entity2
{
    /// <summary>
    /// This class contains all the graphic properties for a cell in a link. It can contain an image or an object.
    /// </summary>
    internal class LBoxImage : LBox
    {
        private string imgName;
        /// <summary>
        /// Only the constructor and the getters touch this field, so Img stays null; the name in
        /// ImgName is what identifies the image.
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
        /// <param name="backColor">Background color</param>
        public LBoxImage(string imgName, string backColor)
        {
            this.imgName = imgName;
            this.backColor = backColor;
        }

    }
}
