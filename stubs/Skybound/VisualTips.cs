// Stand-in for Skybound.VisualTips (commercial): VisualTipProvider shows a tip's title and text in a balloon ToolTip.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Skybound.VisualTips.Rendering;

namespace Skybound.VisualTips
{
    public enum VisualTipDisplayMode
    {
        HoverAndKeyboardFocus,
        PropertyGridEdit
    }

    [Flags]
    public enum VisualTipDisplayOptions
    {
        Default = 0,
        DisplayUp = 1,
        DisplayLeft = 2
    }

    public class VisualTip
    {
        private Font _font = Control.DefaultFont;

        public string Title { get; set; }

        public string Text { get; set; }

        public string FooterText { get; set; }

        public Image Image { get; set; }

        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }
    }

    public class VisualTipProvider : Component
    {
        private const int Duration = 5000;

        private readonly ToolTip _toolTip = new ToolTip();
        private readonly System.Collections.Generic.Dictionary<object, VisualTip> _tips = new System.Collections.Generic.Dictionary<object, VisualTip>();
        private DateTime _shownUntil = DateTime.MinValue;

        public VisualTipProvider()
        {
            _toolTip.IsBalloon = true;
        }

        public VisualTipRenderer Renderer { get; set; }

        public VisualTipDisplayMode DisplayMode { get; set; }

        public double Opacity { get; set; }

        /// <summary>True while the last tip shown is still on screen.</summary>
        public bool IsTipDisplayed
        {
            get { return DateTime.Now < _shownUntil; }
        }

        public void SetVisualTip(object key, VisualTip tip)
        {
            _tips[key] = tip;
        }

        /// <summary>Shows the tip as a balloon pointing at the top-left corner of screenRect.</summary>
        public void ShowTip(VisualTip tip, Rectangle screenRect, Control control, VisualTipDisplayOptions options)
        {
            string text = tip.Text ?? string.Empty;
            if (!string.IsNullOrEmpty(tip.FooterText))
            {
                text += Environment.NewLine + tip.FooterText;
            }
            _toolTip.ToolTipTitle = tip.Title ?? string.Empty;
            Point p = control.PointToClient(screenRect.Location);
            _toolTip.Show(text, control, p.X, p.Y, Duration);
            _shownUntil = DateTime.Now.AddMilliseconds(Duration);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
