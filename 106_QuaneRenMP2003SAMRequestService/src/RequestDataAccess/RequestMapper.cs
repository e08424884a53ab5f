/*
 * Converts the rows of request-sync queries into SAMRequest, SAMRequestItem and SAMProblemRequest
 * objects, in the same steps as ClientFormMapper but for the general request tables. The key is
 * read first by GetRequestPrimaryKey so the items can be loaded. The header row and the items then
 * become a SAMRequest, and for problem requests the import-log row adds the error code, message
 * and parse time. Integer columns go through Convert.ToInt32, so a DBNull in them throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Entities.RequestEntities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.SAMRequestService.RequestEntities;

namespace QuaneRen.MP2003.SAMRequestService.RequestDataAccess
{
    /// <summary>
    /// Предоставляет методы для приведений к ожидаемым типа и значений полей.
    /// </summary>
    internal class RequestMapper
    {
        public RequestMapper()
        {
        }


        /// <summary>
        /// Reads the three key columns with no null check on row.
        /// </summary>
        public void GetRequestPrimaryKey(DataRow row, out int sAreaId, out int systemId, out int requestId)
        {
            sAreaId = Convert.ToInt32(row[SyncConst.RequestSync.SAreaID]);
            systemId = Convert.ToInt32(row[SyncConst.RequestSync.SystemID]);
            requestId = Convert.ToInt32(row[SyncConst.RequestSync.RequestID]);
        }

        public IEnumerable<SAMRequestItem> CreateItemsFromTable(DataTable table)
        {
            if (table == null)
                throw new ArgumentNullException("table");

            // Items are built in table order; an empty table yields an empty list.
            List<SAMRequestItem> result = new List<SAMRequestItem>(table.Rows.Count);
            foreach(DataRow row in table.Rows)
            {
                result.Add(CreateItemFromRow(row));
            }
            return result;
        }

        public SAMRequest CreateRequest(DataRow row, IEnumerable<SAMRequestItem> items)
        {
            if (row == null)
                throw new ArgumentNullException("row");

            if(items == null)
                throw new ArgumentNullException("items");

            
            int sAreaId = Convert.ToInt32(row[SyncConst.RequestSync.SAreaID]);
            int systemId = Convert.ToInt32(row[SyncConst.RequestSync.SystemID]);
            int requestId = Convert.ToInt32(row[SyncConst.RequestSync.RequestID]);
            // The request type is cast without a range check, so any integer is accepted as a
            // RequestType.
            RequestType requestType = (RequestType)Convert.ToInt32(row[SyncConst.RequestSync.RequestType]);
            DateTime requestTime = DateTimeHelper.LogToDate(row[SyncConst.RequestSync.RequestTime].ToString());
            int itemsCount = Convert.ToInt32(row[SyncConst.RequestSync.ItemsCount]);
            // Unlike ClientFormMapper, this method wraps the items in their collection before the
            // entity is built.
            SAMRequestItemCollection requestItems = new SAMRequestItemCollection(items);
            int delFlag = Convert.ToInt32(row[SyncConst.DelFlagField]);
            int updateNumber = Convert.ToInt32(row[SyncConst.UpdateNumField]);
            return new SAMRequest(
                sAreaId,
                systemId,
                requestId,
                requestType,
                requestTime,
                itemsCount,
                requestItems,
                delFlag,
                updateNumber);
        }

        public SAMProblemRequest CreateProblemRequest(DataRow requestRow, IEnumerable<SAMRequestItem> items, DataRow logRow)
        {
            if (requestRow == null)
                throw new ArgumentNullException("requestRow");

            if (items == null)
                throw new ArgumentNullException("items");

            if(logRow == null)
                throw new ArgumentNullException("logRow");

            SAMRequest request = CreateRequest(requestRow, items);
            ProblemRequestType errorCode = (ProblemRequestType)Convert.ToInt32(logRow[SyncConst.ImportRequestLog.ErrorCode]);
            // A DBNull message becomes an empty string.
            string message = logRow[SyncConst.ImportRequestLog.Message] != DBNull.Value ? logRow[SyncConst.ImportRequestLog.Message].ToString() : string.Empty;
            DateTime timeParsed = DateTimeHelper.LogToDate(logRow[SyncConst.ImportRequestLog.TimeParsed].ToString());
            return new SAMProblemRequest(request, errorCode, message, timeParsed);
        }

        private SAMRequestItem CreateItemFromRow(DataRow row)
        {
            if (row == null)
                throw new ArgumentNullException("row");

            int requestKey = Convert.ToInt32(row[SyncConst.RequestItemsSync.RequestKey]);
            // DBNull.ToString returns an empty string, so a null value column yields an empty
            // string here, unlike ClientFormMapper, where a null item value stays null.
            string requestValue = row[SyncConst.RequestItemsSync.RequestVal].ToString();
            return new SAMRequestItem(requestKey, requestValue);
        }
    }
}
