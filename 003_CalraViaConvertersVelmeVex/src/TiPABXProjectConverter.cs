/*
 * Converts a PABX project between one old XML configuration file and a set of newer XML files,
 * driven by rows from CSV mapping files. FromSingleToNewMultiple loads the mapping and can first
 * trim surplus objects. It then opens or creates each destination document in a table keyed by
 * file name, copies the old nodes into them and writes them out. SetNewParametersDefault has to
 * run on the same instance afterwards, because it fills default values into that same table.
 * ConvertIXNONIXSection edits one saved file in place, FromNewMultipleToNewSingle maps back into a
 * single file, Close empties the shared state, and GetNode does the find-or-create work for every
 * path.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Text;

#region CalraVia Library

using CalraVia.Core;
using CalraVia.Core.Exceptions;
using CalraVia.Core.Utils;

#endregion //CalraVia Library

namespace CalraVia.Converters.VelmeVex
{


    /// <summary>
    /// Holds the mapping rows and the open destination documents between calls, so a later
    /// operation works on what an earlier one loaded. Failures inside the conversion blocks are
    /// reported as BTException with a converter error code.
    /// </summary>
    public class TiPABXProjectConverter : IVelmeVex
    {
        #region CONSTANTS


        /// <summary>
        /// File names of the four documents that make up a new project. loadNewConfFiles requires
        /// all four in one folder, and conf.xml is also the name of the single file that
        /// FromNewMultipleToNewSingle loads and saves.
        /// </summary>
        internal const string ConfXmlName                                       = "conf.xml";
        internal const string SchemaXmlName                                     = "schema.xml";
        internal const string ServiziXmlName                                    = "servizi.xml";
        internal const string RubricaXmlName                                    = "rubrica.xml";

        /// <summary>
        /// Root element of conf.xml and of the old single file. getCommonAttributes and
        /// createXmlConfFile build their header paths under this name.
        /// </summary>
        internal const string ConfXmlRoot                                       = "configuratore";

        /// <summary>
        /// ver_xml, creator_sw/name and creator_sw/ver_sw are the mandatory header children.
        /// getCommonAttributes reads them and createXmlConfFile writes them.
        /// </summary>
        internal const string XmlVerNode                                        = "ver_xml";

        internal const string SwCreatorNode                                     = "creator_sw";

        internal const string SwCreatorNameNode                                 = "name";

        internal const string SwCreatorVerNode                                  = "ver_sw";

        internal const string defaultPwd                                        = "<default-password>";

        internal const string tempExtraDir                                      = "extra";

        internal const string extraDescName                                     = "extra.xml";





        #region CONVERTER SPECIFIC FIELDS

        /// <summary>
        /// Destination paths that get special handling. For mod_accesso only the first source match
        /// is copied, even when it is nested. For dosa_serratura only one value per grandparent is
        /// kept. dosa_ch_gen defaults are set once for every urban line of each scenario.
        /// </summary>
        internal const string nodeLineeUrbaneModAccesso                         = @"servizi/linee_urbane/mod_accesso";
        internal const string nodeScenariScenarioLineeUrbaneDosaSerratura       = @"servizi/scenari/scenario/linee_urb/dosa_serratura";
        internal const string nodeScenariScenarioLineeUrbaneLineaUrbanaDosaChGen= @"servizi/scenari/scenario/linee_urb/linea_urb/dosa_ch_gen";

        /// <summary>
        /// Relative paths used by the dosa_ch_gen default case. In the second path the leading
        /// linea_urb step names the start node, and GetNode skips that step.
        /// </summary>
        internal const string lineeUrbaneLineaUrbanaRelativePath                = @"linee_urb/linea_urb";
        internal const string lineaUrbanaDosaChGenRelativePath                  = @"linea_urb/dosa_ch_gen";

        /// <summary>
        /// Object limits applied by CheckNumberOfObjects: at most eight derivato nodes and two
        /// linea_urbana nodes survive from the old file.
        /// </summary>
        internal const int maxDer                                               = 8;
        internal const int maxLinUrb                                            = 2;
        internal const int maxAux                                               = 4;

        #endregion //CONVERTER SPECIFIC FIELDS

        #endregion


        #region FILES CONVERTER SPECIFIC ATTRIBUTES

        /// <summary>
        /// GUI items of the old file, chosen by their cid child. CheckNumberOfObjects removes those
        /// whose l_der (cid 107 and 108) or ID (cid 109) no longer refers to a kept object. These
        /// paths are relative to the document root element.
        /// </summary>
        internal const string XPathGuiBTDerivatoNode                            = @"gui/page/item[cid=107]";
        internal const string XPathGuiNoBTDerivatoNode                          = @"gui/page/item[cid=108]";
        internal const string XPathGuiLineaUrbanaNode                           = @"gui/page/item[cid=109]";

        /// <summary>
        /// Old-file paths relative to the root element, plus the derivato and linea_urb children
        /// that are searched inside each scenario.
        /// </summary>
        internal const string XPathOldDerivatoNode                              = @"pabx_parameters/derivati/derivato";
        internal const string XPathOldLineaUrbanaNode                           = @"pabx_parameters/linee_urbane/linea_urbana";
        internal const string XPathOldScenarioNode                              = @"pabx_parameters/scenario";
        internal const string XPathOldRelScenDerNode                            = @"derivato";
        internal const string XPathOldRelScenLinUrbNode                         = @"linea_urb";

        #endregion //FILES CONVERTER SPECIFIC ATTRIBUTES

        /// <summary>
        /// Mapping rows loaded from CSVConversionInfoFile. Each row gives a source path, a
        /// destination path, a destination file name and a root element name. The rows are loaded
        /// again at the start of each conversion.
        /// </summary>
        private TiPABXConvertionFileItemList TiPABXCFIL;

        /// <summary>
        /// Maps each destination file name to its XmlDocument. It is filled by loadNewXmlConfFiles
        /// or loadNewConfFiles, changed in memory by the conversion steps, and written out by
        /// writeNewConfFiles. loadNewXmlConfFiles skips names that are already present, so later
        /// calls keep working on the same documents.
        /// </summary>
        private Hashtable htFileNameXmlDoc;

        // FIELDS

        #region PROPERTIES

        public string WorkingFolder { get; set; }
        /// <summary>
        /// CSV paths for the main mapping and for the gui edits done by ConvertIXNONIXSection.
        /// Neither file is read until a conversion method runs.
        /// </summary>
        public string CSVConversionInfoFile { get; set; }
        public string CSVBTGUIConversionInfoFile { get; set; }
        public string ExtraVersion { get; set; }
        public string ExtraSoftwareName { get; set; }
        public string ExtraSoftwareVersion { get; set; }

        #endregion //PROPERTIES

        /// <summary>
        /// Only stores the paths and creates empty state; no file is touched at construction.
        /// </summary>
        public TiPABXProjectConverter(string workingFolder, string conversionInfoFile, string IXNONIXConversionInfoFile)
        {
            TiPABXCFIL = new TiPABXConvertionFileItemList();
            htFileNameXmlDoc = new Hashtable();

            WorkingFolder = workingFolder;
            CSVConversionInfoFile = conversionInfoFile;
            CSVBTGUIConversionInfoFile = IXNONIXConversionInfoFile;
        }

        /// <summary>
        /// Runs the three-argument constructor, then stores the three Extra values.
        /// </summary>
        public TiPABXProjectConverter(string workingFolder, string conversionInfoFile, string IXNONIXConversionInfoFile, string extraVersion, string extraSoftwareName, string extraSoftwareVersion)
            :this(workingFolder, conversionInfoFile, IXNONIXConversionInfoFile)
        {
           
            ExtraVersion            = extraVersion;
            ExtraSoftwareName       = extraSoftwareName;
            ExtraSoftwareVersion    = extraSoftwareVersion;

        }

        /// <summary>
        /// Rows are processed in CSV order, and the matches of each row are placed by index: the
        /// i-th source match goes into the i-th instance of the destination path. Nothing is
        /// written until every row has been copied, so a failure in a row stops before any file of
        /// this run is written.
        /// </summary>
        public void FromSingleToNewMultiple(string oldConfFileFullPath, string newConfFilePath, bool executeObjectNumberCheck)
        {
            System.Console.WriteLine("[ProjectFileManager][FromSingleToNewMultiple]");

            TiPABXCFIL.loadCSVConversionInfoFile(CSVConversionInfoFile);

            if (File.Exists(oldConfFileFullPath))
            {

                // An empty or missing mapping list is reported as
                // CONVERTER_CONVERT_FILE_EXTENSION_NOT_EXISTS instead of producing empty output.
                if (TiPABXCFIL.TiPABXConvertionFileItems != null && TiPABXCFIL.TiPABXConvertionFileItems.Count > 0)
                {

                    string creatorSoftwareName;
                    string creatorSoftwareVersion;
                    string xmlVersion;

                    XmlDocument oldXmlConfFile = new XmlDocument();
                    // With no resolver, external references such as DTDs are not fetched while
                    // loading.
                    oldXmlConfFile.XmlResolver = null;

                    try
                    {
                        oldXmlConfFile.Load(oldConfFileFullPath);

                        // Objects number check

                        if (executeObjectNumberCheck)
                        {
                            // Trims surplus derivato and linea_urbana nodes, together with their
                            // scenario and gui references, in the loaded copy only. The old file
                            // on disk is not rewritten.
                            CheckNumberOfObjects(oldXmlConfFile);
                        }

                        // Initialize new configuration files

                        getCommonAttributes(oldXmlConfFile, ConfXmlRoot, out xmlVersion, out creatorSoftwareName, out creatorSoftwareVersion);

                        // The version and creator values come from the old file's header and are
                        // written into any destination file that has to be created from scratch.
                        loadNewXmlConfFiles(newConfFilePath, xmlVersion, creatorSoftwareName, creatorSoftwareVersion);

                        // copy the fields

                        XmlDocument newXmlConfFile;
                        XmlNodeList xmlNodeList;
                        XmlNode startNode, destinationNode;

                        string GFXNodeXPath, relativePath;

                        int indexChildElement;

                        // Loop to convert each line of the csv conversion file
                        foreach (TiPABXConvertionFileItem item in TiPABXCFIL.TiPABXConvertionFileItems)
                        {
                            // Picks the in-memory document this row writes into.
                            // loadNewXmlConfFiles has already added one for every destination name
                            // in the mapping.
                            newXmlConfFile = (XmlDocument)htFileNameXmlDoc[item.DestinationXMLFile];

                            // Check if the current field is a single element or it belongs to a group of elements, example:
                            // <scenari>
                            //  <scenario>
                            //      <linee_urb>
                            //             <linea_urb>
                            //                  <dosa_ch_gen>1</dosa_ch_gen> 
                            //             </linea_urb>
                            //      </linee_urb>
                            //  </scenario>
                            // </scenari>
                            if (!IsNested(oldXmlConfFile, item.OldFieldName, out GFXNodeXPath, out relativePath) || item.NewFieldName.Equals(nodeLineeUrbaneModAccesso))
                            {
                            #region single line

                                // Single case: the path has no repeating grandparent, or the
                                // number of grandparents equals the number of matches, so each
                                // match maps directly to one destination instance. mod_accesso is
                                // sent here even when it is nested.
                                indexChildElement = 0;

                                // Select all existing XmlNode (if more with the same XPath)
                                xmlNodeList = oldXmlConfFile.SelectNodes(item.OldFieldName);

                                // If more XmlNode with the same XPath exist, it will be created other instances with the same
                                // structure and copied the values of each nodes.
                                // If the source XPath return one node, then others specified new nodes will be created if don't exist.
                                if (xmlNodeList != null && xmlNodeList.Count > 0)
                                {
                                    // Example: three matches use indexes 0, 1 and 2. GetNode
                                    // appends the first one under the existing parent; for the
                                    // others it reuses or clones the parent, so each value sits in
                                    // its own instance.
                                    foreach (XmlNode node in xmlNodeList)
                                    {
                                        // Writes a console trace line for one source path; the
                                        // copy does not depend on it.
                                        if (item.OldFieldName == "configuratore/pabx_parameters/derivati/max_der")
                                        {
                                            System.Console.WriteLine("trovato max_der");
                                            
                                        }
                                        // The destination path starts with the root element's
                                        // name, and GetNode skips that step because the start node
                                        // is that root.
                                        startNode = newXmlConfFile.DocumentElement;
                                        destinationNode = GetNode(newXmlConfFile, startNode, item.NewFieldName, node.NodeType, indexChildElement);

                                        // Copies text and child structure, but not attributes,
                                        // into the node GetNode just created.
                                        CopyNodeRecursive(newXmlConfFile, node, destinationNode);
                                        indexChildElement++;

                                        // used for mod_accesso, the request is to set the mod_accesso to the first urb line
                                        if (item.NewFieldName.Equals(nodeLineeUrbaneModAccesso))
                                            break;
                                    }
                                }
                            #endregion
                            }
                            else
                            {
                            
                            #region nested
                                if (item.OldFieldName == "configuratore/pabx_parameters/derivati/max_der")
                                {
                                    System.Console.WriteLine("trovato max_der");
                                }

                                // Nested case: the source path repeats under several grandparents,
                                // with a leaf count different from the grandparent count, so
                                // values are copied one grandparent at a time.
                                string GFdNodeXPath, relPath, extRelPath, GFNodeName, uniqueNodeName;
                                int indexGFElement;
                                // Maps the source grandparent to the matching step in the
                                // destination path. Example: a source grandparent ending in
                                // scenario with destination
                                // servizi/scenari/scenario/linee_urb/linea_urb/dosa_ch_gen gives
                                // grandparent path servizi/scenari/scenario, relative path
                                // linee_urb/linea_urb/dosa_ch_gen, and extended path
                                // scenario/linee_urb/linea_urb/dosa_ch_gen.
                                GetDestinationRelativePaths(item.NewFieldName, GFXNodeXPath, out GFdNodeXPath, out relPath, out extRelPath, out GFNodeName);

                                indexChildElement = 0;

                                // Select all existing XmlNode (if more with the same XPath are found)
                                xmlNodeList = oldXmlConfFile.SelectNodes(GFXNodeXPath);

                                // If more XmlNode with the same XPath exist, it will be created other instances with the same
                                // structure and copied the values of each nodes.
                                if (xmlNodeList != null && xmlNodeList.Count > 0)
                                {

                                    // Create the missing grand parent nodes in the destination
                                    if (newXmlConfFile.SelectNodes(GFdNodeXPath).Count < xmlNodeList.Count)
                                    {
                                        // Each pass appends one destination grandparent, because
                                        // GetNode always creates the last step for index 0. The
                                        // loop stops once the counts match; with three source
                                        // grandparents and one destination grandparent it runs
                                        // twice. When the destination has an extra level under the
                                        // grandparent, that intermediate node is requested as
                                        // well.
                                        foreach (XmlNode node in xmlNodeList)
                                        {
                                            startNode = newXmlConfFile.DocumentElement;
                                            destinationNode = GetNode(newXmlConfFile, startNode, GFdNodeXPath, node.NodeType, 0);
                                            if (IsDestinationWithMoreLevels(GFNodeName, item.NewFieldName, out uniqueNodeName))
                                            {
                                                destinationNode = GetNode(newXmlConfFile, newXmlConfFile.DocumentElement, GFdNodeXPath + "/" + uniqueNodeName, node.NodeType, indexChildElement);
                                            }
                                            indexChildElement++;
                                            if (newXmlConfFile.SelectNodes(GFdNodeXPath).Count == xmlNodeList.Count)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    else if (IsDestinationWithMoreLevels(GFNodeName, item.NewFieldName, out uniqueNodeName) && newXmlConfFile.SelectNodes(GFdNodeXPath + "/" + uniqueNodeName).Count < xmlNodeList.Count)
                                    {
                                        // The grandparents are already enough but the intermediate
                                        // level is not, so one intermediate node is requested per
                                        // source grandparent, by index.
                                        foreach (XmlNode node in xmlNodeList)
                                        {
                                            startNode = newXmlConfFile.DocumentElement;
                                            destinationNode = GetNode(newXmlConfFile, startNode, GFdNodeXPath + "/" + uniqueNodeName, node.NodeType, indexChildElement);
                                            indexChildElement++;
                                        }

                                    }

                                    // From here on, the k-th source grandparent pairs with the
                                    // k-th destination grandparent (or its intermediate child),
                                    // which the steps above have made available.
                                    indexGFElement = 0;

                                    foreach (XmlNode GFnode in xmlNodeList)
                                    {
                                        // These are the leaf values below this grandparent,
                                        // selected by the source relative path. Leaf indexes
                                        // restart at zero for every grandparent.
                                        XmlNodeList optionsList = GFnode.SelectNodes(relativePath);

                                        indexChildElement = 0;

                                        if (IsDestinationWithMoreLevels(GFNodeName, item.NewFieldName, out uniqueNodeName))
                                        {
                                            destinationNode = newXmlConfFile.SelectNodes(GFdNodeXPath + "/" + uniqueNodeName)[indexGFElement];
                                        }
                                        else
                                        {
                                            destinationNode = newXmlConfFile.SelectNodes(GFdNodeXPath)[indexGFElement];
                                        }
                                        foreach (XmlNode node in optionsList)
                                        {
                                            if (IsDestinationWithMoreLevels(GFNodeName, item.NewFieldName, out uniqueNodeName))
                                            {
                                                // With an intermediate level, the start node is that
                                                // intermediate node. The grandparent step is
                                                // therefore dropped, and the intermediate name
                                                // becomes the first step, which GetNode skips.
                                                startNode = GetNode(newXmlConfFile, destinationNode, extRelPath.Replace(GFNodeName + "/", String.Empty), node.NodeType, indexChildElement);
                                            }
                                            else
                                            {
                                                // Here the start node is the grandparent itself, and
                                                // the first step of the extended path names it.
                                                startNode = GetNode(newXmlConfFile, destinationNode, extRelPath, node.NodeType, indexChildElement);
                                            }
                                            CopyNodeRecursive(newXmlConfFile, node, startNode);

                                            indexChildElement++;

                                            // used for nodeScenariScenarioLineeUrbaneDosaSerratura, according to the source XML file, the destination max_num must be 1.
                                            if (item.NewFieldName.Equals(nodeScenariScenarioLineeUrbaneDosaSerratura))
                                                break;
                                        }
                                        indexGFElement++;
                                    }
                                }
                            #endregion
                            }
                        }

                        // Save to hard disk the new configuration files

                        writeNewConfFiles(newConfFilePath);

                    }
                    catch (Core.Exceptions.BTException ex)
                    {
                        // BTExceptions from inner steps pass through with their own code. Any
                        // other failure, such as a parse error, a missing node or a file error,
                        // becomes CONVERTER_ERROR_XML_NODE.
                        throw ex;
                    }
                    catch
                    {
                        throw new Core.Exceptions.BTException(ExceptionCode.CONVERTER_ERROR_XML_NODE);
                    }

                }

                else
                {
                    throw new Core.Exceptions.BTException(ExceptionCode.CONVERTER_CONVERT_FILE_EXTENSION_NOT_EXISTS);
                }

            }
            else
            {
                throw new Core.Exceptions.BTException(ExceptionCode.CONVERTER_INPUT_CONF_FILE_NOT_EXISTS);
            }
            
        }
        
        /// <summary>
        /// Insert and setting the new parameter specific for the new version
        /// </summary>
        /// <param name="newParamDefaultFullPath">the csv file with the new parameter description and default value</param>
        /// <param name="newConfFilePath">the temp directory</param>
        public void SetNewParametersDefault(string newParamDefaultFullPath, string newConfFilePath)
        {
            // Works on the documents left in the table by an earlier conversion on this instance,
            // and writes them all again at the end. Without them it fails with
            // CONVERTER_PROJECT_FILE_NOT_LOADED.
            try
            {
                #region variables declaration

                int indexChildElement;

                XmlDocument xmlDoc;

                XmlNode startNode, destinationNode;

                XmlNodeList repeatedSourceNodes;

                TiPABXNewParameterDefaultItemList newParamDefautItemList = new TiPABXNewParameterDefaultItemList();

                #endregion //variables declaration

                newParamDefautItemList.loadCSVConversionInfoFile(newParamDefaultFullPath);

                if (htFileNameXmlDoc != null && htFileNameXmlDoc.Count > 0)
                {
                    XmlNodeList xmlNodeList;
                    foreach (TiPABXNewParameterDefaultItem item in newParamDefautItemList.TiPABXNewParameterDefaultItems)
                    {
                        // A destination name that is not in the table yields null here, and the
                        // next access fails; that failure is reported as CONVERTER_ERROR_XML_NODE.
                        xmlDoc = (XmlDocument)htFileNameXmlDoc[item.DestinationXMLFile];
                        // A non-blank RepeatedNodeXPath means one default node per existing
                        // repeated node. A blank one means a single node under the root.
                        if (item.RepeatedNodeXPath != null && !item.RepeatedNodeXPath.Trim().Equals(String.Empty))
                        {
                            if (!item.NewNodeXPath.Equals(nodeScenariScenarioLineeUrbaneLineaUrbanaDosaChGen))
                            {
                                // The repeated nodes are only counted. The i-th pass asks GetNode
                                // for the i-th instance of the new path, so three repeated nodes
                                // give three default nodes placed in three instances.
                                indexChildElement = 0;

                                repeatedSourceNodes = xmlDoc.SelectNodes(item.RepeatedNodeXPath);

                                if (repeatedSourceNodes != null && repeatedSourceNodes.Count > 0)
                                {
                                    foreach (XmlNode childNode in repeatedSourceNodes)
                                    {
                                        startNode = xmlDoc.DocumentElement;
                                        destinationNode = GetNode(xmlDoc, startNode, item.NewNodeXPath, XmlNodeType.Element, indexChildElement);
                                        destinationNode.InnerText = item.DefaultValue;
                                        indexChildElement++;
                                    }
                                }
                            }
                            else
                            {
                                // dosa_ch_gen case: for every repeated node, each
                                // linee_urb/linea_urb child gets its own dosa_ch_gen, created with
                                // that linea_urb node as the start node.
                                repeatedSourceNodes = xmlDoc.SelectNodes(item.RepeatedNodeXPath);

                                foreach (XmlNode node in repeatedSourceNodes)
                                {
                                    xmlNodeList = node.SelectNodes(lineeUrbaneLineaUrbanaRelativePath);
                                    indexChildElement = 0;
                                    foreach (XmlNode relNode in xmlNodeList)
                                    {
                                        destinationNode = GetNode(xmlDoc, relNode, lineaUrbanaDosaChGenRelativePath, XmlNodeType.Element, indexChildElement);
                                        indexChildElement++;
                                        destinationNode.InnerText = item.DefaultValue;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // GetNode with index 0 appends a new last node even if one already
                            // exists; its text is then set to the default.
                            startNode = xmlDoc.DocumentElement;
                            destinationNode = GetNode(xmlDoc, startNode, item.NewNodeXPath, XmlNodeType.Element, 0);

                            destinationNode.InnerText = item.DefaultValue;
                        }
                    }

                    // Save to hard disk the new configuration files

                    writeNewConfFiles(newConfFilePath);

                }
                else
                {
                    throw new Core.Exceptions.BTException(ExceptionCode.CONVERTER_PROJECT_FILE_NOT_LOADED);
                }
            }
            catch (Core.Exceptions.BTException ex)
            {
                throw ex;
            }
            catch
            {
                throw new Core.Exceptions.BTException(ExceptionCode.CONVERTER_ERROR_XML_NODE);
            }
        }

        /// <summary>
        /// Edits one saved file in place using the second CSV, then appends a fixed gui page and
        /// saves over the same path. A missing file throws CONVERTER_INPUT_CONF_FILE_NOT_EXISTS; an
        /// empty CSV list leaves the file untouched and unsaved.
        /// </summary>
        public void ConvertIXNONIXSection(string newConfFileFullPath)
        {
            if (File.Exists(newConfFileFullPath))
            {
                IXNONIXConvertionFileItemList BTGUICFIL = new IXNONIXConvertionFileItemList();

                BTGUICFIL.loadCSVConversionInfoFile(CSVBTGUIConversionInfoFile);

                if (BTGUICFIL.IXNONIXConvertionFileItems != null && BTGUICFIL.IXNONIXConvertionFileItems.Count > 0)
                {
                    XmlDocument newXmlConfFile = new XmlDocument();
                    newXmlConfFile.XmlResolver = null;
                    try
                    {
                        // Load the new configuration files
                        newXmlConfFile.Load(newConfFileFullPath);

                        // read from csv at each row the new item to save
                        XmlNode rootElement = newXmlConfFile.DocumentElement;
                        XmlNode newNode;
                        XmlNodeList xmlNodeList;
                        string newNodeParentNode;
                        string newNodeName;

                        foreach (IXNONIXConvertionFileItem item in BTGUICFIL.IXNONIXConvertionFileItems)
                        {
                            // Rows whose field ends in /item address whole gui items: with Add set
                            // to 0, every item with that cid is removed, and other Add values do
                            // nothing for these rows. Paths are relative to the root element.
                            if (item.FieldName.EndsWith("/item"))
                            {
                                if (item.Add.Trim().Equals("0"))
                                {
                                    xmlNodeList = rootElement.SelectNodes(item.FieldName + "[cid=" + item.CID + "]");
                                    // The matches are copied to a list first, so nodes are not
                                    // removed while the selection is still being enumerated.
                                    List<XmlNode> nodesToRemove = new List<XmlNode>();
                                    foreach (XmlNode tempNode in xmlNodeList)
                                    {
                                        nodesToRemove.Add(tempNode);
                                    }
                                    foreach (XmlNode tempNode in nodesToRemove)
                                    {
                                        tempNode.ParentNode.RemoveChild(tempNode);
                                    }
                                }
                            }
                            else 
                            {
                                // Other rows address one child of an item. Example: a/b/item/x
                                // splits into parent a/b/item and name x, and the parent is then
                                // selected with [cid=CID].
                                newNodeParentNode   = item.FieldName.Substring(0, item.FieldName.LastIndexOf("/"));
                                newNodeName         = item.FieldName.Replace(newNodeParentNode + "/", String.Empty);

                                // Select all existing XmlNode (if more with the same XPath?)
                                xmlNodeList = rootElement.SelectNodes(newNodeParentNode + "[cid=" + item.CID + "]");

                                if (item.Add.Trim().Equals("0"))
                                {
                                    // remove the node if existing
                                    foreach (XmlNode tempNode in xmlNodeList)
                                    {
                                        // Removes only the first child with that name from each
                                        // matching parent.
                                        if (tempNode.SelectSingleNode(newNodeName)!=null)
                                            tempNode.RemoveChild(tempNode.SelectSingleNode(newNodeName));
                                    }
                                }
                                else
                                {
                                    // Create the new element
                                    foreach (XmlNode tempNode in xmlNodeList)
                                    {
                                        // An Add value other than 0 appends a new child with the
                                        // default text to every matching parent, even if a child
                                        // with that name is already there.
                                        newNode = newXmlConfFile.CreateNode(XmlNodeType.Element, newNodeName, String.Empty);
                                        newNode.InnerText = item.DefaultValue;

                                        // Append the new XmlNode with its value
                                        tempNode.AppendChild(newNode);
                                    }
                                }

                            }
                        }

                        // Create the new pabx page
                        newNode = rootElement.SelectSingleNode("gui");
                        // If the root has no gui child this throws, and the failure is reported as
                        // CONVERTER_ERROR_XML_NODE.
                        createPABXPage(newNode);

                        // Save to hard disk the new configuration files
                        newXmlConfFile.Save(newConfFileFullPath);

                    }
                    catch (Core.Exceptions.BTException ex)
                    {
                        throw ex;
                    }
                    catch
                    {
                        throw new Core.Exceptions.BTException(ExceptionCode.CONVERTER_ERROR_XML_NODE);
                    }
                }
            }
            else
            {
                throw new Core.Exceptions.BTException(ExceptionCode.CONVERTER_INPUT_CONF_FILE_NOT_EXISTS);
            }
        }

        /// <summary>
        /// Reverse direction: OldFieldName is looked up in the new-format document named by each
        /// row, and NewFieldName is built in the single conf.xml. An empty mapping makes the method
        /// return without doing anything, and nested rows are rejected with CONVERTER_NODE_NESTED.
        /// </summary>
        public void FromNewMultipleToNewSingle(string newConfFileFullPath, string oldConfFilePath)
        {
            TiPABXCFIL.loadCSVConversionInfoFile(CSVConversionInfoFile);

            if (TiPABXCFIL.TiPABXConvertionFileItems != null && TiPABXCFIL.TiPABXConvertionFileItems.Count > 0)
            {
                // loadNewConfFiles needs all four files in the folder and a table that does not
                // yet hold those names. Hashtable.Add throws on a duplicate key, which is reported
                // as CONVERTER_ERROR_XML_NODE.
                try
                {
                    // Load the new configuration files
                    loadNewConfFiles(newConfFileFullPath);


                    // Initialize old configuration file
                    string creatorSoftwareName;
                    string creatorSoftwareVersion;
                    string xmlVersion;
                    // The header values for a newly built single file come from the new conf.xml.
                    getCommonAttributes((XmlDocument)htFileNameXmlDoc[ConfXmlName], ConfXmlRoot, out xmlVersion, out creatorSoftwareName, out creatorSoftwareVersion);

                    // The path indicates a directory
                    XmlDocument oldXmlConfFile;

                    string GFXNodeXPath, relativePath;

                    // When no file exists at oldConfFilePath, a new single document is built from
                    // the header values. Otherwise conf.xml inside that path is loaded and
                    // extended.
                    if (!File.Exists(oldConfFilePath))
                    {
                        oldXmlConfFile = createXmlConfFile(ConfXmlRoot, xmlVersion, creatorSoftwareName, creatorSoftwareVersion);
                    }
                    else
                    {
                        oldXmlConfFile = new XmlDocument();
                        oldXmlConfFile.XmlResolver = null;
                        oldXmlConfFile.Load(Path.Combine(oldConfFilePath, ConfXmlName));
                    }

                    XmlDocument newXmlConfFile;
                    XmlNodeList xmlNodeList;
                    XmlNode startNode;
                    XmlNode destinationNode;

                    int indexChildElement;

                    // Loop to convert each line of the csv conversion file
                    foreach (TiPABXConvertionFileItem item in TiPABXCFIL.TiPABXConvertionFileItems)
                    {
                        newXmlConfFile = (XmlDocument)htFileNameXmlDoc[item.DestinationXMLFile];

                        // Check if the current field is a single element or it belongs to a group of elements, example:
                        // <scenari>
                        //  <scenario>
                        //      <linee_urb>
                        //             <linea_urb>
                        //                  <dosa_ch_gen>1</dosa_ch_gen> 
                        //             </linea_urb>
                        //      </linee_urb>
                        //  </scenario>
                        // </scenari>
                        if (IsNested(newXmlConfFile, item.OldFieldName, out GFXNodeXPath, out relativePath))
                        {
                            // to throw exception for not supported cases!
                            throw new Core.Exceptions.BTException(ExceptionCode.CONVERTER_NODE_NESTED);
                        }
                        //  Case not nested
                        else
                        {

                            // Each match goes into the i-th instance of the destination path in
                            // the single file, as in the forward single case.
                            indexChildElement = 0;

                            // Select all existing XmlNode (if more with the same XPath)
                            xmlNodeList = newXmlConfFile.SelectNodes(item.OldFieldName);

                            // If more XmlNode with the same XPath exist, it will be created other instances with the same
                            // structure and copied the values of each nodes.
                            // If the source XPath return one node, then others specified new nodes will be created if don't exist.
                            if (xmlNodeList != null && xmlNodeList.Count > 0)
                            {
                                foreach (XmlNode node in xmlNodeList)
                                {
                                    startNode = oldXmlConfFile.DocumentElement;
                                    destinationNode = GetNode(oldXmlConfFile, startNode, item.NewFieldName, node.NodeType, indexChildElement);

                                    CopyNodeRecursive(oldXmlConfFile, node, destinationNode);
                                    indexChildElement++;
                                }
                            }
                        }
                    }
                    
                    // Check the destination directory
                    if (!Directory.Exists(oldConfFilePath))
                        Directory.CreateDirectory(oldConfFilePath);

                    // Save to hard disk the old configuration files
                    oldXmlConfFile.Save(Path.Combine(oldConfFilePath, ConfXmlName));

                }
                catch (Core.Exceptions.BTException ex)
                {
                    throw ex;
                }
                catch
                {
                    throw new Core.Exceptions.BTException(ExceptionCode.CONVERTER_ERROR_XML_NODE);
                }
            }
        }

        /// <summary>
        /// The list and the table are emptied and their fields set to null only when they hold
        /// entries; an empty list or table is left in place.
        /// </summary>
        public void Close()
        {
            if (TiPABXCFIL != null && TiPABXCFIL.TiPABXConvertionFileItems != null && TiPABXCFIL.TiPABXConvertionFileItems.Count > 0)
            {
                TiPABXCFIL.TiPABXConvertionFileItems.Clear();
                TiPABXCFIL = null;
            }

            if (htFileNameXmlDoc != null && htFileNameXmlDoc.Count > 0)
            {
                htFileNameXmlDoc.Clear();
                htFileNameXmlDoc = null;
            }
        }

        #region PRIVATE METHODS

        #region COMMONS

        /// <summary>
        /// Get mandatory attributes for the new xml schema
        /// </summary>
        /// <param name="xmlDoc">the xml document object</param>
        /// <param name="root">the root element</param>
        /// <param name="xmlVersion">the xml version</param>
        /// <param name="creatorSoftwareName">the name of the software that create this file</param>
        /// <param name="creatorSoftwareVersion">the version of the software that create this file</param>
        private void getCommonAttributes(XmlDocument xmlDoc, string root, out string xmlVersion, out string creatorSoftwareName, out string creatorSoftwareVersion)
        {
            // The paths start from the document, so root must be the root element's name. A
            // missing node makes InnerText throw, and this is reported as
            // CONVERTER_ERROR_MANDATORY_ATTRIBUTE.
            try
            {
                xmlVersion = xmlDoc.SelectSingleNode(root + "/" + XmlVerNode).InnerText;
                creatorSoftwareName = xmlDoc.SelectSingleNode(root + "/" + SwCreatorNode + "/" + SwCreatorNameNode).InnerText;
                creatorSoftwareVersion = xmlDoc.SelectSingleNode(root + "/" + SwCreatorNode + "/" + SwCreatorVerNode).InnerText;
            }
            catch
            {
                throw new Core.Exceptions.BTException(ExceptionCode.CONVERTER_ERROR_MANDATORY_ATTRIBUTE);
            }
        }

        /// <summary>
        /// Create a new XmlDocument with root element and mandatory fields
        /// </summary>
        /// <param name="root">the root element</param>
        /// <param name="verXmlVal">the version of the schema</param>
        /// <param name="creatorNameVal">the name of the software that create this file</param>
        /// <param name="creatorVerSwVal">the version of the software that create this file</param>
        /// <returns>new XmlDocument</returns>
        private XmlDocument createXmlConfFile(string root, string verXmlVal, string creatorNameVal, string creatorVerSwVal)
        {
            // Produces the root element, then ver_xml holding the version, then creator_sw holding
            // name and ver_sw. The root name and the version are spliced into markup text, so they
            // must be a valid element name and plain text, or LoadXml throws. The creator name and
            // version go in as text nodes and are escaped.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(@"<?xml version=""1.0"" encoding=""utf-8""?><" + root + @"><" + XmlVerNode + @">" + verXmlVal + @"</" + XmlVerNode + @"></" + root + @">");
            XmlElement elem = xmlDoc.CreateElement(SwCreatorNode);
            xmlDoc.DocumentElement.AppendChild(elem);
            XmlElement name = xmlDoc.CreateElement(SwCreatorNameNode);
            XmlText nameVal = xmlDoc.CreateTextNode(creatorNameVal);
            elem.AppendChild(name);
            // LastChild is the element just appended, so the text lands inside name, and in the
            // same way inside ver_sw below.
            elem.LastChild.AppendChild(nameVal);
            XmlElement ver = xmlDoc.CreateElement(SwCreatorVerNode);
            XmlText verVal = xmlDoc.CreateTextNode(creatorVerSwVal);
            elem.AppendChild(ver);
            elem.LastChild.AppendChild(verVal);

            return xmlDoc;
        }

        /// <summary>
        /// Check if this node is nested in the old configuration file
        /// </summary>
        /// <param name="xmlDoc">the xml document object</param>
        /// <param name="XPath">the xml node XPath</param>
        /// <param name="GFXPath">the xml node XPath parent</param>
        /// <param name="relativePath">the xml node relative path (to be used with recursive function)</param>
        /// <returns>true if the specified xml node is nested, false otherwise</returns>
        private bool IsNested(XmlDocument xmlDoc, string XPath, out string GFXPath, out string relativePath)
        {
            // Select all Xml element with the specified XPath
            XmlNodeList xmlNodeList = xmlDoc.SelectNodes(XPath);

            // Check if there is at least one XmlNode with the specified XPath
            if (xmlNodeList != null && xmlNodeList.Count > 0)
            {
                // Only the first match's depth is checked. It must sit at least three levels deep,
                // meaning its parent's parent is an element and not the document.
                XmlNode destNode = xmlNodeList[0];

                // Check if this node has at least two parent
                // Example:
                // xmlNode -> it has at least two XmlNode as a parent. 
                if (destNode.ParentNode != null && !(destNode.ParentNode.ParentNode is XmlDocument) && destNode.ParentNode.ParentNode != null)
                {
                    // Strips two steps to get the grandparent path. Example: r/a/b/c gives r/a/b,
                    // then r/a. With three a nodes and five c nodes the path is nested, with
                    // grandparent r/a and relative path b/c. With three a and three c nodes, or
                    // with a single a node, it is not nested.
                    string tempXPath = XPath.Substring(0, XPath.LastIndexOf("/"));

                    // Get the grand parent of the current node
                    string destGrandFather = tempXPath.Substring(0, tempXPath.LastIndexOf("/"));

                    // Select all Xml element with grand parent specified XPath
                    XmlNodeList xmlGrandFatherNodeList = xmlDoc.SelectNodes(destGrandFather);

                    // Check if there is more than one grand parent and nodeList of XPath specified is not equals 
                    // of nodeList of granfather XPath specified 
                    if (xmlGrandFatherNodeList.Count > 1 && xmlGrandFatherNodeList.Count != xmlNodeList.Count)
                    {
                        GFXPath = destGrandFather;

                        // Get the XPath node relative to its GrandFather
                        relativePath = XPath.Replace(GFXPath + "/", String.Empty);

                        return true;
                    }
                }
            }

            // Not nested, or no match at all: both outputs are empty strings.
            GFXPath = String.Empty;
            relativePath = String.Empty;
            return false;
        }

        /// <summary>
        /// Get the node specified as xPath.
        /// If the node does not exist, it is created
        /// </summary>
        /// <param name="newXmlConfFile">the XmlDocument object</param>
        /// <param name="startNode">the starting XmlNode</param>
        /// <param name="XPath">the XmlNode of research</param>
        /// <param name="nodeType">the XMLNodeType of the new node to be created</param>
        /// <param name="childIndex">the child index of the node with the specified Xpath</param>
        /// <returns>the new XmlNode</returns>
        private XmlNode GetNode(XmlDocument newXmlConfFile, XmlNode startNode, string XPath, XmlNodeType nodeType, int childIndex)
        {
            // Walks the path one step at a time from startNode and creates whatever is missing.
            // The first step is skipped because it names startNode itself, so a path without a
            // slash returns startNode unchanged.
            XmlNode tempNode = startNode;

            string[] arrayNodePath = XPath.Split('/');

            XmlNodeList xmlNodeList;
            XmlNode node, nodeParent, nodeClone;

            for (int i = 1; i < arrayNodePath.Length; i++)
            {
                // Check if the node exist
                xmlNodeList = tempNode.SelectNodes(arrayNodePath[i]);
                // A node is created when the step has no match, or at the last step for index 0.
                // Index 0 at the last step therefore always appends a fresh node, even if matches
                // exist.
                if (xmlNodeList == null || xmlNodeList.Count <= 0 || (i == arrayNodePath.Length - 1 && childIndex == 0))
                {
                    node = newXmlConfFile.CreateNode(nodeType, arrayNodePath[i], String.Empty);
                    tempNode.AppendChild(node);
                    tempNode = node;
                }
                else
                {
                    // there is already the first element of this node sequence
                    // so create a clone 
                    if (childIndex > 0 && i == arrayNodePath.Length - 1)
                    {
                        // Last step with an index above 0: if the parent has no more than index
                        // siblings with the current node's name, an emptied copy of the current
                        // node is appended beside it and used. Example: root r with one a holding
                        // b, path r/a/b, index 1: a is cloned, emptied and appended to r, and the
                        // new b goes into the second a.
                        nodeParent = tempNode.ParentNode;
                        if (childIndex >= nodeParent.SelectNodes(tempNode.Name).Count)
                        {
                            nodeClone = tempNode.Clone();
                            // Clone copies the whole subtree, so RemoveAll clears its children and
                            // attributes and leaves an empty shell.
                            if (nodeClone.HasChildNodes)
                                nodeClone.RemoveAll();
                            nodeParent.AppendChild(nodeClone);
                            tempNode = nodeClone;
                        }
                        node = newXmlConfFile.CreateNode(nodeType, arrayNodePath[i], String.Empty);
                        tempNode.AppendChild(node);
                        tempNode = node;
                    }
                    else if (xmlNodeList.Count > 1 && xmlNodeList.Count > childIndex)
                    {
                        tempNode = xmlNodeList.Item(childIndex);
                    }
                    else
                    {
                        tempNode = xmlNodeList.Item(0);
                    }
                }
            }

            return tempNode;
        }

        /// <summary>
        /// Copy recursively the XmlNode with all its XmlChildNodes
        /// </summary>
        /// <param name="xmlDoc">the xml destination document</param>
        /// <param name="sourceNode">the xml node to be copied</param>
        /// <param name="destNode">the new xml xnode copied</param>
        private void CopyNodeRecursive(XmlDocument xmlDoc, XmlNode sourceNode, XmlNode destNode)
        {
            // If the node does not have any childs then it can copy the text on it.
            if (!sourceNode.HasChildNodes)
            {
                // A leaf copies its text. For an empty element the text is an empty string, which
                // clears the destination's text.
                destNode.InnerText = sourceNode.InnerText;

                if (sourceNode.ParentNode.Name == "max_der")
                {
                    System.Console.WriteLine("trovato max_der");
                }

                return;
            }

            // Create all the source child XmlNode, the descendents also, recursively
            XmlNode newChildNode;
            // Each child is recreated with the same type, name and namespace and then filled
            // recursively. Attributes are not in ChildNodes and are not copied, and the new
            // children are appended after anything destNode already holds.
            foreach (XmlNode node in sourceNode.ChildNodes)
            {
                newChildNode = xmlDoc.CreateNode(node.NodeType, node.Name, node.NamespaceURI);
                destNode.AppendChild(newChildNode);
                CopyNodeRecursive(xmlDoc, node, newChildNode);
            }
        }

        /// <summary>
        /// Finds the last step of the source grandparent inside the destination path and splits the
        /// destination there. Matching is by substring, using the last occurrence, not by whole
        /// steps.
        /// </summary>
        private bool GetDestinationRelativePaths(string destXPath, string sourceGFPath, out string destGFXPath, out string destRelativePath, out string extDestRelativePath, out string GFNodeName)
        {
            // split the source XPath
            string[] sourceGFPathArray = sourceGFPath.Split('/');

            // get the last element of the source (the node will be the GrandFather in the destination)
            string GFNode = sourceGFPathArray[sourceGFPathArray.Length - 1];

            // Check if the destination path contains the source GrandFather Element
            // Example: destination Xpath = <scenari><scenario><linee_urb><linea_urb><dosa_ch_gen>
            // Example: GFNode = <linea_urb>
            if (destXPath.Contains(GFNode))
            {
                // add the GrandFather node (<linea_urb>) 
                destGFXPath = destXPath.Substring(0, destXPath.LastIndexOf(GFNode) + GFNode.Length);
                // get the relative path.
                // Example: relative path = dosa_ch_gen
                destRelativePath = destXPath.Replace(destGFXPath + "/", String.Empty);

                // The extended path starts with the grandparent step, so it can be passed to
                // GetNode with the grandparent node as the start node.
                extDestRelativePath = GFNode + "/" + destRelativePath;

                GFNodeName = GFNode;

                return true;
            }

            // No match: all outputs are empty and false is returned.
            destGFXPath = String.Empty;
            destRelativePath = String.Empty;
            extDestRelativePath = String.Empty;
            GFNodeName = String.Empty;
            return false;
        }

        /// <summary>
        /// Returns true when at least three steps follow the step equal to element, and outputs the
        /// step right after it. Example: servizi/scenari/scenario/linee_urb/linea_urb/dosa_ch_gen
        /// with element scenario gives index 2; 6 - 2 = 4 &gt; 3, so the result is linee_urb.
        /// servizi/scenari/scenario/linee_urb/dosa_serratura gives 3 and returns false.
        /// </summary>
        private bool IsDestinationWithMoreLevels(string element, string destXPath, out string uniqueNodeName)
        {
            // split the source XPath
            int index = 0;
            string[] destXPathArray = destXPath.Split('/');

            if (destXPath.Contains(element))
            {
                // Every position is compared; if no step matches the element, index ends at the
                // array length.
                for (; index < destXPathArray.Length; index++)
                {
                    if (destXPathArray[index].Equals(element))
                        break;
                }

                if (destXPathArray.Length - index > 3)
                {
                    uniqueNodeName = destXPathArray[index + 1];
                    return true;
                }
            }
            uniqueNodeName = String.Empty;
            return false;
        }

        /// <summary>
        /// Load xmlDocuments object once loaded from the new destination path, which will be then writed on the hard disk
        /// </summary>
        /// <param name="newConfFilePath">the new destination folder</param>
        /// <param name="verXmlVal">the current version of the tool</param>
        /// <param name="creatorNameVal">the name of the software application</param>
        /// <param name="creatorVerSwVal">the version of the software application</param>
        private void loadNewXmlConfFiles(string newConfFilePath, string verXmlVal, string creatorNameVal, string creatorVerSwVal)
        {
            // Only the first row naming a destination file decides how that file is opened. An
            // existing file in the folder is loaded; otherwise a header-only document is created
            // with that row's root element.
            string newXMLConfFilePath;
            
            XmlDocument newXmlConfFile;
            
            foreach (TiPABXConvertionFileItem item in TiPABXCFIL.TiPABXConvertionFileItems)
            {
                // Paths are joined with the platform separator, and DestinationXMLFile also serves
                // as the table key.
                newXMLConfFilePath = newConfFilePath + Path.DirectorySeparatorChar + item.DestinationXMLFile;

                // Check if the xml file has been already loaded and added into the hashtable
                if (!htFileNameXmlDoc.ContainsKey(item.DestinationXMLFile))
                {
                    // check if the new xml configuration file exists to proceed with the loading
                    if (!File.Exists(newXMLConfFilePath))
                    {

                        newXmlConfFile = createXmlConfFile(item.XmlRootElement, verXmlVal, creatorNameVal, creatorVerSwVal);
                        
                    }
                    else
                    {
                        newXmlConfFile = new XmlDocument();
                        newXmlConfFile.XmlResolver = null;
                        newXmlConfFile.Load(newXMLConfFilePath);
                    }


                    htFileNameXmlDoc.Add(item.DestinationXMLFile, newXmlConfFile);
                }
            }
        }

        /// <summary>
        /// Writes every document in the table to newConfFilePath under its key, encoded as
        /// ISO-8859-1 through BTUtil.WriteXMLToFile. Hashtable order is unspecified, so the files
        /// are written in no fixed order.
        /// </summary>
        private void writeNewConfFiles(string newConfFilePath)
        {
            string folder;
            string xmlResultFileName;
            
            foreach (DictionaryEntry entry in htFileNameXmlDoc)
            {
                folder = newConfFilePath;
                xmlResultFileName = System.IO.Path.Combine(folder, entry.Key.ToString());

                CalraVia.Core.Utils.BTUtil.WriteXMLToFile((XmlDocument)entry.Value, xmlResultFileName, BTUtil.XMLSupportedEncoding.ISO88591, false);
                if (xmlResultFileName.Contains(ServiziXmlName))
                    System.Console.WriteLine("writeNewConfFiles -> servizi.xml");
            }
        }

        /// <summary>
        /// Check if the number of some objects of the old project file exceed the maximum number permitted.
        /// Only few objects must been checked: max derived and max urban line
        /// </summary>
        /// <param name="oldXmlConfFile">the old project file xmlDocument object</param>
        private void CheckNumberOfObjects(XmlDocument oldXmlConfFile)
        {
            // Two flags record whether each kind of object was trimmed. The kept identifiers are
            // the l_der values of the first eight derivato nodes and the ID values of the first
            // two linea_urbana nodes, in document order.
            bool urbLineChanged = false;

            bool derChanged = false;

            XmlNode selectedNodeTemp;

            XmlNodeList xmlNodeList;

            List<string> listOldLoc = new List<string>();

            List<string> listOldIds = new List<string>();

            selectedNodeTemp = oldXmlConfFile.DocumentElement;

            // Searches start from the root element, so the constant paths leave out the root's
            // name.
            xmlNodeList = selectedNodeTemp.SelectNodes(XPathOldLineaUrbanaNode);

            #region Urban Line

            // Example: with four linea_urbana nodes, the IDs of the first two are kept and nodes
            // three and four are removed. Two or fewer nodes leave everything as it is.
            if (xmlNodeList.Count > maxLinUrb)
            {
                urbLineChanged = true;
                for (int i = 0; i < maxLinUrb; i++)
                {
                    // Each kept linea_urbana must have an ID child, or this throws and the caller
                    // reports CONVERTER_ERROR_XML_NODE.
                    listOldIds.Add(xmlNodeList.Item(i).SelectSingleNode("ID").InnerText);
                }
                // Remove all the exceding items
                for (int i = maxLinUrb; i < xmlNodeList.Count; i++)
                {
                    xmlNodeList.Item(i).ParentNode.RemoveChild(xmlNodeList.Item(i));
                }
            }

            #endregion //Urban Line


            #region Derived

            xmlNodeList = selectedNodeTemp.SelectNodes(XPathOldDerivatoNode);

            if (xmlNodeList.Count > maxDer)
            {
                derChanged = true;
                for (int i = 0; i < maxDer; i++)
                {
                    listOldLoc.Add(xmlNodeList.Item(i).SelectSingleNode("l_der").InnerText);
                }
                // Remove all the exceding items
                for (int i = maxDer; i < xmlNodeList.Count; i++)
                {
                    xmlNodeList.Item(i).ParentNode.RemoveChild(xmlNodeList.Item(i));
                }
            }

            #endregion //Derived


            // Reference cleanup runs only if something was trimmed. Derived references are handled
            // before urban lines, so the urban reset below only touches derivato entries that
            // survived.
            if ((urbLineChanged || derChanged))
            {
                XmlNodeList xmlScenarioNodeList = selectedNodeTemp.SelectNodes(XPathOldScenarioNode);

                XmlNode xmlTempNode;


                if (derChanged)
                {
                    // Scenario derivato entries whose l_der is no longer kept are removed; the
                    // node removed is the derivato itself, the parent of l_der.
                    foreach (XmlNode item in xmlScenarioNodeList)
                    {
                        xmlNodeList = item.SelectNodes(XPathOldRelScenDerNode);

                        for (int i = 0; i < xmlNodeList.Count; i++)
                        {
                            xmlTempNode = xmlNodeList.Item(i).SelectSingleNode("l_der");
                            if (!listOldLoc.Contains(xmlTempNode.InnerText))
                            {
                                // the loc reference number not exist, remove the node
                                xmlTempNode.ParentNode.ParentNode.RemoveChild(xmlTempNode.ParentNode);
                            }
                        }
                    }

                    // GUI items with cid 107 and 108 are removed whole, as the parent of l_der,
                    // when they refer to a dropped derivato.
                    xmlNodeList = selectedNodeTemp.SelectNodes(XPathGuiBTDerivatoNode);
                    for (int i = 0; i < xmlNodeList.Count; i++)
                    {
                        xmlTempNode = xmlNodeList.Item(i).SelectSingleNode("l_der");
                        if (!listOldLoc.Contains(xmlTempNode.InnerText))
                        {
                            xmlTempNode.ParentNode.ParentNode.RemoveChild(xmlTempNode.ParentNode);
                        }
                    }

                    // For no BT derivated
                    xmlNodeList = selectedNodeTemp.SelectNodes(XPathGuiNoBTDerivatoNode);
                    for (int i = 0; i < xmlNodeList.Count; i++)
                    {
                        xmlTempNode = xmlNodeList.Item(i).SelectSingleNode("l_der");
                        if (!listOldLoc.Contains(xmlTempNode.InnerText))
                        {
                            xmlTempNode.ParentNode.ParentNode.RemoveChild(xmlTempNode.ParentNode);
                        }
                    }

                }

                // After urban lines are trimmed, every remaining scenario derivato loses its
                // linee_urb_in and linee_urb_out content. Scenario linea_urb entries and gui items
                // with cid 109 whose ID was dropped are removed.
                if (urbLineChanged)
                {
                    foreach (XmlNode item in xmlScenarioNodeList)
                    {
                        // reset the urban line assignments of the kept derived
                        foreach (XmlNode derNode in item.SelectNodes(XPathOldRelScenDerNode))
                        {
                            // Throws if either child is missing from a derivato.
                            derNode.SelectSingleNode("linee_urb_in").InnerXml = String.Empty;
                            derNode.SelectSingleNode("linee_urb_out").InnerXml = String.Empty;
                        }

                        xmlNodeList = item.SelectNodes(XPathOldRelScenLinUrbNode);

                        for (int i = 0; i < xmlNodeList.Count; i++)
                        {
                            xmlTempNode = xmlNodeList.Item(i).SelectSingleNode("ID");

                            if (!listOldIds.Contains(xmlTempNode.InnerText))
                            {
                                xmlTempNode.ParentNode.ParentNode.RemoveChild(xmlTempNode.ParentNode);
                            }
                        }
                    }
                    xmlNodeList = selectedNodeTemp.SelectNodes(XPathGuiLineaUrbanaNode);

                    for (int i = 0; i < xmlNodeList.Count; i++)
                    {
                        xmlTempNode = xmlNodeList.Item(i).SelectSingleNode("ID");

                        if (!listOldIds.Contains(xmlTempNode.InnerText))
                        {
                            xmlTempNode.ParentNode.ParentNode.RemoveChild(xmlTempNode.ParentNode);
                        }
                    }
                }
            }
        }


        
        private void loadNewConfFiles(string newConfFileFullPath)
        {
            // All four files must exist in the folder, or nothing is loaded and
            // CONVERTER_INPUT_CONF_FILE_NOT_EXISTS is thrown. Each file is loaded without a
            // resolver and stored under its file name.
            if (    File.Exists(Path.Combine(newConfFileFullPath, ConfXmlName)) &&
                    File.Exists(Path.Combine(newConfFileFullPath, SchemaXmlName))
                    && File.Exists(Path.Combine(newConfFileFullPath, ServiziXmlName))
                    && File.Exists(Path.Combine(newConfFileFullPath, RubricaXmlName))
                )
            {
                XmlDocument confXmlDoc = new XmlDocument();
                XmlDocument schemaXmlDoc = new XmlDocument();
                XmlDocument servXmlDoc = new XmlDocument();
                XmlDocument rubXmlDoc = new XmlDocument();
                confXmlDoc.XmlResolver = null;
                schemaXmlDoc.XmlResolver = null;
                servXmlDoc.XmlResolver = null;
                rubXmlDoc.XmlResolver = null;
                
                confXmlDoc.Load(Path.Combine(newConfFileFullPath,ConfXmlName));
                // Add throws on a name already in the table, so this method needs a table without
                // these keys.
                htFileNameXmlDoc.Add(ConfXmlName, confXmlDoc);

                schemaXmlDoc.Load(Path.Combine(newConfFileFullPath, SchemaXmlName));
                htFileNameXmlDoc.Add(SchemaXmlName, schemaXmlDoc);

                servXmlDoc.Load(Path.Combine(newConfFileFullPath, ServiziXmlName));
                htFileNameXmlDoc.Add(ServiziXmlName, servXmlDoc);

                rubXmlDoc.Load(Path.Combine(newConfFileFullPath, RubricaXmlName));
                htFileNameXmlDoc.Add(RubricaXmlName, rubXmlDoc);
            }
            else
            {
                throw new Core.Exceptions.BTException(ExceptionCode.CONVERTER_INPUT_CONF_FILE_NOT_EXISTS);
            }
        }
        
        private void createPABXPage(XmlNode guiNode)
        {
            // Builds a fixed page with id and cid 4 and pageID 1007, plus six items: square runs
            // from 0 to 5, id and cid from 111 to 116, and itemID from 1008 to 1013. The
            // indentation only affects the text layout.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Indent(0) + "<page>");
            sb.AppendLine(Indent(2) + "<id>4</id>");
            sb.AppendLine(Indent(2) + "<cid>4</cid>");
            sb.AppendLine(Indent(2) + "<pageID>1007</pageID>");
            sb.AppendLine(Indent(2) + "<item>");
            sb.AppendLine(Indent(4) + "<square>0</square>");
            sb.AppendLine(Indent(4) + "<id>111</id>");
            sb.AppendLine(Indent(4) + "<cid>111</cid>");
            sb.AppendLine(Indent(4) + "<itemID>1008</itemID>");
            sb.AppendLine(Indent(2) + "</item>");
            sb.AppendLine(Indent(2) + "<item>");
            sb.AppendLine(Indent(4) + "<square>1</square>");
            sb.AppendLine(Indent(4) + "<id>112</id>");
            sb.AppendLine(Indent(4) + "<cid>112</cid>");
            sb.AppendLine(Indent(4) + "<itemID>1009</itemID>");
            sb.AppendLine(Indent(2) + "</item>");
            sb.AppendLine(Indent(2) + "<item>");
            sb.AppendLine(Indent(4) + "<square>2</square>");
            sb.AppendLine(Indent(4) + "<id>113</id>");
            sb.AppendLine(Indent(4) + "<cid>113</cid>");
            sb.AppendLine(Indent(4) + "<itemID>1010</itemID>");
            sb.AppendLine(Indent(2) + "</item>");
            sb.AppendLine(Indent(2) + "<item>");
            sb.AppendLine(Indent(4) + "<square>3</square>");
            sb.AppendLine(Indent(4) + "<id>114</id>");
            sb.AppendLine(Indent(4) + "<cid>114</cid>");
            sb.AppendLine(Indent(4) + "<itemID>1011</itemID>");
            sb.AppendLine(Indent(2) + "</item>");
            sb.AppendLine(Indent(2) + "<item>");
            sb.AppendLine(Indent(4) + "<square>4</square>");
            sb.AppendLine(Indent(4) + "<id>115</id>");
            sb.AppendLine(Indent(4) + "<cid>115</cid>");
            sb.AppendLine(Indent(4) + "<itemID>1012</itemID>");
            sb.AppendLine(Indent(2) + "</item>");
            sb.AppendLine(Indent(2) + "<item>");
            sb.AppendLine(Indent(4) + "<square>5</square>");
            sb.AppendLine(Indent(4) + "<id>116</id>");
            sb.AppendLine(Indent(4) + "<cid>116</cid>");
            sb.AppendLine(Indent(4) + "<itemID>1013</itemID>");
            sb.AppendLine(Indent(2) + "</item>");
            sb.AppendLine(Indent(0) + "</page>");

            // Setting InnerXml reparses the whole content of the gui node with the new page
            // appended. Its existing children are replaced by parsed copies, so earlier references
            // to them no longer point into the document.
            guiNode.InnerXml += sb.ToString();
        }

        /// <summary>
        /// Returns n spaces; zero or a negative value gives an empty string.
        /// </summary>
        private string Indent(int n)
        {
            string str = "";
            for (int i = 1; i <= n; i++)
            {
                str += " ";
            }
            return str;
        }

        #endregion //COMMONS

        #endregion PRIVATE METHODS
    }
}
