using System;
using System.Collections;
using System.Collections.Generic;
using MP2005Globals;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.Globals;


namespace QuaneRen.MP2003.Wrappers
{
	/// <summary>
	/// Чек, с которым работает драйвер (упрощённый вариант RestaurantReceipt).
	/// </summary>
	public sealed class SimpleRestaurantReceipt: ReceiptWrapperBase
	{
		private RestaurantReceipt receipt = null;

		/// <summary>
		/// Ctor
		/// </summary>
		public SimpleRestaurantReceipt(int sessID, int sareaID, int systemID, int cashierID, string cashierName, int workdayID, Hashtable dbParam, SystemType systemType, int cashProfileID) : base(sessID, sareaID, systemID, cashierID, cashierName, workdayID, dbParam, systemType, cashProfileID)
		{
		}

		/// <summary>
		/// Ctor
		/// </summary>
		public SimpleRestaurantReceipt(int sessID, int sareaID, int systemID, int cashierID, string cashierName, int workdayID, IMPDataBase localDB, SystemType systemType, int cashProfileID) : base(sessID, sareaID, systemID, cashierID, cashierName, workdayID, localDB, systemType, cashProfileID)
		{
		}

		/// <summary>
		/// Ctor
		/// </summary>
		public SimpleRestaurantReceipt(int sessID, int sareaID, int systemID, int cashierID, string cashierName, int workdayID, SystemType systemType, int cashProfileID) : base(sessID, sareaID, systemID, cashierID, cashierName, workdayID, systemType, cashProfileID)
		{
		}

		/// <summary>
		/// ctor, для использования удалённых обменников типа Internet
		/// </summary>
		/// <param name="sareaID">Торговая точка</param>
		/// <param name="systemID">Касса</param>
		/// <param name="cashierID">Кассир</param>
		/// <param name="cashierName">Имя кассира</param>
		/// <param name="workdayID">Рабочий день</param>
		/// <param name="restaurantReceiptData">Данные, получаемые при закрытии (сериализации) ресторанного чека, чек сформированный сервером ресторанного чека</param>
		public SimpleRestaurantReceipt(int sessID, int sareaID, int systemID, int cashierID, string cashierName, int workdayID, byte[] restaurantReceiptData,
                                       Hashtable dbParam, SystemType systemType, int cashProfileID)
		{
			this.SessID = sessID;
			this.CashierID = cashierID;
			this.WorkdayID = workdayID;
			this.SystemType = systemType;
			this.CashProfileID = cashProfileID;
			this.CashierName = cashierName;
			this.Init(sareaID, systemID, cashProfileID, dbParam);

			if(this.ReceiptDataHolder == null)
				this.ReceiptDataHolder = SharedDataHolder.Instance.DataHolder;
			
			this.RefreshConnection();
			this.DomainCommon = new DomainCommon(sessID, sareaID, systemID, cashierID, cashierName, workdayID, this.PrintManager, this.ReceiptDataHolder, cashProfileID, true);
			this.DomainCommon.MessageEvent += new DomainCommon.MessageEventHandler(this.OnDomainMessageEvent);
			this.receipt = DeserializeReceipt(restaurantReceiptData, this.DomainCommon);
			this.receipt.IsWebRestaurant = true;
		}

		/// <summary>
		/// Создаёт ресторанный чек с параметрами по умолчанию (имя кассира, id кассы и т.г.) 
		/// Если чек ранее был открыт, перед созданием нового чека предыдущий аннулируется
		/// </summary>
		public override bool Open()
		{
			return this.Open(false);
		}

		/// <summary>
		/// Создаёт ресторанный чек с параметрами по умолчанию (имя кассира, id кассы и т.г.) 
		/// Если чек ранее был открыт, перед созданием нового чека предыдущий аннулируется
		/// </summary>
		/// <param name="useExternalBankTerminal">признак необходимости использовать внешний банковский терминал</param>
		public override bool Open(bool useExternalBankTerminal)
		{
			return this.Open(this.CashierID, this.CashierName, useExternalBankTerminal);
		}

		/// <summary>
		/// Создаёт чек, он становится текущим. Если до создания чека был открыт чек, он аннулируется.
		/// </summary>
		/// <param name="cashierID">влияет только на Cp2 чека и отчётов по кассе</param>
		/// <param name="cashierName">влияет только на CP6 чека</param>
		public override bool Open(int cashierID, string cashierName)
		{
			return this.Open(cashierID, cashierName, false);
		}

