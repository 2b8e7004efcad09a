// Stand-in for the maker's CalraVia.GUI.CommonComponents.Grids.PropertyGrids (BTPropertyGrid and its property status tags) over the SmartPropertyGrid stand-in.
using System.Drawing;
using Control = System.Windows.Forms.Control;
using ToolTip = System.Windows.Forms.ToolTip;
using ToolTipIcon = System.Windows.Forms.ToolTipIcon;
using VisualHint.SmartPropertyGrid;

namespace CalraVia.GUI.CommonComponents.Grids.PropertyGrids
{
    /// <summary>Status of a property's value, kept in the property's Tag.</summary>
    public enum PropertyStatusTags
    {
        OK,
        WARNING
    }

    /// <summary>A property's status and the message that explains it, kept in the property's Tag.</summary>
    public class BTPropertyTag
    {
        public BTPropertyTag(PropertyStatusTags prpStatus)
        {
            PrpStatus = prpStatus;
        }

        public PropertyStatusTags PrpStatus { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// A property grid that shows the data of one node (SetData, Draw). A property whose Tag is a
    /// BTPropertyTag in WARNING status has its value drawn on a warning colour.
    /// </summary>
    public abstract class BTPropertyGrid : PropertyGrid
    {
        public enum MessageLevel
        {
            warning
        }

        static ToolTip _tooltip;

        protected BTPropertyGrid()
        {
            DrawManager = new StatusDrawManager();
        }

        public abstract void SetData(object data);

        public abstract void Draw(string nodeLabel);

        /// <summary>
        /// Shows message in a balloon under the editor of a property; the title is the property's
        /// name when none is given.
        /// </summary>
        public static void ShowTooltip(string message, string title, Control inPlaceCtrl, PropertyEnumerator propEnum, MessageLevel level)
        {
            if (_tooltip == null)
            {
                _tooltip = new ToolTip();
                _tooltip.IsBalloon = true;
            }
            _tooltip.ToolTipTitle = title ?? propEnum.Property.DisplayName;
            _tooltip.ToolTipIcon = ToolTipIcon.Warning;
            _tooltip.Show(message, inPlaceCtrl, 0, inPlaceCtrl.Height, 5000);
        }

        /// <summary>
        /// A refused value shows the validator's message in a balloon under the editor.
        /// </summary>
        protected override void OnValueValidation(ValueValidationEventArgs e)
        {
            base.OnValueValidation(e);
            if (InPlaceControl != null)
                ShowTooltip(e.Message, null, InPlaceControl, e.PropertyEnum, MessageLevel.warning);
        }

        class StatusDrawManager : DotnetDrawManager
        {
            public override void DrawPropertyValueBackground(Graphics graphics, Rectangle rect, PropertyEnumerator enumerator, PropertyValue.DrawValueIn drawValueIn)
            {
                BTPropertyTag tag = enumerator.Property.Tag as BTPropertyTag;
                if (tag == null || tag.PrpStatus != PropertyStatusTags.WARNING)
                {
                    base.DrawPropertyValueBackground(graphics, rect, enumerator, drawValueIn);
                    return;
                }
                using (Brush brush = new SolidBrush(Color.LightYellow))
                {
                    graphics.FillRectangle(brush, rect);
                }
            }
        }
    }
}
