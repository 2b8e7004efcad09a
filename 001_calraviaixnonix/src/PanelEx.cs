using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace calravia.ixnonix
{
	#region Base Panel
	public class PanelEx : Panel
	{
		private Color _borderColor = Color.Black;
		private int _borderWidth = 1;

		#region Properties
		public int BorderWidth
		{
			get
			{
				return _borderWidth;
			}
			set
			{
				_borderWidth = value;
			}
		}
		public Color BorderColor
		{
			get
			{
				return _borderColor;
			}
			set
			{
				_borderColor = value;
			}
		}
		#endregion
		public PanelEx()
		{
			SetStyle ( ControlStyles.DoubleBuffer, true);
			SetStyle ( ControlStyles.AllPaintingInWmPaint, false);
			SetStyle ( ControlStyles.ResizeRedraw, true);
			SetStyle ( ControlStyles.UserPaint, true);		
			SetStyle ( ControlStyles.SupportsTransparentBackColor, true);
			
			BackColor = Color.Transparent;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			
			if (BorderStyle == BorderStyle.FixedSingle)
			{
				IntPtr hwnd;
				Graphics g;
				hwnd = GetWindowDC(Handle);
				g = Graphics.FromHdc(hwnd);
				try
				{
					try
					{
						ControlPaint.DrawBorder(g, 
							new Rectangle(0, 0, this.Width, this.Height), 
							_borderColor,
							_borderWidth,
							ButtonBorderStyle.Solid,
							_borderColor,
							_borderWidth,
							ButtonBorderStyle.Solid,
							_borderColor,
							_borderWidth,
							ButtonBorderStyle.Solid,
							_borderColor,
							_borderWidth,
							ButtonBorderStyle.Solid);
					}
					catch
					{
						// do not issue any message
					}
				}
				finally
				{
					ReleaseDC(Handle, hwnd);  
					g.Dispose();
				}
			}
		}

		protected void DisposeInternal()
		{
		}

		// this functions are from a comment in the SDK
		// http://msdn.microsoft.com/library/default.asp?url=/workshop/author/dhtml/reference/methods/getwindowdc.asp
		[DllImport("user32.dll")]
		private static extern IntPtr GetWindowDC(IntPtr hwnd);
		[DllImport("user32.dll")]
		private static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);
	}
	#endregion	
}
