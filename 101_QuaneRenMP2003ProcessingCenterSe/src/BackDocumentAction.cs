/*
 * Imports one back-transfer row as an account document. ProcessAccountAction holds a lock on the
 * database object while it works. It skips rows whose document already exists and checks the
 * client. It then picks the single open global account that matches account type, currency and
 * client, opening one when the row allows it. Next it builds an add or subtract document and runs
 * it through a nested account action inside a TransactionContext. Results go to the import log
 * through SaveTransLog, and rows whose source is Generated also go to the system log; the parsing
 * helpers turn conversion failures into ProcessingException so the one catch block records them.
 */
using System;
using System.Data;

using QuaneRen.MP2003.Storage;
using QuaneRen.MP2003.Globals;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.ProcessingCenter;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	[Serializable]
	internal sealed class BackDocumentAction: AccountAction
	{
		/// <summary>
		/// The source row; every value ProcessAccountAction uses comes from it, including the
		/// transfer ID that keys the import log.
		/// </summary>
		private DataRow rowBackTrans;
		
		public BackDocumentAction(DataRow rowBackTrans, bool checkedDocument, bool isRootServer): 
			base(isRootServer)
		{
			this.rowBackTrans = rowBackTrans;
		}

		protected override void ProcessAccountAction(IMPDataBase dataBase)
		{
			// Locking the database object stops another action that locks the same object from
			// interleaving its queries and transaction with this one.
			lock (dataBase)
			{
				IMPDbCommandExecuter dbCE = (IMPDbCommandExecuter)dataBase;

				// Read before the try block, so a failure here leaves no entry in the import log.
				string backTranID = (string)rowBackTrans[SyncConst.BackAccountTrans.BackAccountTransID];
				
				AccountDocSource? docSourceFromback = null;
				
				try
				{
					// Parsed first so the catch block knows whether to report to the system log;
					// if this parse throws, docSourceFromback stays null and only the import log
					// is written.
					docSourceFromback = ToAccountDocSource(rowBackTrans);
							
					Guid docID = AccountServiceHelper.BuildGuid(backTranID);
					// A Guid.Empty result skips the duplicate check, and a fresh Guid is generated
					// for the document further down.
					if (docID != Guid.Empty)
					{		
						long accountDocID1, accountDocID2;
						// The document Guid is looked up as two Int64 key values, so it is split
						// into the two query parameters.
						GuidHelper.ToInt64(docID, out accountDocID1, out accountDocID2);
						
						PrepQuery queryExistsAccountDocAccountByID =
							AccountDocQueryBuilder.GetExistsAccountDocByIDQuery();
						queryExistsAccountDocAccountByID.Parameters[SyncConst.AccountDoc.AccountDocID1].ParamValue =
							accountDocID1;
						queryExistsAccountDocAccountByID.Parameters[SyncConst.AccountDoc.AccountDocID2].ParamValue =
							accountDocID2;
						object id = dbCE.GetScalar(queryExistsAccountDocAccountByID);
						// An existing document ends the action without writing either log, so
						// processing the same row again changes nothing.
						if (id != null && (!(id is DBNull)))
							// Документ уже существует в системе
							return;
					}

					int accountTypeID = Convert.ToInt32(rowBackTrans[SyncConst.BackAccountTrans.AccountTypeID]);
					int currencyID = Convert.ToInt32(rowBackTrans[SyncConst.BackAccountTrans.CurrencyID]);
					int clientID = Convert.ToInt32(rowBackTrans[SyncConst.BackAccountTrans.ClientID]);
					decimal transSum = Convert.ToDecimal(rowBackTrans[SyncConst.BackAccountTrans.TransSum]);
					object sAreaIDObj = rowBackTrans[SyncConst.BackAccountTrans.SAreaID];
					int? sAreaID = null;
					// Null or DBNull leaves sAreaID null; the value is copied onto the document
					// unchanged.
					if (sAreaIDObj != null && !(sAreaIDObj is DBNull))
						sAreaID = Convert.ToInt32(sAreaIDObj);
					object systemIDObj = rowBackTrans[SyncConst.BackAccountTrans.SystemID];
					int? systemID = null;
					if (systemIDObj != null && !(systemIDObj is DBNull))
						systemID = Convert.ToInt32(systemIDObj);
					
					AccountActionType actionType = ToAccountActionType(rowBackTrans);
					// Only the value 1 permits opening a missing account; any other number turns a
					// missing account into an error.
					bool createAccount = Convert.ToInt32(rowBackTrans[SyncConst.BackAccountTrans.AutoCreateAccount]) == 1;
					
					PrepQuery queryClientGrpType = ClientQueryBuilder.GetClientGrpTypeByClientIDQuery();
					queryClientGrpType.Parameters[SyncConst.Clnt.ClntID].ParamValue = clientID;
					object idClientGrpType = dbCE.GetScalar(queryClientGrpType);
					// No scalar result means the client or its group type was not found.
					if (idClientGrpType == null || idClientGrpType is DBNull)
					{
						string errorStr = String.Format(CultureStrings.ClientOrGrpNotFound,  clientID);
						throw new ProcessingException(errorStr, (int)Globals.LogEventCodes.ProcessingServer.ClientIsNotFoundInPhoenix);
					}
					
					ClientGrpType clientGrpType = TypeConverter.ToClientGrpType(Convert.ToInt32(idClientGrpType));
					if(clientGrpType == ClientGrpType.Anonymous)
					{
						string errorStr = String.Format(CultureStrings.ClientIsAnonymousForBackTrans, clientID);
						throw new ProcessingException(errorStr, (int)Globals.LogEventCodes.ProcessingServer.AnonimousClientForBackDocument);
					}

					PrepQuery queryAccountIDs = AccountQueryBuilder.GetFindOpenedAccountByAKQuery();
					queryAccountIDs.Parameters[SyncConst.Account.AccountTypeID].ParamValue = accountTypeID;
					queryAccountIDs.Parameters[SyncConst.Account.CurrencyID].ParamValue = currencyID;
					queryAccountIDs.Parameters[SyncConst.Account.ClntID].ParamValue = clientID;
					DataTable dirAccount = dataBase.GetDir(queryAccountIDs, false);
					
					Guid accountID = Guid.Empty;
					int accountIndex = 0;
					if (dirAccount.Rows.Count > 0)
					{
						// Может существовать несколько открытых локальных счетов по АК, но только один глобальный				
						int globalCount = 0;
						// Only rows with IsLocal 0 set accountID and accountIndex. With rows
						// [local, global, local], globalCount ends at 1 and accountIndex at 1.
						// With only local rows, accountID stays Guid.Empty and the account counts
						// as not found.
						for (int i = 0; i < dirAccount.Rows.Count; i++)
						{
							DataRow row = dirAccount.Rows[i];
							if (Convert.ToInt32(row[SyncConst.Account.IsLocal]) == 0)
							{
								long accountID1 = Convert.ToInt64(row[SyncConst.Account.AccountID1]);
								long accountID2 = Convert.ToInt64(row[SyncConst.Account.AccountID2]);
								accountID = GuidHelper.ToGuid(accountID1, accountID2);
								globalCount++;
								accountIndex = i;
							}
						}
						
						// Two or more global accounts make the choice ambiguous, so the row is
						// rejected before any transaction starts.
						if (globalCount > 1)
						{
							string errorStr = String.Format(CultureStrings.TooManySimilarGlobalAcounts, clientID);
							throw new ProcessingException(errorStr, (int)Globals.LogEventCodes.ProcessingServer.TooManySimilarAccounts);
						}						
					} 

					using (TransactionContext transaction =
					           new TransactionContext(dataBase))
					{
						// accountNotFound keeps its value after an account is opened, so a newly
						// opened account is used through AddDocument or SubDocument with its Guid,
						// not through the row-based variants.
						bool accountNotFound = accountID == Guid.Empty;
						if (accountNotFound)
						{
							if (!createAccount)
							{		
								string msgError = CultureStrings.AccountNotFound;																		
								throw new ProcessingException(msgError, (int)Globals.LogEventCodes.ProcessingServer.AccountNotFoundForBackTrans);	
							}	
							else
							{
								// Создаем счет при обратном переносе
								OpenAccountAction openAction = new OpenAccountAction(accountTypeID, currencyID, clientID, "", false, IsRootServer);
								// Runs on the same database object inside the open
								// TransactionContext, before the document that needs its Result is
								// built.
								openAction.ProcessAccount(dataBase);
								
								accountID = openAction.Result.Value;
							}
						}
						
						Guid docID1 = docID;
						if (docID1 == Guid.Empty)
							docID1 = Guid.NewGuid();

						SimpleActionDocument addDocument = null;
						// Добавление документа
						if (actionType == AccountActionType.Add)
						{
							// A found account passes its row from dirAccount; otherwise only the
							// account Guid is passed.
							if (accountNotFound)
								// Добавление документа без счета 
								addDocument = new AddDocument(docSourceFromback.Value,
									docID1, accountID, transSum);
							else
								// Добавление документа со счета
								addDocument = new AddAccountDocument(docSourceFromback.Value,
									docID1, dirAccount.Rows[accountIndex], transSum);
						}
						// Списание
						else if (actionType == AccountActionType.Sub)
						{
							if (accountNotFound)
								// Списание без счета
								addDocument = new SubDocument(docSourceFromback.Value,
									docID1, accountID, transSum);
							else
								// Списание со счета
								addDocument = new SubAccountDocument(docSourceFromback.Value,
									docID1, dirAccount.Rows[accountIndex], transSum);
						}
						else
						{									
							// Action types other than Add and Sub are rejected, and the throw
							// leaves the TransactionContext without a commit.
							string msgError = String.Format(CultureStrings.BackAccountActionNotSupported, actionType);
							throw new ProcessingException(msgError, (int)Globals.LogEventCodes.ProcessingServer.BackAccountActionNotSupported);
						}
				
						addDocument.SAreaID = sAreaID;
						addDocument.SystemID = systemID;

						// The document is processed by whichever account action
						// AccountServiceHelper creates for it, on the same database.
						AccountAction subAction = AccountServiceHelper.CreateAccountAction(
							addDocument, true, IsRootServer);
						subAction.ProcessAccount(dataBase);
						
						// A success entry goes to the import log only when the transfer ID
						// produced no document Guid.
						if (docID == Guid.Empty)
						{						
							SaveTransLog(dbCE, rowBackTrans, "", Globals.LogEventCodes.ProcessingServer.NoError);
						}

						if (docSourceFromback == AccountDocSource.Generated)
						{
							SaveToSysLog(dataBase, (int)Globals.LogEventCodes.ProcessingServer.BackAccountTransImported, backTranID);
						}	
						// Commit is the last step; any exception before it leaves the using block
						// uncommitted.
						transaction.Commit();
					}
				}
				catch (ProcessingException error)
				{
					// Only ProcessingException is recorded here; other exception types propagate
					// without any log entry.
					Log.Write(error, Log.MessageType.Error);
				
					// Runs after the TransactionContext block has been left, and overwrites any
					// earlier import log entry for the same transfer ID.
					SaveTransLog(dbCE, rowBackTrans, error.Message, error.ErrorCode);

					if (docSourceFromback.HasValue && docSourceFromback.Value == AccountDocSource.Generated)
 					{
						// Transfer ID and error code joined by a semicolon, so ID T1 with code 42
						// gives "T1;42".
						string err = String.Format("{0};{1}", backTranID, error.ErrorCode);
						Log.Write(err, Log.MessageType.Error);
						SaveToSysLog(dataBase, (int)Globals.LogEventCodes.ProcessingServer.BackAccountTransImportingError, err);
					}
					// Rethrown so the caller still sees the failure once it has been logged.
					throw;
				}
			}
				
		}
		
		/// <summary>
		/// Overload that casts the enum code to int for the worker below.
		/// </summary>
		static private void SaveTransLog(IMPDbCommandExecuter dbCE, DataRow rowBackTrans, string msg,
			LogEventCodes.ProcessingServer errorCode)
		{
			SaveTransLog(dbCE, rowBackTrans, msg, (int) errorCode);
		}

		/// <summary>
		/// Insert-or-update keyed on the transfer ID. An existing entry is updated, otherwise one
		/// is created; either way it gets the message, the error code and the current local time.
		/// </summary>
		private static void SaveTransLog(IMPDbCommandExecuter dbCE, DataRow rowBackTrans, string msg,
			int errorCode)
		{
			PrepQuery queryIsTransLogExists = DocSyncQueryBuilder.IsImportTransExistsQuery();
			queryIsTransLogExists.Parameters[SyncConst.ImportTransLog.TransLogID].ParamValue =
				rowBackTrans[SyncConst.BackAccountTrans.BackAccountTransID];
			object idTransLog = dbCE.GetScalar(queryIsTransLogExists);
			if (idTransLog == null || idTransLog is DBNull)
			{
				PrepQuery queryCreateTransLog = DocSyncQueryBuilder.CreateImportTransLogQuery();
				queryCreateTransLog.Parameters[SyncConst.ImportTransLog.TransLogID].ParamValue =
					rowBackTrans[SyncConst.BackAccountTrans.BackAccountTransID];
				queryCreateTransLog.Parameters[SyncConst.ImportTransLog.Message].ParamValue = msg;
				queryCreateTransLog.Parameters[SyncConst.ImportTransLog.ErrorCode].ParamValue = errorCode;
				queryCreateTransLog.Parameters[SyncConst.ImportTransLog.TimeParsed].ParamValue =
					DateTimeHelper.ToLogDate(DateTime.Now);
				dbCE.ExecuteNonQuery(queryCreateTransLog);
			}
			else
			{
				PrepQuery queryUpdateTransLog = DocSyncQueryBuilder.UpdateImportTransLogQuery();
				queryUpdateTransLog.Parameters[SyncConst.ImportTransLog.TransLogID].ParamValue =
					rowBackTrans[SyncConst.BackAccountTrans.BackAccountTransID];
				queryUpdateTransLog.Parameters[SyncConst.ImportTransLog.Message].ParamValue = msg;
				queryUpdateTransLog.Parameters[SyncConst.ImportTransLog.ErrorCode].ParamValue = errorCode;
				queryUpdateTransLog.Parameters[SyncConst.ImportTransLog.TimeParsed].ParamValue =
					DateTimeHelper.ToLogDate(DateTime.Now);
				dbCE.ExecuteNonQuery(queryUpdateTransLog);
			}
		}

		/// <summary>
		/// Logs under the system, area and cashier IDs held in MPLogInfoHolder.LogParam, not those
		/// from the row.
		/// </summary>
		private static void SaveToSysLog(IMPDataBase dataBase, int code, string msg)
		{
			dataBase.SaveToSysLog(MPLogInfoHolder.LogParam.SystemID, MPLogInfoHolder.LogParam.SAreaID, MPLogInfoHolder.LogParam.CashierID,
				code, msg);
		}
	
		/// <summary>
		/// Any exception from the conversion, such as Convert.ToInt32 failing on DBNull, becomes a
		/// ProcessingException with ErrorParsingBackDocument and the original error as the inner
		/// exception.
		/// </summary>
		private static AccountActionType ToAccountActionType(DataRow rowBackTrans)
		{
			try
			{
				AccountActionType actionType = TypeConverter.ToAccountActionType(
					Convert.ToInt32(rowBackTrans[SyncConst.BackAccountTrans.TransType]));
				return actionType;
			}
			catch (Exception error)
			{
				throw new ProcessingException(error.Message,
					(int)Globals.LogEventCodes.ProcessingServer.ErrorParsingBackDocument, error);
			}
		}
		
		/// <summary>
		/// Same wrapping as ToAccountActionType, applied to the document source column.
		/// </summary>
		private static AccountDocSource ToAccountDocSource(DataRow rowBackTrans)
		{
			try
			{
				AccountDocSource docSource = TypeConverter.ToAccountDocSource(
					Convert.ToInt32(rowBackTrans[SyncConst.BackAccountTrans.AccountDocSource]));
				return docSource;
			}
			catch (Exception error)
			{
				throw new ProcessingException(error.Message,
					(int)Globals.LogEventCodes.ProcessingServer.ErrorParsingBackDocument, error);
			}
		}
	}
}
