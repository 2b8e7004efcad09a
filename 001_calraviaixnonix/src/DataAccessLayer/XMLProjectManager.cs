/*
 * Loads a project from the configuration XML file at IXNONIXHelper.confXmlPath into
 * Entity2.Project objects and writes it back. InitProject calls LoadConf to fill the shared
 * XmlDocument, translates the label nodes once if the status says so, and reads the homepage and
 * limit values. It then builds page instances, splitting each page's items across replica pages of
 * at most Containers items and resolving each cid through the controller's GUI. SaveProject and
 * SetConfValue work on that same document, so they expect InitProject or LoadConf to have run
 * first. Change events from every page and item instance pass through one handler and are raised
 * again as ProjectModified.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.IO;
using System.Xml;

using CalraVia.Core;
using CalraVia.Core.Exceptions;
using CalraVia.Core.Utils;
using calravia.ixnonix.Utility;

namespace calravia.ixnonix.DataAccessLayer
{
    internal class XMLProjectManager : ProjectManager
    {
        /// <summary>
        /// Raised for every change event coming from the page and item instances created in
        /// InitProject, and once after the label translation.
        /// </summary>
        public event ProjectModifiedEventHandler ProjectModified;
        /// <summary>
        /// Holds the configuration file for the life of the singleton. It is empty until LoadConf
        /// runs and is then edited in place by InitProject, SaveProject and SetConfValue.
        /// </summary>
        private XmlDocument _doc = new XmlDocument();
        /// <summary>
        /// Set by InitProject from the homepage cid and id nodes.
        /// </summary>
        string homepageCid;
        string homepageId;

        /// <summary>
        /// Raw text of the max_der and max_lu nodes, or null when a node is absent; InitProject
        /// turns them into numbers, with defaults.
        /// </summary>
        string maxder;
        string maxlu;
        string maxaux;

        private static XMLProjectManager instance = null;
        private static readonly object objLock = new Object();

        /// <summary>
        /// Same lazy singleton as XMLOutputManager, with the lock taken on every read.
        /// </summary>
        public static XMLProjectManager Instance
        {
            get
            {
                lock (objLock)
                {
                    if (instance == null)
                    {
                        instance = new XMLProjectManager();
                    }
                    return instance;
                }
            }
        }

        private XMLProjectManager()
        {

        }
        /// <summary>
        /// Attached to each PageInst and ItemInst in InitProject. It forwards the arguments
        /// unchanged to ProjectModified subscribers and only logs when there are none, so changes
        /// raised before anyone subscribes are not replayed.
        /// </summary>
        private void guiObjInst_ProjectModified(object sender, ModificationSource sourceType, object args, bool mustCheckProjectValidity)
        {
            IXNONIXHelper.logger.Log("[XMLProjectManager][guiObjInst_ProjectModified]");
            if (ProjectModified != null)
                ProjectModified(sender, sourceType, args, mustCheckProjectValidity);
            else
                IXNONIXHelper.logger.Log("[XMLProjectManager][guiObjInst_ProjectModified] event handler not implemented!");            

        }
        /// <summary>
        /// Turns one child element of a page node into a Property. The element name is looked up as
        /// a ConfTag among the page GUI object's attributes. The value is the inner markup when the
        /// first child is an element, or the text when it is a text node, so an element whose text
        /// is Main stores "Main". Empty elements and other first-child kinds, such as CDATA, set
        /// nothing.
        /// </summary>
        private void SetPagePropertiesValue(Entity2.Project.PageInst page, XmlNode propertiesNode)
        {
            string attName = propertiesNode.Name;
            Entity2.Project.Property prop = null;

            if (propertiesNode.FirstChild == null)
                return;

            switch (propertiesNode.FirstChild.NodeType)
            {
                case XmlNodeType.Element:
                    prop = new Entity2.Project.Property(page.GUIObj.GetAttribute(attName), propertiesNode.InnerXml,page);
                    break;
                case XmlNodeType.Text:
                    prop = new Entity2.Project.Property(page.GUIObj.GetAttribute(attName), propertiesNode.InnerText,page);
                    break;
            }
            if(prop!=null)
                page.Properties.SetValue( prop);

        }
        /// <summary>
        /// Follows the same rules as SetPagePropertiesValue, applied to an item instance and its
        /// GUI object's attributes.
        /// </summary>
        private void SetItemPropertiesValue(Entity2.Project.ItemInst item, XmlNode propertiesNode)
        {

            string attName = propertiesNode.Name;
            Entity2.Project.Property prop = null;

            if (propertiesNode.FirstChild == null)
                return;

            switch (propertiesNode.FirstChild.NodeType)
            {
                case XmlNodeType.Element:
                    prop = new Entity2.Project.Property(item.GUIObj.GetAttribute(attName), propertiesNode.InnerXml , item);
                    break;
                case XmlNodeType.Text:
                    prop = new Entity2.Project.Property(item.GUIObj.GetAttribute(attName), propertiesNode.InnerText,item);
                    break;
            }
            if (prop != null)
                item.Properties.SetValue(prop);
        }
        /// <summary>
        /// Builds a new project from the configuration file. An unknown page or item cid surfaces
        /// as BTException 9005, and any other failure inside the try surfaces as 9001.
        /// </summary>
        public Entity2.Project.Project InitProject()
        {
            // Reloads the file on every call, so edits made to _doc but not saved are discarded
            // here. A missing file raises 9012 before the try is entered.
            LoadConf();

            Entity2.Project.Project prj = new Entity2.Project.Project("");

            try
            {
                // The status node is optional. When present, its text must be an integer;
                // otherwise int.Parse throws and the whole load ends as 9001.
                if (_doc.SelectSingleNode("/configuratore/gui/status") != null)
                {
                    prj.Status =(Entity2.Project.Project.PrjContentStatus)int.Parse(_doc.SelectSingleNode("/configuratore/gui/status").InnerText);
                    IXNONIXHelper.logger.Log("[XMLProjectManager][InitProject] projectStatus = " + prj.Status);
                    if (prj.Status == Entity2.Project.Project.PrjContentStatus.notTranslated)
                    {
                        // Each configured XPath selects label nodes whose text is a key, and each
                        // key is replaced by GenericUtility.GetString(key). The status is then set
                        // to "1" and the file is saved and reloaded, so a file is translated only
                        // once.
                        foreach (string nodeXPath in Config.IXNONIXConfig.internationalization_xml_node_list)
                        {
                            XmlNodeList nodeList = _doc.SelectNodes(nodeXPath);
                            foreach (XmlNode nodeLabelDef in nodeList)
                            {
                                string key = nodeLabelDef.InnerText;
                                nodeLabelDef.InnerText = GenericUtility.GetString(key);
                            }
                        }
                        _doc.SelectSingleNode("/configuratore/gui/status").InnerText = "1"; 
                        prj.Status = Entity2.Project.Project.PrjContentStatus.translated;
                        SaveAndReloadConf();

                        // Raised only when the translation actually ran, with project as the
                        // source and no validity check requested.
                        guiObjInst_ProjectModified(this, ModificationSource.project, null, false);
                    }

                }

                // These two nodes are required: if either is missing, the resulting
                // NullReferenceException ends the load as BTException 9001.
                homepageCid = _doc.SelectSingleNode("/configuratore/gui/homepage/cid").InnerText;
                homepageId = _doc.SelectSingleNode("/configuratore/gui/homepage/id").InnerText;

                maxder = (_doc.SelectSingleNode("/configuratore/pabx_parameters/derivati/max_der") == null) ? null : _doc.SelectSingleNode("/configuratore/pabx_parameters/derivati/max_der").InnerText;
                maxlu = (_doc.SelectSingleNode("/configuratore/pabx_parameters/linee_urbane/max_lu") == null) ? null : _doc.SelectSingleNode("/configuratore/pabx_parameters/linee_urbane/max_lu").InnerText;

                // Missing nodes fall back to 8 and 2, while text that is not a number makes
                // Convert.ToInt32 throw, which ends as 9001.
                prj.PrjMaxDer = Convert.ToInt32(maxder == null ? "8" : maxder);
                prj.PrjMaxLu = Convert.ToInt32(maxlu == null ? "2" : maxlu);
                // PrjMaxAux starts at 4 and grows with the other two limits: max_der 16 adds 2,
                // max_der 24 adds 4, and max_lu 4 adds 2. For example, 24 and 4 give 4+4+2 = 10,
                // while the defaults 8 and 2 leave 4.
                prj.PrjMaxAux = 4;

                prj.PrjMaxAux += (prj.PrjMaxDer == 16) ? 2 : 0;
                prj.PrjMaxAux += (prj.PrjMaxDer == 24) ? 4 : 0;
                prj.PrjMaxAux += (prj.PrjMaxLu == 4) ? 2 : 0;

                XmlNodeList pageNodesList = _doc.SelectNodes("/configuratore/gui/page");
                
                // Counts the pages with cid 0, so only the first of them is loaded and any later
                // ones are skipped.
                int _pageCounter = 0;
                foreach (XmlNode pageNode in pageNodesList)
                {                        
                    #region pageNode
                    int nItems = pageNode.SelectNodes("item").Count;
                    string cid = pageNode.SelectSingleNode("cid").InnerText;
                    string id = pageNode.SelectSingleNode("id").InnerText;
                    if (int.Parse(cid) == 0)
                    {
                        _pageCounter++;
                        if (_pageCounter > 1)
                            continue;
                    }
                    // The page with cid 12 and id 17 is never loaded.
                    if (int.Parse(cid) == 12 && int.Parse(id) == 17)
                        continue;

                    // The page cid must exist in the controller's GUI. Otherwise BTException 9005
                    // names the cid and, being a BTException, passes through the catch unchanged.
                    Entity2.GUIObject obj = IXNONIXHelper.controller.GetGUI().GetPage(int.Parse(cid));
                    if (obj == null)
                        throw new BTException(9005, new string[] { cid });

                    // The number of replica pages is the item count divided by Containers, rounded
                    // up, or one page when there are no items. For example, 10 items and 4
                    // containers give DivRem 2 with a rest of 2, so 3 pages. A Containers of 0
                    // with items present throws DivideByZeroException, reported as 9001.
                    int objContainers = (obj as Entity2.Page).Containers;
                    int rest = 0;
                    int pagesInPageGroups = nItems > 0 ? Math.DivRem(nItems, objContainers , out rest ) : 1;
                    if (rest != 0)
                        ++pagesInPageGroups;

                    List<Entity2.Project.PageInst> pageInstInPageGroup = new List<Entity2.Project.PageInst>(pagesInPageGroups);

                    int itemXmlNodeCounter = 0;

                    // Creates all replica pages up front, flagged true for the TiPABX configurator
                    // and false otherwise, and subscribes each to the shared change handler.
                    for (int index = 0; index < pagesInPageGroups; index++)
                    {
                        Entity2.Project.PageInst pageInst = null;

                        if(IXNONIXHelper.configuratorID == IXNONIXHelper.ConfiguratorID.TiPABX)
                            pageInst = new Entity2.Project.PageInst(obj as Entity2.Page , true);
                        else
                            pageInst = new Entity2.Project.PageInst(obj as Entity2.Page , false);

                        pageInstInPageGroup.Add(pageInst);
                        pageInst.ProjectModified += new ProjectModifiedEventHandler(guiObjInst_ProjectModified);

                    }

                    int _v = -1;
                    // Page-level child nodes are applied only to the first page of the group.
                    // Later replicas get Id, Cid and Properties from the page before them when
                    // items spill over below.
                    Entity2.Project.PageInst pInst = pageInstInPageGroup[0];

                    foreach (XmlNode innerNode in pageNode.ChildNodes)
                    {
                        if (innerNode.NodeType == XmlNodeType.Comment)
                            continue;

                        // The item, id and cid children are skipped here. The ID nodes set session
                        // and hidden-link values only when their text parses as an integer, and
                        // any other element becomes a page property.
                        switch (innerNode.Name)
                        {
                            case "item":
                                break;
                            case "id":
                                break;
                            case "cid":
                                break;
                            case "pageID":
                                if(int.TryParse(innerNode.InnerText , out _v))
                                    pInst.SessionId = _v;
                                break;
                            case "lnk_itemID":                                
                                if (int.TryParse(innerNode.InnerText, out _v))
                                    pInst.AddLinkerItemID(_v);
                                break;
                            case "h_lnk_pageID":
                                if (int.TryParse(innerNode.InnerText, out _v))
                                    pInst.HiddenLink_LinkedPageID = _v;
                                break;
                            case "h_back_pageID":
                                if (int.TryParse(innerNode.InnerText, out _v))
                                    pInst.HiddenLink_LinkerPageID = _v;
                                break;
                            default:
                                SetPagePropertiesValue(pInst, innerNode);
                                break;
                        }
                    }

                    XmlNodeList itemNodesList = pageNode.SelectNodes("item");
                    int _cnt = 0;
                    // Fills the pages in order. _cnt counts the items on the current page; when it
                    // passes Containers, filling moves to the next replica, which is chained to
                    // the previous one, and the count restarts at 1. With 4 containers and 10
                    // items, items 1-4 land on page 0, 5-8 on page 1 and 9-10 on page 2.
                    foreach (XmlNode itemNode in itemNodesList)
                    {
                        _cnt++;
                        if (_cnt > objContainers)
                        {
                            ++itemXmlNodeCounter;
                            pageInstInPageGroup[itemXmlNodeCounter - 1].NextReplica = pageInstInPageGroup[itemXmlNodeCounter];
                            pageInstInPageGroup[itemXmlNodeCounter].PrevReplica = pageInstInPageGroup[itemXmlNodeCounter - 1];
                            // ReplicaId grows by one along the chain, and Id, Cid and Properties
                            // are taken from the previous replica.
                            pageInstInPageGroup[itemXmlNodeCounter].ReplicaId  =  pageInstInPageGroup[itemXmlNodeCounter - 1].ReplicaId + 1;
                            pageInstInPageGroup[itemXmlNodeCounter].Id = pageInstInPageGroup[itemXmlNodeCounter - 1].Id;
                            pageInstInPageGroup[itemXmlNodeCounter].Cid = pageInstInPageGroup[itemXmlNodeCounter - 1].Cid;
                            pageInstInPageGroup[itemXmlNodeCounter].Properties = pageInstInPageGroup[itemXmlNodeCounter - 1].Properties;
                            
                            _cnt = 1;
                        }
                        // Row and column stay -1 unless a square node parses. GetCoordFromSquare
                        // maps the square using the grid of the page the item goes to.
                        int _nRow = -1, _nCol = -1;

                        cid = itemNode.SelectSingleNode("cid").InnerText;

                        // Resolved through GUI.GetItem, which tries commands before links; an
                        // unknown cid raises 9005.
                        obj = IXNONIXHelper.controller.GetGUI().GetItem(int.Parse(cid));
                        if (obj == null)
                            throw new BTException(9005, new string[] { cid });

                        Entity2.Project.ItemInst itemInst = new Entity2.Project.ItemInst(obj as Entity2.Item , false);
                        itemInst.ProjectModified += new ProjectModifiedEventHandler(guiObjInst_ProjectModified);

                        foreach (XmlNode innerNode in itemNode.ChildNodes)
                        {
                            if (innerNode.NodeType == XmlNodeType.Comment)
                                continue;

                            switch (innerNode.Name)
                            {
                                case "item":
                                    break;
                                case "id":
                                    break;
                                case "cid":
                                    break;
                                case "lnk_pageID":
                                    if (int.TryParse(innerNode.InnerText, out _v))
                                        itemInst.LinkedPageID = _v;
                                    break;
                                case "itemID":
                                    if (int.TryParse(innerNode.InnerText, out _v))
                                        itemInst.SessionId = _v;
                                    break;
                                case "square":
                                    if (int.TryParse(innerNode.InnerText, out _v))
                                        GenericUtility.GetCoordFromSquare(_v, pageInstInPageGroup[itemXmlNodeCounter].ProjectGridItems, out _nRow, out _nCol);
                                    break;
                                default:
                                    SetItemPropertiesValue(itemInst, innerNode);
                                    break;
                            }
                        }
                        String exceptionString = String.Empty;
                        // The before_item_added event runs for each item before its position is
                        // set and it is appended.
                        IXNONIXHelper.guiEventHandler.RunEvent(prj, IXNONIXHelper.controller.GetGUI(), itemInst.Cid , EventManager.EventType.before_item_added , out exceptionString);
                        itemInst.Row = _nRow;
                        itemInst.Col = _nCol;
                        // A valid square places the item at that cell; otherwise AppendItem is
                        // called without coordinates.
                        if (itemInst.Row >= 0 && itemInst.Col >= 0)
                            pageInstInPageGroup[itemXmlNodeCounter].AppendItem(itemInst , itemInst.Row , itemInst.Col);
                        else
                            pageInstInPageGroup[itemXmlNodeCounter].AppendItem(itemInst);
                    }
                    // Pages are added to the project only after all their items are placed, and
                    // the group is added in replica order.
                    foreach (Entity2.Project.PageInst pageInstIt in pageInstInPageGroup)
                        prj.AddPageInst(pageInstIt);
                    #endregion
                }



            }catch(Exception ex)
            {
                // Keeps BTException codes such as 9005 intact and folds everything else, including
                // XPath, lookup and parse errors, into 9001.
                if (ex is BTException)
                    throw;

                throw new BTException(9001);
            }


            // Runs outside the try, after all pages are added. Every page in a page group that is
            // not its master gets a fresh session id from TicketManager.GetNewID(false).
            foreach (Entity2.Project.PageInst pInst in prj.Pages)
            {
                //set replica page sessionid
                if (pInst.IsInPageGroup)
                {
                    if (!pInst.IsMasterPage())
                        pInst.SessionId = Utility.TicketManager.GetNewID(false);
                }

            }
            return prj;
        }
        /// <summary>
        /// Writes _doc in ISO encoding to the configuration path and loads it back with a fresh
        /// reader, so _doc matches what was written. XmlResolver is null, so external resources are
        /// not resolved during the load.
        /// </summary>
        private void SaveAndReloadConf()
        {
            BTUtil.WriteXMLToFile(_doc, IXNONIXHelper.confXmlPath, BTUtil.XMLSupportedEncoding.ISO , false);
            using (System.Xml.XmlReader xmlReader = new System.Xml.XmlTextReader(IXNONIXHelper.confXmlPath) { XmlResolver = null })
            {
                _doc.Load(xmlReader);
            }
        }
        /// <summary>
        /// Throws BTException 9012 when the file does not exist; otherwise it replaces _doc's
        /// contents. Because InitProject calls this before its try, malformed XML surfaces as the
        /// reader's own exception rather than 9001.
        /// </summary>
        private void LoadConf()
        {
            if (!File.Exists(IXNONIXHelper.confXmlPath))
                throw new BTException(9012);
            using (System.Xml.XmlReader xmlReader = new System.Xml.XmlTextReader(IXNONIXHelper.confXmlPath) { XmlResolver = null })
            {
                _doc.Load(xmlReader);
            }
        }
        /// <summary>
        /// Replaces the whole content of the gui element with the project's XML and writes the
        /// file. The other sections of the document are kept, and _doc is not reloaded afterwards.
        /// </summary>
        public void SaveProject(Entity2.Project.Project prj)
        {
            _doc.SelectSingleNode("/configuratore/gui").InnerXml = prj.ToXML();

            BTUtil.WriteXMLToFile(_doc, IXNONIXHelper.confXmlPath, BTUtil.XMLSupportedEncoding.ISO, false);
        }

        /// <summary>
        /// Changes only the in-memory document: nodeXPath is evaluated from the root element and
        /// key from that node. The new text reaches the file on the next SaveProject or
        /// SaveAndReloadConf, and a missing node at either step throws NullReferenceException.
        /// </summary>
        public void SetConfValue(string nodeXPath , string key , string value)
        {
            XmlNode propertiesNode = _doc.DocumentElement;

            XmlNode keySelectedNode = propertiesNode.SelectSingleNode(nodeXPath).SelectSingleNode(key);

            keySelectedNode.InnerText = value;
        }

    }
}
