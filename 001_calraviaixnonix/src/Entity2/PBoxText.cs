using System.Drawing;

namespace calravia.ixnonix.Entity2
{
    /// <summary>
    /// This class contains all the graphic properties for a cell in a Page. It can contain a text.
    /// </summary>
    internal class PBoxText : PBox
    {
        /// <summary>
        /// The text is identified by an id rather than stored as a string.
        /// </summary>
        private short _textId;
        
        /// <summary>
        /// Gets the Id of the text
        /// </summary>
        public short TextId
        {
            get { return this._textId; }
        }

        private string _font;
        /// <summary>
        /// Gets or sets the font name
        /// </summary>
        public string Font
        {
            get { return this._font; }
            set { this._font = value; }
        }
        private string _textColor;
        
        /// <summary>
        /// Gets or sets the color of the text
        /// </summary>
        public string TextColor
        {
            get { return this._textColor; }
            set { this._textColor = value; }
        }
        
        /// <summary>
        /// The font size is kept as text, like the colors, and is not parsed here.
        /// </summary>
        private string _fontSize;
        /// <summary>
        /// Gets or sets the size of the text
        /// </summary>
        public string FontSize
        {
            get { return this._fontSize; }
            set { this._fontSize = value; }
        }

        private TxtOAlign _oAlign;
        /// <summary>
        /// Gets or sets the orizontal alignment.
        /// </summary>
        /// <value>The orizontal alignment.</value>
        public TxtOAlign OAlign
        {
            get { return this._oAlign; }
            set { this._oAlign = value; }
        }

        private TxtVAlign _vAlign;
        /// <summary>
        /// Gets or sets the vertical alignment.
        /// </summary>
        /// <value>The vertical alignment.</value>
        public TxtVAlign VAlign
        {
            get { return this._vAlign; }
            set { this._vAlign = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:PBoxText"/> class.
        /// </summary>
        /// <param name="textId"></param>
        /// <param name="font"></param>
        /// <param name="textColor"></param>
        /// <param name="fontSize"></param>
        /// <param name="bkgcolor"></param>
        /// <param name="oAlign"></param>
        /// <param name="vAlign"></param>
        public PBoxText(short textId, string font, string textColor, string fontSize, string bkgcolor, TxtOAlign oAlign, TxtVAlign vAlign)
        {
            // The background color goes into the field inherited from PBox, so it is shared with
            // the other cell types.
            this._textId = textId;
            this._font = font;
            this._textColor = textColor;
            this._fontSize = fontSize;
            this._backColor = bkgcolor;
            this._oAlign = oAlign;
            this._vAlign = vAlign;
        }
    }
}
