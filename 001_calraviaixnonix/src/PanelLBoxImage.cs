/*
 * Shows one link-box image centred in its cell over the link box's HTML background colour, and
 * re-raises the picture's left single clicks and double clicks as the panel's own events so the
 * enclosing PanelLink receives them. The image is read from the skin folder by file name and drawn
 * at its own pixel size, whatever the cell size.
 */
using System;
using System.Windows.Forms;
using calravia.ixnonix.Entity2;
using System.IO;
using System.Drawing;
using calravia.ixnonix.Utility;
namespace calravia.ixnonix
{
    internal class PanelLBoxImage : PanelLBox
    {
        private PictureBox pictureBox;
        private LBoxImage lbi;
        private Image img;

        /// <summary>
        /// Gets the image
        /// </summary>
        public Image Img
        {
            get { return this.img; }
        }

        public PanelLBoxImage(LBoxImage lbi, int w, int h)
        {
            this.lbi = lbi;
            this.pictureBox = new PictureBox();
            this.img = GenericUtility.LoadImage(Path.Combine(GenericUtility.SkinFolder, lbi.ImgName));
            this.pictureBox.Image = this.img;
            this.pictureBox.Width = pictureBox.Image.Width;
            this.pictureBox.Height = pictureBox.Image.Height;
            this.Controls.Add(this.pictureBox);
            this.Width = w;
            this.Height = h;
            // Centring uses integer halves of the spare space: a 90x30 cell and a 41x20 image give
            // (24,5); an image larger than the cell gets a negative offset and is clipped.
            this.pictureBox.Location = new Point((this.Width-pictureBox.Width)/2,(this.Height-pictureBox.Height)/2);

            // Removing each handler before adding it keeps it from being attached twice; removing
            // a handler that is not attached does nothing.
            pictureBox.MouseDown -= new MouseEventHandler(pictureBox_MouseDown);
            pictureBox.MouseDown += new MouseEventHandler(pictureBox_MouseDown);
            pictureBox.MouseDoubleClick -= new MouseEventHandler(pictureBox_MouseDoubleClick);
            pictureBox.MouseDoubleClick += new MouseEventHandler(pictureBox_MouseDoubleClick);
            pictureBox.MouseClick -= new MouseEventHandler(pictureBox_MouseClick);
            pictureBox.MouseClick += new MouseEventHandler(pictureBox_MouseClick);
            pictureBox.DoubleClick -= new EventHandler(pictureBox_DoubleClick);
            pictureBox.DoubleClick += new EventHandler(pictureBox_DoubleClick);

            // Background accepts HTML colour strings such as "#RRGGBB" or colour names.
            this.BackColor = ColorTranslator.FromHtml(lbi.BackColor);
        }

        private void pictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            
        }

        private void pictureBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            
        }

        private void pictureBox_DoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }

        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Only single left presses are forwarded; the second press of a double click has
            // Clicks == 2 and is dropped, since DoubleClick already reports it.
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                this.OnMouseDown(e);
            }
        }
    }
}
