/*
 * Finds a query implementation by its QueryID among those FactoryBase loads from a search path;
 * GetAllQueries returns the whole set and LoadQueryByID picks from it.
 */
using System;
using System.Collections.Generic;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support
{
    internal sealed class QueryFactory
    {
        public static IWGCashDeskQuery LoadQueryByID(string queryID, string searchPath)
        {
            // An empty ID is rejected with ArgumentNullException too, not only null.
            if (String.IsNullOrEmpty(queryID))
            {
                throw new ArgumentNullException(@"QueryID");
            }

            List<IWGCashDeskQuery> queries = new List<IWGCashDeskQuery>();

            IWGCashDeskQuery[] allQueries = GetAllQueries(searchPath);
            foreach (IWGCashDeskQuery query in allQueries)
            {
                // The string comparison is ordinal and case-sensitive, and the first match wins.
                if (query.QueryID == queryID)
                {
                    queries.Add(query);
                    break;
                }
            }

            if (queries.Count == 0)
            {
                throw new ArgumentException(@"Query not found");
            }
            else
            {
                return queries[0];
            }
        }

        public static IWGCashDeskQuery[] GetAllQueries(string searchPath)
        {
            return FactoryBase.LoadByInterface<IWGCashDeskQuery>(searchPath);
        }
    }
}
