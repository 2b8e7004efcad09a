/*
 * Shows one command-box image centred in a cell of the given size, and re-raises the picture's
 * left single clicks and double clicks as the panel's own events. GUIPanelCreator builds it for
 * each CBoxImage cell and hooks those panel events to the owning command panel, so clicks on the
 * picture reach the command.
 */
using System;
using System.Windows.Forms;
using calravia.ixnonix.Entity2;
using System.IO;
using System.Drawing;
using calravia.ixnonix.Utility;
namespace calravia.ixnonix
{
    internal class PanelCBoxImage : PanelCBox
    {
        private PictureBox pictureBox;
        private CBoxImage cbi;
        private Image img;

        /// <summary>
        /// Gets the image
        /// </summary>
        public Image Img
        {
            get { return this.img; }
        }

        public PanelCBoxImage(CBoxImage cbi, int w, int h)
        {
            this.cbi = cbi;
            this.pictureBox = new PictureBox();
            this.img = GenericUtility.LoadImage(Path.Combine(GenericUtility.SkinFolder, cbi.ImgName));
            this.pictureBox.Image = this.img;
            // The picture box takes the image's own pixel size, not the cell size, so LoadImage
            // must return an image here.
            this.pictureBox.Width = pictureBox.Image.Width;
            this.pictureBox.Height = pictureBox.Image.Height;
            this.pictureBox.MouseDown -= new MouseEventHandler(pictureBox_MouseDown);
            this.pictureBox.MouseDown += new MouseEventHandler(pictureBox_MouseDown);
            this.pictureBox.DoubleClick -= new EventHandler(pictureBox_DoubleClick);
            this.pictureBox.DoubleClick += new EventHandler(pictureBox_DoubleClick);
            this.Controls.Add(this.pictureBox);
            this.Width = w;
            this.Height = h;
            // Centres the picture: a 100x40 cell with a 60x20 image puts it at (20,10); an image
            // larger than the cell gets a negative offset and is clipped.
            this.pictureBox.Location = new Point((this.Width - pictureBox.Width) / 2, (this.Height - pictureBox.Height) / 2);
            this.BackColor = Color.Transparent;
        }

        private void pictureBox_DoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }

        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the first press is passed on; the second press of a double click has Clicks ==
            // 2 and is reported through DoubleClick instead.
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                this.OnMouseDown(e);
            }
        }
    }
}
