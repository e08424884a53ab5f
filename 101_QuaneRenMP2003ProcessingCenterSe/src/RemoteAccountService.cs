/*
 * Exposes account operations to remote callers. Because it derives from MarshalByRefObject,
 * callers in another application domain or process get a proxy, and each call runs where the
 * object lives. Every IAccountService method passes its arguments straight to the
 * AccountService.Instance singleton and returns that call's result or out values unchanged. The
 * class holds no fields, so all instances share the singleton's state and any exception it throws
 * reaches the caller as is.
 */
using System;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	/// <summary>
	/// It does not override InitializeLifetimeService, so the standard remoting lifetime lease
	/// applies to each instance.
	/// </summary>
	public sealed class RemoteAccountService : MarshalByRefObject, IAccountService
	{
		#region IAccountService Members

		public bool GetIsRootProcessing()
		{
			return AccountService.Instance.GetIsRootProcessing();
		}

		/// <summary>
		/// The isPrimary flag is forwarded untouched, so the singleton alone decides how primary
		/// and non-primary documents differ.
		/// </summary>
		public void ProcessDocument(AccountDocument document, bool isPrimary)
		{
			AccountService.Instance.ProcessDocument(document, isPrimary);
		}

		public Guid OpenAccount(int accountTypeID, int currencyID, int clientID, string comment, bool isBlocked)
		{
			return AccountService.Instance.OpenAccount(accountTypeID, currencyID, clientID, comment, isBlocked);
		}

		/// <summary>
		/// Takes the same arguments as OpenAccount plus maxCredit, and returns the Guid the service
		/// assigns.
		/// </summary>
		public Guid OpenCreditAccount(int accountTypeID, int currencyID, int clientID, decimal maxCredit, string comment, bool isBlocked)
		{
			return AccountService.Instance.OpenCreditAccount(accountTypeID, currencyID, clientID, maxCredit, comment, isBlocked);
		}

		/// <summary>
		/// The checkIsZeroSum flag is forwarded, and the singleton decides whether a nonzero
		/// balance blocks the close.
		/// </summary>
		public void CloseAccount(Guid accountID, bool checkIsZeroSum)
		{
			AccountService.Instance.CloseAccount(accountID, checkIsZeroSum);
		}

		public void SetMaxCredit(Guid accountID, decimal sum)
		{
			AccountService.Instance.SetMaxCredit(accountID, sum);
		}

		public void LockAccount(Guid accountID)
		{
			AccountService.Instance.LockAccount(accountID);
		}

		public void UnlockAccount(Guid accountID)
		{
			AccountService.Instance.UnlockAccount(accountID);
		}

		public Account GetAccountData(Guid accountID)
		{
			return AccountService.Instance.GetAccountData(accountID);
		}

		public Account[] LoadAccounts(int clientID, bool onlyUnlocked)
		{
			return AccountService.Instance.LoadAccounts(clientID, onlyUnlocked);
		}

		/// <summary>
		/// An overload that looks accounts up by discount-card code and payment scheme instead of
		/// client ID.
		/// </summary>
		public Account[] LoadAccounts(string dcardCode, int paymentSchemeID, bool onlyUnlocked)
		{
			return AccountService.Instance.LoadAccounts(dcardCode, paymentSchemeID, onlyUnlocked);
		}

		public Guid[] GetAccountDocID(int clientId, int accountType, int currencyId)
		{
			return AccountService.Instance.GetAccountDocID(clientId, accountType, currencyId);
		}

		/// <summary>
		/// Works like the overload above but adds a date range, passed through as given.
		/// </summary>
		public Guid[] GetAccountDocID(int clientId, int accountType, int currencyId, DateTime dateBegin, DateTime dateEnd)
		{
			return AccountService.Instance.GetAccountDocID(clientId, accountType, currencyId, dateBegin, dateEnd);
		}

		/// <summary>
		/// Debit and credit are filled by the singleton. Over remoting, out parameters are
		/// marshaled back to the caller along with the return.
		/// </summary>
		public void GetAccountSum(int clientId, int accountType, int currencyId, out Money debit, out Money credit)
		{
			AccountService.Instance.GetAccountSum(clientId, accountType, currencyId, out debit, out credit);
		}

		public void GetAccountSum(int clientId, int accountTypeID, int currencyId, DateTime dateFrom, DateTime dateTo, out Money debit, out Money credit)
		{
			AccountService.Instance.GetAccountSum(clientId, accountTypeID, currencyId, dateFrom, dateTo, out debit, out credit);
		}

		/// <summary>
		/// The docType overloads narrow the totals to one document type. Their date-range form
		/// follows below.
		/// </summary>
		public void GetAccountSum(int clientId, int accountTypeID, int currencyId, int docType, out Money debit, out Money credit)
		{
			AccountService.Instance.GetAccountSum(clientId, accountTypeID, currencyId, docType, out debit, out credit);
		}

		public void GetAccountSum(int clientId, int accountTypeID, int currencyId, int docType, DateTime dateFrom, DateTime dateTo, out Money debit, out Money credit)
		{
			AccountService.Instance.GetAccountSum(clientId, accountTypeID, currencyId, docType, dateFrom, dateTo, out debit, out credit);
		}

		/// <summary>
		/// Returns the int array from the service unchanged. The isLocal flag is forwarded as is.
		/// </summary>
		public int[] FindClient(string accountComment, bool isLocal)
		{
			return AccountService.Instance.FindClient(accountComment, isLocal);
		}

		public Currency LoadCurrency(int currencyID)
		{
			// Returns the Currency object loaded by the singleton for the given ID.
			return AccountService.Instance.LoadCurrency(currencyID);
		}

		#endregion
	}
}
