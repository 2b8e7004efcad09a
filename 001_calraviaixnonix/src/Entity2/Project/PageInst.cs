using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using calravia.ixnonix.DataStructure;
using CalraVia.Core.Exceptions;
using calravia.ixnonix.Utility;
using CalraVia.Core;

namespace calravia.ixnonix.Entity2.Project
{
    /// <summary>
    /// Wrapper di un concetto PdF nella dimensione di progetto.
    /// </summary>
    public class PageInst : GUIObjectInst
    {

        private List<int> _linkerItemsID = new List<int>();
        public List<int> LinkerItemsID
        {
            get { return _linkerItemsID; }
        }

        public void AddLinkerItemID(int id) { _linkerItemsID.Add(id); }
        public void RemoveLinkerItemID(int id) { _linkerItemsID.Remove(id); }

        private int _hiddenLink_LinkedPageID = -1;
        public int HiddenLink_LinkedPageID
        {
            get { return _hiddenLink_LinkedPageID; }
            set { _hiddenLink_LinkedPageID = value; }
        }

        private int _hiddenLink_LinkerPageID = -1;
        public int HiddenLink_LinkerPageID
        {
            get { return _hiddenLink_LinkerPageID; }
            set { _hiddenLink_LinkerPageID = value; }
        }

        public bool PageIsLinkedByAnHiddenLink
        {
            get
            {
                bool result=false;
                // -1 means no hidden link. Any other value is the id of the page that reaches this
                // page through a hidden link.
                result = (_hiddenLink_LinkerPageID != -1);
                return result;
            }
        }

        public bool PageLinksAnotherPageByAnHiddenLink
        {
            get
            {
                bool result = false;
                // -1 means this page has no hidden link to another page.
                result = (_hiddenLink_LinkedPageID != -1);
                return result;
            }
        }



        public bool IsInPageGroup
        {
            get
            {
                bool result=false;
                // A page belongs to a replica group whenever it has either neighbor. A lone master
                // with no replicas is not in a group.
                if ((NextReplica != null) || (PrevReplica != null))
                {
                    result = true;
                }
                return result;
            }
        }



        #region page cloning

        private PageInst _prevReplica;
        /// <summary>
        /// Observer, puntatore ad una pagina replica, clone della pagina originale.
        /// Il pattern e' praticamente doubly linked list, ad ogni nodo si assegna
        /// un puntatore a "prev" e a "next"
        /// </summary>
        public PageInst PrevReplica
        {
            get { return _prevReplica; }
            set { _prevReplica = value; }
        }

        private PageInst _nextReplica;
        /// <summary>
        /// Observer, puntatore ad una pagina replica, clone della pagina originale.
        /// </summary>
        public PageInst NextReplica
        {
            get { return _nextReplica; }
            set { _nextReplica = value;}
        }


        private int _replicaId;
        /// <summary>
        /// Identificativo di replica, il valore defoult e' zero, 
        /// se la pagina viene replicata allora per queste varra
        /// 1, 2, etc
        /// </summary>
        public int ReplicaId
        {
            get { return _replicaId; }
            set { _replicaId = value; }
        }


        private int _pageFather;
        /// <summary>
        /// Memorizza il valore di sessionId di una pagina, se
        /// la pagina corrente e' una clone, allora 
        /// </summary>
        public int FatherPage
        {
            get { return _pageFather; }
            set { _pageFather = value; }
        }

        public override string ToString()
        {
            if (!IsInPageGroup)
            {
                return Descr;
            }
            // Group members are shown with a 1-based suffix, so the master (ReplicaId 0) appears
            // as "Descr-1" and the first replica as "Descr-2".
            return String.Format("{0}-{1}",
                Descr,
                ReplicaId + 1);
        }

        #endregion

        internal enum IndexOperator
        {
            lt=0,
            eq=1
        }

        #region costruttori

