using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CalraVia.Core.Exceptions;
using CalraVia.Core.Logging;
using CalraVia.GUI.Template.v2;
using calravia.ixnonix.Config;
using calravia.ixnonix.DataAccessLayer;
using calravia.ixnonix.Entity2.Project;
using calravia.ixnonix.EventManager;
using calravia.ixnonix.Managers;
using calravia.ixnonix.managers;
using calravia.ixnonix.PrjValidity;
using calravia.ixnonix.PropertyGrids;
using calravia.ixnonix.skins;
using calravia.ixnonix.Utility;
using Janus.Windows.ButtonBar;
using Janus.Windows.EditControls;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;

namespace calravia.ixnonix
{
    /// <summary>
    /// The IXNONIX page designer: page tabs, toolbox, project tree, page and item property grids,
    /// project validity list, garbage, header and command bar. Init starts the designer on the
    /// files of a working folder, OpenProject shows the gui section of its conf.xml.
    /// </summary>
    public class IXNONIX : UserControl
    {
        public const string ConfXmlName = "conf.xml";
        public const string GuiXmlName = "gui.xml";
        public const string NavigationXmlName = "navigation.xml";
        public const string ConfigXmlName = "ixnonix.config.xml";

        /// <summary>
        /// The project tree is kept up to date only when it is shown
        /// </summary>
        public static bool IsPrjExplorerVisible = true;

        /// <summary>
        /// Raised for every change of the project
        /// </summary>
        public event ProjectModifiedEventHandler ProjectModified;

        private bool _initialized = false;
        private bool _runningPropertyEvent = false;
        private bool _opening = false;
        private Project _project;

        private UIPanelPageManager _panelPageManager;
        private UIItemsManager _itemsManager;
        private PagesTreeManager _treeManager;
        private PrjValidityManager _prjValidityManager;

        #region controls
        private ToolStrip toolStripCommands;
        private ToolStripButton btnHome;
        private ToolStripButton btnPrev;
        private ToolStripButton btnNext;
        private ToolStripButton btnAddReplica;
        private ToolStripButton btnRemoveReplica;
        private ToolStripButton btnCut;
        private ToolStripButton btnCopy;
        private ToolStripButton btnPaste;
        private Panel panelHeader;
        private Label labelPath;
        private Label labelPageCounter;
        private Panel panelLeft;
        private ButtonBar buttonBarToolbox;
        private Label labelGarbage;
        private Panel panelRight;
        private TreeView treeViewProject;
        private PagePropertyGrid pagePropertyGrid;
        private ItemPropertyGrid itemPropertyGrid;
        private Panel panelCentre;
        private UIPanelManager uiPanelManager;
        private UIPanelGroup uiPanelGroupPages;
        private Panel panelValidity;
        private Panel panelValidityFilters;
        private UICheckBox uiCheckBoxErrors;
        private UICheckBox uiCheckBoxWarnings;
        private PrjValidityGridEx prjValidityGridEx;
        private UICommandManager uiCommandManager;
        #endregion

        public IXNONIX()
        {
            InitializeComponent();

            _panelPageManager = new UIPanelPageManager(uiPanelManager, uiPanelGroupPages);
            _itemsManager = new UIItemsManager(buttonBarToolbox);
            _treeManager = new PagesTreeManager(treeViewProject);
            _prjValidityManager = new PrjValidityManager(prjValidityGridEx);

            _treeManager.FullPathChangedEvent += new FullPathChanged(_treeManager_FullPathChangedEvent);
            _treeManager.ItemSelectedChangedEvent += new ItemSelectedChanged(_treeManager_ItemSelectedChangedEvent);
            GUIEventListener.Instance.SubscribeToGarbage(labelGarbage);
        }

        #region public members

        /// <summary>
        /// Path of the project file conf.xml
        /// </summary>
        public string ConfFileName
        {
            get { return IXNONIXHelper.confXmlPath; }
        }

        public bool IsInitialized
        {
            get { return _initialized; }
        }

        public bool IsProjectLoaded
        {
            get { return _initialized && IXNONIXHelper.controller.IsProjectLoaded(); }
        }

