/*
 * Moves a PABX project between its packed archive form and a single conf.xml being edited. Opening
 * runs in two phases: TryOpen unpacks the archive, normalises it through ConvertConfFileToSingle
 * and parses conf.xml into a staging ConfManager, then CommitOpen copies that into the live
 * ConfManager or RollbackOpen drops it. Saving runs the reverse path in
 * ConvertConfFileToMultipleAndSave: conf.xml is split into parts, audio goes from WAV back to
 * A-law, extras are packed into an extra file and everything is zipped to the project path.
 * _currentStatus holds flag bits reported to ProjectFileStatusChanged subscribers, and
 * convTmp/convOut scratch folders are removed in finally blocks.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;

using CalraVia.Core.Utils;
using CalraVia.Core.Exceptions;
using CalraVia.Core.Resources;
using CalraVia.Core.FileManagement;

using calravia.TiPABX.Utility;
using calravia.TiPABX.sharedAppResources.ResourcesManager;
using calravia.TiPABX.src.PhysicalParameter.IxnoNix.Converter;

namespace calravia.TiPABX.Managers
{
    /// <summary>
    /// File &quot;conf.xml&quot; manager.
    /// </summary>
    class ProjectFileManager
    {
        /// <summary>
        /// Extension del file di progetto (senza il punto)
        /// </summary>
        public const string ProjectFileFileExtension = "pbx";

        /// <summary>
        /// Chooses the branch in TryOpen and New: upload makes TryOpen unzip the archive into the
        /// working folder first, and openProject makes New copy the default nation files;
        /// openProject is 0 and upload is implicitly 1.
        /// </summary>
        public enum Operation
        {
            openProject = 0,
            upload
        }

        /// <summary>
        /// Bit flags, so values combine: notSaved = 1, saved = 2, modified = 4. SetPrjModified ORs
        /// modified onto the current value, for example saved | modified = 6, and ResetPrjModified
        /// clears only that bit, taking 6 back to 2; the Save, open, New and other SetPrj* paths
        /// assign a single value and so drop the modified bit.
        /// </summary>
        public enum FileStatus
        {
            notSaved = 1 << 0,
            saved = 1 << 1,
            modified = 1 << 2
        }

        /// <summary>
        /// Raised with this manager, the new status and a display name: the project path after
        /// save, open or new, the localized not-saved text from SetPrjNotSaved, and null from
        /// SetPrjModified and ResetPrjModified, so subscribers must accept a null name. Each raise
        /// checks for no subscribers first.
        /// </summary>
        public event ProjectFileStatusChangeEventHandler ProjectFileStatusChanged;

        //FIELDS
        private FileStatus _currentStatus = FileStatus.notSaved;
        /// <summary>
        /// Doubles as the zip target of Save and the name shown to subscribers; the constructor
        /// fills it with the localized not-saved text through ResetFileName.
        /// </summary>
        private string _fileName = string.Empty;
        private OpenFileDialog _openFileDialog;
        private SaveFileDialog _saveFileDialog;
        private Form _parentForm;
        /// <summary>
        /// Live configuration returned by GetConfManager; CommitOpen replaces it with a fresh
        /// instance loaded from the staging copy, while GetAppResources loads into and saves the
        /// existing instance.
        /// </summary>
        private ConfManager _confManager;
        /// <summary>
        /// Staging configuration filled by TryOpen; CommitOpen reads its InnerXml and RollbackOpen
        /// sets it to null, so CommitOpen needs a successful TryOpen after any rollback.
        /// </summary>
        private ConfManager _confManagerTmp;
        private string _conf;
        private string _convFileName;
        /// <summary>
        /// Passed by ConvertToWav to the audio converter. ConvertConfFileToSingle resets it to
        /// false at the start of each open and CheckWavFiles sets it to true when message 11 is
        /// missing; nothing clears it before the next open, so later ConvertToWav calls also pass
        /// true.
        /// </summary>
        private bool _checkFileExist;

        /// <summary>
        ///     Default constructor. Here properties, file attributes and content are
        ///     initialized.
        /// </summary>
        /// <param name="saveFileDialog">save file dialog</param>
        /// <param name="parentForm">parent form</param>
        public ProjectFileManager(SaveFileDialog saveFileDialog, Form parentForm)
        {	//CONTRUCTOR
            // Both ConfManager instances exist from construction, so GetConfManager does not
            // return null before the first open; the file name starts as the localized not-saved
            // text.
            _saveFileDialog = saveFileDialog;
            _parentForm = parentForm;
            _confManager = new ConfManager();
            _confManagerTmp = new ConfManager();
            ResetFileName();
        }

        public string FileName
        {
            get { return _fileName; }
        }

        /// <summary>
        /// Only replaces the name; status is unchanged and no event is raised, so subscribers keep
        /// showing the old name until the next status change.
        /// </summary>
        public void SetFileName(string fileName)
        {
            _fileName = fileName;
        }

        /// <summary>
        ///     Saves the file and then plays the &quot;saved&quot; message.
        /// </summary>
        /// <param name="askConfirm">If it is &quot;true&quot; and the project has been modified a message
        ///             box will be shown to ask if the changes has to be saved.</param>
        /// <param name="Cancel">true if the message box has been canceled</param>
        /// <param name="DiscardChanges">true if changes have been discarded (only if the project has been
        ///             modified and the message box is showed).</param>
        public void Save(bool askConfirm, out bool Cancel, out bool DiscardChanges)
        {
            // Uses the system folder as the place conf.xml and its companion files are read from.
            Save(AppFolderManager.GetFolder(FolderType.systemFolder), askConfirm, out Cancel, out DiscardChanges);
        }

        /// <summary>
        ///     Saves the file and then plays the &quot;saved&quot; message.
        /// </summary>
        /// <param name="workingFolder">The folder where the project is shown</param>
        /// <param name="askConfirm">If it is &quot;true&quot; and the project has been modified a message
        ///             box will be shown to ask if the changes has to be saved.</param>
        /// <param name="Cancel">true if the message box has been canceled</param>
        /// <param name="DiscardChanges">true if changes have been discarded (only if the project has been
        ///             modified and the message box is showed).</param>
        public void Save(string workingFolder, bool askConfirm, out bool Cancel, out bool DiscardChanges)
        {
            DiscardChanges = false;
            Cancel = false;
            Console.WriteLine("[ProjectFileManager][Save]");
            // The box is shown whenever askConfirm is true; _currentStatus is not consulted here,
            // so callers decide whether the project counts as modified. Yes saves, No sets
            // DiscardChanges, and Cancel, which WinForms also returns when the box is closed, sets
            // Cancel and leaves at once.
            if (askConfirm)
            {
                DialogResult dr = MessageBox.Show(GenericUtility.RM.GetString("saveChanges", _fileName), GenericUtility.RM.GetString("warning"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                switch (dr)
                {
                    case DialogResult.Cancel:
                        Cancel = true;
                        return;
                    case DialogResult.Yes:
                        break;
                    case DialogResult.No:
                        DiscardChanges = true;
                        break;
                }
            }
            // After No nothing is written, the status keeps its modified bit and no event is
            // raised.
            if (DiscardChanges)
                return;

            //aggiorno il file Conf file
            WizardManager.WizardStep step = AppHelper.WizardManager.GetCurrentStep();
            // The IXNONIX state is saved and converted before ConvertConfFileToMultipleAndSave reads
            // conf.xml and the other files from workingFolder.
            if (step == WizardManager.WizardStep.IXNONIX)
            {
                AppHelper.IXNONIXManager.SaveConf();

                // Conversion to IxnoNix old version
                calravia.TiPABX.src.PhysicalParameter.IxnoNix.Converter.ProjectConverter ixnoNixProjectConverter = new ProjectConverter(AppHelper.IXNONIXManager.ConfFileName);
                ixnoNixProjectConverter.Run();
                // Conversion to IxnoNix old version ended
            }
            // _fileName is the path of the zip that gets written, so it must hold the real project
            // path rather than the placeholder set by ResetFileName. Conversion failures surface
            // as BTException 2 and skip the status change below.
            ConvertConfFileToMultipleAndSave(_fileName, workingFolder);
            // Assigned, not ORed, so the modified bit is cleared: a status of 6 (saved | modified)
            // becomes 2.
            _currentStatus = FileStatus.saved;

            if (ProjectFileStatusChanged != null)
                ProjectFileStatusChanged(this, _currentStatus, _fileName);
        }

        /// <summary>
        ///     Saves the file and then plays the &quot;saved&quot; message.
        /// </summary>
        /// <param name="askConfirm">If it is &quot;true&quot; and the project has been modified a message
        ///             box will be shown to ask if the changes has to be saved.</param>
        /// <param name="Cancel">true if the message box has been canceled</param>
        /// <param name="DiscardChanges">true if changes have been discarded (only if the project has been
        ///             modified and the message box is showed).</param>
        public void SaveLogPar(bool askConfirm, out bool Cancel, out bool DiscardChanges)
        {
            DiscardChanges = false;
            Cancel = false;

            // Unlike Save, the working folder is always the system folder, and LPScenariManager is
            // saved instead of the IXNONIX manager.
            string workingFolder = AppFolderManager.GetFolder(FolderType.systemFolder);

            Console.WriteLine("[ProjectFileManager][Save]");
            if (askConfirm)
            {
                DialogResult dr = MessageBox.Show(GenericUtility.RM.GetString("saveChanges", _fileName), GenericUtility.RM.GetString("warning"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                switch (dr)
                {
                    case DialogResult.Cancel:
                        Cancel = true;
                        return;
                    case DialogResult.Yes:
                        break;
                    case DialogResult.No:
                        DiscardChanges = true;
                        break;
                }
            }
            if (DiscardChanges)
                return;

            //aggiorno il file Conf file
            AppHelper.LPScenariManager.SaveConf();

            // The scenario manager has just written its state, so the split and zip below read the
            // current conf.xml from the system folder; the askConfirm handling above mirrors Save.
            ConvertConfFileToMultipleAndSave(_fileName, workingFolder);
            _currentStatus = FileStatus.saved;
            if (ProjectFileStatusChanged != null)
                ProjectFileStatusChanged(this, _currentStatus, _fileName);
        }

        /// <summary>
        ///     Opens a project using the Operation and the fileName given as input.
        /// </summary>
        /// <param name="op">Operation to do.</param>
        /// <param name="workingFolder">The folder where the project is shown</param>
        /// <param name="fileName">Project to open complete path.</param>
        /// <returns>true if the operation had sucess.</returns>
        public bool TryOpen(ProjectFileManager.Operation op, string workingFolder, string fileName)
        {
            // The software version and the repair flag are computed and then dropped; callers that
            // need them use the five-argument overload.
            int swVer;
            bool saveProject;

            return TryOpen(op, workingFolder, fileName, out swVer, out saveProject);
        }

        /// <summary>
        ///     Opens a project using the Operation and the fileName given as input.
        /// </summary>
        /// <param name="op">Operation to do.</param>
        /// <param name="workingFolder">The folder where the project is shown</param>
        /// <param name="fileName">Project to open complete path.</param>
        /// <param name="swVer">swVer</param>
        /// <returns>true if the operation had sucess.</returns>
        public bool TryOpen(ProjectFileManager.Operation op, string workingFolder,
            string fileName, out int swVer, out bool saveProject)
        {
            Console.WriteLine("[ProjectFileManager][TryOpen]");
            try
            {
                // Set before any step can fail, and RollbackOpen does not restore it, so after a
                // failed open FileName already shows the new path.
                _fileName = fileName;
                // Only an upload brings a packed archive; for openProject conf.xml must already be
                // unpacked in workingFolder, since it is read from there next.
                if (op == ProjectFileManager.Operation.upload)
                {
                    try
                    {
                        // Scompatto il contenuto tra conf.xml e eventuali file esterni contenenti le audio per gli allarmi
                        // oppure per i gateway A/V
                        BTUtil.UnzipAll(fileName, "PROJECT_ARCHIVE_PASSWORD", workingFolder);
                    }
                    catch (Exception)
                    {
                        // Any unzip failure is reported as BTException 3 without the original
                        // message; the outer catch passes it on unchanged.
                        throw new BTException(3, string.Empty);
                    }
                }

                // A fresh staging instance per attempt, so nothing from an earlier or rolled-back
                // open carries into this one.
                _confManagerTmp = new ConfManager();
                // This first load parses conf.xml as unpacked, before ConvertConfFileToSingle
                // replaces it, so an unreadable file stops the open before any conversion work.
                LoadConfigurationFile(_confManagerTmp, workingFolder, true);

                // saveProject comes from CheckWavFiles and is true when message 11 had to be
                // restored, telling the caller the converted project differs from the archive.
                ConvertConfFileToSingle(workingFolder, out saveProject);

                // conf.xml is read again after ConvertConfFileToSingle rewrote it, so swVer and
                // the later CommitOpen work on the converted file.
                LoadConfigurationFile(_confManagerTmp, workingFolder, false);

                // index is only the TryParse output; the same character is parsed a second time by
                // Convert.ToInt16.
                short index;
                // swVer is read from the raw XML text: the single character seven positions after
                // the start of "ver_sw". For text "<ver_sw>3<", with the name at i, i+6 is '>' and
                // i+7 is '3', so swVer = 3; a non-digit there gives 0, and only one character is
                // read, so a value of 12 yields 1.
                int swVerIndex = _confManagerTmp.InnerXml.IndexOf("ver_sw");

                swVer = short.TryParse(_confManagerTmp.InnerXml.Substring((swVerIndex + 7), 1), out index) ? Convert.ToInt16(_confManagerTmp.InnerXml.Substring((swVerIndex + 7), 1)) : 0;
            }
            catch (Exception e)
            {
                // BTExceptions from unzip or conversion pass through with their own codes;
                // anything else, such as a missing conf.xml, becomes BTException 9011 carrying the
                // original message.
                if (e is BTException)
                    throw;
                throw new BTException(9011, e.Message);
            }
            // Every failure leaves by exception, so the only value returned is true.
            return true;
        }

        /// <summary>
        ///     Open the project saving all states.
        /// </summary>
        public void CommitOpen()
        {
            // The live manager is rebuilt from the staging XML text, status becomes saved and
            // subscribers get the file name set by TryOpen. FileLocation points to the system
            // folder whatever workingFolder TryOpen used, and after RollbackOpen the null staging
            // copy makes the InnerXml read throw.
            _currentStatus = FileStatus.saved;
            _confManager = new ConfManager();
            _confManager.Load(_confManagerTmp.InnerXml, false);
            _confManager.FileLocation = AppFolderManager.GetFolder(FolderType.systemFolder);
            if (ProjectFileStatusChanged != null)
                ProjectFileStatusChanged(this, _currentStatus, _fileName);
        }

        internal void RollbackOpen()
        {
            // Only drops the staging copy; the live manager, status and _fileName stay as they
            // are, and unpacked files in the working folder are left in place.
            _confManagerTmp = null;
        }

        #region Conversion of conf file to multiple and do the zip

        /// <summary>
        /// Turns an unpacked project in workingFolder into a single conf.xml. With no .xtz present
        /// the project is taken as old single format: it is split to multiple files, new parameter
        /// defaults and nation files are added, and its IXNONIX section is converted at the end. With
        /// an .xtz, the extra archive is unpacked and hoisted instead. Both paths then apply the
        /// XML rules, convert audio to WAV, check message 11 and merge back to single.
        /// updateProject is true only when CheckWavFiles repaired the messages.
        /// </summary>
        private void ConvertConfFileToSingle(string workingFolder, out bool updateProject)
        {
            // Marks the old single-format branch so that, once the merged conf.xml exists, its
            // IXNONIX section is converted too.
            bool noXmlSection = false;
            // Scratch folders sit inside workingFolder; the finally block removes them recursively
            // on every exit.
            string convTmpPath = Path.Combine(workingFolder, "convTmp");
            string convOutPath = Path.Combine(workingFolder, "convOut");
            // Reset per open so ConvertToWav passes false unless CheckWavFiles finds message 11
            // missing later in this run.
            _checkFileExist = false;

            try
            {
                AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Project conversion started]");

                // Check for and, if necessary, create temporary directories where to perform the project conversion
                if (!Directory.Exists(convTmpPath))
                    Directory.CreateDirectory(convTmpPath);
                if (!Directory.Exists(convOutPath))
                    Directory.CreateDirectory(convOutPath);
                // -------------------------------------------------------------------------------------------------

                string[] oldAudioZipFiles = Directory.GetFiles(workingFolder, "*.xtz");

                string convXMLFile = Path.Combine(Application.StartupPath, "csv\\ConversionInfo_OLD_NM.csv");

                AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Initializing converter]");
                // Built from ConversionInfo_OLD_NM.csv on both branches, but only the no-.xtz
                // branch calls it before conv is replaced by the converter built from
                // ConversionInfo_NM_NS.csv.
                CalraVia.Converters.VelmeVex.TiPABXProjectConverter conv =
                    new CalraVia.Converters.VelmeVex.TiPABXProjectConverter(
                        convTmpPath, convXMLFile,
                        Path.Combine(Application.StartupPath, "csv\\IXNONIXConversionInfo.csv"),
                        "1.0.1", "TiPABX", "1.0");
                AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Converter initialization ended]");

                // An .xtz among the unpacked files selects the multi-file branch; only the first
                // one Directory.GetFiles lists is unpacked, and later deleted.
                if (oldAudioZipFiles.Length == 0)
                {
                    noXmlSection = true;

                    AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Starting conversion]");
                    // Splits the old single conf.xml into several files in convOutPath;
                    // SetNewParametersDefault then applies NewParameterDefaults.csv to the files
                    // there.
                    conv.FromSingleToNewMultiple(Path.Combine(workingFolder, "conf.xml"), convOutPath, true);
                    AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Conversion ended]");

                    AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Starting to set defaults]");
                    conv.SetNewParametersDefault(Path.Combine(Application.StartupPath, "csv\\NewParameterDefaults.csv"), convOutPath);
                    AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Defaults setting ended]");

                    // Deleting Conf file from working folder
                    File.Delete(Path.Combine(workingFolder, "conf.xml"));
                    AppHelper.MyLogger.Log("[ConvertConfFileToSingle][workingFolder folder deleted]");

                    // Moving file in working folder
                    foreach (string file in Directory.GetFiles(convOutPath))
                    {
                        // Keeps only the part after the last separator: "C:\w\convOut\schema.xml"
                        // gives "schema.xml". File.Move throws if the name already exists in
                        // workingFolder; the old conf.xml has been deleted just above.
                        string fileName = file.Substring(file.LastIndexOf(Path.DirectorySeparatorChar) + 1, file.Length - file.LastIndexOf(Path.DirectorySeparatorChar) - 1);
                        File.Move(file, Path.Combine(workingFolder, fileName));
                    }
                    AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Files moved]");

                    // Copio i file per la nazione di default
                    AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Starting to copy nation files]");
                    // Uses AppAttributes.currPABXNation as it stands before this open, since this
                    // method updates it only at its end; nation files are copied with overwrite
                    // into workingFolder and the language audio into wav.
                    CopyDefaultNationFiles(workingFolder);
                    AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Copying nation files ended]");

                    // Deleting temp folders
                    if (Directory.Exists(convTmpPath))
                        Directory.Delete(convTmpPath, true);
                    if (Directory.Exists(convOutPath))
                        Directory.Delete(convOutPath, true);
                    AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Temporary folders deleted]");
                }
                else
                {
                    AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Starting unzip]");
                    // Extracts into workingFolder itself; MoveExtraFilesAndFolders then expects a
                    // numerically named subfolder among the results and lifts its contents to the
                    // root.
                    BTUtil.UnzipAll(oldAudioZipFiles[0], "EXTRA_ARCHIVE_PASSWORD", workingFolder, true, true);
                    AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Unzip ended]");

                    // Move extra files e folder in workingFolder
                    AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Moving files and folders to create extra]");
                    MoveExtraFilesAndFolders(workingFolder);
                    AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Moving ended]");
                }

                AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Starting xml to xml converter]");
                // Runs on both branches, once the project is in multi-file form, applying the rule
                // files for conf, rubrica, schema and servizi.
                SetTmpXmlResources(workingFolder);
                AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Xml conversion ended]");

                // Converto i file audio da ALAW a WAV
                AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Starting audio convertion to WAV]");
                // Both branches leave A-law audio under wav; opening keeps WAV in the working
                // folder while saving turns it back to A-law, and _checkFileExist is still false
                // here.
                ConvertToWav(Path.Combine(workingFolder, "wav"));
                AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Audio convertion to WAV ended]");

                // Now check if messages 11 is present
                AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Starting check WAV files]");
                // Runs after the WAV conversion because its repair path converts again; the
                // returned flag becomes TryOpen's saveProject.
                updateProject = CheckWavFiles(workingFolder);
                AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Checking WAV files ended]");

                convXMLFile = Path.Combine(Application.StartupPath, "csv\\ConversionInfo_NM_NS.csv");

                AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Initializing converter]");
                // Three-argument constructor, unlike the first converter; this one merges the
                // parts in workingFolder back into a single conf.xml written to convOutPath.
                conv = new CalraVia.Converters.VelmeVex.TiPABXProjectConverter(
                    convTmpPath, convXMLFile,
                    Path.Combine(Application.StartupPath, "csv\\IXNONIXConversionInfo.csv"));
                AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Initialization ended]");

                AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Starting convertion]");
                conv.FromNewMultipleToNewSingle(workingFolder, convOutPath);
                AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Convertion ended]");

                // Deleting support files
                AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Starting to delete support files]");
                // The part files are removed once merged; File.Delete does not throw when a file
                // is absent, so a project lacking, say, rubrica.xml passes.
                File.Delete(Path.Combine(workingFolder, "conf.xml"));
                File.Delete(Path.Combine(workingFolder, "schema.xml"));
                File.Delete(Path.Combine(workingFolder, "servizi.xml"));
                File.Delete(Path.Combine(workingFolder, "rubrica.xml"));
                File.Delete(Path.Combine(workingFolder, "extra.xml"));
                // Directory.GetFiles returned this path already prefixed with workingFolder; when
                // that path is rooted, Path.Combine keeps it as is, so the archive itself is
                // deleted.
                if (oldAudioZipFiles.Length > 0)
                    File.Delete(Path.Combine(workingFolder, oldAudioZipFiles[0]));
                AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Deleting ended]");

                // Move Converted file in temp folder
                File.Move(Path.Combine(convOutPath, "conf.xml"), Path.Combine(workingFolder, "conf.xml"));
                AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Files moved]");

                // Deleting temp folders
                if (Directory.Exists(convTmpPath))
                    Directory.Delete(convTmpPath);
                // These deletes are non-recursive and succeed only on empty folders; leftover
                // content throws into the generic catch, ending the open with BTException 4.
                if (Directory.Exists(convOutPath))
                    Directory.Delete(convOutPath);
                AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Delete temporary folders]");

                // Done last on the old-format branch, on the merged conf.xml in workingFolder;
                // conv here is the converter built from ConversionInfo_NM_NS.csv.
                if (noXmlSection)
                {
                    AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Starting IXNONIX section convertion]");
                    conv.ConvertIXNONIXSection(Path.Combine(workingFolder, "conf.xml"));
                    AppHelper.MyLogger.Log("[ConvertConfFileToSingle][IXNONIX section convertion ended]");
                }

                AppHelper.MyLogger.Log("[ConvertConfFileToSingle][Starting PABX nation management]");
                // The nation is read back from the converted project and stored globally;
                // CopyNationExtra and later CopyDefaultNationFiles calls use this value.
                AppAttributes.currPABXNation = GenericUtility.GetCurrentPABXNation(workingFolder);
                AppHelper.MyLogger.Log("[ConvertConfFileToSingle][PABX nation management ended]");
            }
            // Catch dedicato alla propagazione nel layer dell'interfaccia di eventuali errori di tipo BTException
            catch (BTException btEx)
            {
                // BTExceptions from inner steps keep their codes after logging; any other failure
                // becomes BTException 4.
                AppHelper.MyLogger.LogException("[ConvertConfFileToSingle]", btEx);
                throw btEx;
            }
            // Generico catch per la gestione ordinata di eventuali problemi di natura diversa
            catch (Exception ex)
            { 
                AppHelper.MyLogger.LogException("[ConvertConfFileToSingle]", ex);
                throw new BTException(4, string.Empty);
            }
            finally
            {
                // Runs on success too, so the scratch folders are removed recursively whether or
                // not the body reached its own deletes.
                if (Directory.Exists(convTmpPath))
                    Directory.Delete(convTmpPath, true);
                if (Directory.Exists(convOutPath))
                    Directory.Delete(convOutPath, true);
            }
        }

        /// <summary>
        /// Lifts the contents of the first numerically named subfolder of workingFolder into
        /// workingFolder itself and then deletes that subfolder; files and folders already present
        /// under the same name are replaced. With no numeric subfolder, extraFolders[0] throws
        /// ArgumentOutOfRangeException, which is logged and rethrown.
        /// </summary>
        private void MoveExtraFilesAndFolders(string workingFolder)
        {
            try
            {
                List<string> extraFolders = GetExtraFolders(workingFolder);
                string folderName;
                string destPath;
                // extraFolders[0] is whichever numeric folder Directory.GetDirectories lists
                // first; any other numeric folders stay in place.
                foreach (string file in Directory.GetFiles(extraFolders[0]))
                {
                    string[] splitted = file.Split(new char[] { Path.DirectorySeparatorChar });
                    // Takes the last path segment, a file name despite the variable's name:
                    // "C:\w\7\a.wav" gives "a.wav".
                    folderName = splitted[file.Split(new char[] { Path.DirectorySeparatorChar }).Length - 1];
                    destPath = Path.Combine(workingFolder, folderName);
                    // File.Move does not overwrite, so an existing file of the same name is
                    // deleted first and the copy from the extra archive wins.
                    if (File.Exists(destPath))
                        File.Delete(destPath);
                    File.Move(file, destPath);
                }
                AppHelper.MyLogger.Log("[MoveExtraFilesAndFolders][Files moved]");

                foreach (string directory in Directory.GetDirectories(extraFolders[0]))
                {
                    string[] splitted = directory.Split(new char[] { Path.DirectorySeparatorChar });
                    folderName = splitted[directory.Split(new char[] { Path.DirectorySeparatorChar }).Length - 1];
                    destPath = Path.Combine(workingFolder, folderName);
                    // Same replacement rule for folders: an existing folder of that name, such as
                    // wav, is removed with its contents before BTUtil.MoveFolder.
                    if (Directory.Exists(destPath))
                        Directory.Delete(destPath, true);
                    BTUtil.MoveFolder(directory, destPath);
                }
                AppHelper.MyLogger.Log("[MoveExtraFilesAndFolders][Directories moved]");
                Directory.Delete(extraFolders[0], true);
                AppHelper.MyLogger.Log("[MoveExtraFilesAndFolders][Folder deleted]");
            }
            catch (Exception ex)
            {
                AppHelper.MyLogger.LogException("[MoveExtraFilesAndFolders]", ex);
                throw ex;
            }
        }

        /// <summary>
        ///     Si assume che la creazione della cartella extra sia sempre fatta da file e/o cartelle
        ///     direttamente a livello radice di questa.
        /// </summary>
        /// <param name="searchPath"></param>
        /// <returns></returns>
        private List<string> GetExtraFolders(string searchPath)
        {
            List<string> extraFolders = new List<string>();
            int intextraFolderName;
            string[] dirs = Directory.GetDirectories(searchPath);
            foreach (string dir in dirs)
            {
                // A folder qualifies only when its whole name parses as an int: "7" and "007"
                // qualify, "wav" and "7a" do not. Only direct subfolders of searchPath are
                // examined.
                if (int.TryParse(Path.GetFileName(dir), out intextraFolderName))
                    extraFolders.Add(dir);
            }
            return extraFolders;
        }

        /// <summary>
        /// Splits conf.xml from confFolder into parts under the temporary folder's convOut, copies
        /// confFolder's subfolders and remaining files alongside, turns WAV back into A-law, packs
        /// everything but conf.xml into the extra file and zips convOut to the path in the
        /// _fileName parameter, which hides the field. Scratch folders live in the temporary
        /// folder, not in confFolder. Any failure becomes BTException 2, and the finally block
        /// removes convTmp and convOut.
        /// </summary>
        private void ConvertConfFileToMultipleAndSave(string _fileName, string confFolder)
        {
            Console.WriteLine("[ProjectFileManager][ConvertConfFileToMultipleAndSave]");
            string werkingPath = AppFolderManager.GetFolder(FolderType.temporaryFolder);
            string convTmpPath = Path.Combine(werkingPath, "convTmp");
            string convOutPath = Path.Combine(werkingPath, "convOut");

            try
            {
                AppHelper.MyLogger.Log("[ConvertConfFileToMultipleAndSave][Start converting file]");
                // Create temp folders
                if (!Directory.Exists(convTmpPath))
                    Directory.CreateDirectory(convTmpPath);
                if (!Directory.Exists(convOutPath))
                    Directory.CreateDirectory(convOutPath);
                AppHelper.MyLogger.Log("[ConvertConfFileToMultipleAndSave][Created convTmpPath and convOutPath folders]");

                string convXMLFile = Path.Combine(Application.StartupPath, "csv\\ConversionInfo_NS_NM.csv");

                AppHelper.MyLogger.Log("[ConvertConfFileToMultipleAndSave][Initializing project converter]");
                CalraVia.Converters.VelmeVex.TiPABXProjectConverter conv =
                    new CalraVia.Converters.VelmeVex.TiPABXProjectConverter(convTmpPath, convXMLFile, string.Empty, "1.0.1", "TiPABX", "1.0");
                AppHelper.MyLogger.Log("[ConvertConfFileToMultipleAndSave][Project converter initialized]");

                if (!Directory.Exists(convOutPath))
                    Directory.CreateDirectory(convOutPath);

                AppHelper.MyLogger.Log("[ConvertConfFileToMultipleAndSave][Starting conversion]");
                // Passes false where opening passes true; the parts are written into convOutPath,
                // which also becomes the root of the final zip.
                conv.FromSingleToNewMultiple(Path.Combine(confFolder, "conf.xml"), convOutPath, false);
                AppHelper.MyLogger.Log("[ConvertConfFileToMultipleAndSave][Conversion ended]");

                // Create extra folder
                AppHelper.MyLogger.Log("[ConvertConfFileToMultipleAndSave][Copying directories to create extra]");
                string[] splitted;
                string folderName;
                // Every subfolder of confFolder, such as wav, is copied into the output so it can
                // travel inside the extra file.
                foreach (string dir in Directory.GetDirectories(confFolder))
                {
                    splitted = dir.Split(new char[] { Path.DirectorySeparatorChar });
                    folderName = splitted[dir.Split(new char[] { Path.DirectorySeparatorChar }).Length - 1];
                    BTUtil.copyDirectory(dir, Path.Combine(convOutPath, folderName));
                }
                AppHelper.MyLogger.Log("[ConvertConfFileToMultipleAndSave][Copying files to create extra]");
                foreach (string file in Directory.GetFiles(confFolder))
                {
                    splitted = file.Split(new char[] { Path.DirectorySeparatorChar });
                    folderName = splitted[file.Split(new char[] { Path.DirectorySeparatorChar }).Length - 1];
                    // These four names are left out: conf.xml was converted above, and the other
                    // three are the files GetAppResources writes into the system folder. The
                    // comparison is exact and case-sensitive, so "Conf.xml" would be copied.
                    if (!folderName.Equals("conf.xml") && !folderName.Equals("gui.xml") &&
                        !folderName.Equals("navigation.xml") && !folderName.Equals("ixnonix.config.xml"))
                    {
                        File.Copy(file, Path.Combine(convOutPath, folderName), true);
                    }
                }

                // Converting wav to alaw
                if (Directory.Exists(Path.Combine(convOutPath, "wav")))
                {
                    // Converto i file audio da WAV a ALAW
                    AppHelper.MyLogger.Log("[ConvertConfFileToMultipleAndSave][Starting audio convertion to ALAW]");
                    // Runs on the copy in convOut, so the WAV files in confFolder stay as they
                    // are; a project without a wav folder skips this.
                    ConvertToAlaw(Path.Combine(convOutPath, "wav"));
                    AppHelper.MyLogger.Log("[ConvertConfFileToMultipleAndSave][Audio convertion to ALAW ended]");
                }

                // Move extra files to "extra" folder
                AppHelper.MyLogger.Log("[ConvertConfFileToMultipleAndSave][Moving files to create extra]");
                string extraPath = Path.Combine(convOutPath, "extraTmp");
                // Every folder and every file other than conf.xml, the split parts included, moves
                // into extraTmp; BuildExtraFile then packs it into the extra file in convOut,
                // leaving conf.xml and that file for the zip.
                MoveExtraFiles(convOutPath, extraPath);

                // Creation of extra.xtz
                AppHelper.MyLogger.Log("[ConvertConfFileToMultipleAndSave][Creating extra]");
                // Packed with the same password constant that ConvertConfFileToSingle and
                // SubsitutesSchemaAndServices use to unpack .xtz files, and described by
                // ConfExtraXmlInfo.
                ExtraFileManager.BuildExtraFile(extraPath, convOutPath, convTmpPath, "EXTRA_ARCHIVE_PASSWORD", ExtraFilesManager.ConfExtraXmlInfo);
                AppHelper.MyLogger.Log("[ConvertConfFileToMultipleAndSave][Extra creation ended]");

                // Removing extra folder
                AppHelper.MyLogger.Log("[ConvertConfFileToMultipleAndSave][Removing extraTmp folder]");
                // extraTmp is removed before zipping, leaving its content only inside the extra
                // file.
                if (Directory.Exists(Path.Combine(convOutPath, "extraTmp")))
                    Directory.Delete(Path.Combine(convOutPath, "extraTmp"), true);

                // Creation of the zip
                AppHelper.MyLogger.Log("[ConvertConfFileToMultipleAndSave][Starting zip creation]");
                // Writes the zip to the path passed as _fileName, with
                // AppAttributes.ConfXMLContentFilter choosing what goes in; TryOpen unpacks it
                // with the same password constant.
                BTUtil.Zip(_fileName, "PROJECT_ARCHIVE_PASSWORD", convOutPath, AppAttributes.ConfXMLContentFilter);
                AppHelper.MyLogger.Log("[ConvertConfFileToMultipleAndSave][Zip creation ended]");
            }
            catch (Exception ex)
            {
                AppHelper.MyLogger.LogException("[ConvertConfFileToMultipleAndSave]", ex);
                // Any failure, including a BTException from the steps above, is logged and
                // replaced by BTException 2.
                throw new BTException(2, string.Empty);
            }
            finally
            {
                if (Directory.Exists(convTmpPath))
                    Directory.Delete(convTmpPath, true);
                if (Directory.Exists(convOutPath))
                    Directory.Delete(convOutPath, true);
            }
        }

        /// <summary>
        ///     Builds the courtesy music extra file in the temporary folder
        /// </summary>
        public void CreateCourtesyMusicExtra()
        {
            // Builds an extra file for the courtesy music number chosen in the IXNONIX manager:
            // the number formatted with two digits names the source, so 5 looks for "05.alaw",
            // which is copied into the input folder when present and packed with MusicExtraXmlInfo
            // into the temporary folder.
            string courtesyMusicFolder = AppFolderManager.GetFolder(FolderType.courtesyMusicFolder);
            string path = AppFolderManager.GetFolder(FolderType.courtMusTmpFolder);
            string workingDir = Path.Combine(path, "working");
            string inputDir = Path.Combine(path, "input");
            int courtesyMusicToCreate = AppHelper.IXNONIXManager.GetCourtesyMusic();
            if (!Directory.Exists(workingDir))
                Directory.CreateDirectory(workingDir);
            if (!Directory.Exists(inputDir))
                Directory.CreateDirectory(inputDir);

            // File.Copy without overwrite throws when input already holds that file from an
            // earlier call; a missing source is skipped and the extra file is built from whatever
            // input contains.
            if (File.Exists(Path.Combine(courtesyMusicFolder, courtesyMusicToCreate.ToString("00") + ".alaw")))
                File.Copy(Path.Combine(courtesyMusicFolder, courtesyMusicToCreate.ToString("00") + ".alaw"), Path.Combine(inputDir, courtesyMusicToCreate.ToString("00") + ".alaw"));

            // The Id is the plain number, so 5 gives Id "5" while the file name above is
            // "05.alaw".
            ExtraFilesManager.MusicExtraXmlInfo.Id = courtesyMusicToCreate.ToString();
            ExtraFileManager.BuildExtraFile(inputDir, AppFolderManager.GetFolder(FolderType.temporaryFolder), workingDir, "EXTRA_ARCHIVE_PASSWORD", ExtraFilesManager.MusicExtraXmlInfo);
        }

        /// <summary>
        ///     Copia il file .xtz della memoria ascolto di default del PABX impostata nella folder temporanea
        /// </summary>
        public void CopyNationExtra()
        {
            // The .xtz name comes from NationsExtraXmlInfo.Dir, and the file is looked up in the
            // folder containing the current nation's directory, so a nation directory
            // ...\groupA\X_1 gives ...\groupA. File.Copy does not overwrite, so an existing copy
            // in the temporary folder makes it throw.
            string nationExtraName = ExtraFilesManager.NationsExtraXmlInfo.Dir + ".xtz";
            string nationExtraSrcPath = Path.Combine(Path.GetDirectoryName(GetCurrentNationDir()), nationExtraName);
            File.Copy(nationExtraSrcPath, Path.Combine(AppFolderManager.GetFolder(FolderType.temporaryFolder), nationExtraName));
        }

        /// <summary>
        ///     Copia i file relativi alla nazione di default del PABX nella cartella di lavoro
        /// </summary>
        /// <param name="workingFolder"></param>
        private void CopyDefaultNationFiles(string workingFolder)
        {
            // Uses AppAttributes.currPABXNation; the two-argument form with true switches to
            // defPABXNation for new projects.
            CopyDefaultNationFiles(workingFolder, false);
        }

        private void CopyDefaultNationFiles(string workingFolder, bool newProject)
        {
            try
            {
                string currNationFolder = GetCurrentNationDir(newProject);
                // When no nation directory matches, the empty result skips all copying without an
                // error.
                if (!currNationFolder.Trim().Equals(string.Empty))
                {
                    AppHelper.MyLogger.Log("[CopyDefaultNationFiles][Starting files copy]");
                    foreach (string file in Directory.GetFiles(currNationFolder))
                    {
                        string[] splitted = file.Split(new char[] { Path.DirectorySeparatorChar });
                        string fileName = splitted[splitted.Length - 1];
                        // Files of the nation directory land in the workingFolder root,
                        // overwriting files of the same name.
                        File.Copy(file, Path.Combine(workingFolder, fileName), true);
                    }
                    AppHelper.MyLogger.Log("[CopyDefaultNationFiles][Files copy ended]");

                    // The language zip is searched in the languages folder next to the nation
                    // directory, using the nation and language read from workingFolder after the
                    // nation files were copied there.
                    string folderPath = GetCurrentLanguageZip(workingFolder, Path.Combine(Path.GetDirectoryName(currNationFolder), "languages"));
                    AppHelper.MyLogger.Log("[CopyDefaultNationFiles][Starting to unzip]");
                    // The language archive is unpacked into wav and then converted to WAV; in the
                    // CheckWavFiles repair path this overwrites same-named files already in wav.
                    BTUtil.UnzipAll(folderPath, "PROJECT_ARCHIVE_PASSWORD", Path.Combine(workingFolder, "wav"));
                    AppHelper.MyLogger.Log("[CopyDefaultNationFiles][Unzip ended]");

                    // Converto i file audio da ALAW a WAV
                    AppHelper.MyLogger.Log("[CopyDefaultNationFiles][Starting audio convertion to WAV]");
                    ConvertToWav(Path.Combine(workingFolder, "wav"));
                    AppHelper.MyLogger.Log("[CopyDefaultNationFiles][Audio convertion to WAV ended]");
                }
            }
            catch (Exception ex)
            {
                AppHelper.MyLogger.LogException("[CopyDefaultNationFiles]", ex);
                // Errors are logged and rethrown as they are; during an open,
                // ConvertConfFileToSingle maps non-BTExceptions to BTException 4.
                throw ex;                
            }
        }

        /// <summary>
        /// Returns the first zip in languageFolder whose name starts with the language plus an
        /// underscore and whose extension is exactly ".zip": for language "en", "en_std.zip"
        /// matches, while "en.zip", "eng_std.zip" and "en_std.ZIP" do not. An empty language or no
        /// match gives an empty string.
        /// </summary>
        private string GetCurrentLanguageZip(string workingFolder, string languageFolder)
        {
            // Determines the current language related to the current nation
            string currNation = GenericUtility.GetCurrentPABXNation(workingFolder);
            string language = GenericUtility.GetNationLanguage(workingFolder, currNation);
            if (!language.Equals(string.Empty))
            {
                // Seek the relative language zip file
                foreach (string languageZip in Directory.GetFiles(languageFolder))
                {
                    if (Path.GetFileNameWithoutExtension(languageZip).StartsWith(language + "_") && Path.GetExtension(languageZip).Equals(".zip"))
                        return languageZip;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Moves every folder of workingFolder except extrTmpFolder itself, and every file except
        /// one named conf.xml, into extrTmpFolder. The folder test is a plain string comparison,
        /// which matches because both paths are built on the same base; the file test needs a
        /// separator before conf.xml, so a name like "myconf.xml" still moves.
        /// </summary>
        private void MoveExtraFiles(string workingFolder, string extrTmpFolder)
        {
            try
            {
                if (!Directory.Exists(extrTmpFolder))
                    Directory.CreateDirectory(extrTmpFolder);
                AppHelper.MyLogger.Log("[MoveExtraFiles][extrTmpFolder folder created]");

                AppHelper.MyLogger.Log("[MoveExtraFiles][Starting to move folders]");
                foreach (string directory in Directory.GetDirectories(workingFolder))
                {
                    if (!directory.Equals(extrTmpFolder))
                    {
                        string[] splitted = directory.Split(new char[] { Path.DirectorySeparatorChar });
                        string folderName = splitted[splitted.Length - 1];
                        BTUtil.MoveFolder(directory, Path.Combine(extrTmpFolder, folderName));
                    }
                }
                AppHelper.MyLogger.Log("[MoveExtraFiles][Folders moved]");

                AppHelper.MyLogger.Log("[MoveExtraFiles][Starting to move files]");
                foreach (string file in Directory.GetFiles(workingFolder))
                {
                    string[] splitted = file.Split(new char[] { Path.DirectorySeparatorChar });
                    string folderName = splitted[splitted.Length - 1];
                    if (!file.EndsWith(Path.DirectorySeparatorChar + "conf.xml"))
                        File.Move(file, Path.Combine(extrTmpFolder, folderName));
                }
                AppHelper.MyLogger.Log("[MoveExtraFiles][Files moved]");
            }
            catch (Exception ex)
            {
                AppHelper.MyLogger.LogException("[MoveExtraFiles]", ex);
                throw ex;
            }
        }

        private string GetCurrentNationDir()
        {
            return GetCurrentNationDir(false);
        }

        private string GetCurrentNationDir(bool newProject)
        {
            // Searches two levels below the nations root, group folders then nation folders, and
            // returns the first directory whose name starts with the nation value plus an
            // underscore: nation "X" matches "X_1" but not "X1" or "XY_1". No match returns an
            // empty string.
            string nationFolder = newProject ? AppAttributes.defPABXNation : AppAttributes.currPABXNation;
            foreach (string nationsDir in Directory.GetDirectories(AppFolderManager.GetFolder(FolderType.nationFolders)))
            {
                foreach (string nationDir in Directory.GetDirectories(nationsDir))
                {
                    string[] splitted = nationDir.Split(new char[] { Path.DirectorySeparatorChar });
                    string dirName = splitted[splitted.Length - 1];
                    if (dirName.StartsWith(nationFolder + "_"))
                        return nationDir;
                }
            }
            return string.Empty;
        }

        #endregion

        #region Auxiliary Methods

        /// <summary>
        ///     Reads the content of the conf.xml given in the input folder and parses the message like
        ///     finzioni,centralini,... and the centralini conf.
        /// </summary>
        /// <param name="confManager">the conf manager</param>
        /// <param name="workingFolder"></param>
        private void LoadConfigurationFile(ConfManager confManager, string workingFolder, bool doChecks)
        {
            //for now the fileName is always conf.xml
            string fileName = "conf.xml";

            // The whole file is read into memory and handed to ConfManager.Load as text; the using
            // block closes the file at once, so conversion steps can later delete or replace it.
            using (StreamReader sr = new StreamReader(Path.Combine(workingFolder, fileName)))
            {
                confManager.Load(sr.ReadToEnd(), false);
            }
            // Records where the text came from; CommitOpen later sets FileLocation on the live
            // copy to the system folder instead.
            confManager.FileName = fileName;
            confManager.FileLocation = workingFolder;
            if (doChecks)
                DoXMLChecks();
        }

        private void DoXMLChecks()
        {
        }

        /// <summary>
        ///     Returns true if project has been modified
        /// </summary>
        /// <returns>true if project has been modified</returns>
        internal bool IsModified()
        {
            // Tests only the modified bit: 6 (saved | modified) gives true, 2 gives false.
            return (_currentStatus & FileStatus.modified) == FileStatus.modified;
        }
        /// <summary>
        ///     Returns the actual project status
        /// </summary>
        /// <returns>the actual project status</returns>
        internal FileStatus GetCurrentstatus()
        {
            // May hold combined bits such as 6, so callers should test with & rather than ==.
            return _currentStatus;
        }


        /// <summary>
        ///     Setta il file project come &quot;non salvato&quot; e quindi, in modo sincrono,
        ///     resetta la barra del titolo della finestra mm
        /// </summary>
        internal void SetPrjNotSaved()
        {
            // The name becomes the localized not-saved text and the status is replaced wholesale;
            // subscribers receive that same text as the name.
            ResetFileName();
            _currentStatus = FileStatus.notSaved;

            if (ProjectFileStatusChanged != null)
                ProjectFileStatusChanged(this, _currentStatus, GenericUtility.RM.GetString("projectNotSaved"));
        }

        /// <summary>
        ///     Setta il file project come &quot;salvato&quot; e quindi, in modo sincrono,
        ///     indica che il file modificato è stato salvato
        /// </summary>
        internal void SetPrjSaved()
        {
            // Assigned, so the modified bit is cleared; the file name is left as it is.
            _currentStatus = FileStatus.saved;

            if (ProjectFileStatusChanged != null)
                ProjectFileStatusChanged(this, _currentStatus, _fileName);
        }

        internal void SetPrjModified()
        {
            Console.WriteLine("[ProjectFileManager][SetPrjModified]");
            // ORed so the saved or not-saved bit survives: notSaved (1) becomes 5, saved (2)
            // becomes 6. Subscribers receive null for the name.
            _currentStatus |= FileStatus.modified;
            if (ProjectFileStatusChanged != null)
                ProjectFileStatusChanged(this, _currentStatus, null);
        }

        internal void ResetPrjModified()
        {
            Console.WriteLine("[ProjectFileManager][ResetPrjModified]");
            // Clears only the modified bit, taking 6 back to 2 or 5 back to 1.
            _currentStatus &= ~FileStatus.modified;
            if (ProjectFileStatusChanged != null)
                ProjectFileStatusChanged(this, _currentStatus, null);
        }

        private void ResetFileName()
        {
            // The placeholder is localized text from GenericUtility.RM, so FileName shows it until
            // a real path is set.
            _fileName = GenericUtility.RM.GetString("projectNotSaved");
        }

        /// <summary>
        ///     Create the new project and saves  it
        /// </summary>
        internal void New(ProjectFileManager.Operation op, string projectFullPath, string schemaFileName, string servicesFileName)
        {
            // Wraps the working-folder overload with the system folder.
            New(op, AppFolderManager.GetFolder(FolderType.systemFolder), projectFullPath, schemaFileName, servicesFileName);
        }

        /// <summary>
        ///     Create the new project and saves  it
        /// </summary>
        internal void New(ProjectFileManager.Operation op, string workingFolder, string projectFullPath, 
            string schemaFileName, string servicesFileName)
        {
            Console.WriteLine("[ProjectFileManager][New]");
            // An empty path only resets name and status; nothing is written to disk.
            if (projectFullPath == string.Empty)
            {
                ResetFileName();
                _currentStatus = FileStatus.notSaved;
            }
            else
            {
                // The first Save zips the project found in workingFolder to projectFullPath, which
                // SubsitutesSchemaAndServices unpacks again below.
                _fileName = projectFullPath;
                bool Cancel;
                bool DiscardChanges;
                Save(workingFolder, false, out Cancel, out DiscardChanges);
                // The current nation is reset to the default, so later nation lookups for this
                // project use it.
                AppAttributes.currPABXNation = AppAttributes.defPABXNation;

                if (op == ProjectFileManager.Operation.openProject)
                    CopyDefaultNationFiles(workingFolder, true);

                // Runs for every op except an upload that names neither schema nor services:
                // openProject with empty names still rebuilds, and upload with schema "a.xml" and
                // no services also does, although SubsitutesSchemaAndServices copies the two files
                // only when both names are given.
                if (op != ProjectFileManager.Operation.upload || !schemaFileName.Equals(string.Empty) || !servicesFileName.Equals(string.Empty))
                {
                    SubsitutesSchemaAndServices(workingFolder, projectFullPath, schemaFileName, servicesFileName);
                    // Zips workingFolder again; SubsitutesSchemaAndServices replaced conf.xml in
                    // the system folder, which is the working folder when New is called through
                    // its four-argument overload.
                    Save(workingFolder, false, out Cancel, out DiscardChanges);
                }
                // Saved is set on both branches; the event raised below comes in addition to the
                // ones each Save raised.
                _currentStatus = FileStatus.saved;
            }
            //Allert subscribers that the project status has changed
            if (ProjectFileStatusChanged != null)
                ProjectFileStatusChanged(this, _currentStatus, _fileName);
        }

        /// <summary>
        ///     Gets from appResources.dll the conf.xml file
        /// </summary>
        public void GetAppResources()
        {
            // Clears the system folder without recursion, then writes conf.xml from the
            // appResources.dll manifest resources through _confManager, plus gui.xml,
            // navigation.xml and ixnonix.config.xml straight from their resource streams. A
            // missing dll is BTException 9010; any failing conf.xml step, including a missing
            // resource, is 9006; any failure on the other three is 9008.
            AppFolderManager.ClearFolder(FolderType.systemFolder, BTUtil.DeleteOptions.noRecursion);
            string dllPath = Path.Combine(Application.StartupPath, "appResources.dll");
            if (!File.Exists(dllPath))
            {
                throw new BTException(9010, string.Empty);
            }
            Assembly thisExe = Assembly.LoadFile(dllPath);
            //conf.xml
            string _fileName = "conf.xml";
            try
            {
                using (StreamReader sr = new StreamReader(thisExe.GetManifestResourceStream(_fileName)))
                {
                    // Loads into the existing live manager rather than a new one, passing true
                    // where the open paths pass false.
                    _confManager.Load(sr.ReadToEnd(), true);
                }
                _confManager.FileName = _fileName;
                _confManager.FileLocation = AppFolderManager.GetFolder(FolderType.systemFolder);
                _confManager.Save();
                // The attribute is removed so later steps, such as SubsitutesSchemaAndServices
                // deleting this conf.xml, are not blocked, since File.Delete throws on read-only
                // files.
                BTUtil.RemoveReadOnlyAttribute(Path.Combine(_confManager.FileLocation, _confManager.FileName));
            }
            catch (Exception)
            {
                throw new BTException(9006, string.Empty);
            }
            try
            {
                //others files
                Stream stream = thisExe.GetManifestResourceStream("gui.xml");
                string destPath = Path.Combine(AppFolderManager.GetFolder(FolderType.systemFolder), "gui.xml");
                BTUtil.Copy(stream, destPath);

                stream = thisExe.GetManifestResourceStream("navigation.xml");
                destPath = Path.Combine(AppFolderManager.GetFolder(FolderType.systemFolder), "navigation.xml");
                BTUtil.Copy(stream, destPath);

                stream = thisExe.GetManifestResourceStream("ixnonix.config.xml");
                destPath = Path.Combine(AppFolderManager.GetFolder(FolderType.systemFolder), "ixnonix.config.xml");
                BTUtil.Copy(stream, destPath);

            }
            catch (Exception)
            {
                throw new BTException(9008, string.Empty);
            }
        }

        /// <summary>
        /// Returns the live manager, not the staging one filled by TryOpen.
        /// </summary>
        internal ConfManager GetConfManager()
        {
            return _confManager;
        }

        /// <summary>
        ///     Substitutes the schema and services files to the default one.
        /// </summary>
        private void SubsitutesSchemaAndServices(string confFolder, string projectFullPath,
            string schemaFileName, string servicesFileName)
        {
            // Works directly in the temporary folder's root and treats it as scratch: later steps
            // delete every file and every subfolder found there, so anything else kept in the
            // temporary folder, such as output of CreateCourtesyMusicExtra or CopyNationExtra, is
            // removed when this runs.
            string werkingPath = AppFolderManager.GetFolder(FolderType.temporaryFolder);

            // Single workingPath in temporary folder
            string convTmpPath = Path.Combine(werkingPath, "convTmp");
            string convOutPath = Path.Combine(werkingPath, "convOut");

            try
            {
                AppHelper.MyLogger.Log("[SubsitutesSchemaAndServices][Starting to unzip]");
                // Unpacks the project zip at projectFullPath, written by the Save that New runs
                // first.
                BTUtil.UnzipAll(projectFullPath, "PROJECT_ARCHIVE_PASSWORD", werkingPath);
                AppHelper.MyLogger.Log("[SubsitutesSchemaAndServices][Zip creation ended]");

                // Scompatto il contenuto tra conf.xml e eventuali file esterni contenenti le audio per gli allarmi
                // oppure per i gateway A/V
                string[] extraFile = Directory.GetFiles(werkingPath, "*.xtz");
                AppHelper.MyLogger.Log("[SubsitutesSchemaAndServices][Starting to unzip]");
                // Only the first .xtz is used; with none, extraFile[0] throws and the generic
                // catch reports BTException 4. Unlike the open path, no extra flags are passed to
                // UnzipAll.
                BTUtil.UnzipAll(extraFile[0], "EXTRA_ARCHIVE_PASSWORD", werkingPath);
                AppHelper.MyLogger.Log("[SubsitutesSchemaAndServices][Zip creation ended]");
                AppHelper.MyLogger.Log("[SubsitutesSchemaAndServices][Moving files and folders to create extra]");
                // Lifts the numbered extra folder's content to the temporary folder root so the
                // converter finds the parts side by side.
                MoveExtraFilesAndFolders(werkingPath);
                AppHelper.MyLogger.Log("[SubsitutesSchemaAndServices][Moving ended]");

                // Copia schema e services nella tmp folder
                if (!schemaFileName.Equals(string.Empty) && !servicesFileName.Equals(string.Empty))
                {
                    // Both names are needed; if either is empty the packed schema.xml and
                    // servizi.xml stay. The sources come from the schema folder and overwrite the
                    // unpacked ones.
                    AppHelper.MyLogger.Log("[SubsitutesSchemaAndServices][Starting to copy schema and services]");
                    File.Copy(Path.Combine(AppFolderManager.GetFolder(FolderType.schemaFolders), schemaFileName),
                        Path.Combine(werkingPath, "schema.xml"), true);
                    File.Copy(Path.Combine(AppFolderManager.GetFolder(FolderType.schemaFolders), servicesFileName),
                        Path.Combine(werkingPath, "servizi.xml"), true);
                    AppHelper.MyLogger.Log("[SubsitutesSchemaAndServices][Copying ended]");
                }

                // Conversione formati verso new-single
                string convXMLFile = Path.Combine(Application.StartupPath, "csv\\ConversionInfo_NM_NS.csv");
                AppHelper.MyLogger.Log("[SubsitutesSchemaAndServices][Initializing project converter]");
                CalraVia.Converters.VelmeVex.TiPABXProjectConverter conv =
                    new CalraVia.Converters.VelmeVex.TiPABXProjectConverter(
                        convTmpPath, convXMLFile,
                        Path.Combine(Application.StartupPath, "csv\\IXNONIXConversionInfo.csv"));
                AppHelper.MyLogger.Log("[SubsitutesSchemaAndServices][Project convertion ended]");

                AppHelper.MyLogger.Log("[SubsitutesSchemaAndServices][Starting convertion]");
                // Merges the parts into a single conf.xml in convOutPath, as the open path does.
                // Afterwards every file in the temporary folder root is deleted, the merged
                // conf.xml is copied back from convOutPath, and every subfolder, convTmp and
                // convOut included, is deleted.
                conv.FromNewMultipleToNewSingle(werkingPath, convOutPath);
                AppHelper.MyLogger.Log("[SubsitutesSchemaAndServices][Convertion ended]");

                // Removing multiple supporting files from working directory
                foreach (string file in Directory.GetFiles(werkingPath))
                    File.Delete(file);
                AppHelper.MyLogger.Log("[SubsitutesSchemaAndServices][Support files deleted]");

                // Copying new single file in working directory
                File.Copy(Path.Combine(convOutPath, "conf.xml"), Path.Combine(werkingPath, "conf.xml"), true);
                AppHelper.MyLogger.Log("[SubsitutesSchemaAndServices][Conf file copyed]");

                // Removing temporary folders
                foreach (string directory in Directory.GetDirectories(werkingPath))
                    Directory.Delete(directory, true);
                AppHelper.MyLogger.Log("[SubsitutesSchemaAndServices][Temporary folders deleted]");
            }
            // Catch dedicato alla propagazione nel layer dell'interfaccia di eventuali errori di tipo BTException.
            catch (BTException btEx)
            {
                AppHelper.MyLogger.LogException("[SubsitutesSchemaAndServices]", btEx);
                throw btEx;
            }
            // Generico catch per la gestione ordinata di eventuali problemi di natura diversa
            catch (Exception ex)
            {
                AppHelper.MyLogger.LogException("[SubsitutesSchemaAndServices]", ex);
                throw new BTException(4, string.Empty);			    
            }
            finally
            {
                // On success the body has already removed these folders; this matters when a step
                // above throws.
                if (Directory.Exists(convTmpPath))
                    Directory.Delete(convTmpPath, true);
                if (Directory.Exists(convOutPath))
                    Directory.Delete(convOutPath, true);
            }

            try
            {
                AppHelper.MyLogger.Log("[SubsitutesSchemaAndServices][Starting IXNONIX section validation]");
                // Validates the IXNONIX section of the merged conf.xml against
                // IXNONIXValidityCheckerInfo.csv before it replaces the system folder's conf.xml,
                // so a thrown failure here leaves the old file in place.
                CalraVia.Converters.VelmeVex.IXNONIXSectionValidityChecker btGUIvalidator = new CalraVia.Converters.VelmeVex.IXNONIXSectionValidityChecker();
                btGUIvalidator.CheckIXNONIXSectionValidity(Path.Combine(werkingPath, "conf.xml"),
                                                        Path.Combine(Application.StartupPath, "csv\\IXNONIXValidityCheckerInfo.csv"));
                AppHelper.MyLogger.Log("[SubsitutesSchemaAndServices][IXNONIX section validation ended]");

                File.Delete(Path.Combine(AppFolderManager.GetFolder(FolderType.systemFolder), "conf.xml"));
                AppHelper.MyLogger.Log("[SubsitutesSchemaAndServices][Old conf file deleted]");
                // The old file is deleted first because File.Move does not overwrite; a failure in
                // either call becomes BTException 1010 unless it is already a BTException.
                File.Move(Path.Combine(werkingPath, "conf.xml"), Path.Combine(AppFolderManager.GetFolder(FolderType.systemFolder), "conf.xml"));
                AppHelper.MyLogger.Log("[SubsitutesSchemaAndServices][New conf file moved]");
            }
            // Catch dedicato alla propagazione nel layer dell'interfaccia di eventuali errori di tipo BTException
            catch (BTException btEx)
            {
                AppHelper.MyLogger.LogException("[SubsitutesSchemaAndServices]", btEx);
                throw btEx;
            }
            // Generico catch per la gestione ordinata di eventuali problemi di natura diversa
            catch (Exception ex)
            {
                AppHelper.MyLogger.LogException("[SubsitutesSchemaAndServices]", ex);
                throw new BTException(1010, string.Empty);			    
            }
        }

        /// <summary>
        /// Converts A-law audio in WorkingFolder to WAV in place: .alaw files are renamed to .al,
        /// the converter works on the folder, and every .al file is then deleted. A non-zero error
        /// count is logged and shown in a message box but does not stop the method, and the .al
        /// deletion runs regardless of it. _checkFileExist is passed through to the converter.
        /// </summary>
        public void ConvertToWav(string WorkingFolder)
        {
            AppHelper.MyLogger.Log("[ConvertToWav][Renaming .alaw extension to .al]");
            foreach (string file in Directory.GetFiles(WorkingFolder, "*.alaw"))
            {
                // Path.ChangeExtension keeps the base name: "03.alaw" becomes "03.al".
                File.Move(file, Path.ChangeExtension(file, ".al"));
            }
            AppHelper.MyLogger.Log("[ConvertToWav][Alaw renaming ended]");

            CalraVia.Converters.AudioConverter.Converter converter = new CalraVia.Converters.AudioConverter.Converter();

            // Converto i file audio da ALAW a WAV
            AppHelper.MyLogger.Log("[ConvertToWav][Converting .al files in .wav]");
            int n_error = converter.FromAlawToWavFolder(WorkingFolder, WorkingFolder, _checkFileExist);
            AppHelper.MyLogger.Log("[ConvertToWav][Converting .al files in .wav ended]");

            if (n_error != 0)
            {
                AppHelper.MyLogger.Log("[ConvertToWav][Errors while converting to .wav: " + n_error + "]");
                MessageBox.Show(GenericUtility.RM.GetString("tipabx.err.convAudio"), GenericUtility.RM.GetString("err.error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Elimino i file .al
            AppHelper.MyLogger.Log("[ConvertToWav][Deleting .al files]");
            foreach (string file in Directory.GetFiles(WorkingFolder, "*.al"))
            {
                BTUtil.SafeDeleteFile(file);
            }
            AppHelper.MyLogger.Log("[ConvertToWav][Deleting .al files ended]");
        }

        /// <summary>
        /// Reverse of ConvertToWav: WAV files are converted to .al, every .wav is deleted, then
        /// each .al is renamed to .alaw. Errors are shown but do not stop the deletes or renames;
        /// on save this runs on the copy in convOut.
        /// </summary>
        public void ConvertToAlaw(string WorkingFolder)
        {
            CalraVia.Converters.AudioConverter.Converter converter = new CalraVia.Converters.AudioConverter.Converter();

            // Converto i file audio da WAV a ALAW
            AppHelper.MyLogger.Log("[ConvertToAlaw][Converting .wav files in .al]");
            int n_error = converter.FromWavToAlawFolder(WorkingFolder, WorkingFolder);
            AppHelper.MyLogger.Log("[ConvertToAlaw][Converting .wav files in .al ended]");
            if (n_error != 0)
            {
                AppHelper.MyLogger.Log("[ConvertToAlaw][Errors while converting to .al: " + n_error + "]");
                MessageBox.Show(GenericUtility.RM.GetString("tipabx.err.convAudio"), GenericUtility.RM.GetString("err.error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Elimino i file .wav
            AppHelper.MyLogger.Log("[ConvertToAlaw][Deleting .wav files]");
            foreach (string file in Directory.GetFiles(WorkingFolder, "*.wav"))
            {
                BTUtil.SafeDeleteFile(file);
            }
            AppHelper.MyLogger.Log("[ConvertToAlaw][Deleting .wav files ended]");

            AppHelper.MyLogger.Log("[ConvertToAlaw][Renaming .al extension to .alaw]");
            foreach (string file in Directory.GetFiles(WorkingFolder, "*.al"))
            {
                // Restores the extension the archives carry: "04.al" becomes "04.alaw".
                File.Move(file, Path.ChangeExtension(file, ".alaw"));
            }
            AppHelper.MyLogger.Log("[ConvertToAlaw][Wav renaming ended]");
        }

        /// <summary>
        /// Returns true when the project's messages file lacks a direct msg child with ID 11. In
        /// that case the default nation files are copied in to get a reference messages file, its
        /// message 11 is appended to the project's file and that file is written back; the result
        /// is true even when the default file lacks message 11 too, and then nothing is added.
        /// </summary>
        public bool CheckWavFiles(string WorkingFolder)
        {
            bool result = false;
            AppHelper.MyLogger.Log("[CheckWavFiles][Checking WAV files]");

            string currNation = GenericUtility.GetCurrentPABXNation(WorkingFolder);
            string language = GenericUtility.GetNationLanguage(WorkingFolder, currNation);
            // Seek the messages xml file
            string msgXml = Path.Combine(WorkingFolder, "wav") + "\\" + language + "_messages.xml";
            // Encoding.Default is the system ANSI code page, the same encoding used when writing
            // back; XmlResolver set to null stops external references from being resolved.
            StreamReader msgReader = new StreamReader(msgXml, System.Text.Encoding.Default);
            XmlDocument msgDoc = new XmlDocument();
            msgDoc.PreserveWhitespace = false;
            msgDoc.XmlResolver = null;
            msgDoc.Load(msgReader);
            msgReader.Close();
            XmlNode rootMsg = msgDoc.DocumentElement;
            // The XPath is relative to the root element, so only direct msg children count.
            XmlNode msg11 = rootMsg.SelectSingleNode("msg[@ID='11']");
            // Check if node msg ID 11 exists
            if (msg11 == null)
            {
                // The project's file is set aside as .save so CopyDefaultNationFiles can unpack
                // the default messages file under the same name; File.Move throws if a .save from
                // an earlier run is still there.
                File.Move(msgXml, msgXml + ".save");
                // Set before the copy so the WAV conversion inside CopyDefaultNationFiles, and
                // later ConvertToWav calls in this open, pass true. That copy also overwrites
                // same-named nation files in WorkingFolder and audio in wav; only the messages
                // file is restored afterwards.
                _checkFileExist = true;
                CopyDefaultNationFiles(WorkingFolder);
                result = true;
                msgReader = new StreamReader(msgXml, System.Text.Encoding.Default);
                msgDoc = new XmlDocument();
                msgDoc.PreserveWhitespace = false;
                msgDoc.XmlResolver = null;
                msgDoc.Load(msgReader);
                msgReader.Close();
                rootMsg = msgDoc.DocumentElement;
                msg11 = rootMsg.SelectSingleNode("msg[@ID='11']");
                // The default messages file is discarded and the project's own file restored under
                // its real name before any edit.
                File.Delete(msgXml);
                File.Move(msgXml + ".save", msgXml);
                if (msg11 != null)
                {
                    msgReader = new StreamReader(msgXml, System.Text.Encoding.Default);
                    msgDoc = new XmlDocument();
                    msgDoc.PreserveWhitespace = false;
                    msgDoc.XmlResolver = null;
                    msgDoc.Load(msgReader);
                    msgReader.Close();
                    rootMsg = msgDoc.DocumentElement;
                    // Create new node message 11
                    XmlElement eleMsg = msgDoc.CreateElement("msg");
                    eleMsg.SetAttribute("ID", "11");
                    eleMsg.InnerXml = msg11.InnerXml;
                    rootMsg.AppendChild(eleMsg);
                    // Save the new message xml
                    BTUtil.WriteXMLToFile(msgDoc, msgXml, BTUtil.XMLSupportedEncoding.Default);
                }
            }
            AppHelper.MyLogger.Log("[CheckWavFiles][Checking WAV files ended]");
            return result;
        }

        /// <summary>
        /// Applies XML-to-XML rule files to conf.xml, rubrica.xml, schema.xml and servizi.xml in
        /// that order. Each rules file is extracted from the resources dll into workingFolder; when
        /// present, the converter runs only if Control returns true, and the rules file is deleted
        /// afterwards whether or not it was used. A missing rules resource skips that file.
        /// </summary>
        internal void SetTmpXmlResources(string workingFolder)
        {
            try
            {
                #region Conf
                string fileName = Path.Combine(workingFolder, "conf.xml");
                string convFileName = Path.Combine(workingFolder, "Conf_Conv_Rules.xml");
                if (GetXmlConversionFile(convFileName, "Conf_Conv_Rules.xml"))
                {
                    CalraVia.Converters.XmlToXml.Converter conv = new CalraVia.Converters.XmlToXml.Converter();
                    conv.Init(fileName, workingFolder, convFileName, (BTResourceManager)GenericUtility.RM);
                    // A false result from Control leaves the file unconverted without raising an
                    // error.
                    if (conv.Control())
                        conv.Convert();
                }
                BTUtil.SafeDeleteFile(convFileName);
                #endregion

                #region Rubrica
                fileName = Path.Combine(workingFolder, "rubrica.xml");
                convFileName = Path.Combine(workingFolder, "Rubrica_Conv_Rules.xml");
                if (GetXmlConversionFile(convFileName, "Rubrica_Conv_Rules.xml"))
                {
                    CalraVia.Converters.XmlToXml.Converter conv = new CalraVia.Converters.XmlToXml.Converter();
                    conv.Init(fileName, workingFolder, convFileName, (BTResourceManager)GenericUtility.RM);
                    if (conv.Control())
                        conv.Convert();
                }
                BTUtil.SafeDeleteFile(convFileName);
                #endregion

                #region Schema
                fileName = Path.Combine(workingFolder, "schema.xml");
                convFileName = Path.Combine(workingFolder, "Schema_Conv_Rules.xml");
                if (GetXmlConversionFile(convFileName, "Schema_Conv_Rules.xml"))
                {
                    CalraVia.Converters.XmlToXml.Converter conv = new CalraVia.Converters.XmlToXml.Converter();
                    conv.Init(fileName, workingFolder, convFileName, (BTResourceManager)GenericUtility.RM);
                    if (conv.Control())
                        conv.Convert();
                }
                BTUtil.SafeDeleteFile(convFileName);
                #endregion

                #region Servizi
                fileName = Path.Combine(workingFolder, "servizi.xml");
                convFileName = Path.Combine(workingFolder, "Servizi_Conv_Rules.xml");
                if (GetXmlConversionFile(convFileName, "Servizi_Conv_Rules.xml"))
                {
                    CalraVia.Converters.XmlToXml.Converter conv = new CalraVia.Converters.XmlToXml.Converter();
                    conv.Init(fileName, workingFolder, convFileName, (BTResourceManager)GenericUtility.RM);
                    if (conv.Control())
                        conv.Convert();
                }
                BTUtil.SafeDeleteFile(convFileName);
                #endregion
            }
            catch (Exception ex)
            {
                // BTExceptions, such as 9010 from GetXmlConversionFile, keep their code; anything
                // else becomes BTException 9013.
                AppHelper.MyLogger.LogException("[ProjectFileManager][SetTmpXmlResources]", ex);

                // Il catch deve gestire anche il caso in cui venga lanciata un'eccezione di tipo BTException. 
                // Nel caso tale eccezione finisca in questo catch mediante un ulteriore BTException devono 
                // finire la catena delle eccezioni in modo da avere l'informazione corretta che verrà riportata 
                // nel messaggio in fondo, altrimenti riportava l'elenco degli errori di conversione
                if (ex is BTException)
                    throw ex;
                else
                    throw new BTException(9013);
            }
        }

        /// <summary>
        /// Copies the named manifest resource of the resources dll to destPath as text and returns
        /// true, or returns false when the dll has no such resource. Every failure, including the
        /// BTException 9005 thrown for a missing dll inside the try, is caught below and reported
        /// as BTException 9010.
        /// </summary>
        private bool GetXmlConversionFile(string destPath, string conversionFile)
        {
            try
            {
                // The dll name comes from AppAttributes.AppResourcesDllName, while GetAppResources
                // builds its path from a literal name.
                string dllPath = Path.Combine(Application.StartupPath, AppAttributes.AppResourcesDllName);
                if (!File.Exists(dllPath))
                    throw new BTException(9005);

                Assembly thisExe = Assembly.LoadFile(dllPath);
                Stream converter = thisExe.GetManifestResourceStream(conversionFile);
                if (converter != null)
                {
                    using (StreamReader sr = new StreamReader(converter))
                    {
                        // File.WriteAllText overwrites any earlier copy at destPath and writes
                        // UTF-8 text.
                        File.WriteAllText(destPath, sr.ReadToEnd());
                    }
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                AppHelper.MyLogger.LogException("[ProjectFileManager][GetXmlConversionFile]", ex);
                throw new BTException(9010);
            }
        }
        #endregion
    }
}