        /// <summary>
        /// Costruttore invocato in fase di lettura del file di progetto
        /// </summary>
        /// <param name="page">entita' di tipo pagina</param>
        /// <param name="getNewId">true=ottieni un id di sessione univoco</param>
        public PageInst(Page page, bool getNewId)
        {
            if (getNewId)
            {
                // When getNewId is false, sessionId is not assigned here, so the caller must set
                // it.
                sessionId = TicketManager.GetNewID();
            }

            this.guiObj = page;


            //Inizializziamo struttura della pgrid
            projectGridItems = GetStructureFromPageGrid(page.PGrid);

            this.Id = page.Id;
            this.Cid = page.Cid;

            this.CreatePropertiesList(page);
        }

        /// <summary>
        /// Costruttore invocato da qualsiasi parte dell'applicazione in cui vogliamo istanziare una page project
        /// </summary>
        /// <param name="page">riferimento a pagina da clonare</param>
        /// <param name="id">identificativo di sessione da assegnare alla pagina</param>
        public PageInst(Page page,int id)
        {
            this.SessionId  = id;
            this.guiObj = page;

            projectGridItems = GetStructureFromPageGrid(page.PGrid);

            this.Id = page.Id;
            this.Cid = page.Cid;
            this.CreatePropertiesList(page);
        }

        #endregion

        #region Grid e manipolazione items

        /// <summary>
        /// Contiene gli item associati alla page
        /// NOTA: A questa struttura vengono inseriti items esclusivamente tramite APPEND
        /// </summary>
        private Structure<ItemInst> projectGridItems;

        public Structure<ItemInst> ProjectGridItems
        {
            get { return projectGridItems; }
            set { projectGridItems = value; }
        }

        /// <summary>
        /// Aggiunge un item alla posizione corretta all'interno della struttura della pagina
        /// </summary>
        internal ItemInst AppendItem(ItemInst itemInst)
        {
            int row = 0;
            int col=0;

            ItemInst _itemOld;

            foreach (SRow<ItemInst> r in projectGridItems.Rows)
            {
                col = 0;
                foreach (SCol<ItemInst> cl in r.Cols)
                { 
                    //Controlla che la pagina sia:
                    // item estensione 1 x 1
                    if ((cl.Element is NullGUIObjectInst) && 
                        ((itemInst.GUIObj as Item).Width == cl.Width) &&
                        (itemInst.GUIObj as Item).Heigth==r.Height)
                    {
                        IXNONIXHelper.logger.Log("[PageInst][AppendItem] aggiunto item in posizione x={0}, y={1}", col, row);
                        _itemOld = projectGridItems[row][col].Element;
                        projectGridItems[row][col].Element = itemInst;
                        itemInst.Row = row;
                        itemInst.Col = col;
                        itemInst.ParentPage = this;
                        prop_ProjectModified(this,
                                    ModificationSource.page,
                                    new Object[] { _itemOld, itemInst },
                                    true);
                        return itemInst;
                    }
                    col++;
                }
                row++;
            }
            // A null return means no empty slot matched the item's size, for example when the page
            // is full or every free slot has a different width or height.
            return null;        //anomalia
        }



        /// <summary>
        /// Aggiunge un item in una posizione specificata forzatamente
        /// </summary>
        /// <param name="itemInst"></param>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        internal ItemInst AppendItem(ItemInst itemInst,int rowIndex,int colIndex)
        {
            ItemInst _itemOld;

            try
            {
                
                // Any failure while indexing the grid, such as a row or column out of range, is
                // turned into BTException 9001. Unlike the size-matching overload, this one does
                // not check that the target slot is empty, so an item already there is
                // overwritten. It also does not set ParentPage.
                _itemOld = projectGridItems[rowIndex][colIndex].Element;
                projectGridItems[rowIndex][colIndex].Element = itemInst;
                itemInst.Row = rowIndex;
                itemInst.Col = colIndex;

                prop_ProjectModified(this,
                                     ModificationSource.page,
                                     new Object[] { _itemOld, itemInst },
                                     true);
            

                return itemInst;

            }
            catch (Exception)
            {
                throw new BTException(9001, string.Empty);
            }


        }

