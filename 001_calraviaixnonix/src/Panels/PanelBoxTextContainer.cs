using System.Windows.Forms;
using System.Drawing;

namespace calravia.ixnonix.Panels
{
    abstract class PanelBoxTextContainer : PanelBox
    {
        public delegate string SafeSetTextDelegate(string text, bool checkTextSize);
        protected Label txt = null;

        public PanelBoxTextContainer()
            : base()
        {
            txt = new Label();
            txt.AutoSize = false;
            txt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            txt.Dock = System.Windows.Forms.DockStyle.Fill;
            txt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            txt.Margin = System.Windows.Forms.Padding.Empty;
            txt.BackColor = System.Drawing.Color.Transparent;
        }

        public string SetText(string text, bool checkTextSize)
        {
            if (this.InvokeRequired)
            {
                SafeSetTextDelegate del = new SafeSetTextDelegate(SetText);
                this.Invoke(del, text, checkTextSize);
            }
            else
            {
                //Check text's length
                string newText = text;
				if(checkTextSize)
					newText = GetSuitableStringForLabel(text);

                txt.Text = newText;
				return newText;
            }

			return string.Empty;
        }


        private bool CanContainText(string text)
        {
            Graphics g = this.CreateGraphics();
            int size = (int)g.MeasureString(text, txt.Font).Width;

            //it can contain the measure string?
            if (size + 15 >= txt.Width)  //si lascia lo spazio a DESTRA del testo
            {
                return false;
            }

            return true;
        }

        private string GetSuitableStringForLabel(string text)
        {
            bool result = false;
            string finalText = text;

            do
            {
                result = CanContainText(finalText);

                if (result)
                    break;

                if (finalText.Length == 0)
                    break;

                //not compatible, try with another string 
                finalText = finalText.Substring(0, (finalText.Length - 1));//deletes last char
                IXNONIXHelper.logger.Log("[GetSuitableStringForLabel] new string = {0} ", finalText);

            } while (!result);

            return finalText;
        }
    }
}
