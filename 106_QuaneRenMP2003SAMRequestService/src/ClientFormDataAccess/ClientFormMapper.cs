/*
 * Converts the DataRow and DataTable results of client-form queries into SAMClientFormResult,
 * SAMClientFormResultItem and SAMClientFormProblemRequest objects, reading columns by the names
 * held in SyncConst. The gateway first pulls the key with GetRequestPrimaryKey to load the items,
 * then passes the header row and the built items to CreateRequest or CreateProblemRequest. Integer
 * columns go through Convert.ToInt32, so a DBNull in a required integer column throws instead of
 * producing a default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.SAMRequestService.ClientFormEntities;
using QuaneRen.MP2003.SAMRequestService.RequestEntities;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.SAMRequestService.ClientFormDataAccess
{
    public class ClientFormMapper
    {

        /// <summary>
        /// Has no null check on row; CreateRequest reads the same three columns again.
        /// </summary>
        public void GetRequestPrimaryKey(DataRow row, out int sAreaId, out int systemId, out int clientFormResultId)
        {
            sAreaId = Convert.ToInt32(row[SyncConst.SAMClntFormResult.SAreaID]);
            systemId = Convert.ToInt32(row[SyncConst.SAMClntFormResult.SystemID]);
            clientFormResultId = Convert.ToInt32(row[SyncConst.SAMClntFormResult.ClntFormResultID]);
        }

        public SAMClientFormResult CreateRequest(DataRow row, IEnumerable<SAMClientFormResultItem> items)
        {
            if(row == null)
                throw new ArgumentNullException("row");

            if(items == null)
                throw new ArgumentNullException("items");

            int sAreaId = Convert.ToInt32(row[SyncConst.SAMClntFormResult.SAreaID]);
            int systemId = Convert.ToInt32(row[SyncConst.SAMClntFormResult.SystemID]);
            int clientFormResultId = Convert.ToInt32(row[SyncConst.SAMClntFormResult.ClntFormResultID]);
            int clientFormId = Convert.ToInt32(row[SyncConst.SAMClntFormResult.ClntFormID]);
            int itemsCount = Convert.ToInt32(row[SyncConst.SAMClntFormResult.ItemsCount]);
            // FillTime is read as the column's string form and parsed by DateTimeHelper.LogToDate.
            DateTime fillTime = DateTimeHelper.LogToDate(row[SyncConst.SAMClntFormResult.FillTime].ToString());
            // ClntID is the only nullable header column: DBNull becomes null, and any other value
            // is converted to int.
            int? clientId = row[SyncConst.SAMClntFormResult.ClntID] == DBNull.Value ? null : new int?(Convert.ToInt32(row[SyncConst.SAMClntFormResult.ClntID]));
            int delFlag = Convert.ToInt32(row[SyncConst.DelFlagField]);
	        int updateNumber = Convert.ToInt32(row[SyncConst.UpdateNumField]);
	        
            return new SAMClientFormResult(sAreaId, 
                systemId, 
                clientFormResultId,
                clientFormId,
                clientId,
                itemsCount,
                fillTime,
                delFlag,
                updateNumber,
                items);
        }

        public IEnumerable<SAMClientFormResultItem> CreateItemsFromTable(DataTable table)
        {
            if (table == null)
                throw new ArgumentNullException("table");

            // Rows are converted in table order; an empty table gives an empty list.
            List<SAMClientFormResultItem> result = new List<SAMClientFormResultItem>(table.Rows.Count);
            foreach(DataRow row in table.Rows)
            {
                result.Add(CreateItemFromRow(row));
            }
            return result;
        }

        public SAMClientFormProblemRequest CreateProblemRequest(DataRow requestRow, IEnumerable<SAMClientFormResultItem> items, DataRow logRow)
        {
            if (requestRow == null)
                throw new ArgumentNullException("requestRow");

            if (items == null)
                throw new ArgumentNullException("items");

            if (logRow == null)
                throw new ArgumentNullException("logRow");

            SAMClientFormResult request = CreateRequest(requestRow, items);
            // Casting an int to an enum always succeeds in C#, so an error code with no named
            // ProblemRequestType member passes through unchanged.
            ProblemRequestType errorCode = (ProblemRequestType)Convert.ToInt32(logRow[SyncConst.ImportClntFormLog.ErrorCode]);
            // A null message column becomes an empty string here, whereas a null item value in
            // CreateItemFromRow stays null.
            string message = logRow[SyncConst.ImportClntFormLog.Message] != DBNull.Value ? logRow[SyncConst.ImportClntFormLog.Message].ToString() : string.Empty;
            DateTime timeParsed = DateTimeHelper.LogToDate(logRow[SyncConst.ImportClntFormLog.TimeParsed].ToString());
            return new SAMClientFormProblemRequest(request, errorCode, message, timeParsed);
        }

        private SAMClientFormResultItem CreateItemFromRow(DataRow row)
        {
            if(row == null)
                throw new ArgumentNullException("row");

            int clientFormItemId = Convert.ToInt32(row[SyncConst.SAMClntFormResultItems.ClntFormItemID]);
            // DBNull maps to null, so callers must accept a null ItemValue.
            string itemValue = row[SyncConst.SAMClntFormResultItems.ClntFormItemVal] != DBNull.Value ? row[SyncConst.SAMClntFormResultItems.ClntFormItemVal].ToString() : null;
            int delFlag = Convert.ToInt32(row[SyncConst.DelFlagField]);
            int updateNumber = Convert.ToInt32(row[SyncConst.UpdateNumField]);
            return new SAMClientFormResultItem(clientFormItemId, itemValue, delFlag, updateNumber);
        }
    }
}
