/*
 * Besides the text id and background colour, each text cell keeps its font, text colour, font size
 * and horizontal and vertical alignment. All of these except the text id can be changed after
 * construction.
 */
namespace calravia.ixnonix.Entity2
{
    /// <summary>
    /// Text cell. The background colour goes in the inherited backColor, and the text is referred to
    /// by a short id.
    /// </summary>
    class CBoxText : CBox
    {
        short _textId;
        string _font;
        string _textColor;
        string _fontSize;
		TxtOAlign _oAlign;
        TxtVAlign _vAlign;

        public short TextId { get { return _textId; } }
		public string Font { get { return _font; } set { _font = value; } }
		public string TextColor { get { return _textColor; } set { _textColor = value; } }
		public string FontSize { get { return _fontSize; } set { _fontSize = value; } }
		public TxtOAlign OAlign { get { return _oAlign; } set { _oAlign = value; } }
		public TxtVAlign VAlign { get { return _vAlign; } set { _vAlign = value; } }

        /// <summary>
        /// Every argument is stored as given with no checks, so null or empty font, colour and size
        /// strings are kept as they are; bkgcolor goes into the inherited backColor.
        /// </summary>
        public CBoxText(short textId, string font, string textColor, string fontSize,string bkgcolor, TxtOAlign oAlign, TxtVAlign vAlign)
        {
            _textId = textId;
            _font = font;
            _textColor = textColor;
            _fontSize = fontSize;
            this.backColor = bkgcolor;
            _oAlign = oAlign;
            _vAlign = vAlign;
        }
        
    }

}