        /// <summary>
        /// Overload di remove item da structure, ha in piu' un osservatore se abilitato
        /// </summary>
        internal void RemoveItem(int rowIndex, int colIndex)
        {
            ItemInst _itemOld, _itemNew;

            try
            {
                // The slot is never left null; it gets a fresh NullGUIObjectInst, because the
                // other grid scans test for that type and read Element members directly.
                _itemOld = projectGridItems[rowIndex][colIndex].Element;
                _itemNew = new NullGUIObjectInst();
                projectGridItems[rowIndex][colIndex].Element = _itemNew;

                prop_ProjectModified(this,
                                    ModificationSource.page,
                                    new Object[] { _itemOld, _itemNew },
                                    true);

            }
            catch (Exception)
            {
                throw new BTException(9001, string.Empty);
            }
        }

        internal void MoveItem(int sourceRow,int sourceCol,int destRow,int destCol)
        {
            ItemInst _sourceItemOld, _sourceItemNew;
            ItemInst _destItemOld, _destItemNew;

            // The order matters. The item is copied to the destination first and only then cleared
            // from the source. Clearing first would make GetItemAt return the placeholder, and
            // that placeholder would be moved instead. If source and destination are the same
            // slot, the source is not cleared.
            _sourceItemOld = GetItemAt(sourceRow, sourceCol);
            // These four values describe the move for the observer. The old destination is
            // recorded as a new placeholder rather than the element that was really there. Besides
            // this summary, the observer also receives the two notifications raised by AppendItem
            // and RemoveItem.
            _destItemOld = new NullGUIObjectInst();
            AppendItem(GetItemAt(sourceRow, sourceCol), destRow, destCol);

            _destItemNew = new NullGUIObjectInst();
            _sourceItemNew = _sourceItemOld;
            if (sourceRow != destRow || sourceCol != destCol)
                RemoveItem(sourceRow, sourceCol);

            IXNONIXHelper.logger.Log("[PageInst][MoveItem] Moved prj item from ({0},{1}) to ({2},{3})",
                                    sourceRow.ToString(), sourceCol.ToString(), destRow.ToString(), destCol.ToString());
            prop_ProjectModified(this,
                                   ModificationSource.page,
                                   new Object[] { _sourceItemOld, _destItemOld, _destItemNew, _sourceItemNew },
                                   true);
        }

        /// <summary>
        /// Recupero dall'entity pagina , la gridx (contenitori vuoti)
        /// </summary>
        /// <param name="structure"></param>
        /// <returns></returns>
        private Structure<ItemInst> GetStructureFromPageGrid(Structure<PBox> structure)
        {
            int _rowIndex = 0;
            int _colIndex = 0;
            SRow<ItemInst> srow;
            bool rowInserted = false;

            Structure<ItemInst> projStructure = new Structure<ItemInst>();
            foreach (SRow<PBox> sr in structure.Rows)
            {
                rowInserted = false;
                _colIndex = 0;
                foreach (SCol<PBox> sc in sr.Cols)
                {
                    // Only PBoxContainer boxes become slots. Rows with no container are skipped
                    // entirely, so project row and column indexes can be lower than those of the
                    // page grid. For example, if page row 0 has no containers, page row 1 becomes
                    // project row 0.
                    if (sc.Element is PBoxContainer)
                    {
                        _colIndex++;
                        // A project row is created lazily, on the first container found in a page
                        // row. This keeps _rowIndex - 1 pointing at the row that is being filled.
                        if (!rowInserted)
                        {
                            //nuovo elemento di tipo riga
                            _rowIndex++;
                            srow = new SRow<ItemInst>();
                            srow.Height = sr.Height;
                            projStructure.Rows.Add(srow);
                        }

                        //nuovo elemento di tipo colonna -> contenitore nullo
                        projStructure.Rows[_rowIndex-1].Cols.Add(new SCol<ItemInst>());
                        projStructure.Rows[_rowIndex - 1].Cols[_colIndex-1].Element = new NullGUIObjectInst();
                        projStructure.Rows[_rowIndex - 1].Cols[_colIndex- 1].Width = sc.Width;

                        rowInserted = true;
                    }
                }
            }
            return projStructure;
        }


