using System;
using System.Collections.Generic;
using CalraVia.GUI.CommonComponents.Grids.PropertyGrids;
using VisualHint.SmartPropertyGrid;
using calravia.ixnonix.Entity2.Project;
using calravia.ixnonix.Utility;

namespace calravia.ixnonix.PropertyGrids
{
    internal class IXNONIXPropertyGrid : BTPropertyGrid
    {
        public event RunIXNONIXEventHandler RunIXNONIXEvent;

        /// <summary>
        /// The object shown and the values its properties had when shown or last changed, to
        /// tell the previous value of an edit
        /// </summary>
        private GUIObjectInst _guiObjInst;
        private List<string> _shownValues = new List<string>();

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
        {
            _guiObjInst = data as GUIObjectInst;
            _shownValues.Clear();
            for (int i = 0; i < _guiObjInst.Properties.Count; i++)
                _shownValues.Add(_guiObjInst.Properties[i].PValue1);
        }

        /// <summary>
        /// A value committed in the grid is notified by its property, with the previous value
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (_guiObjInst == null)
                return;

            for (int i = 0; i < _guiObjInst.Properties.Count; i++)
            {
                Entity2.Project.Property prp = _guiObjInst.Properties[i];
                if (prp.LinkedSPGPrp != null && prp.LinkedSPGPrp.Property == e.PropertyEnum.Property)
                {
                    string oldValue = _shownValues[i];
                    _shownValues[i] = prp.PValue1;
                    if (oldValue != prp.PValue1)
                        prp.NotifyPropertyChangeByPrp(this, oldValue, prp.PValue1);
                    return;
                }
            }
        }

        public override void Draw(string nodeLabel)
        { }
    }
}
