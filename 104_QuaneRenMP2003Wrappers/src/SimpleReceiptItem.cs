/*
 * Holds the values of one receipt line for drivers. These cover article identity and names; price,
 * discount, bonus and total sums; quantity and its displayed form; restaurant flags such as
 * modifier, served and saved; and tariffication state. Values come in through the constructors.
 * Most setters are internal, so only this assembly updates them afterwards, while any caller may
 * set Quantity and IsFirstSaved. ReceiptItemTarifficationStatus defines five states plus alias
 * names for the same states.
 */
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using MP2005Globals;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;

namespace QuaneRen.MP2003.Wrappers
{
	/// <summary>
	/// Позиция чека.
	/// </summary>
	public class SimpleReceiptItem
	{
		/// <summary>
		/// Статус тарификации
		/// </summary>
		public enum ReceiptItemTarifficationStatus
		{
			/// <summary>
			/// With no explicit values, the five states are numbered from 0: Running 0, NotRunning
			/// 1, Stopped 2, Pause 3 and NotTariffication 4. Every alias below reuses one of these
			/// numbers.
			/// </summary>
			Running, //запущена (идет подсчет лимита)
			NotRunning, //не запущена
			Stopped, //остановлена
			Pause, //пауза
			NotTariffication, //позиция не является тарифитцикационной
			// имена тех же статусов у плагина официанта (120)
			START = Running,
			PAUSE = Pause,
			STOP = Stopped,
			PREPARED = NotRunning,
			Ongoing = NotRunning,
			// и у сайта официанта (082, 083)
			Active = Running,
			Continued = Running,
			TarifficationInProcess = Running,
			Idle = NotRunning,
			NotStarted = NotRunning,
			Paused = Pause,
			TarifficationPaused = Pause,
			Finished = Stopped,
			Completed = Stopped,
			Closed = Stopped,
			TarifficationFinished = Stopped,
		}

		private string barCode;
		private int articleCode;
		private int packID;
		private string articleName;
		private string shortArticleName;
		private Money price;
		private string unitName;
		private Money totalDiscountSum;
		private Money totalCost;
		/// <summary>
		/// count backs the Quantity property; countView is a separate value behind CountView and is
		/// not derived from count here.
		/// </summary>
		private Quantity count;
		private bool isCanceled;
		private bool isModificator;
		private bool isTariffication;
		private bool isParentModificator;
		private bool itemWasServedUp;
		private int itemID;

		/// <summary>
		/// isSaved and isFirstSaved are independent flags; only IsFirstSaved has a public setter.
		/// </summary>
		private bool isSaved;
		private bool isFirstSaved;

		private int? parentItemID;
		
		/// <summary>
		/// Three bonus amounts are kept: the line total, the per-unit amount and the receipt-level
		/// amount. Nothing in this class computes one from another.
		/// </summary>
		private Money totalBonusSum;
		private Money bonusSum;
		private Money receiptBonusSum;

		private Quantity countView;

		private ReceiptItemTarifficationStatus tarifficationStatus;
		private Quantity restForCanceledItemCount;

		/// <summary>
		/// Создать wrapper для позиции чека
		/// </summary>
		public SimpleReceiptItem(string barCode, int articleCode, int packID, string articleName, string shortArticleName, string unitName)
		{
			// The short constructor sets only identity and names, so sums, quantities and flags
			// keep their type defaults. tarifficationStatus becomes Running because that is the
			// enum's zero value, not NotTariffication.
			this.barCode = barCode;
			this.articleCode = articleCode;
			this.packID = packID;
			this.articleName = articleName;
			this.shortArticleName = shortArticleName;
			this.unitName = unitName;
		}

		/// <summary>
		/// Создать wrapper для позиции чека
		/// </summary>
		public SimpleReceiptItem(string barCode, int articleCode, int packID, string articleName, string shortArticleName, Money price,
			string unitName, Money totalDiscountSum, Money totalCost, Quantity count, bool isCanceled, bool isModificator, bool isTariffication,
			bool isParentModificator, bool itemWasServedUp, int itemID, bool isSaved, bool isFirstSaved, int? parentItemID,
			Quantity countView, ReceiptItemTarifficationStatus tarifficationStatus, Quantity restForCanceledItemCount)
		{
			// Every argument is stored exactly as given, with no checks, so a null parentItemID or
			// a zero quantity is kept unchanged.
			this.barCode = barCode;
			this.articleCode = articleCode;
			this.packID = packID;
			this.articleName = articleName;
			this.shortArticleName = shortArticleName;
			this.price = price;
			this.unitName = unitName;
			this.totalDiscountSum = totalDiscountSum;
			this.totalCost = totalCost;
			this.count = count;
			this.isCanceled = isCanceled;
			this.isModificator = isModificator;
			this.isTariffication = isTariffication;
			this.isParentModificator = isParentModificator;
			this.itemWasServedUp = itemWasServedUp;
			this.itemID = itemID;
			this.isSaved = isSaved;
			this.isFirstSaved = isFirstSaved;
			this.parentItemID = parentItemID;
			this.countView = countView;
			this.tarifficationStatus = tarifficationStatus;
			this.restForCanceledItemCount = restForCanceledItemCount;
		}

		/// <summary>
		/// Штриход (если указать пустую строку, штрихкод не будет напечатан на кассовом чеке)
		/// </summary>
		public string BarCode
		{
			get
			{
				return this.barCode;
			}
		}

		/// <summary>
		/// Код товара
		/// </summary>
		public int ArticleCode
		{
			get
			{
				return this.articleCode;
			}
		}

