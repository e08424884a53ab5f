/*
 * Pairs query text with a parameter collection, and gives the pair value-style equality and
 * hashing based on the text alone.
 */
using System;

namespace QuaneRen.MP2003.DataProviders
{
    /// <summary>
    /// Summary description for PrepQuery.
    /// </summary>
    public class PrepQuery
    {
        private string queryText = "";
        private QueryParamCollection paramList = new QueryParamCollection();

        public string QueryText
        {
            get { return queryText; }
        }

        public QueryParamCollection Parameters
        {
            get { return paramList; }
        }

        public PrepQuery(string queryText, QueryParamCollection paramList)
        {
            this.queryText = queryText;
            this.paramList = paramList;
        }

        #region Equals and GetHashCode implementation
        /// <summary>
        /// Parameters are ignored. Two instances are equal when their texts match, ignoring case
        /// under the current culture, so "SELECT a" equals "select A" even with different parameter
        /// values.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (this.GetType() != obj.GetType()) return false;
            PrepQuery comparedObj = (PrepQuery)obj;

            if (String.Compare(this.queryText, comparedObj.QueryText, true) != 0) return false;

            return true;
        }

        public static bool operator == (PrepQuery obj1, PrepQuery obj2)
        {
            // Object.Equals treats two nulls as equal and one null as unequal before calling the
            // override, so comparing with null never throws.
            return Object.Equals(obj1, obj2);
        }

        public static bool operator != (PrepQuery obj1, PrepQuery obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(queryText);
        }

        #endregion
    }


}
