namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// Содержит информацию о подмножестве в множество артикулов условия скидки.
    /// </summary>
    public class ArticleSetTypeInfo
    {
        private ArticleSetType type;
        private string name;

        /// <summary>
        /// Internal, so only this assembly builds the list returned by SupportedTypes.
        /// </summary>
        internal ArticleSetTypeInfo(ArticleSetType type, string name)
        {
            this.type = type;
            this.name = name;
        }

        /// <summary>
        /// Имя типа подмножества в множество артикулов условия скидки.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Тип подмножества в множество артикулов условия скидки.
        /// </summary>
        public ArticleSetType Type
        {
            get { return type; }
        }
    }

    /// <summary>
    /// Содержит информацию о подмножестве в множество артикулов условия скидки.
    /// </summary>
    public class ArticleSubSet
    {
        private ArticleSetType type;
        private string name;
        private List<ArticleSubSetInfo> articles = new List<ArticleSubSetInfo>();

        /// <summary>
        /// Создает новый объект ArticleSubSet на основе заданного имени.
        /// </summary>
        /// <param name="name">Имя подмножества.</param>
        public ArticleSubSet(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Создает новый объект ArticleSubSet с назначением имени по умолчанию.
        /// </summary>
        /// <param name="namePosition">Порядковый номер для имени по умолчанию.</param>
        public ArticleSubSet(int namePosition)
        {
            // The default name is the localized subset name followed by the position, for example
            // "<name> 3".
            name = string.Format("{0} {1}", CultureStrings.ArticleSubSetName, namePosition);
        }

        /// <summary>
        /// Тип подмножества в множество артикулов условия скидки.
        /// </summary>
        public ArticleSetType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Список информации о группах или артикулах.
        /// </summary>
        public List<ArticleSubSetInfo> Articles
        {
            get { return articles; }
        }

        /// <summary>
        /// Имя подмножества.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Возвращает типы подмножеств.
        /// </summary>
        public static ArticleSetTypeInfo[] SupportedTypes
        {
            // A new array is built on each call, so callers may change it without affecting later
            // calls.
            get
            {
                List<ArticleSetTypeInfo> types = new List<ArticleSetTypeInfo>();
                types.Add(new ArticleSetTypeInfo(ArticleSetType.Full, CultureStrings.ArticleSetTypeFull));
                types.Add(new ArticleSetTypeInfo(ArticleSetType.Partial, CultureStrings.ArticleSetTypePartial));

                return types.ToArray();
            }
        }
    }

    /// <summary>
    /// Содержит условия проверки множества артикулов для срабатывания скидки.
    /// </summary>
    public class ArticleSetCondition: ExpressionObject
    {
        private uint artCount;
        private List<ArticleSubSet> subSets = new List<ArticleSubSet>();

        /// <summary>
        /// Создает новый объект, основанном на данных из БД.
        /// </summary>
        internal ArticleSetCondition(string condition)
        {
            Parse(condition);
        }

        /// <summary>
        /// Создает новый объект.
        /// </summary>
        public ArticleSetCondition()
        {
            // A new condition starts with ArtCount 1000. Parse overwrites it with the stored
            // value.
            artCount = 1000;
        }

        public override string Name
        {
            get { return CultureStrings.ArticleSetConditionName; }
        }

        /// <summary>
        /// Количество уникальных артикулов.
        /// </summary>
        public uint ArtCount
        {
            get { return artCount; }
            set { artCount = value; }
        }

        /// <summary>
        /// Список содержащихся множеств.
        /// </summary>
        public List<ArticleSubSet> SubSets
        {
            get {  return subSets; }
        }

        /// <summary>
        /// Содержит данные в формате записи БД.
        /// </summary>
        public override string DBData
        {
            get 
            {
                // A condition without subsets is stored as an empty string, not as "N(...)". Parse
                // would reject that empty string.
                if (SubSets.Count == 0)
                {
                    return string.Empty;
                }

                // The output form is N(count,{W|P,coef:code,coef:Gcode...}...). For example,
                // ArtCount 2 with one full subset holding article 5 at coefficient 1 and group 7
                // at coefficient 3 gives "N(2,{W,1:5,3:G7})".
                StringBuilder res = new StringBuilder();
                res.Append(ExpressionSymbol);
                res.Append('(');
                res.Append(ArtCount);
                res.Append(',');

                foreach (ArticleSubSet subSet in SubSets)
                {
                    res.Append('{');
                    // Any type other than Full is written as 'P'. Parse reads 'P' back as Partial.
                    res.Append(subSet.Type == ArticleSetType.Full ? 'W' : 'P');
                    res.Append(',');
                    foreach (ArticleSubSetInfo art in subSet.Articles)
                    {
                        // A comma is added only when the last character is not already one,
                        // because the comma after the type letter is written before the first
                        // item.
                        if (res[res.Length - 1] != ',')
                        {
                            res.Append(',');
                        }

                        res.Append(art.ArtCoefficient);
                        res.Append(':');
                        if (art.CodeType == ArticleSubSetType.Group)
                        {
                            // The 'G' prefix marks a group code. Parse strips it and sets CodeType
                            // to Group.
                            res.Append('G');
                        }
                        res.Append(art.Code);
                    }
                    res.Append('}');
                }
                res.Append(')');

                return res.ToString();
            }
        }

        #region Методы ----------------------------------------

        /// <summary>
        /// Создает новый объект, основанный на заданном выражении.
        /// </summary>
        /// <param name="expression">Выражение, заданное в БД.</param>
        /// <returns>Ссылка на созданный объект.</returns>
        protected internal override ExpressionObject CreateInstance(string expression)
        {
            // The first character must be this class's symbol. GetExperessionBody checks only that
            // it is a letter.
            if (string.IsNullOrEmpty(expression) || expression[0] != ExpressionSymbol)
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }

            return new ArticleSetCondition(expression);
        }

        /// <summary>
        /// Содержит символ выражения.
        /// </summary>
        protected internal override char ExpressionSymbol
        {
            get { return 'N'; }
        }

        /// <summary>
        /// Создает объект, основанный на данных в формате записи БД.
        /// </summary>
        /// <param name="condition">Строка формата записи БД.</param>
        private void Parse(string condition)
        {
            // Parsing happens in two passes: the count is taken from the comma split, and the
            // subsets are taken from the braces.
            string body = GetExperessionBody(condition);

            string[] subBody = body.Split(new char[]{','});
            // At least the count and one further comma-separated piece are needed.
            if (subBody.Length < 2)
            {
                throw new MPDiscountException(CultureStrings.ArticleSetCorrupt);
            }
            
            // The count must be a non-negative integer that fits in uint. A negative or
            // overflowing count is rejected as a corrupt set.
            if (!uint.TryParse(subBody[0], out artCount))
            {
                throw new MPDiscountException(CultureStrings.ArticleSetCorrupt);
            }

            // The braces are found over the whole body, so the commas between subsets and after
            // the count do not matter here.
            string[] subSetsStr = GetRanges(body, '{', '}');
            // At least one {...} subset is required. This means an empty DBData never reparses.
            if (subSetsStr.Length == 0)
            {
                throw new MPDiscountException(CultureStrings.ArticleSetCorrupt);
            }

            for (int i = 0; i < subSetsStr.Length; i++)
            {
                string subSetStr = subSetsStr[i];
                // Parsed subsets get names numbered from 0, using the same pattern as the
                // ArticleSubSet(int) constructor.
                ArticleSubSet subSet = new ArticleSubSet(string.Format("{0} {1}", CultureStrings.ArticleSubSetName, i));
                // Empty entries are removed, so doubled or trailing commas inside a subset are
                // tolerated.
                string[] articlesStr = subSetStr.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);

                // The first entry must be exactly one character, the type letter 'W' or 'P'.
                if (subSetStr.Length < 2 || articlesStr[0].Length != 1)
                {
                    throw new MPDiscountException(CultureStrings.ArticleSetCorrupt);
                }

                //Тип подмножества
                if (articlesStr[0][0] == 'P')
                {
                    subSet.Type = ArticleSetType.Partial;
                }
                else if (articlesStr[0][0] == 'W')
                {
                    subSet.Type = ArticleSetType.Full;
                }
                else
                {
                    throw new MPDiscountException(CultureStrings.ArticleSetCorrupt);
                }

                // Entry 0 is the type letter. Every later entry must have the form
                // coefficient:code.
                for (int j = 1; j < articlesStr.Length; j++)
                {
                    int code;
                    uint artCoef;

                    string[] artStr = articlesStr[j].Split(new char[] { ':' });
                    if (artStr.Length != 2)
                    {
                        throw new MPDiscountException(CultureStrings.ArticleSetCorrupt);
                    }

                    // A coefficient must fit in uint. A negative value or one with a sign in front
                    // fails.
                    if (!uint.TryParse(artStr[0], out artCoef))
                    {
                        throw new MPDiscountException(CultureStrings.ArticleSetCorrupt);
                    }

                    ArticleSubSetType codeType = ArticleSubSetType.Article;
                    string codeVal = artStr[1];

                    //Группа
                    if (codeVal[0] == 'G')
                    {
                        codeType = ArticleSubSetType.Group;
                        codeVal = codeVal.Substring(1, codeVal.Length - 1);
                    }

                    // A code is an int and may be negative. Anything that is not a number throws.
                    if (!int.TryParse(codeVal, out code))
                    {
                        throw new MPDiscountException(CultureStrings.ArticleSetCorrupt);
                    }

                    subSet.Articles.Add(new ArticleSubSetInfo(code, artCoef, codeType));
                }

                SubSets.Add(subSet);
            }
        }

        /// <summary>
        /// Возвращает все строки, где данные записаны в диапазоне символов.
        /// </summary>
        /// <param name="data">Исходные данные.</param>
        /// <param name="beginRange">Начальный символ диапазона.</param>
        /// <param name="endRange">Конечный символ диапазона.</param>
        private string[] GetRanges(string data, char beginRange, char endRange)
        {
            List<string> result = new List<string>();
            StringBuilder tempRes = new StringBuilder();
            bool forRes = false;

            foreach(char ch in data)
            {
                if (forRes)
                {
                    if (ch == endRange)
                    {
                        forRes = false;
                        result.Add(tempRes.ToString());
                    }
                    else
                    {
                        tempRes.Append(ch);
                    }
                }

                else if (ch == beginRange)
                {
                    forRes = true;
                    // A fresh builder for each range keeps the ranges from running together.
                    tempRes = new StringBuilder();
                }
            }

            return result.ToArray();
        }

        #endregion
    }

    /// <summary>
    /// Содержит информацию о точном условии проверки артикула множества.
    /// </summary>
    public class ArticleSubSetInfo
    {
        private int сode;
        private uint artCoefficient;
        private ArticleSubSetType codeType;
        /// <summary>
        /// The default conversion type is a plain number with amount 0. Callers replace it to give
        /// the coefficient a unit.
        /// </summary>
        private QuaneRen.Globals.Units.Quantity quantityForConvert = new QuaneRen.Globals.Units.Quantity(0, QuaneRen.Globals.Units.Quantity.QuantityTypes.Number);
        private string artName = string.Empty; 

        /// <summary>
        /// Создает новый объект ArticleSubSetInfo на основе заданных параметров.
        /// </summary>
        /// <param name="сode">Код группы или артикула.</param>
        /// <param name="artCoefficient">Коэффициент артикула.</param>
        /// <param name="codeType">Тип кода (Группа или Артикул).</param>
        public ArticleSubSetInfo(int сode, uint artCoefficient, ArticleSubSetType codeType)
        {
            this.сode = сode;
            this.artCoefficient = artCoefficient; 
            this.codeType = codeType;
        }

        /// <summary>
        /// Тип соответствующего коэффициенту артикула.
        /// </summary>
        public QuaneRen.Globals.Units.Quantity QuantityForConvert
        {
            get { return quantityForConvert; }
            set { quantityForConvert = value; }
        }

        /// <summary>
        /// Код группы или артикула.
        /// </summary>
        public int Code
        {
            get { return сode; }
            set { сode = value; }
        }

        /// <summary>
        /// Коэффициент артикула.
        /// </summary>
        public uint ArtCoefficient
        {
            get { return artCoefficient; }
            set { artCoefficient = value; }
        }

        /// <summary>
        /// Тип кода (Группа или Артикул).
        /// </summary>
        public ArticleSubSetType CodeType
        {
            get { return codeType; }
            set { codeType = value; }
        }

        /// <summary>
        /// Возвращает коэффициент артикула.
        /// </summary>
        public QuaneRen.Globals.Units.Quantity ConvertedArtCoefficient
        {
            get
            {
                QuaneRen.Globals.Units.Quantity result;
                try
                {
                    // The stored integer coefficient is wrapped in the unit type set in
                    // QuantityForConvert.
                    result = new QuaneRen.Globals.Units.Quantity(artCoefficient, QuantityForConvert.Type, QuantityForConvert.PartialType);
                }
                catch (QuaneRen.MP2003.CashDesk.Globals.Exceptions.MPDomainException)
                {
                    // A domain exception is rethrown unchanged. Any other exception is wrapped as
                    // a domain exception so that callers handle one type.
                    throw;
                }
                catch (Exception e)
                {
                    throw new QuaneRen.MP2003.CashDesk.Globals.Exceptions.MPDomainException(e.Message, e);
                }

                return result;
            }
            set
            {
                // The amount is cast to uint, so any fractional part is dropped. For example, 2.7
                // is stored as 2.
                artCoefficient = (uint)value.Amount;
            }
        }

        /// <summary>
        /// Возвращает или задает имя артикула.
        /// </summary>
        public string ArtName
        {
            get { return artName; }
            set { artName = value; }
        }
    }
}
