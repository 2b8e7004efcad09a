using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;

using CalraVia.Core.Resources;
using CalraVia.GUI.Template.v2;

using calravia.TiPABX.Managers;

namespace calravia.TiPABX
{
    /// <summary>
    /// Static application state shared by the shell and the logical-parameter editor: theme,
    /// string table, language, and a few reads of the working conf.xml.
    /// </summary>
    static class GenericUtility
    {
        /// <summary>
        /// Name of the shell's string table, lang\&lt;lang&gt;\calravia.TiPABX.txt.
        /// </summary>
        internal const string TableName = "calravia.TiPABX";

        static BTThemeParser _tp = null;
        static TxtResourceManager _rm;
        static string _lang;
        static bool _textID;
        static int _logLevel;

        public static BTThemeParser ThemeParser
        {
            get { return GenericUtility._tp; }
            set { GenericUtility._tp = value; }
        }

        /// <summary>
        /// Default resource manager
        /// </summary>
        public static TxtResourceManager RM
        {
            get { return GenericUtility._rm; }
            set { GenericUtility._rm = value; }
        }

        public static string Lang
        {
            get { return GenericUtility._lang; }
            set { GenericUtility._lang = value; }
        }

        public static bool TextID
        {
            get { return GenericUtility._textID; }
            set { GenericUtility._textID = value; }
        }

        public static int LogLevel
        {
            get { return GenericUtility._logLevel; }
            set { GenericUtility._logLevel = value; }
        }

        /// <summary>
        /// Loads the string table of the language and makes it the current one.
        /// </summary>
        /// <param name="lang">language code</param>
        public static void ChangeLanguage(string lang)
        {
            RM = LanguageManager.InitLanguage(lang, TableName);
            RM.TextID = TextID;
            Lang = lang;
        }

        /// <summary>
        /// Returns the nation code of the project in workingFolder (conf.xml, pabx_parameters/pabx/nation).
        /// </summary>
        public static string GetCurrentPABXNation(string workingFolder)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(workingFolder, AppAttributes.XmlName));
            return doc.DocumentElement.SelectSingleNode(AppAttributes.pabxNationXPath).InnerText;
        }

        /// <summary>
        /// Returns General/Language of the nation file &lt;nation&gt;_nation.xml in workingFolder; a
        /// missing file or node gives an empty string.
        /// </summary>
        public static string GetNationLanguage(string workingFolder, string nation)
        {
            string nationFile = Path.Combine(workingFolder, nation + "_nation.xml");
            if (File.Exists(nationFile))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(nationFile);
                XmlNode languageXmlNode = doc.DocumentElement.SelectSingleNode("General/Language");
                if (languageXmlNode != null)
                    return languageXmlNode.InnerText;
            }
            return string.Empty;
        }

        /// <summary>
        /// True if an extension of the working project is a fax.
        /// </summary>
        public static bool ThereIsDerivatoFax()
        {
            foreach (XmlNode fax in LoadSystemConf().SelectNodes(AppAttributes.derivatoFaxXPath))
            {
                if (fax.InnerText == "1")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True if the two CITO calls of the working project have the same address.
        /// </summary>
        public static bool Cito1And2AddressAreEqual()
        {
            XmlNode root = LoadSystemConf();
            return root.SelectSingleNode(AppAttributes.chiamataCito1XPath).InnerText == root.SelectSingleNode(AppAttributes.chiamataCito2XPath).InnerText;
        }

        public static void DisposeImageList(ImageList imageList)
        {
            if (imageList != null)
            {
                imageList.Images.Clear();
                imageList.Dispose();
            }
        }

        private static XmlNode LoadSystemConf()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(AppFolderManager.GetFolder(FolderType.systemFolder), AppAttributes.XmlName));
            return doc.DocumentElement;
        }
    }
}
