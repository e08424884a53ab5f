/*
 * Logs a cashier in and opens a session for them. ExecuteQuery needs no prior authentication. It
 * checks that sales area id, slot id, user name and password are present, looks the cashier up by
 * password key in the cashier table joined to the sales-area links, and accepts the first row
 * whose name matches and whose area link fits. On success the session manager registers a new
 * session, records it as the last open session, and the session guid is written back into the
 * request parameters. Every answer is a single service table with a code and a message, built by
 * this class's own GetResultDataSet.
 */
using System;
using System.Text;
using System.Collections.Specialized;
using System.Data;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Query
{
    public class UserAuthentication : QueryBase
    {
        #region Fields

        /// <summary>
        /// Template for the service section, with an int code column and a string message column;
        /// each response clones it.
        /// </summary>
        private DataTable resultCodeTable;

        #endregion Fields

        #region IQuery

        public UserAuthentication()
        {
            this.QueryID = "21AA6E1C-E5DC-49b3-9DD4-9051395184ED";
            this.Name = UserAuthenticationConst.QueryName;
            this.Description = string.Empty;
            // This query is the one that creates sessions, so it runs without one.
            this.NeedAuthentication = false;
        }

        /// <summary>
        /// Unlike the receipt queries, a second call throws instead of rebuilding the template.
        /// </summary>
        public override void Iniialize()
        {
            if (this.IsInitialized)
            {
                throw new MPException(string.Format(CultureStrings.QueryAlreadyInitialized, this.QueryID));
            }

            this.resultCodeTable = new DataTable(PluginConst.ServiceSectionTableName);
            this.resultCodeTable.Columns.Add(PluginConst.ServiceCode, typeof(int));
            this.resultCodeTable.Columns.Add(PluginConst.ServiceMessage, typeof(string));

            this.IsInitialized = true;
        }

        public override DataSet ExecuteQuery(
            NameValueCollection queryParams,
            DataProvider dataProvider,
            byte[] body,
            Encoding encoding)
        {
            if (!this.IsInitialized)
            {
                throw new MPException(CultureStrings.QueryNotInitialized);
            }

            // Parameters are validated in turn. The first missing or malformed one ends the call
            // with WrongArgumentFormat, naming that parameter.
            int? sareaID = this.ConvertToInt32(queryParams[UserAuthenticationConst.SAreaID]);
            if (!sareaID.HasValue)
            {
                string paramErrorMessage = string.Format(CultureStrings.ArgumentError, UserAuthenticationConst.SAreaID);
                Log.Write(paramErrorMessage, Log.MessageType.Error);
                return this.GetResultDataSet(ResultCode.WrongArgumentFormat, paramErrorMessage);
            }

            int? slotID = this.ConvertToInt32(queryParams[UserAuthenticationConst.SlotID]);
            if (!slotID.HasValue)
            {
                string paramErrorMessage = string.Format(CultureStrings.ArgumentError, UserAuthenticationConst.SlotID);
                Log.Write(paramErrorMessage, Log.MessageType.Error);
                return this.GetResultDataSet(ResultCode.WrongArgumentFormat, paramErrorMessage);
            }

            string userName = queryParams[UserAuthenticationConst.UserName];
            if (string.IsNullOrEmpty(userName))
            {
                string paramErrorMessage = string.Format(CultureStrings.ArgumentError, UserAuthenticationConst.UserName);
                Log.Write(paramErrorMessage, Log.MessageType.Error);
                return this.GetResultDataSet(ResultCode.WrongArgumentFormat, paramErrorMessage);
            }

            string password = queryParams[UserAuthenticationConst.Password];
            if (string.IsNullOrEmpty(password))
            {
                string paramErrorMessage = string.Format(CultureStrings.ArgumentError, UserAuthenticationConst.Password);
                Log.Write(paramErrorMessage, Log.MessageType.Error);
                return this.GetResultDataSet(ResultCode.WrongArgumentFormat, paramErrorMessage);
            }

            int cashierID;
            string cashierName;
            // AuthenticateUser returns Ok or CashierNotFound. Only Ok goes on to open a session;
            // any other code is answered with an empty message, which GetResultDataSet replaces
            // with the code's description.
            ResultCode resultCode = this.AuthenticateUser(dataProvider, userName, password, sareaID.Value, out cashierID, out cashierName);
            if (resultCode == ResultCode.Ok)
            {
                try
                {
                    // Cleared first, so if RegisterSession throws, no earlier session is left
                    // recorded as the last open one.
                    SessionManager.GetInstance().LastOpenSession = null;

                    UserSessionImplementation session = 
                        SessionManager.GetInstance().RegisterSession(cashierID, slotID.Value, sareaID.Value, cashierName);
                    SessionManager.GetInstance().LastOpenSession = session;
                    // The session opened here goes back to this request alone.
                    queryParams.Set(PluginConst.SessionGuidCookieName, session.SessionGuid.ToString());
                }
                catch (WCDPluginException excp)
                {
                    ResultCode result = (ResultCode)excp.ResultCode;

                    object eventInfo = null;

                    // Only this code gets extra event info attached to its log entry; other plugin
                    // codes are logged plainly.
                    if (result == ResultCode.UnsuitableDiscountCard)
                    {
                        eventInfo = MPLogInfoHolder.GetLogInfo(
                            LogEventCodes.PDTService.UnsuitableDiscountCard);
                    }

                    Log.Write(excp.Message, Log.MessageType.Error, eventInfo);

                    return this.GetResultDataSet(result, excp.Message);
                }
                catch (Exception excp)
                {
                    Log.Write(excp.Message, Log.MessageType.Error);
                    return this.GetResultDataSet(ResultCode.InternalError, excp.Message);
                }
            }

            return this.GetResultDataSet(resultCode, string.Empty);
        }

        public override bool IsNeedExclusiveConnection(NameValueCollection queryParams)
        {
            return false;
        }

        #endregion IQuery

        private DataSet GetResultDataSet(ResultCode resultCode, string message)
        {
            DataSet result = new DataSet(PluginConst.DefaultResultDataSetName);

            DataTable resultTable = this.resultCodeTable.Clone();
            DataRow resultRow = resultTable.NewRow();
            resultRow[PluginConst.ServiceCode] = (int)resultCode;
            // A null or empty message falls back to the standard description for the code.
            resultRow[PluginConst.ServiceMessage] = string.IsNullOrEmpty(message) ? 
                PluginConst.GetResultCodeDescription(resultCode) : message;
            resultTable.Rows.Add(resultRow);

            result.Tables.Add(resultTable);

            return result;
        }

        private ResultCode AuthenticateUser(
            DataProvider dataProvider, string userName, string password, int sareaID, out int cashierID, out string cashierName)
        {
            cashierID = 0;
            cashierName = string.Empty;

            // Placeholders {1} to {9} are table and column names, and {0}{4} is the parameter name
            // built from the parameter prefix and the key column. The left outer join keeps
            // cashiers that have no live sales-area link, giving a null area id, while a cashier
            // with several links yields one row per link. Only rows with a matching key, disabled
            // flag 0 and delete flag 0 come back.
            string query = string.Format(
                "select {1}.{2}, {1}.{3}, {1}.{5}, {6}.{7} " +
                " from {1} left outer join {6} on {1}.{5} = {6}.{8} and {6}.{9} = 0 " +
                " where {1}.{4} = {0}{4} and {1}.{3} = 0 and {1}.{9} = 0 ",
                QueryParam.ParamsPref,
                SyncConst.Cashier.TableName,
                SyncConst.Cashier.CashierName,
                SyncConst.Cashier.CashierDisabled,
                SyncConst.Cashier.CashierKey,
                SyncConst.Cashier.CashierID,
                SyncConst.SAreaCashier.TableName,
                SyncConst.SAreaCashier.SAreaID,
                SyncConst.SAreaCashier.CashierID,
                SyncConst.DelFlagField);

            QuaneRen.MP2003.DataProviders.QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(
                new QueryParam(SyncConst.Cashier.TableName, SyncConst.Cashier.CashierKey, SyncConst.Cashier.CashierKey, password));

            PrepQuery currentQuery = new PrepQuery(query, queryParams);
            DataTable cashier = dataProvider.GetDir(currentQuery);
            // No row means no enabled, undeleted cashier has this key.
            if (cashier.Rows.Count == 0)
            {
                return ResultCode.CashierNotFound;
            }

            // Every returned row is checked until one matches.
            foreach (DataRow row in cashier.Rows)
            {
                cashierID = Convert.ToInt32(row[SyncConst.Cashier.CashierID]);
                cashierName = row[SyncConst.Cashier.CashierName].ToString();
                // The name comparison ignores case. Rows for other cashiers that share the key are
                // skipped.
                if (string.Compare(cashierName, userName, true) != 0)
                {
                    continue;
                }

                int disabled = Convert.ToInt32(row[SyncConst.Cashier.CashierDisabled]);
                int? areaID = null;
                if (!Convert.IsDBNull(row[SyncConst.SAreaCashier.SAreaID]))
                {
                    areaID = Convert.ToInt32(row[SyncConst.SAreaCashier.SAreaID]);
                }
                // A cashier linked to sales areas is accepted only for a linked area; one with no
                // area row may log in to any area. A cashier whose disabled flag is 1 would need the
                // link as well, but the query returns enabled cashiers only.
                if (disabled == 1 || areaID.HasValue)
                {
                    if (!areaID.HasValue)
                    {
                        continue;
                    }

                    // Example: a cashier linked to areas 3 and 5 who asks for area 5 gets two
                    // rows. The row for area 3 is skipped here, and the row for area 5 passes.
                    if (areaID.Value != sareaID)
                    {
                        continue;
                    }
                }

                // On Ok, the out values hold the matching row's id and name.
                return ResultCode.Ok;
            }

            // The loop wrote each examined row into the out values, so they are reset to avoid
            // reporting a rejected cashier.
            cashierID = 0;
            cashierName = string.Empty;
            return ResultCode.CashierNotFound;
        }
    }
}
