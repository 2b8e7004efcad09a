using System;
using System.Windows.Forms;

using Janus.Windows.UI.StatusBar;

namespace calravia.TiPABX.Managers
{
    /// <summary>
    /// Raised by ProjectFileManager when the project's file status changes; a null fileName keeps
    /// the name shown.
    /// </summary>
    delegate void ProjectFileStatusChangeEventHandler(object sender, ProjectFileManager.FileStatus status, string fileName);

    /// <summary>
    /// Shows on the main window's status bar the project's validity (panel "validity"), its file
    /// status (panel "filestatus") and its file name (panel "filename").
    /// </summary>
    class StatusbarManager
    {
        /// <summary>
        /// Positions of the status images in MainForm.imageListGeneric.
        /// </summary>
        private const int imgInvalid = 0;
        private const int imgValid = 1;
        private const int imgNotSaved = 2;
        private const int imgSaved = 3;
        private const int imgModified = 4;

        private UIStatusBar _statusBar;
        private ImageList _imageList;

        private ProjectFileManager.FileStatus _fileStatus = ProjectFileManager.FileStatus.notSaved;
        private string _fileName = null;
        /// <summary>
        /// Null until the validity of the project has been checked.
        /// </summary>
        private bool? _valid = null;

        public StatusbarManager(UIStatusBar statusBar, ImageList imageList)
        {
            _statusBar = statusBar;
            _imageList = imageList;
            RefreshStatusBar();
        }

        internal void ProjectFileStatusChanged(object sender, ProjectFileManager.FileStatus status, string fileName)
        {
            _fileStatus = status;
            if (fileName != null)
                _fileName = fileName;
            RefreshStatusBar();
        }

        internal void SetValidity(bool? valid)
        {
            _valid = valid;
            RefreshStatusBar();
        }

        /// <summary>
        /// Redraws the three panels; an unsaved project shows the "not saved" text of the current
        /// language.
        /// </summary>
        public void RefreshStatusBar()
        {
            UIStatusBarPanel validity = _statusBar.Panels["validity"];
            validity.Image = _valid.HasValue ? _imageList.Images[_valid.Value ? imgValid : imgInvalid] : null;
            validity.ToolTipText = _valid.HasValue ? GenericUtility.RM.GetString(_valid.Value ? "statusBar.valid" : "statusBar.invalid") : string.Empty;

            UIStatusBarPanel fileStatus = _statusBar.Panels["filestatus"];
            if ((_fileStatus & ProjectFileManager.FileStatus.modified) == ProjectFileManager.FileStatus.modified)
            {
                fileStatus.Image = _imageList.Images[imgModified];
                fileStatus.ToolTipText = GenericUtility.RM.GetString("statusBar.modified");
            }
            else if (_fileStatus == ProjectFileManager.FileStatus.saved)
            {
                fileStatus.Image = _imageList.Images[imgSaved];
                fileStatus.ToolTipText = GenericUtility.RM.GetString("statusBar.saved");
            }
            else
            {
                fileStatus.Image = _imageList.Images[imgNotSaved];
                fileStatus.ToolTipText = GenericUtility.RM.GetString("statusBar.notSaved");
            }

            _statusBar.Panels["filename"].Text = ((_fileStatus & ProjectFileManager.FileStatus.notSaved) == ProjectFileManager.FileStatus.notSaved || _fileName == null)
                ? GenericUtility.RM.GetString("projectNotSaved") : _fileName;
        }
    }
}
