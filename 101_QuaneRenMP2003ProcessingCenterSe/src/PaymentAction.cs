/*
 * Validates a PIN-protected payment document and posts it against a client's accounts.
 * ProcessAccountAction holds a lock on the database object while it loads the currency, card,
 * client, client group, payment scheme, sales area, firm and optional loyalty club rows. It throws
 * a ProcessingException with a specific error code on the first row that is missing or invalid,
 * and checks the PIN when the settings require it. Inside a transaction it then calls
 * ProcessAccounts, which charges accounts in payment-scheme order until the document sum is
 * covered. It writes one header row plus one row per charge and commits. The Build*Query helpers
 * fill prepared queries from the document and the passed values.
 */
using System;
using System.Collections.Generic;
using System.Data;

using QuaneRen.Globals;

using QuaneRen.MP2003.Enums;
using QuaneRen.MP2003.ProcessingCenter;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.MP2003.ProcessingCenter.Service;



using SyncConst = QuaneRen.MP2003.Globals.SyncConst;


namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	/// <summary>
	/// Документы поступления на счет, содержащие PIN-код
	/// </summary>
	[Serializable]
	internal sealed class PaymentAction : DocumentAction
	{
		#region Data

		/// <summary>
		/// The payment being posted; it is set once in the constructor and never null, because a
		/// null argument throws ArgumentNullException.
		/// </summary>
		private PaymentDocument document;

		#endregion

		#region Initialization

		/// <summary>
		/// Конструктор класса
		/// </summary>
		/// <param name="document">Документ</param>
		/// <param name="checkedDocument">Чи пройшов фінансовий документ перевірку</param>
		/// <param name="isRootServer">Чи є це кореневимим сервером</param>
		public PaymentAction(PaymentDocument document, bool checkedDocument, bool isRootServer)
			: base(checkedDocument, isRootServer)
		{
			//check null references
			if (document == null)
			{
				throw new ArgumentNullException();
			}

			//set data
			this.document = document;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Every check runs before anything is written. A failed check throws with its error code
		/// and leaves the database untouched.
		/// </summary>
		protected override void ProcessAccountAction(IMPDataBase dataBase)
		{
			document.Check();
			int clientID = 0;
			IMPDbCommandExecuter executer = (IMPDbCommandExecuter)dataBase;
			// Account reads and writes for all documents sharing this database object are
			// serialized by this lock, so two payments cannot charge the same account in between
			// each other's read and update.
			lock (dataBase)
			{
				string dcardID = null;
				// The document's own currency rate is the divisor in every conversion in
				// ProcessAccounts, so it must exist and be positive.
				DataTable currDir = dataBase.GetDir(BuildCurrencyQuery(), false);
				if(currDir.Rows.Count == 0) // CurrencyNotFound
				{
					throw new ProcessingException(string.Format(CultureStrings.CurrencyNotFound, 
						document.CurrencyID), ErrorCodes.Code147016);
				}
				decimal docCurrencyRate = Convert.ToDecimal(currDir.Rows[0][SyncConst.Currency.CurrencyRate]);
				if (docCurrencyRate <= 0)
				{
					throw new ProcessingException(CultureStrings.InvalidCurrencyRate, ErrorCodes.Code147039);
				}
				DataTable dcardDir = dataBase.GetDir(BuildDCardQuery(), false);
				if(dcardDir.Rows.Count == 0) // DCardNotFound
				{
					throw new ProcessingException(string.Format(CultureStrings.DCardNotFound, document.DCardCode), ErrorCodes.Code147020);
				}
				// The card must be flagged as a payment card and must not be locked. Only the
				// first returned row is used.
				if (Convert.ToInt32(dcardDir.Rows[0][SyncConst.DCard.IsPayment]) == 0)
				{
					throw new ProcessingException(string.Format(CultureStrings.DCardIsNotPayment, document.DCardCode), ErrorCodes.Code147021);
				}
				if (Convert.ToInt32(dcardDir.Rows[0][SyncConst.DCard.Locked]) != 0)
				{
					throw new ProcessingException(string.Format(CultureStrings.DCardIsLocked, document.DCardCode), ErrorCodes.Code147022);
				}
				// Get DCard.ClntID
				clientID = Convert.ToInt32(dcardDir.Rows[0][SyncConst.DCard.ClntID]);
				// The card's ID goes into the document header; its ClntID selects the client whose
				// accounts are charged.
				dcardID = Convert.ToString(dcardDir.Rows[0][SyncConst.DCard.DCardID]);

				//get client grp info
				DataTable clientInfoDir = dataBase.GetDir(BuildClientInfoQuery(clientID), false);
				if(clientInfoDir.Rows.Count == 0) // ClientNotFound
				{
					throw new ProcessingException(string.Format(CultureStrings.ClientNotFound, clientID), ErrorCodes.Code147011);
				}
				int clientGrpID = Convert.ToInt32(clientInfoDir.Rows[0][SyncConst.Clnt.ClntGrpID]);
				// The group type is read as a scalar, and null or DBNull is treated as an unknown
				// group.
				object clientGrpTypeIDObj = executer.GetScalar(BuildClientGrpTypeIDQuery(clientGrpID));
				if(clientGrpTypeIDObj == null || (clientGrpTypeIDObj is DBNull))
				{
					throw new ProcessingException(string.Format(CultureStrings.ClientGrpNotFound, clientGrpID), ErrorCodes.Code147018);
				}
				if (Convert.ToInt32(clientInfoDir.Rows[0][SyncConst.Clnt.IsLocked]) != 0)
				{
					throw new ProcessingException(string.Format(CultureStrings.ClientIsLocked, clientID), ErrorCodes.Code147047);
				}
				TypeConverter.ToClientGrpType(Convert.ToInt32(clientGrpTypeIDObj));
				// An empty payment scheme is rejected here, because ProcessAccounts needs at least
				// one item to charge.
				DataTable paymentSchemeDir = dataBase.GetDir(BuildJointPaymentSchemeItemsQuery(), false);
				if(paymentSchemeDir.Rows.Count == 0) // PaymentSchemeIsEmpty
				{
					throw new ProcessingException(string.Format(CultureStrings.PaymentSchemeIsEmpty, document.PaymentSchemeID), ErrorCodes.Code147023);
				}
				DataTable sAreaDir = dataBase.GetDir(BuildSAreaQuery(), false);
				if(sAreaDir.Rows.Count == 0) // SAreaNotFound
				{
					throw new ProcessingException(string.Format(CultureStrings.SAreaNotFound, document.SAreaID), ErrorCodes.Code147024);
				}
				int firmID = Convert.ToInt32(sAreaDir.Rows[0][SyncConst.SArea.FirmID]);
				DataTable firmDir = dataBase.GetDir(BuildFirmQuery(firmID), false);
				if(firmDir.Rows.Count == 0) // FirmNotFound
				{
					throw new ProcessingException(string.Format(CultureStrings.FirmNotFound, firmID), ErrorCodes.Code147025);
				}
				DataTable loyaltyClubDir = null;
				bool isLoyaltyClubExist = false;
				// The loyalty club is optional: a DBNull club ID on the firm, or no row for that
				// ID, leaves isLoyaltyClubExist false and loyaltyClubDir unused.
				if (!(firmDir.Rows[0][SyncConst.Firm.LoyaltyClubID] is DBNull))
				{
					int loyaltyClubID = Convert.ToInt32(firmDir.Rows[0][SyncConst.Firm.LoyaltyClubID]);
					loyaltyClubDir = dataBase.GetDir(BuildLoyaltyClubQuery(loyaltyClubID), false);
					if (loyaltyClubDir.Rows.Count != 0)
						isLoyaltyClubExist = true;
				}
				// AskPINCode falls back from sales area to firm to loyalty club, and becomes 0 if
				// none of them sets it. For example, a sales area with DBNull and a firm with 1
				// gives 1.
				bool isNeedPinCode = false;
				object askPinCode = sAreaDir.Rows[0][SyncConst.SArea.AskPINCode];
				if (askPinCode == null || askPinCode is DBNull)
				{
					askPinCode = firmDir.Rows[0][SyncConst.Firm.AskPINCode];
					if (askPinCode == null || askPinCode is DBNull)
					{
						if (isLoyaltyClubExist)
							askPinCode = loyaltyClubDir.Rows[0][SyncConst.LoyaltyClub.AskPINCode];
						else	
							askPinCode = 0;
					}
				}	
				object pinCode = dcardDir.Rows[0][SyncConst.DCard.PINCode];
				// The PIN is checked only when asking is enabled and the card actually stores a
				// PIN. A card with DBNull PIN passes without a check even when asking is on.
				isNeedPinCode = Convert.ToInt32(askPinCode) != 0 && pinCode != null && !(pinCode is DBNull);
				if(isNeedPinCode)
				{
					string pinStr = Convert.ToString(pinCode);
					AccountHelper.CheckPINCode(document.PinCode, pinStr);
				}
				if (isLoyaltyClubExist)
				{
					int loyaltyTypeID = Convert.ToInt32(loyaltyClubDir.Rows[0][SyncConst.LoyaltyClub.AccumAccountTypeID]);
				}
				// The access context is created for this client and disposed in the finally block
				// below, whether posting succeeds, throws or returns early.
				ClientAccountsAccessContext accessContext = new ClientAccountsAccessContext(clientID);
				try
				{
					// For documents not already marked as checked, an existing document with the
					// same DocID counts as already posted. The method returns without charging
					// anything, so a resent document is not applied twice.
					if (!CheckedDocument)
					{
						object obj = executer.GetScalar(BuildIsDocExistsQuery(document.DocID));
						if (obj != null && !(obj is DBNull))
						{
							return;
						}
					}

					// Разбираем счета и одновременно, если RootSrver, отдаем их в заказанном порядке.
					TransactionContext transContext = new TransactionContext(dataBase);
					// Account updates from ProcessAccounts, the header row and the transaction
					// rows all run within this transaction context. If anything throws before
					// Commit, the context is disposed without being committed.
					try
					{
						List<AccountTrans> transes = ProcessAccounts(dataBase, paymentSchemeDir, clientID, docCurrencyRate);
						// An empty list means no scheme item produced a charge, which is reported
						// as insufficient funds.
						if(transes.Count == 0) // денег нет совершенно, тогда ошибку!
						{
							throw new ProcessingException(string.Format(CultureStrings.AccountSubNotEnoughMoney, clientID), ErrorCodes.Code147005);
						}
						// Создаём заголовок и строки Accountdocs
						executer.ExecuteNonQuery(BuildCreateAccountDocQuery(dcardID, docCurrencyRate, transes.Count));
						// Transaction rows are written after the header, in ItemOrder sequence.
						foreach(AccountTrans trans in transes)
						{
							PrepQuery createAccountTransQuery = BuildCreateAccountTransQuery(trans);
							executer.ExecuteNonQuery(createAccountTransQuery);
						}
						transContext.Commit();
					}
					finally
					{
						if(transContext != null) ((IDisposable)transContext).Dispose();
					}
				}
				finally
				{
					if(accessContext != null) ((IDisposable)accessContext).Dispose();
				}
			}
		}

		/// <summary>
		/// Доводка счетов до "ровного состояния" с одновременным сохранением в БД инфы о транзакциях.
		/// (На конечной стадии считаем, что все счета корректны - они все найдены и заблокированы).
		/// </summary>
		private List<AccountTrans> ProcessAccounts(IMPDataBase dataBase, 
			DataTable paymentSchemeDir, int clientID, decimal docCurrencyRate)
		{
			// The sync update number is reserved at most once per document, and only on the root
			// server when a global account is touched.
			bool isReserveUpdateNumPerformed = false;
			long updateNum = 0;
			// docRemainder is the part of DocSum, in document currency, that is still uncovered.
			// Each charged item reduces it, and the loop stops once it reaches 0.
			decimal docRemainder = document.DocSum;

			IMPDbCommandExecuter executer = (IMPDbCommandExecuter)dataBase;

			#region Processing - Обработка счетов
			List<AccountTrans> finalTrans = new List<AccountTrans>();
			// Scheme items are taken in the order returned by the joint scheme query, and earlier
			// items are charged first.
			for (int i = 0; i < paymentSchemeDir.Rows.Count; i++)
			{
				long thisUpdateNum = 0;
				// The last item must cover whatever remains. Earlier items may cover part of it or
				// be skipped.
				bool isLastItem = (i == paymentSchemeDir.Rows.Count - 1);
				int currencyID = Convert.ToInt32(paymentSchemeDir.Rows[i][SyncConst.Currency.CurrencyID]);
				decimal currencyRate = Convert.ToDecimal(paymentSchemeDir.Rows[i][SyncConst.Currency.CurrencyRate]);
				if (currencyRate <= 0)
				{
					throw new ProcessingException(CultureStrings.InvalidCurrencyRate, ErrorCodes.Code147039);
				}
				int accountTypeID = Convert.ToInt32(paymentSchemeDir.Rows[i][SyncConst.AccountType.AccountTypeID]);
				AccountTargetType toType = TypeConverter.ToAccountType(Convert.ToInt32(paymentSchemeDir.Rows[i][SyncConst.AccountType.AccountTypeValue]));

				// Ищем открытые и активные счета для данного клиента и позиции в ПС
				PrepQuery findOpenedActiveAccountQuery = BuildFindOpenedActiveAccountQuery(accountTypeID, currencyID, clientID);
				DataTable accountsByAKDir = dataBase.GetDir(findOpenedActiveAccountQuery, false);
				// If an item has no open active account it is skipped, unless it is the last item
				// and money is still owed, which throws insufficient funds.
				if(accountsByAKDir.Rows.Count == 0)
				{
					if (isLastItem && docRemainder > 0)
					{
						throw new ProcessingException(string.Format(CultureStrings.AccountSubNotEnoughMoney, clientID), ErrorCodes.Code147005); // если счета нет, выходим.
					}
					else //счет в валюте 456 (for instance) отсутствует - переходим на след. позицию в ПС
					{
						continue;
					}
				}

				// A client may hold at most one global and one local account per type and
				// currency. Either count above 1 throws.
				int localAccounts = 0;
				int globalAccounts = 0;
				foreach (DataRow item in accountsByAKDir.Rows)
				{
					if (Convert.ToInt32(item[SyncConst.Account.IsLocal]) == 0)
					{
						globalAccounts++;
					}
					else
					{
						localAccounts++;
					}
				}
				// Insist on the rule: "only global and locals in couples can exist"
				if (globalAccounts > 1)
				{
					throw new ProcessingException(string.Format(CultureStrings.TooManySimilarGlobalAcounts, clientID), ErrorCodes.Code147026);
				}
				if (localAccounts > 1)
				{
					throw new ProcessingException(string.Format(CultureStrings.TooManySimilarLocalAcounts, clientID), ErrorCodes.Code147027);
				}
				// Взять локальный, если есть, если нет - то глобал.
				DataRow accountDomain;
				// Two rows can only be one global plus one local, so the local row is taken. A
				// single row is used as is.
				if (accountsByAKDir.Rows.Count == 2)
				{
					if (Convert.ToInt32(accountsByAKDir.Rows[0][SyncConst.Account.IsLocal]) == 0)
					{
						accountDomain = accountsByAKDir.Rows[1];
					}
					else
					{
						accountDomain = accountsByAKDir.Rows[0];
					}
				}
				else
				{
					accountDomain = accountsByAKDir.Rows[0];
				}

				bool isDomainLocal = Convert.ToInt32(accountDomain[SyncConst.Account.IsLocal]) != 0;

				
				// On the first global account, the root server reserves the table's update number
				// and reads it. Every later global account in this document reuses the same value.
				if (IsRootServer && !isDomainLocal && !isReserveUpdateNumPerformed)
				{
					//lock sync updatenum field in database
					executer.ExecuteNonQuery(BuildReserveUpdateNumQuery(SyncConst.Account.TableName));
					object updateNumObj = executer.GetScalar(BuildSelectUpdateNumQuery(SyncConst.Account.TableName));
					updateNum = Convert.ToInt64(updateNumObj);
					isReserveUpdateNumPerformed = true;
				}

				// For Root all is strictly defined - only the globals AND the locks synch flag,
				// so, if this is local then finish the attempts with locking...
				if (IsRootServer && !isDomainLocal)
				{
					// Local accounts, and all accounts on non-root servers, keep thisUpdateNum at
					// 0.
					thisUpdateNum = updateNum;
				}

				decimal accountSum = Convert.ToDecimal(accountDomain[SyncConst.Account.AccountSum]);
				// For Client-type items the available amount is the credit headroom, MaxCredit
				// minus AccountSum, rather than the balance.
				if(toType == AccountTargetType.Client) // заряд
				{
					decimal maxCredit = Convert.ToDecimal(accountDomain[SyncConst.Account.MaxCredit]);
					accountSum = maxCredit - Convert.ToDecimal(accountDomain[SyncConst.Account.AccountSum]);
				}
				// The available amount is converted to document currency and floored. Example: 500
				// at rate 2 with document rate 1 gives 1000.
				decimal internalSum = accountSum * currencyRate / docCurrencyRate;
				internalSum = Math.Floor(internalSum);
				decimal docSum = 0;
				decimal transSum = 0;
				// Example: DocSum 1200, and the first item holds 1000 in document units, so docSum
				// becomes 1000, the remainder becomes 200, and transSum is 1000*1/2 = 500 in
				// account currency.
				if (isLastItem)
				{
					if (internalSum < docRemainder)
					{
						throw new ProcessingException(string.Format(CultureStrings.AccountSubNotEnoughMoney, clientID), ErrorCodes.Code147005);
					}
					else
					{
						docSum = docRemainder;
						transSum = docSum * docCurrencyRate / currencyRate;
						transSum = Math.Floor(transSum);
						docRemainder = 0;
					}
				}
				else
				{
					// A non-last item with nothing available is skipped without a charge row.
					if (internalSum <= 0)
					{
						continue;
					}
					else if (internalSum < docRemainder) // Не хватает, но хоть что-то
					{
						docRemainder = docRemainder - internalSum;
						docSum = internalSum;
						transSum = docSum * docCurrencyRate / currencyRate;
						transSum = Math.Floor(transSum);
					}
					else // Хватает 
					{
						docSum = docRemainder;
						transSum = docSum * docCurrencyRate / currencyRate;
						transSum = Math.Floor(transSum);
						docRemainder = 0;
					}
				}
				// A charge always moves at least one unit. For example, docSum 1 at document rate
				// 1 and account rate 2 gives 0.5, which floors to 0 and is raised to 1.
				if (transSum == 0)
				{
					transSum = 1;
				}
				long tAccID1 = Convert.ToInt64(accountDomain[SyncConst.Account.AccountID1]);
				long tAccID2 = Convert.ToInt64(accountDomain[SyncConst.Account.AccountID2]);

				// Сохраняем заказ для Account2...
				AccountTrans trans = new AccountTrans();
				// The DocID is turned into the same AccountDocID1/AccountDocID2 pair that the
				// header query uses, which links each row to its header.
				GuidHelper.ToInt64(document.DocID, out trans.AccountDocID1, out trans.AccountDocID2);
				trans.AccountID1 = tAccID1;
				trans.AccountID2 = tAccID2;
				trans.ActionType = AccountActionType.Debet;
				trans.DocTransSum = docSum;
				// ItemOrder counts only charged items, so it runs 0, 1, 2 without gaps even when
				// scheme items were skipped.
				trans.ItemOrder = finalTrans.Count;
				trans.TransSum = transSum;
				trans.CurrencyRate = currencyRate;
				// The stored transaction row always gets UpdateNum 0. The reserved number goes
				// only to the account update.
				trans.UpdateNum = 0;
				finalTrans.Add(trans);

				//Update account -> scale
				PrepQuery decreaseAccountQuery;
				// Client-type items pass the amount negated, so the same decrease query moves
				// their balance in the opposite direction.
				if (toType == AccountTargetType.Client) // заряд
				{
					decreaseAccountQuery = BuildDecreaseAccountSumQuery(tAccID1, tAccID2, -transSum, thisUpdateNum, isDomainLocal);
				}
				else // списание
				{
					decreaseAccountQuery = BuildDecreaseAccountSumQuery(tAccID1, tAccID2, transSum, thisUpdateNum, isDomainLocal);
				}
				executer.ExecuteNonQuery(decreaseAccountQuery);
				// Once the document sum is covered, the remaining scheme items are not examined.
				if (docRemainder <= 0)
				{
					break; // out of the for
				}
			}
			#endregion

			// Each returned entry has already had its account updated in the current transaction.
			return finalTrans;
		}

		private PrepQuery BuildCurrencyQuery()
		{
			PrepQuery query = AccountQueryBuilder.GetCurrencyDataQuery();
			query.Parameters[SyncConst.Currency.CurrencyID].ParamValue = document.CurrencyID;
			return query;
		}

		private PrepQuery BuildDCardQuery()
		{
			PrepQuery query = ClientQueryBuilder.GetDCardByCodeQuery();
			query.Parameters[SyncConst.DCard.DCardCode].ParamValue = document.DCardCode;
			return query;
		}

		private PrepQuery BuildClientInfoQuery(int clientID)
		{
			PrepQuery query = ClientQueryBuilder.GetClientGrpIDAndIsLockedByClinetIDQuery();
			query.Parameters[SyncConst.Clnt.ClntID].ParamValue = clientID;
			return query;
		}

		private PrepQuery BuildClientGrpTypeIDQuery(int clientGrpID)
		{
			PrepQuery query = ClientQueryBuilder.GetClientGrpTypeByGrpIDQuery();
			query.Parameters[SyncConst.ClntGrp.ClntGrpID].ParamValue = clientGrpID;
			return query;
		}

		private PrepQuery BuildJointPaymentSchemeItemsQuery()
		{
			PrepQuery query = AccountQueryBuilder.GetJointPaymentSchemeItemsQuery();
			query.Parameters[SyncConst.PaymentScheme.PaymentSchemeID].ParamValue = document.PaymentSchemeID;
			return query;
		}

		private PrepQuery BuildSAreaQuery()
		{
			PrepQuery query = SystemQueryBuilder.GetSAreaQuery();
			query.Parameters[SyncConst.SArea.SAreaID].ParamValue = document.SAreaID;
			return query;
		}

		private PrepQuery BuildFirmQuery(int firmID)
		{
			PrepQuery query = SystemQueryBuilder.GetFirmQuery();
			query.Parameters[SyncConst.Firm.FirmID].ParamValue = firmID;
			return query;
		}

		private PrepQuery BuildLoyaltyClubQuery(int loyaltyClubID)
		{
			PrepQuery query = SystemQueryBuilder.GetLoyaltyQuery();
			query.Parameters[SyncConst.LoyaltyClub.LoyaltyClubID].ParamValue = loyaltyClubID;
			return query;
		}

		/// <summary>
		/// The header records the document currency, rate, card, sales area, system and number of
		/// transaction rows. Parent IDs are DBNull and UpdateNum is 0.
		/// </summary>
		private PrepQuery BuildCreateAccountDocQuery(string dcardID, decimal currencyRate, int transItemsCount)
		{
			long logDocID1;
			long logDocID2;
			GuidHelper.ToInt64(document.DocID, out logDocID1, out logDocID2);
			PrepQuery query = AccountDocQueryBuilder.GetCreateAccountDocQuery();
			query.Parameters[SyncConst.AccountDoc.AccountDocID1].ParamValue = logDocID1;
			query.Parameters[SyncConst.AccountDoc.AccountDocID2].ParamValue = logDocID2;
			query.Parameters[SyncConst.AccountDoc.AccountDocSource].ParamValue = (int)document.AccountDocSource;
			// The document time is the local server clock at the moment the header is built, not a
			// time carried by the document.
			query.Parameters[SyncConst.AccountDoc.AccountDocTime].ParamValue = DateTimeHelper.ToLogDate(DateTime.Now);
			query.Parameters[SyncConst.AccountDoc.AccountDocType].ParamValue = (int)document.AccountDocType;
			query.Parameters[SyncConst.AccountDoc.CurrencyID].ParamValue = document.CurrencyID;
			query.Parameters[SyncConst.AccountDoc.CurrencyRate].ParamValue = currencyRate;
			query.Parameters[SyncConst.AccountDoc.DCardID].ParamValue = dcardID;
			query.Parameters[SyncConst.AccountDoc.DocSum].ParamValue = document.DocSum;
			query.Parameters[SyncConst.AccountDoc.ParentDocID1].ParamValue = DBNull.Value;
			query.Parameters[SyncConst.AccountDoc.ParentDocID2].ParamValue = DBNull.Value;
			query.Parameters[SyncConst.AccountDoc.SAreaID].ParamValue = document.SAreaID;
			query.Parameters[SyncConst.AccountDoc.SystemID].ParamValue = document.SystemID;
			query.Parameters[SyncConst.AccountDoc.TransItemsCount].ParamValue = transItemsCount;
			query.Parameters[SyncConst.UpdateNumField].ParamValue = 0;
			return query;
		}

		private PrepQuery BuildCreateAccountTransQuery(AccountTrans accountTrans)
		{
			PrepQuery query = AccountDocQueryBuilder.GetCreateAccountTransQuery();
			query.Parameters[SyncConst.AccountTrans.AccountDocID1].ParamValue = accountTrans.AccountDocID1;
			query.Parameters[SyncConst.AccountTrans.AccountDocID2].ParamValue = accountTrans.AccountDocID2;
			query.Parameters[SyncConst.AccountTrans.AccountID1].ParamValue = accountTrans.AccountID1;
			query.Parameters[SyncConst.AccountTrans.AccountID2].ParamValue = accountTrans.AccountID2;
			query.Parameters[SyncConst.AccountTrans.ActionType].ParamValue = (int)accountTrans.ActionType;
			query.Parameters[SyncConst.AccountTrans.DocTransSum].ParamValue = accountTrans.DocTransSum;
			query.Parameters[SyncConst.AccountTrans.ItemOrder].ParamValue = accountTrans.ItemOrder;
			query.Parameters[SyncConst.AccountTrans.TransSum].ParamValue = accountTrans.TransSum;
			query.Parameters[SyncConst.AccountTrans.CurrencyRate].ParamValue = accountTrans.CurrencyRate;
			query.Parameters[SyncConst.UpdateNumField].ParamValue = accountTrans.UpdateNum;
			return query;
		}

		private PrepQuery BuildFindOpenedActiveAccountQuery(int accountTypeID, int currencyID, int clientID)
		{
			PrepQuery query = AccountQueryBuilder.GetFindOpenedActiveAccountByAKQuery();
			query.Parameters[SyncConst.Account.AccountTypeID].ParamValue = accountTypeID;
			query.Parameters[SyncConst.Account.CurrencyID].ParamValue = currencyID;
			query.Parameters[SyncConst.Account.ClntID].ParamValue = clientID;
			return query;
		}

		/// <summary>
		/// Non-root servers updating a global account use the plain decrease query. The root
		/// server, and any local account, use the variant that also sets the sync status flag.
		/// </summary>
		private PrepQuery BuildDecreaseAccountSumQuery(long accountId1, long accountId2, decimal sum, long updateNum, bool isLocal)
		{
			PrepQuery query;
			if (!IsRootServer && !isLocal)
				query = AccountQueryBuilder.GetDecreaseAccountSumQuery();
			else
				query = AccountQueryBuilder.GetDecreaseAccountSumAndSyncStatusFlagQuery();
			query.Parameters[SyncConst.Account.AccountID1].ParamValue = accountId1;
			query.Parameters[SyncConst.Account.AccountID2].ParamValue = accountId2;
			query.Parameters[SyncConst.Account.AccountSum].ParamValue = sum;
			query.Parameters[SyncConst.UpdateNumField].ParamValue = updateNum;
			return query;
		}

		private PrepQuery BuildIsAccountTypeAliveQuery(int accountTypeID)
		{
			PrepQuery query = AccountQueryBuilder.GetIsAccountTypeAliveQuery();
			query.Parameters[SyncConst.AccountType.AccountTypeID].ParamValue = accountTypeID;
			return query;
		}
		#endregion
	}
}
