/*
 * Builds a QueryResult from the service section table of a response, reading only its first row:
 * the code becomes ResultCode and a non-null message becomes Message. The caller supplies the
 * query name, since only code and message are read from the row.
 */
using System.Data;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataMapping
{
    /// <summary>
    /// Class maps relational data to QueryResult entities.
    /// </summary>
    internal static class QueryResultMapper
    {
        /// <summary>
        /// Gets the entity.
        /// </summary>
        /// <param name="dataset">The relational data.</param>
        /// <param name="queryName">The qurey name.</param>
        public static QueryResult GetEntity(DataSet dataset, string queryName)
        {
            if (dataset == null)
            {
                return null;
            }
            if (!dataset.Tables.Contains(PluginConst.ServiceSectionTableName))
            {
                return null;
            }

            QueryResult queryResult = null;
            // Null is also returned when the table has no rows, so callers get null both for a
            // failed request (null dataset) and for an empty status section.
            if (dataset.Tables[PluginConst.ServiceSectionTableName].Rows.Count > 0)
            {
                DataRow dataRow = dataset.Tables[PluginConst.ServiceSectionTableName].Rows[0];
                queryResult = new QueryResult(queryName);

                queryResult.ResultCode = System.Convert.ToInt32(dataRow[PluginConst.ServiceCode]);
                // A DBNull message keeps the empty default that QueryResult sets.
                if (!System.Convert.IsDBNull(dataRow[PluginConst.ServiceMessage]))
                {
                    queryResult.Message = dataRow[PluginConst.ServiceMessage].ToString();
                }
            }

            return queryResult;
        }
    }
}
