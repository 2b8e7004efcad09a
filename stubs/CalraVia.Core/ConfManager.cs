// Stand-in for the maker's CalraVia.Core.FileManagement.ConfManager (holds a configuration XML and saves it), which can't be had here.
using System.IO;
using System.Xml;

namespace CalraVia.Core.FileManagement
{
    public class ConfManager
    {
        XmlDocument _doc = new XmlDocument();
        string _fileName = string.Empty;
        string _fileLocation = string.Empty;

        /// <summary>Takes the XML text as the configuration; preserveWhitespace keeps its layout on Save.</summary>
        public void Load(string xml, bool preserveWhitespace)
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = preserveWhitespace;
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            _doc = doc;
        }

        /// <summary>The configuration as XML text.</summary>
        public string InnerXml
        {
            get { return _doc.InnerXml; }
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public string FileLocation
        {
            get { return _fileLocation; }
            set { _fileLocation = value; }
        }

        /// <summary>Writes the configuration to FileLocation\FileName, in the encoding its declaration names.</summary>
        public void Save()
        {
            _doc.Save(Path.Combine(_fileLocation, _fileName));
        }
    }
}
