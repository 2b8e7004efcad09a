using System;
using System.Collections;
using System.Threading;
using calravia.ixnonix.Entity2.Project;
using VisualHint.SmartPropertyGrid;

namespace calravia.ixnonix.managers
{
    /// <summary>
    /// Manager per i singoli item
    /// </summary>
    class PropertyGridsManager
    {
        /// <summary>
        /// Evento run event
        /// </summary>
        public event RunIXNONIXEventHandler RunIXNONIXEvent
        {
            add
            {
                lock (this)
                {
                    // Subscription changes lock on this instance so concurrent add and remove do
                    // not lose handlers.
                    am += value;
                }
            }
            remove
            {
                lock (this)
                {
                    am -= value;
                }
            }
        }
        /// <summary>
        /// PageManager unico per tutto il sistema
        /// </summary>
        private static PropertyGridsManager instance=null;

        /// <summary>
        /// Backing delegate for RunIXNONIXEvent, raised by prpItems_RunIXNONIXEvent.
        /// </summary>
        private RunIXNONIXEventHandler am;
        
        /// <summary>
        /// Property grid per le pagine, fixed
        /// </summary>
        private PropertyGrids.PagePropertyGrid _prpPage;
        /// <summary>
        /// Property grid per gli item, fixed
        /// </summary>
        private PropertyGrids.ItemPropertyGrid _prpItems;
        /// <summary>
        /// Property grid vuota
        /// </summary>
        PropertyGrids.PagePropertyGrid _emptyPrpPage;

        /// <summary>
        /// Property grid vuota
        /// </summary>
        PropertyGrids.ItemPropertyGrid _emptyPrpItems;
        /// <summary>
        /// Hashtable contenente i sessionsId di ciasun item,e le rispettive proprietà
        /// </summary>
        Hashtable grids;

      //Monitor locker
        private static readonly object objLock = new object();

        /// <summary>
        /// Accessor al create instance
        /// </summary>
        public static PropertyGridsManager Instance
        {
            get
            {
               
                // Returns null until CreateInstance runs, and again after Uninit.
                return instance;
            }
        }

        /// <summary>
        /// Crea l'unica istanza diqueste classe
        /// </summary>
        /// <param name="prpPage"></param>
        /// <param name="prpItems"></param>
        /// <returns></returns>
        public static PropertyGridsManager CreateInstance(PropertyGrids.PagePropertyGrid prpPage, PropertyGrids.ItemPropertyGrid prpItems)
        {

            lock (objLock)
            {
                if (instance == null)
                {
                    // Only the first call builds the manager; later calls ignore their grid
                    // arguments and return the same one.
                    instance = new PropertyGridsManager(prpPage, prpItems);
                }
                return instance;
            }
        }
        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="prpPage"></param>
        /// <param name="prpItems"></param>
        private PropertyGridsManager(PropertyGrids.PagePropertyGrid prpPage, PropertyGrids.ItemPropertyGrid prpItems)
        {
            this._prpPage = prpPage;
            this._prpItems = prpItems;

            // The empty grids are the same objects as the working ones, not separate copies.
            this._emptyPrpPage = prpPage;
            this._emptyPrpItems= prpItems;

            //Intercetto eventi
            prpItems.RunIXNONIXEvent += new RunIXNONIXEventHandler(prpItems_RunIXNONIXEvent);

            
            // Keyed by SessionId; each value is the grid used for that object.
            grids = new Hashtable();
        }

      


        /// <summary>
        /// Crea la prpGridItem e lo mette nella lista se c'è
        /// </summary>
        /// <param name="guiObjInst"></param>
        /// <returns></returns>
        public PropertyGrid CreateItemPropertyGrid(GUIObjectInst guiObjInst)
        {

            //Forzo il deFreez degli item property grids
            _prpItems.Enabled = true;

            

            // A known SessionId switches the current grid to the stored one; a new one is
            // registered under the current grid.
            if (grids.Contains(guiObjInst.SessionId))
            {
                // The stored entry must be an ItemPropertyGrid, or the cast gives null and
                // Initialize below throws.
                _prpItems = grids[guiObjInst.SessionId] as PropertyGrids.ItemPropertyGrid;
              
               
            }
            else
            {
                // A new object is stored with the grid in use, so several objects can map to the
                // same grid instance.
                grids.Add(guiObjInst.SessionId, _prpItems);
            }
            // Always rebuilt, so a stored grid shows the object's present values, not a cached
            // view.
            _prpItems.Initialize(guiObjInst);
            return _prpItems;


        }
        /// <summary>
        /// Crea la prpGridPage e lo mette nella lista se c'è
        /// </summary>
        /// <param name="guiObjInst"></param>
        /// <returns></returns>
        public PropertyGrid CreatePagePropertyGrid(GUIObjectInst guiObjInst)
        {
            _prpPage.Enabled = true;

            // Page and item grids share one table, so a page and an item must never share a
            // SessionId.
            if (grids.Contains(guiObjInst.SessionId))
            {
                // A cast failure here yields null and Initialize below throws.
                _prpPage = grids[guiObjInst.SessionId] as PropertyGrids.PagePropertyGrid;
                
            }
            else
            {
                grids.Add(guiObjInst.SessionId, _prpPage);
                
            }
            _prpPage.Initialize(guiObjInst);
            
            return _prpPage;
        }

        /// <summary>
        /// Congela la propertyGrid visualizzata
        /// </summary>
        public void LockPagePropertyGrid()
        {
            //Congelo degli item property grids
            _prpPage.Enabled = false;
            
        }
        /// <summary>
        /// Unlocka la propertyGrid visualizzata
        /// </summary>
        public void UnlockPagePropertyGrid()
        {
            _prpPage.Enabled = true;

        }

        /// <summary>
        /// Lock page item property grid
        /// </summary>
        public void LockItemsPropertyGrid()
        {
            // Only disables the grid; CreateItemPropertyGrid enables it again on the next call.
            _prpItems.Enabled = false;
        }


        /// <summary>
        /// Riottiene team di informazioni in base alla sessionI
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public PropertyGrid GetPropertyGrid(string id)
        {
            // An unknown id gives null, since Hashtable returns null for a missing key.
            if (grids[id] != null)
            {
                return (PropertyGrid)grids[id];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Cancella il display della property grid
        /// </summary>
        public void ResetGridDisplay()
        {
            _prpItems.Clear();
            _prpPage.Clear();
        }
        
        /// <summary>
        /// Pulisce la item grid e rimette a posto la visibilità delgi enumeratori.
        /// </summary>
        public void ResetItemGridDisplay()
        {
            _prpItems.Clear();
            // Comments are turned back on after clearing the item grid; the page reset does not do
            // this.
            _prpItems.CommentsVisibility = true; 
      
        }

        /// <summary>
        /// Pulisce la page grid
        /// </summary>
        public void ResetPageGridDisplay()
        {
            _prpPage.Clear();
        }


        internal void Uninit()
        {
            // Only drops the static reference; the grids, the table and the event subscription are
            // not released.
            instance = null;
        }

      



        void prpItems_RunIXNONIXEvent(PageInst page, ItemInst item, object args)
        {
            // Relays the item grid's event; with no subscribers it is dropped.
            if (am != null)
            {
                am(page, item, args);
            }
        }
    }
}