        /// <summary>
        /// Starts the designer: paths and settings, string table, folders, theme, ixnonix.config.xml,
        /// the event handler of the configurator, the skin and the managers; then loads gui.xml and
        /// navigation.xml of the working folder.
        /// </summary>
        /// <param name="workingFolder">folder of conf.xml, gui.xml, navigation.xml and ixnonix.config.xml</param>
        /// <param name="tmpFolder">folder for the unpacked skin</param>
        /// <param name="nationFoldersPath">folder of the nation folders</param>
        /// <param name="skinFileName">skin archive name, {0} is the skin name</param>
        /// <param name="langCode">language (it, en)</param>
        /// <param name="textID">true: the string table gives its keys</param>
        /// <param name="themeParser">theme of the program, may be null</param>
        /// <param name="skinID">id of the skin to preselect, -1 for the first</param>
        /// <param name="skinSelectionVisible">true: with more than one skin the user chooses it</param>
        public void Init(string workingFolder, string tmpFolder, string nationFoldersPath, string skinFileName,
            string langCode, bool textID, BTThemeParser themeParser, int skinID, bool skinSelectionVisible)
        {
            if (_initialized)
                UnInit();

            IXNONIXHelper.logger = new Logger(Path.Combine(tmpFolder, "ixnonix.log"));
            IXNONIXHelper.confXmlPath = Path.Combine(workingFolder, ConfXmlName);
            IXNONIXHelper.guiXmlPath = Path.Combine(workingFolder, GuiXmlName);
            IXNONIXHelper.navigationXmlPath = Path.Combine(workingFolder, NavigationXmlName);
            IXNONIXHelper.nationFoldersPath = nationFoldersPath;
            IXNONIXHelper.skinFileName = skinFileName;
            IXNONIXHelper.langCode = langCode;
            IXNONIXHelper.textID = textID;

            GenericUtility.Lang = langCode;
            GenericUtility.TextID = textID;
            GenericUtility.InitApplication(langCode);
            GenericUtility.ThemeParser = themeParser;
            GenericUtility.TmpFolder = tmpFolder;
            GenericUtility.SkinFolder = Path.Combine(tmpFolder, "skin");
            Directory.CreateDirectory(GenericUtility.SkinFolder);

            IXNONIXConfig.LoadXMLConfig(Path.Combine(workingFolder, ConfigXmlName));
            if (IXNONIXConfig.confID == IXNONIXHelper.ConfiguratorID.TiPABX)
                IXNONIXHelper.guiEventHandler = new TiPABXGUIEventHandler();
            else
                IXNONIXHelper.guiEventHandler = new DefaultGUIEventHandler();

            // The skin is needed to load the GUI objects
            SkinSelectionForm skinForm = new SkinSelectionForm(skinID, skinSelectionVisible, this);
            skinForm.Start();
            GenericUtility.CurrentSkin = skinForm.SelectedSkin;
            skinForm.Dispose();

            IXNONIXHelper.panelPageManager = _panelPageManager;
            IXNONIXHelper.toolboxManager = _itemsManager;
            IXNONIXHelper.treeManager = _treeManager;
            IXNONIXHelper.eventListener = GUIEventListener.Instance;
            IXNONIXHelper.prjValidityManager = _prjValidityManager;
            IXNONIXHelper.prpGridManager = PropertyGridsManager.CreateInstance(pagePropertyGrid, itemPropertyGrid);
            IXNONIXHelper.controller = GUICentralisedController.CreateInstance(uiCommandManager, _panelPageManager, _itemsManager,
                _treeManager, GUIEventListener.Instance, IXNONIXHelper.prpGridManager, _prjValidityManager);

            IXNONIXHelper.controller.DrawStarted += new DrawingInProgressEventHandler_Internal(controller_DrawStarted);
            IXNONIXHelper.controller.DrawEnded += new DrawingInProgressEventHandler_Internal(controller_DrawEnded);
            IXNONIXHelper.controller.ProjectModified += new ProjectModifiedEventHandler(controller_ProjectModified);
            IXNONIXHelper.controller.ClipBoardAccessStatusChanges += new ClipBoardAccessStatusEventHandler(controller_ClipBoardAccessStatusChanges);

            ApplyConfig();
            _initialized = true;
        }