		/// <summary>
		/// Создаёт чек, он становится текущим. Если до создания был чек - аннулирует.
		/// </summary>
		/// <param name="cashierID">влияет только на Cp2 чека и отчётов по кассе</param>
		/// <param name="cashierName">влияет только на CP6 чека</param>
		/// <param name="useExternalBankTerminal">признак необходимости использовать внешний банковский терминал</param>
		public override bool Open(int cashierID, string cashierName, bool useExternalBankTerminal)
		{
			if(this.IsOpen)
			{
				if(!this.CancelReceipt())
					return false;
			}

			this.DomainCommon = new DomainCommon(this.SessID, this.SAreaID, this.SystemID, cashierID, cashierName, this.WorkdayID, this.PrintManager, this.ReceiptDataHolder, this.CashProfileID, true);
			this.DomainCommon.MessageEvent += new DomainCommon.MessageEventHandler(this.OnDomainMessageEvent);
			this.receipt = new RestaurantReceipt(this.DomainCommon, new EmptyRestaurantReceiptService(), Receipt.ReceiptType.Fiscal, 0);
			this.DomainMessageFlag = false;
			this.receipt.IsWebRestaurant = true;

			this.receipt.Open();
			return !this.DomainMessageFlag;
		}

		/// <summary>
		/// Изменение готовности позиции
		/// </summary>
		public bool SetItemWasServedUp(int itemID, bool isServedUp)
		{
			this.CheckCreated();
			this.DomainMessageFlag = false;
			this.GetCashDeskReceiptItem(itemID).ItemWasServedUp = isServedUp;
			if(this.DomainMessageFlag)
				return false;
			return true;
		}

		/// <summary>
		/// Номер зала
		/// </summary>
		public int HallNumber
		{
			get
			{
				this.CheckCreated();
				return this.receipt.HallNumber;
			}
			set
			{
				this.CheckCreated();
				this.receipt.HallNumber = value;
			}
		}

		/// <summary>
		/// Номер стола
		/// </summary>
		public int PlaceNumber
		{
			get
			{
				this.CheckCreated();
				return this.receipt.PlaceNumber;
			}
			set
			{
				this.CheckCreated();
				this.receipt.PlaceNumber = value;
			}
		}

		/// <summary>
		/// Выполнить онлайн печать
		/// </summary>
		public bool OnlinePrint()
		{
			this.CheckCreated();
			this.DomainMessageFlag = false;
			return this.receipt.OnlinePrint();
		}

		/// <summary>
		/// Флаг необходимости онлайн печати
		/// </summary>
		public bool NeedOnlinePrint
		{
			get
			{
				this.CheckCreated();
				return this.receipt.NeedOnlinePrint;
			}
		}

		/// <summary>
		/// Определяет был ли первоначально сохранен чек
		/// </summary>
		public bool NoFirstSaved 
		{
			get
			{
				return this.receipt.NoFirstSaved;
			}
			set
			{
				this.receipt.NoFirstSaved = value;
			}
		}

		/// <summary>
		/// Установка номера заказа, номера зала и номера стола
		/// </summary>
		public bool SetOrderData(int hallNumber, int placeNumber, int orderNumber)
		{
			this.CheckCreated();
			this.DomainMessageFlag = false;
			this.receipt.SetOrderData(hallNumber, placeNumber, orderNumber);
			return !this.DomainMessageFlag;
		}

		/// <summary>
		/// Список модификаторов в общем списке позиций
		/// </summary>
		public ArtInfoWrapper[] GetModificators(int itemID)
		{
			this.CheckCreated();
			return CreateArtInfoList(this.GetCashDeskReceiptItem(itemID).Modificators);
		}

		/// <summary>
		/// Позиция тарификации
		/// </summary>
		public SimpleReceiptItem TarifficationItem
		{
			get
			{
				this.CheckCreated();
				Receipt.ReceiptItem receiptItem = this.receipt.TarifficationItem;
				if(receiptItem == null)
					return null;
				return CreateReceiptItem(receiptItem);
			}
		}

		/// <summary>
		/// Запуск тарификации
		/// </summary>
		public bool TarifficationStart(int itemID, int hallNumber, int placeNumber)
		{
			this.CheckCreated();
			this.DomainMessageFlag = false;
			this.GetCashDeskReceiptItem(itemID).TarifficationStart(hallNumber, placeNumber);
			return !this.DomainMessageFlag;
		}

		/// <summary>
		/// Остановка тарификации
		/// </summary>
		public bool TarifficationStop(int itemID)
		{
			this.CheckCreated();
			this.DomainMessageFlag = false;
			this.GetCashDeskReceiptItem(itemID).TarifficationStop();
			return !this.DomainMessageFlag;
		}

		/// <summary>
		/// Поставить тарификацию на паузу
		/// </summary>
		public bool TarifficationPause(int itemID)
		{
			this.CheckCreated();
			this.DomainMessageFlag = false;
			this.GetCashDeskReceiptItem(itemID).TarifficationPause();
			return !this.DomainMessageFlag;
		}

		/// <summary>
		/// Определяет реальный статус 
		/// </summary>
		public bool RefreshTarifficationStatus(int itemID)
		{
			this.CheckCreated();
			this.DomainMessageFlag = false;
			this.GetCashDeskReceiptItem(itemID).RefreshTarifficationStatus();
			return !this.DomainMessageFlag;
		}

		/// <summary>
		/// Признак необходимости сохранения чека
		/// </summary>
		public void SetIsSaved()
		{
			this.CheckCreated();
			this.receipt.SetIsSaved();
		}