		/// <summary>
		/// ID тары
		/// </summary>
		public int PackID
		{
			get
			{
				return this.packID;
			}
		}

		/// <summary>
		/// Наименование товара
		/// </summary>
		public string ArticleName
		{
			get
			{
				return this.articleName;
			}
		}

		/// <summary>
		/// Короткое наименование товара (если указать пустую строку, будет печататься полное наименование товара articleName)
		/// </summary>
		public string ShortArticleName
		{
			get
			{
				return this.shortArticleName;
			}
		}

		/// <summary>
		/// Цена
		/// </summary>
		public Money Price
		{
			get
			{
				return this.price;
			}
			// The setter is internal, so only code in this assembly can change the price after
			// construction.
			internal set
			{
				this.price = value;
			}
		}

		/// <summary>
		/// Единица измерения
		/// </summary>
		public string UnitName
		{
			get
			{
				return this.unitName;
			}
		}

		/// <summary>
		/// Сумма скидки
		/// </summary>
		public Money TotalDiscountSum
		{
			get
			{
				return this.totalDiscountSum;
			}
			internal set
			{
				this.totalDiscountSum = value;
			}
		}

		/// <summary>
		/// Итоговая сумма
		/// </summary>
		public Money TotalCost
		{
			get
			{
				return this.totalCost;
			}
			internal set
			{
				this.totalCost = value;
			}
		}
		
		/// <summary>
		/// Количество
		/// </summary>
		public Quantity Quantity
		{
			get
			{
				return this.count;
			}
			// This setter is public, unlike most in the class. It changes only the stored count
			// and does not update TotalCost, TotalDiscountSum or any receipt.
			set
			{
				this.count = value;
			}
		}

		/// <summary>
		/// Аннулирован?
		/// </summary>
		public bool IsCanceled
		{
			get
			{
				return this.isCanceled;
			}
			internal set
			{
				this.isCanceled = value;
			}
		}

		/// <summary>
		/// Признак, является ли товар модификатором для блюда из ресторанного чека
		/// </summary>
		public bool IsModificator
		{
			get
			{
				return this.isModificator;
			}
			internal set
			{
				this.isModificator = value;
			}
		}

		/// <summary>
		/// Является ли позиция тарификационной?
		/// </summary>
		public bool IsTariffication
		{
			get
			{
				return this.isTariffication;
			}
			internal set
			{
				this.isTariffication = value;
			}
		}

		/// <summary>
		/// Является ли позиция родительской для модификаторов?
		/// </summary>
		public bool IsParentModificator
		{
			get
			{
				return this.isParentModificator;
			}
			internal set
			{
				this.isParentModificator = value;
			}
		}

		/// <summary>
		/// Была ли подана? (только в ресторане)
		/// </summary>
		public bool ItemWasServedUp
		{
			get
			{
				return this.itemWasServedUp;
			}
			internal set
			{
				this.itemWasServedUp = value;
			}
		}

		/// <summary>
		/// ID позиции чека
		/// </summary>
		public int ItemID
		{
			get
			{
				return this.itemID;
			}
			internal set
			{
				this.itemID = value;
			}
		}

		/// <summary>
		/// Была ли позиция сохранена
		/// </summary>
		public bool IsSaved
		{
			get
			{
				return this.isSaved;
			}
			internal set
			{
				this.isSaved = value;
			}
		}

		/// <summary>
		/// Была ли позиция сохранена первоначально
		/// </summary>
		public bool IsFirstSaved
		{
			get
			{
				return this.isFirstSaved;
			}
			// Like Quantity, this setter is public; IsSaved, by contrast, can only be set inside
			// this assembly.
			set
			{
				this.isFirstSaved = value;
			}
		}

		/// <summary>
		/// ID родительской позиции (-1 если позиция не модификатор)
		/// </summary>
		public int? ParentItemID
		{
			// Null after the short constructor, and also whenever the full constructor received
			// null.
			get
			{
				return this.parentItemID;
			}
			internal set
			{
				this.parentItemID = value;
			}
		}

		/// <summary>
		/// Сумма бонусной скидки
		/// </summary>
		public Money TotalBonusSum
		{
			get
			{
				return this.totalBonusSum;
			}
			internal set
			{
				this.totalBonusSum = value;
			}
		}

		/// <summary>
		/// Бонусная скидка на позицию (на 1 единицу товара)
		/// </summary>
		public Money BonusSum
		{
			// A per-unit amount stored apart from TotalBonusSum. Nothing here multiplies it by
			// Quantity, so whoever fills both values keeps them consistent.
			get
			{
				return this.bonusSum;
			}
			internal set
			{
				this.bonusSum = value;
			}
		}

		/// <summary>
		/// Бонусная скидка на чек
		/// </summary>
		public Money ReceiptBonusSum
		{
			get
			{
				return this.receiptBonusSum;
			}
			internal set
			{
				this.receiptBonusSum = value;
			}
		}

		/// <summary>
		/// Видимое количество товара
		/// </summary>
		public Quantity CountView
		{
			get
			{
				return this.countView;
			}
			internal set
			{
				this.countView = value;
			}
		}

		/// <summary>
		/// Статус тарификации
		/// </summary>
		public ReceiptItemTarifficationStatus TarifficationStatus
		{
			get
			{
				return this.tarifficationStatus;
			}
			internal set
			{
				this.tarifficationStatus = value;
			}
		}

		/// <summary>
		/// Количество, которое осталось у позиции чека после аннулирующего товара
		/// </summary>
		public Quantity RestForCanceledItemCount
		{
			get
			{
				return this.restForCanceledItemCount;
			}
			internal set
			{
				this.restForCanceledItemCount = value;
			}
		}
	}
}
