/*
 * Shows one command-box text cell, styled from its CBoxText settings, in the text control
 * inherited from the base container. It re-raises that control's left single clicks and double
 * clicks as panel events. PanelCommand finds it by TextId when a text value has to change.
 */
using System;
using calravia.ixnonix.Entity2;
using System.Drawing;
using System.Windows.Forms;
using calravia.ixnonix.Panels;
using calravia.ixnonix.Utility;

namespace calravia.ixnonix
{
    internal class PanelCBoxText : PanelBoxTextContainer
    {
        private CBoxText cbt;
        public PanelCBoxText(CBoxText cbt, int w, int h)
        {
            this.cbt = cbt;
            this.txt.TextAlign = AlignmentConverter.HVAlignmentToContentAlignment(cbt.OAlign, cbt.VAlign);
            this.txt.Size = new Size(w, h);
            // FontSize is a string parsed with the current culture, so a non-numeric value throws
            // FormatException.
            this.txt.Font = new Font(cbt.Font, float.Parse(cbt.FontSize));
            // Colours are HTML-style strings such as "#FF0000" or colour names.
            this.txt.ForeColor = ColorTranslator.FromHtml(cbt.TextColor);
            this.txt.BackColor = ColorTranslator.FromHtml(cbt.BackColor);
            this.txt.MouseDown -= new MouseEventHandler(txt_MouseDown);
            this.txt.MouseDown += new MouseEventHandler(txt_MouseDown);
            this.txt.DoubleClick -= new EventHandler(txt_DoubleClick);
            this.txt.DoubleClick += new EventHandler(txt_DoubleClick);
            // The panel takes exactly the text control's size, which is the cell size w by h.
            this.Size = new Size(txt.Size.Width, txt.Size.Height);
            this.Controls.Add(this.txt);
        }

        private void txt_DoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }

        private void txt_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                this.OnMouseDown(e);
            }
        }

        public short GetTextId()
        {
            return this.cbt.TextId;
        }
    }
}
