/*
 * Holds shared static state: file-name suffixes and XPath expressions, paths to configuration
 * files, references to the GUI managers and controllers, custom validation data, language settings
 * and the logger. There is no initialisation logic, so the reference and path fields stay null
 * until other code assigns them. The ConfiguratorID enum is also the type of IXNONIXConfig.confID.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using calravia.ixnonix.EventManager;
using calravia.ixnonix.managers;

//Core
using CalraVia.Core.Logging;


namespace calravia.ixnonix
{
    class IXNONIXHelper
    {
        internal const String nationFileDefault = "_default.xml";
        internal const String nationFileNumbers = "_numbers.xml";
        internal const String nationFileMessages = "_messages.xml";
        internal const String nationFileNation = "_nation.xml";

        internal const String lineeUrbModAccXPath = "linee_urbane/mod_accesso";
        internal const String pabxLangXPath = "General/Language";
        internal const String scenarioXPath = "scenari/scenario";
        internal const String dosaSerrRelXPath = "linee_urb/dosa_serratura";
        internal const String pabxNationXPath = "pabx_parameters/pabx/nation";

        /// <summary>
        /// La password di default per la protezione dei progetti
        /// </summary>
        internal static String defaultPwd = "<DEFAULT_PROJECT_PASSWORD>";

        internal static GUICentralisedController controller;
        internal static UIPanelPageManager panelPageManager;
        internal static PagesTreeManager treeManager;
        internal static UIItemsManager toolboxManager;
        internal static GUIEventListener eventListener;
        internal static PropertyGridsManager prpGridManager;
        internal static List<String> CustomRegExps = new List<String>();
        internal static Hashtable CustomValues = new Hashtable();
        internal static IGUIEventHandler guiEventHandler;
        internal static PrjValidityManager prjValidityManager;

        internal static int logLevel = 0;
        /// <summary>
        /// ComboDataSource.Build reads this as the XML file it queries for combo items.
        /// </summary>
        internal static String confXmlPath;
        internal static String guiXmlPath;
        internal static String navigationXmlPath;
        internal static String skinFileName;
        internal static String nationFoldersPath;

        /// <summary>
        /// Device family being configured; the names match the values accepted by IXNONIXConfig
        /// when it reads the configurator section.
        /// </summary>
        public enum ConfiguratorID
        {
            /// <summary>
            /// IXNONIXConfig assigns Default for any configurator name it does not recognise.
            /// </summary>
            Default,

            TiPABX,
            TiIntMM,
            TiMMTouch

        }

        internal static String langCode;
        internal static bool textID = false;


        /// <summary>
        /// Stays Default unless assigned elsewhere; IXNONIXConfig keeps its own confID.
        /// </summary>
        public static ConfiguratorID configuratorID = ConfiguratorID.Default;

        internal static Logger logger;
    }
}
