using calravia.ixnonix.Entity2;
using calravia.ixnonix.Panels;
using calravia.ixnonix.Utility;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace calravia.ixnonix
{
	internal class PanelLBoxText : PanelBoxTextContainer
	{
		private LBoxText lbt = null;

		public PanelLBoxText(LBoxText lbt, int w, int h)
		{
			this.lbt = lbt;
			this.txt.TextAlign = AlignmentConverter.HVAlignmentToContentAlignment (
				lbt.OAlign, 
				lbt.VAlign);
			this.txt.Size = new Size(w, h);
			this.Size = new Size(this.txt.Size.Width, this.txt.Size.Height);
			this.txt.Font = new Font(lbt.Font,float.Parse(lbt.FontSize));
			this.txt.ForeColor = ColorTranslator.FromHtml(lbt.TextColor);
			this.txt.BackColor = ColorTranslator.FromHtml(lbt.BackColor);

            txt.MouseDown -= new MouseEventHandler(this.txt_MouseDown);
            txt.MouseDown += new MouseEventHandler(this.txt_MouseDown);
            txt.DoubleClick -= new System.EventHandler(this.txt_DoubleClick);
            txt.DoubleClick += new System.EventHandler(this.txt_DoubleClick);

			this.Controls.Add(this.txt);
		}

        private void txt_DoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }
		private void txt_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left && e.Clicks==1)
			{
                OnMouseDown(e);
			}
		}
		

		public short GetTextId()
		{
			return this.lbt.TextId;
		}


    }
}
