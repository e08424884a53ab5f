using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	/// <summary>
	/// Служба счетов процессинга: локально AccountService, удаленно RemoteAccountService,
	/// опубликованная под ServiceConst.RemoteAccountServiceName.
	/// </summary>
	public interface IAccountService
	{
		bool GetIsRootProcessing();
		void ProcessDocument(AccountDocument document, bool isPrimary);
		Guid OpenAccount(int accountTypeID, int currencyID, int clientID, string comment, bool isBlocked);
		Guid OpenCreditAccount(int accountTypeID, int currencyID, int clientID, decimal maxCredit, string comment, bool isBlocked);
		void CloseAccount(Guid accountID, bool checkIsZeroSum);
		void SetMaxCredit(Guid accountID, decimal sum);
		void LockAccount(Guid accountID);
		void UnlockAccount(Guid accountID);
		Account GetAccountData(Guid accountID);
		Account[] LoadAccounts(int clientID, bool onlyUnlocked);
		Account[] LoadAccounts(string dcardCode, int paymentSchemeID, bool onlyUnlocked);
		Guid[] GetAccountDocID(int clientId, int accountType, int currencyId);
		Guid[] GetAccountDocID(int clientId, int accountType, int currencyId, DateTime dateBegin, DateTime dateEnd);
		void GetAccountSum(int clientId, int accountType, int currencyId, out Money debit, out Money credit);
		void GetAccountSum(int clientId, int accountTypeID, int currencyId, DateTime dateFrom, DateTime dateTo, out Money debit, out Money credit);
		void GetAccountSum(int clientId, int accountTypeID, int currencyId, int docType, out Money debit, out Money credit);
		void GetAccountSum(int clientId, int accountTypeID, int currencyId, int docType, DateTime dateFrom, DateTime dateTo, out Money debit, out Money credit);
		int[] FindClient(string accountComment, bool isLocal);
		Currency LoadCurrency(int currencyID);
	}

	/// <summary>
	/// Создание клиента службы счетов процессинга.
	/// </summary>
	public static class AccountFactory
	{
		private const string ClientChannelName = "AccountServiceClient";
		private static readonly object guard = new object();

		/// <summary>
		/// Прокси службы счетов процессинга по адресу "host:port"; timeout - время ожидания ответа, с
		/// (кассы передают 5 по умолчанию). Канал клиента регистрируется один раз на процесс.
		/// </summary>
		public static IAccountService CreateRemoteService(string address, int timeout)
		{
			lock (guard)
			{
				if (ChannelServices.GetChannel(ClientChannelName) == null)
				{
					Hashtable properties = new Hashtable();
					properties["name"] = ClientChannelName;
					if (timeout > 0)
						properties["timeout"] = timeout * 1000;
					ChannelServices.RegisterChannel(new TcpClientChannel(properties, null), false);
				}
			}
			return (IAccountService)Activator.GetObject(typeof(IAccountService),
				String.Format("tcp://{0}/{1}", address, ServiceConst.RemoteAccountServiceName));
		}
	}
}
