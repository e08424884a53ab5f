using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace QuaneRen.MP2003.Globals.Forms
{
    /// <summary>
    /// Reads the optional logo file (Logo.xml beside the program) that lets a reseller restyle the
    /// program's forms: a root element with one child per form, whose children name its labels.
    /// </summary>
    public static class LogoXmlDocHelper
    {
        public const string LogoFileName = "Logo.xml";

        /// <summary>
        /// Root element of the logo file, or null when there is none.
        /// </summary>
        public static XmlNode GetLogoDoc()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LogoFileName);
            if (!File.Exists(path))
                return null;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            return doc.DocumentElement;
        }

        /// <summary>
        /// Image from a file named in the logo file (relative to the program folder), or null when
        /// it is missing.
        /// </summary>
        public static Image GetBackgroundImage(string fileName)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            if (!File.Exists(path))
                return null;
            return Image.FromFile(path);
        }

        /// <summary>
        /// Applies a label node: its attributes Text, ForeColor, BackColor and Visible.
        /// </summary>
        public static void InitLabel(Label label, XmlNode node)
        {
            XmlAttribute attr = node.Attributes["Text"];
            if (attr != null)
                label.Text = attr.Value;
            attr = node.Attributes["ForeColor"];
            if (attr != null)
                label.ForeColor = ColorTranslator.FromHtml(attr.Value);
            attr = node.Attributes["BackColor"];
            if (attr != null)
                label.BackColor = ColorTranslator.FromHtml(attr.Value);
            attr = node.Attributes["Visible"];
            if (attr != null)
                label.Visible = bool.Parse(attr.Value);
        }
    }
}
