/*
 * Drains pending account requests from a sync table in packets and turns each one into a call on
 * the account service. Process reads up to packetSize header rows per pass and hands each to
 * ProcessRequest. ProcessRequest loads the request's key/value item rows, checks their count,
 * dispatches on the request type and deletes the header row on success. A count mismatch marks the
 * row with UpdateNum -1, and a ProcessingException marks it -2 and writes an import log row. The
 * three PrepQuery fields are shared and their parameters are overwritten for every request, so one
 * instance must not process requests concurrently.
 */
using System;
using System.Data;
using System.Data.Common;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

namespace QuaneRen.MP2003.ProcessingCenter.Service {
internal sealed class RequestProcessor : IntegrationServiceBase {
	#region Private Data
	/// <summary>
	/// Also cast to IMPDbCommandExecuter wherever a command is run, so the object passed in must
	/// implement both interfaces or the cast throws InvalidCastException.
	/// </summary>
	private IMPDataBase		dataBase;
	/// <summary>
	/// Largest number of header rows fetched per pass, and also the end test: a pass that returns
	/// fewer rows ends the loop. With 100 and 250 pending rows, the passes read 100, 100 and 50
	/// rows and stop after the third.
	/// </summary>
	private int				packetSize;

	/// <summary>
	/// Built once and reused for every request; only parameter values change between uses, set by
	/// the Fill helpers just before each execution.
	/// </summary>
	private PrepQuery		selectPCRequestItemsSyncQuery = 
						RequestQueryBuilder.SelectPCRequestItemsSyncQuery();

	private PrepQuery		setPCRequestSyncUpdateNumByIDQuery = 
						RequestQueryBuilder.SetPCRequestSyncUpdateNumByIDQuery();
				
	private PrepQuery		deletePCRequestSyncByIDQuery = 
						RequestQueryBuilder.DeletePCRequestSyncByIDQuery();
	#endregion

	/// <summary>
	/// The base class receives the two handlers and exposes IsTerminated and SendInfo, which
	/// Process uses for cancellation and progress.
	/// </summary>
	public RequestProcessor(IMPDataBase dataBase, int packetSize, 
		CheckTerminatedHandler checkTerminatedHandler, 
		EventHandler<ProcessingInfoEventArgs> sendInfoEventHandler) 
	: base(checkTerminatedHandler, sendInfoEventHandler){
		this.dataBase = dataBase;
		this.packetSize = packetSize;
	}