        /// <summary>
        /// Closes the designer and releases the GUI objects
        /// </summary>
        public void UnInit()
        {
            if (!_initialized)
                return;

            _initialized = false;
            _panelPageManager.ResetPage();
            IXNONIXHelper.controller.DrawStarted -= new DrawingInProgressEventHandler_Internal(controller_DrawStarted);
            IXNONIXHelper.controller.DrawEnded -= new DrawingInProgressEventHandler_Internal(controller_DrawEnded);
            IXNONIXHelper.controller.ProjectModified -= new ProjectModifiedEventHandler(controller_ProjectModified);
            IXNONIXHelper.controller.ClipBoardAccessStatusChanges -= new ClipBoardAccessStatusEventHandler(controller_ClipBoardAccessStatusChanges);
            IXNONIXHelper.controller.UnInit();
            IXNONIXHelper.controller = null;
            IXNONIXHelper.prpGridManager.Uninit();
            IXNONIXConfig.Uninit();
            GenericConfXMLReader.UnInit();
            _project = null;
        }

        /// <summary>
        /// Shows the gui section of conf.xml: its pages, the project tree and the validity list
        /// </summary>
        /// <param name="goToLastPage">true: the last page is shown instead of the first</param>
        public void OpenProject(bool goToLastPage)
        {
            // The ids of a project opened before are released, so the same ids can be read again
            TicketManager.Clear();
            UniqueConstraintValidator.Clear();
            GUIClipBoard.SetEmpty();

            // Reading the project is not a change of it
            try
            {
                _opening = true;
                _project = IXNONIXHelper.controller.InitProject(goToLastPage);
            }
            finally
            {
                _opening = false;
            }
            _project.PageChanged += new PageChangedHandler(_project_PageChanged);
            _project.GetPagesInfo();
            UpdateCommands();
        }

        /// <summary>
        /// Writes the gui section of the project into conf.xml
        /// </summary>
        public void SaveConf()
        {
            IXNONIXHelper.controller.SaveConf();
        }

        /// <summary>
        /// Checks the current page before leaving it; throws BTException
        /// </summary>
        public void CheckCurPageBeforeNavigation()
        {
            IXNONIXHelper.controller.CheckCurPageBeforeNavigation();
        }

        /// <summary>
        /// Checks every page; returns a message for each page that is not valid
        /// </summary>
        public List<string> CheckAllProjectBeforeSave()
        {
            return IXNONIXHelper.controller.CheckAllPrjectBeforeSave();
        }

        public bool CheckPwdAdmin()
        {
            return IXNONIXHelper.controller.CheckPwdAdmin(ConfFileName);
        }

        public bool CheckPwdUser()
        {
            return IXNONIXHelper.controller.CheckPwdUser(ConfFileName);
        }

        public bool CheckAreaCode()
        {
            return IXNONIXHelper.controller.CheckAreaCode(ConfFileName);
        }

        public bool CheckVideoHandset()
        {
            return IXNONIXHelper.controller.CheckVideoHandset(ConfFileName);
        }

        public bool CheckOperatorPost()
        {
            return IXNONIXHelper.controller.CheckOperatorPost(ConfFileName);
        }

        public bool CheckExtensionGroup()
        {
            return IXNONIXHelper.controller.CheckExtensionGroup(ConfFileName);
        }

        public int GetPrjMaxDer()
        {
            return IXNONIXHelper.controller.getPrjMaxDer(ConfFileName);
        }

        /// <summary>
        /// Value of a property of the first item of the project with the given cid, null if the
        /// project has no such item
        /// </summary>
        public string GetItemPropertyValue(int itemCid, string confTag)
        {
            foreach (PageInst page in _project.Pages)
            {
                foreach (ItemInst item in page.GetItemsList(false, itemCid))
                    return item.GetPropertyValue(confTag);
            }
            return null;
        }

