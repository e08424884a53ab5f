/*
 * Client for the remote RefundService, reached over .NET Remoting TCP, used to fetch receipt data
 * for refunds. Every public call follows one path. The Server property makes a fresh proxy, and a
 * private delegate whose signature matches one server overload is bound to it and started with
 * BeginInvoke. SleepComplete then polls until the call finishes or replyTimeout milliseconds pass,
 * and EndInvoke returns the result or rethrows the remote error. Any failure along the way is
 * logged and rethrown as MPOnlineServiceException. AvansTable separately supplies an empty table
 * schema.
 */
using System;
using System.Threading;
using System.Data;
using QuaneRen.MP2003.OnlineServices;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals.OnlineServices;
using QuaneRen.MP2003.Globals.SQL;

namespace QuaneRen.MP2003.ProcessingCashDesk.OnlineServices
{
    /// <summary>
    /// Сервис дополнительных чеков
    /// </summary>
    public class RefundRecOnlineService
    {
        #region Nested Types
        
        /// <summary>
        /// The delegates exist to get BeginInvoke and EndInvoke for each server method. A
        /// delegate's parameter list decides which overload of GetReceiptData, GetReceiptFData or
        /// GetReceiptSData gets bound, so each must match one remote signature exactly.
        /// </summary>
        private delegate OfflineReceiptDataSet GetReceiptDataSrv7(Guid[] paymentDocuments);
        private delegate RefundServiceDataSet GetReceiptDataExtSrv(Guid[] paymentDocuments);
        private delegate OfflineReceiptDataSet GetReceiptBarcodeDataSrv(SystemType systemType, string barcode);
        private delegate OfflineReceiptDataSet GetReceiptDataSrv1(SystemType systemType, int systemID);
        private delegate OfflineReceiptDataSet GetReceiptFDataSrv1(SystemType systemType, int systemID, string frecNum);
        private delegate OfflineReceiptDataSet GetReceiptSDataSrv1(SystemType systemType, int systemID, int srecNum);

        private delegate OfflineReceiptDataSet GetReceiptDataSrv2(SystemType systemType, int sareaID, int systemID);
        private delegate OfflineReceiptDataSet GetReceiptFDataSrv2(SystemType systemType, int sareaID, int systemID, string frecNum);
        private delegate OfflineReceiptDataSet GetReceiptSDataSrv2(SystemType systemType, int sareaID, int systemID, int srecNum);

        /// <summary>
        /// Takes sareaID as a string, which selects a different server overload than the int-based
        /// GetReceiptDataSrv2 family.
        /// </summary>
        private delegate OfflineReceiptDataSet GetReceiptDataSrv3(SystemType systemType, String sareaID, int systemID, string frecNum);

        private delegate OfflineReceiptDataSet GetReceiptDataSrv4(SystemType systemType, DateTime recDate, int systemID);
        private delegate OfflineReceiptDataSet GetReceiptFDataSrv4(SystemType systemType, DateTime recDate, int systemID, string frecNum);
        private delegate OfflineReceiptDataSet GetReceiptSDataSrv4(SystemType systemType, DateTime recDate, int systemID, int srecNum);

        private delegate OfflineReceiptDataSet GetReceiptDataSrv5(SystemType systemType, DateTime recDate, int sareaID, int systemID);
        private delegate OfflineReceiptDataSet GetReceiptFDataSrv5(SystemType systemType, DateTime recDate, int sareaID, int systemID, string frecNum);
        private delegate OfflineReceiptDataSet GetReceiptSDataSrv5(SystemType systemType, DateTime recDate, int sareaID, int systemID, int srecNum);

        /// <summary>
        /// Adds recDate to the string-sareaID form of GetReceiptDataSrv3.
        /// </summary>
        private delegate OfflineReceiptDataSet GetReceiptDataSrv6(SystemType systemType, DateTime recDate, string sareaID, int systemID, string frecNum);

