/*
 * Keeps a project's pages in one ordered list, where consecutive entries can form a group: a
 * master page plus replicas chained through PrevReplica/NextReplica. A current page index drives
 * navigation; GetPrevPage and GetNextPage step over replicas to the neighbouring master page. Each
 * list mutation raises ProjectModified, and PageChanged reports the current master-page position
 * and count. Validation checks item counts, occurrences and contiguity across a whole group before
 * a replica, navigation or delete action. ToXML walks the list group by group, and
 * GetLinkedPagesFromLink follows link items recursively to collect child pages.
 */
using System;
using System.Collections.Generic;
using System.Text;

using CalraVia.Core;
using CalraVia.Core.Exceptions;
using CalraVia.Core.Utils;
using calravia.ixnonix.Entity2.Project;

namespace calravia.ixnonix.Entity2.Project {
    public class Project {
        /// <summary>
        /// ToXML writes this value as its integer inside the status element.
        /// </summary>
        public enum PrjContentStatus { notTranslated = 0, translated = 1 };
        /// <summary>
        /// Selects which branch CheckPageValidity runs; Undefined matches no case, so it passes
        /// without any check.
        /// </summary>
        public enum PageAction { Undefined = 0,
                                 Replica = 1,
                                 Navigation = 2,
                                 Delete = 3
                               }


        /// <summary>
        /// Raised after each list change with an args object that is null, or a two-element array
        /// of old value then new value.
        /// </summary>
        public event ProjectModifiedEventHandler ProjectModified;
        /// <summary>
        /// Handlers receive the project, the 1-based position of the master page at or before the
        /// current page, and the number of master pages, both computed by GetCurrentMasterPageData.
        /// </summary>
        public event PageChangedHandler PageChanged;

        private string prjName;
        private string swName;
        private string version;
        private List<PageInst> pages;
        /// <summary>
        /// Indexes the flat pages list, replicas included; GetCurrentPage and
        /// GetCurrentMasterPageData read pages at this index without a bounds check.
        /// </summary>
        private int _currentPageIndex;                // indice della pagina così come vista dall'utente (master page)
        public int PrjMaxLu;
        public int PrjMaxDer;
        public int PrjMaxAux;

        private PrjContentStatus _status;


        public int PageIndex {

            get { return _currentPageIndex; }

            set {
                // The setter does no range check; an out-of-range value throws only when a
                // PageChanged handler is attached and OnPageChanged reads the page at this index.
                _currentPageIndex = value;
                OnPageChanged();
            }
        }

        public Project.PrjContentStatus Status {
            get { return _status; }
            set { _status = value; }
        }
        public string ProjectName {
            get { return prjName; }
            set { prjName = value; }
        }
        public string SwName {
            get { return swName; }
            set { swName = value; }
        }
        public string Version {
            get { return version; }
            set { version = value; }
        }

        public int PageCount { get { return pages.Count; } }

        public List<PageInst> Pages { get { return pages; } }


        public PageInst this[int index] {
            get
            {
                // Out-of-range reads return null instead of throwing, and out-of-range writes are
                // ignored; neither direction raises any event.
                if (index >= 0 && index < pages.Count)
                    return pages[index];
                else
                    return null;
            }
            set
            {
                if (index >= 0 && index < pages.Count)
                    pages[index] = value;
            }
        }

        public Project(string prjName) {
            this.prjName = prjName;
            pages = new List<PageInst>();
        }

        public void AddPageInst(PageInst page) {
            pages.Add(page);
            // Passes null as args, so handlers get no old/new pair for an appended page.
            OnProjectModified(this, ModificationSource.project, null, false);
            OnPageChanged();
        }

        public void InsertPageInst(int index, PageInst page) {
            pages.Insert(index, page);
            // Args are {null, page}: no old value, the inserted page as the new value.
            OnProjectModified(this, ModificationSource.project, new object[] { null, page }, false);
            OnPageChanged();
        }

        public void InsertRangePageInst(int index, List<PageInst> pagesIn) {
            pages.InsertRange(index, pagesIn);
            OnProjectModified(this, ModificationSource.project, new object[] { null, pagesIn }, false);
            OnPageChanged();
        }

        public void RemoveRangePageInst(int index, int count) {
            // The removed range is captured before RemoveRange so handlers can receive it as the
            // old value.
            object oldValue = pages.GetRange(index, count);
            pages.RemoveRange(index, count);
            OnProjectModified(this, ModificationSource.project, new object[] { oldValue, null }, false);
            OnPageChanged();
        }

        public void RemovePageInst(PageInst page) {
            object oldValue = page;
            // If the page is not in the list nothing is removed, yet both events are still raised.
            pages.Remove(page);
            OnProjectModified(this, ModificationSource.project, new object[] { oldValue, null }, false);
            OnPageChanged();
        }

