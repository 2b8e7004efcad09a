using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace TiPABX.Tests
{
    /// <summary>
    /// What the tests read of the files the program writes.
    /// </summary>
    static class TestFiles
    {
        /// <summary>
        /// The texts of the nodes the xpath selects in the XML file, comma separated.
        /// </summary>
        public static string Texts(string file, string xpath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            List<string> texts = new List<string>();
            foreach (XmlNode node in doc.SelectNodes(xpath))
                texts.Add(node.InnerText);
            return string.Join(",", texts);
        }

        /// <summary>
        /// The names of the files in the folder, sorted, comma separated.
        /// </summary>
        public static string Files(string folder)
        {
            List<string> names = new List<string>();
            foreach (string file in Directory.GetFiles(folder))
                names.Add(Path.GetFileName(file));
            names.Sort(StringComparer.Ordinal);
            return string.Join(",", names);
        }
    }
}
