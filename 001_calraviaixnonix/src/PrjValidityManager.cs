using calravia.ixnonix.Entity2.Project;
using calravia.ixnonix.PrjValidity;
using System.Collections.Generic;

namespace calravia.ixnonix
{
    internal class PrjValidityManager
    {
        private PrjValidityGridEx _grid;
        private ProjectValidity _prjValidity;
        private ViewMode _viewMode = ViewMode.Errors | ViewMode.Warnings;

        public PrjValidityManager(PrjValidityGridEx grid)
        {
            _grid = grid;
        }

        private void Update()
        {
            Update(_prjValidity);
        }

        internal void Update(ProjectValidity prjValidity)
        {
            _prjValidity = prjValidity;
            List<GridMessage> lstMessages = new List<GridMessage>();
     
            if ((_viewMode & ViewMode.Errors) == ViewMode.Errors)
            {
                List<Property> lstErrors = prjValidity.GetErrors();

                foreach (Property prop in lstErrors)
                {
                    lstMessages.Add(new GridMessage(MessageType.Error, prop.ItemValidityInfo, prop)); 
                }
            }

            if ((_viewMode & ViewMode.Warnings) == ViewMode.Warnings)
            {
                List<Property> lstWarnings = prjValidity.GetWarnings();
                foreach (Property prop in lstWarnings)
                {
                    lstMessages.Add(new GridMessage(MessageType.Warning, prop.ItemValidityInfo, prop)); 
                }
            }

            try
            {
                _grid.LockDraw();
                _grid.SetDataBinding(lstMessages, string.Empty);
                _grid.RetrieveStructure();
                _grid.FormatGrid();
            }
            finally
            {
                _grid.UnlockDraw();
            }

            _grid.Refresh();
        }

        internal void uiCheckBoxErrors_CheckedChanged ( object sender, System.EventArgs e)
        {
            if((sender as Janus.Windows.EditControls.UICheckBox).Checked)
            {
                _viewMode |= ViewMode.Errors;
            }
            else
            {
                _viewMode &= ~ViewMode.Errors;
            }
            
            Update();
        }

        internal void uiCheckBoxWarnings_CheckedChanged(object sender, System.EventArgs e)
        {
            if ((sender as Janus.Windows.EditControls.UICheckBox).Checked)
            {
                _viewMode |= ViewMode.Warnings;
            }
            else
            {
                _viewMode &= ~ViewMode.Warnings;
            }

            Update();
        }

        public enum ViewMode
        {
            None = 0,
            Errors = 1,
            Warnings = 2,
        }
    }
}