        /// <summary>
        /// Lays the designer out again after the host window changed size
        /// </summary>
        public void UpdateSize()
        {
            this.PerformLayout();
            this.Refresh();
        }

        #endregion

        #region start-up helpers

        /// <summary>
        /// Shows and enables the parts of the designer as ixnonix.config.xml says
        /// </summary>
        private void ApplyConfig()
        {
            btnHome.Visible = IXNONIXConfig.home_jump_visible;
            btnPrev.Visible = IXNONIXConfig.prev_page_visible;
            btnNext.Visible = IXNONIXConfig.next_page_visible;
            btnAddReplica.Visible = IXNONIXConfig.replica_page_visible;
            btnRemoveReplica.Visible = IXNONIXConfig.remove_page_visible;
            btnCut.Visible = IXNONIXConfig.cut_page_visible;
            btnCopy.Visible = IXNONIXConfig.copy_page_visible;
            btnPaste.Visible = IXNONIXConfig.copy_page_visible || IXNONIXConfig.cut_page_visible;

            IsPrjExplorerVisible = IXNONIXConfig.prj_tree_visible;
            treeViewProject.Visible = IXNONIXConfig.prj_tree_visible;
            pagePropertyGrid.Visible = IXNONIXConfig.page_properties_visible;
            itemPropertyGrid.Visible = IXNONIXConfig.item_properties_visible;
            panelValidity.Visible = IXNONIXConfig.prj_validity_visible;
            panelHeader.Visible = IXNONIXConfig.header_section;

            btnCut.Enabled = false;
            btnCopy.Enabled = false;
            btnPaste.Enabled = false;

            btnHome.Text = GenericUtility.GetString("ixnonix.cmd.home");
            btnPrev.Text = GenericUtility.GetString("ixnonix.cmd.prev");
            btnNext.Text = GenericUtility.GetString("ixnonix.cmd.next");
            btnAddReplica.Text = GenericUtility.GetString("ixnonix.cmd.addReplica");
            btnRemoveReplica.Text = GenericUtility.GetString("ixnonix.cmd.removeReplica");
            btnCut.Text = GenericUtility.GetString("ixnonix.cmd.cut");
            btnCopy.Text = GenericUtility.GetString("ixnonix.cmd.copy");
            btnPaste.Text = GenericUtility.GetString("ixnonix.cmd.paste");
            labelGarbage.Text = GenericUtility.GetString("ixnonix.garbage");
            uiCheckBoxErrors.Text = GenericUtility.GetString("ixnonix.prjValidity.errors");
            uiCheckBoxWarnings.Text = GenericUtility.GetString("ixnonix.prjValidity.warnings");
            uiCommandManager.ContextMenus[0].Commands["copy"].Text = btnCopy.Text;
            uiCommandManager.ContextMenus[0].Commands["cut"].Text = btnCut.Text;
            uiCommandManager.ContextMenus[0].Commands["paste"].Text = btnPaste.Text;

            if (GenericUtility.ThemeParser != null)
                GenericUtility.ThemeParser.ApplyTheme(this);
        }

        /// <summary>
        /// Enables the navigation commands for the page shown
        /// </summary>
        private void UpdateCommands()
        {
            if (!_initialized)
                return;
            bool loaded = IXNONIXHelper.controller.IsProjectLoaded();
            btnHome.Enabled = loaded && IXNONIXConfig.home_jump_enabled && !IXNONIXHelper.controller.CurrentPageIsFirstPage();
            btnPrev.Enabled = loaded && IXNONIXConfig.prev_page_enabled && !IXNONIXHelper.controller.CurrentPageIsFirstPage();
            btnNext.Enabled = loaded && IXNONIXConfig.next_page_enabled && !IXNONIXHelper.controller.CurrentPageIsLastPage();
            btnAddReplica.Enabled = loaded && IXNONIXConfig.replica_page_enabled;
            btnRemoveReplica.Enabled = loaded && IXNONIXConfig.remove_page_enabled;
        }

