namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Базовый класс для выражений, основанных на строковых данных.
    /// </summary>
    public abstract class StringDataConditionBase : ExpressionObject
    {
        #region Внутренние члены ----------------------

        List<string> dataParameters = new List<string>();
        string dataValue;
        /// <summary>
        /// This stays null unless a tag has been parsed successfully.
        /// </summary>
        StringDataConditionTag? dataTag;

        #endregion
        #region Открытые свойства ---------------------

        /// <summary>
        /// Возвращает тэг из данных выражения.
        /// В случае, если класс выражения не поддерживает тэги или сам тэг некорректен -
        /// возвращается null.
        /// </summary>
        public StringDataConditionTag? DataTag
        {
            get { return dataTag; }
        }
        /// <summary>
        /// Возвращает параметры тэга из данных выражения.
        /// В случае, если класс выражения не поддерживает тэги или сам тэг некорректен -
        /// возвращается пустой массив.
        /// </summary>
        public string[] DataParameters
        {
            // A copy is returned, so callers cannot change the stored parameters.
            get { return dataParameters.ToArray(); }
        }
        /// <summary>
        /// Возвращает или задает строковые данные выражения.
        /// </summary>
        public string DataValue
        {
            get { return dataValue; }
            set 
            { 
                dataValue = value;
                if (dataValue != null)
                {
                    // Removes the characters that have meaning in the stored format: brackets,
                    // commas, semicolons and quotes. For example, "a(b),c" becomes "abc".
                    dataValue = dataValue.Replace(new string('(', 1), string.Empty);
                    dataValue = dataValue.Replace(new string(')', 1), string.Empty);
                    dataValue = dataValue.Replace(new string(',', 1), string.Empty);
                    dataValue = dataValue.Replace(new string(';', 1), string.Empty);
                    dataValue = dataValue.Replace("'", string.Empty);
                    dataValue = dataValue.Replace("\"", string.Empty);
                }
            }
        }

        #endregion
        #region Вспомогательные методы -----------------

        /// <summary>
        /// Проверяет данные выражения на наличие в них тэга, и если таковой имеет место быть -
        /// парсит его на его имя и возможные параметры.
        /// </summary>
        /// <param name="data">Данные выражения, с возможным тэгом.</param>
        protected void ParseDataValue(string data)
        {
            // The raw data is kept as the value even when it holds a tag.
            dataValue = data;
            // A tag is recognized only when the whole data is wrapped in braces. Anything else is
            // a plain value with no tag.
            if (string.IsNullOrEmpty(data) ||
                data[0] != '{' || data[data.Length - 1] != '}')
            {
                return;
            }

            string tagString = string.Empty;
            string tempTagParam = string.Empty;
            List<string> tagParameters = new List<string>();
            bool isParam = false;

            // The outer braces are removed. For example, "{Name{p1}{p2}}" leaves the tag "Name"
            // and the parameters p1 and p2.
            string usefulData = data.Substring(1, data.Length - 2);
            for (int i = 0; i < usefulData.Length; i++)
            {
                char s = usefulData[i];

                // Each inner {...} starts a new parameter. All text outside these braces is joined
                // into the tag name.
                if (s == '{')
                {
                    isParam = true;
                    tempTagParam = string.Empty;
                }
                else if (s == '}')
                {
                    isParam = false;
                    tagParameters.Add(tempTagParam);
                }
                else if (isParam)
                {
                    tempTagParam += s.ToString();
                }
                else
                {
                    tagString += s.ToString();
                }
            }

            try
            {
                // The name is matched against the tag enum without regard to case. An unknown name
                // is logged, and both the tag and the parameters stay unset.
                dataTag = (StringDataConditionTag)Enum.Parse(typeof(StringDataConditionTag), tagString, true);
            }
            catch (Exception ex)
            {
                QuaneRen.Globals.Log.Write(ex, null);
                return;
            }

            // Parameters are stored only when the tag itself is valid.
            dataParameters = tagParameters;
        }

        #endregion
    }
}
