// Stand-in for the maker's CalraVia.Converters.XmlToXml.Converter (applies a rules file to an XML file), which can't be had here.
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using CalraVia.Core.Exceptions;
using CalraVia.Core.Resources;

namespace CalraVia.Converters.XmlToXml
{
    /// <summary>
    /// Rewrites an XML file by the rules of a rules file:
    /// <code>
    /// &lt;rules&gt;
    ///   &lt;when xpath="/conf/General[not(ver_xml)]"/&gt;       the file is converted only when each when-XPath selects a node
    ///   &lt;set xpath="//General/ver_sw" value="3"/&gt;         text of each selected element, or value of each selected attribute
    ///   &lt;add xpath="/conf/General" name="ver_xml" value="1"/&gt;   child element added to each selected element lacking one by that name
    ///   &lt;rename xpath="//scen" name="scenario"/&gt;           each selected element gets the new name, keeping attributes and content
    ///   &lt;remove xpath="//obsolete"/&gt;                      each selected node goes
    /// &lt;/rules&gt;
    /// </code>
    /// The rules run in the order written; the file keeps the encoding its declaration names.
    /// </summary>
    public class Converter
    {
        string _fileName;
        string _workingFolder;
        string _rulesFile;
        BTResourceManager _rm;
        XmlDocument _doc;
        List<XmlElement> _rules;

        public void Init(string fileName, string workingFolder, string rulesFile, BTResourceManager rm)
        {
            _fileName = fileName;
            _workingFolder = workingFolder;
            _rulesFile = rulesFile;
            _rm = rm;
        }

        /// <summary>
        /// Loads the file and the rules; true when the file is there and every when-rule holds.
        /// A rule it can't apply throws a BTException with the text of err.xmlToXml.rule.
        /// </summary>
        public bool Control()
        {
            if (!File.Exists(_fileName))
                return false;
            _doc = new XmlDocument();
            _doc.XmlResolver = null;
            _doc.Load(_fileName);

            XmlDocument rulesDoc = new XmlDocument();
            rulesDoc.XmlResolver = null;
            rulesDoc.Load(_rulesFile);
            _rules = new List<XmlElement>();
            bool apply = true;
            foreach (XmlNode node in rulesDoc.DocumentElement.ChildNodes)
            {
                XmlElement rule = node as XmlElement;
                if (rule == null)
                    continue;
                CheckRule(rule);
                if (rule.Name == "when")
                    apply &= Select(rule).Count > 0;
                else
                    _rules.Add(rule);
            }
            return apply && _rules.Count > 0;
        }

        /// <summary>Applies the rules loaded by Control and writes the file back.</summary>
        public void Convert()
        {
            foreach (XmlElement rule in _rules)
            {
                foreach (XmlNode node in Select(rule))
                {
                    switch (rule.Name)
                    {
                        case "set":
                            if (node is XmlAttribute)
                                node.Value = rule.GetAttribute("value");
                            else
                                node.InnerText = rule.GetAttribute("value");
                            break;
                        case "add":
                            if (node[rule.GetAttribute("name")] == null)
                                node.AppendChild(_doc.CreateElement(rule.GetAttribute("name"))).InnerText = rule.GetAttribute("value");
                            break;
                        case "rename":
                            XmlElement renamed = _doc.CreateElement(rule.GetAttribute("name"));
                            while (node.Attributes.Count > 0)
                                renamed.Attributes.Append(node.Attributes[0]);
                            while (node.HasChildNodes)
                                renamed.AppendChild(node.FirstChild);
                            node.ParentNode.ReplaceChild(renamed, node);
                            break;
                        case "remove":
                            if (node is XmlAttribute)
                                ((XmlAttribute)node).OwnerElement.Attributes.Remove((XmlAttribute)node);
                            else
                                node.ParentNode.RemoveChild(node);
                            break;
                    }
                }
            }
            // Written beside the file first, so a failed write leaves the file as it was.
            string tmpFile = Path.Combine(_workingFolder, Path.GetFileName(_fileName) + ".conv");
            _doc.Save(tmpFile);
            File.Delete(_fileName);
            File.Move(tmpFile, _fileName);
        }

        List<XmlNode> Select(XmlElement rule)
        {
            List<XmlNode> nodes = new List<XmlNode>();
            foreach (XmlNode node in _doc.SelectNodes(rule.GetAttribute("xpath")))
                nodes.Add(node);
            return nodes;
        }

        void CheckRule(XmlElement rule)
        {
            bool ok;
            switch (rule.Name)
            {
                case "when":
                case "remove":
                    ok = rule.HasAttribute("xpath");
                    break;
                case "set":
                    ok = rule.HasAttribute("xpath") && rule.HasAttribute("value");
                    break;
                case "add":
                case "rename":
                    ok = rule.HasAttribute("xpath") && rule.HasAttribute("name");
                    break;
                default:
                    ok = false;
                    break;
            }
            if (ok)
            {
                try
                {
                    XPathExpression.Compile(rule.GetAttribute("xpath"));
                }
                catch (XPathException)
                {
                    ok = false;
                }
            }
            if (!ok)
                throw new BTException(_rm.GetString("err.xmlToXml.rule", rule.OuterXml, Path.GetFileName(_rulesFile)));
        }
    }
}