	#region Public Members
	public override void Process(){
		try{
			bool AllDone	= false;
			IMPDbCommandExecuter dbCmdExe = (IMPDbCommandExecuter) dataBase;
			int countRequestsProcessed = 0;
			DateTime started = DateTime.Now;
			SendInfo( CultureStrings.RequestProcessingStarted );
			
			// Runs once per call, before the first packet is read.
			PrepQuery queryClear = RequestQueryBuilder.ClearPartialPCRequestSyncMarkQuery();
			dbCmdExe.ExecuteNonQuery(queryClear);

			while(!AllDone){
				// Termination is checked once per packet, not per row, so a started packet is
				// finished before an abort is noticed.
				if(IsTerminated)
					throw new AbortException(CultureStrings.OperationAborted);

				DataTable drsPCRequestSyncDir = 
					dataBase.GetDir (RequestQueryBuilder.SelectPCRequestSyncQuery(), packetSize);

				if(drsPCRequestSyncDir.Rows.Count == 0)
					break;//no request to process

				// The start entry is written to the log only when the first packet is non-empty,
				// so an idle run logs nothing but still sends its progress messages.
				if(countRequestsProcessed == 0)
					Log.Write(CultureStrings.RequestProcessingStarted, Log.MessageType.Information, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.PSEventPullFromDataStorage));

				// A short packet means nothing more is pending, but its rows are still processed
				// before the loop exits.
				if(drsPCRequestSyncDir.Rows.Count < packetSize)
					AllDone = true;

				foreach(DataRow dr in drsPCRequestSyncDir.Rows){
					ProcessRequest(dr);
				}

				// Counts every fetched row, including rows that were marked as failed rather than
				// deleted.
				countRequestsProcessed += drsPCRequestSyncDir.Rows.Count;

				SendInfo( string.Format (CultureStrings
					.RequestProcessing, countRequestsProcessed) );

			}//while(!AllDone)

			DateTime finished = DateTime.Now;
			TimeSpan duration = finished - started;
			// Only the Hours, Minutes and Seconds components are formatted, so a run of 1 day 2
			// hours 5 minutes is reported as 2 hours 5 minutes.
			string infoMsg = string.Format (CultureStrings.RequestProcessingFinished, countRequestsProcessed, 
				duration.Hours, duration.Minutes, duration.Seconds);

			// Only runs that handled at least one row are logged; the finish message is sent to
			// the handler in every case.
			if(countRequestsProcessed > 0)
				Log.Write(infoMsg, Log.MessageType.Information, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.PSEventPullFromDataStorage));
			SendInfo(infoMsg);
		}
		catch(AbortException){
			// Rethrown so the caller sees the abort, while every other exception is absorbed
			// below.
			throw;
		}
		catch(Exception e){
			// Any other exception ends the whole run after being logged and reported, leaving
			// later rows for the next call.
			Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.PSErrorPullFromDataStorage));
			SendInfo(e.Message);
		}
	}//Process()

	#endregion

	#region Private Members
	private void ProcessRequest(DataRow rowRequest){
		try{
			IMPDbCommandExecuter dbCmdExe = (IMPDbCommandExecuter) dataBase;
			RequestType requestType = 
				TypeConverter.ToRequestType(Convert.ToInt32(rowRequest[SyncConst.RequestSync.RequestType]));
			int itemsCount = Convert.ToInt32(rowRequest[SyncConst.RequestSync.ItemsCount]);

			// подготовка запроса к выборке вложеных строк запроса
			FillSelectPCRequestItemsSyncQuery(selectPCRequestItemsSyncQuery, 
				rowRequest);

			// получение вложеных строк запроса
			DataTable drsPCRequestItemSyncDir = dataBase.GetDir(
				selectPCRequestItemsSyncQuery, false);

			// count all request items
			if(itemsCount != drsPCRequestItemSyncDir.Rows.Count){
				// The header's ItemsCount disagrees with the item rows found, for example 4
				// declared but 3 present. The row is marked -1 and left in place with no handler
				// call and no delete.
				FillSetPCRequestSyncUpdateNumByIDQuery(
					setPCRequestSyncUpdateNumByIDQuery,
					rowRequest, -1);
				dbCmdExe.ExecuteNonQuery(setPCRequestSyncUpdateNumByIDQuery);
				return;
			}

			// A handler throws ProcessingException when a key is missing or a value does not
			// parse, which skips the delete below.
			switch(requestType){
				case RequestType.BlockAccount:
					ProcessBlockAccount(rowRequest, drsPCRequestItemSyncDir);
					break;
				case RequestType.CloseAccount:
					ProcessCloseAccount(rowRequest, drsPCRequestItemSyncDir);
					break;
				case RequestType.OpenAccount:
					ProcessOpenAccount(rowRequest, drsPCRequestItemSyncDir);
					break;
				case RequestType.SetMaxCredit:
					ProcessSetMaxCredit(rowRequest, drsPCRequestItemSyncDir);
					break;
				case RequestType.UnblockAccount:
					ProcessUnblockAccount(rowRequest, drsPCRequestItemSyncDir);
					break;
				default:
					string errMsg = string.Format (CultureStrings.UnknownLocalRequestType, requestType);
					// This explicit code is what SaveTransLog stores for an unknown type.
					throw new ProcessingException(errMsg, 147049);
			}//switch(requestType)

			// Reached only after a handler returned normally, so a request row is deleted only
			// once its account operation completed.
			FillDeletePCRequestSyncQuery(deletePCRequestSyncByIDQuery, 
				rowRequest);
			dbCmdExe.ExecuteNonQuery(deletePCRequestSyncByIDQuery);

		}catch(System.TimeoutException e){
			// A timeout is only logged: the row is neither deleted nor marked.
			Log.Write(e, Log.MessageType.Error, null);
		}
		catch(ProcessingException e){
			Log.Write(e, Log.MessageType.Error, null);
			// If SaveTransLog itself throws, the exception leaves this method and ends the run
			// through the catch in Process.
			SaveTransLog(rowRequest, e.Message, e.ErrorCode);
		}
	}//ProcessRequest()


	private void ProcessBlockAccount(DataRow rowRequest, DataTable requestItemsDir){
		string strValue = GetAccountRequestValue(requestItemsDir, 
			AccountRequestKey.AuAccounDid);
		Guid accountID = ParseAccountID(strValue);

		AccountService.Instance.LockAccount(accountID);
	}//ProcessBlockAccount()

	/// <summary>
	/// When AuCloseAttachedCards is absent, attached cards are closed. When it is present, "0"
	/// keeps them open and any other integer closes them.
	/// </summary>
	private void ProcessCloseAccount(DataRow rowRequest, DataTable requestItemsDir){
		string strValue = GetAccountRequestValue(requestItemsDir, 
			AccountRequestKey.AuAccounDid);
		Guid accountID = ParseAccountID(strValue);

		bool closeAttachedCards = true;
		if(HasAccountRequestValue(requestItemsDir, 
			AccountRequestKey.AuCloseAttachedCards)){
			strValue = GetAccountRequestValue(requestItemsDir, 
				AccountRequestKey.AuCloseAttachedCards);
			closeAttachedCards = ParseBool(strValue, 
				AccountRequestKey.AuCloseAttachedCards);
		}

		AccountService.Instance.CloseAccount(accountID, closeAttachedCards);
	}//ProcessCloseAccount()

	/// <summary>
	/// AuStatus, AuWFlags, AuRFlags and AuWRFlags are required. The barcode, message flag, credit
	/// limit and sum are optional.
	/// </summary>
	private void ProcessOpenAccount(DataRow rowRequest, DataTable requestItemsDir){
		string strValue = GetAccountRequestValue(requestItemsDir, 
			AccountRequestKey.AuStatus);
		// AuStatus must parse even though the resulting source is used only when an opening sum is
		// given.
		AccountDocSource accountDocSource = 
			TypeConverter.ToAccountDocSource(ParseInt(strValue, 
			AccountRequestKey.AuStatus));

		strValue = GetAccountRequestValue(requestItemsDir, 
			AccountRequestKey.AuWFlags);
		int wflags = ParseInt(strValue, AccountRequestKey.AuWFlags);

		strValue = GetAccountRequestValue(requestItemsDir, 
			AccountRequestKey.AuRFlags);
		int rflags = ParseInt(strValue, AccountRequestKey.AuRFlags);

		strValue = GetAccountRequestValue(requestItemsDir, 
			AccountRequestKey.AuWRFlags);
		int wrflags = ParseInt(strValue, AccountRequestKey.AuWRFlags);

		// Stays empty when the key is absent; a null value stored for the key also yields an empty
		// string.
		string companyBarcode = "";
		if(HasAccountRequestValue(requestItemsDir, 
			AccountRequestKey.AuClientingDID)){
			companyBarcode = GetAccountRequestValue(requestItemsDir, 
				AccountRequestKey.AuClientingDID);						
		}

		bool userLimitFormatMessage = false;
		if(HasAccountRequestValue(requestItemsDir, 
			AccountRequestKey.AuSetUserLimitFormatMessage)){
			strValue = GetAccountRequestValue(requestItemsDir, 
				AccountRequestKey.AuSetUserLimitFormatMessage);
			userLimitFormatMessage = ParseBool(strValue, 
				AccountRequestKey.AuSetUserLimitFormatMessage);							
		}

		decimal? creditLimit = null;
		if(HasAccountRequestValue(requestItemsDir, 
			AccountRequestKey.AuAMaximumCredit)){
			strValue = GetAccountRequestValue(requestItemsDir, 
				AccountRequestKey.AuAMaximumCredit);
			creditLimit = ParseDecimal(strValue, 
				AccountRequestKey.AuAMaximumCredit);
		}
		decimal? sumValue = null;
		if(HasAccountRequestValue(requestItemsDir, 
			AccountRequestKey.AuSummValue)){
			strValue = GetAccountRequestValue(requestItemsDir, 
				AccountRequestKey.AuSummValue);
			sumValue = ParseDecimal(strValue, 
				AccountRequestKey.AuSummValue);
		}

		// A credit limit and an opening sum are mutually exclusive.
		if(creditLimit.HasValue && sumValue.HasValue)
			throw new ProcessingException(CultureStrings
				.RequestKeyInvalidCombination);
		
		Guid operationGuid = Guid.Empty;

		// A credit limit opens a credit account. A missing or zero sum opens a plain account. A
		// non-zero sum, such as "150", opens the account through one document that carries a
		// deposit of 150.
		if(creditLimit.HasValue){
			AccountService.Instance.OpenCreditAccount(wflags, rflags, wrflags, 
				creditLimit.Value, companyBarcode, userLimitFormatMessage);
		}else if(!sumValue.HasValue || sumValue.Value == 0){
			AccountService.Instance.OpenAccount(wflags, rflags, wrflags, 
				companyBarcode, userLimitFormatMessage);
		}else{
			OpenAccountAction accAction =  new OpenAccountAction(
					wflags, rflags, wrflags, companyBarcode, 
					userLimitFormatMessage, true);
			// Each sum document gets a fresh Guid, while the operation id passed alongside stays
			// Guid.Empty because it is never reassigned.
			AddDocument sumAction = new AddDocument(
				accountDocSource, Guid.NewGuid(), operationGuid, 
				sumValue.Value);
			OpenAccountWithSumDocument accDoc = 
				new OpenAccountWithSumDocument(accAction, sumAction);
			AccountService.Instance.ProcessDocument(accDoc, true);
		}
	}//ProcessOpenAccount()

	/// <summary>
	/// Both the account id and the maximum credit are required here; either one missing throws
	/// ProcessingException.
	/// </summary>
	private void ProcessSetMaxCredit(DataRow rowRequest, 
		DataTable requestItemsDir){
		string strValue = GetAccountRequestValue(requestItemsDir, 
			AccountRequestKey.AuAccounDid);
		Guid accountID = ParseAccountID(strValue);

		strValue = GetAccountRequestValue(requestItemsDir, 
			AccountRequestKey.AuAMaximumCredit);
		decimal creditLimit = ParseDecimal(strValue, 
			AccountRequestKey.AuAMaximumCredit);

		AccountService.Instance.SetMaxCredit(accountID, creditLimit);
	}//ProcessSetMaxCredit()

	private void ProcessUnblockAccount(DataRow rowRequest, 
		DataTable requestItemsDir){
		string strValue = GetAccountRequestValue(requestItemsDir, 
			AccountRequestKey.AuAccounDid);
		Guid accountID = ParseAccountID(strValue);

		AccountService.Instance.UnlockAccount(accountID);
	}//ProcessUnblockAccount()


	/// <summary>
	/// Inserts an import log row and marks the request row with -2. If no transaction is open it
	/// begins one, commits both statements together and rolls both back on failure. Inside a
	/// caller's transaction it leaves commit or rollback to that caller.
	/// </summary>
	private void SaveTransLog(DataRow rowRequest, string msg, int errorCode){
		FillSetPCRequestSyncUpdateNumByIDQuery(setPCRequestSyncUpdateNumByIDQuery, 
			rowRequest, -2);

		PrepQuery queryImportRequestLogInsert = 
					RequestQueryBuilder.CreateImportRequestLogQuery();

		// The three key columns of the request row identify which request the log entry describes.
		queryImportRequestLogInsert.Parameters[
			SyncConst.ImportRequestLog.SAreaID]
			.ParamValue = rowRequest[SyncConst.RequestSync.SAreaID];
		queryImportRequestLogInsert.Parameters[
			SyncConst.ImportRequestLog.SystemID]
			.ParamValue = rowRequest[SyncConst.RequestSync.SystemID];
		queryImportRequestLogInsert.Parameters[
			SyncConst.ImportRequestLog.RequestID]
			.ParamValue = rowRequest[SyncConst.RequestSync.RequestID];

		queryImportRequestLogInsert.Parameters[
			SyncConst.ImportRequestLog.Message]
			.ParamValue = msg;
		queryImportRequestLogInsert.Parameters[
			SyncConst.ImportRequestLog.ErrorCode]
			.ParamValue = errorCode;
		// Timestamp of when the failure was recorded, taken from local time.
		queryImportRequestLogInsert.Parameters[
			SyncConst.ImportRequestLog.TimeParsed]
			.ParamValue = DateTimeHelper.ToLogDate(DateTime.Now);

		bool needCloseTransaction = false;
		IMPDbCommandExecuter dbCmdExe = (IMPDbCommandExecuter) dataBase;

		try{
			if(!dataBase.InTransaction()){
				dataBase.BeginTransaction();
				needCloseTransaction = true;
			}

			dbCmdExe.ExecuteNonQuery(queryImportRequestLogInsert);
			// mark processed record by non-zero UpdateNum value
			dbCmdExe.ExecuteNonQuery(setPCRequestSyncUpdateNumByIDQuery);

			if(needCloseTransaction)
				dataBase.EndTransaction(true);
		}
		catch(Exception){
			if(needCloseTransaction)
				dataBase.EndTransaction(false);
			throw;
		}
	}//SaveTransLog()

	/// <summary>
	/// SAreaID, SystemID and RequestID together identify a request, and all three are copied into
	/// each query that targets it.
	/// </summary>
	private static void FillSelectPCRequestItemsSyncQuery(PrepQuery query, 
		DataRow rowRequest){
		query.Parameters[SyncConst.RequestItemsSync.SAreaID]
			.ParamValue = rowRequest[SyncConst.RequestSync.SAreaID];
		query.Parameters[SyncConst.RequestItemsSync.SystemID]
			.ParamValue = rowRequest[SyncConst.RequestSync.SystemID];
		query.Parameters[SyncConst.RequestItemsSync.RequestID]
			.ParamValue = rowRequest[SyncConst.RequestSync.RequestID];
	}//FillSelectPCRequestItemsSyncQuery()

	private static void FillDeletePCRequestSyncQuery(PrepQuery query, 
		DataRow rowRequest){
		query.Parameters[SyncConst.RequestSync.SAreaID]
			.ParamValue = rowRequest[SyncConst.RequestSync.SAreaID];
		query.Parameters[SyncConst.RequestSync.SystemID]
			.ParamValue = rowRequest[SyncConst.RequestSync.SystemID];
		query.Parameters[SyncConst.RequestSync.RequestID]
			.ParamValue = rowRequest[SyncConst.RequestSync.RequestID];
	}//FillDeletePCRequestSyncQuery()

	/// <summary>
	/// Callers in this class pass -1 for an item count mismatch and -2 for a processing error.
	/// </summary>
	private static void FillSetPCRequestSyncUpdateNumByIDQuery(PrepQuery query, 
		DataRow rowRequest, int requstErrorCode){
		query.Parameters[SyncConst.RequestSync.SAreaID]
			.ParamValue = rowRequest[SyncConst.RequestSync.SAreaID];
		query.Parameters[SyncConst.RequestSync.SystemID]
			.ParamValue = rowRequest[SyncConst.RequestSync.SystemID];
		query.Parameters[SyncConst.RequestSync.RequestID]
			.ParamValue = rowRequest[SyncConst.RequestSync.RequestID];

		query.Parameters[SyncConst.UpdateNumField].ParamValue = requstErrorCode;
	}//FillSetPCRequestSyncUpdateNumByIDQuery()

	#region Parse Helper Methods
	/// <summary>
	/// A result of Guid.Empty from BuildGuid is treated as an invalid id. The message always names
	/// AuAccounDid, whichever handler is calling.
	/// </summary>
	private static Guid ParseAccountID(string accountID){
		Guid gelCardID = AccountServiceHelper.BuildGuid(accountID);
		if(gelCardID == Guid.Empty) {
			string msg = string.Format (CultureStrings.InvalidRequestVal, 
				accountID, AccountRequestKey.AuAccounDid);
			throw new ProcessingException(msg);
		}
		return gelCardID;			
	}//ParseAccountID()

	private static int ParseInt(string valueFrom, 
		AccountRequestKey key){
		int result = 0;
		// Uses the current culture. An empty value, which GetAccountRequestValue returns for null,
		// fails here and throws.
		if(!(int.TryParse(valueFrom, out result))){
			string msg = string.Format (CultureStrings.InvalidRequestVal,
				valueFrom, key);
			throw new ProcessingException(msg);
		}
		return result;
	}//ParseInt()

	private static decimal ParseDecimal(string valueFrom, 
		AccountRequestKey key){
		decimal result = 0;
		// Decimal.TryParse uses the current culture, so whether "1.5" or "1,5" parses depends on
		// the server's regional settings.
		if(!(Decimal.TryParse(valueFrom, out result))) {
			string msg = string.Format (CultureStrings.InvalidRequestVal,
				valueFrom, key);
			throw new ProcessingException(msg);
		}
		return result;	
	}//ParseDecimal()

	/// <summary>
	/// Booleans arrive as integer text: "0" is false, "2" is true, and "true" throws because it is
	/// not an integer.
	/// </summary>
	private static bool ParseBool(string valueFrom, AccountRequestKey key){
		int t = ParseInt(valueFrom, key);
		return t != 0;
	}//ParseBool()
	#endregion

	#region Get Helper Methods
	/// <summary>
	/// Linear scan comparing each row's RequestKey column, converted to int, with the enum value.
	/// </summary>
	private static bool HasAccountRequestValue(DataTable requestItemsDir, 
		AccountRequestKey key){
		foreach(DataRow r in requestItemsDir.Rows){
			int k = Convert.ToInt32(r[SyncConst.RequestItemsSync.RequestKey]);
			if(k == (int) key){
				return true;
			}
		}
		return false;
	}//HasAccountRequestValue()

	/// <summary>
	/// Returns the first matching row when a key occurs more than once, and "" when the value is
	/// null or DBNull. A key with no row throws ProcessingException, so the request is logged as
	/// failed.
	/// </summary>
	private static string GetAccountRequestValue(DataTable requestItemsDir, 
		AccountRequestKey key){
		foreach(DataRow r in requestItemsDir.Rows){
			int k = Convert.ToInt32(r[SyncConst.RequestItemsSync.RequestKey]);
			if(k == (int) key){
				object val = r[SyncConst.RequestItemsSync.RequestVal];
				if(val == null || val is DBNull)
					return "";
				return (string) val;
			}//if(k == (int) key)
		}//foreach DataRow r in requestItemsDir.Rows

		string errMsg = string.Format (CultureStrings.RequestKeyNotFound, key);
		throw new ProcessingException(errMsg);
	}//GetAccountRequestValue()
	#endregion

	#endregion

}//RequestProcessor class
}
