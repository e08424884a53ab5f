/*
 * Loads the accounts of the client who owns a given card, keeping only those whose currency and
 * account type appear in a payment scheme. ProcessAccountAction holds a lock on the database
 * object while it reads the card by code and throws ProcessingException if the card is missing, is
 * not a payment card or is locked. It then queries the card owner's opened, or opened and
 * unlocked, accounts and loads the scheme items. Each converted account that matches an item on
 * both fields is kept. Result stays an empty array when the client has no accounts.
 */
using System;
using System.Data;
using System.Collections.Generic;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal sealed class LoadAccountsByPaymentSchemeAction : AccountLoader
	{
		private string dcardCode;
		private int paymentSchemeID;
		private bool onlyUnlocked;
		private Account[] result = new Account[0];

		public LoadAccountsByPaymentSchemeAction(string dcardCode, int paymentSchemeID, bool onlyUnlocked, bool isRootServer)
			: base(isRootServer)
		{
			this.dcardCode = dcardCode;
			this.paymentSchemeID = paymentSchemeID;
			this.onlyUnlocked = onlyUnlocked;
		}

		public Account[] Result
		{
			get { return result; }
		}

		protected override void ProcessAccountAction(IMPDataBase dataBase)
		{
			lock (dataBase)
			{
				// Получаем информацию о карте
				DataTable localDCard = dataBase.GetDir(BuildDCardQuery(), false);
				// Only the first row of the card query is read after this check.
				if (localDCard.Rows.Count == 0)
					throw new ProcessingException(
						string.Format(CultureStrings.DCardNotFound, this.dcardCode),
						(int)LogicExceptionCode.DCardNotFound);
				// Flags are read as integers: an IsPayment of 0 rejects the card, and any nonzero
				// Locked value rejects it.
				if (Convert.ToInt32(localDCard.Rows[0][SyncConst.DCard.IsPayment]) == 0)
					throw new ProcessingException(
						string.Format(CultureStrings.DCardIsNotPayment, this.dcardCode),
						(int)LogicExceptionCode.DCardIsNotPayment);
				if (Convert.ToInt32(localDCard.Rows[0][SyncConst.DCard.Locked]) != 0)
					throw new ProcessingException(
						string.Format(CultureStrings.DCardIsLocked, this.dcardCode),
						(int)LogicExceptionCode.DCardIsLocked);
				// The accounts are looked up for the card's owner, so the client is taken from the
				// card row rather than from the caller.
				int cardClientID = Convert.ToInt32(localDCard.Rows[0][SyncConst.DCard.ClntID]);

				// Получаем список счётов
				DataTable accounts;
				if (onlyUnlocked)
					accounts = dataBase.GetDir(BuildLoadOpenedUnlockedAccountsQuery(cardClientID), false);
				else
					accounts = dataBase.GetDir(BuildLoadOpenedAccountsQuery(cardClientID), false);

				// This return comes before the scheme is read, so an empty scheme raises an error
				// only when the client has accounts.
				if (accounts.Rows.Count == 0)
					return;

				// Получаем список счётов, участвующих в этой схеме
				DataTable paymentSchemeItems = dataBase.GetDir(BuildJointPaymentSchemeItemsQuery(), false);
				// A scheme with no items is an error, not an empty result.
				if (paymentSchemeItems.Rows.Count == 0)
					throw new ProcessingException(
						string.Format(CultureStrings.PaymentSchemeIsEmpty, this.paymentSchemeID),
						(int)LogicExceptionCode.PaymentSchemeIsEmpty);

				// Выдираем счета подходящие под условия схемы платежных расходов
				List<Account> convertedAccounts = new List<Account>();

				foreach (DataRow row in accounts.Rows)
				{
					Account convertedAccount = ConvertAndCheckAccount(dataBase, row);

					if (convertedAccount != null)
					{
						bool isMatch = false;

						// An account is kept if any item matches both its currency ID and its
						// account type ID. For example, an account with currency 2 and type 5
						// matches item (2, 5) but not (2, 6) or (3, 5).
						foreach (DataRow row1 in paymentSchemeItems.Rows)
						{
							int currencyID = Convert.ToInt32(row1[SyncConst.Currency.CurrencyID]);
							int accountTypeID = Convert.ToInt32(row1[SyncConst.AccountType.AccountTypeID]);

							if (
								convertedAccount.CurrencyID == currencyID
								&& convertedAccount.AccountTypeID == accountTypeID
								)
							{
								isMatch = true;
								break;
							}
						}

						if (isMatch)
						{
							convertedAccounts.Add(convertedAccount);
						}
					}
				}

				// Accounts for which ConvertAndCheckAccount returned null never reach the matching
				// step.
				result = convertedAccounts.ToArray();
			}
		}

		#region BuildQuery

		private static PrepQuery BuildClientInfoQuery(int clientID)
		{
			PrepQuery localQuery = ClientQueryBuilder.GetClientGrpIDAndIsLockedByClinetIDQuery();
			localQuery.Parameters[SyncConst.Clnt.ClntID].ParamValue = clientID;
			return localQuery;
		}

		private PrepQuery BuildDCardQuery()
		{
			PrepQuery localQuery = ClientQueryBuilder.GetDCardByCodeQuery();
			localQuery.Parameters[SyncConst.DCard.DCardCode].ParamValue = this.dcardCode;
			return localQuery;
		}

		private static PrepQuery BuildLoadOpenedAccountsQuery(int clientID)
		{
			PrepQuery localQuery = AccountQueryBuilder.BuildOpenedAccountsByClientIDQuery();
			localQuery.Parameters[SyncConst.Account.ClntID].ParamValue = clientID;
			return localQuery;
		}

		private static PrepQuery BuildLoadOpenedUnlockedAccountsQuery(int clientID)
		{
			PrepQuery localQuery = AccountQueryBuilder.BuildOpenedUnlockedAccountsByClientIDQuery();
			localQuery.Parameters[SyncConst.Account.ClntID].ParamValue = clientID;
			return localQuery;
		}

		/// <summary>
		/// The rows returned are read for the CurrencyID and AccountTypeID columns in the matching
		/// loop.
		/// </summary>
		private PrepQuery BuildJointPaymentSchemeItemsQuery()
		{
			PrepQuery localQuery = AccountQueryBuilder.GetJointPaymentSchemeItemsQuery();
			localQuery.Parameters[SyncConst.PaymentScheme.PaymentSchemeID].ParamValue = paymentSchemeID;
			return localQuery;
		}
		#endregion
	}
}
