using System;
using System.Windows.Forms;
using calravia.ixnonix.Entity2.Attributes;
using calravia.ixnonix.Entity2.Project;
using Janus.Windows.UI.Dock;

namespace calravia.ixnonix.managers
{
    /// <summary>
    /// Shows the pages of a replica group as tabs, one TabPanelPage each, and pushes the property
    /// values of the items into their panels.
    /// </summary>
    internal class UIPanelPageManager
    {
        public enum AttributeOperation
        {
            setValue
        }

        public event SelectedPanelChangedEventHandler SelectedPanelChanged;
        public event PanelRightButtonEventHandler PanelRightButtonEvent;
        public event DrawingInProgressEventHandler_Internal DrawStarted;
        public event DrawingInProgressEventHandler_Internal DrawEnded;

        private UIPanelGroup _panelGroup;
        private PageBuilder _pageBuilder;

        /// <summary>
        /// True while tabs are changed by code, so that only the user's tab clicks are reported
        /// by the panel manager
        /// </summary>
        private bool _changingTabs = false;

        public UIPanelPageManager(UIPanelManager panelManager, UIPanelGroup panelGroup)
        {
            _panelGroup = panelGroup;
            _pageBuilder = new PageBuilder();
            panelManager.SelectedPanelChanged += new PanelActionEventHandler(panelManager_SelectedPanelChanged);
        }

        private void panelManager_SelectedPanelChanged(object sender, PanelActionEventArgs e)
        {
            if (_changingTabs)
                return;
            OnSelectedPanelChanged();
        }

        private void OnSelectedPanelChanged()
        {
            if (SelectedPanelChanged != null)
                SelectedPanelChanged(this, new PanelActionEventArgs(GetCurrentTabPanelPage()));
        }

        private TabPanelPage GetCurrentTabPanelPage()
        {
            return _panelGroup.SelectedPanel as TabPanelPage;
        }

        /// <summary>
        /// The page shown in the selected tab, null when there are no tabs
        /// </summary>
        public PanelPage GetCurrentPage()
        {
            TabPanelPage tabPanelPage = GetCurrentTabPanelPage();
            if (tabPanelPage == null)
                return null;
            return tabPanelPage.InternalPanelPage;
        }

        /// <summary>
        /// Removes and releases every tab
        /// </summary>
        public void ResetPage()
        {
            try
            {
                _changingTabs = true;
                while (_panelGroup.Panels.Count > 0)
                    (_panelGroup.Panels[0] as TabPanelPage).DisposeInternal();
            }
            finally
            {
                _changingTabs = false;
            }
        }

        /// <summary>
        /// Adds the tab of a page; a selected tab is reported as the selected panel
        /// </summary>
        public void AddPanelPage(PageInst pageInst, bool select)
        {
            TabPanelPage tabPanelPage = _pageBuilder.BuildPage(pageInst, pageInst.ToString());
            tabPanelPage.PageInstReference = pageInst;
            tabPanelPage.InternalPanelPage.GridRectangle.PanelClickEvent += new PanelRectangleClick(GridRectangle_PanelClickEvent);

            try
            {
                _changingTabs = true;
                _panelGroup.Panels.Add(tabPanelPage);
                if (select)
                    _panelGroup.SelectedPanel = tabPanelPage;
            }
            finally
            {
                _changingTabs = false;
            }
            if (select)
            {
                SetCurrentPageVisible(true);
                OnSelectedPanelChanged();
            }
        }

        /// <summary>
        /// Selects the tab of the replica and reports it as the selected panel
        /// </summary>
        public void ShowPanelByIndex(int replicaId)
        {
            foreach (TabPanelPage tabPanelPage in _panelGroup.Panels)
            {
                if (tabPanelPage.PageInstReference.ReplicaId == replicaId)
                {
                    try
                    {
                        _changingTabs = true;
                        _panelGroup.SelectedPanel = tabPanelPage;
                    }
                    finally
                    {
                        _changingTabs = false;
                    }
                    OnSelectedPanelChanged();
                    return;
                }
            }
        }

