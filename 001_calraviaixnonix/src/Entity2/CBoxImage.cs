using System.Drawing;


namespace calravia.ixnonix.Entity2
{
    /// <summary>
    /// Image cell. The image name goes in this class, and the background colour goes in the base
    /// field.
    /// </summary>
    class CBoxImage : CBox
    {
        private string imgName;
        private Image img;

        public string ImgName { get { return imgName; } }
        public Image Img { get { return img; } }
		
        public CBoxImage(string imgName, string backColor)
        {
            this.imgName = imgName;
            base.backColor = backColor;
        }
    }

}
