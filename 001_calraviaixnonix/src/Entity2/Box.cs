/*
 * Defines a small hierarchy of display boxes that carry colour and text settings. Box holds a
 * background colour, and CBox and LBox are abstract subclasses that add nothing to it. PBox keeps
 * a background colour field of its own. Each concrete box sets its state in its constructor: an
 * image id for CBoxImageSelector, text id, font, colours and alignment for LBoxText, and a colour
 * for PBoxEmpty.
 */
using System;
using calravia.ixnonix.Entity2.Attributes;

namespace calravia.ixnonix.Entity2
{
    public abstract class Box
    {
        #region protected fields
        protected String backColor;
        #endregion

        protected Box()
        {
        }

        #region properties

        public String BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }
        #endregion
    }

    public abstract class CBox : Box
    {
        protected CBox()
        {
        }
    }
    class CBoxImageSelector: CBox
    {

        public CBoxImageSelector(short imageId)
        {
            ImageId = imageId;
        }

        public short ImageId
        {
            get;
            set;
        }




    }

    public abstract class LBox : Box
    {
        protected LBox()
        {
        }
    }
    
    class LBoxText : LBox
    {
        private short _textId;
        private String _font;
        private String _textColor;
        private String _fontSize;
        private TxtOAlign _oAlign;
        private TxtVAlign _vAlign;

        public short TextId
        {
            get { return _textId; }
        }

        public String Font
        {
            get { return _font; }
            set { _font = value; }
        }

        public String TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        public String FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }

        public TxtOAlign OAlign
        {
            get { return _oAlign; }
            set { _oAlign = value; }
        }

        public TxtVAlign VAlign
        {
            get { return _vAlign; }
            set { _vAlign = value; }
        }

        public LBoxText(short textId, String font, String textColor, String fontSize, String bkgcolor,
            TxtOAlign oAlign, TxtVAlign vAlign)
        {
            _textId = textId;
            _font = font;
            _textColor = textColor;
            _fontSize = fontSize;
            // The background colour goes into Box's protected field, so Box.BackColor returns it.
            base.backColor = bkgcolor;
            _oAlign = oAlign;
            _vAlign = vAlign;
        }
    }

    public abstract class PBox : Box
    {
        #region protected fields
        /// <summary>
        /// PBox declares BackColor again over this separate field, which hides Box.BackColor: a
        /// PBox read through a Box reference reports backColor, which PBoxEmpty never sets, while a
        /// PBox reference reports _backColor.
        /// </summary>
        protected String _backColor;
        #endregion

        #region properties
        public String BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }
        #endregion

        protected PBox()
        {
        }
    }

    class PBoxEmpty : PBox
    {
        public PBoxEmpty(String bkgColor)
        {
            _backColor = bkgColor;
        }
    }
}
