// The core of the receipt: its state, the constructors, Open/Close, printing through the print
// manager and the sales record written on closing. The partials Receipt.2-11, Receipt-Indicator
// and Receipt-PrintProcessor build on these members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Threading;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.Devices.Printers;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.CashDesk.MessageService;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using static QuaneRen.MP2003.CashDesk.CashDeskSys.DeviceManager;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	/// <summary>
	/// Сообщение об изменении состояния чека.
	/// </summary>
	public delegate void StatusChangedEventHandler(object sender, EventArgs e);

	public partial class Receipt : IReceiptPrint, IPayment
	{
		#region Типы

		/// <summary>
		/// Тип чека. Продажа (Payment) имеет значение 0; Sale, Usual, Fiscal и ReceiptEntry - её другие имена.
		/// </summary>
		public enum ReceiptType
		{
			Payment = 0,
			Refund = 1,
			Nulabel = 2,
			Copy = 3,
			Sale = Payment,
			Usual = Payment,
			Fiscal = Payment,
			ReceiptEntry = Payment,
			// names of the event center clients (042, 043)
			simpleSale = Payment,
			Receipt = Payment,
			ReturnReceipt = Refund,
			// names of the processing cash desk (091)
			Selling = Payment,
			Returning = Refund,
			Invoice = 4
		}

		/// <summary>
		/// Чек, по которому оформляется возврат.
		/// </summary>
		[Serializable]
		public class RefundReceiptReason
		{
			public int SareaId;
			public int SystemId;
			public int SessId;
			public int SRecNum;
			public string FRecNum = "";
			public string SalesTime = "";
			public string DCardId = "";
		}

		#endregion

		#region Поля

		[NonSerialized]
		private IDomainCommon domainCommon;
		[NonSerialized]
		private IDiscount discountCalculator;
		[NonSerialized]
		private ReceiptDataSet dataSet;
		[NonSerialized]
		private CashSlotDataset cashSlotDataSet;
		[NonSerialized]
		private PrcLevelGateway prcLevelGateway;
		[NonSerialized]
		private SareaPrcGateway sareaPrcGateway;
		[NonSerialized]
		private SareaGateway sareaGateway;
		[NonSerialized]
		private SalesExtGateway salesExtGateway;
		[NonSerialized]
		private SalesBonusGateway salesBonusGateway;
		[NonSerialized]
		private SalesGateway salesGateway;
		[NonSerialized]
		private CashReqGateway cashReqGateway;
		[NonSerialized]
		private AvansRecGateway avansRecGateway;
		[NonSerialized]
		private OfferGateway offerGateway;
		[NonSerialized]
		private RpArtDirGateway rpArtDirGateway;
		[NonSerialized]
		private CashSlotGateway cashSlotGateway;
		[NonSerialized]
		private AutoResetEvent showPrintInfoEvent;
		[NonSerialized]
		private AutoResetEvent receiptErrorQuestionEvent;
		[NonSerialized]
		private Dictionary<Guid, object> receiptTmpEnvironment = new Dictionary<Guid, object>();
		[NonSerialized]
		private MPBankTerminalManager bankTerminalManager;
		[NonSerialized]
		private DeviceManager.BankTerminal[] bankTerminalsForChoice;
		[NonSerialized]
		private Image bankTerminalStatusImage;
		[NonSerialized]
		private object _syncPayment = new object();
		[NonSerialized]
		private object _syncRootPayment = new object();

		private ReceiptType receiptType;
		private int receiptSlot;
		private SystemType receiptSystemType;
		private bool useIDomainCommonBankTerminal;

		private List<ReceiptItem> receiptItems = new List<ReceiptItem>();
		private ReceiptItem currentReceiptItem;
		private int receiptItemId;
		private List<OfflineReceiptItem> offlineReceiptItems = new List<OfflineReceiptItem>();

		private ArrayList payments = new ArrayList();
		private List<PaymentData> offlinePayments = new List<PaymentData>();
		private ArrayList usesPaymentTypes = new ArrayList();
		private CashDeskPaymentType currentPaymentType = CashDeskPaymentType.Undefined;
		private PaymentData paymentInProcess;
		private bool _isStartPayment;
		private Money? _restBonusPaymentExtSystem;

		private DiscValues receiptDiscount;
		private bool isCalcDicount = true;
		private bool isCalcDicountForDiscountCard = true;
		private List<string> couponCodes = new List<string>();
		private ArrayList priceLevels = new ArrayList();
		private int priceLevelId;

		private TxtBinInfo refundReason;
		private TxtBinInfo nulabelReason;
		private TxtBinInfo cancelReason;
		private RefundReceiptReason refundReceiptReason;

		private bool isOpen;
		private bool isClear = true;
		private bool isCancel;
		private bool isPaymentMode;
		private bool isPrinting;
		private bool isPrinted;
		private bool isReceiptItemInfoMode;
		private bool isReceiptItemManualPriceMode;
		private bool isChoiceBankTerminalMode;
		private bool isStatusChangedBlocked;
		private bool isAvans;
		private bool isAvansOut;
		private bool avansSaved;
		private bool receiptSaved;
		private bool isSaved;
		private bool needPayment;
		private bool blockPayment;
		private bool isTentativeOrder;
		private bool isWebRestaurant;
		private bool isPrintToQrLink;
		private bool receiptDiscountActive;
		private bool receiptBonusActive;
		private bool blockCreateCanceledItemForRestaurant;
		private bool primaryReceiptPrinted;
		private bool scondaryReceiptPrinted;
		private bool isExitPrinted;
		private bool cashIOPrinted;
		private bool articleWasFound;
		private MPDomainException articleError;
		private int? ageLimit;
		private DateTime? discountDateTime;

		private int systemNumber;
		private string comment = "";
		private string fiscalNumber = "";
		private string zReportNumber = "";
		private string fiscalUid = "";
		private DateTime timePrint;
		private DateTime openTime;
		private int cashierId;
		private string cashierName = "";
		private int cancelCashierId;
		private string extDiscountId;
		private string extDiscountTransId;
		private string postponedBarcode;

		private Dictionary<Guid, object> receiptEnvironment = new Dictionary<Guid, object>();
		private Dictionary<SalesExtKeys, string> salesExtData = new Dictionary<SalesExtKeys, string>();
		private Dictionary<string, string> additionalPrintTags = new Dictionary<string, string>();
		private List<MessageInfo> paymentWindowMessages2 = new List<MessageInfo>();
		private List<MessageInfo> bottomPrintMessages2 = new List<MessageInfo>();
		private List<MessageInfo> secondaryPrintMessages2 = new List<MessageInfo>();
		private List<MessageInfo> bankTerminalSlips = new List<MessageInfo>();
		private List<MessageInfo> bankTerminalClientSlips = new List<MessageInfo>();

		private string bankTerminalErrorMessage = "";
		private string bankTerminalStatusMessage = "";
		private string bankTerminalStatusCode = "";
		private string printErrorInfo = "";
		private string paymentQuestion = "";
		private PaymentQuestionAction repeatPayment;

		#endregion

		#region Конструкторы

		public Receipt(IDomainCommon domainCommon, ReceiptType receiptType, int receiptSlot)
			: this(domainCommon, receiptType, receiptSlot, false, SystemType.CashDesk)
		{
		}

		/// <param name="useIDomainCommonBankTerminal">Оплата картой идёт через IDomainCommon.BankTerminalPayment.</param>
		/// <param name="systemType">Тип системы, который записывается в чек.</param>
		public Receipt(IDomainCommon domainCommon, ReceiptType receiptType, int receiptSlot, bool useIDomainCommonBankTerminal, SystemType systemType)
		{
			this.domainCommon = domainCommon;
			this.receiptType = receiptType;
			this.receiptSlot = receiptSlot;
			this.useIDomainCommonBankTerminal = useIDomainCommonBankTerminal;
			this.receiptSystemType = systemType;
			this.discountCalculator = domainCommon.DiscountLib;
			CreateGateways(domainCommon.DataHolder);
			showPrintInfoEvent = new AutoResetEvent(false);
			receiptErrorQuestionEvent = new AutoResetEvent(false);
			LoadPriceLevel();
			SetPaymentTypes();
		}

		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			_syncPayment = new object();
			_syncRootPayment = new object();
		}

		#endregion

		#region Открытие и закрытие

		/// <summary>
		/// Открывает чек: новый системный номер, кассир и время открытия.
		/// </summary>
		public void Open()
		{
			if (isOpen)
				return;
			if (domainCommon.IsBlockReceiptOpening)
				return;
			bool changeStatus = BlockStatusChanged();
			try
			{
				Hashtable eventInfo = new Hashtable();
				eventInfo.Add(CashDeskEventInfo.Receipt, this);
				ClearPayment();
				isCancel = false;
				receiptSaved = false;
				fiscalNumber = "";
				zReportNumber = "";
				fiscalUid = "";
				cashierId = domainCommon.CurrentCashierId;
				cashierName = domainCommon.CurrentCashierName;
				openTime = DateTime.Now;
				timePrint = openTime;
				LoadSystemNumber();
				isOpen = true;
				isClear = false;
				EventCenter.SendEvent(CashDeskEvents.OpenReceipt, eventInfo);
				if (changeStatus)
				{
					ReleaseStatusChanged();
					OnStatusChanged();
				}
			}
			finally
			{
				if (changeStatus)
					ReleaseStatusChanged();
			}
		}

		/// <summary>
		/// Закрывает напечатанный чек с записью продаж.
		/// </summary>
		public void Close()
		{
			Close(true);
		}

		/// <param name="save">false - чек закрывается без записи (пустой чек, в который ничего не добавилось).</param>
		protected virtual void Close(bool save)
		{
			bool changeStatus = BlockStatusChanged();
			try
			{
				Hashtable eventInfo = new Hashtable();
				eventInfo.Add(CashDeskEventInfo.Receipt, this);
				if (save)
				{
					if (discountCalculator != null)
						discountCalculator.ReceiptClosing(this);
					if (!receiptSaved)
						Save();
					isPrinted = true;
				}
				// событие - пока чек ещё открыт и хранит оплаты (сумма, сдача, скидка)
				EventCenter.SendEvent(CashDeskEvents.CloseReceipt, eventInfo);
				isOpen = false;
				isPaymentMode = false;
				isPrinting = false;
				isReceiptItemInfoMode = false;
				isReceiptItemManualPriceMode = false;
				ageLimit = null;
				ClearPayment();
				ClearSavedReceiptSlot();
				if (changeStatus)
				{
					ReleaseStatusChanged();
					OnStatusChanged();
				}
			}
			finally
			{
				if (changeStatus)
					ReleaseStatusChanged();
			}
		}

		/// <summary>
		/// Чек оплачен: отдаётся на печать. Итог печати приходит в ReceiptPrinted/ReceiptNotPrinted.
		/// </summary>
		private void PrintReceipt()
		{
			isPrinting = true;
			if (discountCalculator != null)
				discountCalculator.ReceiptPrinting(this);
			try
			{
				// транзакции онлайн-товаров (сервис пополняет счёт) до печати: их данные печатаются после чека
				LoadOnlineArticleInfo();
				PrintManager.Print(this);
			}
			catch (Exception)
			{
				isPrinting = false;
				throw;
			}
		}

		#endregion

		#region Номер чека, уровень цен, типы оплат

		/// <summary>
		/// Резервирует системный номер чека (счётчик LastSRecNum кассы).
		/// </summary>
		private void LoadSystemNumber()
		{
			SessionInfo sessionInfo = domainCommon.SessionInfo;
			systemNumber = salesGateway.ReserveLocalKeys(sessionInfo.SareaId, sessionInfo.SystemId, CashReqKey.LastSRecNum, 1);
		}

		/// <summary>
		/// Уровень цен чека - уровень цен торговой площади.
		/// </summary>
		private void LoadPriceLevel()
		{
			FindArtDataSet findArtDataSet = new FindArtDataSet();
			new SareaGateway(domainCommon.DataHolder, findArtDataSet).LoadBySareaId(domainCommon.SessionInfo.SareaId);
			if (findArtDataSet.SAREA.Count > 0)
				priceLevelId = findArtDataSet.SAREA[0].PRCLEVELID;
		}

		/// <summary>
		/// Типы оплат, разрешённые профилем; текущим становится первый.
		/// </summary>
		private void SetPaymentTypes()
		{
			CashProfile.CashParameters parameters = domainCommon.CurrentCashProfile.Parameters;
			usesPaymentTypes.Clear();
			if (parameters[CashPvg.UseCashPayment]) usesPaymentTypes.Add(CashDeskPaymentType.Cash);
			if (parameters[CashPvg.UseCardPayment]) usesPaymentTypes.Add(CashDeskPaymentType.Card);
			if (parameters[CashPvg.UseCreditPayment]) usesPaymentTypes.Add(CashDeskPaymentType.Credit);
			if (parameters[CashPvg.UseBonusPayment]) usesPaymentTypes.Add(CashDeskPaymentType.Bonus);
			if (parameters[CashPvg.UseNoFiscalPayment]) usesPaymentTypes.Add(CashDeskPaymentType.NoFiscal);
			if (parameters[CashPvg.UseProcessingPayment]) usesPaymentTypes.Add(CashDeskPaymentType.Processing);
			if (parameters[CashPvg.UseExt1Payment]) usesPaymentTypes.Add(CashDeskPaymentType.Ext1);
			if (parameters[CashPvg.UseExt2Payment]) usesPaymentTypes.Add(CashDeskPaymentType.Ext2);
			if (parameters[CashPvg.UseExt3Payment]) usesPaymentTypes.Add(CashDeskPaymentType.Ext3);
			currentPaymentType = usesPaymentTypes.Count > 0 ? (CashDeskPaymentType)usesPaymentTypes[0] : CashDeskPaymentType.Undefined;
		}

		/// <summary>
		/// Ext1-Ext3 относятся к виду оплаты по настройкам профиля.
		/// </summary>
		private bool IsExtPaymentType(CashDeskPaymentType paymentType, CashPvg ext1, CashPvg ext2, CashPvg ext3)
		{
			CashProfile.CashParameters parameters = domainCommon.CurrentCashProfile.Parameters;
			return (paymentType == CashDeskPaymentType.Ext1 && parameters[ext1])
				|| (paymentType == CashDeskPaymentType.Ext2 && parameters[ext2])
				|| (paymentType == CashDeskPaymentType.Ext3 && parameters[ext3]);
		}

		private bool IsBankTerminalPaymentType(CashDeskPaymentType paymentType)
		{
			return paymentType == CashDeskPaymentType.Card
				|| paymentType == CashDeskPaymentType.PaymentCard
				|| paymentType == CashDeskPaymentType.PaymentCardEx
				|| paymentType == CashDeskPaymentType.AdvancePaymentCard
				|| paymentType == CashDeskPaymentType.AdvancePaymentCardEx
				|| paymentType == CashDeskPaymentType.ClientBankCard
				|| paymentType == CashDeskPaymentType.ClientBankCardEx
				|| IsExtPaymentType(paymentType, CashPvg.IsBankTerminalPaymentTypeExt1, CashPvg.IsBankTerminalPaymentTypeExt2, CashPvg.IsBankTerminalPaymentTypeExt3);
		}

		private bool IsBonusPaymentType(CashDeskPaymentType paymentType)
		{
			return paymentType == CashDeskPaymentType.Bonus
				|| paymentType == CashDeskPaymentType.BonusPayment
				|| IsExtPaymentType(paymentType, CashPvg.IsBonusPaymentTypeExt1, CashPvg.IsBonusPaymentTypeExt2, CashPvg.IsBonusPaymentTypeExt3);
		}

		private bool IsNoFiscalPaymentType(CashDeskPaymentType paymentType)
		{
			return paymentType == CashDeskPaymentType.NoFiscal
				|| IsExtPaymentType(paymentType, CashPvg.IsNoFiscalPaymentTypeExt1, CashPvg.IsNoFiscalPaymentTypeExt2, CashPvg.IsNoFiscalPaymentTypeExt3);
		}

		#endregion

		#region Позиции

		/// <summary>
		/// Добавление товара по коду или штрих-коду.
		/// </summary>
		public bool AddReceiptItem(string artCode, CashProfile.Device device, object extData, bool isModificator, bool needFindDiscount)
		{
			return AddReceiptItem(artCode, device, extData, isModificator, needFindDiscount, null, null, null, null, null);
		}

		/// <param name="count">Количество добавляемого товара.</param>
		public bool AddReceiptItem(string artCode, CashProfile.Device device, object extData, bool isModificator, bool needFindDiscount, Quantity? count)
		{
			return AddReceiptItem(artCode, device, extData, isModificator, needFindDiscount, null, null, count, null, null);
		}

		/// <summary>
		/// Ставит позицию в чек: она сливается с такой же позицией (тот же товар, упаковка, цена и
		/// тип количества), если профиль объединяет позиции, иначе добавляется в конец. Позиция,
		/// уже стоящая в чеке, сливается с такой же другой. Результат становится текущей позицией.
		/// </summary>
		public void JoinItems(ReceiptItem receiptItem)
		{
			if (receiptItem == null)
				return;
			ReceiptItem target = FindJoinTarget(receiptItem);
			if (target != null)
			{
				target.Count = target.Count + receiptItem.Count;
				receiptItems.Remove(receiptItem);
				currentReceiptItem = target;
			}
			else
			{
				if (!receiptItems.Contains(receiptItem))
					receiptItems.Add(receiptItem);
				currentReceiptItem = receiptItem;
			}
		}

		private ReceiptItem FindJoinTarget(ReceiptItem receiptItem)
		{
			CashProfile.CashParameters parameters = domainCommon.CurrentCashProfile.Parameters;
			if (!parameters[CashPvg.JoinReceiptItems] || !IsJoinable(receiptItem)
				|| (receiptItem.Count.Type == Quantity.QuantityTypes.Weight && !parameters[CashPvg.JoinWeightReceiptItems]))
				return null;
			foreach (ReceiptItem item in receiptItems)
			{
				if (item != receiptItem && IsJoinable(item) && item.PackId == receiptItem.PackId
					&& item.Price == receiptItem.Price && item.Count.Type == receiptItem.Count.Type
					&& item.Count.PartialType == receiptItem.Count.PartialType)
					return item;
			}
			return null;
		}

		/// <summary>
		/// Не сливаются аннулированные, модификаторы и позиции с модификаторами, позиции без
		/// количества или с вводом цены, серии, партии, марки, тарификации.
		/// </summary>
		private bool IsJoinable(ReceiptItem item)
		{
			return !item.IsCancel && !item.DoNotJoin && !item.IsModificator && GetModificators(item).Length == 0
				&& !item.Count.IsEmpty && !item.NeedPriceEnter && !item.NeedSerialNumberEnter && !item.NeedPartyNumberEnter
				&& !item.NeedSiEnter && !item.NeedUkzEnter && !item.NeedSiOrUkzEnter && !item.IsTariffication;
		}

		private void RemoveReceiptItem(ReceiptItem receiptItem)
		{
			receiptItems.Remove(receiptItem);
			if (currentReceiptItem == receiptItem)
				currentReceiptItem = receiptItems.Count > 0 ? receiptItems[receiptItems.Count - 1] : null;
		}

		/// <summary>
		/// Бонусная сумма в валюте печати (доп. валюта профиля, если касса в ней работает).
		/// </summary>
		internal Money GetBonusSum(CashProfile profile, Money oldBonus)
		{
			if (!profile.Parameters[CashPvg.WorkInAdditionalCurrency])
				return oldBonus;
			List<PrinterCurrency> printerCurrencies = profile.PrinterCurrency;
			PrinterCurrency additional = printerCurrencies.Find(delegate(PrinterCurrency obj) { return obj.Id == profile.Parameters.AdditionalCurrency; });
			PrinterCurrency national = printerCurrencies.Find(delegate(PrinterCurrency obj) { return obj.Id == profile.CurrencyId; });
			if (additional.Id <= 0 || additional.Id == profile.CurrencyId)
				return oldBonus;
			return new Money(oldBonus.DecimalAmount * national.Rate / additional.Rate);
		}

		#endregion

		#region Сообщения печати

		private void SetPrintErrorInfo(string msg, bool isPaymentError)
		{
			printErrorInfo = msg;
			if (isPaymentError)
				isPrinting = false;
			domainCommon.ShowDomainMessage(MessageType.Error, msg);
			showPrintInfoEvent.Set();
		}

		private void SetPaymentQuestion(string msg)
		{
			paymentQuestion = msg;
			repeatPayment = domainCommon.ShowDomainMessage(MessageType.Question, msg) ? PaymentQuestionAction.Repeat : PaymentQuestionAction.Cancel;
			showPrintInfoEvent.Set();
		}

		#endregion

		#region Запись продаж

		/// <summary>
		/// Записывает чек в таблицы продаж: заголовок, оплаты, позиции (номера строк подряд); позиции возврата -
		/// выбранные строки исходного чека.
		/// </summary>
		private void Save()
		{
			SessionInfo sessionInfo = domainCommon.SessionInfo;
			int cashier = domainCommon.CurrentCashierId;
			dataSet.SALES.Clear();
			dataSet.SALESEXT.Clear();
			PaymentData[] receiptPayments = isCancel ? new PaymentData[0] : Payments;
			List<OfflineReceiptItem> refundItems = receiptType != ReceiptType.Refund ? new List<OfflineReceiptItem>()
				: offlineReceiptItems.FindAll(delegate(OfflineReceiptItem item) { return !item.SelectedCount.IsEmpty; });
			int salesNum = salesGateway.ReserveLocalKeys(sessionInfo.SareaId, sessionInfo.SystemId, CashReqKey.key_SalesRecNum,
				(uint)(1 + receiptPayments.Length + receiptItems.Count + refundItems.Count));

			ReceiptDataSet.SALESRow header = NewSalesRow(ReceiptTag.Header);
			header.SALESCANC = (short)(isCancel ? 1 : 0);
			header.SALESSUM = isCancel ? 0 : ReceiptSum.DecimalAmount;
			header.SALESDISC = TotalDiscount.DecimalAmount;
			header.BONUSSUM = TotalBonus.DecimalAmount;
			header.SALESBONUS = BonusPaymentSum.DecimalAmount;
			header.SALESCOUNT = receiptItems.Count + refundItems.Count;
			header.SALESBARC = receiptDiscount != null && receiptDiscount.Client != null ? receiptDiscount.Client.CardCode : "";
			SetHeaderData(ReceiptTag.Header, header, ref salesNum, cashier, null, null, null, null);
			dataSet.SALES.AddSALESRow(header);

			foreach (PaymentData payment in receiptPayments)
			{
				ReceiptDataSet.SALESRow row = NewSalesRow(ReceiptTag.Payments);
				row.SALESSUM = payment.Summa.DecimalAmount;
				row.SALESTYPE = (int)payment.PaymentType;
				row.SALESCOUNT = receiptPayments.Length;
				SetHeaderData(ReceiptTag.Payments, row, ref salesNum, cashier, null, payment, null, null);
				dataSet.SALES.AddSALESRow(row);
			}

			foreach (ReceiptItem item in receiptItems)
			{
				ReceiptDataSet.SALESRow row = NewSalesRow(ReceiptTag.Positions);
				row.SALESCANC = (short)(item.IsCancel || isCancel ? 1 : 0);
				row.SALESCODE = item.ArticleCode;
				row.SALESBARC = item.BarCode ?? "";
				row.SALESPRICE = item.Price.DecimalAmount;
				row.SALESCOUNT = item.Count.Amount;
				row.SALESTYPE = (int)item.Count.Type;
				row.PACKCOUNT = item.CurrentPackage.PackQuant;
				row.PACKNAME = item.CurrentPackage.PackName;
				row.SALESSUM = item.TotalCost.DecimalAmount;
				row.SALESDISC = item.TotalDiscountSum.DecimalAmount;
				row.BONUSSUM = item.TotalBonusSum.DecimalAmount;
				row.SALESBONUS = item.BonusPaymentSum.DecimalAmount;
				row.SALESATTRS = ((int)item.Tax).ToString();
				SetHeaderData(ReceiptTag.Positions, row, ref salesNum, cashier, item, null, null, null);
				dataSet.SALES.AddSALESRow(row);
			}

			foreach (OfflineReceiptItem item in refundItems)
			{
				ReceiptDataSet.SALESRow row = NewSalesRow(ReceiptTag.Positions);
				row.SALESCODE = item.ArticleCode;
				row.SALESBARC = item.BarCode ?? "";
				row.SALESPRICE = item.Price.DecimalAmount;
				row.SALESCOUNT = item.SelectedCount.Amount;
				row.SALESTYPE = (int)item.SelectedCount.Type;
				row.PACKCOUNT = item.PackQuant;
				row.PACKNAME = item.PackName ?? "";
				row.SALESSUM = item.TotalCost.DecimalAmount;
				row.SALESDISC = item.TotalDiscountSum.DecimalAmount;
				row.SALESATTRS = ((int)item.Tax).ToString();
				SetHeaderData(ReceiptTag.Positions, row, ref salesNum, cashier, null, null, item, null);
				dataSet.SALES.AddSALESRow(row);
			}

			salesGateway.Save(salesGateway, salesExtGateway);
			receiptSaved = true;
			isSaved = true;
		}

		private ReceiptDataSet.SALESRow NewSalesRow(ReceiptTag tag)
		{
			ReceiptDataSet.SALESRow row = dataSet.SALES.NewSALESRow();
			row.SALESTAG = (int)tag;
			row.SALESCANC = 0;
			row.SALESFLAGS = 0;
			row.SALESCODE = 0;
			row.SALESBARC = "";
			row.SALESPRICE = 0;
			row.SALESCOUNT = 0;
			row.SALESTYPE = 0;
			row.PACKCOUNT = 0;
			row.PACKNAME = "";
			row.SALESSUM = 0;
			row.SALESDISC = 0;
			row.BONUSSUM = 0;
			row.SALESBONUS = 0;
			row.SALESATTRS = "";
			row.TXTBINID = 0;
			return row;
		}

		#endregion

		#region Свойства ядра

		public PackagesChooseInfo PackagesChooseInfoData { get; set; }

		public bool IsPackagesChooseMode { get; set; }

		/// <summary>
		/// Группа товаров, выбранная для подбора товара в этот чек.
		/// </summary>
		public GrpInfo CurrentChooseArtGrp { get; set; }

		public CashProfile CurrentCashProfile
		{
			get { return domainCommon.CurrentCashProfile; }
		}

		#endregion
	}
}
