/*
 * Keeps INI-style settings in an XmlDocument whose top element must be named "root". Nested
 * elements act as sections, and elements holding a single text child act as keys. The root field
 * marks the current section: RootSection parses a slash path such as "/a/b" into it, creating
 * missing sections, and every read, write, existence check and delete then works only on direct
 * children of that element. Typed Read methods go through ReadKeyInternal and fall back to the
 * caller's default when a key is missing, blank or unparsable, while Write methods turn values
 * into strings for WriteKeyInternal. Data and UpdateFile hand the whole document back as XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;

namespace QuaneRen.Globals
{
    /// <summary>
    /// Provides functionality for dealing with *.ini files in XML format. 
    /// It makes it possible to use such files the same way *.ini files are used in Microsoft Windows 3.x and is similar to the XmlSerializer class.
    /// </summary>
    public class XmlIniFile
    {
        /// <summary>
        /// Predicate that GetSectionNames applies to each child node to decide whether its name is
        /// listed.
        /// </summary>
        private delegate bool NodeSelectorDelegate(XmlNode node);
        /// <summary>
        /// Required name of the document element; CheckXmlIniFile rejects any document whose top
        /// element is named otherwise.
        /// </summary>
        private const string rootName = "root";
        /// <summary>
        /// Separator for building and parsing section paths; ParseRootName compares only its first
        /// character.
        /// </summary>
        private const string nameSparator = "/";
        /// <summary>
        /// Holds the whole settings tree; every node this class creates belongs to this document.
        /// </summary>
        private XmlDocument xmlDataFile;//базовый xml-файл
        /// <summary>
        /// Current section. It starts at the document element and is moved by RootSection;
        /// FindNode, the key and section lists and all reads and writes look only at its direct
        /// children.
        /// </summary>
        private XmlNode root;//корневой раздел
        #region static members
        /// <summary>
        /// Default root name value when creation from scratch.
        /// </summary>
        public static string RootName
        {
            // Path that stands for the document element itself: BuildRootName returns it for the
            // top level, and RootSection treats it as a request to go back there.
            get { return "/"; }
        }
        /// <summary>
        /// String symbol which is used to divide sections.
        /// </summary>
        public static string SectionSeparator
        {
            // RootSection's setter appends this to a path that does not already end with it.
            get { return "/"; }
        }

        #endregion static members

        #region nodes functioning
        /// <summary>
        /// Builds name for root element.
        /// </summary>
        /// <param name="node">Element to preceed.</param>
        /// <returns>Returns name of passed node including full path to the root element.</returns>
        /// <exception>Throws <see cref="ArgumentNullException"/> when <paramref name="node"/> is null.</exception>
        private string BuildRootName(XmlNode node)
        {
            if (node == null) throw new ArgumentNullException("node");
            string nodeFullName = string.Empty;
            // Recursion stops at the document element, which stands for "/". Each level below adds
            // its name and a separator, so a chain root→a→b gives "/", then "/a/", then "/a/b/".
            if (node == GetDefaultRootNode())//псевдо-рекурсия
                return XmlIniFile.RootName;
            // A node without a parent that is not the document element adds no name, so the result
            // is just the separator.
            if (node.ParentNode != null)
                nodeFullName = BuildRootName(node.ParentNode) + node.Name;
            return nodeFullName + XmlIniFile.nameSparator;
        }

        /// <summary>
        /// Sets new root element.
        /// </summary>
        /// <param name="rootName">Path to root element.</param>
        /// <param name="parent">Parent element.</param>
        /// <exception>Throws <see cref="ArgumentNullException"/> when <paramref name="rootName"/> is null or empty string.</exception>
        /// <exception>Throws <see cref="ArgumentNullException"/> when <paramref name="parent"/> is null.</exception>
        /// <exception>Throws <see cref="XmlIniFileException"/> when <paramref name="rootName"/> 
        /// does not begins from <see cref="RootName"/>.</exception>
        private void ParseRootName(string rootName, XmlNode parent)
        {
            // Null or empty names stop here with ArithmeticException, which RootSection's catch
            // for ArgumentException does not handle; the setter never passes an empty value,
            // though.
            if (string.IsNullOrEmpty(rootName)) throw new ArithmeticException("rootName");
            if (parent == null) throw new ArgumentNullException("parent");
            // Only a bare "/" at the top level maps to the document element. A "/" left over after
            // deeper sections falls to the last branch, which ends the walk with root on the
            // deepest section.
            if (XmlIniFile.RootName.ToString() == rootName && parent == GetDefaultRootNode())
            {
                root = GetDefaultRootNode();
            }
            else if (rootName[0] != XmlIniFile.nameSparator[0])//чтобы начиналось с /
            {
                // Reached only at the first level, since deeper calls always receive a remainder
                // that keeps its leading separator; root has not been changed yet when this
                // throws.
                throw new XmlIniFileException(CultureStrings.WrongNodeName);
            }
            else
            {
                //отрезаем /
                rootName = rootName.Substring(1);
                //элемент на первом уровне
                root = parent;
                //если была просьба установить / в качестве секции, то возврат
                if (string.Compare(rootName, string.Empty) == 0)
                    return;
                //иначе разбираем строку дальше
                //отрезаем /
                int index = rootName.IndexOf(XmlIniFile.nameSparator);
                // Two separators in a row, as in "/a//b/", leave an empty section name. The
                // ArgumentException makes RootSection restore root, but sections created before
                // this point stay in the document.
                if (index == 0)
                    throw new ArgumentException("rootName");//если следом опять /
                // Without another separator, the rest of the string is one section name; the
                // trailing "/" added by the setter means a remainder normally has one.
                string section = rootName;
                if (index != -1)
                {
                    section = rootName.Substring(0, index);
                }
                // An existing child of the current root is reused, so setting the same path twice
                // creates nothing new; a missing one is appended to root.
                parent = FindNode(section);
                if (parent == null)
                    parent = CreateSection(section);
                // The remainder keeps its leading separator, so "a/b/" continues as "/b/" and
                // passes the first-character check at the next level. The final "/" reduces to an
                // empty string and ends the recursion with root on the last section.
                ParseRootName(rootName.Substring(section.Length), parent);
            }
        }
        /// <summary>
        /// Returns the document element of the underlying XML file.
        /// </summary>
        /// <returns>Returns the document <see cref="System.Xml.XmlNode"/> element.</returns>
        private XmlNode GetDefaultRootNode()
        {
            // Null only when the document has no element; the constructors always leave one, and a
            // loaded file without one fails CheckXmlIniFile.
            return xmlDataFile.DocumentElement;
        }
        /// <summary>
        /// Finds XML element by key.
        /// </summary>
        /// <param name="ident">Key of node to find.</param>
        /// <returns>Returns found node element.</returns>
        private XmlNode FindNode(string ident)
        {
            XmlNode node = null;
            // GetElementsByTagName searches the whole document, so the loop keeps only elements
            // whose parent is the current root; a same-named element in another section is
            // ignored.
            XmlNodeList nodes = xmlDataFile.GetElementsByTagName(ident);
            foreach (XmlNode no in nodes)
            {
                // When the current section holds several children with the same name, the first in
                // document order wins; null is returned when none matches.
                if (no.NodeType == XmlNodeType.Element
                    && no.ParentNode == root
                    && no.Name == ident)
                {
                    node = no;
                    break;
                }
            }
            return node;
        }

        /// <summary>
        /// Validates XML element for file matching current format.
        /// </summary>
        /// <returns>Returns true if current format.</returns>
        private bool CheckXmlIniFile()
        {
            XmlNode dataNode = GetDefaultRootNode();
            // Only the top element's name is checked; its content and nesting are not validated.
            return dataNode != null && dataNode.Name == XmlIniFile.rootName;
        }

        /// <summary>
        /// Returns names of child <see cref="System.Xml.XmlNode"/> elements 
        /// over parent section.
        /// </summary>
        /// <param name="section">Parent element.</param>
        /// <param name="selector">Delegate function for predicate.</param>
        /// <returns>Returns node names taken from (<paramref name="section"/>/node).</returns>
        /// <exception>Throws <see cref="ArgumentNullException"/> if <paramref name="section"/> is null.</exception>
        private static ReadOnlyCollection<string> GetSectionNames(XmlNode section, NodeSelectorDelegate selector)
        {
            if (section == null)
                throw new ArgumentNullException("section");
            List<string> ret = new List<string>();
            // Every child node is offered to the selector, including text or comment nodes, whose
            // names such as "#text" appear in the result when the selector accepts them.
            foreach (XmlNode node in section.ChildNodes)
            {
                if (selector(node))
                {
                    ret.Add(node.Name);
                }
            }
            // Returned read-only; the public list methods copy it into a new List.
            return new ReadOnlyCollection<string>(ret);
        }

        #endregion nodes functioning

        #region xml elements creation
        /// <summary>
        /// Creates new empty text element and preceed it to passed for
        /// inheritance from passed parent.
        /// </summary>
        /// <param name="ident">Key to use for creation.</param>
        /// <returns>Returns empty <see cref="XmlNode"/> based on section and key.</returns>
        private XmlNode CreateTextKey(string ident)
        {
            // An empty initial value passes straight through here, unlike WriteKeyInternal, which
            // refuses empty text.
            return CreateTextKey(ident, string.Empty);
        }
        /// <summary>
        /// Creates new empty text element and preceed it to passed for
        /// inheritance from passed parent.
        /// </summary>
        /// <param name="ident">Key to use for creation.</param>
        /// <param name="initValue">Initial value for key.</param>
        /// <returns>Returns <paramref name="initValue"/> <see cref="XmlNode"/> based on section and key.</returns>
        /// <exception cref="ArgumentNullException">Throws <see cref="ArgumentNullException"/> when <paramref name="initValue"/> is null.</exception>
        private XmlNode CreateTextKey(string ident, string initValue)
        {
            if (initValue == null)
                throw new ArgumentNullException("initValue");
            // CreateSection appends the new element to the current root without looking for an
            // existing one, so callers test ElementExists first to avoid duplicates.
            XmlNode section = CreateSection(ident);
            // Returns the new text node, not the element holding it.
            return section.AppendChild(xmlDataFile.CreateTextNode(initValue));
        }
        /// <summary>
        /// Returns tag value of element.
        /// Contains logic of coverings additional tags from elements.
        /// </summary>
        /// <param name="nodeElement">Element to search value in.</param>
        /// <returns>Returns value of <paramref name="nodeElement"/> left after uncovering actions.</returns>
        /// <exception cref="ArgumentNullException">Throws <see cref="ArgumentNullException"/> when <paramref name="nodeElement"/> is null.</exception>
        /// <exception name="XmlIniFileException">Throws <see cref="XmlIniFileException"/> when passed element is not 
        /// compatible with current <see cref="XmlIniFile"/> format.</exception>
        private XmlNode GetElementTextKey(XmlNode nodeElement)
        {
            if (nodeElement == null)
                throw new ArgumentNullException("nodeElement");
            // An element with no children yields a fresh text node attached nowhere:
            // WriteKeyInternal attaches it through its null ParentNode test, while reads just see
            // an empty value.
            if (nodeElement.HasChildNodes == false)
                return xmlDataFile.CreateTextNode(string.Empty);
            // The first text child is returned even when element children follow it.
            foreach (XmlNode innerNode in nodeElement.ChildNodes)
            {
                if (innerNode.NodeType == XmlNodeType.Text)
                    return innerNode;
            }
            // Reached for an element whose children are all elements or other non-text nodes, so
            // reading or writing a section's name as a key fails here.
            throw new XmlIniFileException(CultureStrings.TextNodeChildNotFound);
        }
        /// <summary>
        /// Creates XML element from <see cref="XmlNode"/> passed and 
        /// preceeds it to current parent element or root.
        /// </summary>
        /// <param name="section">Key to use.</param>
        /// <returns>Returns created section element.</returns>
        private XmlNode CreateSection(string section)
        {
            // Empty names are refused; the exception's parameter name is the section text itself.
            if (string.IsNullOrEmpty(section))
                throw new ArgumentNullException(section);
            // Only the space character is tested here; other characters invalid in XML names make
            // CreateElement throw an XmlException instead.
            if (section.IndexOf(' ') != -1)
                throw new XmlIniFileException(CultureStrings.SpacesNotAllowed);
            XmlNode node = null;
            node = xmlDataFile.CreateElement(section);
            // Setting InnerText and then calling RemoveAll leaves the element with no children and
            // no attributes.
            node.InnerText = string.Empty;
            node.RemoveAll();
            // New sections always go under the current root, which ParseRootName moves as it
            // descends, so a nested path is built level by level.
            root.AppendChild(node);
            return node;
        }
        #endregion xml elements creation

        /// <summary>
        /// Returns path to the root section.
        /// </summary>
        public string RootSection
        {
            get
            {
                // Rebuilt from the node's ancestors on every read, so the result always ends with
                // the separator, e.g. "/a/b/".
                return BuildRootName(root);
            }
            set
            {
                // "/" returns to the top element without parsing.
                if (value == XmlIniFile.RootName.ToString())//если просят / в качестве корневой секции - возврат
                {
                    root = GetDefaultRootNode();
                    return;
                }

                // An empty string is refused. Anything else gets a trailing separator so the last
                // name is followed by "/" during parsing: "/a/b" becomes "/a/b/".
                if (value == string.Empty)
                    throw new ArgumentException("value");
                if (!value.EndsWith(XmlIniFile.SectionSeparator))//должен смотреть на значение в константе
                    value += XmlIniFile.SectionSeparator;
                // Saved so that a path rejected by an ArgumentException can put the current
                // section back; other exceptions leave root wherever parsing stopped.
                XmlNode lastNode = root;
                try
                {
                    // Parsing always starts from the document element, so every value is taken as
                    // a path from the top, never from the current section.
                    ParseRootName(value, GetDefaultRootNode());
                }
                catch (ArgumentException ex)
                {
                    root = lastNode;
                    // Rethrown as XmlIniFileException with the original as inner exception.
                    throw new XmlIniFileException(string.Format(CultureStrings.WrongRootName, value), ex);
                }
            }
        }

        /// <summary>
        /// Provides possibility to create <see cref="XmlIniFile"/> based a stream.
        /// </summary>
        /// <param name="stream">Input stream.</param>
        /// <exception>Throws <see cref="XmlIniFileException"/> when not compatible with <see cref="XmlIniFile"/> format <paramref name="stream"/> is passed.</exception>
        public XmlIniFile(Stream stream)
            : this()
        {
            // A null or already exhausted stream leaves the blank document from the parameterless
            // constructor; otherwise reading starts at the stream's current position.
            if (stream != null && (stream.Length - stream.Position) > 0)
            {
                // Load replaces the blank document's content, so root must be pointed at the new
                // document element below; left alone, it would still reference the discarded blank
                // element.
                xmlDataFile.Load(stream);
                // A file whose top element is not "root" is rejected after loading, with the
                // document already replaced.
                if (!CheckXmlIniFile())
                    throw new XmlIniFileException(CultureStrings.FileIsNotCompatible);
                root = GetDefaultRootNode();
            }
        }
        /// <summary>
        /// Provides possibility to create <see cref="XmlIniFile"/> from scratch.
        /// </summary>
        public XmlIniFile()
        {
            // Builds a document holding only an empty root element with no declaration; the
            // current section starts on that element.
            xmlDataFile = new XmlDocument();
            root = xmlDataFile.CreateElement(XmlIniFile.rootName);
            xmlDataFile.AppendChild(root);
        }

        /// <summary>
        /// Whole <see cref="XmlIniFile"/> content.
        /// </summary>
        public string Data
        {
            // The whole document, whatever the current section is.
            get { return xmlDataFile.OuterXml; }
        }
        /// <summary>
        /// Deletes the key or section <paramref name="element"/>.
        /// </summary>
        /// <param name="element">Section to delete.</param>
        public void DeleteElement(string element)
        {
            // Only a direct child of the current section can be deleted, and a missing name is
            // ignored. RemoveChild takes the whole subtree, so deleting a section removes its keys
            // as well.
            if (ElementExists(element))
            {
                XmlNode nodeElement = FindNode(element);
                root.RemoveChild(nodeElement);
            }
        }

        /// <summary>
        /// Reads up all sections defined in the root section.
        /// </summary>
        /// <returns>Returns list of sections.</returns>
        public List<string> ReadSections()
        {
            // Sections are every child of the current root whose name is not a key name. An empty
            // element, having no text child, is therefore listed as a section, and a section
            // sharing a name with a key is left out.
            List<string> textChilds = ReadKeys();
            //Функция отбора секций
            return new List<string>(GetSectionNames(root, delegate(XmlNode child)
            {
                return !textChilds.Contains(child.Name);
            }));
        }
        /// <summary>
        /// Reads up all keys in the root section.
        /// </summary>
        /// <returns>Returns list of keys.</returns>
        public List<string> ReadKeys()
        {
            //Функция для отбора ключей
            return new List<string>(GetSectionNames(root, delegate(XmlNode child)
            {
                // A key is a child with exactly one child node, and that node is text; an element
                // holding text plus anything else is not a key.
                return child.ChildNodes.Count == 1 && child.FirstChild.NodeType == XmlNodeType.Text;
            }));
        }
        /// <summary>
        /// Returns values taken from node with full path for keys from current root.
        /// </summary>
        /// <returns>List of values by path with keys.</returns>
        public ReadOnlyCollection<string> ReadKeyValues()
        {
            List<string> ret = new List<string>();
            // Values come in ReadKeys order; with an empty default, a key whose text is blank
            // gives an empty string.
            foreach (string key in ReadKeys())
            {
                ret.Add(ReadKeyInternal(key, string.Empty));
            }
            return new ReadOnlyCollection<string>(ret);
        }

        #region read funcs
        /// <summary>
        /// Reads a string using the specified key from the specified section. 
        /// If the key is unavailable, the default value is returned.
        /// </summary>
        /// <param name="ident">Key to search.</param>
        /// <param name="defaultValue">Value to return if specified section or key can not be found.</param>
        /// <returns>Returns the value read from the key that was located in the specified section.</returns>
        public string ReadString(string ident, string defaultValue)
        {
            // Returns the trimmed text, or defaultValue for a missing key or one whose text is
            // empty after trimming.
            return ReadKeyInternal(ident, defaultValue);
        }
        /// <summary>
        /// Reads a character using the specified key from the specified section. 
        /// If the key is unavailable, the default value is returned.
        /// </summary>
        /// <param name="ident">Key to search.</param>
        /// <param name="defaultValue">Value to return if specified section or key can not be found.</param>
        /// <returns>Returns the value read from the key that was located in the specified section.</returns>
        public char ReadChar(string ident, char defaultValue)
        {
            // The default goes in as a string, so a missing key yields it too. char.Parse needs
            // exactly one character, so longer text falls back to defaultValue; since
            // ReadKeyInternal trims, a stored space also reads as empty and returns defaultValue.
            string val = ReadKeyInternal(ident, defaultValue.ToString());
            char ret = defaultValue;
            try
            {
                ret = char.Parse(val);
            }
            catch (FormatException) { }//передать default
            return ret;
        }
        /// <summary>
        /// Reads a XmlDocument instance using the specified key from the specified section. 
        /// If the key is unavailable, the default value is returned.
        /// </summary>
        /// <param name="name">Key to search.</param>
        /// <param name="defaultValue">Value to return if specified section or key can not be found.</param>
        /// <returns>Returns the value read from the key that was located in the specified section.</returns>
        public IXPathNavigable ReadXml(string name, IXPathNavigable defaultValue)
        {
            IXPathNavigable ret = defaultValue;
            XPathNavigator navigator = ret == null ? null : ret.CreateNavigator();
            // The default is wrapped in quotes like the text WriteXml stores, so the stripping
            // below works whether the text came from the file or from the default.
            string tmp = ReadKeyInternal(name, ret == null ? string.Empty : "\"" + navigator.OuterXml + "\"");
            if (!string.IsNullOrEmpty(tmp))
            {
                XmlDocument doc = new XmlDocument();
                // Drops the first and last characters, the quotes WriteXml adds; ReadKeyInternal's
                // Trim works outside them, so whitespace inside the XML survives.
                tmp = tmp.Substring(1);
                tmp = tmp.Substring(0, tmp.Length - 1);
                // Text of just two quotes leaves nothing to parse and returns defaultValue;
                // otherwise a malformed string makes LoadXml throw an XmlException to the caller.
                if (!string.IsNullOrEmpty(tmp))
                {
                    doc.LoadXml(tmp);
                    // A new document is returned, so changes to it do not reach the stored text
                    // until WriteXml is called.
                    ret = doc;
                }
                else
                    ret = defaultValue;
            }
            return ret;
        }
        /// <summary>
        /// Reads a bool value from the specified key from the specified section. 
        /// If the key is unavailable, the default value is returned.
        /// </summary>
        /// <param name="ident">Key to search.</param>
        /// <param name="defaultValue">Value to return if specified section or key can not be found.</param>
        /// <returns>Returns the value read from the key that was located in the specified section.</returns>
        public bool ReadBool(string ident, bool defaultValue)
        {
            string val = ReadKeyInternal(ident, defaultValue.ToString());
            bool ret = defaultValue;
            try
            {
                // bool.Parse accepts "True" and "False" in any letter case, with surrounding
                // whitespace; WriteBool stores exactly those words.
                ret = bool.Parse(val);//OK
            }
            catch (FormatException) { }//передать default
            return ret;
        }
        /// <summary>
        /// Reads a DateTime instance using the specified key from the specified section. 
        /// If the key is unavailable, the default value is returned.
        /// </summary>
        /// <param name="name">Key to search.</param>
        /// <param name="defaultValue">Value to return if specified section or key can not be found.</param>
        /// <returns>Returns the value read from the key that was located in the specified section.</returns>
        public DateTime ReadDateTime(string name, DateTime defaultValue)
        {
            // The default goes through the same DateTimeHelper pair WriteDateTime uses, so a
            // missing key is parsed from the helper's own format. Text the helper rejects with
            // ArgumentException or FormatException gives defaultValue.
            string val = ReadKeyInternal(name, DateTimeHelper.ToLogDate(defaultValue));
            DateTime ret = defaultValue;
            try
            {
                ret = DateTimeHelper.LogToDate(val);
            }
            catch (ArgumentException) { }//передать default
            catch (FormatException) { }//передать default
            return ret;
        }
        /// <summary>
        /// Reads a double value from the specified key from the specified section. 
        /// If the key is unavailable, the default value is returned.
        /// </summary>
        /// <param name="name">Key to search.</param>
        /// <param name="defaultValue">Value to return if specified section or key can not be found.</param>
        /// <returns>Returns the value read from the key that was located in the specified section.</returns>
        public double ReadDouble(string name, double defaultValue)
        {
            string val = ReadKeyInternal(name, defaultValue.ToString());
            double ret = defaultValue;
            try
            {
                // Both the default's ToString and this parse use the current culture. A value
                // written under a culture with another decimal separator may be misread or fall
                // back to defaultValue.
                ret = double.Parse(val, System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (FormatException) { }//передать default
            catch (OverflowException) { }//передать default
            return ret;
        }
        /// <summary>
        /// Reads a float value from the specified key from the specified section. 
        /// If the key is unavailable, the default value is returned.
        /// </summary>
        /// <param name="name">Key to search.</param>
        /// <param name="defaultValue">Value to return if specified section or key can not be found.</param>
        /// <returns>Returns the value read from the key that was located in the specified section.</returns>
        public float ReadSingle(string name, float defaultValue)
        {
            string val = ReadKeyInternal(name, defaultValue.ToString());
            float ret = defaultValue;
            try
            {
                // Parsed under the current culture, matching how WriteSingle formats the value.
                ret = float.Parse(val, System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (FormatException) { }//передать default
            return ret;
        }
        /// <summary>
        /// Reads a int value from the specified key from the specified section. 
        /// If the key is unavailable, the default value is returned.
        /// </summary>
        /// <param name="ident">Key to search.</param>
        /// <param name="defaultValue">Value to return if specified section or key can not be found.</param>
        /// <returns>Returns the value read from the key that was located in the specified section.</returns>
        public int ReadInt32(string ident, int defaultValue)
        {
            string val = ReadKeyInternal(ident, defaultValue.ToString());
            int ret = defaultValue;
            try
            {
                // Text beyond the Int32 range raises OverflowException, which is caught so it also
                // returns defaultValue.
                ret = int.Parse(val, System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (FormatException) { }//передать default
            catch (OverflowException) { }//передать default
            return ret;
        }
        /// <summary>
        /// Reads a byte value from the specified key from the specified section. 
        /// If the key is unavailable, the default value is returned.
        /// </summary>
        /// <param name="indent">Key to search.</param>
        /// <param name="defaultValue">Value to return if specified section or key can not be found.</param>
        /// <returns>Returns the value read from the key that was located in the specified section.</returns>
        public byte ReadByte(string indent, byte defaultValue)
        {
            string val = ReadKeyInternal(indent, defaultValue.ToString());
            byte ret = defaultValue;
            try
            {
                // The byte range is 0 to 255, so "256" or "-1" overflow and give defaultValue, and
                // text with a fraction fails as a format error.
                ret = byte.Parse(val, System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (FormatException) { }//передать default
            catch (OverflowException) { }//передать default
            return ret;
        }
        /// <summary>
        /// Reads a binary representation of object serialized.
        /// If the key is unavailable, empty data returned.
        /// </summary>
        /// <param name="name">Key to search.</param>
        /// <param name="defaultValue">Value to return if specified section or key can not be found.</param>
        /// <returns>Returns the value read from the key that was located in the specified section.</returns>
        public byte[] ReadBinary(string name, byte[] defaultValue)
        {
            // Unlike the other readers, the default is not turned into a string: an absent or
            // blank key returns defaultValue itself, which may be null.
            string val = ReadKeyInternal(name, string.Empty);
            if (string.IsNullOrEmpty(val))
                return defaultValue;
            try
            {
                // Text that is not valid Base64 is logged and rethrown as XmlIniFileException
                // instead of falling back to the default.
                return System.Convert.FromBase64String(val);
            }
            catch (FormatException ex)
            {
                Log.Write(ex, this);
                throw new XmlIniFileException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// Checks if <paramref name="element"/> is a key name or section
        /// </summary>
        /// <param name="element">Key name or section to check</param>
        /// <returns>Returns <see cref="bool"/> result of existance check.</returns>
        public bool ElementExists(string element)
        {
            // Looks only among the direct children of the current section, whether they are keys
            // or sections.
            return FindNode(element) != null;
        }
        /// <summary>
        /// Writes back the file if the <paramref name="stream"/> has changes.
        /// </summary>
        /// <param name="stream">Stream content of which to be updated.</param>
        /// <exception cref="ArgumentNullException">Throws <see cref="ArgumentNullException"/> when <paramref name="stream"/> is null.</exception>
        /// <exception cref="XmlIniFileException">Throws <see cref="XmlIniFileException"/> when loaded <paramref name="stream"/> 
        /// is not compatible with current <see cref="XmlIniFile"/> format.</exception>
        public void UpdateFile(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            // The format check runs before the stream is truncated, so a rejected document leaves
            // the stream's previous content in place.
            if (!CheckXmlIniFile())
                throw new XmlIniFileException(CultureStrings.WrongXmlIniFileFormat);
            // Truncating first keeps old bytes from remaining after the end of a shorter document;
            // the stream has to support seeking and writing for these calls.
            stream.SetLength(0);
            stream.Position = 0;
            // Saves the whole document, not just the current section.
            xmlDataFile.Save(stream);
        }

        /// <summary>
        /// Writes a string value to the specified key in the specified section. 
        /// If the key is not found, it is automatically created.
        /// </summary>
        /// <param name="ident">Key to write.</param>
        /// <param name="valueToWrite">Value to write.</param>
        /// <exception cref="ArgumentNullException">Throws <see cref="ArgumentNullException"/> when <paramref name="valueToWrite"/> is null.</exception>
        public void WriteString(string ident, string valueToWrite)
        {
            // Null is refused. An empty string deletes an existing key rather than writing it,
            // since WriteKeyInternal refuses empty text, and anything else is written or created.
            if (valueToWrite == null)
                throw new ArgumentNullException("valueToWrite");
            //если значение - пустота, то удаляем ключ
            if (string.Compare(string.Empty, valueToWrite) == 0)
            {
                //удаляем только, если такой был
                if (ElementExists(ident))
                    DeleteElement(ident);
            }
            else
                WriteKeyInternal(ident, valueToWrite);
        }
        /// <summary>
        /// Writes a <see cref="IXPathNavigable"/> XmlDocument instance to the specified key in the specified section. 
        /// If the key is not found, it is automatically created.
        /// </summary>
        /// <param name="name">Key to write.</param>
        /// <param name="valueToWrite">Value to write.</param>
        /// <exception cref="ArgumentNullException">Throws <see cref="ArgumentNullException"/> when <paramref name="valueToWrite"/> is null.</exception>
        public void WriteXml(string name, IXPathNavigable valueToWrite)
        {
            if (valueToWrite == null)
                throw new ArgumentNullException("valueToWrite");
            // Wrapped in quotes for ReadXml, which strips one character from each end; the XML is
            // stored as the text of a text node, so the document escapes its markup when saved.
            WriteKeyInternal(name, "\"" + valueToWrite.CreateNavigator().OuterXml + "\"");
        }
        /// <summary>
        /// Writes a bool value to the specified key in the specified section. 
        /// If the key is not found, it is automatically created.
        /// </summary>
        /// <param name="ident">Key to write.</param>
        /// <param name="valueToWrite">Value to write.</param>
        public void WriteBool(string ident, bool valueToWrite)
        {
            // Writes "True" or "False", the forms ReadBool parses.
            WriteKeyInternal(ident, valueToWrite.ToString());
        }
        /// <summary>
        /// Writes a DateTime instance to the specified key in the specified section. 
        /// If the key is not found, it is automatically created.
        /// </summary>
        /// <param name="section">Section in which to write the date.</param>
        /// <param name="name">Key to write.</param>
        /// <param name="valueToWrite">Value to write.</param>
        public void WriteDateTime(string section, string name, DateTime valueToWrite)
        {
            // The value goes under the current section set by RootSection, in DateTimeHelper's
            // format, which ReadDateTime parses.
            WriteKeyInternal(name, DateTimeHelper.ToLogDate(valueToWrite));
        }
        /// <summary>
        /// Writes a double value to the specified key in the specified section. 
        /// If the key is not found, it is automatically created.
        /// </summary>
        /// <param name="name">Key to write.</param>
        /// <param name="valueToWrite">Value to write.</param>
        public void WriteDouble(string name, double valueToWrite)
        {
            // Formatted with the current culture, matching ReadDouble's parse.
            WriteKeyInternal(name, valueToWrite.ToString());
        }
        /// <summary>
        /// Writes a int value to the specified key in the specified section. 
        /// If the key is not found, it is automatically created.
        /// </summary>
        /// <param name="ident">Key to write.</param>
        /// <param name="valueToWrite">Value to write.</param>
        public void WriteInt32(string ident, int valueToWrite)
        {
            // Formatted with the current culture; ReadInt32 parses with the same culture.
            WriteKeyInternal(ident, valueToWrite.ToString());
        }
        /// <summary>
        /// Writes a serialized binary representation of object to the specified key in the specified section. 
        /// If the key is not found, it is automatically created.
        /// </summary>
        /// <param name="ident">Key to write.</param>
        /// <param name="data">Value to write.</param>
        public void WriteBinary(string ident, byte[] data)
        {
            // Null data makes Convert throw ArgumentNullException, and an empty array gives an
            // empty string that WriteKeyInternal refuses with ArgumentException.
            WriteKeyInternal(ident, System.Convert.ToBase64String(data));
        }
        /// <summary>
        /// Writes a float value to the specified key in the specified section. 
        /// If the key is not found, it is automatically created.
        /// </summary>
        /// <param name="indent">Key to write.</param>
        /// <param name="valueToWrite">Value to write.</param>
        public void WriteSingle(string indent, float valueToWrite)
        {
            WriteKeyInternal(indent, valueToWrite.ToString());
        }
        /// <summary>
        /// Writes a byte value to the specified key in the specified section. 
        /// If the key is not found, it is automatically created.
        /// </summary>
        /// <param name="indent">Key to write.</param>
        /// <param name="valueToWrite">Value to write.</param>
        public void WriteByte(string indent, byte valueToWrite)
        {
            WriteKeyInternal(indent, valueToWrite.ToString());
        }
        /// <summary>
        /// Writes a char value to the specified key in the specified section. 
        /// If the key is not found, it is automatically created.
        /// </summary>
        /// <param name="indent">Key to write.</param>
        /// <param name="valueToWrite">Value to write.</param>
        public void WriteChar(string indent, char valueToWrite)
        {
            // A space character is written as is but reads back as defaultValue, because reading
            // trims it away.
            WriteKeyInternal(indent, valueToWrite.ToString());
        }
        /// <summary>
        /// Abstract logic for read.
        /// </summary>
        /// <param name="ident">Key to search.</param>
        /// <param name="defaultValue">Value to return if specified section or key can not be found.</param>
        /// <returns>Returns the value read from the key that was located in the specified section.</returns>
        protected virtual string ReadKeyInternal(string ident, string defaultValue)
        {
            string ret = string.Empty;
            if (this.ElementExists(ident))
            {
                // FindNode runs again after ElementExists; both search the current section, so
                // they find the same element.
                XmlNode nodeElement = GetElementTextKey(FindNode(ident));
                // Trimming here means leading or trailing whitespace never comes back from any
                // reader.
                ret = nodeElement.Value.Trim();
                // Blank text counts as missing, so an empty key returns defaultValue.
                if (string.IsNullOrEmpty(ret))
                    ret = defaultValue;
            }
            else
            {
                ret = defaultValue;
            }
            return ret;
        }
        /// <summary>
        /// Abstract logic for write.
        /// </summary>
        /// <param name="ident">Key to write.</param>
        /// <param name="value">Value to write in string format.</param>
        protected virtual void WriteKeyInternal(string ident, string value)
        {
            // Empty text is refused here, which is why WriteString deletes the key instead.
            if (string.IsNullOrEmpty(value))
                throw new ArgumentException("value");
            if (ElementExists(ident))
            {
                XmlNode nodeElement = FindNode(ident);
                XmlNode textNode = GetElementTextKey(nodeElement);
                // An existing key element with no children gets a detached text node from
                // GetElementTextKey, which is attached here before its value is set; a section
                // with only element children makes GetElementTextKey throw instead.
                if (textNode.ParentNode == null)
                    nodeElement.AppendChild(textNode);
                // Replaces the text in place, keeping the element's position among its siblings.
                textNode.Value = value;
            }
            else
            {
                // New keys are appended at the end of the current section.
                this.CreateTextKey(ident, value);
            }
        }
    }

    /// <summary>
    /// Exception for <see cref="XmlIniFile"/> specified errors.
    /// </summary>
    [Serializable]
    public class XmlIniFileException : System.Xml.XmlException
    {
        /// <summary>
        /// Deriving from XmlException lets callers catch these together with the parser errors
        /// raised by Load and LoadXml.
        /// </summary>
        public XmlIniFileException() { }
        public XmlIniFileException(string message) : base(message) { }
        public XmlIniFileException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Serialization constructor, needed to rebuild the exception from serialized data as the
        /// [Serializable] attribute allows.
        /// </summary>
        protected XmlIniFileException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