        /// <summary>
        /// Shows the message of a refused action
        /// </summary>
        private void ShowError(Exception ex)
        {
            if (ex is BTException)
                MessageBox.Show(ErrorCodesManager.GetErrorMessage(ex as BTException, GenericUtility.RM), GenericUtility.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else
                MessageBox.Show(GenericUtility.GetString("internalError", new string[] { ex.Message, ex.StackTrace }), GenericUtility.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        #endregion

        #region event handlers

        private void controller_DrawStarted(bool refreshEntirePage)
        {
            this.Cursor = Cursors.WaitCursor;
        }

        private void controller_DrawEnded(bool refreshEntirePage)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// A property changed in a grid: its panel shows the new value and the on_property_changed
        /// event of the configurator runs; the item grid then shows what the event changed.
        /// </summary>
        private void controller_ProjectModified(object sender, ModificationSource sourceType, object args, bool mustCheckProjectValidity)
        {
            // The notifications raised by the event itself only redraw
            if (sourceType == ModificationSource.propertyGrid && sender is GUIObjectInst && !_runningPropertyEvent)
            {
                GUIObjectInst obj = sender as GUIObjectInst;
                object[] values = args as object[];
                calravia.ixnonix.Entity2.Attributes.Attribute att = values[0] as calravia.ixnonix.Entity2.Attributes.Attribute;

                _panelPageManager.item_PropertyChanged(obj, att, null);
                if (obj is ItemInst)
                {
                    try
                    {
                        _runningPropertyEvent = true;
                        string errMsg;
                        IXNONIXHelper.guiEventHandler.RunEvent(IXNONIXHelper.controller.GetProject(), IXNONIXHelper.controller.GetGUI(), obj.Cid,
                            att.ConfTag, values[1] as string, obj.Properties[att.ConfTag], EventType.on_property_changed, out errMsg);
                    }
                    catch (Exception ex)
                    {
                        ShowError(ex);
                    }
                    finally
                    {
                        _runningPropertyEvent = false;
                    }
                    _panelPageManager.UpdateItemAttributes(obj, UIPanelPageManager.AttributeOperation.setValue);
                    IXNONIXHelper.controller.ReDrawItem(obj);
                }
            }

            if (_initialized && IXNONIXHelper.controller.IsProjectLoaded())
                IXNONIXHelper.controller.UpdateProjectValidityManager(true);

            if (ProjectModified != null && !_opening)
                ProjectModified(sender, sourceType, args, mustCheckProjectValidity);
        }

        private void controller_ClipBoardAccessStatusChanges(object sender, int status)
        {
            btnCopy.Enabled = IXNONIXConfig.copy_page_enabled && (status & (int)ClipboardCommands.copy) != 0;
            btnCut.Enabled = IXNONIXConfig.cut_page_enabled && (status & (int)ClipboardCommands.cut) != 0;
            btnPaste.Enabled = (IXNONIXConfig.copy_page_enabled || IXNONIXConfig.cut_page_enabled) && (status & (int)ClipboardCommands.paste) != 0;
        }

        private void _project_PageChanged(object sender, int currentPage, int totalPages)
        {
            labelPageCounter.Text = GenericUtility.GetString("ixnonix.pageCounter", currentPage.ToString(), totalPages.ToString());
            UpdateCommands();
        }

        private void _treeManager_FullPathChangedEvent(string path)
        {
            labelPath.Text = path;
        }

        /// <summary>
        /// A double click on a node of the tree shows its page
        /// </summary>
        private void _treeManager_ItemSelectedChangedEvent(PageInst page, ItemInst item)
        {
            if (page == null)
                return;
            try
            {
                IXNONIXHelper.controller.CheckCurPageBeforeNavigation();
                IXNONIXHelper.controller.GoToPage((short)page.Cid);
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
            UpdateCommands();
        }

        private void btnHome_Click(object sender, EventArgs e)
        {
            try
            {
                IXNONIXHelper.controller.CheckCurPageBeforeNavigation();
                IXNONIXHelper.controller.GoToHomePage();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
            UpdateCommands();
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            try
            {
                IXNONIXHelper.controller.CheckCurPageBeforeNavigation();
                IXNONIXHelper.controller.GoToPreviousPage();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
            UpdateCommands();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                IXNONIXHelper.controller.CheckCurPageBeforeNavigation();
                IXNONIXHelper.controller.GoToNextPage();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
            UpdateCommands();
        }

        private void btnAddReplica_Click(object sender, EventArgs e)
        {
            try
            {
                IXNONIXHelper.controller.AddPageReplica();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
            UpdateCommands();
        }

        private void btnRemoveReplica_Click(object sender, EventArgs e)
        {
            try
            {
                IXNONIXHelper.controller.DeletePageReplica();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
            UpdateCommands();
        }

        private void btnCut_Click(object sender, EventArgs e)
        {
            IXNONIXHelper.controller.Cut(sender, null);
            btnPaste.Enabled = false;
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            IXNONIXHelper.controller.Copy(sender, null);
            btnPaste.Enabled = false;
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            IXNONIXHelper.controller.Paste(sender, null);
            IXNONIXHelper.controller.UpdateProjectExplorer();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                UnInit();
            base.Dispose(disposing);
        }

        #region layout

        private void InitializeComponent()
        {
            this.uiCommandManager = new UICommandManager();
            UIContextMenu contextMenu = new UIContextMenu();
            contextMenu.Commands.Add(new UICommand("copy"));
            contextMenu.Commands.Add(new UICommand("cut"));
            contextMenu.Commands.Add(new UICommand("paste"));
            this.uiCommandManager.ContextMenus.Add(contextMenu);

            // command bar
            this.btnHome = new ToolStripButton("home", null, new EventHandler(btnHome_Click), "btnHome");
            this.btnPrev = new ToolStripButton("prev", null, new EventHandler(btnPrev_Click), "btnPrev");
            this.btnNext = new ToolStripButton("next", null, new EventHandler(btnNext_Click), "btnNext");
            this.btnAddReplica = new ToolStripButton("addReplica", null, new EventHandler(btnAddReplica_Click), "btnAddReplica");
            this.btnRemoveReplica = new ToolStripButton("removeReplica", null, new EventHandler(btnRemoveReplica_Click), "btnRemoveReplica");
            this.btnCut = new ToolStripButton("cut", null, new EventHandler(btnCut_Click), "btnCut");
            this.btnCopy = new ToolStripButton("copy", null, new EventHandler(btnCopy_Click), "btnCopy");
            this.btnPaste = new ToolStripButton("paste", null, new EventHandler(btnPaste_Click), "btnPaste");
            this.toolStripCommands = new ToolStrip();
            this.toolStripCommands.Dock = DockStyle.Top;
            this.toolStripCommands.Items.AddRange(new ToolStripItem[] { btnHome, btnPrev, btnNext, new ToolStripSeparator(),
                btnAddReplica, btnRemoveReplica, new ToolStripSeparator(), btnCut, btnCopy, btnPaste });

            // header
            this.labelPath = new Label();
            this.labelPath.AutoSize = false;
            this.labelPath.Dock = DockStyle.Fill;
            this.labelPath.TextAlign = ContentAlignment.MiddleLeft;
            this.labelPageCounter = new Label();
            this.labelPageCounter.AutoSize = false;
            this.labelPageCounter.Dock = DockStyle.Right;
            this.labelPageCounter.Width = 150;
            this.labelPageCounter.TextAlign = ContentAlignment.MiddleRight;
            this.panelHeader = new Panel();
            this.panelHeader.Dock = DockStyle.Top;
            this.panelHeader.Height = 24;
            this.panelHeader.Controls.Add(this.labelPath);
            this.panelHeader.Controls.Add(this.labelPageCounter);

            // toolbox and garbage
            this.buttonBarToolbox = new ButtonBar();
            this.buttonBarToolbox.Dock = DockStyle.Fill;
            this.buttonBarToolbox.Groups.Add(new ButtonBarGroup());
            this.labelGarbage = new Label();
            this.labelGarbage.Name = "garbage";
            this.labelGarbage.AutoSize = false;
            this.labelGarbage.Dock = DockStyle.Bottom;
            this.labelGarbage.Height = 60;
            this.labelGarbage.BorderStyle = BorderStyle.Fixed3D;
            this.labelGarbage.TextAlign = ContentAlignment.MiddleCenter;
            this.panelLeft = new Panel();
            this.panelLeft.Dock = DockStyle.Left;
            this.panelLeft.Width = 150;
            this.panelLeft.Controls.Add(this.buttonBarToolbox);
            this.panelLeft.Controls.Add(this.labelGarbage);

            // project tree, page and item properties
            this.treeViewProject = new TreeView();
            this.treeViewProject.Dock = DockStyle.Top;
            this.treeViewProject.Height = 180;
            this.treeViewProject.HideSelection = false;
            this.pagePropertyGrid = new PagePropertyGrid();
            this.pagePropertyGrid.Dock = DockStyle.Top;
            this.pagePropertyGrid.Height = 150;
            this.itemPropertyGrid = new ItemPropertyGrid();
            this.itemPropertyGrid.Dock = DockStyle.Fill;
            this.panelRight = new Panel();
            this.panelRight.Dock = DockStyle.Right;
            this.panelRight.Width = 260;
            this.panelRight.Controls.Add(this.itemPropertyGrid);
            this.panelRight.Controls.Add(this.pagePropertyGrid);
            this.panelRight.Controls.Add(this.treeViewProject);

            // project validity
            this.uiCheckBoxErrors = new UICheckBox();
            this.uiCheckBoxErrors.Checked = true;
            this.uiCheckBoxErrors.Dock = DockStyle.Left;
            this.uiCheckBoxErrors.Width = 120;
            this.uiCheckBoxErrors.CheckedChanged += new EventHandler(uiCheckBoxErrors_CheckedChanged);
            this.uiCheckBoxWarnings = new UICheckBox();
            this.uiCheckBoxWarnings.Checked = true;
            this.uiCheckBoxWarnings.Dock = DockStyle.Left;
            this.uiCheckBoxWarnings.Width = 120;
            this.uiCheckBoxWarnings.CheckedChanged += new EventHandler(uiCheckBoxWarnings_CheckedChanged);
            this.panelValidityFilters = new Panel();
            this.panelValidityFilters.Dock = DockStyle.Top;
            this.panelValidityFilters.Height = 22;
            this.panelValidityFilters.Controls.Add(this.uiCheckBoxWarnings);
            this.panelValidityFilters.Controls.Add(this.uiCheckBoxErrors);
            this.prjValidityGridEx = new PrjValidityGridEx();
            this.prjValidityGridEx.Dock = DockStyle.Fill;
            this.panelValidity = new Panel();
            this.panelValidity.Dock = DockStyle.Bottom;
            this.panelValidity.Height = 120;
            this.panelValidity.Controls.Add(this.prjValidityGridEx);
            this.panelValidity.Controls.Add(this.panelValidityFilters);

            // page tabs
            this.panelCentre = new Panel();
            this.panelCentre.Dock = DockStyle.Fill;
            this.uiPanelManager = new UIPanelManager();
            this.uiPanelManager.ContainerControl = this.panelCentre;
            this.uiPanelGroupPages = new UIPanelGroup();
            this.uiPanelGroupPages.Dock = DockStyle.Fill;
            this.uiPanelManager.Panels.Add(this.uiPanelGroupPages);
            this.panelCentre.Controls.Add(this.panelValidity);

            this.Name = "IXNONIX";
            this.Size = new Size(996, 531);
            this.Controls.Add(this.panelCentre);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.toolStripCommands);
        }

        private void uiCheckBoxErrors_CheckedChanged(object sender, EventArgs e)
        {
            if (IsProjectLoaded)
                IXNONIXHelper.controller.uiCheckBoxErrors_CheckedChanged(sender, e);
        }

        private void uiCheckBoxWarnings_CheckedChanged(object sender, EventArgs e)
        {
            if (IsProjectLoaded)
                IXNONIXHelper.controller.uiCheckBoxWarnings_CheckedChanged(sender, e);
        }

        #endregion
    }
}
