using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using CalraVia.Core.Exceptions;
using CalraVia.Core.Utils;
using System.Xml;
using System.Collections;

namespace CalraVia.Converters.VelmeVex
{
    /// <summary>
    /// Provides methods to check the validity of IXNONIX .xml configuration sections for the last version of the software.
    /// </summary>
    public class IXNONIXSectionValidityChecker
    {
        #region Private Constants

        /// <summary>
        /// "pabx_parameters" xpath constant.
        /// </summary>
        private const string pabxParametersXpath = "pabx_parameters";
        /// <summary>
        /// "gui/page" prefix xpath constant
        /// </summary>
        private const string pageXpath = "gui/page[cid=";
        /// <summary>
        ///  "item" prefix xpath constant
        /// </summary>
        private const string itemXpath = "item[cid=";
        /// <summary>
        /// First GUI page's CID constant
        /// </summary>
        private const string guiCidFirstPage = "1"; //SEQ_SET_PARAM
        /// <summary>
        /// Second GUI page's CID constant
        /// </summary>
        private const string guiCidSecondPage = "2"; //PULS_AGG
        /// <summary>
        /// Third GUI page's CID constant
        /// </summary>
        private const string guiCidThirdPage = "3"; //LINEA_URB
        /// <summary>
        /// "item" CID constant for PULS_AGG page - using repeated pabx_parameters node "l_der" - bt = 1.
        /// </summary>
        private const string derivatoBTCid = "107";
        /// <summary>
        /// "item" CID constant for PULS_AGG page - using repeated pabx_parameters node "l_der" - bt = 0.
        /// </summary>
        private const string derivatoNonBTCid = "108";
        /// <summary>
        /// "item" CID constant for LINEA_URB page - always added.
        /// </summary>
        private const string lineaUrbCid = "109";

        /// <summary>
        /// "item" tag constant.
        /// </summary>
        private const string itemNodeName = "item"; //item
        //Nodes
        /// <summary>
        /// "id" tag constant.
        /// </summary>
        private const string idNode = "id"; //id
        /// <summary>
        /// "cid" tag constant.
        /// </summary>
        private const string cidNode = "cid"; //cid
        /// <summary>
        /// "itemID" tag constant.
        /// </summary>
        private const string itemIdNode = "itemID"; //itemID
        //Additional repeated nodes
        /// <summary>
        /// "ID" tag constant.
        /// </summary>
        private const string ConfIDNode = "ID"; //ID
        /// <summary>
        /// "bt" tag constant.
        /// </summary>
        private const string BTNode = "bt"; //bt
        /// <summary>
        /// "l_der" derivato number tag constant.
        /// </summary>
        private const string LDerNode = "l_der"; //l_der
        /// <summary>
        /// "square" tag constant.
        /// </summary>
        private const string SquareNode = "square"; //square
        /// <summary>
        /// "sistema_2_fili" tag constant.
        /// </summary>
        private const string sistema2FiliNodeName = "sistema_2_fili"; //sistema_2_fili
        /// <summary>
        /// "presenza" tag constant.
        /// </summary>
        private const string presenzaNodeName = "presenza"; //presenza
        /// <summary>
        /// "CITO1" tag constant.
        /// </summary>
        private const string sistema2FiliNodeNameCITO1 = "sistema_2_fili/video_CITO1"; //sistema_2_fili/video_CITO1
        /// <summary>
        /// "CITO2" tag constant.
        /// </summary>
        private const string sistema2FiliNodeNameCITO2 = "sistema_2_fili/video_CITO2"; //sistema_2_fili/video_CITO2

        #endregion Private Constants

        #region Class Members

        /// <summary>
        /// Mapping rows loaded from the CSV. Each row names a page CID, a repeated pabx_parameters
        /// path, a value path below it, an item CID and the item property to write.
        /// </summary>
        private IXNONIXSectionValidityCheckerItemList BTGUISVCIL;

        /// <summary>
        /// The current free item ID
        /// </summary>
        private int itemIdCounter;

        #endregion Class Members

        #region Public Methods

        public IXNONIXSectionValidityChecker()
        {
            this.BTGUISVCIL = new IXNONIXSectionValidityCheckerItemList();
        }

