using System;
using System.Threading;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.OnlineServices;
using QuaneRen.MP2003.WebGate;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Settings;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service
{
    /// <summary>
    /// An intermeddiary between Market server PostponedRec RPC table and clients. Work asynchronously
    /// </summary>
    internal class PostponedRecOnlineService
    {
        #region Class private members declaration
        /// <summary>
        /// The Market server URI
        /// </summary>
        private string dataServerPath;

        /// <summary>
        /// The timeout of Market server response waiting in milliseconds
        /// </summary>
        private int replyTimeout;

        /// <summary>
        /// A delegate that binds DeleteReceipt method of Server
        /// </summary>
        /// <param name="recNum">Receipt number</param>
        /// <param name="sessID">Session ID</param>
        /// <param name="systemID">System ID</param>
        /// <param name="sareaID">Sales area ID</param>
        private delegate void DeleteReceiptSrv(
          int recNum,
          int sessID,
          int systemID,
          int sareaID);

        /// <summary>
        /// A delegate that binds GetReceipt method of Server
        /// </summary>
        /// <param name="recNum">Receipt number</param>
        /// <param name="sessID">Session ID</param>
        /// <param name="systemID">System ID</param>
        /// <param name="sareaID">Sales area ID</param>
        /// <returns>Raw Market server response data</returns>
        private delegate DataTable GetReceiptSrv(
          int recNum,
          int sessID,
          int systemID,
          int sareaID);

        /// <summary>
        /// A delegate that binds GetAllReceipts method of Server
        /// </summary>
        /// <param name="timePeriod">Current time difference</param>
        /// <returns>Raw Market server response data</returns>
        private delegate DataTable GetAllReceiptsSrv(TimeSpan timePeriod);

        /// <summary>
        /// A delegate that binds AddReceipt method of Server
        /// </summary>
        /// <param name="rowToAdd">The receipts to add</param>
        private delegate void AddReceiptSrv(DataTable rowToAdd);
        #endregion

        #region Class declaration
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="dataServerPath">The Market Server URI</param>
        /// <param name="replyTimeout">The timeout of Market server response waiting in milliseconds</param>
        public PostponedRecOnlineService(string dataServerPath, int replyTimeout)
        {
            this.dataServerPath = dataServerPath;
            this.replyTimeout = replyTimeout;
        }

        /// <summary>
        /// Gets the Market server PostponedRec RPC table
        /// </summary>
        /// <param name="timePeriod">Current time difference</param>
        /// <returns>The Market server PostponedRec RPC table</returns>
        public DataTable GetAllReceipts(TimeSpan timePeriod)
        {
            // Every remote call below follows one pattern: start the call on a thread-pool
            // delegate, poll until it finishes or the reply timeout passes, then collect the
            // result. Any failure is logged and rethrown as a WebGateException.
            try
            {
                GetAllReceiptsSrv asyncTask = new GetAllReceiptsSrv (Server.GetAllReceipts);
                // BeginInvoke runs the call asynchronously, so this thread decides how long to
                // wait and is not stuck on a server that never answers.
                IAsyncResult asyncResult = asyncTask.BeginInvoke (timePeriod, null, null);
                // On timeout this throws before EndInvoke. The call keeps running in the
                // background and its result is dropped.
                this.SleepComplete (asyncResult);
                // EndInvoke rethrows any exception raised by the remote call, and the catch below
                // then wraps it.
                return asyncTask.EndInvoke (asyncResult);
            }
            catch (Exception e)
            {
                Log.Write (e, this);
                // Callers only see WebGateException. The original exception is kept as the inner
                // exception, and its message is reused.
                throw new WebGateException (e.Message, e);
            }
        }

        /// <summary>
        /// Gets the specified receiot
        /// </summary>
        /// <param name="recNum">Receipt number</param>
        /// <param name="sessID">Session ID</param>
        /// <param name="systemID">System ID</param>
        /// <param name="sareaID">Sales area ID</param>
        /// <returns>The specified receipt</returns>
        public DataTable GetReceipt(int recNum, int sessID, int systemID, int sareaID)
        {
            try
            {
                GetReceiptSrv asyncTask = new GetReceiptSrv (Server.GetReceipt);
                IAsyncResult asyncResult = asyncTask.BeginInvoke (
                    recNum,
                    sessID,
                    systemID,
                    sareaID,
                    null,
                    null);
                this.SleepComplete (asyncResult);
                return asyncTask.EndInvoke (asyncResult);
            }
            catch (Exception e)
            {
                Log.Write (e, this);
                throw new WebGateException (e.Message, e);
            }
        }

        /// <summary>
        /// Deletes the specified receipt
        /// </summary>
        /// <param name="recNum">Receipt number</param>
        /// <param name="sessID">Session ID</param>
        /// <param name="systemID">System ID</param>
        /// <param name="sareaID">Sales area ID</param>
        public void DeleteReceipt(int recNum, int sessID, int systemID, int sareaID)
        {
            try
            {
                DeleteReceiptSrv asyncTask = new DeleteReceiptSrv (Server.DeleteReceipt);
                IAsyncResult asyncResult = asyncTask.BeginInvoke (
                    recNum,
                    sessID,
                    systemID,
                    sareaID,
                    null,
                    null);
                // Deletion waits under the same reply timeout. A timeout does not prove that the
                // server did not delete the receipt.
                this.SleepComplete (asyncResult);
                asyncTask.EndInvoke (asyncResult);
            }
            catch (Exception e)
            {
                Log.Write (e, this);
                throw new WebGateException (e.Message, e);
            }
        }

        /// <summary>
        /// Adds specified receipts
        /// </summary>
        /// <param name="rowToAdd">The receipts to add</param>
        public void AddReceipt(DataTable rowToAdd)
        {
            try
            {
                AddReceiptSrv asyncTask = new AddReceiptSrv (Server.AddReceipt);
                IAsyncResult asyncResult = asyncTask.BeginInvoke (rowToAdd, null, null);
                // The server may still apply the add after a timeout has been reported here.
                this.SleepComplete (asyncResult);
                asyncTask.EndInvoke (asyncResult);
            }
            catch (Exception e)
            {
                Log.Write (e, this);
                throw new WebGateException (e.Message, e);
            }
        }

        /// <summary>
        /// Gets a template PostponedRec table
        /// </summary>
        public DataTable PostponedTable
        {
            get
            {
                // A new empty table is built on every read, so callers can fill it without
                // affecting each other. Column names and types must match what the server's
                // AddReceipt expects.
                DataTable table = new DataTable (SyncConst.PostponedRec.TableName);
                table.Columns.Add (SyncConst.PostponedRec.CashierID, typeof (int));
                table.Columns.Add (
                    SyncConst.PostponedRec.CashierName,
                    typeof (string));
                table.Columns.Add (
                    SyncConst.PostponedRec.PostponedRecData,
                    typeof (byte[]));
                table.Columns.Add (
                    SyncConst.PostponedRec.PostponedRecNum,
                    typeof (int));
                table.Columns.Add (
                    SyncConst.PostponedRec.PostponedRecTime,
                    typeof (string));
                table.Columns.Add (SyncConst.PostponedRec.SareaID, typeof (int));
                table.Columns.Add (SyncConst.PostponedRec.SessID, typeof (int));
                table.Columns.Add (SyncConst.PostponedRec.SystemID, typeof (int));
                // The update-number and delete-flag columns are typed short, unlike the int ID
                // columns.
                table.Columns.Add (SyncConst.UpdateNumField, typeof (short));
                table.Columns.Add (SyncConst.DelFlagField, typeof (short));
                return table;
            }
        }
        #endregion

        #region Class private methods declaration
        /// <summary>
        /// Gets a Market server instance
        /// </summary>
        private PostponedRec Server
        {
            get
            {
                try
                {
                    // A new remoting proxy is made on every access. GetObject does not contact the
                    // server, so connection failures usually appear only when a method is called.
                    string sServerPath = string.Format ("tcp://{0}/PostponedRec", this.dataServerPath);
                    return (PostponedRec)Activator.GetObject (typeof(PostponedRec), sServerPath);
                }
                catch (Exception e)
                {
                    Log.Write (e, this);
                    throw new WebGateException (CultureStrings.ServerNotConnect, e);
                }
            }
        }

        /// <summary>
        /// Iterates while job completes
        /// </summary>
        /// <param name="asyncResult">Job result</param>
        private void SleepComplete(IAsyncResult asyncResult)
        {
            // The deadline is the current time plus replyTimeout milliseconds. For example, 5000
            // gives a 5-second limit, and 0 or a negative value gives at most one completion
            // check.
            DateTime timeout = DateTime.Now + new TimeSpan (0, 0, 0, 0, this.replyTimeout);
            while (!asyncResult.IsCompleted && (DateTime.Now < timeout))
            {
                // Polling every 10 ms adds up to about 10 ms of delay after the call actually
                // finishes.
                Thread.Sleep (10);
            }
            // A call that finishes right at the deadline still counts as completed.
            if (!asyncResult.IsCompleted)
            {
                throw new WebGateException (CultureStrings.ServerNotResponse);
            }
        }
        #endregion
    }
}
