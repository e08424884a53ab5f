// The restaurant order: a receipt bound to a hall, a table and an order number, whose items are
// sent to the restaurant server (IRestaurantReceiptService) as the order is taken.
using System;
using QuaneRen.Devices.Printers;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	[Serializable]
	public class RestaurantReceipt : Receipt
	{
		[NonSerialized]
		private IRestaurantReceiptService restaurantReceiptService;
		private int hallNumber;
		private int placeNumber;
		private int orderNumber;
		private int chairNumber;
		private int guestCount = 1;
		private bool isSelfServiceMode;
		private bool noFirstSaved = true;
		private bool printOrderFlag;
		private GrpInfo currentGrp;

		public RestaurantReceipt(IDomainCommon domainCommon, IRestaurantReceiptService restaurantReceiptService, ReceiptType receiptType, int receiptSlot)
			: this(domainCommon, restaurantReceiptService, receiptType, receiptSlot, false)
		{
		}

		/// <param name="isSelfServiceMode">Заказ киоска самообслуживания.</param>
		public RestaurantReceipt(IDomainCommon domainCommon, IRestaurantReceiptService restaurantReceiptService, ReceiptType receiptType, int receiptSlot, bool isSelfServiceMode)
			: base(domainCommon, receiptType, receiptSlot)
		{
			this.restaurantReceiptService = restaurantReceiptService;
			this.isSelfServiceMode = isSelfServiceMode;
		}

		public void InitAfterDeserialization(IDomainCommon domainCommon, IRestaurantReceiptService restaurantReceiptService, bool doNotCheckPrintError)
		{
			this.restaurantReceiptService = restaurantReceiptService;
			InitAfterDeserialization(domainCommon, doNotCheckPrintError);
		}

		/// <summary>
		/// Зал, стол и номер заказа (0 - новый заказ).
		/// </summary>
		public void SetOrderData(int hallNumber, int placeNumber, int orderNumber)
		{
			this.hallNumber = hallNumber;
			this.placeNumber = placeNumber;
			this.orderNumber = orderNumber;
		}

		public int HallNumber { get { return hallNumber; } set { hallNumber = value; } }
		public int PlaceNumber { get { return placeNumber; } set { placeNumber = value; } }
		public int OrderNumber { get { return orderNumber; } set { orderNumber = value; } }
		public int ChairNumber { get { return chairNumber; } set { chairNumber = value; } }
		public int GuestCount { get { return guestCount; } set { guestCount = value; } }
		public bool IsSelfServiceMode { get { return isSelfServiceMode; } }
		public bool NoFirstSaved { get { return noFirstSaved; } set { noFirstSaved = value; } }
		public GrpInfo CurrentGrp { get { return currentGrp; } set { currentGrp = value; } }

		/// <summary>
		/// Стол заказа в залах профиля.
		/// </summary>
		public CashProfile.Place Place
		{
			get { return DomainCommon.CurrentCashProfile.HallProfile.GetPlace(hallNumber, placeNumber); }
		}

		/// <summary>
		/// Тарифицируемый стол добавляет в заказ свою тарификационную позицию.
		/// </summary>
		protected override bool UseTariffication
		{
			get
			{
				CashProfile.Place place = Place;
				return place != null && place.IsTariffication;
			}
		}

		protected override int? TarifficationCode
		{
			get { return DomainCommon.CurrentCashProfile.HallProfile.GetTarifficationCode(hallNumber, placeNumber); }
		}

		/// <summary>
		/// Отметка о печати заказа (ее снимает право ReleasePrintOrderFlag); отправка заказа на сервер ее не ставит:
		/// заказ без отметки официант еще редактирует (082 TableViewMode).
		/// </summary>
		public bool PrintOrderFlag { get { return printOrderFlag; } }

		/// <summary>
		/// Есть позиции, изменившиеся после последней отправки заказа.
		/// </summary>
		public bool NeedOnlinePrint
		{
			get
			{
				foreach (ReceiptItem item in ReceiptItems)
				{
					if (item.IsCancel ? item.IsSaved : item.Count != item.RestForCanceledItemCount)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Отправляет заказ на сервер и отмечает позиции сохранёнными.
		/// </summary>
		public bool OnlinePrint()
		{
			// nothing changed since the last sending: nothing to print, no failure (120 reports false as a printing error)
			if (!NeedOnlinePrint)
				return true;
			restaurantReceiptService.SaveToServer(this);
			SetIsSaved();
			return true;
		}

		/// <summary>
		/// Заказ для принтера заказов.
		/// </summary>
		public PrinterOrderInfo GetInfo()
		{
			PrinterOrderInfo info = new PrinterOrderInfo();
			info.OrderNum = orderNumber;
			return info;
		}

		public void SetIsSaved()
		{
			foreach (ReceiptItem item in ReceiptItems)
				item.SetSaved();
			noFirstSaved = false;
		}

		protected override bool AfterCancel()
		{
			if (!noFirstSaved)
				restaurantReceiptService.DeleteFromServer(this);
			return true;
		}

		protected override void Close(bool save)
		{
			bool wasSaved = !noFirstSaved;
			base.Close(save);
			if (save && wasSaved)
				restaurantReceiptService.DeleteFromServer(this);
			noFirstSaved = true;
			printOrderFlag = false;
		}
	}
}
