/*
 * Repaints parts of the property grid on top of the base draw manager: the left column, property
 * label and value backgrounds, category and sub-category label backgrounds and text, the comments
 * panel, the gap above it and the expand/collapse sign. The label, value, category and
 * sub-category background overrides first let the base class paint. Each of them then clips its
 * rectangle to the graphics clip bounds and fills it again with a color or gradient picked from
 * the property's state. A Tag of "KO" turns label and sub-category backgrounds red, an Id of 0
 * makes category text red and suppresses the sign, and a disabled property always ends up with a
 * gray gradient. Selection and focus on the owning Grid decide between the grid's
 * SelectedBackColor and the normal gradient.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Estensione del DotnetDrawManager. In questo caso ridefinisco:
    /// 
    /// DrawSubCategoryLabelBackground, DrawCategoryLabelBackground, DrawSubCategoryLabelText
    /// DrawCategoryLabelText, DrawCommentsBackground, DrawCommentsGap, DrawPlusMinusSign
    /// 
    /// In base al valore delle proprieta (id) di ogni property o category grid.
    /// </summary>
    public class BTDrawManager : DotnetDrawManager
    {
        /// <summary>
        /// While true, both label-text methods draw with a bold Font derived from Grid.Font instead
        /// of the grid font itself.
        /// </summary>
        private bool _useBoldFontForCategories = true;    // use bold font for categories

        // DT_VCENTER | DT_SINGLELINE | DT_NOPREFIX | DT_END_ELLIPSIS
        private const int LabelTextFormat = 0x0004 | 0x0020 | 0x0800 | 0x8000;


        /// <summary>
        /// Adds no setup of its own; the overrides read Grid and the other shared state through the
        /// base draw manager.
        /// </summary>
        public BTDrawManager()
        {
        }

       
        /// <summary>
        /// Draws the background of the left column.
        /// </summary>
        public override void DrawLeftColumnBackground(Graphics graphics, Rectangle rect, VisualHint.SmartPropertyGrid.PropertyEnumerator propEnum)
        {
            // Declared outside the try so the catch can still dispose it if filling fails.
            SolidBrush brush = null;

		    // The left column gets a plain Gainsboro fill and, unlike the label and value
		    // overrides, the base class is not asked to paint first.
		    try
		    {
			    // gets the clipping rect
			    Rectangle rectClip = Rectangle.Intersect(rect, Rectangle.Round(graphics.ClipBounds));
			    // Rectangle.Intersect returns Rectangle.Empty when rect and the clip bounds do not
			    // overlap, so there is nothing to repaint.
			    if(rectClip.IsEmpty)
				    return;

			    // fills the background
			    brush = new SolidBrush(System.Drawing.Color.Gainsboro);
			    graphics.FillRectangle(brush, rectClip);
			    brush.Dispose();
		    }
		    catch
		    {
			    // Any exception while filling is swallowed here, so a failed fill leaves the
			    // column as it was instead of breaking the paint pass.
			    if(brush != null)
				    brush.Dispose();
		    }
        }

        /// <summary>
        /// Draws the background of a property's label
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="rect">the gross label rect</param>
        /// <param name="enumSelf">the property's enumerator</param>
        public override void DrawPropertyLabelBackground(System.Drawing.Graphics graphics, System.Drawing.Rectangle rect, VisualHint.SmartPropertyGrid.PropertyEnumerator enumSelf)
        {
            // Typed as Brush because the branches below assign either a SolidBrush or a
            // LinearGradientBrush.
            Brush brush = null;

		    // The finally disposes whatever brush was last assigned, and it also runs on the early
		    // return below.
		    try
		    {
			    // calls the method of the base class
			    base.DrawPropertyLabelBackground(graphics, rect, enumSelf);

			    // gets the clipping rect
			    Rectangle rectClip = Rectangle.Intersect(rect, Rectangle.Round(graphics.ClipBounds));
			    // IsEmpty is true only for an all-zero rectangle, so a zero-height intersection at
			    // a nonzero position gets past this check; its height is then raised to one so the
			    // strip is still filled.
			    if(rectClip.IsEmpty)
				    return;

			    // height must be greater than zero
			    if(rectClip.Height == 0)
				    rectClip.Height = 1;

                // fills the background
                try
                {
                    // ToString throws NullReferenceException when Tag is null; the catch below
                    // then picks the normal blue gradient, so an untagged property draws like one
                    // that is not marked "KO".
                    if (enumSelf.Property.Tag.ToString() != "KO")
                    {
                        if (enumSelf.Property.Selected)
                        {
                            // The solid SelectedBackColor is used only while the grid has focus or
                            // an in-place editor is active on this property; otherwise a selected
                            // label looks the same as an unselected one.
                            if (this.Grid.GridContainsFocus || enumSelf.Property.InPlaceCtrlInAction != null)
                            {
                                Color c = Grid.SelectedBackColor;
                                brush = new SolidBrush(c);
                            }
                            else
                            {
                                // The gradient is laid over the full label rect, not rectClip, so
                                // a partial repaint fills its slice from one gradient and the
                                // colors line up with the rest of the label.
                                brush =
                                   new LinearGradientBrush(rect,
                                        Color.WhiteSmoke,
                                        Color.FromArgb(195, 218, 249),
                                        LinearGradientMode.Horizontal);
                            }
                        }
                        else
                        {
                            brush =
                                new LinearGradientBrush(rect,
                                      Color.WhiteSmoke,
                                      Color.FromArgb(195, 218, 249),
                                      LinearGradientMode.Horizontal);
                        }
                    }
                    else
                    {
                        // A "KO" tag wins over selection: the label fades from WhiteSmoke to red
                        // whether or not the property is selected.
                        brush =
                              new LinearGradientBrush(rect,
                                    Color.WhiteSmoke,
                                    Color.FromArgb(255, 76, 76),
                                    LinearGradientMode.Horizontal);
                    }
                }
                catch (Exception )
                {
                    // Reached when Tag is null or the branches above throw; falls back to the
                    // unselected gradient.
                    brush =
                        new LinearGradientBrush(rect,
                              Color.WhiteSmoke,
                              Color.FromArgb(195, 218, 249),
                              LinearGradientMode.Horizontal);
                }

                // Checked after every other choice, so a disabled property always shows the gray
                // gradient, even when it is selected or tagged "KO".
                if (!enumSelf.Property.Enabled)
                {
                    brush =
                        new LinearGradientBrush(rect,
                                Color.WhiteSmoke,
                                Color.LightGray,
                                LinearGradientMode.Horizontal);
                }

			    // Only rectClip is filled, the part of the label inside the current clip bounds.
			    graphics.FillRectangle(brush, rectClip);
			    brush.Dispose();
		    }
		    finally
		    {
			    if(brush != null)
				    brush.Dispose();
		    }
        
        }

        /// <summary>
        /// Draws the background of a property's value
        /// </summary>
        public override void DrawPropertyValueBackground(
            Graphics graphics, 
            Rectangle rect, 
            PropertyEnumerator enumerator, 
            PropertyValue.DrawValueIn drawValueIn)
        {
		    Brush brush = null;

		    try
		    {
			    // calls the method of the base class
			    base.DrawPropertyValueBackground(graphics, rect, enumerator, drawValueIn);

			    // gets the clipping rect
			    Rectangle rectClip = Rectangle.Intersect(rect, Rectangle.Round(graphics.ClipBounds));
			    if(rectClip.IsEmpty)
				    return;

			    // height can't be zero
			    if(rectClip.Height == 0)
				    rectClip.Height = 1;

                // The value background ignores selection and Tag; only the Enabled flag changes
                // it.
                if (!enumerator.Property.Enabled)
                {
                    // This gradient is built on rectClip, so it spans only the repainted area,
                    // running from LightGray at its left edge to WhiteSmoke at its right.
                    brush =
                        new LinearGradientBrush(rectClip,
                                        Color.LightGray,
                                        Color.WhiteSmoke,
                                        LinearGradientMode.Horizontal);
                }
                else
                {
                    brush = new SolidBrush(Color.WhiteSmoke);
                }

			    graphics.FillRectangle(brush, rectClip);
			    brush.Dispose();
		    }
		    finally
		    {
			    if(brush != null)
				    brush.Dispose();
		    }
        }

        /// <summary>
        /// Draws the category label's background.
        /// </summary>
        public override void DrawCategoryLabelBackground(Graphics graphics, Rectangle rect, VisualHint.SmartPropertyGrid.PropertyEnumerator enumSelf)
        {
		    Brush brush = null;

		    try
		    {
			    // calls the method of the base class
			    base.DrawCategoryLabelBackground(graphics, rect, enumSelf);

			    // gets the clipping rectangle
			    Rectangle rectClip = Rectangle.Intersect(rect, Rectangle.Round(graphics.ClipBounds));
			    if(rectClip.IsEmpty)
				    return;

			    // heigth must be greater than zero
			    if(rectClip.Height == 0)
				    rectClip.Height = 1;

			    // fills the background
			    if(enumSelf.Property.Selected)
			    {
				    // Same selection rule as for property labels: solid SelectedBackColor only
				    // with grid focus or an active in-place editor.
				    if(Grid.GridContainsFocus || enumSelf.Property.InPlaceCtrlInAction != null)
				    {
					    Color c = Grid.SelectedBackColor;
					    brush = new SolidBrush(c);
				    } 
                    else
                    {
                        // Category gradients run along the backward diagonal and are built on
                        // rectClip, so a partial repaint starts a fresh gradient within the
                        // repainted area.
                        brush =
                           new LinearGradientBrush(rectClip,
                                Color.WhiteSmoke,
                                Color.FromArgb(195, 218, 249),
                                LinearGradientMode.BackwardDiagonal);
				    }
			    } 
                else
                {
                    brush =
                        new LinearGradientBrush(rectClip,
                              Color.WhiteSmoke,
                              Color.FromArgb(195, 218, 249),
                              LinearGradientMode.BackwardDiagonal);
			    }

                // As with labels, the disabled gradient is picked last and replaces the one chosen
                // from the selection state.
                if (!enumSelf.Property.Enabled)
                {
                    brush =
                       new LinearGradientBrush(rectClip,
                             Color.WhiteSmoke,
                             Color.LightGray,
                             LinearGradientMode.BackwardDiagonal);
                }

			    graphics.FillRectangle(brush, rectClip);
			    brush.Dispose();
		    }
		    finally
		    {
			    if(brush != null)
				    brush.Dispose();
		    }
        }


        /// <summary>
        /// Disegna lo sfondo del subcategory
        /// </summary>
        public override void DrawSubCategoryLabelBackground(Graphics graphics, int labelRectX, Rectangle rect, PropertyEnumerator enumSelf)
        {
		    // Sub-categories follow the property-label rules, but with vertical NavajoWhite
		    // gradients; labelRectX is used only by the base class call.
		    Brush brush = null;

		    try
		    {
			    // calls the method of the base class
			    base.DrawSubCategoryLabelBackground(graphics, labelRectX, rect, enumSelf);

			    // gets the clipping rectangle
			    Rectangle rectClip = Rectangle.Intersect(rect, Rectangle.Round(graphics.ClipBounds));
			    if(rectClip.IsEmpty)
				    return;

			    // heigth must be greater than zero
			    if(rectClip.Height == 0)
				    rectClip.Height = 1;

			    // fills the background
                if (Convert.ToString(enumSelf.Property.Tag) != "KO")
                {
			        // Convert.ToString does not throw on a null Tag, unlike the ToString call in
			        // DrawPropertyLabelBackground, so a null Tag simply lands in this branch.
			        if(enumSelf.Property.Selected)
			        {
				        if(Grid.GridContainsFocus || enumSelf.Property.InPlaceCtrlInAction != null)
				        {
					        Color c = Grid.SelectedBackColor;
					        brush = new SolidBrush(c);
				        }
                        else
                        {
                            // Laid over the full rect, as for property labels, so partial repaints
                            // stay aligned with the whole row.
                            brush =
                               new LinearGradientBrush(rect,
                                    Color.WhiteSmoke, 
                                    Color.NavajoWhite, 
                                    LinearGradientMode.Vertical);
				        }
			        } 
                    else
                    {
                        brush =
                            new LinearGradientBrush(rect,
                                  Color.WhiteSmoke,
                                  Color.NavajoWhite,
                                  LinearGradientMode.Vertical);
			        }
                }
                else
                {
                    // A "KO" tag replaces the NavajoWhite gradient with a vertical
                    // WhiteSmoke-to-red one, regardless of selection.
                    brush =
                          new LinearGradientBrush(rect,
                                Color.WhiteSmoke,
                                Color.FromArgb(255, 76, 76),
                                LinearGradientMode.Vertical);
                }

                // Disabled state wins over both the selection and the "KO" choice.
                if (!enumSelf.Property.Enabled)
                {
                    brush =
                       new LinearGradientBrush(rect,
                              Color.WhiteSmoke,
                              Color.LightGray,
                              LinearGradientMode.Vertical);
                }

			    graphics.FillRectangle(brush, rectClip);
			    brush.Dispose();
		    }
		    finally
		    {
			    if(brush != null)
				    brush.Dispose();
		    }
        }

        /// <summary>
        /// Draws the text of a sub-category
        /// </summary>
        public override void DrawSubCategoryLabelText(Graphics graphics, Rectangle rect, Rectangle rect1, Color textColor, PropertyEnumerator enumSelf)
        {
            // The rect argument is not used; the text is placed in rect1.
            Font font = _useBoldFontForCategories ? new Font(Grid.Font, FontStyle.Bold) : Grid.Font;
            // LabelTextFormat combines to 0x8824: vertically centered single line, no '&' mnemonic
            // handling, cut with an ellipsis when the name is too long.
            Win32Calls.DrawText(graphics, enumSelf.Property.DisplayName, ref rect1, font, textColor, LabelTextFormat);
        }

        /// <summary>
        /// Draws the text of a category
        /// </summary>
        public override void DrawCategoryLabelText(Graphics graphics, Rectangle rect, Rectangle rect1, System.Drawing.Color textColor, PropertyEnumerator enumSelf)
        {
            Font font = _useBoldFontForCategories ? new Font(Grid.Font, FontStyle.Bold) : Grid.Font;
            
            // The textColor passed in is discarded: a category with Id 0 is drawn red and every
            // other one black.
            if (enumSelf.Property.Id == 0)
            {
                textColor = Color.Red;
            }
            else
            {
                textColor = Color.Black;
            }

            Win32Calls.DrawText(graphics, 
                                enumSelf.Property.DisplayName, 
                                ref rect1, 
                                font, 
                                textColor, 
                                LabelTextFormat);
        }


        /// <summary>
        /// Draws the background of the comments window
        /// </summary>
        public override void DrawCommentsBackground(Graphics graphics, Rectangle commentRect)
        {
            Brush brush = null;
            try
            {
                // Any failure here is swallowed, for example LinearGradientBrush rejecting an
                // intersection of zero width or height, and the panel is then left as it was.
                try
                {
                    // The gradient is sized to the visible part of the panel, but the fill below
                    // covers all of commentRect, where the brush's default tiling repeats it.
                    Rectangle rect =
                           Rectangle.Intersect(commentRect, Rectangle.Round(graphics.ClipBounds));
                    brush =
                        new LinearGradientBrush(rect,
                              Color.WhiteSmoke,
                              Color.LightGray,
                              LinearGradientMode.Vertical);
                    graphics.FillRectangle(brush, commentRect);
                    // DrawRectangle with a one-pixel pen covers Width+1 by Height+1 pixels, so
                    // shrinking by one keeps the border inside; a 200x70 panel gets a border
                    // exactly 200x70 pixels wide and high.
                    commentRect.Width -= 1;
                    commentRect.Height -= 1;
                    // The pen comes from SystemPens, so it is not disposed here.
                    graphics.DrawRectangle(System.Drawing.SystemPens.FromSystemColor(System.Drawing.SystemColors.GrayText), commentRect);
                    brush.Dispose();
                }
                catch
                {
                }
            }
            finally
            {
                if (brush != null)
                    brush.Dispose();
            
            }
        }

        /// <summary>
        /// Draws the background of the gap between the grid and the comment window
        /// </summary>
        public override void DrawCommentsGap(Graphics graphics, Rectangle rect)
        {
            SolidBrush brush = null;
            try
            {
                // The gap takes the grid's BackColor, not the comments gradient.
                brush = new SolidBrush(Grid.BackColor);
                graphics.FillRectangle(brush, rect);
                brush.Dispose();
            }
            finally
            {
                if (brush != null)
                    brush.Dispose();
            
            }
        }

        /// <summary>
        /// Draws the plus/minus sign of a visible category/sub-category
        /// </summary>
        public override void DrawPlusMinusSign(Graphics graphics, Control control, Rectangle itemRect, PropertyEnumerator propEnum)
        {
            Pen pen = null;
            Brush brush = null;
            try
            {
                // gets the property
                VisualHint.SmartPropertyGrid.Property prop = propEnum.Property;

                // Properties with Id 0 get no sign drawn at all.
                if (prop.Id != 0)
                {
                    // gets the sign rect
                    Rectangle rectSign = prop.GetSignRect(itemRect, propEnum);

                    // gets the clipping rect
                    Rectangle rectClip =
                        Rectangle.Intersect(rectSign, Rectangle.Round(graphics.ClipBounds));
                    // Nothing to do when the sign box lies outside the clip bounds.
                    if (rectClip.IsEmpty)
                        return;

                    // paints the sign
                    if (Application.RenderWithVisualStyles)
                    {
                        // calls the method of the base class
                        base.DrawPlusMinusSign(graphics, control, itemRect, propEnum);
                    }
                    else
                    {
                        // gets the border color
                        Color border;
                        // This hand-drawn path runs only without visual styles. Every branch below
                        // assigns CornflowerBlue, so selection and focus do not change the border
                        // color.
                        if (prop.Selected)
                        {
                            if (Grid.GridContainsFocus && !DrawSelectedStateAsFocusRect ||
                                !(propEnum.Property is VisualHint.SmartPropertyGrid.SubCategory) &&
                               (Grid.Focused || Grid.ContainsFocus))
                            {
                                border = Color.CornflowerBlue;
                            }
                            else
                            {
                                border = Color.CornflowerBlue;
                            }
                        }
                        else
                        {
                            border = Color.CornflowerBlue;
                        }

                        // The box gets a diagonal WhiteSmoke-to-CornflowerBlue fill before the
                        // border and the glyph are drawn over it.
                        brush =
                           new LinearGradientBrush(rectSign,
                                Color.WhiteSmoke,
                                Color.CornflowerBlue,
                                LinearGradientMode.ForwardDiagonal);
                        graphics.FillRectangle(brush, rectSign);

                        // paints the + and - signs
                        pen = new Pen(border);
                        graphics.DrawRectangle(pen, rectSign);
                        pen = new Pen(Color.Black);
                        // Integer division picks the center pixel; a 9x9 box at (10,20) has its
                        // center at (14,24).
                        Point ptCenter =
                            new Point(rectSign.X + rectSign.Width / 2,
                                rectSign.Y + rectSign.Height / 2);
                        // The horizontal bar spans five pixels, center ±2; in the example it runs
                        // from x=12 to x=16 at y=24.
                        graphics.DrawLine(pen, ptCenter.X - 2, ptCenter.Y, ptCenter.X + 2, ptCenter.Y);
                        // The vertical bar is added only while collapsed, so a collapsed item
                        // shows '+' and an expanded one shows '-'.
                        if (!prop.Expanded)
                        {
                            graphics.DrawLine(pen, ptCenter.X, ptCenter.Y - 2, ptCenter.X, ptCenter.Y + 2);
                        }
                        pen.Dispose();
                    }
                }
            }
            finally
            {
                // Runs on the early returns too, disposing whichever pen and brush were assigned
                // last.
                if (pen != null)
                    pen.Dispose();
                if (brush != null)
                    brush.Dispose();
            }
        }
    }
}