        private delegate OfflineReceiptDataSet GetSalesDiscSrv(SystemType systemType, int systemID, int sareaID, int srecNum, int sessId);

        /// <summary>
        /// Parameterless probe bound to the server's IsRunning.
        /// </summary>
        private delegate bool IsRunningSrv();
        #endregion

        #region Fields
        private string dataServerPath;
		/// <summary>
		/// Maximum wait per call in milliseconds, read by SleepComplete.
		/// </summary>
		private int replyTimeout;        
		#endregion

		#region Properties
		/// <summary>
		/// Each access builds a new proxy. Activator.GetObject does not contact the server, so an
		/// unreachable host normally shows up later, when the call runs, and reaches the caller
		/// through EndInvoke. Only errors in forming the proxy end up here; they are logged and
		/// rethrown with ServerNotConnect, and the public methods then wrap that exception once
		/// more, keeping its message.
		/// </summary>
		private RefundService Server
		{
			get
			{
				try
				{
					string servicePath = string.Format("tcp://{0}/RefundService", dataServerPath);
					return (RefundService)Activator.GetObject(typeof(RefundService), servicePath);
				}
				catch (Exception ex)
				{
					Log.Write(ex, this);
					throw new MPOnlineServiceException(CultureStrings.ServerNotConnect, ex);
				}
			}
		}
		#endregion

		#region Ctor

