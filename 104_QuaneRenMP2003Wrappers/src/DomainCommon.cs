/*
 * Adapts one cash desk session to the domain interface the cash desk system calls, holding
 * session, area, system, cashier and workday ids, a print manager, a data holder and a cash
 * profile fixed at construction. Most UI-facing members do nothing or return fixed answers, and
 * messages go out only through MessageEvent. Currency and session lookups read the database
 * through the data holder on every call. Online article transaction parameters pass through a
 * one-shot handshake: an internal Init or SetBreakByError call sets a mode, and the next
 * RunDomainAction with data acts on it and then resets the mode to None. The discount library is
 * found once by scanning the application folder and is then created anew on each access.
 */
namespace QuaneRen.MP2003.Wrappers
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using QuaneRen.Devices.BankTerminals;
	using QuaneRen.MP2003.CashDesk.CashDeskSys;
	using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
	using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
	using QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineServices;
	using QuaneRen.MP2003.CashDesk.Globals;
	using QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices;
	using QuaneRen.MP2003.Globals.CashDesk;

	internal class DomainCommon : QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.IDomainCommon
	{
		private int sessID;
		private int sareaID;
		private int systemID;
		private int cashierID;
		private int workdayID;
		private string cashierName;
		private QuaneRen.Devices.BankTerminals.PaymentParameters paymentParameters;
		private PrintManager printManager;
		private DataHolder dataHolder;
		private CashProfile cashProfile;
		/// <summary>
		/// Starts empty, and every setter except InitOnlineArticleTransactionParameterForSend puts
		/// an empty array back, so the Send branch of RunDomainAction loops over an array rather
		/// than null after them.
		/// </summary>
		private OnlineArticleTransactionParameter[] onlineArticleTransactionParameters = new OnlineArticleTransactionParameter[0];
		private CashDeskOnlineService cashDeskOnlineService;
		/// <summary>
		/// Defaults to None, so RunDomainAction with data throws until one of the internal setters
		/// has run.
		/// </summary>
		private DomainActionParametersMode domainActionParametersMode;

		public DomainCommon(int sessID, int sareaID, int systemID, int cashierID, string cashierName, int workdayID, PrintManager printManager, QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway.DataHolder dataHolder, int cashProfileID, bool loadHall)
		{
			// Checked before anything is stored, because the profile lookup below reads
			// dataHolder.LocalDB.
			if(dataHolder == null)
				throw new NullReferenceException("dataHolder");

			this.sessID = sessID;
			this.sareaID = sareaID;
			this.systemID = systemID;
			this.cashierID = cashierID;
			this.cashierName = cashierName;
			this.workdayID = workdayID;
			this.printManager = printManager;
			this.dataHolder = dataHolder;

			// The profile is built from its id, the area id and the local database, and the online
			// service below is bound to it.
			this.cashProfile = ReceiptProfileFactory.GetProfile(cashProfileID, sareaID, dataHolder.LocalDB, loadHall);
			this.cashDeskOnlineService = new CashDeskOnlineService(cashProfile);
		}

		public DomainCommon(int sessID, int sareaID, int systemID, int cashierID, string cashierName, int workdayID, PrintManager printManager, DataHolder dataHolder, QuaneRen.MP2003.CashDesk.Globals.CashProfile cashProfile, bool loadHall)
		{
			if(dataHolder == null)
				throw new NullReferenceException("dataHolder");

			this.sessID = sessID;
			this.sareaID = sareaID;
			this.systemID = systemID;
			this.cashierID = cashierID;
			this.cashierName = cashierName;
			this.workdayID = workdayID;
			this.printManager = printManager;
			this.dataHolder = dataHolder;

			this.cashProfile = cashProfile;
			this.cashDeskOnlineService = new CashDeskOnlineService(cashProfile);
		}

		public int CurrentCashierId { get { return cashierID; } }

		public string CurrentCashierName { get { return cashierName; } }

		/// <summary>
		/// Returns true for every permission, so no action is refused here.
		/// </summary>
		public bool CheckPermission(CashierPermissions pvg)
		{
			return true;
		}

		public bool CheckPermissionNotRisePermissions(CashierPermissions pvg)
		{
			return true;
		}

		#region Events

        public event MessageEventHandler MessageEvent;

		/// <summary>
		/// Reports true whether or not any handler is subscribed.
		/// </summary>
		public bool ShowDomainMessage(MessageType msgType, string message)
		{
			OnMessage(new MessageEventArgs(msgType, message));

			return true;
		}

        public bool ShowDomainMessage(MessageType msgType, bool useStackMsg, string message)
		{
			return ShowDomainMessage(msgType, message);
		}

		#endregion

		public void RunDomainAction(DomainActions action)
		{
		}

		/// <summary>
		/// Acts on the mode set by the last internal setter and always leaves the mode at None
		/// afterwards, so each setter covers exactly one call.
		/// </summary>
		public object[] RunDomainAction(DomainActions action, object extData)
		{
			// Thrown before the try block, so the finally reset does not run; the mode is already
			// None.
			if (domainActionParametersMode == DomainActionParametersMode.None)
				throw new InvalidOperationException("DomainActionParametersMode=None");

			try
			{
				// BreakByError answers false without reading extData.
				if (domainActionParametersMode == DomainActionParametersMode.BreakByError)
					return new object[] { false };

				if (domainActionParametersMode == DomainActionParametersMode.Receive)
				{
					// In Receive mode the caller's data is stored. Anything that is not a
					// parameter array, null included, is replaced by an empty array and answers
					// null; an array answers false.
					this.onlineArticleTransactionParameters = extData as OnlineArticleTransactionParameter[];
					if (this.onlineArticleTransactionParameters == null)
					{
						this.onlineArticleTransactionParameters = new OnlineArticleTransactionParameter[0];
						return null;
					}

					return new object[] { false };
				}

				OnlineArticleTransactionParameter[] gotParameters = extData as OnlineArticleTransactionParameter[];
				if (gotParameters == null)
					return null;

				// Send mode fills incoming parameters from the stored ones by Id. Example: stored
				// {Id=5, Value="A"}, incoming {Id=5} and {Id=7}; Id 5 gets "A", Id 7 keeps its
				// value, and the call answers true.
				foreach (OnlineArticleTransactionParameter gotParameter in gotParameters)
				{
					foreach (OnlineArticleTransactionParameter prevParameter in this.onlineArticleTransactionParameters)
					{
						if (gotParameter.Id == prevParameter.Id)
						{
							gotParameter.Value = prevParameter.Value;
							break;
						}
					}
				}

				return new object[] { true };
			}
			finally
			{
				// Runs on every path, including null results and exceptions.
				domainActionParametersMode = DomainActionParametersMode.None;
			}
		}

		/// <summary>
		/// Валюты кассы (CURRENCY), как их читает рабочий день домена: по ним принтеру задаются его валюты,
		/// а оплата банковским терминалом ищет в них валюту платежа.
		/// </summary>
		public List<QuaneRen.MP2003.CashDesk.Globals.CashProfile.CurrencyInfo> AllCurrencies {
			get {
				List<QuaneRen.MP2003.CashDesk.Globals.CashProfile.CurrencyInfo> currencies = new List<QuaneRen.MP2003.CashDesk.Globals.CashProfile.CurrencyInfo>();
				// A fresh data set on each get, so every access reloads the currency table and
				// returns a new list; editing that list changes nothing stored.
				WorkDayDataSet dataSet = new WorkDayDataSet();
				new CurrencyGateway(this.dataHolder, dataSet).LoadAllData();
				foreach (WorkDayDataSet.CURRENCYRow currency in dataSet.CURRENCY) {
					currencies.Add(new QuaneRen.MP2003.CashDesk.Globals.CashProfile.CurrencyInfo { Id = currency.CURRENCYID, Name = currency.CURRENCYNAME,
						ShortName = currency.CURRENCYSNAME, Abbreviature = currency.CURRENCYABBR, Rate = currency.CURRENCYRATE });
				}
				return currencies;
			}
		}

		public void ShowWait(string message)
		{
		}

		public void HideWait()
		{
		}

		public void ReOpenWorkDay()
		{
		}

		/// <summary>
		/// Built anew on each read from the constructor values, not from the database.
		/// </summary>
		public SessionInfo SessionInfo { get { return new SessionInfo(this.sessID, this.systemID, this.sareaID, this.cashierID, this.workdayID); } }

		/// <summary>
		/// Смена по её коду из базы кассы; для неизвестной смены код рабочего дня -1.
		/// </summary>
		public SessionInfo GetSeesionInfo(int sessionId)
		{
			WorkDayDataSet dataSet = new WorkDayDataSet();
			new SessGateway(this.dataHolder, dataSet).LoadBySessId(sessionId);
			if (dataSet.SESS.Count == 0)
				return new SessionInfo(sessionId, 0, 0, 0, -1);
			// Only the first row returned by the session lookup is used.
			WorkDayDataSet.SESSRow row = dataSet.SESS[0];
			return new SessionInfo(row.SESSID, row.SYSTEMID, row.SAREAID, row.CASHIERID, row.WORKDAYID);
		}

		public void CloseAllMessageForm()
		{
		}

		 
		/// <summary>
		/// Static, so shared by all instances; it stays null until a scan finds a match.
		/// </summary>
		private static System.Type discountLibType = null;
		private static object iDiscountSyncObj = new object(); 

		/// <summary>
		/// Scans every DLL in the application base folder for exported types implementing IDiscount
		/// and keeps one whose DiscountName equals the name in the CashProfile singleton's
		/// parameters; returns null if none matches.
		/// </summary>
		private static IDiscount LoadDiscountLib()
		{
			IDiscount retVal = null;

			DirectoryInfo di = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			FileInfo[] fileList = di.GetFiles("*.dll");
			foreach(FileInfo fi in fileList)
			{
				try
				{
					// A file that fails to load or to list its types is skipped silently.
					Assembly asm = Assembly.LoadFile(fi.FullName);
					Type[] types = asm.GetExportedTypes();
					foreach(Type type in types)
					{
						try
						{
							if(type.GetInterface(typeof(IDiscount).FullName) != null)
							{

								IDiscount curDisc = (IDiscount)Activator.CreateInstance(type);
								// The break leaves only this assembly's type list; later files are
								// still scanned, and a match there replaces retVal.
								if (curDisc.DiscountName == CashProfile.GetUniqueInstance().Parameters.DiscountName)
								{
									retVal = curDisc;
									break;
								}
							}
						}
						catch(Exception)
						{}
					}
				}
				catch(Exception)
				{}
			}
			return retVal;
		}

		public IDiscount DiscountLib 
		{
			get
			{
				IDiscount Result = null;

				// The lock keeps concurrent first calls from scanning twice; if the scan finds
				// nothing, the type stays null and the next access scans again.
				lock(iDiscountSyncObj) 
				{
					if ( discountLibType == null )
					{
						Result = LoadDiscountLib();
						if (Result != null)
							discountLibType = Result.GetType();
					}
					else
					{
						// After the first successful scan, each access gets a new instance of the
						// cached type instead of the scanned one.
						Result = (IDiscount)Activator.CreateInstance(discountLibType);
					}
				}

				return Result;
			}
		}

		public void BankTerminalPayment(PaymentData paymentData)
		{
			// Overwrites the payment's card parameters with whatever was set through
			// PaymentParameters, which is null if it was never set.
			paymentData.CardPaymentParameters = this.paymentParameters;
		}

		public IPrintManager PrintManager { get { return this.printManager; } }
		public QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway.DataHolder DataHolder { get { return this.dataHolder; } }
		public PaymentParameters PaymentParameters { get { return this.paymentParameters; } set { this.paymentParameters = value; } }
		public CashProfile CurrentCashProfile { get { return this.cashProfile; } }
		public ICashDeskOnlineService CashDeskOnlineService { get { return this.cashDeskOnlineService; } }
		/// <summary>
		/// Receipt opening is never blocked by this domain.
		/// </summary>
		public bool IsBlockReceiptOpening => false;

		internal void InitOnlineArticleTransactionParameterForReceive()
		{
			// The array is cleared so it can take what the next RunDomainAction call receives.
			domainActionParametersMode = DomainActionParametersMode.Receive;
			this.onlineArticleTransactionParameters = new OnlineArticleTransactionParameter[0];
		}
		internal void InitOnlineArticleTransactionParameterForSend(OnlineArticleTransactionParameter[] onlineArticleTransactionParameters)
		{
			domainActionParametersMode = DomainActionParametersMode.Send;
			// Stores the caller's array by reference; its Values are what the Send branch copies
			// onto the incoming parameters.
			this.onlineArticleTransactionParameters = onlineArticleTransactionParameters;
		}
		internal void ResetOnlineArticleTransactionParameters()
		{
			domainActionParametersMode = DomainActionParametersMode.None;
			this.onlineArticleTransactionParameters = new OnlineArticleTransactionParameter[0];
		}
		internal void SetBreakByError()
		{
			// The next RunDomainAction call answers false and ignores its data.
			domainActionParametersMode = DomainActionParametersMode.BreakByError;
			this.onlineArticleTransactionParameters = new OnlineArticleTransactionParameter[0];
		}

		/// <summary>
		/// After a Receive call this holds what the other side passed, or an empty array.
		/// </summary>
		internal OnlineArticleTransactionParameter[] OnlineArticleTransactionParameters { get { return this.onlineArticleTransactionParameters; } }

		#region Event Members

		internal class MessageEventArgs : EventArgs
		{
			private MessageType messageType;
			private string message;

			public MessageEventArgs(MessageType messageType, string message)
			{
				this.messageType = messageType;
				this.message = message;
			}

			public MessageType MessageType { get { return this.messageType; } }
			public string Message { get { return this.message; } }
		}

		public delegate void MessageEventHandler(object sender, MessageEventArgs arg);
		/// <summary>
		/// With no subscriber the message is dropped.
		/// </summary>
		protected virtual void OnMessage(MessageEventArgs arg)
		{
			if (MessageEvent != null)
				MessageEvent(this, arg);
		}

		/// <summary>
		/// Selects how the next RunDomainAction call with data treats its argument; None means no
		/// exchange is expected.
		/// </summary>
		enum DomainActionParametersMode
		{
			None,
			Send,
			Receive,
			BreakByError
		}
		#endregion
	}
}
