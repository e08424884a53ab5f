/*
 * Turns a receipt text template into printable lines for a fixed-width cash-desk printout. Setting
 * Template parses it as XML once. GetStringsInfo then walks the Mask and Str elements, passes
 * style attributes down from parent to child through SetStrInfoProperties, drops elements whose
 * show/hide tag conditions fail, substitutes {tag} values and pads, truncates or wraps each line
 * to StringLength. If the template is not valid XML, the older plain-text format with {\r} line
 * markers and {!tag} optional blocks is used instead. GetStrings and GetBarcodes are both built on
 * GetStringsInfo, so each call re-reads the parsed template with the tags passed to it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using QuaneRen.Globals;
using System.Reflection;
using System.Drawing;
using System.Drawing.Printing;

namespace QuaneRen.MP2003.Globals.CashDesk
{
    /// <summary>
    /// Разбор текстового шаблона
    /// </summary>
    public class TextMaskParser
    {
        #region Fields
        /// <summary>
        /// Element names are matched case-insensitively, so "str" or "STR" also count as a line
        /// element.
        /// </summary>
        private const string StringNodeName = "Str";
        private const string RootNodeName = "Mask";
        /// <summary>
        /// Null whenever the current template failed to parse as XML, which routes GetStringsInfo
        /// to the legacy text format.
        /// </summary>
        private XmlDocument xmlDocument = null;
        private string template;
        /// <summary>
        /// Line width in characters; while null, no padding, truncation or wrapping happens and
        /// left and right parts are joined without spacing.
        /// </summary>
        private int? stringLength = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Разбор текстового шаблона
        /// </summary>
        /// <param name="template">Шаблон</param>
        public TextMaskParser(string template)
        {
            // Goes through the Template setter, so the XML is parsed here, before any strings are
            // requested.
            Template = template;
        }
        /// <summary>
        /// Разбор текстового шаблона
        /// </summary>
        /// <param name="template">Шаблон</param>
        /// <param name="stringLength">Максимальная длина строки</param>
        public TextMaskParser(string template, int stringLength)
        {
            Template = template;
            // The width is read on every call and nothing is cached, so changing StringLength
            // later affects all following results.
            StringLength = stringLength;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Максимальная длина строки
        /// </summary>
        public int? StringLength
        {
            get { return this.stringLength; }
            set { this.stringLength = value; }
        }

        /// <summary>
        /// Шаблон
        /// </summary>
        public string Template
        {
            get { return template; }
            set
            {
                // The raw text is kept even when it is not XML, because the legacy parser works on
                // it directly.
                template = value;
                try
                {
                    XmlDocument tmp = new XmlDocument();
                    // With no resolver, external DTDs or entities referenced by the template are
                    // not fetched.
                    tmp.XmlResolver = null;
                    tmp.LoadXml(template);
                    // Assigned only after LoadXml succeeds, so a failed parse never leaves a
                    // half-loaded document in use.
                    xmlDocument = tmp;
                }
                catch (Exception ex)
                {
                    Log.Write(ex);
                    // A parse failure is logged and not rethrown; the legacy format then takes
                    // over.
                    xmlDocument = null;
                }
            }
        }

        /// <summary>
        /// Получить строки с информацией о строках
        /// </summary>
        /// <param name="tags">Теги для подстановки значений в строки шаблона</param>
        public MaskStringInfo[] GetStringsInfo(Dictionary<string, string> tags)
        {
            List<MaskStringInfo> result = new List<MaskStringInfo>();
            // A null tag set is treated as empty, so every condition that needs a tag fails and no
            // placeholder is replaced.
            if (tags == null)
                tags = new Dictionary<string, string>();
            if (xmlDocument == null)
            {
                return GetStringsByOld(Template, tags);                
            }
            else
            {
                MaskStringInfo strInfoDefault;
                // Only top-level nodes named Mask or Str produce lines; other names and node kinds
                // are skipped.
                foreach (XmlNode node in xmlDocument.ChildNodes)
                {
                    if (node.Name.Equals(RootNodeName, StringComparison.OrdinalIgnoreCase))
                    {
                        strInfoDefault = new MaskStringInfo();
                        // The Mask element's attributes become the defaults its Str children
                        // inherit (style, color and word wrap; see SetStrInfoProperties).
                        SetStrInfoProperties(node, strInfoDefault, new MaskStringInfo());
                        // If the Mask element's own ShowTag/HideTag condition fails, none of its
                        // lines are produced.
                        if (CheckVisible(strInfoDefault, tags))
                        {
                            foreach (XmlNode childNode in node.ChildNodes)
                            {
                                if (childNode.Name.Equals(StringNodeName, StringComparison.OrdinalIgnoreCase))
                                {
                                    AddNode(result, childNode, tags, strInfoDefault);
                                }
                            }
                        }
                    }
                    else if (node.Name.Equals(StringNodeName, StringComparison.OrdinalIgnoreCase))
                    {
                        // A top-level Str inherits only the defaults of a fresh MaskStringInfo.
                        AddNode(result, node, tags, new MaskStringInfo());
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Получить массив строк
        /// </summary>
        /// <param name="tags">Теги для подстановки значений в строках шаблона</param>
        public string[] GetStrings(Dictionary<string, string> tags)
        {
            List<string> result = new List<string>();
            MaskStringInfo[] strInfo = this.GetStringsInfo(tags);
            foreach (MaskStringInfo info in strInfo)
            {
                // Word-wrapped text carries Environment.NewLine between its chunks (see
                // AlingText), so splitting here turns one template line into several printer
                // lines.
                result.AddRange(info.Text.Split(new string[] { Environment.NewLine}, StringSplitOptions.None));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Получить массив Barcode
        /// </summary>
        /// <param name="tags">Теги для подстановки значений в строках шаблона</param>
        public MaskStringInfo[] GetBarcodes(Dictionary<string, string> tags)
        {
            List<MaskStringInfo> result = new List<MaskStringInfo>();
            MaskStringInfo[] strInfo = this.GetStringsInfo(tags);
            foreach (MaskStringInfo info in strInfo)
            {
                // Gathers the Barcodes collections of all visible entries into one flat array, in
                // template order.
                result.AddRange(info.Barcodes);
            }
            return result.ToArray();
        }
        #endregion

        #region Private methods


        /// <summary>
        /// Обработать xml-узел
        /// </summary>
        /// <param name="source">Список строк</param>
        /// <param name="node">Xml-узел</param>
        private void AddNode(List<MaskStringInfo> source, XmlNode node, Dictionary<string, string> tags, MaskStringInfo strInfoDefault)
        {
            // Builds one output line from a Str element: it is skipped when its condition fails,
            // otherwise its text is either the whole inner text or a left/right layout of its
            // child elements, and the entry is appended to source.
            MaskStringInfo strInfo = new MaskStringInfo();
            SetStrInfoProperties(node, strInfo, strInfoDefault);
            if (!CheckVisible(strInfo, tags))
                return;
            // An empty element or one whose first child is text is handled as a single part; any
            // other element is treated as a list of part elements.
            if (!node.HasChildNodes || node.ChildNodes[0].NodeType == XmlNodeType.Text)
            {
                if (strInfo.IsBarcode)
                {
                    // Barcode text only gets tag substitution, never padding or wrapping, so its
                    // data is printed as written.
                    strInfo.Text = ReplaceTags(node.InnerText, tags);
                }
                else
                {
                    strInfo.Text = AlingText(ReplaceTags(node.InnerText, tags), strInfo.Align, strInfo.WordWrap);
                }
                // The entry lists itself as its only left part, so code reading LeftPart sees the
                // same shape as for composed lines.
                strInfo.LeftPart.Add(strInfo);
            }
            else
            {
                // Children are distributed into strInfo's LeftPart and RightPart.
                AddChildNodes(node, tags, strInfo);
                if (strInfo.IsBarcode)
                {
                    strInfo.Text = strInfo.LeftPartString + strInfo.RightPartString;
                }
                else
                {
                    // ConcatParts puts the two parts at opposite ends of the line; e.g. width 10,
                    // left "Sum" and right "5.00" give "Sum   5.00".
                    strInfo.Text = AlingText(ConcatParts(strInfo.LeftPartString, strInfo.RightPartString), strInfo.Align, strInfo.WordWrap);
                }
            }
            source.Add(strInfo);            
        }

        /// <summary>
        /// Добавить дочерние xml-узлы
        /// </summary>
        /// <param name="rootNode">Родительский узел</param>
        private void AddChildNodes(XmlNode rootNode, Dictionary<string, string> tags, MaskStringInfo rootStrInfo)
        {
            // Parts go to LeftPart until the first visible child with Align Right; from then on
            // every later visible child goes to RightPart, whatever its own alignment.
            List<MaskStringInfo> strInfosList = rootStrInfo.LeftPart;
            MaskStringInfo curStringInfo;
            foreach (XmlNode node in rootNode.ChildNodes)
            {
                // The part's text is its InnerText after tag substitution, so nested markup inside
                // a part is flattened to plain text.
                curStringInfo = new MaskStringInfo(ReplaceTags(node.InnerText, tags));
                // Each part inherits style, color and word wrap from its line element.
                SetStrInfoProperties(node, curStringInfo, rootStrInfo);
                if (CheckVisible(curStringInfo, tags))
                {
                    if (curStringInfo.Align == Align.Right)
                    {
                        strInfosList = rootStrInfo.RightPart;
                    }
                    strInfosList.Add(curStringInfo);
                }
            }
        }

        /// <summary>
        /// определяем, надо ли печатать строку в соответствии с условиями
        /// </summary>
        private bool CheckVisible(MaskStringInfo strInfo, Dictionary<string, string> tags)
        {
            // Hide is checked first, so when both conditions match the line is hidden.
            if (strInfo.HideTags != null && CheckCondition(strInfo.HideTags, tags))
                return false;
            if (strInfo.ShowTags != null && !CheckCondition(strInfo.ShowTags, tags))
                return false;
            return true;
        }

        /// <summary>
        /// Проверяем условия показа/скрытия строки
        /// </summary>
        /// <param name="condition">Условие</param>
        /// <param name="tags">Теги</param>
        private bool CheckCondition(Dictionary<string, string[]> condition, Dictionary<string, string> tags)
        {
            // True only when every listed tag is present with a non-null value and, if a value
            // list was given for it, that value is in the list; an empty condition is always met.
            // Example: {Card: [Visa, MC]} is met by tags {Card: "MC"}, not by {Card: "Cash"} or by
            // tags without Card.
            bool isComplete = true;
            foreach (string tag in condition.Keys)
            {
                if (!tags.ContainsKey(tag) || tags[tag] == null)
                {
                    isComplete = false;
                    break;
                }
                string[] tagValues = condition[tag];
                // A null or empty value list makes the tag's presence enough.
                if (tagValues != null && tagValues.Length > 0)
                {
                    bool findValue = false;
                    foreach(string tagVal in tagValues)
                        if (tagVal == tags[tag])
                            findValue = true;

                    if (!findValue)
                    {
                        isComplete = false;
                        break;
                    }
                }
            }
            return isComplete;
        }

        /// <summary>
        /// Заменить теги на значения
        /// </summary>
        private string ReplaceTags(string source, Dictionary<string, string> tags)
        {
            // Each "{name}" is replaced for every key in tags; a null value removes the
            // placeholder, since StringBuilder.Replace treats null as empty. Names absent from the
            // dictionary stay as literal {name} text.
            StringBuilder builder = new StringBuilder(source);
            foreach (string tag in tags.Keys)
            {
                builder.Replace("{" + tag + "}", tags[tag]);
            }
            return builder.ToString();
        }


        /// <summary>
        /// Задать свойства строки
        /// </summary>
        private void SetStrInfoProperties(XmlNode node, MaskStringInfo strInfo, MaskStringInfo strInfoDefault)
        {
            // Style, color and word wrap are inherited from the parent; alignment, the barcode
            // flag and conditions are not and come only from this element.
            strInfo.Style = strInfoDefault.Style;
            strInfo.Color = strInfoDefault.Color;
            strInfo.WordWrap = strInfoDefault.WordWrap;
                        
            #region Style
            // Each attribute is parsed in its own try block, so a bad value is logged and only
            // that setting keeps its inherited or default value.
            try
            {
                XmlAttribute styleAtr = node.Attributes["Style"];
                if (styleAtr != null)
                {
                    // Style "Barcode" marks a barcode line and keeps the inherited font style; any
                    // other value must be a FontStyle name, matched case-sensitively, such as
                    // "Bold" or "Bold, Italic".
                    if (styleAtr.Value == "Barcode")
                    {
                        strInfo.IsBarcode = true;
                    }
                    else
                    {
                        strInfo.Style = (FontStyle)Enum.Parse(typeof(FontStyle), styleAtr.Value, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
            #endregion

            #region WordWrap
            try
            {
                XmlAttribute wordWrapAtr = node.Attributes["WordWrap"];
                if (wordWrapAtr != null)
                {
                    bool wordWrap = false;
                    // An unparsable value turns wrapping off rather than keeping the inherited
                    // setting.
                    if (Boolean.TryParse(wordWrapAtr.Value, out wordWrap))
                        strInfo.WordWrap = wordWrap;
                    else
                        strInfo.WordWrap = false;
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
            #endregion

            #region Align
            try
            {
                XmlAttribute alignAtr = node.Attributes["Align"];
                if (alignAtr != null)
                {
                    // Parsed case-sensitively; an unknown name throws, is logged, and the
                    // alignment stays as it was.
                    strInfo.Align = (Align)Enum.Parse(typeof(Align), alignAtr.Value, false);
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
            #endregion

            #region Color
            try
            {
                XmlAttribute colorAtr = node.Attributes["Color"];
                if (colorAtr != null)
                {
                    // Either a KnownColor name, checked case-sensitively, such as "Red", or three
                    // comma-separated components such as "255,128,0"; any other number of
                    // components is ignored, and non-numeric or out-of-range components throw and
                    // are logged.
                    if (Enum.IsDefined(typeof(KnownColor), colorAtr.Value))
                    {
                        strInfo.Color = Color.FromName(colorAtr.Value);
                    }
                    else
                    {
                        string[] colorParams = colorAtr.Value.Split(',');
                        if (colorParams.Length == 3)
                        {
                            int r =int.Parse(colorParams[0]);
                            int g = int.Parse(colorParams[1]);
                            int b = int.Parse(colorParams[2]);
                            strInfo.Color = Color.FromArgb(r, g, b);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }            
            #endregion

            #region Condition

            // The value lists are read before ShowTag and HideTag because those attributes pair
            // with them by position.
            List<string[]> hideTagVals = new List<string[]>();
            List<string[]> showTagVals = new List<string[]>();
                        
            #region HideTagVal
            try
            {
                XmlAttribute hideTagValsAtr = node.Attributes["HideTagVal"];

                if (hideTagValsAtr != null)
                {
                    foreach (string s in hideTagValsAtr.Value.Split(';'))
                    {
                        // Groups are separated by ';' and values inside a group by ','; an empty
                        // group, as in "A;;B", gives an empty array, meaning no value restriction
                        // for that tag.
                        hideTagVals.Add(s.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                    }
                }            
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
            #endregion

            #region ShowTagVal
            try
            {
                XmlAttribute showTagValsAtr = node.Attributes["ShowTagVal"];

                if (showTagValsAtr != null)
                {
                    foreach (string s in showTagValsAtr.Value.Split(';'))
                    {
                        showTagVals.Add(s.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                    }
                }
            }
            catch(Exception ex)
            {
                Log.Write(ex);
            }
            #endregion

            #region ShowTag
            try
            {
                XmlAttribute showTagAtr = node.Attributes["ShowTag"];
                if (showTagAtr != null)
                {
                    Dictionary<string, string[]> showTags = new Dictionary<string, string[]>();
                    // Tag i in ShowTag takes value group i from ShowTagVal; tags beyond the number
                    // of groups get null and need only be present. Example: ShowTag="Pay,Card"
                    // with ShowTagVal="Cash;Visa,MC" gives Pay: [Cash], Card: [Visa, MC].
                    foreach (string s in showTagAtr.Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // A repeated tag name makes Add throw; the exception is logged and no show
                        // condition is set for the element.
                        showTags.Add(s, null);
                        if (showTagVals.Count >= showTags.Keys.Count)
                        {
                            showTags[s] = showTagVals[showTags.Keys.Count - 1];
                        }
                    }
                    strInfo.ShowTags = showTags;
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
            #endregion

            #region HideTag
            try
            {
                XmlAttribute hideTagAtr = node.Attributes["HideTag"];
                if (hideTagAtr != null)
                {
                    Dictionary<string, string[]> hideTags = new Dictionary<string, string[]>();
                    // Same positional pairing as ShowTag, using the HideTagVal groups.
                    foreach (string s in hideTagAtr.Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        hideTags.Add(s, null);
                        if (hideTagVals.Count >= hideTags.Keys.Count)
                        {
                            hideTags[s] = hideTagVals[hideTags.Keys.Count - 1];
                        }
                    }
                    strInfo.HideTags = hideTags;
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }            
            #endregion

            #endregion
        }

        /// <summary>
        /// Соединить левую часть строки с правой
        /// </summary>
        /// <param name="leftPart">Левая часть строки</param>
        /// <param name="rightPart">Правая часть строки</param>
        private string ConcatParts(string leftPart, string rightPart)
        {
            // Each part is cut to the width, then the left part is cut further so the right part
            // fits whole, and spaces fill the gap. Example: width 8, "Discount" and "10%" give
            // "Disco10%".
            int maxStringLength;
            if (!StringLength.HasValue)
                return leftPart + rightPart;
            maxStringLength = StringLength.Value;
            if (leftPart.Length > maxStringLength)
                leftPart = leftPart.Substring(0, maxStringLength);
            if (rightPart.Length > maxStringLength)
                rightPart = rightPart.Substring(0, maxStringLength);
            if (rightPart.Length + leftPart.Length > maxStringLength)
                leftPart = leftPart.Substring(0, maxStringLength - rightPart.Length);
            return leftPart + new string(' ', maxStringLength - (rightPart.Length + leftPart.Length)) + rightPart;
        }

        /// <summary>
        /// Выравнивание текса с учетом переносов
        /// </summary>
        /// <param name="text">Текст</param>
        /// <param name="align">Выравнивание</param>
        /// <param name="wordWrap">Сделать перенос на новую строку</param>
        private string AlingText(string text, Align align, bool wordWrap)
        {
            // With no width set the text is returned unchanged.
            if (!StringLength.HasValue)
                return text;
            return AlingText(text, align, wordWrap, StringLength.Value);
        }

        /// <summary>
        /// Выравнивание текса с учетом переносов
        /// </summary>
        /// <param name="text">Текст</param>
        /// <param name="align">Выравнивание</param>
        /// <param name="wordWrap">Сделать перенос на новую строку</param>
        private string AlingText(string text, Align align, bool wordWrap, int stringLen)
        {
            // Overlong text is either cut into full-width chunks, each ended with
            // Environment.NewLine, with the remainder aligned as the last line, or simply
            // truncated. Example: width 5, "abcdefgh", wrap on, Left gives "abcde", a newline,
            // then "fgh  ".
            string addString = string.Empty;
            if (text.Length > stringLen)
            {
                if (wordWrap)
                    while (text.Length > stringLen)
                    {
                        addString += text.Substring(0, stringLen) + Environment.NewLine;
                        text = text.Substring(stringLen, text.Length - stringLen);
                    }
                else
                    text = text.Substring(0, stringLen);
            }
            // Align values other than Left, Right and Center add no padding.
            if (align == Align.Left)
                text = text + new string(' ', stringLen - text.Length);
            else if (align == Align.Right)
                text = new string(' ', stringLen - text.Length) + text;
            else if (align == Align.Center)
            {
                // Odd spare space puts the extra space on the right: width 10 and "abc" leave 7,
                // so 3 spaces before and 4 after.
                int maxWidth = stringLen - text.Length;
                int leftWidth = maxWidth / 2;
                int rightWidth = maxWidth - leftWidth;
                text = new string(' ', leftWidth) + text + new string(' ', rightWidth);
            }
            return addString + text;
        }


        /// <summary>
        /// Устаревший метод для обратной совместимости шаблонов
        /// </summary>
        private MaskStringInfo[] GetStringsByOld(string mask, Dictionary<string, string> tags)
        {
            // Tags are substituted, physical line breaks are dropped, and the literal marker {\r}
            // splits the text into lines; no alignment or width is applied.
            if (mask == null)
                mask = String.Empty;
            string newLine = @"{\r}";
            foreach (string tag in tags.Keys)
            {                    
                // Tags absent from the dictionary leave their {name} and {!name} markers in the
                // text.
                mask = ParseAdditionalPrintInfo(mask, tag, tags[tag]);
            }
            mask = mask.Replace(Environment.NewLine, "");
            List<MaskStringInfo> result = new List<MaskStringInfo>();
            foreach (string s in mask.Split(new string[] { newLine }, StringSplitOptions.None))
            {
                MaskStringInfo info = new MaskStringInfo(s);
                // Each legacy line is its own single left part, matching the shape AddNode gives
                // plain lines.
                info.LeftPart.Add(info);
                result.Add(info);
            }
            return result.ToArray();
        }


        /// <summary>
        /// Устаревший метод для обратной совместимости шаблонов
        /// </summary>
        private string ParseAdditionalPrintInfo(string mask, string tag, string value)
        {
            // "{!tag}" markers delimit optional blocks: with a null value every block between a
            // pair of markers is dropped, e.g. "A{!x}B{!x}C" becomes "AC"; with a value the
            // markers are removed and the block is kept.
            string templateParamVal = "{" + tag + "}";
            string remove = "{!" + tag + "}";
            if (value == null)
            {
                string[] splitData = mask.Split(new string[] { remove }, StringSplitOptions.None);
                mask = String.Empty;
                for (int i = 0; i < splitData.Length; i++)
                {
                    // Even-indexed pieces lie outside marker pairs, odd-indexed ones inside them.
                    if (i % 2 == 0)
                        mask += splitData[i];
                }
            }
            else
            {
                mask = mask.Replace(remove, "");
            }
            // With a null value, string.Replace removes the {tag} placeholder.
            mask = mask.Replace(templateParamVal, value);
            return mask;
        }
        #endregion

    }
}
