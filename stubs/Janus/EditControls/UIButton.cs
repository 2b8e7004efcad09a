// Stand-in for Janus.Windows.EditControls.UIButton (commercial Janus): a Button that shows its Image or Icon at ImageSize and opens its DropDownContextMenu.
using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI.CommandBars;

namespace Janus.Windows.EditControls
{
    public enum ButtonStyle
    {
        Button,
        ImageAndText
    }

    public enum ImageHorizontalAlignment
    {
        Near,
        Center,
        Far
    }

    public class UIButton : Button
    {
        private Image _image;
        private Icon _icon;
        private Size _imageSize = new Size(16, 16);
        private ImageHorizontalAlignment _imageAlignment = ImageHorizontalAlignment.Center;

        public UIButton()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
            ShowFocusRectangle = true;
        }

        public ButtonStyle ButtonStyle { get; set; }

        public UIContextMenu DropDownContextMenu { get; set; }

        public bool ShowFocusRectangle { get; set; }

        public new Image Image
        {
            get { return _image; }
            set { _image = value; UpdateImage(); }
        }

        public Icon Icon
        {
            get { return _icon; }
            set { _icon = value; UpdateImage(); }
        }

        public Size ImageSize
        {
            get { return _imageSize; }
            set { _imageSize = value; UpdateImage(); }
        }

        public ImageHorizontalAlignment ImageHorizontalAlignment
        {
            get { return _imageAlignment; }
            set { _imageAlignment = value; UpdateImage(); }
        }

        protected override bool ShowFocusCues
        {
            get { return ShowFocusRectangle && base.ShowFocusCues; }
        }

        protected override void OnClick(EventArgs e)
        {
            if (DropDownContextMenu != null)
            {
                DropDownContextMenu.Show(this, new Point(0, Height));
            }
            base.OnClick(e);
        }

        /// <summary>The shown image is the Image, else the Icon, drawn at ImageSize.</summary>
        private void UpdateImage()
        {
            Image source = _image;
            if (source == null && _icon != null)
            {
                source = new Icon(_icon, _imageSize).ToBitmap();
            }
            Image old = base.Image;
            base.Image = source == null ? null : new Bitmap(source, _imageSize);
            if (old != null)
            {
                old.Dispose();
            }

            ContentAlignment align = _imageAlignment == ImageHorizontalAlignment.Near ? ContentAlignment.MiddleLeft
                : _imageAlignment == ImageHorizontalAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
            ImageAlign = align;
            TextAlign = align;
        }
    }
}