        public void SetCurrentPageVisible(bool visible)
        {
            PanelPage page = GetCurrentPage();
            if (page != null)
                page.Visible = visible;
        }

        public void RemoveHighlightFromCurrentPage()
        {
            PanelPage page = GetCurrentPage();
            if (page != null)
                page.RemoveHighlight();
        }

        public void RefreshCurPage()
        {
            RefreshCurPage(false);
        }

        /// <summary>
        /// Puts the items of the current page instance into the page cells again
        /// </summary>
        public void RefreshCurPage(bool refreshEntirePage)
        {
            PanelPage page = GetCurrentPage();
            if (page == null)
                return;

            if (DrawStarted != null)
                DrawStarted(refreshEntirePage);
            try
            {
                page.RefreshItems();
                UpdatePageItemsAttributes();
            }
            finally
            {
                if (DrawEnded != null)
                    DrawEnded(refreshEntirePage);
            }
        }

        /// <summary>
        /// Shows the values of all the items of the current page in their panels
        /// </summary>
        public void UpdatePageItemsAttributes()
        {
            PanelPage page = GetCurrentPage();
            if (page == null)
                return;

            foreach (ItemInst item in page.PageInst.GetItemsList())
                UpdateItemAttributes(item, AttributeOperation.setValue);
        }

        /// <summary>
        /// Shows the values of the item in its panel (texts by txtPtr, images by imgPtr)
        /// </summary>
        public void UpdateItemAttributes(GUIObjectInst item, AttributeOperation op)
        {
            for (int i = 0; i < item.Properties.Count; i++)
                UpdateAttribute(item, item.Properties[i].GUIAttribute);
        }

        /// <summary>
        /// A property of an item was changed: its panel shows the new value; a page shows its new
        /// description in the tab
        /// </summary>
        public void item_PropertyChanged(GUIObjectInst item, calravia.ixnonix.Entity2.Attributes.Attribute att, object args)
        {
            if (item is PageInst)
            {
                foreach (TabPanelPage tabPanelPage in _panelGroup.Panels)
                {
                    if (tabPanelPage.PageInstReference.Properties == item.Properties)
                        tabPanelPage.Text = tabPanelPage.PageInstReference.ToString();
                }
                return;
            }
            UpdateAttribute(item, att);
        }

        private void UpdateAttribute(GUIObjectInst item, calravia.ixnonix.Entity2.Attributes.Attribute att)
        {
            PanelPage page = GetCurrentPage();
            ItemInst itemInst = item as ItemInst;
            // Only the items of the page shown have a panel
            if (page == null || itemInst == null || !page.PageInst.GetItemsList().Contains(itemInst))
                return;

            for (int i = 0; i < item.Properties.Count; i++)
            {
                Property prp = item.Properties[i];
                if (prp.GUIAttribute != att)
                    continue;

                if (att is TextBoxAtt && !(att as TextBoxAtt).TxtPtr.Equals(string.Empty))
                {
                    page.GridRectangle.SetCBoxTextValue((att as TextBoxAtt).TxtPtr, prp.PValue1, itemInst.Col, itemInst.Row);
                }
                else if (att is ImageComboAtt && !String.IsNullOrEmpty((att as ImageComboAtt).ImgPtr))
                {
                    page.GridRectangle.SetCBoxImageValue((att as ImageComboAtt).ImgPtr, (att as ImageComboAtt).GetImage(int.Parse(prp.PValue1)), itemInst.Col, itemInst.Row);
                }
            }
        }

        /// <summary>
        /// A right click on a cell is reported with the cell as sender
        /// </summary>
        private void GridRectangle_PanelClickEvent(PanelRectangle rect, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && PanelRightButtonEvent != null)
                PanelRightButtonEvent(rect, e);
        }
    }
}
