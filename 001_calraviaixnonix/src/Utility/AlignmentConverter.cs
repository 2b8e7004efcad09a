using System;
using System.Drawing;
using CalraVia.Core.Exceptions;

namespace calravia.ixnonix.Utility
{
    class AlignmentConverter
    {
        /// <summary>
        /// Convert a couple of alignment in the target GUI protocol format, to a ContentAlignment value
        /// Oalign are         (LEFT, CENTER, RIGHT)  in the TEXT AREA, COLUMN(0:1:2) and WRITE_MESSAGE command
        /// TextAlign are      (LEFT, CENTER, RIGHT)  in the TEXT AREA, COLUMN(0:1:2) and WRITE_MESSAGE command
        /// VAlign are         (TOP, MIDDLE, BOTTOM)  in the TEXT AREA ROW(0:1)
        /// VTextAlign are     (TOP, MIDDLE, BOTTOM)  in the WRITE_MESSAGE command
        /// </summary>
        public static ContentAlignment HVAlignmentToContentAlignment(calravia.ixnonix.Entity2.TxtOAlign oAlign, calravia.ixnonix.Entity2.TxtVAlign vAlign)
        {

            // Pairs the horizontal and vertical values into one ContentAlignment; any combination
            // not matched below falls through to MiddleCenter.
            switch (oAlign)
            {
                case calravia.ixnonix.Entity2.TxtOAlign.Left:
                    switch (vAlign)
                    {
                        case calravia.ixnonix.Entity2.TxtVAlign.Top: return ContentAlignment.TopLeft;
                        case calravia.ixnonix.Entity2.TxtVAlign.Middle: return ContentAlignment.MiddleLeft;
                        case calravia.ixnonix.Entity2.TxtVAlign.Bottom: return ContentAlignment.BottomLeft;
                        // A vertical value outside Top, Middle and Bottom leaves the inner switch
                        // and ends at the MiddleCenter fallback.
                        default: break;
                    }
                    break;
                case calravia.ixnonix.Entity2.TxtOAlign.Center:
                    switch (vAlign)
                    {
                        case calravia.ixnonix.Entity2.TxtVAlign.Top: return ContentAlignment.TopCenter;
                        case calravia.ixnonix.Entity2.TxtVAlign.Middle: return ContentAlignment.MiddleCenter;
                        case calravia.ixnonix.Entity2.TxtVAlign.Bottom: return ContentAlignment.BottomCenter;
                        default: break;
                    }
                    break;
                case calravia.ixnonix.Entity2.TxtOAlign.Right:
                    switch (vAlign)
                    {
                        case calravia.ixnonix.Entity2.TxtVAlign.Top: return ContentAlignment.TopRight;
                        case calravia.ixnonix.Entity2.TxtVAlign.Middle: return ContentAlignment.MiddleRight;
                        case calravia.ixnonix.Entity2.TxtVAlign.Bottom: return ContentAlignment.BottomRight;
                        default: break;
                    }
                    break;
                default: break;
            }
            // Fallback for undefined enum values, so callers always get a usable alignment and no
            // exception is thrown.
            return ContentAlignment.MiddleCenter;
        }
    }
}
