// Stand-in for VisualHint.SmartPropertyGrid's DotnetDrawManager and Win32Calls, which can't be had here.
using System.Drawing;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    /// <summary>
    /// Paints the parts of the grid; the grid calls these for every row it draws, so a subclass
    /// can paint them its own way.
    /// </summary>
    public class DotnetDrawManager
    {
        private PropertyGrid grid;

        /// <summary>The grid this manager paints; set when it is given to PropertyGrid.DrawManager.</summary>
        public PropertyGrid Grid
        {
            get { return grid; }
            internal set { grid = value; }
        }

        public bool DrawSelectedStateAsFocusRect { get; set; }

        public virtual void DrawLeftColumnBackground(Graphics graphics, Rectangle rect, PropertyEnumerator propEnum)
        {
            Fill(graphics, grid.GridBackColor, rect);
        }

        public virtual void DrawPropertyLabelBackground(Graphics graphics, Rectangle rect, PropertyEnumerator enumSelf)
        {
            Fill(graphics, enumSelf.Property.Selected ? grid.SelectedBackColor : grid.BackColor, rect);
        }

        public virtual void DrawPropertyValueBackground(Graphics graphics, Rectangle rect, PropertyEnumerator enumerator, PropertyValue.DrawValueIn drawValueIn)
        {
            Fill(graphics, grid.BackColor, rect);
        }

        public virtual void DrawCategoryLabelBackground(Graphics graphics, Rectangle rect, PropertyEnumerator enumSelf)
        {
            Fill(graphics, enumSelf.Property.Selected ? grid.SelectedBackColor : grid.GridBackColor, rect);
        }

        public virtual void DrawSubCategoryLabelBackground(Graphics graphics, int labelRectX, Rectangle rect, PropertyEnumerator enumSelf)
        {
            Fill(graphics, enumSelf.Property.Selected ? grid.SelectedBackColor : grid.GridBackColor, rect);
        }

        public virtual void DrawCategoryLabelText(Graphics graphics, Rectangle rect, Rectangle rect1, Color textColor, PropertyEnumerator enumSelf)
        {
            using (Font font = new Font(grid.Font, FontStyle.Bold))
            {
                Win32Calls.DrawText(graphics, enumSelf.Property.DisplayName, ref rect1, font, textColor, PropertyGrid.LabelFormat);
            }
        }

        public virtual void DrawSubCategoryLabelText(Graphics graphics, Rectangle rect, Rectangle rect1, Color textColor, PropertyEnumerator enumSelf)
        {
            DrawCategoryLabelText(graphics, rect, rect1, textColor, enumSelf);
        }

        public virtual void DrawCommentsBackground(Graphics graphics, Rectangle commentRect)
        {
            Fill(graphics, grid.BackColor, commentRect);
            commentRect.Width -= 1;
            commentRect.Height -= 1;
            using (Pen pen = new Pen(grid.GridColor))
            {
                graphics.DrawRectangle(pen, commentRect);
            }
        }

        public virtual void DrawCommentsGap(Graphics graphics, Rectangle rect)
        {
            Fill(graphics, grid.BackColor, rect);
        }

        /// <summary>Draws a boxed "-" (expanded) or "+" (collapsed) for a row with children.</summary>
        public virtual void DrawPlusMinusSign(Graphics graphics, Control control, Rectangle itemRect, PropertyEnumerator propEnum)
        {
            Property prop = propEnum.Property;
            Rectangle rectSign = prop.GetSignRect(itemRect, propEnum);
            Fill(graphics, Color.White, rectSign);
            using (Pen pen = new Pen(grid.GridColor))
            {
                graphics.DrawRectangle(pen, rectSign);
            }
            Point center = new Point(rectSign.X + rectSign.Width / 2, rectSign.Y + rectSign.Height / 2);
            using (Pen pen = new Pen(grid.ForeColor))
            {
                graphics.DrawLine(pen, center.X - 2, center.Y, center.X + 2, center.Y);
                if (!prop.Expanded)
                {
                    graphics.DrawLine(pen, center.X, center.Y - 2, center.X, center.Y + 2);
                }
            }
        }

        private static void Fill(Graphics graphics, Color color, Rectangle rect)
        {
            using (SolidBrush brush = new SolidBrush(color))
            {
                graphics.FillRectangle(brush, rect);
            }
        }
    }

    /// <summary>Text drawing with Win32 DrawText flags (DT_* values, the same as TextFormatFlags).</summary>
    public static class Win32Calls
    {
        public static void DrawText(Graphics graphics, string text, ref Rectangle rect, Font font, Color color, int format)
        {
            TextRenderer.DrawText(graphics, text, font, rect, color, (TextFormatFlags)format);
        }
    }
}
