// Stand-in for Janus.Windows.GridEX.EditControls.EditBox (commercial Janus): a TextBox with Janus' TextAlignment.
using System.Windows.Forms;

namespace Janus.Windows.GridEX.EditControls
{
    public class EditBox : TextBox
    {
        private TextAlignment _textAlignment = TextAlignment.Near;

        public TextAlignment TextAlignment
        {
            get { return _textAlignment; }
            set
            {
                _textAlignment = value;
                TextAlign = value == TextAlignment.Center ? HorizontalAlignment.Center
                    : value == TextAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            }
        }
    }
}
