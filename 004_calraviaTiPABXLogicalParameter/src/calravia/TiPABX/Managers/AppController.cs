using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using Janus.Windows.EditControls;

using CalraVia.Core.Devices;
using CalraVia.Core.Utils;
using CalraVia.Core.Exceptions;

using calravia.TiPABX.Utility;
using calravia.TiPABX.Managers.Download;
using calravia.TiPABX.Managers.Upload;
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

        /// <summary>
        /// Sub folder of the temporary folder where OpenProject unpacks and converts a project.
        /// </summary>
        private const string OpenFolderName = "open";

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
            // The designer's unsaved edits reach conf.xml, converted as Save converts them, before the
            // IXNONIX step is left or shown again.
            if (_wizardManager.GetCurrentStep() == WizardManager.WizardStep.IXNONIX && _ixnonixManager.IsProjectLoaded && _prjManager.IsModified())
            {
                _ixnonixManager.SaveConf();
                new calravia.TiPABX.src.PhysicalParameter.IxnoNix.Converter.ProjectConverter(_ixnonixManager.ConfFileName).Run();
            }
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

        /// <summary>
        /// Offers to save a modified project, asks for a schema, a services file and the new
        /// project's file, creates the project from the templates of appResources.dll and shows it
        /// in the IXNONIX step.
        /// </summary>
        public void NewProject()
        {
            if (!SaveModifiedProject())
                return;

            string schemaFile = ChooseSchemaFile("newProject.schema", "schemaFiles", AppAttributes.schemaFileSearchPattern);
            if (schemaFile == null)
                return;
            string servicesFile = ChooseSchemaFile("newProject.services", "servicesFiles", AppAttributes.servicesFileSearchPattern);
            if (servicesFile == null)
                return;

            _saveFileDialog.FileName = String.Empty;
            if (_saveFileDialog.ShowDialog(_mainForm) != DialogResult.OK)
                return;

            _mainForm.LockUI();
            try
            {
                _ixnonixManager.CloseProject();
                _statusBarManager.SetValidity(null);
                // GetAppResources keeps the sub folders; the previous project's wav folder must not
                // end up in the new one.
                AppFolderManager.ClearFolder(FolderType.systemFolder, BTUtil.DeleteOptions.Files);
                _prjManager.GetAppResources();
                _prjManager.New(ProjectFileManager.Operation.openProject, _saveFileDialog.FileName, schemaFile, servicesFile);
            }
            finally
            {
                _mainForm.UnlockUI();
            }
            Navigate(WizardManager.NavigationTarget.Home);
        }

        /// <summary>
        /// Offers to save a modified project, asks for a project file and opens it: the archive is
        /// unpacked and converted in a folder of its own, and only when that succeeds it replaces
        /// the project of the system folder; otherwise the open project stays as it was.
        /// </summary>
        public void OpenProject()
        {
            if (!SaveModifiedProject())
                return;

            _openFileDialog.FileName = String.Empty;
            if (_openFileDialog.ShowDialog(_mainForm) != DialogResult.OK)
                return;

            string fileName = _openFileDialog.FileName;
            string previousFileName = _prjManager.FileName;
            string workingFolder = Path.Combine(AppFolderManager.GetFolder(FolderType.temporaryFolder), OpenFolderName);
            int swVer;
            bool saveProject;

            _mainForm.LockUI();
            try
            {
                if (Directory.Exists(workingFolder))
                    Directory.Delete(workingFolder, true);
                try
                {
                    // TryOpen unpacks only uploads: a project file is unpacked here, with the
                    // password ProjectFileManager saves it with.
                    BTUtil.UnzipAll(fileName, "PROJECT_ARCHIVE_PASSWORD", workingFolder);
                }
                catch (Exception)
                {
                    throw new BTException(3, string.Empty);
                }
                _prjManager.TryOpen(ProjectFileManager.Operation.openProject, workingFolder, fileName, out swVer, out saveProject);
            }
            catch (Exception)
            {
                _prjManager.RollbackOpen();
                _prjManager.SetFileName(previousFileName);
                _mainForm.UnlockUI();
                throw;
            }

            try
            {
                _ixnonixManager.CloseProject();
                _statusBarManager.SetValidity(null);
                AppFolderManager.ClearFolder(FolderType.systemFolder, BTUtil.DeleteOptions.Files);
                _prjManager.GetAppResources();
                BTUtil.copyDirectory(workingFolder, AppFolderManager.GetFolder(FolderType.systemFolder));
                Directory.Delete(workingFolder, true);
                _prjManager.CommitOpen();

                // TryOpen completed the prompts of the project: the file gets them too.
                if (saveProject)
                {
                    bool cancel;
                    bool discardChanges;
                    _prjManager.Save(false, out cancel, out discardChanges);
                }
            }
            finally
            {
                _mainForm.UnlockUI();
            }
            Navigate(WizardManager.NavigationTarget.Home);
        }

        /// <summary>
        /// Saves the project into its file.
        /// </summary>
        public void SaveProject()
        {
            bool cancel;
            bool discardChanges;

            _mainForm.LockUI();
            try
            {
                _prjManager.Save(false, out cancel, out discardChanges);
            }
            finally
            {
                _mainForm.UnlockUI();
            }
        }

        /// <summary>
        /// Offers to save the open project when it has been modified; false when the user cancels.
        /// </summary>
        private bool SaveModifiedProject()
        {
            if (_prjManager.IsModified())
            {
                bool cancel;
                bool discardChanges;
                _prjManager.Save(true, out cancel, out discardChanges);
                return !cancel;
            }
            return true;
        }

        /// <summary>
        /// Asks for a file of the schema folder matching the pattern; null when the user cancels.
        /// </summary>
        private string ChooseSchemaFile(string titleKey, string filterKey, string pattern)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = GenericUtility.RM.GetString(titleKey);
                dialog.Filter = GenericUtility.RM.GetString(filterKey, String.Format("({0})|{0}", pattern));
                dialog.InitialDirectory = AppFolderManager.GetFolder(FolderType.schemaFolders);
                if (dialog.ShowDialog(_mainForm) != DialogResult.OK)
                    return null;
                return dialog.FileName;
            }
        }

        #endregion

        #region Device actions

        /// <summary>
        /// Reads the configuration from the PABX and opens it as a new project, saved under the
        /// name the user chooses, then shows the IXNONIX step.
        /// </summary>
        public void UploadAction(Form owner, bool askConfirm)
        {
            if (!ConfirmDeviceAction(askConfirm, "device.confirmUpload") || !SaveModifiedProject())
                return;

            _saveFileDialog.FileName = String.Empty;
            if (_saveFileDialog.ShowDialog(owner) != DialogResult.OK)
                return;

            string workingFolder = Path.Combine(AppFolderManager.GetFolder(FolderType.temporaryFolder), OpenFolderName);
            string previousFileName = _prjManager.FileName;
            int swVer;
            bool saveProject;

            _mainForm.LockUI();
            try
            {
                if (Directory.Exists(workingFolder))
                    Directory.Delete(workingFolder, true);
                string confZip = UploadManager.UploadConf(AppFolderManager.GetFolder(FolderType.temporaryFolder));
                try
                {
                    _prjManager.TryOpen(ProjectFileManager.Operation.upload, workingFolder, confZip, out swVer, out saveProject);
                }
                finally
                {
                    File.Delete(confZip);
                }
            }
            catch (Exception)
            {
                _prjManager.RollbackOpen();
                _prjManager.SetFileName(previousFileName);
                _mainForm.UnlockUI();
                throw;
            }

            try
            {
                _ixnonixManager.CloseProject();
                _statusBarManager.SetValidity(null);
                AppFolderManager.ClearFolder(FolderType.systemFolder, BTUtil.DeleteOptions.Files);
                _prjManager.GetAppResources();
                BTUtil.copyDirectory(workingFolder, AppFolderManager.GetFolder(FolderType.systemFolder));
                Directory.Delete(workingFolder, true);
                _prjManager.CommitOpen();
                // Saves the uploaded project under its new name.
                _prjManager.New(ProjectFileManager.Operation.upload, _saveFileDialog.FileName, string.Empty, string.Empty);
            }
            finally
            {
                _mainForm.UnlockUI();
            }
            Navigate(WizardManager.NavigationTarget.Home);
        }

        /// <summary>
        /// Saves the project and sends it to the PABX with its extras: the courtesy music and the
        /// nation's prompts.
        /// </summary>
        public void DownloadExtraAndConfAction(Form owner, bool askConfirm)
        {
            if (!ConfirmDeviceAction(askConfirm, "device.confirmDownload"))
                return;
            bool cancel;
            bool discardChanges;
            _prjManager.Save(false, out cancel, out discardChanges);

            _mainForm.LockUI();
            try
            {
                ClearDeviceScratch();
                _prjManager.CreateCourtesyMusicExtra();
                _prjManager.CopyNationExtra();
                DownloadManager.DownloadExtraAndConf(_prjManager.FileName, AppFolderManager.GetFolder(FolderType.temporaryFolder));
            }
            finally
            {
                ClearDeviceScratch();
                _mainForm.UnlockUI();
            }
            ShowDeviceMessage("device.downloadDone");
        }

        /// <summary>
        /// Sends the extra with the prompts of the project's nation group to the PABX.
        /// </summary>
        public void DownloadNationAction(bool askConfirm)
        {
            if (!ConfirmDeviceAction(askConfirm, "device.confirmDownloadNation"))
                return;
            try
            {
                ClearDeviceScratch();
                _prjManager.CopyNationExtra();
                DownloadManager.Download(Directory.GetFiles(AppFolderManager.GetFolder(FolderType.temporaryFolder), "*" + AppAttributes.ExtraFileExt));
            }
            finally
            {
                ClearDeviceScratch();
            }
            ShowDeviceMessage("device.downloadDone");
        }

        /// <summary>
        /// Sends the schema and services files of the schema folder to the PABX.
        /// </summary>
        public void DownloadSchemaAction(bool askConfirm)
        {
            if (!ConfirmDeviceAction(askConfirm, "device.confirmDownloadSchema"))
                return;
            string schemaFolder = AppFolderManager.GetFolder(FolderType.schemaFolders);
            List<string> files = new List<string>(Directory.GetFiles(schemaFolder, AppAttributes.schemaFileSearchPattern));
            files.AddRange(Directory.GetFiles(schemaFolder, AppAttributes.servicesFileSearchPattern));
            DownloadManager.Download(files);
            ShowDeviceMessage("device.downloadDone");
        }

        /// <summary>
        /// Has the PABX's boot loader write the firmware archive the user chooses, then shows the
        /// version the PABX runs.
        /// </summary>
        public void UpdateFirmwareAction(Form owner, bool askConfirm)
        {
            string firmwareArchive;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = GenericUtility.RM.GetString("device.firmwareTitle");
                dialog.Filter = GenericUtility.RM.GetString("device.firmwareFiles", "(*.zip)|*.zip");
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                    return;
                firmwareArchive = dialog.FileName;
            }
            if (!ConfirmDeviceAction(askConfirm, "device.confirmUpdate"))
                return;

            string version;
            _mainForm.LockUI();
            try
            {
                version = DownloadManager.UpdateFirmware(firmwareArchive, AppFolderManager.GetFolder(FolderType.temporaryFolder));
            }
            finally
            {
                _mainForm.UnlockUI();
            }
            ShowDeviceMessage("device.updateDone", version);
        }

        /// <summary>
        /// Shows the PABX's model and firmware version.
        /// </summary>
        public void RequestDeviceInfoAction(Form owner)
        {
            Device device = UploadManager.Connect();
            MessageBox.Show(owner, GenericUtility.RM.GetString("device.info", device.Model, device.FirmwareVersion),
                GenericUtility.RM.GetString("info.ctxMenu.deviceInfo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private bool ConfirmDeviceAction(bool askConfirm, string questionKey)
        {
            return !askConfirm || MessageBox.Show(GenericUtility.RM.GetString(questionKey), GenericUtility.RM.GetString("warning"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        private void ShowDeviceMessage(string key, params string[] args)
        {
            MessageBox.Show(GenericUtility.RM.GetString(key, args), GenericUtility.RM.GetString("device.caption"),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Empties the scratch folders the extras are built in: CreateCourtesyMusicExtra and
        /// CopyNationExtra copy without overwriting, and New takes the first archive it finds in
        /// the temporary folder.
        /// </summary>
        private void ClearDeviceScratch()
        {
            AppFolderManager.ClearFolder(FolderType.temporaryFolder, BTUtil.DeleteOptions.noRecursion);
            AppFolderManager.ClearFolder(FolderType.courtMusTmpFolder, BTUtil.DeleteOptions.Files);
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