        /// <summary>
        /// Rebuilds the GUI page items of the .xml configuration file from its pabx_parameters section.
        /// </summary>
        /// <param name="confFullPath">.xml configuration file full path</param>
        /// <param name="CSVConversionInfoFile">CSV config file full path</param>
        public void CheckIXNONIXSectionValidity(string confFullPath, string CSVConversionInfoFile)
        {
            // The CSV is read before the .xml is checked, so a missing CSV is reported even when
            // the .xml is missing too. Rows are appended to this instance's list, so a second call
            // also keeps the rows loaded by the first.
            this.BTGUISVCIL.loadCSVConversionInfoFile(CSVConversionInfoFile);

            if (File.Exists(confFullPath))
            {
                // An empty mapping is reported as NoCSVConversionItems, and the .xml is left
                // untouched.
                if (BTGUISVCIL.IXNONIXSectionValidityCheckerItems != null && BTGUISVCIL.IXNONIXSectionValidityCheckerItems.Count > 0)
                {
                    XmlDocument xmlConfFile = new XmlDocument();
                    try
                    {
                        // Caricamento e controllo delle sezioni
                        xmlConfFile.Load(confFullPath);
                        // Computed once per file, before any page is touched, so every item
                        // created on any page takes an itemID above all existing ones. Example:
                        // existing itemIDs 3, 9 and 4 give 10 for the first new item.
                        this.itemIdCounter = this.GetMaxItemId(xmlConfFile) + 1;
                        // Locate pabx_parameters section
                        XmlNode pabxParametersNode = xmlConfFile.DocumentElement.SelectSingleNode(pabxParametersXpath);
                        // Locate GUI section for seq_set_param page
                        XmlNode firstGuiPageNode = xmlConfFile.DocumentElement.SelectSingleNode(pageXpath + guiCidFirstPage + "]");

                        // Page order sets itemID numbering. Page 1 items get the lowest new
                        // itemIDs, then pages 2, 5, 6, 3 and 7. A missing page 2, 5, 6, 3 or 7
                        // ends the run as General. A missing page 1 does so only when the CSV has
                        // rows for it.
                        this.CheckFirstPageValidity(xmlConfFile, pabxParametersNode, firstGuiPageNode);


                        // Locate GUI for node for pulsanti_aggiuntivi page
                        XmlNode secondGuiPageNode;
                        // Pages 2, 5 and 6 share the derivato rebuild. Each call starts from that
                        // page's own derivato items.
                        string guiCCX = guiCidSecondPage;
                        secondGuiPageNode = xmlConfFile.DocumentElement.SelectSingleNode(pageXpath + guiCCX + "]");
                        this.CheckSecondPageValidity(xmlConfFile, pabxParametersNode, secondGuiPageNode, guiCCX);

                        // Locate GUI for node for pulsanti_aggiuntivi page
                        guiCCX = "5";
                        secondGuiPageNode = xmlConfFile.DocumentElement.SelectSingleNode(pageXpath + guiCCX + "]");
                        this.CheckSecondPageValidity(xmlConfFile, pabxParametersNode, secondGuiPageNode, guiCCX);

                        // Locate GUI for node for pulsanti_aggiuntivi page
                        guiCCX = "6";
                        secondGuiPageNode = xmlConfFile.DocumentElement.SelectSingleNode(pageXpath + guiCCX + "]");
                        this.CheckSecondPageValidity(xmlConfFile, pabxParametersNode, secondGuiPageNode, guiCCX);

                        // Locate GUI for node for linea_urb page
                        XmlNode thirdGuiPageNode;
                        // Pages 3 and 7 share the linea urb rebuild.
                        guiCCX = guiCidThirdPage;
                        thirdGuiPageNode = xmlConfFile.DocumentElement.SelectSingleNode(pageXpath + guiCCX + "]");
                        this.CheckThirdPageValidity(xmlConfFile, pabxParametersNode, thirdGuiPageNode, guiCCX);

                        guiCCX = "7";
                        thirdGuiPageNode = xmlConfFile.DocumentElement.SelectSingleNode(pageXpath + guiCCX + "]");
                        this.CheckThirdPageValidity(xmlConfFile, pabxParametersNode, thirdGuiPageNode, guiCCX);

                        // Salvataggio file delle sezioni
                        xmlConfFile.Save(confFullPath);
                    }
                    catch (BTException be) //Rethrow handled exceptions
                    {
                        // Saving is the last step in the try block, so any exception leaves the
                        // file on disk as it was.
                        throw be;
                    }
                    catch //Throw unhandled exception
                    {
                        // Any other failure is reported as General and its details are dropped.
                        // This covers malformed XML, a missing node and a non-numeric ID.
                        throw new BTException((int)VelmeVexUtil.ExceptionsCode.General);
                    }
                }
                else
                {
                    throw new BTException((int)VelmeVexUtil.ExceptionsCode.NoCSVConversionItems);
                }
            }
            else
            {
                throw new BTException((int)VelmeVexUtil.ExceptionsCode.XMLConfigurationFileNotFound);
            }
        }//End public void CheckIXNONIXSectionValidity

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Writes page 1 rows into existing items matched by item CID. When no such item exists, it
        /// creates one with id and cid equal to the CID and a new itemID.
        /// </summary>
        private void CheckFirstPageValidity(XmlDocument xmlConfFile, XmlNode pabxParametersNode, XmlNode FirstPageNode)
        {
            XmlNode pabxuationalNode, itemNode, guiNode;
            foreach (IXNONIXSectionValidityCheckerItem item in this.BTGUISVCIL.IXNONIXSectionValidityCheckerItems)
            {
                //Check First Page
                if (item.PageId.Equals(guiCidFirstPage))
                {
                    // Only the first node matching the repeated path is used. If none matches,
                    // reading from it below throws and the run ends as General.
                    pabxuationalNode = pabxParametersNode.SelectSingleNode(item.PABXParametersRepeatedNode);
                    itemNode = FirstPageNode.SelectSingleNode(itemXpath + item.CID + "]");

                    // Rows for sistema_2_fili are applied only when its presenza text is exactly
                    // "1". Rows for video_CITO1 and video_CITO2 are never applied here; all other
                    // rows always are.
                    if (   ( !item.PABXParametersRepeatedNode.Trim().Equals(sistema2FiliNodeName)
                          && !item.PABXParametersRepeatedNode.Trim().Equals(sistema2FiliNodeNameCITO1)
                          && !item.PABXParametersRepeatedNode.Trim().Equals(sistema2FiliNodeNameCITO2
                           )
                          )
                           || ( item.PABXParametersRepeatedNode.Trim().Equals(sistema2FiliNodeName)
                          && (pabxuationalNode.SelectSingleNode(presenzaNodeName).InnerText.Equals("1")
                           )
                          )
                    )
                    {
                    // Existing items keep their itemID; only items created here consume the
                    // counter.
                    if (null == itemNode)
                    {
                        //Create 'item' node
                        itemNode = xmlConfFile.CreateNode(XmlNodeType.Element, itemNodeName, string.Empty);
                        FirstPageNode.AppendChild(itemNode);

                        // Build id node
                        guiNode = xmlConfFile.CreateNode(XmlNodeType.Element, idNode, string.Empty);
                        guiNode.InnerText = item.CID;
                        itemNode.AppendChild(guiNode);

                        // Build cid node
                        guiNode = xmlConfFile.CreateNode(XmlNodeType.Element, cidNode, string.Empty);
                        guiNode.InnerText = item.CID;
                        itemNode.AppendChild(guiNode);

                        // Build itemID node
                        guiNode = xmlConfFile.CreateNode(XmlNodeType.Element, itemIdNode, string.Empty);
                        guiNode.InnerText = (this.itemIdCounter++).ToString();
                        itemNode.AppendChild(guiNode);
                    }

                    //Get current node
                    guiNode = itemNode.SelectSingleNode(item.ItemPropRelPath);
                    // An existing property node is overwritten. A missing one is appended after
                    // the item's other children.
                    if (null == guiNode)
                    {
                        //Create node
                        guiNode = xmlConfFile.CreateNode(XmlNodeType.Element, item.ItemPropRelPath.Trim(), string.Empty);
                        //Add node
                        itemNode.AppendChild(guiNode);
                    }
                    //Set value
                    guiNode.InnerText = pabxuationalNode.SelectSingleNode(item.PABXParametersRelPath).InnerText;

                    } //if sistemafili e presenza or other nodes

                }//End if item.PageId.Equals("1")
            }//End foreach IXNONIXSectionValidityCheckerItem
        }//End private void CheckFirstPageValidity

