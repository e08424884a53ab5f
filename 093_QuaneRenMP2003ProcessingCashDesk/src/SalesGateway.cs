/*
 * Stores receipts and loads them back as an OfflineReceiptDataSet holding SALES and SALESEXT
 * tables. Save reserves a block of local numbers through an internal CashReqGateway. It then lets
 * SalesMapper build both the sales table and the extension table from the document and saves them
 * in that order. Every Load method asks the sales executor for rows by its own filter and merges
 * them into SALES. LoadSalesExt then fetches the extension rows for each SALES row, so one load
 * makes one extra executor call per sales row.
 */
using System;
using System.Data;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.DBExecutors;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using CashDeskRoutines = QuaneRen.MP2003.Globals.CashDesk.Routines;

namespace QuaneRen.MP2003.ProcessingCashDesk.DBAccess
{
	using CashDesk = QuaneRen.MP2003.Globals.CashDesk;
	/// <summary>
	/// Чеки, кассовые операции, внесения и изъятия
	/// </summary>
	public class SalesGateway : BaseDbGateway, ISalesGateway
	{
		#region Fields
		/// <summary>
		/// Executor for the main sales rows, used by Save and by every Load method.
		/// </summary>
		SalesDbExecutor salesDbExecutor;
		/// <summary>
		/// Executor for the extension rows, written in Save and read once per sales row in
		/// LoadSalesExt.
		/// </summary>
		SalesExtDbExecutor salesExtDbExecutor;
		/// <summary>
		/// A private CashReqGateway on the same context manager and permission checker, used only
		/// to reserve numbers in Save.
		/// </summary>
		CashReqGateway cashReqGateway;
		#endregion Fields

		#region constructors
		public SalesGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
			:base(contextManager, permissionChecker)
		{
			salesDbExecutor	 = new SalesDbExecutor   (contextManager, false);
			salesExtDbExecutor = new SalesExtDbExecutor(contextManager, false);
			cashReqGateway =     new CashReqGateway(contextManager, permissionChecker);
		}

		#endregion constructors

		#region ISalesGateway Members
		public void Save(IDocumentForPrint documentForPrint)
		{
			// резервирование номеров для реквизитов позиций и расчета
			int requestCount = documentForPrint.ReceiptItems.Length + documentForPrint.Payments.Length + 1;

			// One key is requested per receipt item, one per payment, plus one more. With 3 items
			// and 2 payments that is 6 keys. If ReserveLocalKeys returns 106, lastKeyForRequest
			// becomes 105.
			int lastKeyForRequest = cashReqGateway.ReserveLocalKeys(
				documentForPrint.SareaId,
				documentForPrint.SystemId,
				CashDesk.CashReqKey.key_SalesRecNum,
				(uint)requestCount) - 1;
			
			DataTable requests;
			// SalesMapper returns the sales table and, through the out parameter, the extension
			// table, both numbered from lastKeyForRequest.
			DataTable dtSalesTable = SalesMapper.CreateTable(documentForPrint, lastKeyForRequest, out requests);
			// The sales table is saved first and the extension rows second.
			salesDbExecutor.Save(dtSalesTable);
			salesExtDbExecutor.Save(requests);
		}

		public CashDesk.OfflineReceiptDataSet LoadPaymentByDate(DateTime dateTime)
		{
			CashDesk.OfflineReceiptDataSet dataSet = new CashDesk.OfflineReceiptDataSet();
			DataTable dt = salesDbExecutor.LoadPaymentByDate(dateTime);
			// Every Load method repeats the same steps. It gives the loaded table the SALES
			// table's name, then merges it in with preserveChanges false, and
			// MissingSchemaAction.Ignore drops columns the typed table does not define.
			dt.TableName = dataSet.SALES.TableName;
			dataSet.SALES.Merge(dt, false, MissingSchemaAction.Ignore);
			// Must run after the merge, because LoadSalesExt walks the rows that are now in SALES.
			LoadSalesExt(dataSet);
			return dataSet;
		}

		/// <summary>
		/// Filters by fiscal number and date, then goes through the same merge and extension steps
		/// as LoadPaymentByDate.
		/// </summary>
		public CashDesk.OfflineReceiptDataSet LoadPaymentByFRecNumAndDate(string fiscalNumber, DateTime dateTime)
		{
			CashDesk.OfflineReceiptDataSet dataSet = new CashDesk.OfflineReceiptDataSet();
			DataTable dt = salesDbExecutor.LoadPaymentByFRecNumAndDate(fiscalNumber, dateTime);
			dt.TableName = dataSet.SALES.TableName;
			dataSet.SALES.Merge(dt, false, MissingSchemaAction.Ignore);
			LoadSalesExt(dataSet);
			return dataSet;
		}

		/// <summary>
		/// Filters by system number and date.
		/// </summary>
		public CashDesk.OfflineReceiptDataSet LoadPaymentBySRecNumAndDate(Int32 systemNumber, DateTime dateTime)
		{
			CashDesk.OfflineReceiptDataSet dataSet = new CashDesk.OfflineReceiptDataSet();
			DataTable dt = salesDbExecutor.LoadPaymentBySRecNumAndDate(systemNumber, dateTime);
			dt.TableName = dataSet.SALES.TableName;
			dataSet.SALES.Merge(dt, false, MissingSchemaAction.Ignore);
			LoadSalesExt(dataSet);
			return dataSet;
		}