        /// <summary>
        /// Recuperiamo gli elementi item all'interno della page con un indice a partire da zero
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        internal ItemInst GetItemAt(int rowIndex, int colIndex)
        {
            try
            {
                return projectGridItems[rowIndex][colIndex].Element;
            }
            catch (Exception)
            {
                throw new BTException(9001, string.Empty);
            }
        }

        /// <summary>
        /// Recuperiamo tutti gli elementi dentro quella struttura
        /// </summary>
        /// <param name="includeNullObjects"> true= considera anche tutti gli elementi di tipo null all'interno della struttura</param>
        /// <returns></returns>
        internal List<ItemInst> GetItemsList(bool includeNullObjects,int cid)
        {
            List<ItemInst> result = new List<ItemInst>();

            int rowIndex = -1;
            int colIndex = -1;
            foreach (SRow<ItemInst> r in projectGridItems.Rows)
            {
                rowIndex++;
                colIndex = -1;
                foreach (SCol<ItemInst> c in r.Cols)
                {
                    colIndex++;
                    // An element is skipped only when it is a placeholder and nulls were not
                    // requested. A cid of -1 means any cid. The list follows row-major order, so
                    // list positions are not grid coordinates.
                    if (!((projectGridItems[rowIndex][colIndex].Element is NullGUIObjectInst) && !includeNullObjects))
                    {
                        if (cid == -1 || projectGridItems[rowIndex][colIndex].Element.Cid == cid)
                        {
                            result.Add(projectGridItems[rowIndex][colIndex].Element);
                        }
                    }
                }
            }
            return result;
        }

        internal List<ItemInst> GetItemsList(bool includeNullObjects)
        {
            return GetItemsList(includeNullObjects, -1);
        }

        internal List<ItemInst> GetItemsList()
        {
            return GetItemsList(false, -1);
        }

        internal int GetItemsCount()
        {
            return GetItemsList(false, -1).Count;
        }

        internal int GetItemsCount(int cid)
        {
            return GetItemsList(false, cid).Count;
        }

        internal bool IsHomePage()
        {
            return (this.Cid == 0);
        }


        /// <summary>
        /// Pagina piena da mappatura
        /// </summary>
        /// <returns></returns>
        internal bool IsFull()
        {
            // A page counts as full when the number of placed non-null items equals the Containers
            // count of the page entity. This only holds if Containers matches the number of slots
            // built from the grid.
            return (this.GetItemsCount() == ((Page)GUIObj).Containers);
        }


        /// <summary>
        /// Pagina vuota da mappatura
        /// </summary>
        /// <returns></returns>
        internal bool IsEmpty()
        {
            return (this.GetItemsCount() == 0);
        }


        /// <summary>
        /// Variabile di comodo per sapere se tutti gli item sono impilati, senza interruzione, da un buco in poi..
        /// In sostanza, i bottoni non saranno mai distanziati da una pagina..ok?
        /// </summary>
        /// <returns>falso=la prossima add alla gridx non la posso fare..saltiamo la pagina e facciamo la aggiuntiva</returns>
        internal bool AreItemsContiguous()
        {
            // Returns true when every placed item comes before the first empty slot in row-major
            // order, as in items, items, empty, empty. A pattern such as item, empty, item returns
            // false.
            if (GetItemsCount() == 0)
                return true;
            //conto gli elem prima del buco
            int counter = 0;
            bool b;

            List<ItemInst> lst = GetItemsList(true);
            b = false;
            foreach (ItemInst i in lst)
            {
                if (i is NullGUIObjectInst)
                {
                    b = true;
                    break;
                }
                counter++;
            }

            if (!b)
                return true;

            // If the only empty slot is the last one, nothing can follow it, so the items are
            // contiguous.
            if ((counter + 1) == lst.Count)
                return true;

            // The scan starts at the first empty slot; any real item found after it breaks
            // contiguity.
            for (int i = counter; i < lst.Count; i++)
            {
                if (!(lst[i] is NullGUIObjectInst))
                    return false;
            }
            return true;

        }