        /// <summary>
        /// Replaces every derivato item (CID 107 or 108) on the page with items rebuilt from the
        /// nodes the CSV names for pageId. Only nodes whose ID appeared in a removed item get an
        /// item back, so a page with no derivato items ends up with none. Each rebuilt item keeps
        /// the square its l_der had before.
        /// </summary>
        private void CheckSecondPageValidity(XmlDocument xmlConfFile, XmlNode pabxParametersNode, XmlNode SecondPageNode, string pageId)
        {
            XmlNode itemNode, childNode;
            XmlNodeList pabxIndividualsNodes, guiItemNodes;
            List<XmlNode> itemList;
            Hashtable LDerSquareHash = new Hashtable();
            string derivatoCid;

            // IDs of the removed items. They select which repeated nodes are rebuilt.
            List<int> relevantIDs = new List<int>();

            //Remove all 'bt' pabx_parameters derivato nodes
            guiItemNodes= SecondPageNode.SelectNodes(itemXpath + derivatoBTCid + "]");
            foreach (XmlNode item in guiItemNodes.Cast<XmlNode>().ToList())
            {
                relevantIDs.Add(System.Convert.ToInt32((item.SelectSingleNode(IXNONIXSectionValidityChecker.ConfIDNode).InnerText)));
                // Keyed by l_der text. Two removed items with the same l_der make Add throw, and
                // the run ends as General.
                LDerSquareHash.Add(item.SelectSingleNode(IXNONIXSectionValidityChecker.LDerNode).InnerText, item.SelectSingleNode(IXNONIXSectionValidityChecker.SquareNode).InnerText);
                SecondPageNode.RemoveChild(item);
            }
            //Remove all 'non bt' pabx_parameters derivato nodes
            guiItemNodes = SecondPageNode.SelectNodes(itemXpath + derivatoNonBTCid + "]");
            foreach (XmlNode item in guiItemNodes.Cast<XmlNode>().ToList())
            {
                relevantIDs.Add(System.Convert.ToInt32((item.SelectSingleNode(IXNONIXSectionValidityChecker.ConfIDNode).InnerText)));
               LDerSquareHash.Add(item.SelectSingleNode(IXNONIXSectionValidityChecker.LDerNode).InnerText, item.SelectSingleNode(IXNONIXSectionValidityChecker.SquareNode).InnerText);
                SecondPageNode.RemoveChild(item);
            }


            // Collect new GUI item nodes
            itemList = new List<XmlNode>();
            foreach (IXNONIXSectionValidityCheckerItem item in this.BTGUISVCIL.IXNONIXSectionValidityCheckerItems)
            {
                //Check SecondPage
                if (item.PageId.Equals(pageId))
                {
                    pabxIndividualsNodes = pabxParametersNode.SelectNodes(item.PABXParametersRepeatedNode);
                    int index1 = 0;
                    int index2 = 0;                
                    while (index1<pabxIndividualsNodes.Count)
                    {
                        // A node without a numeric ID text ends the run as General.
                        int thisConfID = System.Convert.ToInt32(pabxIndividualsNodes[index1].SelectSingleNode(IXNONIXSectionValidityChecker.ConfIDNode).InnerText);
                        if( relevantIDs.Contains(thisConfID))
                        {
                            // Items are built column by column: the n-th matching node of every
                            // row writes into itemList[n], and the first row to reach n creates
                            // that item. This relies on every row for the page selecting the same
                            // matching nodes in the same order. Example: rows A and B over nodes
                            // with IDs 4 and 7 give two items, each holding square, id, cid,
                            // itemID, A and B.
                            if (index2+1 > itemList.Count)
                        {
                                //Get derivato CID
                                derivatoCid = this.GetDerivatoCid(pabxIndividualsNodes[index1]);
                            //Create 'item' node and add it to the itemList
                            itemNode = xmlConfFile.CreateNode(XmlNodeType.Element, itemNodeName, string.Empty);
                            itemList.Add(itemNode);

                            // Build square node
                       
                            childNode = xmlConfFile.CreateNode(XmlNodeType.Element, IXNONIXSectionValidityChecker.SquareNode, string.Empty);
                            // The square comes from the removed item with the same l_der. If no
                            // removed item had this l_der, the lookup returns null, ToString
                            // throws, and the run ends as General.
                            childNode.InnerText = LDerSquareHash[pabxIndividualsNodes[index1].SelectSingleNode(IXNONIXSectionValidityChecker.LDerNode).InnerText].ToString();
                            itemNode.AppendChild(childNode);

                            // Build id node
                            childNode = xmlConfFile.CreateNode(XmlNodeType.Element, idNode, string.Empty);
                            childNode.InnerText = derivatoCid;
                            itemNode.AppendChild(childNode);

                            // Build cid node
                            childNode = xmlConfFile.CreateNode(XmlNodeType.Element, cidNode, string.Empty);
                            childNode.InnerText = derivatoCid;
                            itemNode.AppendChild(childNode);

                            // Build itemID node
                            childNode = xmlConfFile.CreateNode(XmlNodeType.Element, itemIdNode, string.Empty);   
                            // An itemID is taken only when an item is created, so later rows
                            // consume no numbers.
                            childNode.InnerText = (this.itemIdCounter++).ToString();
                            itemNode.AppendChild(childNode);
                        }
                        else
                        {
                                //Get item node from item list
                            itemNode = itemList[index2];    
                        }//end if ( index2+1 > itemList.Count)

                            // Advances only for matching nodes, which keeps it aligned with
                            // itemList across rows.
                            index2++;  //element counter

                        //Create node
                            childNode = xmlConfFile.CreateNode(XmlNodeType.Element, item.ItemPropRelPath.Trim(), string.Empty);
                        //Set value
                            childNode.InnerText = pabxIndividualsNodes[index1].SelectSingleNode(item.PABXParametersRelPath).InnerText;
                        //Add node
                        itemNode.AppendChild(childNode);

                        }
                        index1++;  //node counter

                    }//End foreach relevant

                }//End if item.PageId.Equals(pageId)

            }//End foreach IXNONIXSectionValidityCheckerItem

            // Add new GUI item nodes
            foreach (XmlNode xmlNode in itemList)
            {
                // New items go after all remaining children, so rebuilt items end up at the end of
                // the page.
                SecondPageNode.AppendChild(xmlNode);
            }//End foreach 
        }//End private void CheckSecondPageValidity

