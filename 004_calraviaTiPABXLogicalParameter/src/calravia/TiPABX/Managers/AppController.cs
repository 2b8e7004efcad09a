using System;
using System.Windows.Forms;

using Janus.Windows.EditControls;

using calravia.TiPABX.Utility;
using calravia.TiPABX.LogicalParameter.Service;

namespace calravia.TiPABX.Managers
{
    /// <summary>
    /// Carries out the user's actions for MainForm and FormConfCompleted: wizard navigation,
    /// project files, device transfers and exit. MainForm.InitManagers creates it through
    /// CreateInstance.
    /// </summary>
    class AppController
    {
        public event StepChangedEventHandler StepChanged;

        private MainForm _mainForm;
        private StatusbarManager _statusBarManager;
        private IXNONIXManager _ixnonixManager;
        private ProjectFileManager _prjManager;
        private WizardManager _wizardManager;
        private LogParScenariManager _lpScenariManager;
        private ProjectValidityManager _prjValidityManager;
        private FinalStepManager _finalStepManager;
        private UIButton _saveButton;
        private OpenFileDialog _openFileDialog;
        private SaveFileDialog _saveFileDialog;

        /// <summary>
        /// Set once Exit has approved closing, so the FormClosing that follows does not ask again.
        /// </summary>
        private bool _exitApproved = false;

        private AppController(MainForm mainForm, StatusbarManager statusBarManager, IXNONIXManager ixnonixManager,
            ProjectFileManager prjManager, WizardManager wizardManager, LogParScenariManager lpScenariManager,
            ProjectValidityManager prjValidityManager, FinalStepManager finalStepManager, UIButton saveButton,
            OpenFileDialog openFileDialog, SaveFileDialog saveFileDialog)
        {
            _mainForm = mainForm;
            _statusBarManager = statusBarManager;
            _ixnonixManager = ixnonixManager;
            _prjManager = prjManager;
            _wizardManager = wizardManager;
            _lpScenariManager = lpScenariManager;
            _prjValidityManager = prjValidityManager;
            _finalStepManager = finalStepManager;
            _saveButton = saveButton;
            _openFileDialog = openFileDialog;
            _saveFileDialog = saveFileDialog;

            _prjManager.ProjectFileStatusChanged += new ProjectFileStatusChangeEventHandler(_statusBarManager.ProjectFileStatusChanged);
            _lpScenariManager.ProjectModified += new ProjectModifiedEventHandler(_prjManager.SetPrjModified);
            _ixnonixManager.ProjectModified += new calravia.ixnonix.ProjectModifiedEventHandler(_ixnonixManager_ProjectModified);
        }

        internal static AppController CreateInstance(MainForm mainForm, StatusbarManager statusBarManager, IXNONIXManager ixnonixManager,
            ProjectFileManager prjManager, WizardManager wizardManager, LogParScenariManager lpScenariManager,
            ProjectValidityManager prjValidityManager, FinalStepManager finalStepManager, UIButton saveButton,
            OpenFileDialog openFileDialog, SaveFileDialog saveFileDialog)
        {
            return new AppController(mainForm, statusBarManager, ixnonixManager, prjManager, wizardManager, lpScenariManager,
                prjValidityManager, finalStepManager, saveButton, openFileDialog, saveFileDialog);
        }

        #region Navigation

        /// <summary>
        /// Going back enters the IXNONIX step on its last page.
        /// </summary>
        public void Navigate(WizardManager.NavigationTarget target)
        {
            Navigate(target, target == WizardManager.NavigationTarget.Back);
        }

        /// <summary>
        /// Moves the wizard and shows the new step. The IXNONIX step shows the project in the
        /// designer, on its last page when goToIXNONIXLastPage. The logical-parameters step opens
        /// the editor (FormLogicalParameters) and, once it is closed, shows the project's validity
        /// and goes back to the final step.
        /// </summary>
        public void Navigate(WizardManager.NavigationTarget target, bool goToIXNONIXLastPage)
        {
            WizardManager.WizardStep step = _wizardManager.Move(target);

            _mainForm.UpdateUI(step);

            if (step == WizardManager.WizardStep.FinalStep)
                _finalStepManager.Localize();

            if (StepChanged != null)
                StepChanged(step, goToIXNONIXLastPage);

            if (step == WizardManager.WizardStep.IXNONIX)
                _ixnonixManager.OpenProject(goToIXNONIXLastPage);

            // MainForm.InitControls disables Save; a loaded project can be saved from every step
            // but the start menu.
            _mainForm.ToggleSaveButtonState(step != WizardManager.WizardStep.StartMenu && IsPrjLoaded());

            if (step == WizardManager.WizardStep.LPScenari)
            {
                _lpScenariManager.ShowEditor(_mainForm, "root");
                _prjValidityManager.CheckValidity(_mainForm);
                Navigate(WizardManager.NavigationTarget.Back);
            }
        }

        /// <summary>
        /// A project is loaded once it has a file: after New, Open or Upload.
        /// </summary>
        public bool IsPrjLoaded()
        {
            return (_prjManager.GetCurrentstatus() & ProjectFileManager.FileStatus.notSaved) == 0;
        }

        /// <summary>
        /// Shows the configuration-completed dialog; its closing button leads to the logical
        /// parameters.
        /// </summary>
        internal void ConfCompletedAction(Form owner)
        {
            using (FormConfCompleted form = new FormConfCompleted())
            {
                form.ShowDialog(owner);
            }
            Navigate(WizardManager.NavigationTarget.LogicalParameters);
        }

        #endregion

        #region Project actions

        public void NewProject()
        {
        }

        public void OpenProject()
        {
        }

        public void SaveProject()
        {
        }

        #endregion

        #region Device actions

        public void UploadAction(Form owner, bool askConfirm)
        {
        }

        public void DownloadExtraAndConfAction(Form owner, bool askConfirm)
        {
        }

        public void DownloadNationAction(bool askConfirm)
        {
        }

        public void DownloadSchemaAction(bool askConfirm)
        {
        }

        public void UpdateFirmwareAction(Form owner, bool askConfirm)
        {
        }

        public void RequestDeviceInfoAction(Form owner)
        {
        }

        #endregion

        private void _ixnonixManager_ProjectModified(object sender, calravia.ixnonix.ModificationSource sourceType, object args, bool mustCheckProjectValidity)
        {
            _prjManager.SetPrjModified();
        }

        /// <summary>
        /// Offers to save a modified project, then closes the main window. Returns false when the
        /// user cancels.
        /// </summary>
        public bool Exit()
        {
            if (_exitApproved)
                return true;

            if (_prjManager.IsModified())
            {
                bool cancel;
                bool discardChanges;
                _prjManager.Save(true, out cancel, out discardChanges);
                if (cancel)
                    return false;
            }

            _exitApproved = true;
            _mainForm.Close();
            return true;
        }
    }
}
