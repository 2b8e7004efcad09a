using System;
using CalraVia.GUI.CommonComponents.Grids.PropertyGrids;
using calravia.ixnonix.Utility;

namespace calravia.ixnonix.PropertyGrids
{
    internal class IXNONIXPropertyGrid : BTPropertyGrid
    {
        public event RunIXNONIXEventHandler RunIXNONIXEvent;

        public IXNONIXPropertyGrid()
        {
            this.PropertyVerticalMargin = 2;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (GenericUtility.ThemeParser != null)
                GenericUtility.ThemeParser.ApplyTheme(this);
        }

        public override void SetData(object data)
        { }

        public override void Draw(string nodeLabel)
        { }
    }
}