        /// <summary>
        /// Risposta alla domanda: ?la pagina corrente e' la master?
        /// </summary>
        /// <returns></returns>
        internal bool IsMasterPage()
        {
            // Replicas are numbered from 1, so ReplicaId 0 marks the master page, even when the
            // page is not in a group.
            return (ReplicaId == 0);
        }

        /// <summary>
        /// Da grid item to grid coordinates
        /// </summary>
        /// <param name="item">item da trovare</param>
        /// <param name="row">riga</param>
        /// <param name="col">colonna</param>
        internal void GetItemGridCoordinates(ItemInst item, out int row, out int col)
        {
            int _rowIndex= -1;
            int _colIndex= -1;
            row = -1;
            col = -1;
            foreach (SRow<ItemInst> sr in projectGridItems.Rows)
            {
                _rowIndex++;
                _colIndex = -1;
                foreach (SCol<ItemInst> sc in sr.Cols)
                {
                    _colIndex++;
                    // The match is by SessionId, not by reference. When there is no match, row and
                    // col stay at -1, and callers must check for that.
                    if (sc.Element.SessionId == item.SessionId)
                    {
                        row = _rowIndex;
                        col = _colIndex;
                        return;
                    }
                }
            }
        }



        /// <summary>
        /// Attraversa le pagine replica sfruttando
        /// le reference di navigazione interne alla classe
        /// </summary>
        /// <returns>pagina finale della serie di cloni</returns>
        internal PageInst GetLastPageOfGroup()
        {
            PageInst result = this;
            if (IsInPageGroup == false)
                return this;

            // The loop follows NextReplica links to the tail. A cycle in the replica chain would
            // make it loop forever.
            while (true)
            {
                if (result.NextReplica != null)
                    result = result.NextReplica;
                else
                    break;
            }
            return result;
        }


        /// <summary>
        /// Questa funzione fornisce una stringa che rappresenta
        /// un dumping XML di tutti i componenti mappati sulla pagina, se invocata
        /// col confronto stringa posso capire se in una pagina pagina1-1, ho modificato
        /// un comando da 40 a 15..e questo impatta sulla serie pagina1-1, 1-2 e 1-3
        /// </summary>
        /// <returns>stringa xml con il dump di tutti gli item</returns>
        internal String ItemsToXML(int indent)
        {
            StringBuilder result = new StringBuilder();
            List<ItemInst> items = GetItemsList();
            foreach (ItemInst item in items)
            {
                // The square is always written. Only non-null items are exported, in row-major
                // order.
                result.Append(item.ToXML(indent, true, this.ProjectGridItems));
            }
            return result.ToString();
        }


        /// <summary>
        /// Mi fa sapere l'indice dell'ultimo elemento di tipo link in una pagina, utile alla modifica
        /// parametrica del commento di una link, in base alla linkindex corrente (MAX)
        /// </summary>
        /// <returns>MAXperindice</returns>
        internal int GetLastLinkIndexInPage()
        {
            List<ItemInst> items = GetItemsList();
            int result = -1;
            foreach (ItemInst myItem in items)
            {
                // Returns the number of links minus one, which is -1 when there are none. With
                // three links, for example, the result is 2, the zero-based index of the last
                // link.
                if (myItem.GUIObj is Link)
                {
                    result++;
                }
            }
            return result;
        }


