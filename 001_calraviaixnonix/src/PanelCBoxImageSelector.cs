using calravia.ixnonix.Entity2;
using calravia.ixnonix.Utility;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace calravia.ixnonix
{
    internal class PanelCBoxImageSelector : PanelCBox
    {
        public delegate void SafeSetImageDelegate(string image);

        private CBoxImageSelector cbis = null;
        private PictureBox pictureBox = null;
        private Image img = null;
        public Image Img
        {
            get => img;
        }

        public PanelCBoxImageSelector(CBoxImageSelector cbis, int w, int h)
            : base()
        {
            this.cbis = cbis;
            pictureBox = new PictureBox();
            string imgPath = Path.Combine(GenericUtility.SkinFolder, "unknown.png");
            img = GenericUtility.LoadImage(imgPath);
            pictureBox.Image = img;
            pictureBox.Width = pictureBox.Image.Width;
            pictureBox.Height = pictureBox.Image.Height;

            pictureBox.MouseDown -= new MouseEventHandler(this.pictureBox_MouseDown);
            pictureBox.MouseDown += new MouseEventHandler(this.pictureBox_MouseDown);

            pictureBox.DoubleClick -= new System.EventHandler(this.pictureBox_DoubleClick);
            pictureBox.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);

            this.Controls.Add(pictureBox);

            this.Width = w;
            this.Height = h;

            pictureBox.Location = new Point(
                        (this.Width - pictureBox.Width) / 2,
                        (this.Height - pictureBox.Height) / 2);
        }

        private void pictureBox_DoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }

        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                OnMouseDown(e);
            }
        }

        public short GetImageId()
        {
            return cbis.ImageId;
        }

        public void SetImage(string image)
        {
            if (this.InvokeRequired)
            {
                SafeSetImageDelegate del = new SafeSetImageDelegate(SetImage);
                this.Invoke(del, image);
                return;
            }

            img = GenericUtility.LoadImage(Path.Combine(GenericUtility.SkinFolder, image));
            pictureBox.Image = img;
            pictureBox.Width = pictureBox.Image.Width;
            pictureBox.Height = pictureBox.Image.Height;
        }


    }
}