        // Usata solo per cancellare la prima pagina di una sequenza multipla, altrimenti RemovePages
        internal bool RemovePage(PageInst p, bool notifyProjectChange) {
            // Matches by SessionId but removes the passed object with List.Remove; returning right
            // after the removal leaves the foreach before the changed list is enumerated again.
            IXNONIXHelper.logger.Log("[RemovePage]");
            object oldValue = p;
            foreach (PageInst pInst in pages) {
                if (pInst.SessionId == p.SessionId) {
                    IXNONIXHelper.logger.Log("removed page {0}-descr={1}", new string[] { p.SessionId.ToString(), p.ToString() });
                    pages.Remove(p);
                    // Callers pass false here so that RemovePages can raise a single notification
                    // for the whole group.
                    if (notifyProjectChange) {
                        OnProjectModified(this, ModificationSource.project, new object[] { oldValue, null }, false);
                        OnPageChanged();
                    }
                    return true;
                }
            }
            return false;
        }

        // Rimuovi la pagina master e tutte le repliche
        internal void RemovePages(List<PageInst> pages, bool decrementProjectPageIndex) {
            IXNONIXHelper.logger.Log("[RemovePages] Removing page group:");
            int delCount = 0;
            // The parameter pages hides the field: this loop walks the caller's list, while
            // RemovePage removes from the field.
            foreach (PageInst p in pages) {
                if (RemovePage(p, false))
                    delCount++;
            }
            // ausiliare controllo
            if (delCount != pages.Count) {
                // Pages already removed before the count mismatch is detected stay removed, and no
                // event is raised on this path.
                IXNONIXHelper.logger.Log("errore: non tutte le pagine sono state cancellate");
                throw new BTException((int)BTExceptionCode.ErrorRemovingLinkedPages, String.Empty);
            }
            // Decrementano l'indice della pagina corrente se richiesto
            if (decrementProjectPageIndex)
                _currentPageIndex--;
            // A two-element array of nulls, so handlers see neither an old nor a new value.
            OnProjectModified(this, ModificationSource.project, new object[2], false);
            OnPageChanged();
        }

        public PageInst GetRootPage() {
            // Throws ArgumentOutOfRangeException when the project has no pages.
            return pages[0];
        }

