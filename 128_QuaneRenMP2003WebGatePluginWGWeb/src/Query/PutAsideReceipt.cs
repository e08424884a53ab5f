/*
 * Puts the session's open receipt aside. After the session check, ExecuteQuery packs the cashier
 * and receipt identifiers and the serialized receipt into one row shaped like the
 * postponed-receipt service's table, sends that row to the service, closes the receipt, and
 * answers with a one-row table holding a barcode built from the same identifiers. Iniialize must
 * run first, because it builds the barcode table schema that each response clones.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Text;

using QuaneRen.Globals;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Settings;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Query
{
    public class PutAsideReceipt : ReceiptProcessQuery
    {
        #region Fields

        /// <summary>
        /// Schema-only template with a single string barcode column. It is built once in Iniialize
        /// and stays empty, because every response gets its own clone.
        /// </summary>
        private DataTable asideReceiptDataTable;

        #endregion Fields

        #region Initialize

        public PutAsideReceipt()
        {
            this.QueryID = "D67F09D7-99C3-4da6-AF41-4EB872DEB626";
            this.Name = PutAsideReceiptConst.QueryName;
            this.Description = CultureStrings.PutAsideReceiptDesc;
        }

        /// <summary>
        /// Base setup runs first and then the schema is built. IsInitialized is set last, so
        /// ExecuteQuery keeps throwing MPException until the table exists.
        /// </summary>
        public override void Iniialize()
        {
            base.Iniialize();

            this.asideReceiptDataTable = new DataTable(PutAsideReceiptConst.AsideReceiptTableName);
            this.asideReceiptDataTable.Columns.Add(PutAsideReceiptConst.ReceiptBarcode, typeof(String));

            this.IsInitialized = true;
        }

        #endregion Initialize

        #region AbstractSimpleQuery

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

            UserSessionImplementation currentSession;
            // VerifyUserSession returns a ready error DataSet when the session cookie does not
            // resolve. The query goes on only when it returned null and gave back a session.
            DataSet result = this.VerifyUserSession(queryParams[PluginConst.SessionGuidCookieName], out currentSession);
            if (result != null || currentSession == null)
            {
                return result;
            }

            DataTable asideReceiptTable;
            try
            {
                SettingsManager manager = SettingsManager.GetInstance(PluginConst.PluginID);
                // The settings timeout is multiplied by 1000, so a setting of 30 reaches the
                // service as 30000.
                PostponedRecOnlineService postponedService = new PostponedRecOnlineService(
                    manager.ServerAddress, manager.ServerTimeout * 1000);
                // Clone copies only the service table's columns, so the request carries just the
                // one row added below.
                DataTable reciptTable = postponedService.PostponedTable.Clone();
                DataRow asidedReceiptRow = reciptTable.NewRow();
                asidedReceiptRow[SyncConst.PostponedRec.CashierID] = currentSession.CashierID;
                asidedReceiptRow[SyncConst.PostponedRec.CashierName] = currentSession.CashierName;
                asidedReceiptRow[SyncConst.PostponedRec.PostponedRecNum] = currentSession.Receipt.SystemNumber;
                asidedReceiptRow[SyncConst.PostponedRec.PostponedRecTime] = DateTimeHelper.ToLogDate(DateTime.Now);
                asidedReceiptRow[SyncConst.PostponedRec.SareaID] = currentSession.Receipt.SAreaID;
                asidedReceiptRow[SyncConst.PostponedRec.SessID] = currentSession.Receipt.SessID;
                asidedReceiptRow[SyncConst.PostponedRec.SystemID] = currentSession.Receipt.SystemID;
                // The row goes out as a fresh record, with update counter 1 and delete flag 0.
                asidedReceiptRow[SyncConst.UpdateNumField] = 1;
                asidedReceiptRow[SyncConst.DelFlagField] = 0;
                asidedReceiptRow[SyncConst.PostponedRec.PostponedRecData] = currentSession.Receipt.SerializeReceipt();
                reciptTable.Rows.Add(asidedReceiptRow);
                // The receipt is stored remotely before it is closed locally. If AddReceipt
                // throws, CloseReceipt is never reached and the caller gets InternalError with the
                // exception text.
                postponedService.AddReceipt(reciptTable);
                // The barcode is derived from the same area, system, session and number values
                // written to the stored row, which ties it to that record.
                string barcode = CashDeskHelper.CreateReceiptBarcode(
                    currentSession.Receipt.SAreaID, currentSession.Receipt.SystemID,
                    currentSession.Receipt.SessID, currentSession.Receipt.SystemNumber);

                this.CloseReceipt(currentSession.Receipt);

                // A clone of the field holding one row is built, and that table is attached to
                // the response.
                asideReceiptTable = this.GetAsideReceiptTable(barcode);
            }
            catch (Exception excp)
            {
                Log.Write(excp.Message, Log.MessageType.Error);
                return this.GetResultDataSet(ResultCode.InternalError, excp.Message);
            }
           
            DataSet resultDataSet = this.GetResultDataSet(ResultCode.Ok);
            resultDataSet.Tables.Add(asideReceiptTable);

            return resultDataSet;
        }

        #endregion AbstractSimpleQuery

        #region Other

        private DataTable GetAsideReceiptTable(string barcode)
        {
            // Clone gives an empty table with the template's schema, so the template stays empty
            // across requests.
            DataTable result = this.asideReceiptDataTable.Clone();

            DataRow row = result.NewRow();
            row[PutAsideReceiptConst.ReceiptBarcode] = barcode;
            result.Rows.Add(row);

            return result;
        }

        #endregion Other
    }
}