		/// <summary>
		/// Internal, so instances come from inside the assembly, as OnlineServiceManager.Init does.
		/// </summary>
		internal RefundRecOnlineService(string dataServerPath, int replyTimeout)
		{
            this.dataServerPath = dataServerPath;
			this.replyTimeout = replyTimeout;
			return;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Блокируется до окончания асинхронного метода. В случае вылета по тайм-ауту выбрасывает исключение.
		/// </summary>
		private void SleepComplete(IAsyncResult asyncResult)
		{
			// The deadline is the current time plus replyTimeout: with 30000 the loop checks every
			// 10 ms for about 30 seconds. A zero or negative timeout skips the loop, so the call
			// must already be complete to pass.
			DateTime allowedTime = DateTime.Now + new TimeSpan(0, 0, 0, 0, replyTimeout);
			while (!asyncResult.IsCompleted && DateTime.Now < allowedTime)
			{
				Thread.Sleep(10);
			}
			// Checked again after the loop because the deadline may pass just as the call
			// finishes. On a timeout the remote call keeps running in the background.
			if (!asyncResult.IsCompleted)
			{
				throw new MPOnlineServiceException(CultureStrings.ServerNotResponse);
			}
		}

        /// <summary>
        /// Looks up a receipt by barcode. Server is read once to build the delegate, BeginInvoke
        /// runs the remote call on a thread-pool thread, and SleepComplete blocks this thread up to
        /// the timeout. EndInvoke then returns the data set or rethrows the server's exception.
        /// Every exception, the timeout included, is logged and rethrown as
        /// MPOnlineServiceException, carrying the original message and holding the original as its
        /// inner exception.
        /// </summary>
        public OfflineReceiptDataSet GetReceiptData(SystemType systemType, string barcode)
        {
            try
            {
                GetReceiptBarcodeDataSrv syncCall = new GetReceiptBarcodeDataSrv(Server.GetReceiptData);
                IAsyncResult asyncResult = syncCall.BeginInvoke(systemType, barcode, null, null);
                SleepComplete(asyncResult);
                return syncCall.EndInvoke(asyncResult);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPOnlineServiceException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same call path; the receipt is chosen by systemType and systemID alone.
        /// </summary>
        public OfflineReceiptDataSet GetReceiptData(SystemType systemType, int systemID)
        {
			try
			{
				// Вызов
				GetReceiptDataSrv1 syncCall = new GetReceiptDataSrv1(Server.GetReceiptData);
                IAsyncResult asyncResult = syncCall.BeginInvoke(systemType, systemID, null, null);
				SleepComplete(asyncResult);
                return syncCall.EndInvoke(asyncResult);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw new MPOnlineServiceException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Same path, adding the frecNum string and binding the server's GetReceiptFData overload.
        /// </summary>
        public OfflineReceiptDataSet GetReceiptFData(SystemType systemType, int systemID, string frecNum)
        {
			try
			{
				// Вызов
				GetReceiptFDataSrv1 syncCall = new GetReceiptFDataSrv1(Server.GetReceiptFData);
                IAsyncResult asyncResult = syncCall.BeginInvoke(systemType, systemID, frecNum, null, null);
				SleepComplete(asyncResult);
                return syncCall.EndInvoke(asyncResult);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw new MPOnlineServiceException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Same path with an integer srecNum, bound to GetReceiptSData.
        /// </summary>
        public OfflineReceiptDataSet GetReceiptSData(SystemType systemType, int systemID, int srecNum)
        {
			try
			{
				// Вызов
				GetReceiptSDataSrv1 syncCall = new GetReceiptSDataSrv1(Server.GetReceiptSData);
                IAsyncResult asyncResult = syncCall.BeginInvoke(systemType, systemID, srecNum, null, null);
				SleepComplete(asyncResult);
                return syncCall.EndInvoke(asyncResult);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw new MPOnlineServiceException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Adds an integer sareaID ahead of systemID. The argument order must match
        /// GetReceiptDataSrv2, because a swap of the two ints would still compile.
        /// </summary>
        public OfflineReceiptDataSet GetReceiptData(SystemType systemType, int sareaID, int systemID)
        {
			try
			{
				// Вызов
				GetReceiptDataSrv2 syncCall = new GetReceiptDataSrv2(Server.GetReceiptData);
                IAsyncResult asyncResult = syncCall.BeginInvoke(systemType, sareaID, systemID, null, null);
				SleepComplete(asyncResult);
                return syncCall.EndInvoke(asyncResult);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw new MPOnlineServiceException(ex.Message, ex);
			}
		}

        /// <summary>
        /// The sareaID, systemID and frecNum variant of GetReceiptFData.
        /// </summary>
        public OfflineReceiptDataSet GetReceiptFData(SystemType systemType, int sareaID, int systemID, string frecNum)
        {
			try
			{
				// Вызов
				GetReceiptFDataSrv2 syncCall = new GetReceiptFDataSrv2(Server.GetReceiptFData);
                IAsyncResult asyncResult = syncCall.BeginInvoke(systemType, sareaID, systemID, frecNum, null, null);
				SleepComplete(asyncResult);
                return syncCall.EndInvoke(asyncResult);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw new MPOnlineServiceException(ex.Message, ex);
			}
		}

        /// <summary>
        /// The sareaID, systemID and srecNum variant of GetReceiptSData. All three are ints passed
        /// by position, so their order is the only thing telling them apart.
        /// </summary>
        public OfflineReceiptDataSet GetReceiptSData(SystemType systemType, int sareaID, int systemID, int srecNum)
        {
			try
			{
				// Вызов
				GetReceiptSDataSrv2 syncCall = new GetReceiptSDataSrv2(Server.GetReceiptSData);
                IAsyncResult asyncResult = syncCall.BeginInvoke(systemType, sareaID, systemID, srecNum, null, null);
				SleepComplete(asyncResult);
                return syncCall.EndInvoke(asyncResult);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw new MPOnlineServiceException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Selects by recDate and systemID through GetReceiptDataSrv4.
        /// </summary>
        public OfflineReceiptDataSet GetReceiptData(SystemType systemType, DateTime recDate, int systemID)
        {
			try
			{
				// Вызов
				GetReceiptDataSrv4 syncCall = new GetReceiptDataSrv4(Server.GetReceiptData);
                IAsyncResult asyncResult = syncCall.BeginInvoke(systemType, recDate, systemID, null, null);
				SleepComplete(asyncResult);
                return syncCall.EndInvoke(asyncResult);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw new MPOnlineServiceException(ex.Message, ex);
			}
		}

        /// <summary>
        /// The recDate, systemID and frecNum variant of GetReceiptFData.
        /// </summary>
        public OfflineReceiptDataSet GetReceiptFData(SystemType systemType, DateTime recDate, int systemID, string frecNum)
        {
			try
			{
				// Вызов
				GetReceiptFDataSrv4 syncCall = new GetReceiptFDataSrv4(Server.GetReceiptFData);
                IAsyncResult asyncResult = syncCall.BeginInvoke(systemType, recDate, systemID, frecNum, null, null);
				SleepComplete(asyncResult);
                return syncCall.EndInvoke(asyncResult);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw new MPOnlineServiceException(ex.Message, ex);
			}
		}

        /// <summary>
        /// The recDate, systemID and srecNum variant of GetReceiptSData.
        /// </summary>
        public OfflineReceiptDataSet GetReceiptSData(SystemType systemType, DateTime recDate, int systemID, int srecNum)
        {
			try
			{
				// Вызов
				GetReceiptSDataSrv4 syncCall = new GetReceiptSDataSrv4(Server.GetReceiptSData);
                IAsyncResult asyncResult = syncCall.BeginInvoke(systemType, recDate, systemID, srecNum, null, null);
				SleepComplete(asyncResult);
                return syncCall.EndInvoke(asyncResult);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw new MPOnlineServiceException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Selects by recDate with integer sareaID and systemID, bound through GetReceiptDataSrv5.
        /// </summary>
        public OfflineReceiptDataSet GetReceiptData(SystemType systemType, DateTime recDate, int sareaID, int systemID)
        {
			try
			{
				// Вызов
				GetReceiptDataSrv5 syncCall = new GetReceiptDataSrv5(Server.GetReceiptData);
                IAsyncResult asyncResult = syncCall.BeginInvoke(systemType, recDate, sareaID, systemID, null, null);
				SleepComplete(asyncResult);
                return syncCall.EndInvoke(asyncResult);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw new MPOnlineServiceException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Five-argument GetReceiptFData: recDate, sareaID, systemID and frecNum follow systemType.
        /// </summary>
        public OfflineReceiptDataSet GetReceiptFData(SystemType systemType, DateTime recDate, int sareaID, int systemID, string frecNum)
        {
			try
			{
				// Вызов
				GetReceiptFDataSrv5 syncCall = new GetReceiptFDataSrv5(Server.GetReceiptFData);
                IAsyncResult asyncResult = syncCall.BeginInvoke(systemType, recDate, sareaID, systemID, frecNum, null, null);
				SleepComplete(asyncResult);
                return syncCall.EndInvoke(asyncResult);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw new MPOnlineServiceException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Five-argument GetReceiptSData. The sareaID, systemID and srecNum values are all ints, so
        /// their order matters.
        /// </summary>
        public OfflineReceiptDataSet GetReceiptSData(SystemType systemType, DateTime recDate, int sareaID, int systemID, int srecNum)
        {
			try
			{
				// Вызов
				GetReceiptSDataSrv5 syncCall = new GetReceiptSDataSrv5(Server.GetReceiptSData);
                IAsyncResult asyncResult = syncCall.BeginInvoke(systemType, recDate, sareaID, systemID, srecNum, null, null);
				SleepComplete(asyncResult);
                return syncCall.EndInvoke(asyncResult);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw new MPOnlineServiceException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Takes a string sareaID with systemID and frecNum. The string parameter type is what
        /// selects the GetReceiptDataSrv3 overload rather than an int one.
        /// </summary>
        public OfflineReceiptDataSet GetReceiptData(SystemType systemType, String sareaID, int systemID, string frecNum)
        {
			try
			{
				// Вызов
				GetReceiptDataSrv3 syncCall = new GetReceiptDataSrv3(Server.GetReceiptData);
                IAsyncResult asyncResult = syncCall.BeginInvoke(systemType, sareaID, systemID, frecNum, null, null);
				SleepComplete(asyncResult);
                return syncCall.EndInvoke(asyncResult);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw new MPOnlineServiceException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Adds recDate to the string-sareaID form and binds through GetReceiptDataSrv6.
        /// </summary>
        public OfflineReceiptDataSet GetReceiptData(SystemType systemType, DateTime recDate, string sareaID, int systemID, string frecNum)
        {
			try
			{
				// Вызов
				GetReceiptDataSrv6 syncCall = new GetReceiptDataSrv6(Server.GetReceiptData);
                IAsyncResult asyncResult = syncCall.BeginInvoke(systemType, recDate, sareaID, systemID, frecNum, null, null);
				SleepComplete(asyncResult);
                return syncCall.EndInvoke(asyncResult);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw new MPOnlineServiceException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Fetches receipts for a set of payment document ids in one call. The array goes to the
        /// server unchanged, so the server handles a null or empty array.
        /// </summary>
        public OfflineReceiptDataSet GetReceiptData(Guid[] paymentDocuments)
        {
            try
            {
                // Вызов
                GetReceiptDataSrv7 syncCall = new GetReceiptDataSrv7(Server.GetReceiptData);
                IAsyncResult asyncResult = syncCall.BeginInvoke(paymentDocuments, null, null);
                SleepComplete(asyncResult);
                return syncCall.EndInvoke(asyncResult);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPOnlineServiceException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes the same ids, but the server's GetReceiptDataExt returns a RefundServiceDataSet
        /// instead of an OfflineReceiptDataSet.
        /// </summary>
        public RefundServiceDataSet GetReceiptDataExt(Guid[] paymentDocuments)
        {
            try
            {
                // Вызов
                GetReceiptDataExtSrv syncCall = new GetReceiptDataExtSrv(Server.GetReceiptDataExt);
                IAsyncResult asyncResult = syncCall.BeginInvoke(paymentDocuments, null, null);
                SleepComplete(asyncResult);
                return syncCall.EndInvoke(asyncResult);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPOnlineServiceException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// A false result can only come from the server itself. An unreachable or slow server
        /// throws MPOnlineServiceException instead, so callers that probe availability must catch
        /// it.
        /// </summary>
        public bool IsRunning()
        {
			try
			{
				// Вызов
				IsRunningSrv syncCall = new IsRunningSrv(Server.IsRunning);
				IAsyncResult asyncResult = syncCall.BeginInvoke(null, null);
				SleepComplete(asyncResult);
				return syncCall.EndInvoke(asyncResult);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw new MPOnlineServiceException(ex.Message, ex);
			}
		}
        #endregion

        #region Properties
        /// <summary>
        /// Each read builds a new, empty DataTable named SyncConst.AvansRec.TableName with ten
        /// columns: eight from SyncConst.AvansRec plus the update-number and delete-flag fields,
        /// the last two typed Int16. AvansRecData holds raw bytes, and AvansRecTime is a string,
        /// not a DateTime. Changes to a returned table do not affect later reads.
        /// </summary>
        public DataTable AvansTable
        {
            get
            {
                DataTable table = new DataTable(SyncConst.AvansRec.TableName);
                table.Columns.Add(SyncConst.AvansRec.CashierID, typeof(int));
                table.Columns.Add(SyncConst.AvansRec.CashierName, typeof(string));
                table.Columns.Add(SyncConst.AvansRec.AvansRecData, typeof(byte[]));
                table.Columns.Add(SyncConst.AvansRec.AvansRecNum, typeof(int));
                table.Columns.Add(SyncConst.AvansRec.AvansRecTime, typeof(string));
                table.Columns.Add(SyncConst.AvansRec.SareaID, typeof(int));
                table.Columns.Add(SyncConst.AvansRec.SessID, typeof(int));
                table.Columns.Add(SyncConst.AvansRec.SystemID, typeof(int));
                table.Columns.Add(SyncConst.UpdateNumField, typeof(Int16));
                table.Columns.Add(SyncConst.DelFlagField, typeof(Int16));
                return table;
            }
        }
        #endregion
    }
}