        /// <summary>
        /// Each loop pass takes a whole group starting at i and advances i by the group size.
        /// Example: pages [A, A-replica, B] give group {A, A-replica} with i going 0 to 2, then
        /// group {B} with i becoming 3, which sets end.
        /// </summary>
        public string ToXML() {
            IXNONIXHelper.logger.Log("[Project][ToXML]");
            StringBuilder stringBuilder = new StringBuilder();
            int i = 0;
            bool end = false;

            // Every emitted line is indented by this single space.
            string tab = " ";      // 1 space     

            // The status enum is written as its numeric value.
            stringBuilder.AppendLine(tab + String.Format("<status>{0}</status>", ((int) this._status).ToString()));
            IXNONIXHelper.logger.Log("[Project][ToXML] projectStatus = " + this._status);

            // <homepage> element
            stringBuilder.AppendLine(tab + "<homepage>");
            // The homepage block is constant and does not depend on any page in the list.
            stringBuilder.AppendLine(tab + "  <isdefined>1</isdefined>");
            stringBuilder.AppendLine(tab + "  <id>0</id>");
            stringBuilder.AppendLine(tab + "  <cid>0</cid>");
            stringBuilder.AppendLine(tab + "</homepage>");

            // Makes sure the extra fixed page element below is appended at most once per export.
            bool audScenarioSaved = false;
            int itemsIp = 0;
            // Counts groups whose master Cid is 0; only the first such group is written.
            int videocitofoniIsAdded = 0;

            do {
                List<PageInst> replicas = GetPageGroup(i);
                itemsIp = 0;

                // The group's first element is its master, so id, cid, pageID and linker IDs all
                // come from the master.
                int pageCid = replicas[0].GUIObj.Cid;

                // TResidence2005 has got 2 pages with cid = 0 (ereditati dal FWS)
                if (pageCid == 0) {
                    videocitofoniIsAdded++;

                    // end must be set here because continue in a do-while jumps straight to the
                    // while test without running the per-page loop that normally sets it.
                    if (videocitofoniIsAdded>1) {   // skip it
                        i += replicas.Count;
                        if (i >= pages.Count)
                            end = true;
                        continue;
                    }
                }

                stringBuilder.AppendLine(tab + "<page>");
                stringBuilder.AppendLine(tab + "  <id>" + replicas[0].GUIObj.Id + "</id>");
                stringBuilder.AppendLine(tab + "  <cid>" + pageCid + "</cid>");
                stringBuilder.AppendLine(tab + "  <pageID>" + replicas[0].SessionId + "</pageID>");

                // Each linker ID of the master yields one element; -1 becomes an empty element and
                // is not counted in itemsIp.
                foreach (int itemID in replicas[0].LinkerItemsID) {
                    if (itemID != -1) {
                        stringBuilder.AppendLine(tab + "  <lnk_itemID>" + itemID + "</lnk_itemID>");
                        itemsIp++;
                    }
                    else {
                        stringBuilder.AppendLine(tab + "  <lnk_itemID/>");
                    }
                }

                // page properties list
                stringBuilder.Append(tab + replicas[0].PropertiesListToXML(2));

                // items
                foreach (PageInst pi in replicas) {
                    // Items of every page in the group go inside the same page element; i moves
                    // one step per page, and end is set once the last list index has been
                    // consumed.
                    stringBuilder.Append(pi.ItemsToXML(3));
                    if ((i + 1) == pages.Count)
                        end = true;
                    i++;
                }

                stringBuilder.AppendLine(tab + "</page>");

                // Triggered by the first group whose master has more than one real linker ID; the
                // fixed element follows that group's closing tag.
                if ((itemsIp > 1)
                    && audScenarioSaved == false) {
                    // Add the correct "modifica_indirizzo" page just after the last master page
                    string analogPageXML =
                          "<page>" +
                          "   <id>17</id>" +
                          "   <cid>12</cid>" +
                          "   <descr>Multimedia IP</descr>" +
                          "</page>";

                    stringBuilder.AppendLine(tab + analogPageXML);
                    audScenarioSaved = true;
                }


            }
            while (end == false);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Walks backward until it reaches a page outside any group, or a group master whose Cid
        /// differs from the starting page. Example: [M1 cid 5, R1 cid 5, M2 cid 7] with current 2
        /// skips R1 and stops at M1, returning 0. It does not raise PageChanged.
        /// </summary>
        internal int GetPrevPage() {
            IXNONIXHelper.logger.Log("[GetPrevPage] current page index = {0}", _currentPageIndex);
            bool finished = false;
            // Comparing against this Cid stops a start on a replica from landing on its own
            // group's master.
            int currentMasterPageCID = pages[_currentPageIndex].Cid;
            // si cicla finchè non si  trova una master page (cioè quelle presenti nelle tabelle PRG)
            do {
                // On the -1 path the index is left where the walk reached, which is 0, not where
                // it started.
                if (_currentPageIndex - 1 < 0) {
                    IXNONIXHelper.logger.Log("[GetPrevPage] first page - return");
                    return -1;
                }
                else {
                    _currentPageIndex--;
                    if (pages[_currentPageIndex].IsInPageGroup == false)
                        finished = true;
                    else {
                        if ((pages[_currentPageIndex].IsMasterPage() == true) && (pages[_currentPageIndex].Cid != currentMasterPageCID))
                            finished = true;
                    }
                }
            } while (finished == false);

            IXNONIXHelper.logger.Log("[GetPrevPage] new page index = {0}", _currentPageIndex);
            return _currentPageIndex;
        }

        /// <summary>
        /// Walks forward to the next page outside a group or to the next group master. Example:
        /// [M1, R1, M2] with current 0 skips R1 and returns 2; from 2 it returns -1 and restores
        /// the start index. It does not raise PageChanged.
        /// </summary>
        internal int GetNextPage() {
            IXNONIXHelper.logger.Log("[GetNextPage] current page index = {0}", _currentPageIndex);
            int startPageIndex = _currentPageIndex;
            bool finished = false;
            // si cicla finchè non si  trova una master page (cioè quelle presenti nelle tabelle PRG)
            do {
                if (_currentPageIndex + 1 >= pages.Count) {
                    IXNONIXHelper.logger.Log("[GetNextPage] last page - return");
                    _currentPageIndex = startPageIndex;
                    return -1;
                }
                else {
                    _currentPageIndex++;
                    if (pages[_currentPageIndex].IsInPageGroup == false)
                        finished = true;
                    else {
                        // is in pageGroup
                        if (pages[_currentPageIndex].IsMasterPage() == true)
                            finished = true;
                    }
                }
            } while (finished == false);

            IXNONIXHelper.logger.Log("[GetNextPage] new page index = {0}", _currentPageIndex);
            return _currentPageIndex;
        }

        /// <summary>
        /// Reports the same answer as GetNextPage without moving the current index.
        /// </summary>
        internal bool HasNextPage() {
            return HasNextPage(_currentPageIndex);
        }

        internal bool HasNextPage(int inPageIndex) {
            int i = inPageIndex;
            bool finished = false;
            // si cicla finchè non si  trova una master page (cioè quelle presenti nelle tabelle PRG)
            do {
                if (i + 1 >= pages.Count)
                    return false;
                else {
                    i++;
                    // A replica is skipped here by ReplicaId being nonzero rather than by
                    // IsMasterPage.
                    if (pages[i].IsInPageGroup == false)
                        finished = true;
                    else {
                        // is in pageGroup
                        if (pages[i].ReplicaId == 0)
                            finished = true;
                    }
                }
            } while (finished == false);

            return true;
        }

        /// <summary>
        /// Looks the page up by SessionId; if no page matches, the index and events are left
        /// unchanged.
        /// </summary>
        internal void UpdateCurrentIndex(PageInst pageInst) {
            int index = 0;

            foreach (PageInst p in pages) {
                if (p.SessionId == pageInst.SessionId) {
                    IXNONIXHelper.logger.Log("[UpdateCurrentIndex] p1='{0}' = p2='{1}'", p.ToString(), pageInst.ToString());
                    _currentPageIndex = index;
                    OnPageChanged();
                    return;
                }
                index++;
            }
        }

        internal PageInst GetCurrentPage() {
            return pages[_currentPageIndex];
        }

        internal List<PageInst> GetPageGroupFromCurrentPage() {
            return GetPageGroup(_currentPageIndex);
        }

        internal List<PageInst> GetPageGroupFromPage(PageInst page) {
            return GetPageGroup(page);
        }

        /// <summary>
        /// Builds the group from the replica links, not from list positions. Example: for a page
        /// with ReplicaId 2, PrevReplica is followed twice to the page with ReplicaId 0, then
        /// NextReplica collects master, replica 1, replica 2 and any later links.
        /// </summary>
        private List<PageInst> GetGroup(PageInst p) {
            PageInst masterPage = p;
            int replicaId = p.ReplicaId;
            if (replicaId > 0) {
                do {
                    masterPage = masterPage.PrevReplica;
                } while (masterPage.ReplicaId > 0);
            }
            // Ora masterPage dovrebbe puntare alla master page che può anche avere zero repliche
            List<PageInst> replicaPages = new List<PageInst>();
            // Primo elemento
            replicaPages.Add(masterPage);
            // A master with no replicas yields a one-element list, so the result is never empty.
            while (masterPage.NextReplica != null) {
                masterPage = masterPage.NextReplica;
                replicaPages.Add(masterPage);
            }

            return replicaPages;
        }

        // restituisce tutte le pagine che hanno lo stesso cid ( a parte poche eccezioni, corrisponderebbe al gruppo delle pagine che il FWS riconosce 
        // come multipagina )
        internal List<PageInst> GetPageGroup(int pageIndex) {
            // An index past the end returns null, while a negative index throws from the list
            // indexer.
            if (pageIndex >= pages.Count)
                return null;
            PageInst p = pages[pageIndex];
            List<PageInst> replicaPages = GetGroup(p);

            return replicaPages;
        }


        internal List<PageInst> GetPageGroup(PageInst pageInst) {
            PageInst p = pageInst;
            List<PageInst> replicaPages = GetGroup(p);
            return replicaPages;
        }
        /// <summary>
        /// When no page has this sessionID, Find returns null and GetGroup throws while reading its
        /// ReplicaId.
        /// </summary>
        internal List<PageInst> GetPageGroupFromSessionID(int sessionID) {
            PageInst pInst = null;
            pInst = pages.Find(delegate(PageInst page) {
                return page.SessionId == sessionID;
            });
            List<PageInst> replicaPages = GetGroup(pInst);
            return replicaPages;
        }

        /// <summary>
        /// On add, the projected count is current group total plus one, checked against the maximum
        /// only; on remove, total minus one is checked against the minimum only. Example: maximum 8
        /// with 8 items already in the group makes an add give 9 and throw TooManyItems.
        /// </summary>
        internal void CheckItemValidity(Item itemObj, bool onRemove) {
            Page p = GetCurrentPage().GUIObj as Page;
            // onRemove significa che la verifica viene effettuata per la rimozione di un elemento
            if (!onRemove && !p.IsAdmissible(itemObj.Cid)) {
                // l'elemento non è ammissibile nella pagina
                throw new BTException((int)BTExceptionCode.ObjNotAdmissibleInPage, String.Empty);
            }
            // Counts span every page of the current group, so limits apply to the group as a whole
            // rather than to one page.
            List<PageInst> replicaPages = GetPageGroupFromCurrentPage();
            int itemsNumberInReplicaPages = 0;
            foreach (PageInst pInst in replicaPages) {
                itemsNumberInReplicaPages += pInst.GetItemsCount();
            }
            if (!onRemove)
                itemsNumberInReplicaPages++;
            else
                itemsNumberInReplicaPages--;
            int minItems = p.MinItemsAllowed;
            int maxItems = p.MaxItemsAllowed;
            // verifica che il numero di elementi per pagina sia compatibile con la sua
            // configurazione
            if (itemsNumberInReplicaPages < minItems && onRemove == true) {
                // too few items exception;
                throw new BTException((int)BTExceptionCode.TooFewItems, new string[] { minItems.ToString() });
            }
            if (itemsNumberInReplicaPages > maxItems && onRemove == false) {
                // too many items exception;
                throw new BTException((int)BTExceptionCode.TooManyItems, new string[] { maxItems.ToString() });
            }
            // verifica che il numero di elementi per gruppo di pagine sia compatibile con la sua configurazione
            itemsNumberInReplicaPages = 0;
            // The second pass repeats the same plus or minus one projection, counting only items
            // with the same Cid as itemObj.
            foreach (PageInst pInst in replicaPages) {
                itemsNumberInReplicaPages += pInst.GetItemsCount(itemObj.Cid);
            }
            if (!onRemove)
                itemsNumberInReplicaPages++;
            else
                itemsNumberInReplicaPages--;
            // Occurrence limits are read per item Cid from the current page's own Page definition.
            int minOccurrences = p.GetMinOccurrences(itemObj.Cid);
            int maxOccurrences = p.GetMaxOccurrences(itemObj.Cid);
            if (itemsNumberInReplicaPages < minOccurrences && onRemove == true) {
                // too few items of type itemObj.Cid exception;
                throw new BTException((int)BTExceptionCode.TooFewItemOccurrences, new string[] { minOccurrences.ToString() });
            }
            if (itemsNumberInReplicaPages > maxOccurrences && onRemove == false) {
                // too many items of type itemObj.Cid exception;
                throw new BTException((int)BTExceptionCode.TooManyItemOccurrences, new string[] { maxOccurrences.ToString() });
            }
        }

        internal void CheckPageValidity(PageAction action) {
            CheckPageValidity(this.GetCurrentPage(), action);
        }

        public void CheckPageValidity(PageInst pageInst, PageAction action) {
            try {
                switch (action) {
                    case PageAction.Replica:
                        // A group already holding MaxItemsAllowed items cannot grow; the error
                        // code depends on the project's PageCount, not on the group size.
                        if (GetTotalNumberOfItemsForPageGroup() == (pageInst.GUIObj as Page).MaxItemsAllowed) {
                            if (this.PageCount > 1) {
                                // too many items on master page exception;
                                throw new BTException((int)BTExceptionCode.TooManyItemsOnMasterPage, new string[] { (pageInst.GUIObj as Page).MaxItemsAllowed.ToString() });
                            }
                            else {
                                // too many items on page exception
                                throw new BTException((int)BTExceptionCode.TooManyItemsOnPage, new string[] { (pageInst.GUIObj as Page).MaxItemsAllowed.ToString() });
                            }
                        }
                        else {
                            // A page outside a group must itself be full before replicating, while
                            // a page in a group needs its group's last page to be full.
                            if (!pageInst.IsInPageGroup) {// is first page
                                if (!pageInst.IsFull()) {
                                    // page not full exception;
                                    throw new BTException((int)BTExceptionCode.PageNotFull, String.Empty);
                                }
                            }
                            else {// is replica page
                                if (!pageInst.GetLastPageOfGroup().IsFull()) {
                                    // last page of group not full exception;
                                    throw new BTException(16, String.Empty);
                                }
                            }
                        }
                        // A MaxItemsAllowed of 0 marks a page that cannot be replicated.
                        if ((pageInst.GUIObj as Page).MaxItemsAllowed == 0) {
                            // not replicable page exception;
                            throw new BTException((int)BTExceptionCode.NotReplicablePage, String.Empty);
                        }

                        break;

                    case PageAction.Navigation:
                        // se la pagina è di tipo sequenziale controlla che tutti i suoi items siano contigui
                        if ((pageInst.GUIObj as Page).Mode == Page.InsertMode.sequential) {
                            // Contiguity is checked only for sequential insert mode; the
                            // item-count check below runs for every mode.
                            if (!AreItemsContiguous(pageInst)) {
                                // not contiguous items exception;
                                throw new BTException((int)BTExceptionCode.ItemsNotContiguous, String.Empty);
                            }
                        }
                        // verifica il numero corretto di items
                        CheckItemsNumber(pageInst);
                        break;

                    case PageAction.Delete:
                        {
                            // A home page with no previous replica cannot be deleted, and neither
                            // can any master page.
                            if (pageInst.IsHomePage() == true && pageInst.PrevReplica == null) {
                                throw new BTException((int)BTExceptionCode.DeleteHomePage, String.Empty);
                            }
                            if (pageInst.IsMasterPage() == true) {
                                throw new BTException((int)BTExceptionCode.DeleteMultiPage, String.Empty);
                            }
                            break;
                        }
                }
            }
            catch (Exception e) {
                // Logs and rethrows with throw, which keeps the original exception and stack trace
                // for the caller.
                IXNONIXHelper.logger.LogException("[Project][CheckPageValidity]", e);
                throw;
            }
        }

        /// <summary>
        /// Sums items across the current page's group, not the group of the pageInst passed to
        /// CheckPageValidity.
        /// </summary>
        private int GetTotalNumberOfItemsForPageGroup() {
            List<PageInst> replicaPages = GetPageGroupFromCurrentPage();
            int totalNumberOfItemsForPageGroup = 0;
            foreach (PageInst pInst in replicaPages) {
                totalNumberOfItemsForPageGroup += pInst.GetItemsCount();
            }
            return totalNumberOfItemsForPageGroup;
        }

        private bool AreItemsContiguous() {
            List<PageInst> replicaPages = GetPageGroupFromCurrentPage();
            int replicaPagesCount = replicaPages.Count;
            int i = 0;
            foreach (PageInst page in replicaPages) {
                if ((i < (replicaPagesCount - 1)) && !page.IsFull()) {
                    return false;
                }
                if (!page.AreItemsContiguous()) {
                    return false;
                }
                i++;
            }
            return true;
        }

        /// <summary>
        /// Every page except the group's last must be full, and each page's own items must be
        /// contiguous. Example: a group of three whose middle page is not full returns false.
        /// </summary>
        private bool AreItemsContiguous(PageInst page) {
            List<PageInst> replicaPages = GetPageGroup(page);
            int replicaPagesCount = replicaPages.Count;
            int i = 0;
            foreach (PageInst pageInst in replicaPages) {
                if ((i < (replicaPagesCount - 1)) && !pageInst.IsFull()) {
                    return false;
                }
                if (!pageInst.AreItemsContiguous()) {
                    return false;
                }
                i++;
            }
            return true;
        }

        private void CheckItemsNumber() {
            List<PageInst> replicaPages = GetPageGroupFromCurrentPage();
            int replicaPagesCount = replicaPages.Count;
            int totalNumberOfItemsForPageGroup = 0;
            PageInst masterPage = replicaPages[0];
            foreach (PageInst pInst in replicaPages) {
                totalNumberOfItemsForPageGroup += pInst.GetItemsCount();
            }
            if (masterPage.GetItemsCount() > (masterPage.GUIObj as Page).MaxItemsAllowed) {
                if (replicaPagesCount > 1) {
                    // too many items on master page exception;
                    throw new BTException((int)BTExceptionCode.TooManyItemsOnMasterPage, new String[] { (masterPage.GUIObj as Page).MaxItemsAllowed.ToString() });
                }
                else {
                    // too many items on page exception
                    throw new BTException((int)BTExceptionCode.TooManyItemsOnPage, new String[] { (masterPage.GUIObj as Page).MaxItemsAllowed.ToString() });
                }
            }
            if (masterPage.GetItemsCount() < (masterPage.GUIObj as Page).MinItemsAllowed) {
                if (replicaPagesCount > 1) {
                    // missing items on master page exception;
                    throw new BTException((int)BTExceptionCode.MissingItemsOnMasterPage, new String[] { (masterPage.GUIObj as Page).MinItemsAllowed.ToString() });
                }
                else {
                    // missing items on page exception;
                    throw new BTException((int)BTExceptionCode.MissingItemsOnPage, new String[] { (masterPage.GUIObj as Page).MinItemsAllowed.ToString() });
                }
            }
        }

        /// <summary>
        /// Only the master's own item count is compared with its minimum and maximum; the code
        /// differs by whether the group has replicas.
        /// </summary>
        private void CheckItemsNumber(PageInst page) {
            List<PageInst> replicaPages = GetPageGroup(page);
            int replicaPagesCount = replicaPages.Count;
            int totalNumberOfItemsForPageGroup = 0;
            PageInst masterPage = replicaPages[0];
            foreach (PageInst pInst in replicaPages) {
                totalNumberOfItemsForPageGroup += pInst.GetItemsCount();
            }
            if (masterPage.GetItemsCount() > (masterPage.GUIObj as Page).MaxItemsAllowed) {
                if (replicaPagesCount > 1) {
                    // too many items on master page exception;
                    throw new BTException((int)BTExceptionCode.TooManyItemsOnMasterPage, new String[] { (masterPage.GUIObj as Page).MaxItemsAllowed.ToString() });
                }
                else {
                    // too many items on page exception
                    throw new BTException((int)BTExceptionCode.TooManyItemsOnPage, new String[] { (masterPage.GUIObj as Page).MaxItemsAllowed.ToString() });
                }
            }
            if (masterPage.GetItemsCount() < (masterPage.GUIObj as Page).MinItemsAllowed) {
                if (replicaPagesCount > 1) {
                    // missing items on master page exception;
                    throw new BTException((int)BTExceptionCode.MissingItemsOnMasterPage, new String[] { (masterPage.GUIObj as Page).MinItemsAllowed.ToString() });
                }
                else {
                    // missing items on page exception;
                    throw new BTException((int)BTExceptionCode.MissingItemsOnPage, new String[] { (masterPage.GUIObj as Page).MinItemsAllowed.ToString() });
                }
            }
        }

        /* Ritorna tutte le pagine collegate alla current page ( passate come parametro ) eseguendo i link su tutti gli item presenti
         * nelle pagine collegate (in maniera ricorsiva)
         * */
        internal List<PageInst> GetLinkedPagesFromPage(PageInst p, bool includeCurrent, ref List<ItemInst> linkerItems) {
            // linkerItems is shared by reference through the recursion, so it accumulates every
            // Link item met along all branches.
            List<PageInst> pageGroup = new List<PageInst>();
            if (includeCurrent) {
                // add current page p
                pageGroup.Add(p);
            }
            // Only items whose GUIObj is a Link are followed; other items are ignored.
            List<ItemInst> items = p.GetItemsList();
            foreach (ItemInst link in items) {
                if (link.GUIObj is Link) {
                    linkerItems.Add(link);
                    GetLinkedPagesFromLink(link.LinkedPageID, ref pageGroup, ref linkerItems);
                }
            }
            return pageGroup;
        }

        /* ritorna l'indice dell'ultima pagina che conterrà un certo link il link viene passato passato come oggetto (perchè
         * ci serve il suo ID), e ritorna la pagina che deve contenerlo come sessionID
         * */
        internal int GetLastChildPageIndex(ItemInst projectItem) {
            // GetPageGroupFromSessionID always returns at least the master, so pageGroup is never
            // empty and its last entry is the final page collected depth-first.
            List<PageInst> pageGroup = new List<PageInst>();
            List<ItemInst> linkerItems = new List<ItemInst>();
            GetLinkedPagesFromLink(projectItem.LinkedPageID, ref pageGroup, ref linkerItems);
            int itemsCount = pageGroup.Count;
            PageInst p = pageGroup[pageGroup.Count - 1];
            int index = GetPageIndex(p);
            return index;
        }
        internal int GetFirstChildPageIndex(ItemInst projectItem) {
            List<PageInst> pageGroup = new List<PageInst>();
            List<ItemInst> linkerItems = new List<ItemInst>();
            GetLinkedPagesFromLink(projectItem.LinkedPageID, ref pageGroup, ref linkerItems);
            PageInst p = pageGroup[0];
            int index = GetPageIndex(p);
            return index;
        }

        // Serve a discriminare tute le pagine/item della pagina corrente
        private int GetPageIndex(PageInst p) {
            // Matches by SessionId and returns -1 when no page matches.
            int tIndex = -1;
            foreach (PageInst tP in pages) {
                tIndex++;
                if (tP.SessionId == p.SessionId) {
                    //found PageInst
                    return tIndex;
                }
            }
            // not found
            return -1;
        }
        /// <summary>
        /// Returns the first page with this SessionId, or null when none matches.
        /// </summary>
        internal PageInst GetPageFromSessionID(int sessionID) {
            return pages.Find(delegate(PageInst p) {
                return p.SessionId == sessionID;
            });
        }

        /// <summary>
        /// Returns the first page in list order with this Cid, or null when none matches.
        /// </summary>
        internal PageInst GetPageFromCID(short cid) {
            return pages.Find(delegate(PageInst p) { return p.Cid == cid; });
        }
        /* ritorna tutte le pagine collegate alla pagina che ha come sessionID uguale a quello passato come parametro ( le ritorna anche se
         * alcune potranno avere l'indice a -1 ) */
        internal void GetLinkedPagesFromLink(int linkedPageID, ref List<PageInst> pageGroup, ref List<ItemInst> linkerItems) {
            // Depth-first: each page of the linked group is added, then pages reached through its
            // Link items, then through its hidden link, before the next replica. Example: master M
            // with a link to group {C} and replica R gives M, C, R.
            List<PageInst> replicas = GetPageGroupFromSessionID(linkedPageID);
            foreach (PageInst p in replicas) {
                pageGroup.Add(p);
                foreach (ItemInst it in p.GetItemsList()) {
                    if (it.GUIObj is Link) {
                        linkerItems.Add(it);
                        GetLinkedPagesFromLink(it.LinkedPageID, ref pageGroup, ref linkerItems);
                    }
                }
                // A hidden link is followed like a Link item but adds nothing to linkerItems.
                if (p.PageLinksAnotherPageByAnHiddenLink) {
                    GetLinkedPagesFromLink(p.HiddenLink_LinkedPageID, ref pageGroup, ref linkerItems);
                }
            }
        }

        /// <summary>
        /// First tries links: starting from the given item's link index, or the page's last link,
        /// it looks for a linked page with at most one linker ID and returns the last index
        /// reachable from that link. Otherwise it falls back to the group layout of currentPage.
        /// </summary>
        internal int GetMaxIndexOfLinkedPages(ItemInst currentItem, PageInst currentPage) {
            int maxIndex = 0;
            int currentPageIndex = GetPageIndex(currentPage);

            // some pages can have more that one pageLink, in which case we look for the
            // maximum index of linked pages 
            int linkIndex = -1;
            // A null item means the search starts from the last link on the page.
            if (currentItem != null) {
                linkIndex = currentPage.GetLinkIndexInPage(currentItem);
            }
            else {
                linkIndex = currentPage.GetLastLinkIndexInPage();
            }
            if (linkIndex > -1) {
                bool finished = false;
                ItemInst pageLinkItem = null;
                int i = linkIndex;
                do {
                    // Each pass asks the page for a link relative to i, then inspects the page
                    // that link targets.
                    pageLinkItem = currentPage.GetLinkStartingFromIndex(i + 1, PageInst.IndexOperator.lt);
                    PageInst linkedPage = GetPageFromSessionID(pageLinkItem.LinkedPageID);
                    // A linked page referenced by at most one linker stops the search; otherwise i
                    // is decremented and the loop tries again.
                    if (linkedPage.LinkerItemsID.Count <= 1) {
                        finished = true;
                    }
                    else {
                        i--;
                    }
                } while (finished == false && i > 0);
                // A result from the link search is returned only when the search finished with i
                // still non-negative.
                if (i >= 0) {
                    if (finished == true) {
                        // found a replica page - that is the last page of the group
                        maxIndex = GetLastChildPageIndex(pageLinkItem);
                        return maxIndex;
                    }
                }
            }

            // A page with no replicas is its own last index.
            List<PageInst> replicaPages = GetPageGroup(currentPage);
            if (replicaPages.Count == 1) {
                maxIndex = currentPageIndex;
                return maxIndex;
            }
            else {
                if (currentPage.ReplicaId == 0) {
                    // For a master, the group's last page sits right after it. Example: master at
                    // index 4 with 3 pages in the group returns 6.
                    return (currentPageIndex + replicaPages.Count - 1);
                }

                // 2d attempt: a replica page has no link ( discendants )
                for (int i = (replicaPages.Count - 2); i >= 0; i--) {
                    // For a replica, earlier group pages are scanned from the second-to-last
                    // backward; the first one with a link decides the result through that link's
                    // last child page.
                    ItemInst pageLink = replicaPages[i].GetLastLinkInPage();
                    if (pageLink != null) {
                        maxIndex = GetLastChildPageIndex(pageLink);
                        return maxIndex;
                    }
                }
                // When no earlier page in the group has a link, the page right after the current
                // one is returned.
                maxIndex = currentPageIndex + 1;
                return maxIndex;
            }
        }
        internal int GetMaxIndexOfLinkedPages(ItemInst currentItem) {
            return GetMaxIndexOfLinkedPages(currentItem, GetCurrentPage());
        }

        /// <summary>
        /// Resolves the first page with this Cid to its list index and returns it;
        /// _currentPageIndex is not set, so the PageChanged raised here still reports the previous
        /// current page.
        /// </summary>
        internal int GetPage(short pageCid) {
            int requestedPage = GetPageIndex(GetPageFromCID(pageCid));
            bool finished = false;
            IXNONIXHelper.logger.Log("[GetPage] requested page index = {0}", requestedPage);
            // si cicla finchè non si  trova una master page (cioè quelle presenti nelle tabelle PRG)
            do {
                if (requestedPage >= pages.Count) {
                    IXNONIXHelper.logger.Log("[GetPage] last page - return");
                    return -1;
                }
                else {
                    if (pages[requestedPage].IsInPageGroup == false)
                        finished = true;
                    else {
                        // is in pageGroup
                        if (pages[requestedPage].IsMasterPage() == true)
                            finished = true;
                    }
                }
            } while (finished == false);
            OnPageChanged();
            IXNONIXHelper.logger.Log("[GetPage] new page index = {0}", requestedPage);
            return requestedPage;
        }

        internal bool CurrentIsFirstPage() {
            return (_currentPageIndex == 0);
        }

        internal int GetLastPageIndex() {
            return pages.Count - 1;
        }

        /// <summary>
        /// Raises ProjectModified only when at least one handler is attached.
        /// </summary>
        private void OnProjectModified(object sender, ModificationSource sourceType, Object args, bool  mustCheckPrjValidity) {
            if (ProjectModified != null)
                ProjectModified(sender, sourceType, args, mustCheckPrjValidity);
        }

        /// <summary>
        /// The master-page data is computed only when a handler is attached, since it walks the
        /// whole list.
        /// </summary>
        private void OnPageChanged() {
            if (PageChanged != null) {
                int curMasterpageIndex;
                int nrOfMasterPages;

                GetCurrentMasterPageData(out curMasterpageIndex, out nrOfMasterPages);
                PageChanged(this, curMasterpageIndex, nrOfMasterPages);
            }
        }

        /// <summary>
        /// Counts master pages while scanning; when the current page is met, the running count
        /// becomes its position. Example: [M1, R1, M2, R2] with current 3 gives position 2 of 2.
        /// With no master before the current page, the position is 0.
        /// </summary>
        private void GetCurrentMasterPageData(out int curMasterpageIndex, out int nrOfMasterPages) {
            curMasterpageIndex = 0;
            nrOfMasterPages = 0;
            bool found = false;

            foreach (PageInst p in pages) {
                if (p.IsMasterPage())
                    nrOfMasterPages++;
                // found keeps the first matching position if several pages share the SessionId.
                if (pages[_currentPageIndex].SessionId == p.SessionId && !found) {
                    found = true;
                    curMasterpageIndex = nrOfMasterPages;
                }

            }
        }

        internal void GetPagesInfo() {
            OnPageChanged();
        }

        /// <summary>
        /// Only properties needing text validation are tested, and only when custom regular
        /// expressions are configured. Each failing property is flagged as a warning with a
        /// localized message and added to the result; passing properties are left unchanged.
        /// </summary>
        internal ProjectValidity GetProjectValidity() {
            ProjectValidity projectValidity = new ProjectValidity();

            foreach (PageInst p in pages) {
                // Check properties
                foreach (Property pr  in p.Properties.Properties) {
                    if (pr.RequiresTextValidation()
                        && IXNONIXHelper.CustomRegExps != null
                        && IXNONIXHelper.CustomRegExps.Count > 0) {
                        string invalidChar = string.Empty;

                        // invalidChar receives the offending character, which is placed in the
                        // warning text.
                        if (BTUtil.DoRegExpValidation(pr.PValue1, IXNONIXHelper.CustomRegExps, out invalidChar) == false) {
                            string warning = calravia.ixnonix.Utility.GenericUtility.RM.GetString("err.foundInvalidChars.page", new string[] { p.Descr, pr.GUIAttribute.LblTxt, invalidChar });
                            pr.ItemValidityInfo = warning;
                            pr.ItemValidity = Property.Validity.warning;
                            projectValidity.AddWarning(pr);
                        }
                    }
                }
                // Check item
                foreach (ItemInst i in p.GetItemsList()) {
                    foreach (Property pr in i.Properties.Properties) {
                        if ((pr.RequiresTextValidation()
                        && IXNONIXHelper.CustomRegExps != null
                        && IXNONIXHelper.CustomRegExps.Count > 0)) {
                            string invalidChar = string.Empty;

                            if (BTUtil.DoRegExpValidation(pr.PValue1, IXNONIXHelper.CustomRegExps, out invalidChar) == false) {
                                string warning = calravia.ixnonix.Utility.GenericUtility.RM.GetString("err.foundInvalidChars.item", new string[] { p.Descr, i.Descr, pr.GUIAttribute.LblTxt, invalidChar });
                                pr.ItemValidityInfo = warning;
                                pr.ItemValidity = Property.Validity.warning;
                                projectValidity.AddWarning(pr);
                            }
                        }
                    }

                }
            }

            return projectValidity;
        }

    }
}
