using System.Collections.Generic;
using calravia.ixnonix.DataAccessLayer;
using calravia.ixnonix.Entity2;
using calravia.ixnonix.Entity2.Project;
using CalraVia.Core;
using calravia.ixnonix.Utility;
using CalraVia.Core.Utils;
using CalraVia.Core.Exceptions;
using calravia.ixnonix.PropertyGrids;

namespace calravia.ixnonix.Controller
{
    /// <summary>
    /// Incapsula tutta la libreria di ActionStudio
    /// </summary>
    internal class Controller
    {   
        public event ProjectModifiedEventHandler ProjectModified;

        private Project prj;
        private GUI gui;

        private GUIDataManager guiManager;
        private ProjectManager prjManager;
                
        internal GUI GUI 
        {
            get { return gui; }
        }

        #region PROPERTIES

        /// <summary>
        /// progetto caricato
        /// </summary>
        public Project Project
        {
            get { return this.prj; }
        }
    
        /// <summary>
        /// dati di default dei vari oggetti GUI
        /// </summary>
        public GUI Gui
        {
            get { return this.gui; }
        }
        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// The GUI definitions are loaded at construction. Project stays null until InitProject is
        /// called.
        /// </summary>
        public Controller()
        {
            Init();
        }

        #endregion

        #region PUBLIC METHODS

        #region INIT/UNINIT
        /// <summary>
        /// inizializzazione
        /// </summary>
        private void Init()
        {
            guiManager = DataAccessFactory.CreateGUIDataManager();
            prjManager = DataAccessFactory.CreateProjectDataManager();
            
            AssignEventHandlers();
            LoadGuiObjects();
        }

        /// <summary>
        /// de-inizializzazione
        /// </summary>
        public void UnInit()
        {
            UnassignEventHandlers();
            UnloadGuiObjects();
        }
        #endregion
        
        #region EVENTS
        /// <summary>
        /// setta gli event handler della classe
        /// </summary>
        private void AssignEventHandlers()
        {
            prjManager.ProjectModified += new ProjectModifiedEventHandler(guiObjInst_ProjectModified);
        }
        
        /// <summary>
        /// de-setta gli event handler della classe
        /// </summary>
        private void UnassignEventHandlers()
        {
            // A new delegate for the same method and target compares equal, so this removes the
            // one added in AssignEventHandlers.
            prjManager.ProjectModified -= new ProjectModifiedEventHandler(guiObjInst_ProjectModified);
        }       
        #endregion

        #region PROJECT

        /// <summary>
        /// inizializzazione progetto dalla scelta dell'utente
        /// </summary>
        public Project InitProject()
        {
            prj = prjManager.InitProject();
            // Throws BTException InvalidCid when an item's cid is unknown; the validator is then
            // not initialized.
            LinkPrjectAndGUI();

            UniqueConstraintValidator.Instance.Initialize(prj);

            return prj;
        }
        
        /// <summary>
        /// salvataggio progetto
        /// </summary>
        /// <param name="prj">progetto da salvare</param>
        public void SaveProject(Project prj)
        {
            prjManager.SaveProject(prj);
        }
        #endregion

        #region CONFIGURATION
        /// <summary>
        /// imposta un valore di configurazione
        /// </summary>
        /// <param name="nodeXPath">nodo di xml</param>
        /// <param name="key">chiave da settare</param>
        /// <param name="value">valore da settare</param>
        public void SetConfValue(string nodeXPath, string key, string value)
        {
            prjManager.SetConfValue(nodeXPath, key, value);
        }
        #endregion

        #endregion

        #region PRIVATE METHODS

        #region LOAD / UNLOAD GUI OBJECTS

        /// <summary>
        /// caricamento dati di default GUI (xml)
        /// </summary>
        private void LoadGuiObjects()
        {
            gui = guiManager.LoadGUI(IXNONIXHelper.guiXmlPath, IXNONIXHelper.navigationXmlPath);
        }

        /// <summary>
        /// scaricamento dati di default GUI (xml)
        /// </summary>
        private void UnloadGuiObjects()
        {
            guiManager.UnloadGUI();
        }
        #endregion  
      
        /// <summary>
        /// linka i dati di default con i dati utente caricati da xml di configurazione
        /// </summary>
        private void LinkPrjectAndGUI()
        {
            // Pages with an unknown cid get a null GUIObj without error, while items with an
            // unknown cid throw.
            if (gui == null || prj == null)
                return;
            foreach (PageInst page in prj.Pages)
            {
                // The lookup key is a short, so cids must fit in 16 bits.
                page.GUIObj = gui.GetPage((short)page.Cid);
                List<ItemInst> items=page.GetItemsList();
                foreach (ItemInst item in items)
                {
                    item.GUIObj = gui.GetItem((short)item.Cid);
                    if (item.GUIObj == null)
                        throw new BTException((int)ErrorCodes.InvalidCid, item.Cid.ToString());
                }
            }
        }

        #region PAGE REPLICA
        /// <summary>
        /// crea una replica della pagina corrente e la inserisce nel progetto
        /// </summary>
        /// <returns>la nuova replica</returns>
        internal PageInst ReplicateCurrentPage()
        {
            // The replica is inserted after the last page of the current chain. That page is found
            // by walking forward while a page is in a group and has a next replica. Example: the
            // current page is at 2 and pages 3 and 4 are its replicas, with 4 the last, so the new
            // page goes in at 5.
            PageInst lastReplica=prj[prj.PageIndex];
            int cid=lastReplica.Cid;
            PageInst newReplica = new PageInst(Gui.GetPage(cid), true);
            // Changes in the new page are reported through the same handler that the project
            // manager uses.
            newReplica.ProjectModified += new ProjectModifiedEventHandler(guiObjInst_ProjectModified);

            // aggiungo la replica alle liste
            int indexToInsertAt = prj.PageIndex;
            bool ok=false;
            do
            {
                if (prj[indexToInsertAt].NextReplica == null || !prj[indexToInsertAt].IsInPageGroup)
                {
                    lastReplica = prj[indexToInsertAt];
                    ok = true;
                }
                else
                    indexToInsertAt++;                     
            } while (!ok);

            lastReplica.NextReplica = newReplica;
            newReplica.PrevReplica = lastReplica;
            // Replica ids count up along the chain: after replica 2 comes 3.
            newReplica.ReplicaId = newReplica.PrevReplica.ReplicaId+1;
            newReplica.Id = lastReplica.Id;
            newReplica.Cid = lastReplica.Cid;
            newReplica.Properties = lastReplica.Properties;

            prj.InsertPageInst(indexToInsertAt + 1, newReplica);
            
            return newReplica;
        }
        #endregion

        #region EVENT HANDLERS
        /// <summary>
        /// Forwards the change to the controller's own subscribers. When none is attached, the
        /// change is only logged.
        /// </summary>
        private void guiObjInst_ProjectModified(object sender, ModificationSource sourceType, object args, bool mustCheckProjectValidity)
        {
            IXNONIXHelper.logger.Log("[Controller][guiObjInst_ProjectModified]");
            if (ProjectModified != null)
            {
                ProjectModified(sender, sourceType, args, mustCheckProjectValidity);
            }
            else
            {
                IXNONIXHelper.logger.Log("[Controller][guiObjInst_ProjectModified] event handler not implemented!");
            }
        }
         #endregion

        #endregion

    }
}
