using System;
using System.Collections;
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
	/// Чек, с которым работает драйвер (упрощённый вариант SimpleRestaurantReceipt, который работает с ресторанным чеком RestaurantReceipt).
	/// </summary>
	public sealed class SimpleReceipt: ReceiptWrapperBase
	{
		private Receipt receipt = null;

		/// <summary>
		/// Ctor
		/// </summary>
		public SimpleReceipt(int sessID, int sareaID, int systemID, int cashierID, string cashierName, int workdayID, Hashtable dbParam, SystemType systemType, int cashProfileID) : base(sessID, sareaID, systemID, cashierID, cashierName, workdayID, dbParam, systemType, cashProfileID)
		{
		}

		/// <summary>
		/// Ctor
		/// </summary>
		public SimpleReceipt(int sessID, int sareaID, int systemID, int cashierID, string cashierName, int workdayID, IMPDataBase localDB, SystemType systemType, int cashProfileID) : base(sessID, sareaID, systemID, cashierID, cashierName, workdayID, localDB, systemType, cashProfileID)
		{
		}

		/// <summary>
		/// Ctor
		/// </summary>
		public SimpleReceipt(int sessID, int sareaID, int systemID, int cashierID, string cashierName, int workdayID, SystemType systemType, int cashProfileID) : base(sessID, sareaID, systemID, cashierID, cashierName, workdayID, systemType, cashProfileID)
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
		public SimpleReceipt(int sessID, int sareaID, int systemID, int cashierID, string cashierName, int workdayID, byte[] restaurantReceiptData,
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
			this.DomainCommon = new DomainCommon(sessID, sareaID, systemID, cashierID, cashierName, workdayID, this.PrintManager, this.ReceiptDataHolder, cashProfileID, false);
			this.DomainCommon.MessageEvent += new DomainCommon.MessageEventHandler(this.OnDomainMessageEvent);
			this.receipt = DeserializeReceipt(restaurantReceiptData, this.DomainCommon);
			this.receipt.IsWebRestaurant = true;
		}

		/// <summary>
		/// Создаёт чек с параметрами по умолчанию (имя кассира, id кассы и т.г.) 
		/// Если чек ранее был открыт, перед созданием нового чека предыдущий аннулируется
		/// </summary>
		public override bool Open()
		{
			return this.Open(false);
		}

		/// <summary>
		/// Создаёт чек с параметрами по умолчанию (имя кассира, id кассы и т.г.) 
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

			this.DomainCommon = new DomainCommon(this.SessID, this.SAreaID, this.SystemID, cashierID, cashierName, this.WorkdayID, this.PrintManager, this.ReceiptDataHolder, this.CashProfileID, false);
			this.DomainCommon.MessageEvent += new DomainCommon.MessageEventHandler(this.OnDomainMessageEvent);
			this.receipt = new Receipt(this.DomainCommon, Receipt.ReceiptType.Fiscal, 0, useExternalBankTerminal, SystemType);
			this.DomainMessageFlag = false;
			this.receipt.Open();
			CashDeskDomainService.TakeOpenReceipt(this.receipt);
			return !this.DomainMessageFlag;
		}

		/// <summary>
		/// Установка количества игр для для игрового автомата
		/// </summary>
		/// <param name="receiptItemIndex">Индекс позииции чека</param>
		/// <param name="gamesCount">Количество игр</param>
		public void SetGamesCount(int receiptItemIndex, int gamesCount)
		{
			this.CheckCreated();

			if(gamesCount < 0)
				throw new System.ArgumentOutOfRangeException("gamesCount is negative");

			if(receiptItemIndex < 0 || receiptItemIndex >= this.receipt.ReceiptItems.Length)
				throw new System.ArgumentOutOfRangeException("receiptItemIndex");

			this.receipt.ReceiptItems[receiptItemIndex].GamesCount = gamesCount;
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

		/// <summary>
		/// Присвоить текущему чеку значение null.
		/// </summary>
		protected override void SetReceiptToNull()
		{
			this.receipt = null;
		}

		private static Receipt DeserializeReceipt(byte[] data, IDomainCommon domainCommon)
		{
			Receipt receipt;

			try
			{
				System.IO.MemoryStream memStream = new System.IO.MemoryStream(data);
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				binFormatter.Binder = new SerializedGraphBinder(typeof(Receipt));
				receipt = (Receipt)binFormatter.Deserialize(memStream);
				receipt.InitAfterDeserialization(domainCommon, true);
			}
			catch(Exception exp)
			{
				Log.Write(exp, null);
				throw;
			}

			return receipt;
		}
	}
}
