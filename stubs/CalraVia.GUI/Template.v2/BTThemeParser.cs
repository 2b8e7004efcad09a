// Stand-in for the maker's CalraVia.GUI.Template.v2.BTThemeParser: applies looks from <program folder>/theme/theme.xml.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace CalraVia.GUI.Template.v2
{
    /// <summary>
    /// Reads the theme file once and gives each control the look named by its Tag.
    /// The theme file is XML: every element below the root is a look, named by the path of
    /// element names from the root ("standardForm/groupBox" is &lt;standardForm&gt;&lt;groupBox/&gt;).
    /// A look sets only the attributes it has: font (family), fontSize (points), fontStyle
    /// (Regular, Bold, Italic, Underline, Strikeout, comma separated), foreColor and backColor
    /// (#RRGGBB or a colour name).
    /// </summary>
    public class BTThemeParser
    {
        class Look
        {
            public string FontFamily;
            public float FontSize;
            public FontStyle? FontStyle;
            public Color? ForeColor;
            public Color? BackColor;
        }

        Dictionary<string, Look> _looks = new Dictionary<string, Look>();

        /// <summary>Loads &lt;program folder&gt;/theme/theme.xml.</summary>
        public BTThemeParser()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "theme"), "theme.xml"));
            foreach (XmlNode child in doc.DocumentElement.ChildNodes)
                ReadLook(child, string.Empty);
        }

        void ReadLook(XmlNode node, string parentPath)
        {
            if (node.NodeType != XmlNodeType.Element)
                return;

            string path = parentPath.Length == 0 ? node.Name : parentPath + "/" + node.Name;
            Look look = new Look();
            XmlAttribute att;
            if ((att = node.Attributes["font"]) != null)
                look.FontFamily = att.Value;
            if ((att = node.Attributes["fontSize"]) != null)
                look.FontSize = float.Parse(att.Value, CultureInfo.InvariantCulture);
            if ((att = node.Attributes["fontStyle"]) != null)
                look.FontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), att.Value, true);
            if ((att = node.Attributes["foreColor"]) != null)
                look.ForeColor = ColorTranslator.FromHtml(att.Value);
            if ((att = node.Attributes["backColor"]) != null)
                look.BackColor = ColorTranslator.FromHtml(att.Value);
            _looks[path] = look;

            foreach (XmlNode child in node.ChildNodes)
                ReadLook(child, path);
        }

        /// <summary>
        /// Gives the control and every control inside it the look named by its Tag; a control
        /// whose Tag names no look is left as it is.
        /// </summary>
        public void ApplyTheme(Control control)
        {
            Look look;
            string tag = control.Tag as string;
            if (tag != null && _looks.TryGetValue(tag, out look))
            {
                if (look.FontFamily != null || look.FontSize > 0 || look.FontStyle.HasValue)
                {
                    control.Font = new Font(look.FontFamily ?? control.Font.FontFamily.Name,
                        look.FontSize > 0 ? look.FontSize : control.Font.SizeInPoints,
                        look.FontStyle ?? control.Font.Style, GraphicsUnit.Point);
                }
                if (look.ForeColor.HasValue)
                    control.ForeColor = look.ForeColor.Value;
                if (look.BackColor.HasValue)
                    control.BackColor = look.BackColor.Value;
            }

            foreach (Control child in control.Controls)
                ApplyTheme(child);
        }
    }
}
