/*
 * Gives the cash desk blocking, time-limited access to a remote refund service over .NET Remoting.
 * It looks up receipts by barcode, numbers, area, date or article, checks that the server is
 * running and supplies a template for advance tables. Every public lookup follows one pattern: get
 * a fresh proxy from Server, wrap the matching remote overload in a private delegate and start it
 * with BeginInvoke. SleepComplete then polls until the call finishes or replyTimeout expires, and
 * EndInvoke collects the result. Any failure on that path is logged and rethrown as
 * MPDomainException with the original as the inner exception.
 */
using System;
using System.Text;
using System.Net.Sockets;
using QuaneRen.MP2003.OnlineServices;
using System.Threading;
using QuaneRen.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using System.Data;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineServices
{
    public class RefundRecOnlineService
    {
        private string dataServerPath;

        /// <summary>
        /// This is the wait limit in milliseconds for each remote call, and SleepComplete reads it.
        /// </summary>
        private int replyTimeout;
        /// <summary>
        /// Each delegate's parameter list chooses which RefundService overload the method group
        /// binds to; for example, GetReceiptDataSrv1 binds GetReceiptData(SystemType, int). Each
        /// delegate exists to provide BeginInvoke and EndInvoke for that one overload.
        /// </summary>
        private delegate OfflineReceiptDataSet GetReceiptBarcodeDataSrv(SystemType systemType, string barcode);
        private delegate OfflineReceiptDataSet GetReceiptDataSrv1(SystemType systemType, int systemID);
        private delegate OfflineReceiptDataSet GetReceiptDataSrv2(SystemType systemType, int sareaID, int systemID);
        private delegate OfflineReceiptDataSet GetReceiptDataSrv3(SystemType systemType, string sareaID, int systemID, string frecNum);
        private delegate OfflineReceiptDataSet GetReceiptDataSrv4(SystemType systemType, DateTime recDate, int systemID);
        private delegate OfflineReceiptDataSet GetReceiptDataSrv5(SystemType systemType, DateTime recDate, int sareaID, int systemID);
        private delegate OfflineReceiptDataSet GetReceiptDataSrv6(SystemType systemType, DateTime recDate, string sareaID, int systemID, string frecNum);
        private delegate OfflineReceiptDataSet GetReceiptDataSrv7(SystemType systemType, DateTime recDate, DateTime rangeDate1, DateTime rangeDate2, int sareaId, int systemId, string frecNum, int srecNum, string artBarcode);
        private delegate OfflineReceiptDataSet GetReceiptFDataSrv1(SystemType systemType, int systemID, string frecNum);
        private delegate OfflineReceiptDataSet GetReceiptFDataSrv2(SystemType systemType, int sareaID, int systemID, string frecNum);
        private delegate OfflineReceiptDataSet GetReceiptFDataSrv4(SystemType systemType, DateTime recDate, int systemID, string frecNum);
        private delegate OfflineReceiptDataSet GetReceiptFDataSrv5(SystemType systemType, DateTime recDate, int sareaID, int systemID, string frecNum);
        private delegate OfflineReceiptDataSet GetReceiptSDataSrv1(SystemType systemType, int systemID, int srecNum);
        private delegate OfflineReceiptDataSet GetReceiptSDataSrv2(SystemType systemType, int sareaID, int systemID, int srecNum);
        private delegate OfflineReceiptDataSet GetReceiptSDataSrv4(SystemType systemType, DateTime recDate, int systemID, int srecNum);
        private delegate OfflineReceiptDataSet GetReceiptSDataSrv5(SystemType systemType, DateTime recDate, int sareaID, int systemID, int srecNum);
        private delegate OfflineReceiptDataSet GetSalesDiscSrv(SystemType systemType, int systemID, int sareaID, int srecNum, int sessId);
        /// <summary>
        /// This parameterless delegate is used only to run IsRunning asynchronously.
        /// </summary>
        private delegate bool IsRunningSrv();

        #region Confiruration

        /// <summary>
        /// The constructor only stores settings, and no proxy is created until a method reads
        /// Server.
        /// </summary>
        public RefundRecOnlineService(string dataServerPath, int replyTimeout)
        {
            this.dataServerPath = dataServerPath;
            this.replyTimeout = replyTimeout;
        }

        /// <summary>
        /// Сервер для доступа к удаленному сервису
        /// </summary>
        private RefundService Server
        {
            get
            {
                try
                {
                    string url = string.Format("tcp://{0}/RefundService"
                        , dataServerPath);
                    // Each read of Server creates a new proxy, so every public call gets its own.
                    // A failure here is logged and wrapped with string-table message 1105, and the
                    // calling method then logs and wraps it again.
                    return (RefundService)Activator.GetObject(typeof(RefundService), url);
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new MPDomainException(CashDeskSysStrings.GetString(1105), ex);
                }
            }
        }

        /// <summary>
        /// Blocks the calling thread until asyncResult completes or replyTimeout milliseconds pass,
        /// polling every 10 ms. It only waits and never ends or cancels the remote call.
        /// </summary>
        private void SleepComplete(IAsyncResult asyncResult)
        {
            // With replyTimeout 3000, the loop polls about 300 times. Zero or a negative value
            // puts the deadline in the past, so the method throws at once unless the call has
            // already completed.
            DateTime endDateTime = DateTime.Now + new TimeSpan(0, 0, 0, 0, replyTimeout);
            while (!asyncResult.IsCompleted && (DateTime.Now < endDateTime))
            {
                Thread.Sleep(10);
            }
            // On timeout it raises MPDomainException with message 1106 and EndInvoke is not
            // reached. The callers' catch blocks log that exception and rewrap it, so the caller
            // sees message 1106 inside a second MPDomainException.
            if (!asyncResult.IsCompleted)
            {
                throw new MPDomainException(CashDeskSysStrings.GetString(1106));
            }
        }

        #endregion
        //-----------------
        public OfflineReceiptDataSet GetReceiptData(SystemType systemType, string barcode)
        {
            // This is the barcode lookup; the lookups below repeat this try block and differ only
            // in delegate type and arguments.
            try
            {
                // Server is read here, so a proxy failure goes straight to the catch below before
                // anything is started.
                GetReceiptBarcodeDataSrv srv = new GetReceiptBarcodeDataSrv(Server.GetReceiptData);
                // This runs the remote call on a thread-pool thread. No callback or state is
                // passed because completion is detected by polling.
                IAsyncResult asyncR = srv.BeginInvoke(systemType, barcode, null, null);
                SleepComplete(asyncR);
                // EndInvoke returns the dataset or rethrows the exception the remote method
                // raised, which the catch then wraps.
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                // Every exception is logged and rewrapped with its message kept, including the
                // SleepComplete timeout and the already wrapped Server failure.
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        public OfflineReceiptDataSet GetReceiptData(SystemType systemType, int systemID)
        {
            try
            {
                // This looks up by systemID alone, bound to GetReceiptData(SystemType, int).
                GetReceiptDataSrv1 srv = new GetReceiptDataSrv1(Server.GetReceiptData);
                IAsyncResult asyncR = srv.BeginInvoke(systemType, systemID, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        public OfflineReceiptDataSet GetReceiptFData(SystemType systemType, int systemID, string frecNum)
        {
            try
            {
                // This binds the GetReceiptFData overload that takes systemID and the string
                // frecNum.
                GetReceiptFDataSrv1 srv = new GetReceiptFDataSrv1(Server.GetReceiptFData);
                IAsyncResult asyncR = srv.BeginInvoke(systemType, systemID, frecNum, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        public OfflineReceiptDataSet GetReceiptSData(SystemType systemType, int systemID, int srecNum)
        {
            try
            {
                // This binds the GetReceiptSData overload that takes systemID and the integer
                // srecNum.
                GetReceiptSDataSrv1 srv = new GetReceiptSDataSrv1(Server.GetReceiptSData);
                IAsyncResult asyncR = srv.BeginInvoke(systemType, systemID, srecNum, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        public OfflineReceiptDataSet GetReceiptData(SystemType systemType, int sareaID, int systemID)
        {
            try
            {
                // An integer sareaID comes before systemID here. Both are int, so swapped
                // arguments would still compile and the order must be kept by hand.
                GetReceiptDataSrv2 srv = new GetReceiptDataSrv2(Server.GetReceiptData);
                IAsyncResult asyncR = srv.BeginInvoke(systemType, sareaID, systemID, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        public OfflineReceiptDataSet GetReceiptFData(SystemType systemType, int sareaID, int systemID, string frecNum)
        {
            try
            {
                // This is the systemID and frecNum lookup through GetReceiptFData, narrowed by an
                // integer sareaID.
                GetReceiptFDataSrv2 srv = new GetReceiptFDataSrv2(Server.GetReceiptFData);
                IAsyncResult asyncR = srv.BeginInvoke(systemType, sareaID, systemID, frecNum, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        public OfflineReceiptDataSet GetReceiptSData(SystemType systemType, int sareaID, int systemID, int srecNum)
        {
            try
            {
                // The GetReceiptSData lookup here is narrowed by an integer sareaID. sareaID,
                // systemID and srecNum are all int, so the compiler does not check their order.
                GetReceiptSDataSrv2 srv = new GetReceiptSDataSrv2(Server.GetReceiptSData);
                IAsyncResult asyncR = srv.BeginInvoke(systemType, sareaID, systemID, srecNum, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        //-----------------
        public OfflineReceiptDataSet GetReceiptData(SystemType systemType, DateTime recDate, int systemID)
        {
            try
            {
                // The date-qualified overloads start here, and in each of them recDate comes right
                // after systemType.
                GetReceiptDataSrv4 srv = new GetReceiptDataSrv4(Server.GetReceiptData);
                IAsyncResult asyncR = srv.BeginInvoke(systemType, recDate, systemID, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        public OfflineReceiptDataSet GetReceiptFData(SystemType systemType, DateTime recDate,
            int systemID, string frecNum)
        {
            try
            {
                // This binds GetReceiptFData(SystemType, DateTime, int, string).
                GetReceiptFDataSrv4 srv = new GetReceiptFDataSrv4(Server.GetReceiptFData);
                IAsyncResult asyncR = srv.BeginInvoke(systemType, recDate, systemID, frecNum, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        public OfflineReceiptDataSet GetReceiptSData(SystemType systemType, DateTime recDate,
            int systemID, int srecNum)
        {
            try
            {
                // This binds GetReceiptSData(SystemType, DateTime, int, int).
                GetReceiptSDataSrv4 srv = new GetReceiptSDataSrv4(Server.GetReceiptSData);
                IAsyncResult asyncR = srv.BeginInvoke(systemType, recDate, systemID, srecNum, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        public OfflineReceiptDataSet GetReceiptData(SystemType systemType, DateTime recDate, int sareaID, int systemID)
        {
            try
            {
                // This binds the GetReceiptData overload that takes recDate followed by integer
                // sareaID and systemID.
                GetReceiptDataSrv5 srv = new GetReceiptDataSrv5(Server.GetReceiptData);
                IAsyncResult asyncR = srv.BeginInvoke(systemType, recDate, sareaID, systemID, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        public OfflineReceiptDataSet GetReceiptDataArtAndDate(SystemType systemType, DateTime recDate, DateTime rangeDate1, DateTime rangeDate2, int sareaId, int systemId, string frecNum, int srecNum, string artBarcode)
        {
            try
            {
                // This uses the nine-argument GetReceiptData overload, forwarding every value,
                // including both range dates and artBarcode, unchanged and in declaration order.
                GetReceiptDataSrv7 srv = new GetReceiptDataSrv7(Server.GetReceiptData);
                IAsyncResult asyncR = srv.BeginInvoke(systemType, recDate, rangeDate1, rangeDate2, sareaId, systemId, frecNum, srecNum, artBarcode, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        public OfflineReceiptDataSet GetReceiptFData(SystemType systemType, DateTime recDate,
            int sareaID, int systemID, string frecNum)
        {
            try
            {
                // This is the GetReceiptFData lookup with recDate and an integer sareaID.
                GetReceiptFDataSrv5 srv = new GetReceiptFDataSrv5(Server.GetReceiptFData);
                IAsyncResult asyncR = srv.BeginInvoke(systemType, recDate, sareaID, systemID, frecNum, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        public OfflineReceiptDataSet GetReceiptSData(SystemType systemType, DateTime recDate,
            int sareaID, int systemID, int srecNum)
        {
            try
            {
                // This is the GetReceiptSData lookup with recDate and an integer sareaID.
                GetReceiptSDataSrv5 srv = new GetReceiptSDataSrv5(Server.GetReceiptSData);
                IAsyncResult asyncR = srv.BeginInvoke(systemType, recDate, sareaID, systemID, srecNum, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        public OfflineReceiptDataSet GetReceiptData(SystemType systemType, string sareaID, int systemID, string frecNum)
        {
            try
            {
                // Here sareaID is a string, which selects the GetReceiptDataSrv3 overload rather
                // than the integer-area ones.
                GetReceiptDataSrv3 srv = new GetReceiptDataSrv3(Server.GetReceiptData);
                IAsyncResult asyncR = srv.BeginInvoke(systemType, sareaID, systemID, frecNum, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        public OfflineReceiptDataSet GetReceiptData(SystemType systemType, DateTime recDate, string sareaID, int systemID, string frecNum)
        {
            try
            {
                // This is the string-sareaID variant with recDate, bound through
                // GetReceiptDataSrv6.
                GetReceiptDataSrv6 srv = new GetReceiptDataSrv6(Server.GetReceiptData);
                IAsyncResult asyncR = srv.BeginInvoke(systemType, recDate, sareaID, systemID, frecNum, null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }
        //-----------------

        public bool IsRunning()
        {
            try
            {
                // The server's answer is returned only if it arrives within replyTimeout. An
                // unreachable server or a timeout throws MPDomainException instead of returning
                // false.
                IsRunningSrv srv = new IsRunningSrv(Server.IsRunning);
                IAsyncResult asyncR = srv.BeginInvoke(null, null);
                SleepComplete(asyncR);
                return srv.EndInvoke(asyncR);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }
        //-----------------

        /// <summary>
        /// Структура <see cref="System.Data.DataTable">DataTable</see> для аванса
        /// </summary>
        public DataTable AvansTable
        {
            get
            {
                // Each read builds a new, empty table with ten columns, so rows added to one
                // returned table are not seen by the next read. Column names come from SyncConst,
                // and the last two columns are Int16.
                DataTable table = new DataTable(SyncConst.AvansRec.TableName);
                table.Columns.Add(SyncConst.AvansRec.CashierID, typeof(int));
                table.Columns.Add(SyncConst.AvansRec.CashierName, typeof(string));
                table.Columns.Add(SyncConst.AvansRec.AvansRecData, typeof(Byte[]));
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
    }
}