        /// <summary>
        /// Same rebuild as CheckSecondPageValidity, applied to linea urb items. Squares are keyed
        /// by ID instead of l_der, and every rebuilt item takes CID 109.
        /// </summary>
        private void CheckThirdPageValidity(XmlDocument xmlConfFile, XmlNode pabxParametersNode, XmlNode ThirdPageNode, string pageId)
        {
            XmlNode itemNode, childNode;
            XmlNodeList pabxIndividualsNodes,guiItemNodes;
            List<XmlNode> itemList;
            Hashtable IDSquareHash = new Hashtable();

            //Remove all linea urb item nodes
            List<int> relevantIDs = new List<int>();

            guiItemNodes = ThirdPageNode.SelectNodes(itemXpath + lineaUrbCid + "]");
            foreach (XmlNode item in guiItemNodes.Cast<XmlNode>().ToList())
            {
                relevantIDs.Add(System.Convert.ToInt32((item.SelectSingleNode(IXNONIXSectionValidityChecker.ConfIDNode).InnerText)));
                // Keyed by the ID text as written. Two removed items with the same ID make Add
                // throw.
                IDSquareHash.Add(item.SelectSingleNode(IXNONIXSectionValidityChecker.ConfIDNode).InnerText, item.SelectSingleNode(IXNONIXSectionValidityChecker.SquareNode).InnerText);
                ThirdPageNode.RemoveChild(item);
            }

            // Collect new GUI item nodes
            itemList = new List<XmlNode>();
            foreach (IXNONIXSectionValidityCheckerItem item in this.BTGUISVCIL.IXNONIXSectionValidityCheckerItems)
            {
                //Check ThirdPage
                if (item.PageId.Equals(pageId))
                {
                    pabxIndividualsNodes = pabxParametersNode.SelectNodes(item.PABXParametersRepeatedNode);
                    int index1 = 0;
                    int index2 = 0;
                    while (index1 < pabxIndividualsNodes.Count)
                    {
                        int thisConfID = System.Convert.ToInt32(pabxIndividualsNodes[index1].SelectSingleNode(IXNONIXSectionValidityChecker.ConfIDNode).InnerText);
                        if (relevantIDs.Contains(thisConfID))
                        {
                        // Same column-by-column build as the derivato pages: the n-th matching
                        // node of every row writes into itemList[n].
                        if (index2+1 > itemList.Count)
                        {
                            //Create 'item' node 
                            itemNode = xmlConfFile.CreateNode(XmlNodeType.Element, itemNodeName, string.Empty);
                            itemList.Add(itemNode);

                            // Build square node
                            childNode = xmlConfFile.CreateNode(XmlNodeType.Element, IXNONIXSectionValidityChecker.SquareNode, string.Empty);
                            childNode.InnerText = IDSquareHash[pabxIndividualsNodes[index1].SelectSingleNode(IXNONIXSectionValidityChecker.ConfIDNode).InnerText].ToString();
                            itemNode.AppendChild(childNode);

                            // Build id node
                            childNode = xmlConfFile.CreateNode(XmlNodeType.Element, idNode, string.Empty);
                            childNode.InnerText = lineaUrbCid;
                            itemNode.AppendChild(childNode);

                            // Build cid node
                            childNode = xmlConfFile.CreateNode(XmlNodeType.Element, cidNode, string.Empty);
                            childNode.InnerText = lineaUrbCid;
                            itemNode.AppendChild(childNode);

                            // Build itemID node
                            childNode = xmlConfFile.CreateNode(XmlNodeType.Element, itemIdNode, string.Empty);
                            // An itemID is consumed only when the item is created.
                            childNode.InnerText = (this.itemIdCounter++).ToString();
                            itemNode.AppendChild(childNode);
                        }
                        else
                        {
                                //Get item node from item list
                            itemNode = itemList[index2];      
                        }//end if ( index2+1 > itemList.Count)

                            index2++;  //element counter

                        //Create node
                        childNode = xmlConfFile.CreateNode(XmlNodeType.Element, item.ItemPropRelPath.Trim(), string.Empty);
                        //Set value
                            childNode.InnerText = pabxIndividualsNodes[index1].SelectSingleNode(item.PABXParametersRelPath).InnerText;
                        //Add node
                        itemNode.AppendChild(childNode);
                        }
                    index1++;  //node counter
                    }//End foreach relevant

                }//End if item.PageId.Equals(pageId)

            }//End foreach IXNONIXSectionValidityCheckerItem

            // Add new GUI item nodes
            foreach (XmlNode xmlNode in itemList)
            {
                // Rebuilt items go after all remaining children of the page.
                ThirdPageNode.AppendChild(xmlNode);
            }//End foreach 
        }//End private void CheckThirdPageValidity

