// Stand-in for the maker's CalraVia.Core.FileManagement.ExtraFileManager (builds .xtz extra archives), which can't be had here.
using System.IO;
using System.Xml;
using Ionic.Zip;

namespace CalraVia.Core.FileManagement
{
    /// <summary>Describes an extra archive: the folder its content sits in (also the archive's name) and its id.</summary>
    public class ExtraXmlInfo
    {
        string _id = string.Empty;
        string _dir = string.Empty;

        public ExtraXmlInfo(string id, string dir)
        {
            _id = id;
            _dir = dir;
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Dir
        {
            get { return _dir; }
        }
    }

    public static class ExtraFileManager
    {
        const string ExtraExtension = ".xtz";
        const string InfoFileName = "extra.xml";

        /// <summary>
        /// Packs inputDir into outDir\&lt;info.Dir&gt;.xtz, protected by the password. The archive holds
        /// the folder &lt;info.Dir&gt;\ with inputDir's files and subfolders, and beside it extra.xml
        /// (&lt;extra&gt;&lt;id&gt;..&lt;/id&gt;&lt;dir&gt;..&lt;/dir&gt;&lt;/extra&gt;), which is written in workDir first.
        /// </summary>
        public static void BuildExtraFile(string inputDir, string outDir, string workDir, string password, ExtraXmlInfo info)
        {
            if (!Directory.Exists(workDir))
                Directory.CreateDirectory(workDir);
            string infoFile = Path.Combine(workDir, InfoFileName);
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("extra");
            doc.AppendChild(root);
            root.AppendChild(doc.CreateElement("id")).InnerText = info.Id;
            root.AppendChild(doc.CreateElement("dir")).InnerText = info.Dir;
            doc.Save(infoFile);

            string extraFile = Path.Combine(outDir, info.Dir + ExtraExtension);
            using (ZipFile zip = new ZipFile())
            {
                zip.Password = password;
                zip.AddDirectoryByName(info.Dir);
                zip.AddDirectory(inputDir, info.Dir);
                zip.AddFile(infoFile, string.Empty);
                if (File.Exists(extraFile))
                    File.Delete(extraFile);
                zip.Save(extraFile);
            }
            File.Delete(infoFile);
        }
    }
}
