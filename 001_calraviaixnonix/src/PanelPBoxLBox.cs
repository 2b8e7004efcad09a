using calravia.ixnonix.Entity2;
using System.Drawing;

namespace calravia.ixnonix
{
	internal class PanelCBoxEmpty : PanelLBox
	{
		private CBoxEmpty cbe = null;
		
		public PanelCBoxEmpty (CBoxEmpty cbe, int w, int h) : base()
		{
			this.cbe = cbe;
			this.Width = w;
			this.Height = h;
			this.BackColor = ColorTranslator.FromHtml (cbe.BackColor); 
		}
	}


	public class PanelPBox : PanelBox
	{
		public PanelPBox()
		{
		}
	}


	internal class PanelPBoxEmpty : PanelPBox
	{
		private PBoxEmpty pbe = null;
		
		public PanelPBoxEmpty (PBoxEmpty pbe, int w, int h) : base()
		{
			this.pbe = pbe;
			this.Width = w;
			this.Height = h;
			this.BackColor = ColorTranslator.FromHtml (pbe.BackColor); 
		}
	}

	internal class PanelLBoxEmpty : PanelLBox
	{
		private LBoxEmpty lbe = null;
		
		public PanelLBoxEmpty (LBoxEmpty lbe, int w, int h) 
		{
			this.lbe = lbe;
			this.Width = w;
			this.Height = h;
			this.BackColor = ColorTranslator.FromHtml (lbe.BackColor); 
		}
	}
}
