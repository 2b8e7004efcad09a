// Stand-in for the maker's CalraVia.Core.Utils.BTUtil, which can't be had here: only the members
// that the project's files use.
using System.Text;
using System.Xml;

namespace CalraVia.Core.Utils
{
    public static partial class BTUtil
    {
        public enum XMLSupportedEncoding
        {
            Default,
            UTF8,
            ISO88591,
            ISO = ISO88591,
            ENCOD_8856_1 = ISO88591
        }

        static Encoding GetEncoding(XMLSupportedEncoding encoding)
        {
            switch (encoding)
            {
                case XMLSupportedEncoding.UTF8:
                    return new UTF8Encoding(false);
                case XMLSupportedEncoding.ISO88591:
                    return Encoding.GetEncoding("ISO-8859-1");
                default:
                    return Encoding.Default;
            }
        }

        public static void WriteXMLToFile(XmlDocument doc, string path, XMLSupportedEncoding encoding)
        {
            WriteXMLToFile(doc, path, encoding, false);
        }

        /// <summary>Saves the document with the encoding and a matching declaration; indented when asked.</summary>
        public static void WriteXMLToFile(XmlDocument doc, string path, XMLSupportedEncoding encoding, bool indent)
        {
            Encoding enc = GetEncoding(encoding);
            if (doc.FirstChild is XmlDeclaration)
                ((XmlDeclaration)doc.FirstChild).Encoding = enc.WebName;
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = enc;
            settings.Indent = indent;
            using (XmlWriter writer = XmlWriter.Create(path, settings))
            {
                doc.Save(writer);
            }
        }
    }
}