        /// <summary>
        /// Indice della link che ha il sessionId=del parametro in ingresso
        /// </summary>
        /// <param name="addedItemRef"></param>
        /// <returns></returns>
        internal int GetLinkIndexInPage(ItemInst addedItemRef)
        {
            // This is a zero-based position among links in row-major order. If the item is not a
            // link on this page, the result is the link count minus one, the same value as
            // GetLastLinkIndexInPage.
            List<ItemInst> items = GetItemsList();
            int result = -1;
            foreach (ItemInst myItem in items)
            {
                if (myItem.GUIObj is Link)
                {
                    if (myItem.SessionId == addedItemRef.SessionId)
                    {
                        // When the first link matches, result is still -1 here, so the first link
                        // gets -1 rather than 0. Each later link gets one less than its position
                        // among links, for example 0 for the second link.
                        return result;
                    }
                    result++;
                }
            }
            return result;
        }

        /// <summary>
        /// Restituisce referenza alla link di indice piu' grande
        /// </summary>
        /// <returns></returns>
        internal ItemInst GetLastLinkInPage()
        {
            List<ItemInst> items = GetItemsList();
            // The loop walks backward from the end, so the link returned is the last one in
            // row-major order.
            for (int i = items.Count; i>0 ; i--)
            {
                if (items[i-1].GUIObj is Link)
                {
                    return items[i-1];
                }
            }
            return null;
        }


        /// <summary>
        /// Operazione di ricerca all'interno della struttura item di pagina, ogni elemento
        /// di tipo link viene validato duranete una operazione di confronto di tra indici, in base
        /// a &lt; o == . Praticamente viene recuperata la link per indice specificato senza operatore.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="indexOperator"></param>
        /// <returns></returns>
        internal ItemInst GetLinkStartingFromIndex(int index, IndexOperator indexOperator)
        {
            List<ItemInst> items = GetItemsList();
            //parte da indice massimo e va giu'
            for (int i = items.Count-1; i >= 0; i--)
                {
                    // Note that i is the position in the list of non-null items, not a link-only
                    // index. With lt, the result is the highest-positioned link below index. With
                    // eq, it is the link exactly at position index, or null if that position holds
                    // something else.
                    if (items[i].GUIObj is Link)
                    {
                        switch (indexOperator)
                        {
                            case IndexOperator.lt:
                                if (i < index)
                                    return items[i];
                                break;
                            case IndexOperator.eq:
                                if (i == index) 
                                return items[i];
                                break;
                        }

                    }
                }
        
            return null;
        }

        /// <summary>
        /// Restituisce l'item con indice piu' piccolo rispetto al parametro in ingresso
        /// </summary>
        /// <param name="addedItemRef"></param>
        /// <param name="startFrom"></param>
        /// <returns></returns>
        internal ItemInst GetPreviousItem(ItemInst addedItemRef,int startFrom)
        {
            // The same list positions apply here. startFrom must be no greater than the number of
            // items, otherwise indexing throws. The loop includes position 0, so a link in the
            // first position can be returned. addedItemRef is not used in the search.
            List<ItemInst> items = GetItemsList();
            int i = -1;
            
            i = startFrom - 1;
            for (; i >= 0; i--)
            {
                ItemInst curr = items[i];
                if (curr.GUIObj is Link)
                {
                    return curr;
                }
            }
            return null;
        }




        /// <summary>
        /// Debug mode, dumping della structure di item
        /// </summary>
        internal void PrintPage()
        {
            int rowIndex = -1;
            int colIndex = -1;
            IXNONIXHelper.logger.Log("----------------------------------------------");
            foreach (SRow<ItemInst> r in projectGridItems.Rows)
            {
                rowIndex++;
                colIndex = -1;
                foreach (SCol<ItemInst> c in r.Cols)
                {
                    colIndex++;
                    // Rows are written one after another with no line break, each cell padded to
                    // 15 characters. These cells go to the console, while the separators go to the
                    // logger.
                    Console.Write(c.Element.ToString().PadRight(15, ' '));
                }
            }
            IXNONIXHelper.logger.Log("----------------------------------------------");
        }






        #endregion 

    }
}
