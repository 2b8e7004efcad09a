/*
 * Acts as the single hub between the designer's panels, context menu, page tree, property grids
 * and validity view on one side and the project model held by a Controller on the other.
 * CreateInstance builds one shared instance, whose constructor stores the managers and subscribes
 * to their events; UnInit unsubscribes and clears the instance so it can be created again. Panel
 * events such as clicks, adds, removes and the two halves of a drag all reach one dispatcher,
 * which records the last rectangle, recomputes the clipboard command mask, changes the project and
 * refreshes the explorer. Page drawing and navigation walk the replica chains of PageInst objects,
 * and each long step sits between StartWait and StopWait, which raise DrawStarted and DrawEnded.
 * Modification events from the project, pages and items are forwarded through ProjectModified.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalraVia.Core;
using calravia.ixnonix.Managers;
using calravia.ixnonix.Utility;
using calravia.ixnonix.Controller;
using calravia.ixnonix.DataAccessLayer;
using calravia.ixnonix.EventManager;
using calravia.ixnonix.Entity2;
using calravia.ixnonix.Entity2.Project;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;

namespace calravia.ixnonix.managers
{
    /// <summary>
    /// Class for managing and controlling GUICentralized controller
    /// Contains all the methods for initializing, loading and correctly 
    /// managing the application at all levels
    /// </summary>
    internal class GUICentralisedController
    {
        /// <summary>
        /// Collaborators stored once by Init and never reassigned afterwards, so every handler
        /// works against the same set of managers passed to CreateInstance.
        /// </summary>
        private UIPanelPageManager _panelManager;
        private UIItemsManager _itemsManager;
        private GUIEventListener _guiEventListener;
        private PropertyGridsManager _prprGridManager;
        private UICommandManager _uiCommandManager;
        /// <summary>
        /// Owns the project and GUI model for this instance; created in Init and torn down in
        /// UnInit.
        /// </summary>
        private calravia.ixnonix.Controller.Controller _controller;
        private PagesTreeManager _treeManager;
        private PrjValidityManager _prjValidityManager;
        /// <summary>
        /// Project returned by the last InitProject call. Navigation, validity, save and last-page
        /// checks read this field, while the editing methods read _controller.Project instead.
        /// </summary>
        private Project currentProject;
        /// <summary>
        /// Redraw flag captured by StartWait so that the matching StopWait reports the same value
        /// to DrawEnded.
        /// </summary>
        private bool refreshEntirePage;
        /// <summary>
        /// Set by Cut and cleared by Copy; Paste reads it to choose between moving the clipboard
        /// item and adding a new instance of it.
        /// </summary>
        private bool _cutFlag;
        /// <summary>
        /// A drag arrives as two separate panel events: moved_From sets the first flag and moved_To
        /// the second, and the dispatcher performs the move only once both are true, then clears
        /// them.
        /// </summary>
        private bool moveTransactionStarted;
        private bool moveTransactionEnded;
        /// <summary>
        /// Source and target rectangles of the pending drag, kept between the two events and set to
        /// null after the move.
        /// </summary>
        private PanelRectangle rect_source;
        private PanelRectangle rect_destination;
        /// <summary>
        /// Rectangle of the most recent panel event; cut, copy and paste from the context menu act
        /// on it.
        /// </summary>
        private PanelRectangle _lastSelectedPanelRectangle;
        /// <summary>
        /// Bit mask rebuilt on every panel event: 1 enables copy, 2 paste and 4 cut. An occupied
        /// rectangle gives 5, a free one with a non-empty clipboard gives 2, and a free one with an
        /// empty clipboard gives 0.
        /// </summary>
        private int clipboardCommandsEnabled;
        /// <summary>
        /// Cached validity result; UpdateProjectValidityManager recomputes it when asked to or
        /// while it is still null.
        /// </summary>
        private ProjectValidity _prjValidity;

        /// <summary>
        /// ClipBoard events management
        /// </summary>
        public event ClipBoardAccessStatusEventHandler ClipBoardAccessStatusChanges;

        /// <summary>
        /// ProjectModified event management
        /// </summary>
        public event ProjectModifiedEventHandler ProjectModified;

        /// <summary>
        /// The shared instance: set by CreateInstance and reset to null by UnInit.
        /// </summary>
        private static GUICentralisedController instance = null;
        /// <summary>
        /// Guards creation so that concurrent CreateInstance calls cannot build two instances.
        /// </summary>
        private static readonly object objLock = new Object();

        /// <summary>
        /// Singleton instance
        /// </summary>
        public static GUICentralisedController Instance
        {
            get
            {
                // Returns null until CreateInstance has run, and again after UnInit.
                return instance;
            }
        }

        /// <summary>
        /// Creates the singleton instance if it doesn't exist yet
        /// </summary>
        /// <param name="uiCommandManager"></param>
        /// <param name="panelManager"></param>
        /// <param name="itemsManager"></param>
        /// <param name="treeManager"></param>
        /// <param name="guiEventListener"></param>
        /// <param name="prprGridManager"></param>
        /// <param name="prjValidityManager"></param>
        /// <returns></returns>
        public static GUICentralisedController CreateInstance(UICommandManager uiCommandManager, UIPanelPageManager panelManager, UIItemsManager itemsManager, PagesTreeManager treeManager, GUIEventListener guiEventListener, PropertyGridsManager prprGridManager, PrjValidityManager prjValidityManager)
        {
            // Once an instance exists, the arguments of later calls are ignored and the existing
            // instance is returned.
            lock (objLock)
            {
                if (instance == null)
                {
                    instance = new GUICentralisedController(uiCommandManager, panelManager, itemsManager, treeManager, guiEventListener, prprGridManager, prjValidityManager);
                }
                return instance;
            }
        }

        /// <summary>
        /// Raised by StartWait and StopWait with the redraw flag. Both are invoked without a null
        /// check, so a subscriber has to be attached before any drawing starts, or the call throws.
        /// </summary>
        public event DrawingInProgressEventHandler_Internal DrawStarted;
        public event DrawingInProgressEventHandler_Internal DrawEnded;
        /// <summary>
        /// RunIXNONIXEvent relays the property grid manager's request unchanged;
        /// IXNONIXItemDoubleClick is raised after a double click has run the item's event.
        /// </summary>
        public event RunIXNONIXEventHandler RunIXNONIXEvent;
        public event RunIXNONIXEventHandler IXNONIXItemDoubleClick;

        /// <summary>
        /// Constructor manager
        /// </summary>
        /// <param name="uiCommandManager"></param>
        /// <param name="panelManager"></param>
        /// <param name="itemsManager"></param>
        /// <param name="treeManager"></param>
        /// <param name="guiEventListener"></param>
        /// <param name="prprGridManager"></param>
        /// <param name="prjValidityManager"></param>
        private GUICentralisedController(UICommandManager uiCommandManager, UIPanelPageManager panelManager, UIItemsManager itemsManager, PagesTreeManager treeManager, GUIEventListener guiEventListener, PropertyGridsManager prprGridManager, PrjValidityManager prjValidityManager)
        {
            // All setup is done in Init, which also subscribes to the managers' events, so
            // constructing the instance already hooks it into the UI.
            Init(uiCommandManager, panelManager, itemsManager, treeManager, guiEventListener, prprGridManager, prjValidityManager);
        }

        /// <summary>
        /// Static counter that each recursive ManageLink call increments; it is only written to the
        /// console.
        /// </summary>
        private static int _nestingLevel = 0;

        /// <summary>
        /// Initializing the IXNONIX APP
        /// </summary>
        /// <param name="uiCommandManager"></param>
        /// <param name="panelManager"></param>
        /// <param name="itemsManager"></param>
        /// <param name="treeManager"></param>
        /// <param name="guiEventListener"></param>
        /// <param name="prprGridManager"></param>
        /// <param name="prjValidityManager"></param>
        private void Init(UICommandManager uiCommandManager, UIPanelPageManager panelManager, UIItemsManager itemsManager, PagesTreeManager treeManager, GUIEventListener guiEventListener, PropertyGridsManager prprGridManager, PrjValidityManager prjValidityManager)
        {
            // Collaborators are stored before AssignEventHandlers runs, because that method
            // subscribes to their events.
            _uiCommandManager = uiCommandManager;
            _panelManager = panelManager;
            _itemsManager = itemsManager;
            _treeManager = treeManager;
            _guiEventListener = guiEventListener;
            _prprGridManager = prprGridManager;
            _prjValidityManager= prjValidityManager;

            // A new Controller for each instance; its ProjectModified event is subscribed to next.
            _controller = new calravia.ixnonix.Controller.Controller();
            AssignEventHandlers();
        }

        /// <summary>
        /// Uninitializing the application
        /// </summary>
        public void UnInit()
        {
            // Unsubscribing first means no manager event can reach this instance while its
            // controller is being torn down.
            UnassignEventHandlers();
            _controller.UnInit();
            // Clearing the shared instance lets a later CreateInstance build a fresh controller.
            instance = null;
        }

        /// <summary>
        /// method that allows you to assign property events
        /// </summary>
        private void AssignEventHandlers()
        {
            // Only the first context menu of the command manager is wired, and the dispatcher uses
            // the same index when showing copy, cut and paste.
            _controller.ProjectModified += new ProjectModifiedEventHandler(pageInst_ProjectModified);
            _uiCommandManager.ContextMenus[0].CommandClick += new CommandEventHandler(GUICentralisedController_CommandClick);
            _guiEventListener.Designer_PanelChangedEvent += new Designer_PanelChanged(_guiEventListener_Designer_PanelChangedEvent);
            _panelManager.SelectedPanelChanged += new SelectedPanelChangedEventHandler(_panelManager_SelectedPanelChanged);
            _panelManager.PanelRightButtonEvent += new PanelRightButtonEventHandler(_panelManager_PanelRightButtonEvent);
            _panelManager.DrawStarted += new DrawingInProgressEventHandler_Internal(_panelManager_DrawStarted);
            _panelManager.DrawEnded += new DrawingInProgressEventHandler_Internal(_panelManager_DrawEnded);
            _prprGridManager.RunIXNONIXEvent += new RunIXNONIXEventHandler(_prprGridManager_RunIXNONIXEvent);
        }

        /// <summary>
        /// method that allows you to deallocate
        /// </summary>
        private void UnassignEventHandlers()
        {
            // Each removal builds a new delegate to the same method; C# matches delegates by
            // target and method, so the subscriptions made in AssignEventHandlers are the ones
            // removed.
            _controller.ProjectModified -= new ProjectModifiedEventHandler(pageInst_ProjectModified);
            _uiCommandManager.ContextMenus[0].CommandClick -= new CommandEventHandler(GUICentralisedController_CommandClick);
            _guiEventListener.Designer_PanelChangedEvent -= new Designer_PanelChanged(_guiEventListener_Designer_PanelChangedEvent);
            _panelManager.SelectedPanelChanged -= new SelectedPanelChangedEventHandler(_panelManager_SelectedPanelChanged);
            _panelManager.PanelRightButtonEvent -= new PanelRightButtonEventHandler(_panelManager_PanelRightButtonEvent);
            _panelManager.DrawStarted -= new DrawingInProgressEventHandler_Internal(_panelManager_DrawStarted);
            _panelManager.DrawEnded -= new DrawingInProgressEventHandler_Internal(_panelManager_DrawEnded);
            _prprGridManager.RunIXNONIXEvent -= new RunIXNONIXEventHandler(_prprGridManager_RunIXNONIXEvent);
        }

        /// <summary>
        /// Managing event screen before upgrading
        /// </summary>
        /// <param name="redrawPage"></param>
        private void _panelManager_DrawStarted(bool redrawPage)
        {
            // Forwards the panel manager's drawing start so listeners get the same DrawStarted
            // event as for redraws started here.
            StartWait(redrawPage);
        }

        /// <summary>
        /// Managing event screen after upgrading
        /// </summary>
        private void _panelManager_DrawEnded(bool redrawPage)
        {
            // The argument is not used; StopWait reports the flag saved by the most recent
            // StartWait.
            StopWait();
        }

        /// <summary>
        /// Allows you to start wait
        /// </summary>
        /// <param name="redrawPage"></param>
        public void StartWait(bool redrawPage)
        {
            // Nested calls overwrite the flag, so the innermost StartWait decides what every later
            // StopWait reports. For example, StartWait(false) followed by StartWait(true) makes
            // both StopWait calls report true.
            refreshEntirePage = redrawPage;
            DrawStarted(refreshEntirePage);
        }

        /// <summary>
        /// Allows you to stop wait
        /// </summary>
        public void StopWait()
        {
            // Reports the flag stored by the last StartWait rather than one passed in.
            DrawEnded(refreshEntirePage);
        }
        
        /// <summary>
        /// context menu clip board
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GUICentralisedController_CommandClick(object sender, CommandEventArgs e)
        {
            // Dispatches on the command's key. Only paste is followed by an explorer refresh,
            // because copy and cut only fill the clipboard and leave the project unchanged.
            switch (e.Command.Key)
            {
                case "copy":
                    Copy(sender, e);
                    break;
                case "cut":
                    Cut(sender, e);
                    break;
                case "paste":
                    Paste(sender, e);
                    UpdateProjectExplorer();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Allows you to cut the clip board
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        internal void Cut(Object sender, CommandEventArgs args)
        {
            IXNONIXHelper.logger.Log("[GUICentralizedController][cut]");
            // Only the rectangle is stored. The item stays where it is until Paste moves it, and
            // then the move uses the rectangle's position.
            GUIClipBoard.SetData(_lastSelectedPanelRectangle);
            _cutFlag = true;
        }

        /// <summary>
        /// Allows you to copy the clip board
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        internal void Copy(Object sender, CommandEventArgs args)
        {
            IXNONIXHelper.logger.Log("[GUICentralizedController][copy]");
            // Clearing the flag makes the next paste add a new item instead of moving this one.
            GUIClipBoard.SetData(_lastSelectedPanelRectangle);
            _cutFlag = false;
        }

        /// <summary>
        /// Allows you to paste clip board
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        internal void Paste(Object sender, CommandEventArgs args)
        {
            IXNONIXHelper.logger.Log("[GUICentralizedController][paste]");

            try
            {
                // Each check below logs and returns without changing anything: an empty clipboard,
                // no PanelItem in it, an occupied target, or a target whose size differs.
                PanelRectangle clipBoardRect = GUIClipBoard.GetData();
                if (clipBoardRect == null)
                {
                    IXNONIXHelper.logger.Log("[GUICentralizedController][paste] nessun dato da incollare");
                    return;
                }
                if (clipBoardRect.CurrentItem == null || !(clipBoardRect.CurrentItem is PanelItem))
                {
                    IXNONIXHelper.logger.Log("[GUICentralizedController][paste] nessun GUI object da incollare");
                    return;
                }
                // The target is the rectangle of the right click that opened the context menu,
                // because the dispatcher records it before the menu is shown.
                if (_lastSelectedPanelRectangle.CurrentItem != null)
                {
                    IXNONIXHelper.logger.Log("[GUICentralizedController][paste] impossibile incollare un oggetto su un contenitore occupato ");
                    return;
                }

                //checking if the model is equal to the clipboard content
                if (clipBoardRect.DWidth != _lastSelectedPanelRectangle.DWidth
                    || clipBoardRect.DHeight != _lastSelectedPanelRectangle.DHeight)
                {
                    // Both dimensions must match. For example, a 2x1 item is not pasted into a 1x1
                    // rectangle, and this return gives no message to the user.
                    return;
                }

                // A copy goes through AddItem, with its validity check and before and after
                // events; a cut moves the existing instance through MoveItem.
                if (!_cutFlag)
                {
                    //Copy
                    AddItem(_lastSelectedPanelRectangle, (clipBoardRect.CurrentItem as PanelItem).ItemObj, false);
                    HighlightItem(_lastSelectedPanelRectangle);
                }
                else
                {
                    //Move
                    MoveItem(clipBoardRect, _lastSelectedPanelRectangle, (clipBoardRect.CurrentItem as PanelItem).ItemObj);
                }
                // The clipboard is emptied after either kind of paste, so one cut or copy allows a
                // single paste.
                GUIClipBoard.SetEmpty();

            }
            catch (Exception ex)
            {
                // Errors are shown rather than rethrown: a BTException gets its coded message, and
                // any other exception shows its message and stack trace.
                if (ex is CalraVia.Core.Exceptions.BTException )
                {
                    MessageBox.Show(ErrorCodesManager.GetErrorMessage(ex as CalraVia.Core.Exceptions.BTException, GenericUtility.RM), GenericUtility.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(GenericUtility.GetString("internalError", new string[] { ex.Message, ex.StackTrace }), GenericUtility.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Combo box for choice the different panels
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _panelManager_SelectedPanelChanged(object sender, PanelActionEventArgs e)
        {
            IXNONIXHelper.logger.Log("[GUICentralizedController][_panelManager_SelectedPanelChanged]");
            try
            {
                // StartWait comes before the null check so that the finally's StopWait stays
                // paired with it even when no panel is given.
                StartWait(false);
                if (e.Panel == null)
                {
                    return;
                }

                // The event's panel is cast to TabPanelPage, and its PageInst becomes the
                // project's current page, which later add, remove and highlight calls look items
                // up on.
                PageInst selectedPage = ((TabPanelPage)e.Panel).PageInstReference;
                selectedPage.PrintPage();

                // sets the current page reference 
                _controller.Project.UpdateCurrentIndex(selectedPage);

                // Once the index is updated, the new page is refreshed, shown and cleared of
                // highlights, and its node is selected in the tree.
                _panelManager.RefreshCurPage(true);
                _panelManager.SetCurrentPageVisible(true);
                _panelManager.RemoveHighlightFromCurrentPage();
                _treeManager.SelectNode(selectedPage.SessionId, true);
                // Page properties are editable only on the master page of a replica group; on
                // replicas the page grid is locked.
                if (selectedPage.IsMasterPage())
                {
                    _prprGridManager.UnlockPagePropertyGrid();
                }
                else
                {
                    _prprGridManager.LockPagePropertyGrid();
                }
                // The item grid is reset because no item is highlighted on the newly shown page.
                _prprGridManager.ResetItemGridDisplay();
            }
            finally
            {
                StopWait();
            }
        }

        /// <summary>
        /// Allows you to manage the clip board on the right mouse button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="arg"></param>
        private void _panelManager_PanelRightButtonEvent(object sender, object arg)
        {
            // Right clicks from the panel manager reuse the designer dispatcher with
            // itemRightMouseClick; the sender is expected to be the clicked PanelRectangle.
            _guiEventListener_Designer_PanelChangedEvent(sender as PanelRectangle, PanelOperation.itemRightMouseClick, arg);
        }

        /// <summary>
        /// Allows you to manage the modifications on the panel
        /// </summary>
        /// <param name="sourceRect"></param>
        /// <param name="op"></param>
        /// <param name="arg"></param>
        private void _guiEventListener_Designer_PanelChangedEvent(PanelRectangle sourceRect, PanelOperation op, object arg)
        {
            try
            {
                // Recorded before anything else so that context menu commands and Paste act on
                // this rectangle.
                _lastSelectedPanelRectangle = sourceRect;
                ItemInst removedItem = null;
                // Filled only in the removed case, and read again after RemoveItem to decide which
                // subpages to delete.
                List<PageInst> linkedPages = new List<PageInst>();

                // The mask is rebuilt from zero for every operation, so flags from an earlier
                // event never carry over.
                clipboardCommandsEnabled = 0;

                // Example: a right click on an occupied cell gives 1|4 = 5, which shows copy and
                // cut; a click on an empty cell while the clipboard holds data gives 2, which
                // shows paste alone.
                if (!sourceRect.IsFree())
                {
                    clipboardCommandsEnabled |= 1;
                    clipboardCommandsEnabled |= 4;
                }
                else if (!GUIClipBoard.IsEmpty())
                {
                    clipboardCommandsEnabled |= 2;
                }

                // Listeners receive the mask before the operation runs, whatever the operation
                // type.
                if (ClipBoardAccessStatusChanges != null)
                    ClipBoardAccessStatusChanges(this, clipboardCommandsEnabled);

                switch (op)
                {
                    // A left click only highlights the item and fills its property grid, inside
                    // its own wait bracket.
                    case PanelOperation.itemLeftMouseClick:
                        try
                        {
                            StartWait(false);
                            HighlightItem(sourceRect);
                        }
                        finally
                        {
                            StopWait();
                        }
                        break;

                    case PanelOperation.itemRightMouseClick:

                        try
                        {
                            StartWait(false);
                            HighlightItem(sourceRect);
                        }
                        finally
                        {
                            StopWait();
                        }

                        // Each bit sets one command's visibility, and the menu is shown only when
                        // at least one command is enabled. With mask 0 a right click on an empty
                        // cell shows nothing.
                        _uiCommandManager.ContextMenus[0].Commands["copy"].Visible = ((clipboardCommandsEnabled & 1) == 1) ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False;
                        _uiCommandManager.ContextMenus[0].Commands["paste"].Visible = ((clipboardCommandsEnabled & 2) == 2) ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False;
                        _uiCommandManager.ContextMenus[0].Commands["cut"].Visible = ((clipboardCommandsEnabled & 4) == 4) ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False;

                        if (clipboardCommandsEnabled != 0)
                        {
                            _uiCommandManager.ContextMenus[0].Show();
                        }
                        break;

                    // First half of a drag: only the source is recorded here.
                    case PanelOperation.moved_From:
                        moveTransactionStarted = true;
                        rect_source = sourceRect;
                        break;

                    // Second half of a drag: the target is recorded, and the move runs after the
                    // switch once both halves are in.
                    case PanelOperation.moved_To:
                        moveTransactionEnded = true;
                        rect_destination = sourceRect;
                        break;

                    // AddItem returns null when the before_item_added event reports ERROR. That
                    // early return skips highlighting and the explorer update below, and the
                    // finally still calls StopWait.
                    case PanelOperation.added:
                        try
                        {
                            StartWait(false);
                            ItemInst addedItem = AddItem(sourceRect, arg,false);

                            if (addedItem == null)
                            {
                                return;
                            }

                            // Dropping a link item also brings its linked pages into the project
                            // through ManageLink, and highlighting happens only when that returns
                            // true.
                            if (sourceRect.InternalPanel is PanelLink)
                            {
                                Link lnk = arg as Link;
                                bool linkManaged = ManageLink(lnk, addedItem);
                                if (!linkManaged)
                                {
                                    return;
                                }
                            }

                            HighlightItem(sourceRect);
                        }
                        catch (Exception ex)
                        {
                            throw;
                        }
                        finally
                        {
                            StopWait();
                        }
                        break;

                    case PanelOperation.removed:
                        try
                        {
                            StartWait(false);

                            if (sourceRect.InternalPanel is PanelLink && sourceRect.InternalPanel is PanelLink)
                            {
                                // The item under the rectangle is looked up on the current page
                                // before removal, to learn which page its link points to.
                                removedItem = _controller.Project.Pages[_controller.Project.PageIndex]
                                                  .GetItemAt(sourceRect.ContainerRow, sourceRect.ContainerCol);

                                List<ItemInst> linkedItems = new List<ItemInst>();
                                // Collects, through the ref lists, the pages reachable from the
                                // link's target page and the items on them.
                                _controller.Project.GetLinkedPagesFromLink(removedItem.LinkedPageID, ref linkedPages, ref linkedItems);
                                // When the first linked page has more than one linker item, only
                                // this item's linker ID is detached and the list is cleared, so no
                                // subpage is deleted.
                                if (linkedPages != null && linkedPages.Count > 0 && linkedPages[0].LinkerItemsID.Count > 1)
                                {
                                    //la  pagina e' linkata da piu' link in altri punti della struttura
                                    linkedPages[0].RemoveLinkerItemID(removedItem.SessionId);
                                    linkedPages.Clear();
                                }

                                // Otherwise the user sees a numbered list such as "1. PageA" and
                                // "2. PageB", one line per page.
                                if (linkedPages.Count > 0)
                                {
                                    string lbls = string.Empty;
                                    int i = 0;
                                    IXNONIXHelper.logger.Log("Linked pages:");
                                    foreach (PageInst pg in linkedPages)
                                    {
                                        IXNONIXHelper.logger.Log("{0}-descr={1}", pg.SessionId, pg.ToString());
                                        i++;
                                        lbls += string.Format("{0}. {1}\n", i.ToString(), pg.ToString());
                                    }

                                    DialogResult response = MessageBox.Show(GenericUtility.GetString("confirmSubpagesDeletionFromLink", lbls), GenericUtility.GetString("warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                    if (response == DialogResult.No)
                                    {
                                        // Answering No cancels the whole removal, so the item, its
                                        // pages and the explorer stay as they were.
                                        return;
                                    }
                                }
                            }
                            //iniziamo a rimuovere il link e le sue subpagine
                            RemoveItem(sourceRect, arg);
                            // The item property grid is reset because it may still show the item
                            // just removed.
                            ResetItemPropertyGrid();
                            // Subpages are deleted only if the list survived and the cell now
                            // holds a NullGUIObjectInst, meaning RemoveItem did remove the item. A
                            // before_item_removed ERROR leaves the cell occupied and the pages in
                            // place.
                            if (linkedPages.Count > 0
                                && _controller.Project.Pages[_controller.Project.PageIndex].GetItemAt(sourceRect.ContainerRow, sourceRect.ContainerCol) is NullGUIObjectInst)
                            { 
                                _controller.Project.RemovePages(linkedPages, false);
                            }
                        }
                        finally
                        {
                            StopWait();
                        }
                        break;

                    case PanelOperation.itemDoubleClick:
                        // A double click runs the item's event on the current page, then passes
                        // the page and item to IXNONIXItemDoubleClick listeners.
                        PageInst curPage = _controller.Project.GetCurrentPage();
                        ItemInst itemselected = curPage.GetItemAt(sourceRect.ContainerRow, sourceRect.ContainerCol);
                        string errorMsg;
                        IXNONIXHelper.guiEventHandler.RunEvent(curPage, itemselected, out errorMsg);
                        if (IXNONIXItemDoubleClick != null)
                        {
                            IXNONIXItemDoubleClick(curPage, itemselected, null);
                        }
                        break;
                }

                // Both flags are cleared before the move runs, so a failing MoveItem still leaves
                // the drag state reset for the next drag.
                if (moveTransactionStarted && moveTransactionEnded)
                {
                    moveTransactionStarted = false;
                    moveTransactionEnded = false;
                    try
                    {

                        StartWait(false);
                        // Here arg is the argument of the moved_To event, which MoveItem reads as
                        // the dragged Item.
                        MoveItem(rect_source, rect_destination, arg);
                    }
                    finally
                    {
                        StopWait();
                    }
                    // Cleared so that the next drag starts with no leftover rectangles.
                    rect_source = null;
                    rect_destination = null;
                }

                // The explorer is refreshed after every operation that reaches this point,
                // including plain clicks.
                UpdateProjectExplorer();

            }
            catch (Exception ex)
            {
                // Same reporting as in Paste: any failure in the dispatcher ends up in a message
                // box instead of leaving the event handler.
                if (ex is CalraVia.Core.Exceptions.BTException)
                {
                    MessageBox.Show(ErrorCodesManager.GetErrorMessage(ex as CalraVia.Core.Exceptions.BTException, GenericUtility.RM), GenericUtility.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(GenericUtility.GetString("internalError", new string[] { ex.Message, ex.StackTrace }), GenericUtility.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private bool ManageLink(Link lnk, ItemInst addedItem)
        {
            // Convenience overload that takes the project's current page as the reference page for
            // insertion.
            return ManageLink(lnk, addedItem, _controller.Project.GetCurrentPage());
        }

        /// <summary>
        /// manages link to add the first time in a project
        /// </summary>
        /// <param name="lnk"></param>
        /// <param name="addedItem"></param>
        /// <returns></returns>
        private bool ManageLink(Link lnk, ItemInst addedItem, PageInst currentPage)
        {
            //push the page into the project and set the curItem and linker/linked
            //for each item defined into the page 'lnk.PageLinkId' add item using IXNONIXHelper.controller.Button code
            //set parent child for Hidden page
            //set linked pages for all pages using the BUTTON

            Console.WriteLine("[ManageLink] nesting level: {0}", _nestingLevel);

            // PageLinkId is the CID of the target page. If the project already holds a page with
            // that CID it is reused; otherwise a new instance is built from the GUI's page.
            short linkedCid = lnk.PageLinkId;
            Page linkedPage = null;

            PageInst linkedPageInstance = null;

            linkedPageInstance = _controller.Project.GetPageFromCID(linkedCid);

            if (linkedPageInstance != null)
            {
                // Reuse case: this item is registered as one more linker of the existing page, and
                // the item points at that page. No pages or items are created.
                linkedPageInstance.AddLinkerItemID(addedItem.SessionId);
                addedItem.LinkedPageID = linkedPageInstance.SessionId;
                return true;
            }

            linkedPage = _controller.GUI.GetPage(linkedCid);
            // A new page instance is created from the GUI's page and subscribed so that its
            // changes reach ProjectModified.
            linkedPageInstance = new PageInst(linkedPage, true);
            linkedPageInstance.ProjectModified += new ProjectModifiedEventHandler(pageInst_ProjectModified);
           
            // The two-way link, from page to linker item and from item to linked page, is set
            // before the page is inserted; addedItem and currentPage then choose the insertion
            // index.
            linkedPageInstance.AddLinkerItemID(addedItem.SessionId);
            addedItem.LinkedPageID = linkedPageInstance.SessionId;

            InsertPageIntoProject(addedItem, linkedPageInstance, currentPage);

            // Each default item of the new page is created. An item that is itself a Link triggers
            // a recursive call, so chains of linked pages are expanded depth first, each one
            // inserted relative to the page that holds its link.
            List<int> linkedPageItemsCidList = linkedPage.DefaultItemsCids;
            foreach (int itemCid in linkedPageItemsCidList)
            {
                ItemInst newItem = linkedPageInstance.AppendItem(new ItemInst(IXNONIXHelper.controller.GetGUI().GetItem(itemCid), true));
                newItem.ProjectModified += new ProjectModifiedEventHandler(itemInst_ProjectModified);
                if (newItem.GUIObj.Type == ItemType.Link)
                {
                    currentPage = linkedPageInstance;
                    _nestingLevel++;
                    ManageLink(newItem.GUIObj as Link, newItem, linkedPageInstance);
                }
            }

            //if a page has an hidden page we have to push it into project
            if (linkedPage.Hid != -1)
            {
                // A Hid of -1 means the page has no hidden page. Otherwise the hidden page is
                // created, linked to the linked page both ways by SessionId, and inserted relative
                // to the linked page with no linker item.
                Page hiddenPage = _controller.GUI.GetPage(linkedPage.Hid);
                PageInst hiddenPageInstance = new PageInst(hiddenPage, true);

                //set hidden link
                hiddenPageInstance.HiddenLink_LinkerPageID = linkedPageInstance.SessionId;
                linkedPageInstance.HiddenLink_LinkedPageID = hiddenPageInstance.SessionId;

                InsertPageIntoProject(null,hiddenPageInstance, linkedPageInstance);
                linkedPageItemsCidList = hiddenPage.DefaultItemsCids;
                foreach (int itemCid in linkedPageItemsCidList)
                {
                    // Unlike the loop above, these items are not subscribed to
                    // itemInst_ProjectModified. Link items among them still recurse, with the
                    // hidden page as the reference page.
                    ItemInst newItem = hiddenPageInstance.AppendItem(new ItemInst(IXNONIXHelper.controller.GetGUI().GetItem(itemCid), true));
                    if (newItem.GUIObj.Type == ItemType.Link)
                    {
                        _nestingLevel++;
                        ManageLink(newItem.GUIObj as Link, newItem, hiddenPageInstance);
                    }
                }                     
            }
          
            return true;
        }

        /// <summary>
        /// Inserts the page into project.
        /// The method returns the index
        /// </summary>
        /// <param name="addedItem"></param>
        /// <param name="linkedPageInst"></param>
        /// <param name="currentPage">
        /// if null is passed the current page will be the page under validation otherwise the param currentPage is used
        /// </param>
        private int InsertPageIntoProject(ItemInst addedItem, PageInst linkedPageInst, PageInst currentPage)
        {

            // The new page goes one past the highest index of the pages linked from addedItem
            // relative to currentPage; for example, a maximum of 4 inserts at 5. For hidden pages
            // addedItem is null.
            int linkedPageIndex = _controller.Project.GetMaxIndexOfLinkedPages(addedItem, currentPage) + 1;
           
            try
            {
                // Any failure from the insertion propagates to the caller.
                _controller.Project.InsertPageInst(linkedPageIndex, linkedPageInst);
            }
            catch (Exception ex)
            {
                throw;
            }
            return linkedPageIndex;
        }

        /// <summary>
        /// Allows moving of items with the mouse
        /// </summary>
        /// <param name="rectSource"></param>
        /// <param name="rectDestination"></param>
        /// <param name="arg"></param>
        private void MoveItem(PanelRectangle rectSource, PanelRectangle rectDestination, object arg)
        {
            // arg is the dragged Item, used only for its Cid in the after_item_moved event; in a
            // cut and paste it is the clipboard item's ItemObj.
            var item = arg as Item;

            // Source and destination each carry their own panel page, so a move may cross from one
            // page instance to another.
            PanelPage containerPanelSource = rectSource.ContainerPanelPage;
            PanelPage containerPanelDestination = rectDestination.ContainerPanelPage;

            PageInst pageInstSource = containerPanelSource.PageInst;
            PageInst pageInstDestination = containerPanelDestination.PageInst;

            #region ADD ITEM IN DESTINATION PAGE

            //append l'item nella nuova pagina
            ItemInst newItem = pageInstDestination.AppendItem(pageInstSource.GetItemAt(rectSource.ContainerRow, rectSource.ContainerCol),
                                                              rectDestination.ContainerRow,
                                                              rectDestination.ContainerCol);
            // The ItemInst read from the source cell was appended at the destination cell before
            // the source is cleared; newItem is the instance AppendItem returned for the
            // destination.
            IXNONIXHelper.logger.Log("[MoveItem] appended '{0}' into '{1}' at row={2},col={3}", new string[] { newItem.ToString(), pageInstDestination.ToString(), rectDestination.ContainerRow.ToString(), rectDestination.ContainerCol.ToString() });
            IXNONIXHelper.logger.Log("[MoveItem] dest page layout:");
            pageInstDestination.PrintPage();
            #endregion

            #region REMOVE ITEM FROM SOURCE PAGE

            // The source cell is cleared only after appending, because the append reads the item
            // from that cell.
            pageInstSource.RemoveItem(rectSource.ContainerRow, rectSource.ContainerCol);

            #endregion

            //Se e' stato mosso il link ed il numero di pagine e' diverso, rifacciamo la paginazione delle pagine collegate
            //perche'altrimenti destinazione/origine punterebbe alla pagina sbagliata
            
            if (rectSource.InternalPanel is PanelLink)
            {
                // For a moved link item, its subpages are reinserted after the pages linked from
                // its new position, and the old copies are then removed.
                var page_idx = _controller.Project.PageIndex;

                // Position of the link's first child page before reordering; it marks where the
                // old range starts.
                int firstPageChildIndex = _controller.Project.GetFirstChildPageIndex(newItem);
                page_idx = _controller.Project.GetMaxIndexOfLinkedPages(newItem) + 1;

                List<PageInst> linkedPages = new List<PageInst>();
                List<ItemInst> linkedItems = new List<ItemInst>();

                _controller.Project.GetLinkedPagesFromLink(newItem.LinkedPageID, ref linkedPages, ref linkedItems);
                _controller.Project.InsertRangePageInst(page_idx, linkedPages );
                // Inserting in front of the old range shifts it right by the inserted count.
                // Example: children at 6 and 7 and a new position of 3 put the copies at 3 and 4,
                // push the old ones to 8 and 9, and removal starts at 6+2=8. With a new position
                // of 10 the old range stays at 6.
                int index = firstPageChildIndex;
                if (page_idx < firstPageChildIndex)
                {
                    index += linkedPages.Count;
                }
                _controller.Project.RemoveRangePageInst(index, linkedPages.Count);
            }

            // The current page is redrawn after the model changes and before the destination is
            // highlighted.
            _panelManager.RefreshCurPage(true);
            try
            {
                IXNONIXHelper.logger.Log("[MoveItem] selezione item in row={0},col={1}...", new string[] { rectDestination.ContainerRow.ToString(), rectDestination.ContainerCol.ToString() });
                // The item is looked up on the destination page, which need not be the project's
                // current page.
                HighlightItem(rectDestination, pageInstDestination);
            }
            catch (Exception ex)
            {
                IXNONIXHelper.logger.Log("[MoveItem] ... ko");
                throw;
            }

            string message = string.Empty;
            // after_item_moved runs only once the item has been placed, the source cleared and any
            // link subpages reordered.
            IXNONIXHelper.guiEventHandler.RunEvent(_controller.Project, _controller.Gui, item.Cid, EventType.after_item_moved, out message);
        }

        /// <summary>
        /// highlight item method
        /// </summary>
        /// <param name="rect"></param>
        private void HighlightItem(PanelRectangle rect)
        {
            // Overload that looks the item up on the project's current page.
            PageInst currentPage = _controller.Project.GetCurrentPage();
            IXNONIXHelper.logger.Log("[HighlightItem] curPage = {0}", currentPage);
            HighlightItem(rect,currentPage);
        }

        /// <summary>
        /// Highlights the item
        /// </summary>
        /// <param name="rect"></param>
        private void HighlightItem(PanelRectangle rect, PageInst page)
        {
            ItemInst item = null;

            // Empty cells hold a NullGUIObjectInst; for those nothing is highlighted, and the item
            // grid keeps whatever it showed before.
            item = page.GetItemAt(rect.ContainerRow, rect.ContainerCol);

            if (item is NullGUIObjectInst)
            {
                return;
            }

            // The highlight is drawn on the panel manager's current page, whichever page was used
            // for the lookup.
            PanelPage guiPage = _panelManager.GetCurrentPage();
            guiPage.HighlightCurrentItem(rect);

            // Pushes the item's attribute values to the panel, then rebuilds the item property
            // grid for it.
            _panelManager.UpdateItemAttributes(item, UIPanelPageManager.AttributeOperation.setValue);
            _prprGridManager.CreateItemPropertyGrid(item);
        }

        /// <summary>
        /// Allows items to be removed
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="arg"></param>
        private void RemoveItem(PanelRectangle rect, object arg)
        {
            // arg is the Item definition. It is checked for validity first, and its
            // before_item_removed event can still stop the removal.
            var itemGUI = arg as Item; 
            _controller.Project.CheckItemValidity(itemGUI, true);
           

            string errorMsg = string.Empty;
            EventExitStatus response = IXNONIXHelper.guiEventHandler.RunEvent(_controller.Project, _controller.Gui, itemGUI.Cid, EventType.before_item_removed, out errorMsg);

            // An ERROR status shows the event's message and leaves the item, its box and the page
            // model unchanged.
            if (response == EventExitStatus.ERROR)
            {
                MessageBox.Show(errorMsg, GenericUtility.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The ItemInst on the current page has its property constraints reset before it is
            // removed.
            var item = _controller.Project.GetCurrentPage().GetItemAt(rect.ContainerRow, rect.ContainerCol);

            item.ResetPropertiesConstraints();

            PanelPage guiPage = _panelManager.GetCurrentPage();
            // The GUI box is removed by grid column and row, while the model below uses container
            // row and column.
            guiPage.RemoveBoxFromRectangle(rect.GridCol, rect.GridRow);
            guiPage.RemoveHighlight();

            //remove the item from current page
            _controller.Project.Pages[_controller.Project.PageIndex].RemoveItem(rect.ContainerRow, rect.ContainerCol);

            // after_item_removed runs once both the model and the GUI no longer hold the item.
            errorMsg = string.Empty;
            IXNONIXHelper.guiEventHandler.RunEvent(_controller.Project, _controller.Gui, itemGUI.Cid, EventType.after_item_removed, out errorMsg);
        }

        /// <summary>
        /// Adds item method
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="arg"></param>        
        private ItemInst AddItem(PanelRectangle rect, object arg, bool isMoveEvent)
        {
            // A new ItemInst is built from arg on every call, so a pasted copy never shares an
            // instance with the original.
            var itemGUI = arg as Item;
            var item = new ItemInst(itemGUI, true);

            string errorMsg = string.Empty;

            // With isMoveEvent set, the validity check and the before_item_added step are skipped.
            if (!isMoveEvent)
            {
                _controller.Project.CheckItemValidity(itemGUI, false);

                var response = IXNONIXHelper.guiEventHandler.RunEvent(_controller.Project, _controller.Gui, itemGUI.Cid, EventType.before_item_added, out errorMsg);
                // OK, DISABLED and IGNORED all let the add go ahead; ERROR returns null, which
                // callers treat as nothing added.
                switch (response)
                {
                    case EventExitStatus.OK:
                    case EventExitStatus.DISABLED:
                    case EventExitStatus.IGNORED:
                        break;

                    case EventExitStatus.ERROR:
                        return null;
                }

            }

            // Subscribed before insertion so that edits to the item reach
            // itemInst_ProjectModified.
            item.ProjectModified += new ProjectModifiedEventHandler(itemInst_ProjectModified);

            //append the item to current page
            var currentPage = _controller.Project.GetCurrentPage();
           
            // Inserted at the rectangle's container row and column on the project's current page.
            currentPage.AppendItem(item, rect.ContainerRow, rect.ContainerCol);

            _panelManager.RefreshCurPage();
            _panelManager.GetCurrentPage().HighlightCurrentItem(rect);
            // The rectangle is subscribed to the GUI event listener, which feeds
            // Designer_PanelChangedEvent.
            _guiEventListener.SubscribeToPanelRectangle(rect);


            errorMsg = string.Empty;
            // after_item_added runs once the item is in the page and drawn.
            IXNONIXHelper.guiEventHandler.RunEvent(_controller.Project, _controller.Gui, itemGUI.Cid, EventType.after_item_added, out errorMsg);

            return item;
        }

        /// <summary>
        /// Update controller method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="sourceType"></param>
        /// <param name="args"></param>
        /// <param name="mustCheckProjectValidity"></param>
        private void itemInst_ProjectModified(object sender, ModificationSource sourceType, object args, bool mustCheckProjectValidity)
        {
            // Property grid edits carry an object array whose first element is the changed
            // Attribute; it is passed to the panel manager to update the drawn item.
            if (sourceType == ModificationSource.propertyGrid)
            {
                _panelManager.item_PropertyChanged((sender as GUIObjectInst),
                                                         (args as object[])[0] as calravia.ixnonix.Entity2.Attributes.Attribute, null);
            }

            // The explorer is refreshed for every kind of change, and the event is then passed on
            // with its arguments unchanged.
            UpdateProjectExplorer();
            if (ProjectModified != null)
            {
                ProjectModified(sender, sourceType, args, mustCheckProjectValidity);
            }
        }

        public calravia.ixnonix.Entity2.GUI GetGUI()
        {
            // Exposes the controller's GUI model.
            return _controller.GUI;
        }
           

        public Project GetProject()
        {
            // Returns the controller's project, which may differ from currentProject if the
            // controller replaces it.
            return _controller.Project;
        }

        public void ReDrawItem(GUIObjectInst item)
        {
            // Only rebuilds the item property grid; the panel drawing is left alone.
            _prprGridManager.CreateItemPropertyGrid(item);
        }

        public Project InitProject()
        {

            try
            {
                // Loads the project through the controller, fills the toolbox from the first page,
                // resets the panels, draws page 0, refreshes the explorer and recomputes validity,
                // all inside one wait bracket.
                StartWait(false);
                currentProject = _controller.InitProject();
                // Subscribed on each call, so the project's changes are forwarded through
                // ProjectModified.
                currentProject.ProjectModified += new ProjectModifiedEventHandler(currentProject_ProjectModified);

                // The page CID is cast to short to match the key that GetPage takes.
                short firstPageCid = (short)_controller.Project.Pages[0].Cid;
                IXNONIXHelper.toolboxManager.PopulateToolbox(IXNONIXHelper.controller.GetGUI().GetPage(firstPageCid));

                IXNONIXHelper.panelPageManager.ResetPage();

                
                // DrawPage opens its own nested wait bracket with StartWait(true), which
                // overwrites the flag, so the outer StopWait also reports true.
                DrawPage(0);

                UpdateProjectExplorer();

                UpdateProjectValidityManager(true);

            }
            finally
            {
                StopWait();
            }

            return currentProject;
        }

        public Project InitProject(bool goToIXNONIXLastPage)
        {

            try
            {
                // Same sequence as InitProject, except for the choice of the page to open.
                StartWait(false);
                currentProject = _controller.InitProject();
                currentProject.ProjectModified += new ProjectModifiedEventHandler(currentProject_ProjectModified);

                // With goToIXNONIXLastPage set, the editor opens on the project's last page instead
                // of the first.
                var page_idx = 0;
                if (goToIXNONIXLastPage)
                {
                    page_idx = currentProject.GetLastPageIndex();
                }

                // The toolbox is filled from the page at page_idx, which is either the first page
                // or the last one.
                short firstPageCid = (short)_controller.Project.Pages[page_idx].Cid;
                IXNONIXHelper.toolboxManager.PopulateToolbox(IXNONIXHelper.controller.GetGUI().GetPage(firstPageCid));

                IXNONIXHelper.panelPageManager.ResetPage();


                DrawPage(page_idx);

                UpdateProjectExplorer();

                UpdateProjectValidityManager(true);

            }
            finally
            {
                StopWait();
            }

            return currentProject;
        }

        private void currentProject_ProjectModified(object sender, ModificationSource sourceType, object args, bool mustCheckPrjValidity)
        {
            // Forwards project-level changes unchanged.
            if (ProjectModified != null)
            {
                ProjectModified(sender, sourceType, args, mustCheckPrjValidity);
            }
        }

        private void pageInst_ProjectModified(object sender, ModificationSource sourceType, object args, bool mustCheckProjectValidity)
        {
            // Forwards changes from the controller and from linked pages created in ManageLink
            // unchanged.
            if (ProjectModified != null)
            {
                ProjectModified(sender, sourceType, args, mustCheckProjectValidity);
            }
        }

        private void _prprGridManager_RunIXNONIXEvent(PageInst page, ItemInst item, object args)
        {
           // Relays the property grid manager's request only when someone listens.
           if (RunIXNONIXEvent != null)
            { 
               RunIXNONIXEvent(page, item, args); 
            }
        }

        public void UpdateProjectExplorer()
        {
            // Does nothing while the project explorer is hidden.
            if (!IXNONIX.IsPrjExplorerVisible)
                return;

            _treeManager.UpdateProjectTree(_controller.Project, true, true);
            _treeManager.ExpandTree();
            
            // After the rebuild the first page's node is selected, not the current page's; the
            // overload below selects a given page instead.
            _treeManager.SelectNode(_controller.Project.Pages[0].SessionId, true);
        }

        public void UpdateProjectValidityManager(bool recalculateValidity)
        {
            // Example: after one computation, Update(false) reuses the cached result, while
            // Update(true) recomputes it from currentProject.
            if (recalculateValidity || _prjValidity == null)
            {
                _prjValidity = GetProjectValidity();
            }
            _prjValidityManager.Update(_prjValidity);
        }

        public ProjectValidity GetProjectValidity()
        {
            // Reads currentProject, so it needs an earlier InitProject call, and it also refreshes
            // the cache.
            _prjValidity = currentProject.GetProjectValidity();
            return _prjValidity;
        }

        public void UpdateProjectExplorer(int pageSessionId)
        {
            if (!IXNONIX.IsPrjExplorerVisible)
                return;

            _treeManager.UpdateProjectTree(_controller.Project, true, true);
            _treeManager.ExpandTree();

            _treeManager.SelectNode(pageSessionId, true);
        }

        internal void CheckCurPageBeforeNavigation()
        {
            // Checks the current page with the Navigation action; any exception propagates to the
            // caller.
            _controller.Project.CheckPageValidity(Project.PageAction.Navigation);
        }

        internal void CheckCurPageBeforeSave()
        {
            // Guarded against a null project, so it can be called before any project is loaded.
            if(_controller.Project != null)
                _controller.Project.CheckPageValidity(Project.PageAction.Navigation);
        }

        internal List<string> CheckAllPrjectBeforeSave()
        {
            IXNONIXHelper.logger.Log("[GUICentralisedController][CheckAllPrjectBeforeSave]");
            List<string> exceptionList = new List<string>();
            try
            {
                // Each page is checked separately, and each failure becomes one entry of the form
                // "page 'Descr' --> message", so one bad page does not stop the rest. An empty
                // list means every page passed.
                foreach (PageInst pageInst in _controller.Project.Pages)
                {
                    try
                    {
                        _controller.Project.CheckPageValidity(pageInst, Project.PageAction.Navigation);
                    }
                    catch (Exception ex)
                    {
                        string exceptionMessage = string.Empty;
                        if (ex is CalraVia.Core.Exceptions.BTException)
                        {
                            exceptionMessage = GenericUtility.GetString("ixnonix.gen.page") + " '" + pageInst.Descr + "' --> " + ErrorCodesManager.GetErrorMessage(ex as CalraVia.Core.Exceptions.BTException, GenericUtility.RM);
                        }
                        else
                        {
                            exceptionMessage = GenericUtility.GetString("ixnonix.gen.page") + " '" + pageInst.Descr + "' --> " + GenericUtility.GetString("internalError", new string[] { ex.Message, ex.StackTrace });
                        }
                        exceptionList.Add(exceptionMessage);
                    }
                }
                return exceptionList;
            }
            catch (Exception ex)
            {
                // Errors outside the per-page checks, such as one raised while enumerating the
                // pages, are logged and rethrown.
                IXNONIXHelper.logger.LogException("[GUICentralisedController][CheckAllPrjectBeforeSave]", ex);
                throw;
            }
        }

        internal void GoToHomePage()
        {
            // The home page is index 0 of the project.
            DrawPage(0);
        }

        internal void GoToPreviousPage()
        {
            // A result of -1 means there is no previous page, and the view stays as it is.
            int prevPageIndex = currentProject.GetPrevPage();
            if (prevPageIndex != -1)
            {
                DrawPage(prevPageIndex);
            }
        }

        internal void GoToNextPage()
        {
            // A result of -1 means there is no next page, and the view stays as it is.
            int nextPageIndex = currentProject.GetNextPage();
            if (nextPageIndex != -1)
            {
                DrawPage(nextPageIndex);
            }
        }

        internal void GoToPage(Int16 pageCid)
        {
            // Resolves the CID to a page index; -1 leaves the view unchanged.
            int pageIndex = currentProject.GetPage(pageCid);
            if (pageIndex != -1)
            {
                DrawPage(pageIndex);
            }
        }

        public void AddPageReplica()
        {
           
            // The current page is checked for replication first. The new replica is then added as
            // a panel and selected in the explorer.
            _controller.Project.CheckPageValidity(Project.PageAction.Replica);
            PageInst newReplica = _controller.ReplicateCurrentPage();
            IXNONIXHelper.panelPageManager.AddPanelPage(newReplica, true);
            UpdateProjectExplorer(newReplica.SessionId);
        }

        private void DrawPage(int pageIndex)
        {
            // Resolves the index through the project's indexer, then draws the whole replica
            // group.
            DrawPage(_controller.Project[pageIndex]);
        }

        internal void DrawCurrentPage()
        {
            DrawPage(_controller.Project.GetCurrentPage()); 
        }

        /// <summary>
        /// Draws a page group: walks back to the master, adds every replica from the master forward
        /// as a panel, and shows the panel whose index equals the original ReplicaId. For example,
        /// a request for replica 2 adds the master, replica 1, replica 2 and so on, then shows
        /// index 2.
        /// </summary>
        private void DrawPage(PageInst page)
        {
            try
            {
                StartWait(true);
                // Captured before the walk, because page is reassigned to the master.
                int oldReplicaId = page.ReplicaId;
                if (page.IsInPageGroup && !page.IsMasterPage())
                { 
                    // Follows PrevReplica until IsMasterPage is true, so a replica's chain has to
                    // lead back to a master page.
                    do
                    {
                        page = page.PrevReplica;
                    } while (!page.IsMasterPage());

                }
                short pageCid = (short)page.Cid;
                
                // The toolbox is filled from the master page's definition.
                IXNONIXHelper.toolboxManager.PopulateToolbox(IXNONIXHelper.controller.GetGUI().GetPage(pageCid));
                
                IXNONIXHelper.panelPageManager.ResetPage();
                PageInst pageInn = page;
                do
                {
                    // Panels are added in chain order without selecting any, so panel indexes
                    // follow ReplicaId; ShowPanelByIndex selects one afterwards.
                    IXNONIXHelper.panelPageManager.AddPanelPage(pageInn, false);
                    pageInn = pageInn.NextReplica;
                } while (pageInn != null);
                IXNONIXHelper.panelPageManager.ShowPanelByIndex(oldReplicaId);
                IXNONIXHelper.panelPageManager.SetCurrentPageVisible(true);
                IXNONIXHelper.panelPageManager.UpdatePageItemsAttributes();

                // The page grid is editable only when the requested page was the master, whose
                // ReplicaId is 0; for replicas it is locked.
                if (oldReplicaId == 0)
                {
                    _prprGridManager.CreatePagePropertyGrid(page);
                }
                else
                {
                    _prprGridManager.LockPagePropertyGrid();
                }
                // The tree selects the master's node even when a replica was requested.
                _treeManager.SelectNode(page.SessionId, true);
                
                
            }
            finally
            {
                StopWait();
            }
        }

        private void DrawPageAfterReplica(PageInst page)
        {
            try
            {
                // Unlike DrawPage, this does not reset the panels and adds only the group's last
                // replica before showing it.
                StartWait(true);

                PageInst auxPage = null;
                PageInst lastReplica = null;
                
                int oldReplicaId = page.ReplicaId;
                //moving at the first replica
                if (page.IsInPageGroup && !page.IsMasterPage())
                {
                    do
                    {
                        page = page.PrevReplica;
                    } while (!page.IsMasterPage());

                }
                auxPage = page;
                short pageCid = (short)auxPage.Cid;

                IXNONIXHelper.toolboxManager.PopulateToolbox(IXNONIXHelper.controller.GetGUI().GetPage(pageCid));

                PageInst page_app = auxPage;
                // Walks NextReplica to the tail; for example, a chain of master, R1 and R2 ends
                // with lastReplica set to R2.
                lastReplica = auxPage;
                do
                {
                    page_app = page_app.NextReplica;
                    if (page_app != null)
                        lastReplica = page_app;

                } while (page_app != null);

                IXNONIXHelper.panelPageManager.AddPanelPage(lastReplica, false);
                
                
                IXNONIXHelper.panelPageManager.ShowPanelByIndex(lastReplica.ReplicaId);
                IXNONIXHelper.panelPageManager.SetCurrentPageVisible(true);
                IXNONIXHelper.panelPageManager.UpdatePageItemsAttributes();

                // The grid choice still depends on the ReplicaId of the page passed in, not on the
                // replica shown.
                if (oldReplicaId == 0)
                {
                    _prprGridManager.CreatePagePropertyGrid(lastReplica);
                }
                else
                {
                    _prprGridManager.LockPagePropertyGrid();
                }
                _treeManager.SelectNode(lastReplica.SessionId, true);


            }
            finally
            {
                StopWait();
            }

        }

        internal void DeletePageReplica()
        {
            int idx = _controller.Project.PageIndex;
            
            // The Delete check runs before any confirmation, and anything it throws goes to the
            // caller.
            _controller.Project.CheckPageValidity(Project.PageAction.Delete);

            PageInst currPage = _controller.Project.GetCurrentPage();
            int currCid = currPage.Cid;
            
            List<PageInst> linkedPages = new List<PageInst>();
            List<ItemInst> items = new List<ItemInst>();

            // Pages reachable through the current page's links, together with the linker items
            // found along the way.
            linkedPages = _controller.Project.GetLinkedPagesFromPage(currPage, true, ref items);

            List<PageInst> deleteList = new List<PageInst>();

            // Copy the List and assign reference to a new List
            foreach (PageInst PageInst in linkedPages)
            {
                deleteList.Add(PageInst);
            }

            List<PageInst> outDeleteList = new List<PageInst>();

            // A linked page is spared if any of its linker IDs is not among the collected items.
            // In that case only the linkers being deleted are detached, and the page and the pages
            // it links to are taken out of deleteList.
            foreach (PageInst PageInst in linkedPages)
            {
                List<int> notFoundItemsSessionId = new List<int>();
                List<int> foundItemsSessionId = new List<int>();

                // This for get a list of the sessionid of linker into page 
                foreach (int sessionId in PageInst.LinkerItemsID)
                {
                    // Example: a page with linkers 10 and 20, where only item 10 was collected,
                    // keeps linker 20, loses 10, and neither it nor its own linked pages are
                    // deleted.
                    bool itemFound = false;
                    foreach (ItemInst item in items)
                    {
                        if (item.SessionId == sessionId)
                        {
                            itemFound = true;
                            foundItemsSessionId.Add(sessionId);
                            break;
                        }
                    }
                    if (!itemFound)
                    {
                        notFoundItemsSessionId.Add(sessionId);
                    }
                }

                if (notFoundItemsSessionId.Count != 0)
                {
                    deleteList.Remove(PageInst);

                    // We delete the Item not found in CurrentPage
                    foreach (int sessioId in foundItemsSessionId)
                    {
                        PageInst.RemoveLinkerItemID(sessioId);
                    }

                    List<PageInst> alternativechildren = new List<PageInst>();
                    List<ItemInst> alternativechildrenItem = new List<ItemInst>();
                    alternativechildren = _controller.Project.GetLinkedPagesFromPage(PageInst, false, ref alternativechildrenItem);

                    foreach (PageInst alternativePageInst in alternativechildren)
                    {
                        deleteList.Remove(alternativePageInst);
                    }
                }
            }

            // The numbered list of pages built here is shown in the multi-page confirmation below.
            string lbls = string.Empty;
            int i = 0;
            IXNONIXHelper.logger.Log("-> Linked pages:");
            foreach (PageInst pg in deleteList)
            {
                IXNONIXHelper.logger.Log("{0}-descr={1}", pg.SessionId, pg.ToString());
                i++;
                lbls += string.Format("{0}. {1}\n", i.ToString(), pg.ToString());
            }

            // With more than one page to delete, all of them are listed for confirmation;
            // otherwise a plain page deletion prompt is shown. Answering No returns before any
            // pointer or page is changed.
            if (deleteList.Count > 1)
            {
                DialogResult response = MessageBox.Show(GenericUtility.GetString("confirmSubpagesDeletionFromPage", lbls), GenericUtility.GetString("warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (response == DialogResult.No)
                {
                    return;
                }
            }
            else
            {
                DialogResult response = MessageBox.Show(GenericUtility.GetString("confirmPageDeletion"), GenericUtility.GetString("warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (response == DialogResult.No)
                {
                    return;
                }
            }

            // Set Pointer,for the case middle and last

            currPage.PrevReplica.NextReplica = currPage.NextReplica;

            // for the case not last
            if (currPage.NextReplica != null)
            {
                // The replica is unlinked from its neighbours, and each following replica's
                // ReplicaId drops by one. Deleting R1 from master, R1, R2, R3 renumbers R2 to 1
                // and R3 to 2, which keeps the IDs equal to the panel indexes DrawPage uses.
                currPage.NextReplica.PrevReplica = currPage.PrevReplica;
                PageInst page = null;

                do
                {
                    page = currPage.NextReplica;
                    IXNONIXHelper.logger.Log("[DeletePageReplica] aggiornamento replicaID pagina {0}", page.SessionId);
                    page.ReplicaId = page.ReplicaId - 1;
                    currPage = page;
                } while (page.NextReplica != null);
            }

            // Delete list of Page linked of link Button
            if (deleteList.Count > 0)
                _controller.Project.RemovePages(deleteList, true);

            // The explorer and the current page are redrawn; DrawCurrentPage walks back to the
            // master and re-adds the remaining replicas.
            UpdateProjectExplorer();
            DrawCurrentPage();
        }


        internal bool CurrentPageIsHomePage()
        {

            // Asks the project's current page directly.
            return _controller.Project.GetCurrentPage().IsHomePage();
        }

        internal bool CurrentPageIsFirstPage()
        {
            // Uses the controller's project.
            return _controller.Project.CurrentIsFirstPage();
        }

        internal bool CurrentPageIsLastPage()
        {
            // Uses currentProject, unlike the two checks above, which use the controller's
            // project.
            return (!currentProject.HasNextPage());
        }

        internal void SaveConf()
        {

            // Saves currentProject, the instance set by the last InitProject.
            _controller.SaveProject(currentProject);
        }

        internal void SetConfValue(string nodeXPath, string key, string value)
        {
            // Passes the XPath, key and value to the controller unchanged.
            _controller.SetConfValue(nodeXPath, key, value);
        }

        internal void ResetItemPropertyGrid()
        {
            // Goes through the shared IXNONIXHelper grid manager rather than _prprGridManager.
            IXNONIXHelper.prpGridManager.ResetItemGridDisplay();
        }

        internal bool IsProjectLoaded()
        {
            // True once InitProject has set currentProject.
            return (currentProject != null);
        }

        internal void uiCheckBoxErrors_CheckedChanged(object sender, EventArgs e)
        {
            // Both checkbox handlers pass the event straight to the validity manager.
            _prjValidityManager.uiCheckBoxErrors_CheckedChanged(sender, e);
        }

        internal void uiCheckBoxWarnings_CheckedChanged(object sender, EventArgs e)
        {
            _prjValidityManager.uiCheckBoxWarnings_CheckedChanged(sender, e);
        }

        /// <summary>
        /// It checks that the PwdAdm field is filled in .conf
        /// </summary>
        /// <returns> True if Pwdadmin is filled, False is no</returns>
        public bool CheckPwdAdmin(string xmlPath)
        {
            // This check and the ones below pass the given configuration path straight to
            // GenericConfXMLReader and keep no state here.
            return GenericConfXMLReader.CheckPwdAdmin(xmlPath);
        }

        /// <summary>
        /// It checks that the PwdUsr field is filled in .conf
        /// </summary>
        /// <returns> True if PwdUsr is filled, False is no</returns>
        public bool CheckPwdUser(string xmlPath)
        {
            return GenericConfXMLReader.CheckPwdUser(xmlPath);
        }

        /// <summary>
        /// It checks that the area field is filled in .conf
        /// </summary>
        /// <returns> True if Areacode is filled, False is no</returns>
        public bool CheckAreaCode(string xmlPath)
        {
            return GenericConfXMLReader.CheckAreaCode(xmlPath);
        }

        /// <summary>
        /// It checks that the Videohandset address field is filled in .conf
        /// </summary>
        /// <returns> True if Videohandset address is filled, False is no</returns>
        public bool CheckVideoHandset(string xmlPath)
        {
            // Passes an empty node name and false, the same values the two-argument form uses for
            // the last parameter.
            return CheckVideoHandset(xmlPath, string.Empty, false);
        }

        public bool CheckVideoHandset(string xmlPath, string xmlNode)
        {
            return CheckVideoHandset(xmlPath, xmlNode, false);
        }

        /// <summary>
        /// It checks that the Videohandset address field is filled in .conf
        /// </summary>
        /// <returns> True if Videohandset address is filled, False is no</returns>
        public bool CheckVideoHandset(string xmlPath, string xmlNode, bool checkAllVideoHandset)
        {
            // The node name and the flag are passed through unchanged.
            return GenericConfXMLReader.CheckVideoHandset(xmlPath, xmlNode, checkAllVideoHandset);
        }

        /// <summary>
        /// Takes the Derogatory value
        /// </summary>
        /// <returns> Derogatory value</returns>
        public int getPrjMaxDer(string xmlPath)
        {
            // Returns the reader's value unchanged.
            return GenericConfXMLReader.getPrjMaxDer(xmlPath);
        }

        /// <summary>
        /// It checks that the field CanaleCollegamento is filled in .conf
        /// </summary>
        /// <returns> True if CanaleCollegamento is filled, False is no</returns>
        public bool CheckOperatorPost(string xmlPath)
        {
            return GenericConfXMLReader.CheckOperatorPost(xmlPath);
        }

        /// <summary>
        /// It checks that the field gruppoDiSelezione is filled in .conf
        /// </summary>
        /// <returns> True if gruppoDiSelezione is filled, False is no</returns>
        public bool CheckExtensionGroup(string xmlPath)
        {
            return GenericConfXMLReader.CheckExtensionGroup(xmlPath);
        }

    }
}