		/// <summary>
		/// Applies no filter, so LoadSalesExt makes one executor call for every stored sales row.
		/// </summary>
		public CashDesk.OfflineReceiptDataSet LoadAllPayment()
		{
			CashDesk.OfflineReceiptDataSet dataSet = new CashDesk.OfflineReceiptDataSet();
			DataTable dt = salesDbExecutor.LoadAllPayment();
			dt.TableName = dataSet.SALES.TableName;
			dataSet.SALES.Merge(dt, false, MissingSchemaAction.Ignore);
			LoadSalesExt(dataSet);
			return dataSet;
		}

		/// <summary>
		/// Filters by fiscal number alone.
		/// </summary>
		public CashDesk.OfflineReceiptDataSet LoadPaymentByFRecNum(String fiscalNumber)
		{
			CashDesk.OfflineReceiptDataSet dataSet = new CashDesk.OfflineReceiptDataSet();
			DataTable dt = salesDbExecutor.LoadPaymentByFRecNum(fiscalNumber);
			dt.TableName = dataSet.SALES.TableName;
			dataSet.SALES.Merge(dt, false, MissingSchemaAction.Ignore);
			LoadSalesExt(dataSet);
			return dataSet;
		}

		/// <summary>
		/// Filters by system number alone.
		/// </summary>
		public CashDesk.OfflineReceiptDataSet LoadPaymentBySRecNum(Int32 systemNumber)
		{
			CashDesk.OfflineReceiptDataSet dataSet = new CashDesk.OfflineReceiptDataSet();
			DataTable dt = salesDbExecutor.LoadPaymentBySRecNum(systemNumber);
			dt.TableName = dataSet.SALES.TableName;
			dataSet.SALES.Merge(dt, false, MissingSchemaAction.Ignore);
			LoadSalesExt(dataSet);
			return dataSet;
		}

		/// <summary>
		/// Filters by work day id.
		/// </summary>
		public CashDesk.OfflineReceiptDataSet LoadPaymentByWorkDayId(Int32 workDayId)
		{
			CashDesk.OfflineReceiptDataSet dataSet = new CashDesk.OfflineReceiptDataSet();
			DataTable dt = salesDbExecutor.LoadPaymentByWorkDayId(workDayId);
			dt.TableName = dataSet.SALES.TableName;
			dataSet.SALES.Merge(dt, false, MissingSchemaAction.Ignore);
			LoadSalesExt(dataSet);
			return dataSet;
		}

		/// <summary>
		/// Filters by work day id together with fiscal number.
		/// </summary>
		public CashDesk.OfflineReceiptDataSet LoadPaymentByWorkDayIdAndFRecNum(Int32 workDayId, String fiscalNumber)
		{
			CashDesk.OfflineReceiptDataSet dataSet = new CashDesk.OfflineReceiptDataSet();
			DataTable dt = salesDbExecutor.LoadPaymentByWorkDayIdAndFRecNum(workDayId, fiscalNumber);
			dt.TableName = dataSet.SALES.TableName;
			dataSet.SALES.Merge(dt, false, MissingSchemaAction.Ignore);
			LoadSalesExt(dataSet);
			return dataSet;
		}

		/// <summary>
		/// Filters by work day id together with system number.
		/// </summary>
		public CashDesk.OfflineReceiptDataSet LoadPaymentByWorkDayIdAndSRecNum(Int32 workDayId, Int32 systemNumber)
		{
			CashDesk.OfflineReceiptDataSet dataSet = new CashDesk.OfflineReceiptDataSet();
			DataTable dt = salesDbExecutor.LoadPaymentByWorkDayIdAndSRecNum(workDayId, systemNumber);
			dt.TableName = dataSet.SALES.TableName;
			dataSet.SALES.Merge(dt, false, MissingSchemaAction.Ignore);
			LoadSalesExt(dataSet);
			return dataSet;
		}
		#endregion

		#region private methods

		
/// <summary>
/// For each SALES row, reads the sales number, session, system and sales area ids, loads the
/// matching extension rows and merges them into SALESEXT. SALESEXT is not cleared first, so the
/// rows build up across the loop.
/// </summary>
void LoadSalesExt(CashDesk.OfflineReceiptDataSet dataSet)
{
   foreach(DataRow row in dataSet.SALES.Rows)
    {
    // Convert.ToInt32 throws on DBNull, so each SALES row needs all four key columns filled. The
    // column names are taken from SyncConst.SalesExt.
    int  SalesNum = Convert.ToInt32(row[SyncConst.SalesExt.SalesNum]);
		Int32  SessID = Convert.ToInt32(row[SyncConst.SalesExt.SessID]);
		Int32  SystemID = Convert.ToInt32(row[SyncConst.SalesExt.SystemID]);
		Int32  SAreaID = Convert.ToInt32(row[SyncConst.SalesExt.SAreaID]);
		
		DataTable dt = salesExtDbExecutor.Load(SalesNum, SessID, SystemID, SAreaID);
		// Renamed to the SALESEXT table name before merging, in the same way the sales rows are
		// handled.
		dt.TableName = dataSet.SALESEXT.TableName;
        dataSet.SALESEXT.Merge(dt, false, MissingSchemaAction.Ignore);
    }
}
        
		#endregion
}
}