		/// <summary>
		/// Номер заказа
		/// </summary>
		public int OrderNumber
		{
			get
			{
				this.CheckCreated();
				return this.receipt.OrderNumber;
			}
			set
			{
				this.CheckCreated();
				this.receipt.OrderNumber = value;
			}
		}

		/// <summary>
		/// Количество гостей
		/// </summary>
		public int GuestCount
		{
			get
			{
				this.CheckCreated();
				return this.receipt.GuestCount;
			}
		}

		/// <summary>
		/// Флаг необходимости печати заказа
		/// </summary>
		public bool PrintOrderFlag
		{
			get
			{
				this.CheckCreated();
				return this.receipt.PrintOrderFlag;
			}
		}

		/// <summary>
		/// Увеличить количество подсчитываемого товара.
		/// </summary>
		/// <returns>Если количество было изменено,возвращается позиция чека, в которую добавлялся товар.
		/// Если отказ из-за невозможности выполнения безостановочного режима, то возвращается null.</returns>
		/// <exception cref="QuaneRen.MP2003.Globals.MPException">Чек открыт, но позиция чека = null</exception>
		public SimpleReceiptItem IncreaseTrackedItemQuantity(int itemID, Quantity quantity)
		{
			this.GetReceiptItem(itemID);

			if(!this.SetItemQuantity(itemID, quantity))
				return null;

			if(this.Receipt.CurrentReceiptItem == null)
				throw new MPException("Current receipt item is null");
			return CreateReceiptItem(this.Receipt.CurrentReceiptItem);
		}

		/// <summary>
		/// Уменьшить количество подсчитываемого товара. В отличии от IncreaseTrackedItemQuantity, позиция чека не
		/// формируется заново. Подсчет количества товара ведется в позиции, которая содержала подсчитываемый
		/// товар до вызова функции.
		/// </summary>
		/// <returns>Если количество было изменено,возвращается позиция чека, в которую был добавлялся товар.
		/// Если отказ из-за невозможности выполнения безостановочного режима, то возвращается null.</returns>
		/// <exception cref="QuaneRen.MP2003.Globals.MPException">Чек открыт, но позиция чека = null</exception>
		public SimpleReceiptItem DecreaseTrackedItemQuantity(int itemID, Quantity quantity, int txtBinID, int txtBinCls, int txtBinKey)
		{
			this.GetReceiptItem(itemID);

			if(!this.SetItemQuantity(itemID, quantity))
				return null;

			if(this.Receipt.CurrentReceiptItem == null)
				throw new MPException("Current receipt item is null");

			TxtBinInfo reason = new TxtBinInfo(txtBinID, (TxtBinCls)txtBinCls, txtBinKey, "");
			this.Receipt.CancelReason = reason;
			return CreateReceiptItem(this.Receipt.CurrentReceiptItem);
		}

		internal override bool CancelReceipt(TxtBinInfo txtBinInfo)
		{
			this.CheckCreated();

			this.Receipt.CancelReason = txtBinInfo;
			this.DomainMessageFlag = false;

			bool canceled = this.Receipt.CancelReceipt();

			this.SetReceiptToNull();

			if(this.DomainCommon != null)
			{
				this.DomainCommon.MessageEvent -= new DomainCommon.MessageEventHandler(this.OnDomainMessageEvent);
				this.DomainCommon = null;
			}

			if(this.DomainMessageFlag)
				throw new MPException(this.LastMessage);

			return canceled;
		}

		/// <summary>
		/// R/O Текущий чек.
		/// </summary>
		protected override Receipt Receipt
		{
			get
			{
				return this.receipt;
			}
		}

		private static ArtInfoWrapper[] CreateArtInfoList(ArtInfo[] modificators)
		{
			List<ArtInfoWrapper> artInfoList = new List<ArtInfoWrapper>();
			foreach(ArtInfo artInfo in modificators)
			{
				ArtInfoWrapper artInfoWrapper = new ArtInfoWrapper();
				artInfoWrapper.ArtCode = artInfo.ArtCode;
				artInfoWrapper.ArticleName = artInfo.ArticleName;
				artInfoWrapper.GrpId = artInfo.GrpId;
				artInfoWrapper.PackId = artInfo.PackId;
				artInfoList.Add(artInfoWrapper);
			}
			return artInfoList.ToArray();
		}
		
		/// <summary>
		/// Присвоить текущему чеку значение null.
		/// </summary>
		protected override void SetReceiptToNull()
		{
			this.receipt = null;
		}

		private static RestaurantReceipt DeserializeReceipt(byte[] data, IDomainCommon domainCommon)
		{
			RestaurantReceipt ret;

			try
			{
				System.IO.MemoryStream memStream = new System.IO.MemoryStream(data);
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				binFormatter.Binder = new SerializedGraphBinder(typeof(RestaurantReceipt));
				ret = (RestaurantReceipt)binFormatter.Deserialize(memStream);
				ret.InitAfterDeserialization(domainCommon, new EmptyRestaurantReceiptService(), true);
			}
			catch(Exception exp)
			{
				Log.Write(exp, null);
				throw;
			}

			return ret;
		}
	}
}
