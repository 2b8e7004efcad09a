/*
 * Loads an XML configuration file into process-wide static settings: GUI enabled/visible flags, a
 * configurator identifier, per-event enable flags, a list of internationalised node names and a
 * table of default values. LoadXMLConfig checks that the file exists, loads it into an XmlDocument
 * and passes the root element to ParseDocument. ParseDocument reads each section in turn and
 * delegates to small readers for booleans, default values, the configurator name and events.
 * Exceptions raised while loading or parsing are rethrown as a BTException that carries a
 * localised message plus the original message. Callers then query the results through
 * GetDefaultValue and EventEnabled, and Uninit empties the default-value table and the node-name
 * list.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using CalraVia.Core.Exceptions;
using calravia.ixnonix.Utility;

namespace calravia.ixnonix.Config
{
    class IXNONIXConfig
    {
        #region gui section
        /// <summary>
        /// The GUI flags start as true (prj_validity_visible as false), but ParseDocument
        /// overwrites every one of them, and ReadBooleanAttribute yields false for a missing
        /// element or attribute, so after a load an absent setting means disabled or hidden rather
        /// than the initial value shown here.
        /// </summary>
        public static bool home_jump_enabled = true;
        public static bool home_jump_visible = true;
        public static bool prev_page_enabled = true;
        public static bool prev_page_visible = true;
        public static bool next_page_enabled = true;
        public static bool next_page_visible = true;
        public static bool replica_page_enabled = true;
        public static bool replica_page_visible = true;
        public static bool remove_page_enabled = true;
        public static bool remove_page_visible = true;
        public static bool cut_page_enabled = true;
        public static bool cut_page_visible = true;
        public static bool copy_page_enabled = true;
        public static bool copy_page_visible = true;
        public static bool prj_tree_visible = true;
        public static bool page_properties_visible = true;
        public static bool item_properties_visible = true;
        public static bool header_section = true;
        public static bool prj_validity_visible = false;
        #endregion

        #region configurator section
        /// <summary>
        /// Set from the name attribute of the configurator element; an unrecognised name maps back
        /// to Default.
        /// </summary>
        public static IXNONIXHelper.ConfiguratorID confID = IXNONIXHelper.ConfiguratorID.Default;
        #endregion

        #region events section
        /// <summary>
        /// Maps event name to a boxed bool; the first entry for a name wins because later
        /// duplicates are skipped.
        /// </summary>
        public static Hashtable events_enabled = new Hashtable();
        #endregion

        #region conf-xml-internationalization section
        /// <summary>
        /// Accumulates across loads: ParseDocument only appends to it, and only Uninit clears it.
        /// </summary>
        public static List<String> internationalization_xml_node_list = new List<String>();
        #endregion

        #region default-values section
        /// <summary>
        /// Maps setting name to value string, both taken from the inner text of the name and value
        /// children of each key; the first occurrence of a key is kept.
        /// </summary>
        public static Hashtable default_values = new Hashtable();
        #endregion

        public static void LoadXMLConfig(String xmlConfigFile)
        {
            // Checked before the try block so that a missing file raises its own localised error
            // rather than the generic parsing error.
            if (!File.Exists(xmlConfigFile))
            {
                throw new BTException(GenericUtility.GetString("err.xmlConfigFileNotFound"));
            }
            try
            {
                XmlDocument document = null;
                // The reader is disposed as soon as the document is in memory; parsing then works
                // only on the loaded DOM.
                using (XmlReader reader = new XmlTextReader(xmlConfigFile))
                {
                    document = new XmlDocument();
                    document.Load(reader);
                }

                XmlNode root = document.DocumentElement;
                ParseDocument(root);
            }
            catch (Exception e)
            {
                // Wraps every load or parse failure, including the NullReferenceException raised
                // when a section is absent and the FormatException from bool.Parse on a
                // non-boolean attribute; settings assigned before the failure keep their new
                // values.
                throw new BTException(GenericUtility.GetString("err.xmlConfigurationParsingError") + "\n"
                    + GenericUtility.GetString("err.exceptionMsg")
                    + e.Message);
            }
        }

        private static void ParseDocument(XmlNode root)
        {
            //gui section
            XmlNode gui = root.SelectSingleNode("gui");
            // The gui, conf-xml-internationalization, default-values, configurator and events
            // sections must all exist under the root because each is dereferenced without a null
            // check, while the child elements inside gui may be absent.
            XmlNode home_jump = gui.SelectSingleNode("home-jump");
            XmlNode prev_page = gui.SelectSingleNode("prev-page");
            XmlNode next_page = gui.SelectSingleNode("next-page");
            XmlNode replica_page = gui.SelectSingleNode("replica-page");
            XmlNode remove_page = gui.SelectSingleNode("remove-page");
            XmlNode cut_page = gui.SelectSingleNode("cut-page");
            XmlNode copy_page = gui.SelectSingleNode("copy-page");
            XmlNode prj_tree = gui.SelectSingleNode("prj-tree");
            XmlNode prj_validity = gui.SelectSingleNode("prj-validity");
            XmlNode page_properties = gui.SelectSingleNode("page-properties");
            XmlNode item_properties = gui.SelectSingleNode("item-properties");
            XmlNode header_section = gui.SelectSingleNode("header-section");
            IXNONIXConfig.home_jump_enabled = ReadBooleanAttribute(home_jump, "enabled");
            IXNONIXConfig.home_jump_visible = ReadBooleanAttribute(home_jump, "visible");
            IXNONIXConfig.prev_page_enabled = ReadBooleanAttribute(prev_page, "enabled");
            IXNONIXConfig.prev_page_visible = ReadBooleanAttribute(prev_page, "visible");
            IXNONIXConfig.next_page_enabled = ReadBooleanAttribute(next_page, "enabled");
            IXNONIXConfig.next_page_visible = ReadBooleanAttribute(next_page, "visible");
            IXNONIXConfig.replica_page_enabled = ReadBooleanAttribute(replica_page, "enabled");
            IXNONIXConfig.replica_page_visible = ReadBooleanAttribute(replica_page, "visible");
            IXNONIXConfig.remove_page_enabled = ReadBooleanAttribute(remove_page, "enabled");
            IXNONIXConfig.remove_page_visible = ReadBooleanAttribute(remove_page, "visible");
            IXNONIXConfig.cut_page_enabled = ReadBooleanAttribute(cut_page, "enabled");
            IXNONIXConfig.cut_page_visible = ReadBooleanAttribute(cut_page, "visible");
            IXNONIXConfig.copy_page_enabled = ReadBooleanAttribute(copy_page, "enabled");
            IXNONIXConfig.copy_page_visible = ReadBooleanAttribute(copy_page, "visible");
            IXNONIXConfig.prj_tree_visible = ReadBooleanAttribute(prj_tree, "visible");
            IXNONIXConfig.prj_validity_visible = ReadBooleanAttribute(prj_validity, "visible");
            IXNONIXConfig.page_properties_visible = ReadBooleanAttribute(page_properties, "visible");
            IXNONIXConfig.item_properties_visible = ReadBooleanAttribute(item_properties, "visible");
            // The local header_section hides the static field of the same name, so this assignment
            // needs the IXNONIXConfig. prefix to reach the field.
            IXNONIXConfig.header_section = ReadBooleanAttribute(header_section,"visible");
            

            //conf-xml-internationalization section
            XmlNode conf_xml_internationalization = root.SelectSingleNode("conf-xml-internationalization");
            XmlNodeList xml_node_list = conf_xml_internationalization.SelectNodes("xml-node");
            foreach (XmlNode xml_node in xml_node_list)
            {
                // xml-node elements without a name attribute are skipped silently.
                if (xml_node.Attributes["name"] != null)
                {
                    IXNONIXConfig.internationalization_xml_node_list.Add(xml_node.Attributes["name"].Value);
                }
            }

            //default-values section
            XmlNode default_values = root.SelectSingleNode("default-values");
            XmlNodeList keys = default_values.SelectNodes("key");
            foreach (XmlNode key in keys)
            {
                ReadDefaultValue(key);
            }
            
            //configurator section
            XmlNode configurator = root.SelectSingleNode("configurator");
            ReadConfiguratorInfo(configurator);

            //events section
            XmlNode events = root.SelectSingleNode("events");
            XmlNodeList event_list = events.SelectNodes("event");
            foreach (XmlNode event_node in event_list)
            {
                ReadEventsEnablingParameters(event_node);
            }
        }

        private static bool ReadBooleanAttribute(XmlNode node, string attName)
        {
            // Example: for <prev-page enabled="true"/>, enabled gives true and visible gives false
            // because that attribute is missing; a value such as "yes" makes bool.Parse throw, and
            // LoadXMLConfig turns that into a BTException.
            bool stateDef = false;
            if ((node != null) && (node.Attributes[attName] != null))
            {
                stateDef = bool.Parse(node.Attributes[attName].Value);
            }
            return stateDef;
        }

        private static void ReadDefaultValue(XmlNode node)
        {
            // A key that lacks either its name or its value child is ignored.
            XmlNode nameNode = node.SelectSingleNode("name");
            XmlNode valueNode = node.SelectSingleNode("value");
            if (nameNode != null && valueNode != null)
            {
                AddDefaultValue(nameNode.InnerText, valueNode.InnerText);
            }
        }

        private static void AddDefaultValue(string keyName, string keyValue)
        {
            // The guard keeps the first value because Hashtable.Add would throw on a duplicate
            // key, so a second load does not replace values unless Uninit ran first.
            if(!default_values.Contains(keyName))
            {
                default_values.Add(keyName, keyValue);
            }
        }

        private static void ReadConfiguratorInfo(XmlNode node)
        {
            // Without a name attribute, confID keeps whatever value it already had; names are
            // matched case-sensitively, so "tipabx" falls through to Default.
            if (node.Attributes["name"] != null)
            {
                String cfgname = node.Attributes["name"].Value;
                switch (cfgname)
                {
                    case "TiPABX":
                        IXNONIXConfig.confID = IXNONIXHelper.ConfiguratorID.TiPABX;
                        break;
                    case "TiIntMM":
                        IXNONIXConfig.confID = IXNONIXHelper.ConfiguratorID.TiIntMM;
                        break;
                    case "TiMMTouch":
                        IXNONIXConfig.confID = IXNONIXHelper.ConfiguratorID.TiMMTouch;
                        break;
                    default:
                        IXNONIXConfig.confID = IXNONIXHelper.ConfiguratorID.Default;
                        break;
                }
            }
        }

        private static void ReadEventsEnablingParameters(XmlNode node)
        {
            if (node.Attributes["name"] != null)
            {
                string eventName = node.Attributes["name"].Value;
                // An event listed without an enabled attribute is recorded as disabled.
                bool enabled = false;
                if (node.Attributes["enabled"] != null)
                {
                    enabled = bool.Parse(node.Attributes["enabled"].Value);
                }
                if (!IXNONIXConfig.events_enabled.Contains(eventName))
                {
                    IXNONIXConfig.events_enabled.Add
                        (eventName, enabled);
                }
            }
        }

        #region Public methods
        public static String GetDefaultValue(string keyName)
        {
            // The Hashtable indexer returns null for an absent key, so both unknown keys and calls
            // before any load give null.
            if (IXNONIXConfig.default_values[keyName] == null)
            {
                return null;
            }
            return IXNONIXConfig.default_values[keyName].ToString();
        }

        public static bool EventEnabled(string eventName)
        {
            //if the event is not a key of the dictionary, return false
            if(!IXNONIXConfig.events_enabled.Contains(eventName))
            {
                return false;
            }

            // Unboxes the bool stored by ReadEventsEnablingParameters; events that were never
            // listed count as disabled.
            return (bool)IXNONIXConfig.events_enabled[eventName];
        }
        #endregion

        /// <summary>
        /// Only the two collections are emptied here: the GUI flags, confID and events_enabled keep
        /// their current values.
        /// </summary>
        internal static void Uninit()
        {
            //clear all data structures
            default_values.Clear();
            internationalization_xml_node_list.Clear();
        }
    }
}
