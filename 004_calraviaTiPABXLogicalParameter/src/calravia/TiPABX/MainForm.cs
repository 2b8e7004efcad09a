/*
 * Runs the main window of a step-by-step wizard. The constructor builds the controls and tags
 * them, loads localized captions, and creates the managers and the AppController that drive the
 * steps. It then records every tab page and applies the theme. Navigation goes through
 * AppHelper.Controller. When it raises StepChanged, InitControls empties the tab control, puts
 * back only the page stored for that step, and enables the footer buttons that step allows. Button
 * and command handlers forward to the controller and pass any exception to ManageException, which
 * shows a localized message box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Janus.Windows.UI;
using Janus.Windows.GridEX;
using DevComponents.DotNetBar;

using calravia.TiPABX.Managers;
using calravia.TiPABX.Shell.Gui;
using calravia.TiPABX.Utility;

using CalraVia.Core.Exceptions;
using calravia.TiPABX.PhysicalParameter.Test.Gui;

using System.IO;
using CalraVia.Core.Devices;
using CalraVia.Core.Boot;

using calravia.ixnonix;
using calravia.TiPABX.Managers.Download;
using calravia.TiPABX.Managers.Upload;

namespace calravia.TiPABX
{
	public class MainForm : Office2007Form
    {
        /// <summary>
        /// Maps the keys "tabPage_0" to "tabPage_4" to the five tab pages. It is filled while every
        /// page is still in tabMainControl. InitControls later removes pages from the control, so
        /// this table is what keeps them reachable for later steps and for retitling.
        /// </summary>
        private Hashtable htTabControl = new Hashtable();

        /// <summary>
        /// lockedCur holds the lock state just requested and lockedPrev the last one applied.
        /// LockUI and UnlockUI change the cursor and call ToggleUIState only when the two differ.
        /// </summary>
        private bool lockedCur = false;
        private bool lockedPrev = false;

        /// <summary>
        /// Written only by ToggleUIState; true while LockUI has the UI locked.
        /// </summary>
        private bool _buttonsLocked = false;

        #region Constructors and Destructor

        /// <summary>
        /// Order matters here. Tags are in place before ApplyTheme is called. InitCaptions runs
        /// while all five pages are still in the tab control, so each page gets its step_N title by
        /// position. InitManagers needs the controls InitializeComponent created, because it hands
        /// the status bar, image list, dialogs and tab pages to the managers.
        /// </summary>
        public MainForm()
        {

            InitializeComponent();
            InitializeTags();

            InitCaptions();

            InitManagers();

            InitMainTabControl();

            //Visual Parser call
            GenericUtility.ThemeParser.ApplyTheme(this);

        }

        #endregion

        #region Applying Tags method

        /// <summary>
        /// Assegna tags di default ai controlli
        /// </summary>
        private void InitializeTags()
        {
            // Each Tag is a slash-separated key string, assigned before the constructor calls
            // ApplyTheme.
            this.Tag = @"standardForm/mainOffice2007Form";

            splitter1.Tag = @"standardForm/splitter";

            uiStatusBar.Tag = @"standardForm/uiStatusBar";

            tableLayoutPanelFooter.Tag = @"standardForm/tableLayoutPanel";

            Image.Tag = @"misc/centralLogo";

            pictureBox1.Tag = @"misc/mainLogo";
        }
        #endregion

        #region Tab management methods

        /// <summary>
        /// Positions follow designer order: tabPage1 is 0, tabIXNONIX 1, tabFinalStep 2, tabLPScenari
        /// 3, tabPage2 4. InitControls looks pages up by the int value of the wizard step, so step
        /// values must match these positions.
        /// </summary>
        private void InitMainTabControl()
        {
            // Clearing first keeps a second call from failing, because Hashtable.Add throws on a
            // key that is already present.
            htTabControl.Clear();

            int tabIndex = 0;
            foreach (TabPage tabPage in tabMainControl.TabPages)
            {
                // Keys follow each page's position at call time, e.g. the third page
                // (tabFinalStep) becomes "tabPage_2". TabPages[tabIndex] is the same page as the
                // loop variable.
                htTabControl.Add(string.Format("{0}_{1}", "tabPage", tabIndex), tabMainControl.TabPages[tabIndex]);
                ++tabIndex;
            }
        }

        /// <summary>
        /// Retitles every stored page, including pages not currently in tabMainControl. The foreach
        /// over Values only counts iterations. Hashtable order is not defined, so each page is
        /// fetched by its key instead. E.g. five pages give keys tabPage_0 to tabPage_4, read
        /// against tabWizard.title.step_0 to step_4.
        /// </summary>
        private void UpdateTabControlText()
        {
            int tabIndex = 0;
            TabPage tabPage;
            foreach (TabPage curTabPage in htTabControl.Values)
            {
                tabPage = htTabControl[String.Format("{0}_{1}", "tabPage", tabIndex)] as TabPage;
                tabPage.Text = GenericUtility.RM.GetString(String.Format("tabWizard.title.step_{0}", tabIndex.ToString()), new String[] { });
                ++tabIndex;
            }
        }

        /// <summary>
        /// Draws one tab header. The selected tab gets a light fill and black text in a new
        /// regular-style font; other tabs use the colors and font passed in the event args. Only
        /// the objects created here are disposed. Brushes.Black is a shared system brush and e.Font
        /// belongs to the caller, so neither is disposed.
        /// </summary>
        private void tabControlMain_DrawItem(object sender, DrawItemEventArgs e)
        {
            Font titleFont;
            Brush backBrush;
            Brush foreBrush;

            // High light hot tab
            if (e.Index == this.tabMainControl.SelectedIndex)
            {
                titleFont = new Font(e.Font, FontStyle.Regular);
                // Convert.ToInt32 with base 16 accepts the 0x prefix, so each string parses to one
                // channel value; "0xC3" gives 195.
                Color highlightBackColor = Color.FromArgb(Convert.ToInt32("0xC3", 16), Convert.ToInt32("0xDA", 16), Convert.ToInt32("0xF9", 16)); //#C3DAF9
                backBrush = new System.Drawing.SolidBrush(highlightBackColor);
                foreBrush = System.Drawing.Brushes.Black;
            }
            else // Dim inactive tabs
            {
                titleFont = e.Font;
                backBrush = new System.Drawing.SolidBrush(e.BackColor);
                foreBrush = new System.Drawing.SolidBrush(e.ForeColor);
            }

            string tabName = this.tabMainControl.TabPages[e.Index].Text;
            System.Drawing.StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            e.Graphics.FillRectangle(backBrush, e.Bounds);
            Rectangle r = e.Bounds;
            // Moves the text 3 pixels down and shortens the box by 3, so its bottom edge stays in
            // place; bounds (10, 0, 80, 15) become (10, 3, 80, 12).
            r = new Rectangle(r.X, r.Y + 3, r.Width, r.Height - 3);
            e.Graphics.DrawString(tabName, titleFont, foreBrush, r, sf);

            sf.Dispose();

            // The two branches mirror creation. When selected, titleFont and backBrush are new and
            // foreBrush is shared. Otherwise titleFont is e.Font and both brushes are new.
            if (e.Index == this.tabMainControl.SelectedIndex)
            {
                titleFont.Dispose();
                backBrush.Dispose();
            }
            else
            {
                backBrush.Dispose();
                foreBrush.Dispose();
            }
        }

        #endregion

        #region Initialization methods

        /// <summary>
        /// Each manager is stored in a static on AppHelper, then all are handed to
        /// AppController.CreateInstance, so they must be built before it. AssignEventHandlers comes
        /// last because it subscribes on AppHelper.Controller, which is assigned by that
        /// CreateInstance call.
        /// </summary>
        private void InitManagers()
        {
            // StatusbarManager
            AppHelper.StatusBarManager = new StatusbarManager(this.uiStatusBar, this.imageListGeneric);

            // ProjectFileManager
            AppHelper.PrjManager = new ProjectFileManager(this.saveFileDialog, this);

            // WizardManager
            AppHelper.WizardManager = new WizardManager();

            // IXNONIXManager
            AppHelper.IXNONIXManager = new IXNONIXManager(this.tabIXNONIX);

            // LPScenariManager
            AppHelper.LPScenariManager = new LogParScenariManager(Path.Combine(AppFolderManager.GetFolder(FolderType.systemFolder), "conf.xml"));

            // ProjectValidityManager
            AppHelper.PrjValidityManager = new ProjectValidityManager();

            // FinalStepManager
            AppHelper.FSManager = new FinalStepManager(this.tabFinalStep);

            // AppController
            AppHelper.Controller = AppController.CreateInstance(this,
                                                                    AppHelper.StatusBarManager,
                                                                    AppHelper.IXNONIXManager,
                                                                    AppHelper.PrjManager,
                                                                    AppHelper.WizardManager,
                                                                    AppHelper.LPScenariManager,
                                                                    AppHelper.PrjValidityManager,
                                                                    AppHelper.FSManager,
                                                                    uiButtonSave,
                                                                    openFileDialog,
                                                                    saveFileDialog);

            AssignEventHandlers();
        }

        private void AssignEventHandlers()
        {
            // StepChanged
            AppHelper.Controller.StepChanged += new StepChangedEventHandler(Controller_StepChanged);

        }

        /// <summary>
        /// Lets other code holding this form enable or disable Save. InitControls also sets this
        /// button on every handled step, so the next step change overrides the value set here.
        /// </summary>
        internal void ToggleSaveButtonState(bool enabled)
        {
            this.uiButtonSave.Enabled = enabled;
        }

        #endregion

        #region MainForm Events

        /// <summary>
        /// Wired to the form's Load event. Download is hidden before the first navigation to the
        /// menu. Elsewhere this form only changes its Enabled state, so it stays hidden.
        /// </summary>
        private void StartMenu_Load(object sender, EventArgs e)
        {
            //Menu
            btnDownload.Visible = false;

            AppHelper.Controller.Navigate(WizardManager.NavigationTarget.Menu, false);

        }
        #endregion

        #region Handling AppController events

        /// <summary>
        /// The second argument is not used here; only the step decides what InitControls shows.
        /// </summary>
        private void Controller_StepChanged(WizardManager.WizardStep currentStep, bool goToIXNONIXLastPage)
        {
            this.InitControls(currentStep);
        }
        #endregion

        #region Init events

        /// <summary>
        /// Shows only the page for currentStep: every page is removed and the one stored under
        /// "tabPage_" plus the step's int value is added back. After this call the control holds a
        /// single page at index 0. E.g. a step whose value is 2 adds back the page stored as
        /// tabPage_2.
        /// </summary>
        private void InitControls(WizardManager.WizardStep currentStep)
        {
            #region comuni
            // Info and Exit are enabled for every step. The IXNONIX and FinalStep cases then disable
            // Info again.
            this.uiButtonInfo.Enabled = true; //pulsante info
            this.uiButtonExit.Enabled = true; //pulsante esci
            #endregion

            #region gestion tabMainControl and its visible pages

            this.tabMainControl.SelectedIndex = (int)currentStep;

            this.tabMainControl.TabPages.Clear();

            this.tabMainControl.TabPages.Add(htTabControl[String.Format("{0}_{1}", "tabPage", (int)currentStep)] as TabPage);

            tabMainControl.SelectedIndexChanged += new EventHandler(tabControlMain_SelectedIndexChanged);

            // Steps without a case here leave the footer buttons as the previous step set them,
            // except Info and Exit, which are enabled above.
            switch (currentStep)
            {
                case WizardManager.WizardStep.StartMenu:
                    this.btnDownload.Enabled = false;

                    this.uiButtonSave.Enabled = false;

                    this.uiButtonPreviousStep.Enabled = false;

                    // On the start menu, Next is usable only when the controller reports a loaded
                    // project.
                    this.uiButtonNextStep.Enabled = AppHelper.Controller.IsPrjLoaded();

                    this.btnMenu.Enabled = false;

                    this.btnHome.Enabled = false;

                    this.uiButtonInfo.Enabled = true;

                    break;

                case WizardManager.WizardStep.IXNONIX:
                    this.btnDownload.Enabled = false;

                    this.uiButtonSave.Enabled = false;

                    this.uiButtonPreviousStep.Enabled = true;

                    this.uiButtonNextStep.Enabled = true;

                    this.btnMenu.Enabled = true;

                    this.btnHome.Enabled = true;

                    this.uiButtonInfo.Enabled = false;

                    break;

                case WizardManager.WizardStep.FinalStep:
                    this.btnDownload.Enabled = false;

                    this.uiButtonSave.Enabled = false;

                    this.uiButtonPreviousStep.Enabled = true;

                    // Next is disabled on this step, while Previous, Menu and Home stay available.
                    this.uiButtonNextStep.Enabled = false;

                    this.btnMenu.Enabled = true;

                    this.btnHome.Enabled = true;

                    this.uiButtonInfo.Enabled = false;

                    break;
            }
            #endregion

            this.Refresh();
        }

        #endregion

        #region Menu events

        /// <summary>
        /// The start page buttons call *Action wrappers that forward to AppHelper.Controller. Any
        /// exception is shown through ManageException instead of reaching the message loop.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // creare progetto
            this.NewProjectAction();
		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
            // aprire progetto
            this.OpenProjectAction();
		}

		private void btnUpload_Click(object sender, EventArgs e)
		{
            // Upload
            this.UploadAction();
		}

        private void btnUpdFwBootloader_Click(object sender, EventArgs e)
        {
            // Aggiorna Firmware
            this.UpdateFirmwareAction();
        }
        #endregion

        #region Main Events

        private void uiButtonSave_Click(object sender, EventArgs e)
        {
            // salvataggio del file di progetto
            this.SaveProjectAction();
        }
		/// <summary>
		/// Back, Next, Menu and Home only ask the controller to navigate. The page switch and
		/// button states are applied in InitControls when the controller raises StepChanged.
		/// </summary>
		private void uiButtonPreviousStep_Click(object sender, EventArgs e)
		{
            // choose back wizard step
            AppHelper.Controller.Navigate(WizardManager.NavigationTarget.Back);
		}

		private void uiButtonNextStep_Click(object sender, EventArgs e)
		{
            // choose next wizard step
            AppHelper.Controller.Navigate(WizardManager.NavigationTarget.Forward);
		}

		private void btnMenu_Click(object sender, EventArgs e)
		{
            // go to start screen
            AppHelper.Controller.Navigate(WizardManager.NavigationTarget.Menu);
		}

        private void btnHome_Click(object sender, EventArgs e)
        {
            // go to home screen
            AppHelper.Controller.Navigate(WizardManager.NavigationTarget.Home);
        }

        /// <summary>
        /// The bool from ExitAction is ignored here; only FormClosing uses it, to cancel a close.
        /// </summary>
        private void uiButtonExit_Click(object sender, EventArgs e)
		{
            this.ExitAction();
        }

        /// <summary>
        /// Only a close started by the user, such as the title bar button or Alt+F4, asks the
        /// controller. Other reasons, such as Windows shutdown or Application.Exit, close without
        /// the check. If Exit returns false or throws, ExitAction returns false and the close is
        /// cancelled.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = !this.ExitAction();
            }

        }

        #endregion

        #region Management Events

		private void btnDownload_Click(object sender, EventArgs e)
		{
            this.DonwloadAction();
        }
        #endregion

        private void StartMenu_ResizeEnd(object sender, EventArgs e)
        {
            // The null check skips the resize while ixnonix1 holds no control.
            if (ixnonix1 != null) ixnonix1.UpdateSize();
        }

        /// <summary>
        /// Dispatches on the command Key, so each context menu entry (info1 and the others) reaches
        /// the same case as the command that shares its key. Only deviceInfo is wrapped in
        /// try/catch; an exception from the other dialogs is not caught here.
        /// </summary>
        private void uiCommandManager_CommandClick(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            switch (e.Command.Key)
            {
                case "deviceInfo":
                    try
                    {
                        // action to do
                        AppHelper.Controller.RequestDeviceInfoAction(this);
                    }
                    catch (Exception ex)
                    {
                        this.ManageException(ex);
                    }
                    break;
                case "info":
                    //info form
                    Splash splashField = new Splash(false);
                    splashField.NoTimer = true;
                    splashField.ShowDialog(this);
                    break;

                case "language":
                    //language form
                    ChooseLanguage languageChooser = new ChooseLanguage();
                    languageChooser.ShowDialog(this);
                    // ChangeLang runs whatever the dialog returned, so captions are reloaded even
                    // if the user closed it without choosing.
                    this.ChangeLang();
                    this.Update();
                    break;
                case "visualization":
                    //visualization form
                    FormVisualization formV = new FormVisualization();
                    formV.ShowDialog(this);
                    break;
                case "suppVersions":
                    CalraVia.GUI.CommonComponents.Misc.SupportedVersionsForm supVersion = new CalraVia.GUI.CommonComponents.Misc.SupportedVersionsForm();
                    // Each ternary shows the localized "all" text when the version string is
                    // "all", and the string itself otherwise. Upload and update show the
                    // suppversionsForm.all resource; download shows 2.x.x as written.
                    supVersion.SetCaptions(
                        GenericUtility.RM.GetString("suppversionsForm.Title", new String[] { }),
                        GenericUtility.RM.GetString("suppversionsForm.buttonOk", new String[] { }),
                        GenericUtility.RM.GetString("suppversionsForm.model.Text", new String[] { }),
                        "PABX",
                        GenericUtility.RM.GetString("suppversionsForm.upl.Text", new String[] { }),
                        ("all" == "all") ? GenericUtility.RM.GetString("suppversionsForm.all", new String[] { }) : "all",
                        GenericUtility.RM.GetString("suppversionsForm.dwn.Text", new String[] { }),
                        ("2.x.x" == "all") ? GenericUtility.RM.GetString("suppversionsForm.all", new String[] { }) : "2.x.x",
                        GenericUtility.RM.GetString("suppversionsForm.upd.Text", new String[] { }),
                        ("all" == "all") ? GenericUtility.RM.GetString("suppversionsForm.all", new String[] { }) : "all");
                    supVersion.ShowDialog(this);
                    break;
                default:
                    break;
            }

        }

        private void uiStatusBar_PanelClick(object sender, Janus.Windows.UI.StatusBar.StatusBarEventArgs e)
        {

        }

        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// InitCaptions titles only the pages currently in the tab control, numbering them from 0.
        /// After InitControls that is a single page, which would get the step_0 title.
        /// UpdateTabControlText runs after it and retitles every stored page by its key.
        /// </summary>
        private void ChangeLang()
        {
            this.InitCaptions();
            this.UpdateTabControlText();
            AppHelper.StatusBarManager.RefreshStatusBar();
            // The designer takes the language when it starts: it starts again when shown next (the
            // language is chosen on the start menu, where the designer's edits are in conf.xml).
            AppHelper.IXNONIXManager.CloseProject();
        }

        /// <summary>
        /// Replaces the $-prefixed texts set in InitializeComponent with strings read from
        /// GenericUtility.RM by key. It is called from the constructor, while all five pages are in
        /// the tab control, and again from ChangeLang.
        /// </summary>
        private void InitCaptions()
        {
            // mainform
            this.Text = String.Format("{0} - {1}", "TiPABX", AppAttributes.SoftwareVersion);

            // tabMainControl
            int tabIndex = 0;
            foreach (TabPage tabPage in tabMainControl.TabPages)
            {
                tabPage.Text = GenericUtility.RM.GetString(String.Format("tabWizard.title.step_{0}", tabIndex.ToString()), new String[] { });
                ++tabIndex;
            }

            this.labelNewPrj.Text = GenericUtility.RM.GetString("lblNewProject", new String[] { });
            this.labelUplCfg.Text = GenericUtility.RM.GetString("lblUplProject", new String[] { });
            this.labelopenPrj.Text = GenericUtility.RM.GetString("lblOpenProject", new String[] { });
            this.labelUpdFw.Text = GenericUtility.RM.GetString("lblUpdFw", new String[] { });

            this.uiButtonExit.Text = GenericUtility.RM.GetString("lblExit", new String[] { });

            this.btnDownload.Text = GenericUtility.RM.GetString("lblDownload", new String[] { });
            this.uiButtonSave.Text = GenericUtility.RM.GetString("lblSave", new String[] { });

            this.uiButtonPreviousStep.Text = GenericUtility.RM.GetString("lblPreviousStep", new String[] { });

            this.uiButtonNextStep.Text = GenericUtility.RM.GetString("lblNextStep", new String[] { });

            this.btnMenu.Text = GenericUtility.RM.GetString("lblMenu", new String[] { });

            this.btnHome.Text = GenericUtility.RM.GetString("lblHome", new String[] { });

            // openfiledialog
            this.openFileDialog.Title = GenericUtility.RM.GetString("openProject", new String[] { });
            // The second argument is the pattern "(*.pbx)|*.pbx", because both {0} placeholders
            // take "pbx".
            this.openFileDialog.Filter = GenericUtility.RM.GetString("projectFiles", String.Format("(*.{0})|*.{0}", "pbx"));

            // savefiledialog
            this.saveFileDialog.Title = GenericUtility.RM.GetString("saveProject", new String[] { });
            this.saveFileDialog.Filter = GenericUtility.RM.GetString("projectFiles", String.Format("(*.{0})|*.{0}", "pbx"));

            // These commands are looked up by key in uiContextMenu1, whose entries info1 to
            // suppVersions1 carry these same keys.
            this.uiContextMenu1.Commands["info"].Text = GenericUtility.RM.GetString("info.ctxMenu.swInfo", new String[] { });
            this.uiContextMenu1.Commands["language"].Text = GenericUtility.RM.GetString("info.ctxMenu.language", new String[] { });
            this.uiContextMenu1.Commands["visualization"].Text = GenericUtility.RM.GetString("info.ctxMenu.visualization", new String[] { });
            this.uiContextMenu1.Commands["deviceInfo"].Text = GenericUtility.RM.GetString("info.ctxMenu.deviceInfo", new String[] { });
            this.uiContextMenu1.Commands["suppVersions"].Text = GenericUtility.RM.GetString("info.ctxMenu.suppVersions", new String[] { });
        }

        private void SaveProjectAction()
        {
            try
            {
                AppHelper.Controller.SaveProject();
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void NewProjectAction()
        {
            try
            {
                AppHelper.Controller.NewProject();
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void OpenProjectAction()
        {
            try
            {
                AppHelper.Controller.OpenProject();
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void DonwloadAction()
        {

            try
            {
                AppHelper.Controller.DownloadExtraAndConfAction(this, true);
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void UploadAction()
        {

            try
            {
                AppHelper.Controller.UploadAction(this, true);
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void UpdateFirmwareAction()
        {

            try
            {
                AppHelper.Controller.UpdateFirmwareAction(this, true);
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }


        /// <summary>
        /// Returns the controller's answer on whether the application may exit. On any exception
        /// the message is shown and false is returned, so a failing exit check keeps the form open
        /// when called from FormClosing.
        /// </summary>
        private bool ExitAction()
        {
            try
            {
                return AppHelper.Controller.Exit();
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
            return false;
        }

        /// <summary>
        /// A BTException is turned into text by ErrorCodesManager.GetErrorMessage using
        /// GenericUtility.RM. Any other exception shows the generic internalError text, so its own
        /// message is not displayed. Both boxes use the localized error caption.
        /// </summary>
        private void ManageException(Exception ex)
        {
            if (ex is BTException)
            {
                MessageBox.Show(ErrorCodesManager.GetErrorMessage(ex as BTException, GenericUtility.RM),
                                GenericUtility.RM.GetString("error", new String[] { }),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show(GenericUtility.RM.GetString("internalError", new String[] { }),
                                GenericUtility.RM.GetString("error", new String[] { }),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        #region Lock and Unlock UI methods

        /// <summary>
        /// Calls do not nest. For LockUI, LockUI, UnlockUI, the first call sets the wait cursor,
        /// the second does nothing because cur and prev are both true, and the third restores the
        /// default cursor. So one UnlockUI undoes any number of LockUI calls.
        /// </summary>
        internal void LockUI()
        {
            lockedCur = true;

            if (lockedCur != lockedPrev)
            {
                this.Cursor = Cursors.WaitCursor;

                this.ToggleUIState(true);

                lockedPrev = lockedCur;
            }
        }

        internal void UnlockUI()
        {
            lockedCur = false;

            if (lockedCur != lockedPrev)
            {
                this.Cursor = Cursors.Default;

                this.ToggleUIState(false);

                lockedPrev = lockedCur;
            }
        }

        /// <summary>
        /// Only records the state in _buttonsLocked; no control's Enabled property is changed here.
        /// </summary>
        internal void ToggleUIState(bool locked)
        {
            _buttonsLocked = locked;
        }

        #endregion

        #region External update methods

        /// <summary>
        /// The language command is enabled only on the StartMenu step. Janus commands take an
        /// InheritableBoolean rather than a bool.
        /// </summary>
        internal void UpdateUI(WizardManager.WizardStep currentStep)
        {
            this.uiCommandManager.Commands["language"].Enabled = (currentStep == WizardManager.WizardStep.StartMenu) ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False;
        }

        #endregion

        #region       ---Code del Form------

        /// <summary>
        /// Container that owns components created with it, such as the panel manager, command
        /// manager and image lists; Dispose releases them through it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TabControl tabMainControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private calravia.ixnonix.IXNONIX ixnonix1;
        private System.Windows.Forms.TableLayoutPanel tableLPCScreen;
        private Janus.Windows.EditControls.UIButton btnOpen;
        private System.Windows.Forms.Label labelNewPrj;
        /// <summary>
        /// This PictureBox field is named Image, so inside this class the bare name Image means
        /// this control, not System.Drawing.Image.
        /// </summary>
        private System.Windows.Forms.PictureBox Image;
        private Janus.Windows.EditControls.UIButton btnUpload;
        private System.Windows.Forms.Label labelUpdFw;
        private Janus.Windows.EditControls.UIButton btnNew;
        private System.Windows.Forms.Label labelopenPrj;
        private Janus.Windows.EditControls.UIButton btnUpdFwBootloader;
        private System.Windows.Forms.Label labelUplCfg;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFooter;
        private Janus.Windows.EditControls.UIButton uiButtonExit;
        private Janus.Windows.EditControls.UIButton uiButtonSave;
        private Janus.Windows.EditControls.UIButton uiButtonPreviousStep;
        private Janus.Windows.EditControls.UIButton uiButtonNextStep;
        private Janus.Windows.EditControls.UIButton btnHelpLing;
        private Janus.Windows.EditControls.UIButton btnExit;
        private Janus.Windows.EditControls.UIButton btnBack;
        private Janus.Windows.EditControls.UIButton btnFoward;
        private System.Windows.Forms.Button btnUpdImg;
        private System.Windows.Forms.Button btnUpdEeprom;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Janus.Windows.EditControls.UIButton btnMenu;
        private Janus.Windows.EditControls.UIButton btnDownload;
        private System.Windows.Forms.PictureBox pictureBox2;
        private Janus.Windows.EditControls.UIButton uiButtonInfo;
        private System.Windows.Forms.ImageList imageList;
        /// <summary>
        /// Holds the five commands with their images from imageList. Its CommandClick event is
        /// wired to uiCommandManager_CommandClick.
        /// </summary>
        private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager;
        private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
        private Janus.Windows.UI.CommandBars.UICommand info;
        private Janus.Windows.UI.CommandBars.UICommand language;
        /// <summary>
        /// Drop-down of uiButtonInfo. It lists info1 to suppVersions1, separate command objects
        /// that share keys with the manager's commands.
        /// </summary>
        private Janus.Windows.UI.CommandBars.UIContextMenu uiContextMenu1;
        /// <summary>
        /// Passed with uiStatusBar to the StatusbarManager built in InitManagers.
        /// </summary>
        public System.Windows.Forms.ImageList imageListGeneric;
        public Janus.Windows.UI.StatusBar.UIStatusBar uiStatusBar;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.TabPage tabLPScenari;
        private calravia.TiPABX.PhysicalParameter.Test.Gui.SamplePhysicalConfig samplePhysicalConfigCompone;
        private System.Windows.Forms.TabPage tabIXNONIX;
        private Janus.Windows.UI.CommandBars.UICommand deviceInfo;
        private Janus.Windows.EditControls.UIButton btnHome;
        private System.Windows.Forms.TabPage tabFinalStep;
        private Janus.Windows.UI.CommandBars.UICommand visualization;
        private Janus.Windows.UI.CommandBars.UICommand suppVersions;
        private Janus.Windows.UI.CommandBars.UICommand info1;
        private Janus.Windows.UI.CommandBars.UICommand language1;
        private Janus.Windows.UI.CommandBars.UICommand visualization1;
        private Janus.Windows.UI.CommandBars.UICommand deviceInfo1;
        private Janus.Windows.UI.CommandBars.UICommand suppVersions1;

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
		    // components is created in InitializeComponent; the null check covers a Dispose call
		    // that comes before it ran.
		    if ( disposing && components != null )
		    {
		        components.Dispose();
		    }
		    base.Dispose( disposing );
		}
	
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.TableLayoutPanel tableLayoutPanelHeader;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel2 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel3 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
			this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.tableLayoutPanelFooter = new System.Windows.Forms.TableLayoutPanel();
			this.uiButtonInfo = new Janus.Windows.EditControls.UIButton();
			this.uiContextMenu1 = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.uiCommandManager = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
			this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.info = new Janus.Windows.UI.CommandBars.UICommand("info");
			this.language = new Janus.Windows.UI.CommandBars.UICommand("language");
			this.visualization = new Janus.Windows.UI.CommandBars.UICommand("visualization");
			this.deviceInfo = new Janus.Windows.UI.CommandBars.UICommand("deviceInfo");
			this.suppVersions = new Janus.Windows.UI.CommandBars.UICommand("suppVersions");
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.info1 = new Janus.Windows.UI.CommandBars.UICommand("info");
			this.language1 = new Janus.Windows.UI.CommandBars.UICommand("language");
			this.visualization1 = new Janus.Windows.UI.CommandBars.UICommand("visualization");
			this.deviceInfo1 = new Janus.Windows.UI.CommandBars.UICommand("deviceInfo");
			this.suppVersions1 = new Janus.Windows.UI.CommandBars.UICommand("suppVersions");
			this.btnMenu = new Janus.Windows.EditControls.UIButton();
			this.uiButtonExit = new Janus.Windows.EditControls.UIButton();
			this.uiButtonNextStep = new Janus.Windows.EditControls.UIButton();
			this.uiButtonPreviousStep = new Janus.Windows.EditControls.UIButton();
			this.uiButtonSave = new Janus.Windows.EditControls.UIButton();
			this.btnDownload = new Janus.Windows.EditControls.UIButton();
			this.btnHome = new Janus.Windows.EditControls.UIButton();
			this.tabMainControl = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tableLPCScreen = new System.Windows.Forms.TableLayoutPanel();
			this.btnOpen = new Janus.Windows.EditControls.UIButton();
			this.labelNewPrj = new System.Windows.Forms.Label();
			this.Image = new System.Windows.Forms.PictureBox();
			this.btnUpload = new Janus.Windows.EditControls.UIButton();
			this.labelUpdFw = new System.Windows.Forms.Label();
			this.btnNew = new Janus.Windows.EditControls.UIButton();
			this.labelopenPrj = new System.Windows.Forms.Label();
			this.btnUpdFwBootloader = new Janus.Windows.EditControls.UIButton();
			this.labelUplCfg = new System.Windows.Forms.Label();
			this.tabIXNONIX = new System.Windows.Forms.TabPage();
			this.tabFinalStep = new System.Windows.Forms.TabPage();
			this.tabLPScenari = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.samplePhysicalConfigCompone = new calravia.TiPABX.PhysicalParameter.Test.Gui.SamplePhysicalConfig();
			this.btnHelpLing = new Janus.Windows.EditControls.UIButton();
			this.btnExit = new Janus.Windows.EditControls.UIButton();
			this.btnBack = new Janus.Windows.EditControls.UIButton();
			this.btnFoward = new Janus.Windows.EditControls.UIButton();
			this.btnUpdImg = new System.Windows.Forms.Button();
			this.btnUpdEeprom = new System.Windows.Forms.Button();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.imageListGeneric = new System.Windows.Forms.ImageList(this.components);
			this.uiStatusBar = new Janus.Windows.UI.StatusBar.UIStatusBar();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			tableLayoutPanelHeader = new System.Windows.Forms.TableLayoutPanel();
			tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			tableLayoutPanelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
			this.tableLayoutPanelMain.SuspendLayout();
			this.tableLayoutPanelFooter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiContextMenu1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
			this.tabMainControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tableLPCScreen.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Image)).BeginInit();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanelHeader
			// 
			tableLayoutPanelHeader.AutoSize = true;
			tableLayoutPanelHeader.BackColor = System.Drawing.Color.WhiteSmoke;
			tableLayoutPanelHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableLayoutPanelHeader.BackgroundImage")));
			tableLayoutPanelHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			tableLayoutPanelHeader.ColumnCount = 2;
			tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tableLayoutPanelHeader.Controls.Add(this.pictureBox1, 1, 0);
			tableLayoutPanelHeader.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanelHeader.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			tableLayoutPanelHeader.Location = new System.Drawing.Point(3, 3);
			tableLayoutPanelHeader.Name = "tableLayoutPanelHeader";
			tableLayoutPanelHeader.RowCount = 1;
			tableLayoutPanelHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanelHeader.Size = new System.Drawing.Size(1004, 51);
			tableLayoutPanelHeader.TabIndex = 4;
			tableLayoutPanelHeader.Tag = "standardForm/panelHeader";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(824, 3);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(177, 45);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// tableLayoutPanel2
			// 
			tableLayoutPanel2.AutoSize = true;
			tableLayoutPanel2.BackColor = System.Drawing.Color.WhiteSmoke;
			tableLayoutPanel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableLayoutPanel2.BackgroundImage")));
			tableLayoutPanel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			tableLayoutPanel2.ColumnCount = 2;
			tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			tableLayoutPanel2.RowCount = 1;
			tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			tableLayoutPanel2.Size = new System.Drawing.Size(200, 100);
			tableLayoutPanel2.TabIndex = 0;
			// 
			// uiPanelManager1
			// 
			this.uiPanelManager1.BackColorGradientAutoHideStrip = System.Drawing.Color.FromArgb(((int) (((byte) (196)))), ((int) (((byte) (218)))), ((int) (((byte) (250)))));
			this.uiPanelManager1.ContainerControl = this;
			this.uiPanelManager1.DefaultPanelSettings.BorderCaptionColor = System.Drawing.SystemColors.Control;
			this.uiPanelManager1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
			// 
			// tableLayoutPanelMain
			// 
			this.tableLayoutPanelMain.AutoSize = true;
			this.tableLayoutPanelMain.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanelMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tableLayoutPanelMain.ColumnCount = 1;
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelMain.Controls.Add(this.splitter1, 0, 2);
			this.tableLayoutPanelMain.Controls.Add(tableLayoutPanelHeader, 0, 0);
			this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelFooter, 0, 2);
			this.tableLayoutPanelMain.Controls.Add(this.tabMainControl, 0, 1);
			this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelMain.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			this.tableLayoutPanelMain.RowCount = 4;
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMain.Size = new System.Drawing.Size(1010, 683);
			this.tableLayoutPanelMain.TabIndex = 4;
			this.tableLayoutPanelMain.Tag = "standardForm/tableLayoutPanel";
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (102)))), ((int) (((byte) (34)))));
			this.splitter1.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Enabled = false;
			this.splitter1.Location = new System.Drawing.Point(3, 620);
			this.splitter1.MinExtra = 0;
			this.splitter1.MinSize = 0;
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(1004, 4);
			this.splitter1.TabIndex = 5;
			this.splitter1.TabStop = false;
			// 
			// tableLayoutPanelFooter
			// 
			this.tableLayoutPanelFooter.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tableLayoutPanelFooter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableLayoutPanelFooter.BackgroundImage")));
			this.tableLayoutPanelFooter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tableLayoutPanelFooter.ColumnCount = 11;
			this.tableLayoutPanelFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelFooter.Controls.Add(this.uiButtonInfo, 0, 0);
			this.tableLayoutPanelFooter.Controls.Add(this.btnMenu, 9, 0);
			this.tableLayoutPanelFooter.Controls.Add(this.uiButtonExit, 1, 0);
			this.tableLayoutPanelFooter.Controls.Add(this.uiButtonNextStep, 10, 0);
			this.tableLayoutPanelFooter.Controls.Add(this.uiButtonPreviousStep, 8, 0);
			this.tableLayoutPanelFooter.Controls.Add(this.uiButtonSave, 3, 0);
			this.tableLayoutPanelFooter.Controls.Add(this.btnDownload, 2, 0);
			this.tableLayoutPanelFooter.Controls.Add(this.btnHome, 7, 0);
			this.tableLayoutPanelFooter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelFooter.Location = new System.Drawing.Point(3, 630);
			this.tableLayoutPanelFooter.Name = "tableLayoutPanelFooter";
			this.tableLayoutPanelFooter.RowCount = 1;
			this.tableLayoutPanelFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelFooter.Size = new System.Drawing.Size(1004, 50);
			this.tableLayoutPanelFooter.TabIndex = 3;
			// 
			// uiButtonInfo
			// 
			this.uiButtonInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.uiButtonInfo.ButtonStyle = Janus.Windows.EditControls.ButtonStyle.ImageAndText;
			this.uiButtonInfo.DropDownContextMenu = this.uiContextMenu1;
			this.uiButtonInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.uiButtonInfo.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonInfo.Image")));
			this.uiButtonInfo.Location = new System.Drawing.Point(3, 7);
			this.uiButtonInfo.Name = "uiButtonInfo";
			this.uiButtonInfo.Size = new System.Drawing.Size(95, 35);
			this.uiButtonInfo.TabIndex = 8;
			// 
			// uiContextMenu1
			// 
			this.uiContextMenu1.CommandManager = this.uiCommandManager;
			this.uiContextMenu1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.info1,
            this.language1,
            this.visualization1,
            this.deviceInfo1,
            this.suppVersions1});
			this.uiContextMenu1.Key = "ContextMenu";
			this.uiContextMenu1.UseThemes = Janus.Windows.UI.InheritableBoolean.True;
			this.uiContextMenu1.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
			// 
			// uiCommandManager
			// 
			this.uiCommandManager.BottomRebar = this.BottomRebar1;
			this.uiCommandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.info,
            this.language,
            this.visualization,
            this.deviceInfo,
            this.suppVersions});
			this.uiCommandManager.ContainerControl = this;
			this.uiCommandManager.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.uiContextMenu1});
			this.uiCommandManager.Id = new System.Guid("43b260f1-6c47-4821-9de5-7cdb5376b1d5");
			this.uiCommandManager.ImageList = this.imageList;
			this.uiCommandManager.LeftRebar = this.LeftRebar1;
			this.uiCommandManager.RightRebar = this.RightRebar1;
			this.uiCommandManager.TopRebar = this.TopRebar1;
			this.uiCommandManager.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandManager_CommandClick);
			// 
			// BottomRebar1
			// 
			this.BottomRebar1.CommandManager = this.uiCommandManager;
			this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomRebar1.Location = new System.Drawing.Point(0, 0);
			this.BottomRebar1.Name = "BottomRebar1";
			this.BottomRebar1.Size = new System.Drawing.Size(0, 0);
			// 
			// info
			// 
			this.info.ImageIndex = 0;
			this.info.Key = "info";
			this.info.Name = "info";
			this.info.Text = "$Informazioni";
			// 
			// language
			// 
			this.language.ImageIndex = 1;
			this.language.Key = "language";
			this.language.Name = "language";
			this.language.Text = "$Language";
			// 
			// visualization
			// 
			this.visualization.ImageIndex = 2;
			this.visualization.Key = "visualization";
			this.visualization.Name = "visualization";
			this.visualization.Text = "$Visualizzazione";
			// 
			// deviceInfo
			// 
			this.deviceInfo.ImageIndex = 3;
			this.deviceInfo.Key = "deviceInfo";
			this.deviceInfo.Name = "deviceInfo";
			this.deviceInfo.Text = "$Request Device Info";
			// 
			// suppVersions
			// 
			this.suppVersions.ImageIndex = 4;
			this.suppVersions.Key = "suppVersions";
			this.suppVersions.Name = "suppVersions";
			this.suppVersions.Text = "$supportedVersions";
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "information.png");
			this.imageList.Images.SetKeyName(1, "flags.ico");
			this.imageList.Images.SetKeyName(2, "edit.png");
			this.imageList.Images.SetKeyName(3, "hard_drive_information.png");
			this.imageList.Images.SetKeyName(4, "lock_view.png");
			// 
			// LeftRebar1
			// 
			this.LeftRebar1.CommandManager = this.uiCommandManager;
			this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
			this.LeftRebar1.Location = new System.Drawing.Point(0, 0);
			this.LeftRebar1.Name = "LeftRebar1";
			this.LeftRebar1.Size = new System.Drawing.Size(0, 0);
			// 
			// RightRebar1
			// 
			this.RightRebar1.CommandManager = this.uiCommandManager;
			this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.RightRebar1.Location = new System.Drawing.Point(0, 0);
			this.RightRebar1.Name = "RightRebar1";
			this.RightRebar1.Size = new System.Drawing.Size(0, 0);
			// 
			// TopRebar1
			// 
			this.TopRebar1.CommandManager = this.uiCommandManager;
			this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopRebar1.Location = new System.Drawing.Point(0, 0);
			this.TopRebar1.Name = "TopRebar1";
			this.TopRebar1.Size = new System.Drawing.Size(1016, 0);
			// 
			// info1
			// 
			this.info1.Key = "info";
			this.info1.Name = "info1";
			// 
			// language1
			// 
			this.language1.Key = "language";
			this.language1.Name = "language1";
			// 
			// visualization1
			// 
			this.visualization1.ImageIndex = 2;
			this.visualization1.Key = "visualization";
			this.visualization1.Name = "visualization1";
			// 
			// deviceInfo1
			// 
			this.deviceInfo1.ImageIndex = 3;
			this.deviceInfo1.Key = "deviceInfo";
			this.deviceInfo1.Name = "deviceInfo1";
			// 
			// suppVersions1
			// 
			this.suppVersions1.Key = "suppVersions";
			this.suppVersions1.Name = "suppVersions1";
			// 
			// btnMenu
			// 
			this.btnMenu.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnMenu.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnMenu.Image = ((System.Drawing.Image)(resources.GetObject("btnMenu.Image")));
			this.btnMenu.Location = new System.Drawing.Point(805, 7);
			this.btnMenu.Name = "btnMenu";
			this.btnMenu.Size = new System.Drawing.Size(95, 35);
			this.btnMenu.TabIndex = 7;
			this.btnMenu.Text = "$Menu";
			this.btnMenu.Click += new System.EventHandler(this.btnMenu_Click);
			// 
			// uiButtonExit
			// 
			this.uiButtonExit.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.uiButtonExit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.uiButtonExit.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonExit.Image")));
			this.uiButtonExit.Location = new System.Drawing.Point(104, 7);
			this.uiButtonExit.Name = "uiButtonExit";
			this.uiButtonExit.Size = new System.Drawing.Size(95, 35);
			this.uiButtonExit.TabIndex = 1;
			this.uiButtonExit.Text = "$Esci";
			this.uiButtonExit.Click += new System.EventHandler(this.uiButtonExit_Click);
			// 
			// uiButtonNextStep
			// 
			this.uiButtonNextStep.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.uiButtonNextStep.Enabled = false;
			this.uiButtonNextStep.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.uiButtonNextStep.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonNextStep.Image")));
			this.uiButtonNextStep.Location = new System.Drawing.Point(906, 7);
			this.uiButtonNextStep.Name = "uiButtonNextStep";
			this.uiButtonNextStep.Size = new System.Drawing.Size(95, 35);
			this.uiButtonNextStep.TabIndex = 4;
			this.uiButtonNextStep.Tag = "standardForm/buttonsNext";
			this.uiButtonNextStep.Text = "$Avanti";
			this.uiButtonNextStep.Click += new System.EventHandler(this.uiButtonNextStep_Click);
			// 
			// uiButtonPreviousStep
			// 
			this.uiButtonPreviousStep.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.uiButtonPreviousStep.Enabled = false;
			this.uiButtonPreviousStep.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.uiButtonPreviousStep.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonPreviousStep.Image")));
			this.uiButtonPreviousStep.Location = new System.Drawing.Point(704, 7);
			this.uiButtonPreviousStep.Name = "uiButtonPreviousStep";
			this.uiButtonPreviousStep.Size = new System.Drawing.Size(95, 35);
			this.uiButtonPreviousStep.TabIndex = 3;
			this.uiButtonPreviousStep.Tag = "standardForm/buttonsBack";
			this.uiButtonPreviousStep.Text = "$Indietro";
			this.uiButtonPreviousStep.Click += new System.EventHandler(this.uiButtonPreviousStep_Click);
			// 
			// uiButtonSave
			// 
			this.uiButtonSave.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.uiButtonSave.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.uiButtonSave.Image = ((System.Drawing.Image)(resources.GetObject("uiButtonSave.Image")));
			this.uiButtonSave.Location = new System.Drawing.Point(306, 7);
			this.uiButtonSave.Name = "uiButtonSave";
			this.uiButtonSave.Size = new System.Drawing.Size(95, 35);
			this.uiButtonSave.TabIndex = 2;
			this.uiButtonSave.Text = "$Salva";
			this.uiButtonSave.Click += new System.EventHandler(this.uiButtonSave_Click);
			// 
			// btnDownload
			// 
			this.btnDownload.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnDownload.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDownload.Image = ((System.Drawing.Image)(resources.GetObject("btnDownload.Image")));
			this.btnDownload.Location = new System.Drawing.Point(205, 7);
			this.btnDownload.Name = "btnDownload";
			this.btnDownload.Size = new System.Drawing.Size(95, 35);
			this.btnDownload.TabIndex = 5;
			this.btnDownload.Text = "$Download";
			this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
			// 
			// btnHome
			// 
			this.btnHome.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnHome.Enabled = false;
			this.btnHome.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnHome.Image = ((System.Drawing.Image)(resources.GetObject("btnHome.Image")));
			this.btnHome.Location = new System.Drawing.Point(603, 7);
			this.btnHome.Name = "btnHome";
			this.btnHome.Size = new System.Drawing.Size(95, 35);
			this.btnHome.TabIndex = 9;
			this.btnHome.Text = "$Home";
			this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
			// 
			// tabMainControl
			// 
			this.tabMainControl.Controls.Add(this.tabPage1);
			this.tabMainControl.Controls.Add(this.tabIXNONIX);
			this.tabMainControl.Controls.Add(this.tabFinalStep);
			this.tabMainControl.Controls.Add(this.tabLPScenari);
			this.tabMainControl.Controls.Add(this.tabPage2);
			this.tabMainControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabMainControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tabMainControl.HotTrack = true;
			this.tabMainControl.ItemSize = new System.Drawing.Size(80, 15);
			this.tabMainControl.Location = new System.Drawing.Point(3, 60);
			this.tabMainControl.Name = "tabMainControl";
			this.tabMainControl.SelectedIndex = 0;
			this.tabMainControl.Size = new System.Drawing.Size(1004, 554);
			this.tabMainControl.TabIndex = 3;
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.Color.Transparent;
			this.tabPage1.Controls.Add(this.tableLPCScreen);
			this.tabPage1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tabPage1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tabPage1.Location = new System.Drawing.Point(4, 19);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(996, 531);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "$Menu Iniziale";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tableLPCScreen
			// 
			this.tableLPCScreen.BackColor = System.Drawing.Color.Transparent;
			this.tableLPCScreen.ColumnCount = 3;
			this.tableLPCScreen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.22222f));
			this.tableLPCScreen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55.55556f));
			this.tableLPCScreen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.22222f));
			this.tableLPCScreen.Controls.Add(this.btnOpen, 0, 3);
			this.tableLPCScreen.Controls.Add(this.labelNewPrj, 0, 0);
			this.tableLPCScreen.Controls.Add(this.Image, 1, 0);
			this.tableLPCScreen.Controls.Add(this.btnUpload, 2, 1);
			this.tableLPCScreen.Controls.Add(this.labelUpdFw, 2, 2);
			this.tableLPCScreen.Controls.Add(this.btnNew, 0, 1);
			this.tableLPCScreen.Controls.Add(this.labelopenPrj, 0, 2);
			this.tableLPCScreen.Controls.Add(this.btnUpdFwBootloader, 2, 3);
			this.tableLPCScreen.Controls.Add(this.labelUplCfg, 2, 0);
			this.tableLPCScreen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLPCScreen.Location = new System.Drawing.Point(3, 3);
			this.tableLPCScreen.Name = "tableLPCScreen";
			this.tableLPCScreen.RowCount = 4;
			this.tableLPCScreen.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLPCScreen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333f));
			this.tableLPCScreen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333f));
			this.tableLPCScreen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333f));
			this.tableLPCScreen.Size = new System.Drawing.Size(990, 525);
			this.tableLPCScreen.TabIndex = 6;
			// 
			// btnOpen
			// 
			this.btnOpen.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnOpen.Image = ((System.Drawing.Image)(resources.GetObject("btnOpen.Image")));
			this.btnOpen.ImageSize = new System.Drawing.Size(48, 48);
			this.btnOpen.Location = new System.Drawing.Point(69, 370);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(80, 80);
			this.btnOpen.TabIndex = 11;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// labelNewPrj
			// 
			this.labelNewPrj.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.labelNewPrj.BackColor = System.Drawing.Color.Transparent;
			this.labelNewPrj.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
			this.labelNewPrj.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (102)))), ((int) (((byte) (34)))));
			this.labelNewPrj.Location = new System.Drawing.Point(22, 0);
			this.labelNewPrj.Name = "labelNewPrj";
			this.labelNewPrj.Size = new System.Drawing.Size(175, 53);
			this.labelNewPrj.TabIndex = 9;
			this.labelNewPrj.Text = "$Creare un Progetto";
			this.labelNewPrj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// Image
			// 
			this.Image.BackColor = System.Drawing.Color.Transparent;
			this.Image.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.Image.Location = new System.Drawing.Point(222, 3);
			this.Image.Name = "Image";
			this.tableLPCScreen.SetRowSpan(this.Image, 4);
			this.Image.Size = new System.Drawing.Size(544, 519);
			this.Image.TabIndex = 1;
			this.Image.TabStop = false;
			// 
			// btnUpload
			// 
			this.btnUpload.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnUpload.Image = ((System.Drawing.Image)(resources.GetObject("btnUpload.Image")));
			this.btnUpload.ImageSize = new System.Drawing.Size(48, 48);
			this.btnUpload.Location = new System.Drawing.Point(839, 56);
			this.btnUpload.Name = "btnUpload";
			this.btnUpload.Size = new System.Drawing.Size(80, 80);
			this.btnUpload.TabIndex = 2;
			this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
			// 
			// labelUpdFw
			// 
			this.labelUpdFw.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.labelUpdFw.BackColor = System.Drawing.Color.Transparent;
			this.labelUpdFw.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
			this.labelUpdFw.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (102)))), ((int) (((byte) (34)))));
			this.labelUpdFw.Location = new System.Drawing.Point(772, 314);
			this.labelUpdFw.Name = "labelUpdFw";
			this.labelUpdFw.Size = new System.Drawing.Size(215, 53);
			this.labelUpdFw.TabIndex = 5;
			this.labelUpdFw.Text = "$Aggiornamento Firmware";
			this.labelUpdFw.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// btnNew
			// 
			this.btnNew.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
			this.btnNew.ImageSize = new System.Drawing.Size(48, 48);
			this.btnNew.Location = new System.Drawing.Point(69, 56);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(80, 80);
			this.btnNew.TabIndex = 6;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// labelopenPrj
			// 
			this.labelopenPrj.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.labelopenPrj.BackColor = System.Drawing.Color.Transparent;
			this.labelopenPrj.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
			this.labelopenPrj.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (102)))), ((int) (((byte) (34)))));
			this.labelopenPrj.Location = new System.Drawing.Point(22, 314);
			this.labelopenPrj.Name = "labelopenPrj";
			this.labelopenPrj.Size = new System.Drawing.Size(175, 53);
			this.labelopenPrj.TabIndex = 7;
			this.labelopenPrj.Text = "$Aprire un Progetto";
			this.labelopenPrj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// btnUpdFwBootloader
			// 
			this.btnUpdFwBootloader.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnUpdFwBootloader.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdFwBootloader.Image")));
			this.btnUpdFwBootloader.ImageSize = new System.Drawing.Size(48, 48);
			this.btnUpdFwBootloader.Location = new System.Drawing.Point(839, 370);
			this.btnUpdFwBootloader.Name = "btnUpdFwBootloader";
			this.btnUpdFwBootloader.Size = new System.Drawing.Size(80, 80);
			this.btnUpdFwBootloader.TabIndex = 10;
			this.btnUpdFwBootloader.Click += new System.EventHandler(this.btnUpdFwBootloader_Click);
			// 
			// labelUplCfg
			// 
			this.labelUplCfg.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.labelUplCfg.BackColor = System.Drawing.Color.Transparent;
			this.labelUplCfg.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
			this.labelUplCfg.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (102)))), ((int) (((byte) (34)))));
			this.labelUplCfg.Location = new System.Drawing.Point(772, 0);
			this.labelUplCfg.Name = "labelUplCfg";
			this.labelUplCfg.Size = new System.Drawing.Size(215, 53);
			this.labelUplCfg.TabIndex = 3;
			this.labelUplCfg.Text = "$Upload Configurazione";
			this.labelUplCfg.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// tabIXNONIX
			// 
			this.tabIXNONIX.Location = new System.Drawing.Point(4, 19);
			this.tabIXNONIX.Name = "tabIXNONIX";
			this.tabIXNONIX.Size = new System.Drawing.Size(996, 531);
			this.tabIXNONIX.TabIndex = 6;
			this.tabIXNONIX.Text = "$IXNONIX- Configurazione progetto";
			this.tabIXNONIX.UseVisualStyleBackColor = true;
			// 
			// tabFinalStep
			// 
			this.tabFinalStep.Location = new System.Drawing.Point(4, 19);
			this.tabFinalStep.Name = "tabFinalStep";
			this.tabFinalStep.Size = new System.Drawing.Size(996, 531);
			this.tabFinalStep.TabIndex = 7;
			this.tabFinalStep.Text = "$Pagina Finale";
			this.tabFinalStep.UseVisualStyleBackColor = true;
			// 
			// tabLPScenari
			// 
			this.tabLPScenari.Location = new System.Drawing.Point(4, 19);
			this.tabLPScenari.Name = "tabLPScenari";
			this.tabLPScenari.Padding = new System.Windows.Forms.Padding(3);
			this.tabLPScenari.Size = new System.Drawing.Size(996, 531);
			this.tabLPScenari.TabIndex = 4;
			this.tabLPScenari.Text = "$Parametri Logici - Scenari";
			this.tabLPScenari.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.Color.Transparent;
			this.tabPage2.Controls.Add(this.samplePhysicalConfigCompone);
			this.tabPage2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tabPage2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tabPage2.Location = new System.Drawing.Point(4, 19);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(996, 531);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "$Configurazione progetto";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// samplePhysicalConfigCompone
			// 
			this.samplePhysicalConfigCompone.Dock = System.Windows.Forms.DockStyle.Fill;
			this.samplePhysicalConfigCompone.Location = new System.Drawing.Point(3, 3);
			this.samplePhysicalConfigCompone.Name = "samplePhysicalConfigCompone";
			this.samplePhysicalConfigCompone.Size = new System.Drawing.Size(990, 525);
			this.samplePhysicalConfigCompone.TabIndex = 0;
			// 
			// btnHelpLing
			// 
			this.btnHelpLing.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnHelpLing.ButtonStyle = Janus.Windows.EditControls.ButtonStyle.ImageAndText;
			this.btnHelpLing.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnHelpLing.Icon = ((System.Drawing.Icon)(resources.GetObject("btnHelpLing.Icon")));
			this.btnHelpLing.Location = new System.Drawing.Point(3, 13);
			this.btnHelpLing.Name = "btnHelpLing";
			this.btnHelpLing.Size = new System.Drawing.Size(60, 24);
			this.btnHelpLing.TabIndex = 0;
			// 
			// btnExit
			// 
			this.btnExit.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnExit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnExit.Icon = ((System.Drawing.Icon)(resources.GetObject("btnExit.Icon")));
			this.btnExit.Location = new System.Drawing.Point(69, 13);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(75, 24);
			this.btnExit.TabIndex = 1;
			this.btnExit.Text = "Esci";
			// 
			// btnBack
			// 
			this.btnBack.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnBack.Enabled = false;
			this.btnBack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBack.Icon = ((System.Drawing.Icon)(resources.GetObject("btnBack.Icon")));
			this.btnBack.Location = new System.Drawing.Point(633, 13);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(75, 24);
			this.btnBack.TabIndex = 3;
			this.btnBack.Text = "Indietro";
			// 
			// btnFoward
			// 
			this.btnFoward.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnFoward.Enabled = false;
			this.btnFoward.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnFoward.Icon = ((System.Drawing.Icon)(resources.GetObject("btnFoward.Icon")));
			this.btnFoward.Location = new System.Drawing.Point(714, 13);
			this.btnFoward.Name = "btnFoward";
			this.btnFoward.Size = new System.Drawing.Size(75, 24);
			this.btnFoward.TabIndex = 4;
			this.btnFoward.Text = "Avanti";
			// 
			// btnUpdImg
			// 
			this.btnUpdImg.Location = new System.Drawing.Point(432, 3);
			this.btnUpdImg.Name = "btnUpdImg";
			this.btnUpdImg.Size = new System.Drawing.Size(74, 25);
			this.btnUpdImg.TabIndex = 5;
			this.btnUpdImg.Text = "agg. images";
			this.btnUpdImg.UseVisualStyleBackColor = true;
			this.btnUpdImg.Visible = false;
			// 
			// btnUpdEeprom
			// 
			this.btnUpdEeprom.Location = new System.Drawing.Point(231, 3);
			this.btnUpdEeprom.Name = "btnUpdEeprom";
			this.btnUpdEeprom.Size = new System.Drawing.Size(91, 25);
			this.btnUpdEeprom.TabIndex = 6;
			this.btnUpdEeprom.Text = "agg.  EEPROM";
			this.btnUpdEeprom.UseVisualStyleBackColor = true;
			this.btnUpdEeprom.Visible = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(3, 3);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(180, 38);
			this.pictureBox2.TabIndex = 1;
			this.pictureBox2.TabStop = false;
			// 
			// imageListGeneric
			// 
			this.imageListGeneric.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListGeneric.ImageStream")));
			this.imageListGeneric.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListGeneric.Images.SetKeyName(0, "delete.png");
			this.imageListGeneric.Images.SetKeyName(1, "check.png");
			this.imageListGeneric.Images.SetKeyName(2, "floppy_disk_error.png");
			this.imageListGeneric.Images.SetKeyName(3, "floppy_disk_ok.png");
			this.imageListGeneric.Images.SetKeyName(4, "floppy_disk_warning.png");
			this.imageListGeneric.Images.SetKeyName(5, "sign_warning.png");
			// 
			// uiStatusBar
			// 
			this.uiStatusBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.uiStatusBar.Font = new System.Drawing.Font("Tahoma", 9F);
			this.uiStatusBar.ImageSize = new System.Drawing.Size(32, 32);
			this.uiStatusBar.Location = new System.Drawing.Point(0, 689);
			this.uiStatusBar.Name = "uiStatusBar";
			uiStatusBarPanel1.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel1.DrawBorder = false;
			uiStatusBarPanel1.Key = "validity";
			uiStatusBarPanel1.ProgressBarValue = 0;
			uiStatusBarPanel1.Width = 32;
			uiStatusBarPanel2.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			uiStatusBarPanel2.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel2.DrawBorder = false;
			uiStatusBarPanel2.Key = "filestatus";
			uiStatusBarPanel2.ProgressBarValue = 0;
			uiStatusBarPanel2.Width = 32;
			uiStatusBarPanel3.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			uiStatusBarPanel3.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			uiStatusBarPanel3.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel3.Key = "filename";
			uiStatusBarPanel3.ProgressBarValue = 0;
			uiStatusBarPanel3.Width = 927;
			this.uiStatusBar.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] {
            uiStatusBarPanel1,
            uiStatusBarPanel2,
            uiStatusBarPanel3});
			this.uiStatusBar.PanelsBorderColor = System.Drawing.Color.LightGray;
			this.uiStatusBar.PanelsFormatStyle.BackColor = System.Drawing.Color.WhiteSmoke;
			this.uiStatusBar.Size = new System.Drawing.Size(1016, 32);
			this.uiStatusBar.TabIndex = 7;
			this.uiStatusBar.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.uiStatusBar.PanelClick += new Janus.Windows.UI.StatusBar.StatusBarEventHandler(this.uiStatusBar_PanelClick);
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "pbx";
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "pbx";
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.ClientSize = new System.Drawing.Size(1016, 721);
			this.Controls.Add(this.tableLayoutPanelMain);
			this.Controls.Add(this.TopRebar1);
			this.Controls.Add(this.uiStatusBar);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "$TiPABX";
			this.Load += new System.EventHandler(this.StartMenu_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.ResizeEnd += new System.EventHandler(this.StartMenu_ResizeEnd);
			tableLayoutPanelHeader.ResumeLayout(false);
			tableLayoutPanelHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.tableLayoutPanelMain.PerformLayout();
			this.tableLayoutPanelFooter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiContextMenu1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
			this.tabMainControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tableLPCScreen.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Image)).EndInit();
			this.tabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        #endregion

    }
}