        /// <summary>
        /// Returns 107 when the node's bt text is exactly "1" and 108 for any other value. A node
        /// without bt ends the run as General.
        /// </summary>
        private string GetDerivatoCid(XmlNode derivatoNode)
        {
            string retVal;

            string isBt;

            //Check bt
            isBt = derivatoNode.SelectSingleNode(BTNode).InnerText;
            if (isBt.Equals("1"))
            {
                retVal = derivatoBTCid;
            }
            else
            {
                retVal = derivatoNonBTCid;
            }

            return retVal;
        }//End private string GetDerivatoCid

        /// <summary>
        /// Locates the max item id in the file looking for 'itemID' tag
        /// </summary>
        private int GetMaxItemId(XmlDocument xmlConfFile)
        {
            XmlNodeList itemIdNodes;
            int newID;
            // Starting at 1 makes the first new itemID at least 2, even in a file with no itemID
            // nodes.
            int maxID = 1;

            //Collect all itemID nodes
            itemIdNodes = xmlConfFile.DocumentElement.SelectNodes("//" + itemIdNode);
            // The search covers the whole document, so itemID nodes outside the GUI pages count
            // too.
            if (null != itemIdNodes && itemIdNodes.Count > 0)
            {
                foreach (XmlNode idNode in itemIdNodes)
                {
                    // An empty or non-numeric itemID throws FormatException, which the caller
                    // reports as General.
                    newID = System.Convert.ToInt32(idNode.InnerText);
                    if (newID > maxID)
                    {
                        maxID = newID;
                    }
                }
            }

            return maxID;
        }

        #endregion Private Methods
    }//End class IXNONIXSectionValidityChecker
}
