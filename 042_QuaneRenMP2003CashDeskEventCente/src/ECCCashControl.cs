using System;
using System.Collections;
using System.Net.Sockets;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.Devices;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CashDesk.Globals;
using static QuaneRen.MP2003.CashDesk.Globals.CashProfile;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;

namespace QuaneRen.MP2003.CashDesk.EventCenterClients.ECCCashControl
{
	public class ECCCashControl : IEventCenterClient
	{
		#region Статические переменные

		const string protocolVer210 = "2.10";

		#endregion

		#region Параметры

		private string IPAddress
		{
			get
			{
				return CashProfile.GetUniqueInstance().Parameters.GetStringParameter(CashSPvg.adrServerCashControl);
			}
		}

		private int Port
		{
			get
			{
				string strPort = CashProfile.GetUniqueInstance().Parameters.GetStringParameter(CashSPvg.portCashControl);
				int port;
				// A port that is not numeric throws when the constructor reads it. The
				// constructor's catch logs the error and leaves the client closed.
				if (!int.TryParse(strPort, out port))
					throw new MPCashDeskException(CultureStrings.PortNotCorrect);

				return port;
			}
		}

		private int CashDeskNumber
		{
			get
			{
				return CashProfile.GetUniqueInstance().CashDeskId;
			}
		}

		private bool UseCashControl
		{
			get
			{
				return CashProfile.GetUniqueInstance().Parameters[CashPvg.UseCashControl];
			}
		}

		private bool UseTCP
		{
			get
			{
				return false;
			}
		}

		private bool UseProtocolVer21
		{
			get
			{
				string protocolVer = CashProfile.GetUniqueInstance().Parameters.GetStringParameter(CashSPvg.protocolVerCashControl);
				// Only the exact string "2.10" selects the 2.10 layout. Any other value, including
				// an empty one, gives the 2.0 layout. The setting is reread on every event, so a
				// change takes effect without a restart.
				return protocolVer == protocolVer210;
			}
		}

		private int SmenaId
		{
			get
			{
				return 1;
			}
		}

		private string FiscalDeviceId
		{
			get
			{
				return "";
			}
		}

		#endregion

		#region Конструктор

		public ECCCashControl()
		{
			// When the feature is off, no socket is created and isOpen stays false, so OnEvent
			// never builds packets.
			if (!UseCashControl)
				return;

			try
			{
				// Each till sends to the configured port plus its own till id. For example, port
				// 5000 on till 3 gives 5003. UdpClient with a host and port only fixes the default
				// destination; no connection is made. An unresolvable host or an out-of-range port
				// throws, which leaves the client closed.
				socket = new UdpClient(IPAddress, Port + CashDeskNumber);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				// Configuration errors are logged, not rethrown, so till start-up goes on. isOpen
				// stays false and every later event is ignored.
				return;
			}

			isOpen = true;
		}
		#endregion

		#region Обработчик событий

		bool isOpen;
		private UdpClient socket;

		public string ClientName
		{
			get { return "Видеонаблюдение CashControl"; }
		}

		public void OnEvent(CashDeskEvents eventCode, Hashtable parameters)
		{
			try
			{
				if (!EvenNeedLog(eventCode))
					return;
				
				// The version is read once per event, so every packet built for one event uses the
				// same layout.
				bool protocolVer21 = UseProtocolVer21;
				CashControlPacket packet = new CashControlPacket(protocolVer21);

				CashProfile zKon = CashProfile.GetUniqueInstance();

				switch (eventCode)
				{
					// Событие - вход в интерфейс
					case CashDeskEvents.CashDeskEventLogon:
						packet.PacketCommand = CashControlPacket.Command.LogOn;
						break;

					// Событие добавления товара в чек
					case CashDeskEvents.CashDeskEventSale:
						if (
							parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECOBJ) &&
							parameters.Contains(CashDeskEventInfo.cashDeskEventInfoARTOBJ) &&
							parameters.Contains(CashDeskEventInfo.cashDeskEventInfoDEVOBJ)
						   )
						{
							packet.PacketCommand = CashControlPacket.Command.AddArt;
							Article article = (Article)parameters[CashDeskEventInfo.cashDeskEventInfoARTOBJ];
							Receipt receipt = (Receipt)parameters[CashDeskEventInfo.cashDeskEventInfoRECOBJ];
							CashProfile.Device dev = (CashProfile.Device)parameters[CashDeskEventInfo.cashDeskEventInfoDEVOBJ];

							// Field order is the wire format. Each AddXxx call appends one field,
							// so reordering these calls or dropping the version-gated ones shifts
							// every later field the server reads.
							packet.AddInt(receipt.Type == Receipt.ReceiptType.simpleSale ? 1 : 2);	// Тип документа 1-прод 2-врзвр
							packet.AddSymbset(receipt.SystemNumber.ToString());	// № документа клиента
							if (protocolVer21)
								packet.AddSymbset(receipt.SystemNumber.ToString());	// ИД документа бэк-офиса
							packet.AddInt(-1);	// № фискального документа
							packet.AddSymbset(article.BarCode);	// Штрих код товара
							packet.AddSymbset(article.ArticleCode.ToString()); // Код товара
							packet.AddString(article.ArticleName);	// Название товара
							packet.AddMoney(article.Price); // Цена товара
							packet.AddQuant(article.Count);	// Кол-во товара
							// The line sum is computed here as price times count. The item events
							// elsewhere send the item's own Cost instead.
							packet.AddMoney(article.Price * article.Count); // Сумма по строке Цена * Кол-во
							if (protocolVer21)
								packet.AddInt(980);	// Код валюты
							packet.AddMoney(receipt.ReceiptSum);	// Итоговая сумма по чеку
							packet.AddInt(dev.DeviceType == DeviceType.Fiscal ? 2 : 1); // Тип документа: 1 - чек; 2 - накладная
							packet.AddSymbset("");	// Номер карты участника программы лояльности
							packet.AddSymbset("");	// Тип карты участника программы лояльности
							packet.AddInt(0);	// Способ определения цены
							packet.AddMoney(receipt.TotalDiscount);	// Сумма скидки
						}
						break;

					// Открытие чека 
					case CashDeskEvents.CashDeskEventOpenReceipt:
						if (parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECOBJ))
						{
							packet.PacketCommand = CashControlPacket.Command.BeginDoc;
							Receipt receipt = (Receipt)parameters[CashDeskEventInfo.cashDeskEventInfoRECOBJ];
							packet.AddInt(receipt.Type == Receipt.ReceiptType.simpleSale ? 1 : 2); // Тип документа 1-прод 2-врзвр
							packet.AddSymbset(receipt.SystemNumber.ToString()); // № документа клиента
							if (protocolVer21)
							{
								packet.AddSymbset(receipt.SystemNumber.ToString()); // ИД документа бэк-офиса
								packet.AddSymbset(FiscalDeviceId);	// ИД фискального устройства
								packet.AddInt(SmenaId);		// ИД смены
							}
							packet.AddString("");	// Доп. инфо по документу
						}
						break;

					// Отложить чек
					case CashDeskEvents.CashDeskEventEditReceipt:
						// This event is reported only under protocol 2.10. Under 2.0 no command is
						// set and nothing is sent.
						if (protocolVer21 && 
							parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECOBJ) && 
							parameters.Contains(CashDeskEventInfo.cashDeskEventInfoOLDRECOBJ)
							)
						{
							Receipt receipt = (Receipt)parameters[CashDeskEventInfo.cashDeskEventInfoRECOBJ];
							Receipt oldReceipt = (Receipt)parameters[CashDeskEventInfo.cashDeskEventInfoOLDRECOBJ];

							if (receipt.IsOpen)
							{
								packet.PacketCommand = CashControlPacket.Command.PosponDoc;
								packet.AddInt(receipt.Type == Receipt.ReceiptType.simpleSale ? 1 : 2); // Тип
								packet.AddSymbset(receipt.SystemNumber.ToString()); // № бумажного чека
								packet.AddSymbset(receipt.SystemNumber.ToString()); // ИД документа бэк-офиса
								packet.AddSymbset(FiscalDeviceId);	// ИД фискального устройства
								packet.AddInt(SmenaId);		// ИД смены
								packet.AddInt(0);	// Причина закрытия
								WriteData(packet);

								// A fresh packet is needed after the postpone packet is sent. If
								// the old one were reused, the restore fields would be appended
								// after the postpone fields under a new command. If oldReceipt is
								// not open, this empty packet has no command and WriteData drops
								// it.
								packet = new CashControlPacket(protocolVer21);
							}
							
							// Both the postpone packet and the restore packet can go out for one
							// event. The restore packet takes its type and number from oldReceipt,
							// so each packet carries its own document number.
							if (oldReceipt.IsOpen)
							{
								packet.PacketCommand = CashControlPacket.Command.RestoreDoc;
								packet.AddInt(oldReceipt.Type == Receipt.ReceiptType.simpleSale ? 1 : 2); // Тип документа 1-прод 2-врзвр
								packet.AddSymbset(oldReceipt.SystemNumber.ToString()); // № бумажного чека
								packet.AddSymbset(oldReceipt.SystemNumber.ToString()); // ИД документа бэк-офиса
								packet.AddSymbset(FiscalDeviceId);	// ИД фискального устройства
								packet.AddInt(SmenaId);		// ИД смены
							}
						}
						break;

					// Удаление
					case CashDeskEvents.CashDeskEventSaleRemove:
						if (parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECOBJ) &&
							parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECITEMOBJ))
						{
							packet.PacketCommand = CashControlPacket.Command.DeleteArt;
							Receipt.ReceiptItem receiptItem = (Receipt.ReceiptItem)parameters[CashDeskEventInfo.cashDeskEventInfoRECITEMOBJ];
							Receipt receipt = (Receipt)parameters[CashDeskEventInfo.cashDeskEventInfoRECOBJ];

							packet.AddInt(receipt.Type == Receipt.ReceiptType.simpleSale ? 1 : 2);	// Тип документа 1-прод 2-врзвр
							packet.AddSymbset(receipt.SystemNumber.ToString());	// № документа клиента
							if (protocolVer21)
								packet.AddSymbset(receipt.SystemNumber.ToString());	// ИД документа бэк-офиса
							packet.AddInt(-1);	// № фискального документа
							packet.AddSymbset(receiptItem.BarCode);	// Штрих код товара
							packet.AddSymbset(receiptItem.ArticleCode.ToString()); // Код товара
							packet.AddString(receiptItem.ArticleName);	// Название товара
							packet.AddMoney(receiptItem.Price); // Цена товара
							packet.AddQuant(receiptItem.Count);	// Кол-во товара
							packet.AddMoney(receiptItem.Cost); // Сумма по строке Цена * Кол-во
							if (protocolVer21)
								packet.AddInt(980);	// Код валюты
							packet.AddMoney(receipt.ReceiptSum); // Итоговая сумма по чеку
							packet.AddSymbset("");	// Номер карты участника программы лояльности
							packet.AddSymbset("");	// Тип карты участника программы лояльности
							packet.AddMoney(receiptItem.TotalDiscountSum);	// Сумма скидки по позиции
							packet.AddMoney(receipt.TotalDiscount);	// Всего скидки
						}
						break;

					// Закрытие чека с итогом
					case CashDeskEvents.CashDeskEventSubTotal:
						if (parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECOBJ) &&
							parameters.Contains(CashDeskEventInfo.cashDeskEventInfoPAYMENTDATA))
						{
							packet.PacketCommand = CashControlPacket.Command.Total;
							Receipt receipt = (Receipt)parameters[CashDeskEventInfo.cashDeskEventInfoRECOBJ];
							packet.AddInt(receipt.Type == Receipt.ReceiptType.simpleSale ? 1 : 2); // Тип документа 1-прод 2-врзвр
							packet.AddSymbset(receipt.SystemNumber.ToString()); // № документа клиента
							if (protocolVer21)
							{
								packet.AddSymbset(receipt.SystemNumber.ToString()); // ИД документа бэк-офиса
								packet.AddSymbset(FiscalDeviceId);	// ИД фискального устройства
								int fisc;
								// The shift field here carries the receipt's fiscal number, parsed
								// as an integer. A missing or non-numeric fiscal number sends 0.
								// Other commands send the fixed SmenaId in this position instead.
								packet.AddInt(int.TryParse(receipt.FiscalNumber, out fisc) ? fisc : 0);		// ИД смены
							}
							packet.AddInt(1);	// Тип итога
							if (protocolVer21)
								packet.AddInt(980);	// Код валюты
							packet.AddMoney(receipt.ReceiptSum); // Сумма по чеку
							packet.AddMoney(receipt.TotalDiscount);	// Сумма скидки
							packet.AddInt(0);	// Причина закрытия
							// The Total packet is sent right away, without the trailing 0 added at
							// the end of OnEvent. The Payment packet that follows is built on a
							// fresh packet and is sent by the common WriteData call after the
							// switch.
							WriteData(packet);

							packet = new CashControlPacket(protocolVer21);
						}

						// The condition repeats the one above it, so Total and Payment are always
						// sent together, in that order, or neither is sent.
						if (parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECOBJ) &&
							parameters.Contains(CashDeskEventInfo.cashDeskEventInfoPAYMENTDATA))
						{
							packet.PacketCommand = CashControlPacket.Command.Payment;
							Receipt receipt = (Receipt)parameters[CashDeskEventInfo.cashDeskEventInfoRECOBJ];

							PaymentData data = (PaymentData)parameters[CashDeskEventInfo.cashDeskEventInfoPAYMENTDATA];
							// Payment types that no case below lists fall back to Cash. Coupon
							// payments are reported as Credit.
							CashControlPacket.PayType payType = CashControlPacket.PayType.Cash;
							
							switch (data.PaymentType)
							{
								case CashDeskPaymentType.cdptCredit:
									payType = CashControlPacket.PayType.Credit;
									break;

								case CashDeskPaymentType.cdptEPayment:
								case CashDeskPaymentType.cdptPayCard:
									payType = CashControlPacket.PayType.Card;
									break;
								
								case CashDeskPaymentType.cdptCash:
									payType = CashControlPacket.PayType.Cash;
									break;
								
								case CashDeskPaymentType.cdptCoupon:
									payType = CashControlPacket.PayType.Credit;
									break;
							}
							
							packet.AddInt(receipt.Type == Receipt.ReceiptType.simpleSale ? 1 : 2); // Тип документа 1-прод 2-врзвр
							packet.AddSymbset(receipt.SystemNumber.ToString()); // № документа клиента
							if (protocolVer21)
							{
								packet.AddSymbset(receipt.SystemNumber.ToString()); // ИД документа бэк-офиса
								packet.AddInt(980);	// Код валюты
							}
							packet.AddMoney(receipt.ReceiptSum); // Итоговая сумма по чеку
							packet.AddMoney(receipt.TotalDiscount);	// Сумма скидки
							packet.AddInt((int)payType);	// Тип
							// The change-present flag is always 1, even for card or credit
							// payments, where no change is given.
							packet.AddInt(1);	// Признак наличия сдачи
							packet.AddSymbset("");	// Валюта
							if (protocolVer21)
							{
								packet.AddString("");	// Информация о банковской карте
								packet.AddInt(1);	// Тип документа: платежный\возвратный\зачисление средств
								packet.AddString("");	// описание операции
								packet.AddSymbset("");	// номер платежной карты банка
							}

							// Может передаваться : Наличные - вся сумма, выданная покупателем; 
							// Карточка - только сумма чека; Чек - только сумма чека; Сертификат - только сумма чека;
							// Кредитка - только сумма чека
							// (Для приходя было так. Для продажи считаю, что нужно считать как для возврат прихода)
							packet.AddMoney(data.Summa);
							// Change is sent only under protocol 2.0, as the amount paid minus the
							// receipt sum. For example, 200.00 paid on a 153.40 receipt sends
							// 46.60. The value is negative if the amount paid is less than the
							// sum. Under 2.10 this field is absent and the packet ends with the
							// amount paid.
							if (!protocolVer21)
							{
								// Сумма сдачи
								packet.AddMoney(data.Summa - receipt.ReceiptSum);

							}
						}
						break;

					// Отказ от чека
					case CashDeskEvents.CashDeskEventCancelReceipt:
						if (parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECOBJ))
						{
							packet.PacketCommand = CashControlPacket.Command.CancelDoc;
							Receipt receipt = (Receipt)parameters[CashDeskEventInfo.cashDeskEventInfoRECOBJ];
							packet.AddInt(receipt.Type == Receipt.ReceiptType.simpleSale ? 1 : 2); // Тип документа 1-прод 2-врзвр
							packet.AddSymbset(receipt.SystemNumber.ToString()); // № документа клиента
							if (protocolVer21)
							{
								packet.AddSymbset(receipt.SystemNumber.ToString()); // ИД документа бэк-офиса
								packet.AddSymbset(FiscalDeviceId);	// ИД фискального устройства
								packet.AddSymbset("");	// Признак печати фискального документа
								packet.AddInt(980);	// Код валюты
							}
							packet.AddMoney(receipt.ReceiptSum); // Сумма по чеку
							packet.AddMoney(receipt.TotalDiscount);	// Сумма скидки
						}
						break;

					// Изменение позиции товара
					case CashDeskEvents.CashDeskEventSaleWantPrice:
						if (parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECOBJ) &&
							parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECITEMOBJ))
						{
							packet.PacketCommand = CashControlPacket.Command.ChangeArtCount;
							Receipt.ReceiptItem receiptItem = (Receipt.ReceiptItem)parameters[CashDeskEventInfo.cashDeskEventInfoRECITEMOBJ];
							Receipt receipt = (Receipt)parameters[CashDeskEventInfo.cashDeskEventInfoRECOBJ];

							packet.AddInt(receipt.Type == Receipt.ReceiptType.simpleSale ? 1 : 2);	// Тип документа 1-прод 2-врзвр
							packet.AddSymbset(receipt.SystemNumber.ToString());	// № документа клиента
							if (protocolVer21)
								packet.AddSymbset(receipt.SystemNumber.ToString());	// ИД документа бэк-офиса
							packet.AddInt(-1);	// № фискального документа
							packet.AddSymbset(receiptItem.BarCode);	// Штрих код товара
							packet.AddSymbset(receiptItem.ArticleCode.ToString()); // Код товара
							packet.AddString(receiptItem.ArticleName);	// Название товара
							packet.AddMoney(receiptItem.Price); // Цена товара
							packet.AddQuant(receiptItem.Count);	// Кол-во товара
							packet.AddMoney(receiptItem.Cost); // Сумма по строке Цена * Кол-во
							if (protocolVer21)
								packet.AddInt(980);	// Код валюты
							packet.AddMoney(receipt.ReceiptSum); // Итоговая сумма по чеку
							packet.AddSymbset("");	// Номер карты участника программы лояльности
							packet.AddSymbset("");	// Тип карты участника программы лояльности
							packet.AddMoney(receiptItem.TotalDiscountSum);	// Сумма скидки по позиции
							packet.AddMoney(receipt.TotalDiscount);	// Всего скидки
						}
						break;

					// Выбор количества единиц товара
					case CashDeskEvents.CashDeskEventSaleCount:
						if (parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECOBJ) &&
							parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECITEMOBJ))
						{
							packet.PacketCommand = CashControlPacket.Command.ChangeArtCount;
							Receipt.ReceiptItem receiptItem = (Receipt.ReceiptItem)parameters[CashDeskEventInfo.cashDeskEventInfoRECITEMOBJ];
							Receipt receipt = (Receipt)parameters[CashDeskEventInfo.cashDeskEventInfoRECOBJ];

							packet.AddInt(receipt.Type == Receipt.ReceiptType.simpleSale ? 1 : 2);	// Тип документа 1-прод 2-врзвр
							packet.AddSymbset(receipt.SystemNumber.ToString());	// № документа клиента
							if (protocolVer21)
								packet.AddSymbset(receipt.SystemNumber.ToString());	// ИД документа бэк-офиса
							packet.AddInt(-1);	// № фискального документа
							packet.AddSymbset(receiptItem.BarCode);	// Штрих код товара
							packet.AddSymbset(receiptItem.ArticleCode.ToString()); // Код товара
							packet.AddString(receiptItem.ArticleName);	// Название товара
							packet.AddMoney(receiptItem.Price); // Цена товара
							packet.AddQuant(receiptItem.Count);	// Кол-во товара
							packet.AddMoney(receiptItem.Cost); // Сумма по строке Цена * Кол-во
							if (protocolVer21)
								packet.AddInt(980);	// Код валюты
							packet.AddMoney(receipt.ReceiptSum); // Итоговая сумма по чеку
							packet.AddSymbset("");	// Номер карты участника программы лояльности
							packet.AddSymbset("");	// Тип карты участника программы лояльности
							packet.AddMoney(receiptItem.TotalDiscountSum);	// Сумма скидки по позиции
							packet.AddMoney(receipt.TotalDiscount);	// Всего скидки
						}
						break;

					// Открытие смены
					case CashDeskEvents.CashDeskEventOpenCashier:
						if (protocolVer21)
						{
							packet.PacketCommand = CashControlPacket.Command.OpenSmena;
							packet.AddSymbset(FiscalDeviceId);	// ИД фискального устройства
							packet.AddInt(SmenaId);		// ИД смены
						}
						break;

					// Закрытие смены
					case CashDeskEvents.CashDeskEventCloseCashier:
						if (protocolVer21)
						{
							packet.PacketCommand = CashControlPacket.Command.CloseSmena;
							packet.AddSymbset(FiscalDeviceId);	// ИД фискального устройства
							packet.AddInt(SmenaId);		// ИД смены
						}
						break;

					// Внесение/изъятие
					case CashDeskEvents.CashDeskEventOperationCash:
						if (parameters.Contains(CashDeskEventInfo.cashDeskEventInfoCASHINCOUTTYPE) &&
							parameters.Contains(CashDeskEventInfo.cashDeskEventInfoSUMM))
						{
							bool cashIn = (bool)parameters[CashDeskEventInfo.cashDeskEventInfoCASHINCOUTTYPE];
							// Cash in maps to MoneyPut with document type 9, and cash out maps to
							// MoneyRemove with type 8.
							packet.PacketCommand = cashIn ? CashControlPacket.Command.MoneyPut : CashControlPacket.Command.MoneyRemove;
							packet.AddInt(cashIn ? 9 : 8);	// Тип документа 
							packet.AddSymbset("-1");	// № документа клиента
							if (protocolVer21)
							{
								packet.AddSymbset("-1");	// ИД документа бэк-офиса
								packet.AddSymbset(FiscalDeviceId);	// ИД фискального устройства
								packet.AddSymbset(""); // Информация по документу
							}
							packet.AddSymbset(""); // Ответственное лицо
							if (protocolVer21)
								packet.AddInt(parameters.ContainsKey(CashDeskEventInfo.cashDeskEventInfoCURRENCYTYPE) ? 
									(int)parameters[CashDeskEventInfo.cashDeskEventInfoCURRENCYTYPE] : 980); // Код валюты
							// SUM in money.
							if (parameters.ContainsKey(CashDeskEventInfo.cashDeskEventInfoSUMMDECIMAL))
								packet.AddString(((decimal)parameters[CashDeskEventInfo.cashDeskEventInfoSUMMDECIMAL]).ToString("0.##"));
							else
								packet.AddMoney((Money)parameters[CashDeskEventInfo.cashDeskEventInfoSUMM]);			// Сумма
						}
						break;

					// Открытие денежного ящика
					case CashDeskEvents.CashDeskEventOpenMoneyBox:
						packet.PacketCommand = CashControlPacket.Command.OpenCashBox;
						packet.AddInt(-1);	// Тип документа
						packet.AddSymbset("-1");	// № документа клиента
						if (protocolVer21)
						{
							packet.AddSymbset("-1");	// ИД документа бэк-офиса
							packet.AddSymbset(FiscalDeviceId);	// ИД фискального устройства
						}
						break;

					// Изменение количества из off-line
					case CashDeskEvents.CashDeskEventOfflineSale:
						if (parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECOBJ) &&
							parameters.Contains(CashDeskEventInfo.cashDeskEventInfoOFFLINEITEM))
						{
							packet.PacketCommand = CashControlPacket.Command.ChangeArtCount;
							Receipt.OfflineReceiptItem receiptItem = (Receipt.OfflineReceiptItem)parameters[CashDeskEventInfo.cashDeskEventInfoOFFLINEITEM];
							Receipt receipt = (Receipt)parameters[CashDeskEventInfo.cashDeskEventInfoRECOBJ];

							packet.AddInt(receipt.Type == Receipt.ReceiptType.simpleSale ? 1 : 2);	// Тип документа 1-прод 2-врзвр
							packet.AddSymbset(receipt.SystemNumber.ToString());	// № документа клиента
							if (protocolVer21)
								packet.AddSymbset(receipt.SystemNumber.ToString());	// ИД документа бэк-офиса
							packet.AddInt(-1);	// № фискального документа
							packet.AddSymbset(receiptItem.BarCode);	// Штрих код товара
							packet.AddSymbset(receiptItem.ArticleCode.ToString()); // Код товара
							packet.AddString(receiptItem.ArticleName);	// Название товара
							packet.AddMoney(receiptItem.Price); // Цена товара
							packet.AddQuant(receiptItem.Count);	// Кол-во товара
							packet.AddMoney(receiptItem.Cost); // Сумма по строке Цена * Кол-во
							if (protocolVer21)
								packet.AddInt(980);	// Код валюты
							packet.AddMoney(receipt.ReceiptSum); // Итоговая сумма по чеку
							packet.AddSymbset("");	// Номер карты участника программы лояльности
							packet.AddSymbset("");	// Тип карты участника программы лояльности
							packet.AddMoney(receiptItem.TotalDiscountSum);	// Сумма скидки по позиции
							packet.AddMoney(receipt.TotalDiscount);	// Всего скидки
						}
						break;

					// События регистрации участника программы лояльности
					case CashDeskEvents.CashDeskEventRegisterMemberOfALoyaltyProgram:
						if (parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECOBJ))
						{
							packet.PacketCommand = CashControlPacket.Command.RegisterCard;
							Receipt receipt = (Receipt)parameters[CashDeskEventInfo.cashDeskEventInfoRECOBJ];
							// Only the receipt key is checked. A missing client or device entry
							// gives null here, and the null reference exception is logged by the
							// catch, so neither this packet nor the discount packet after it is
							// sent.
							Client client = (Client)parameters[CashDeskEventInfo.cashDeskEventInfoCLIENTDATA];
							CashProfile.Device dev = (CashProfile.Device)parameters[CashDeskEventInfo.cashDeskEventInfoDEVOBJ];

							packet.AddInt(receipt.Type == Receipt.ReceiptType.simpleSale ? 1 : 2); // Тип документа 1-прод 2-врзвр
							packet.AddSymbset(receipt.SystemNumber.ToString()); // № документа клиента
							if (protocolVer21)
								packet.AddSymbset(receipt.SystemNumber.ToString()); // ИД документа бэк-офиса
							packet.AddInt(dev.DeviceType == DeviceType.Fiscal ? 2 : 1); // Тип документа
							packet.AddInt(3);	// Тип операции
							packet.AddSymbset((string)parameters[CashDeskEventInfo.cashDeskEventInfoCARDNUMBER]);	// № карты
							packet.AddString(client.ClientName);	// Имя участника
							if (protocolVer21)
							{
								packet.AddString(client.CardName);	// Название дисконтной карты
								packet.AddInt(1);		// Признак бонусности
							}
							packet.AddInt(0);	// Причина закрытия
							// The card registration packet is sent immediately. The SetDocDiscount
							// packet built below then goes out through the common send at the end
							// of the method.
							WriteData(packet);

							packet = new CashControlPacket(protocolVer21);
						}

						// Также пихать сумму скидки.
						if (parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECOBJ))
						{
							packet.PacketCommand = CashControlPacket.Command.SetDocDiscount;
							Receipt receipt = (Receipt)parameters[CashDeskEventInfo.cashDeskEventInfoRECOBJ];

							packet.AddInt(receipt.Type == Receipt.ReceiptType.simpleSale ? 1 : 2); // Тип документа 1-прод 2-врзвр
							packet.AddSymbset(receipt.SystemNumber.ToString()); // № документа клиента
							if (protocolVer21)
							{
								packet.AddSymbset(receipt.SystemNumber.ToString()); // ИД документа бэк-офиса
								packet.AddInt(980);	// Код валюты
							}
							packet.AddMoney(receipt.ReceiptSum); // Сумма по чеку
							packet.AddSymbset("");	// Код измерения
							packet.AddSymbset((string)parameters[CashDeskEventInfo.cashDeskEventInfoCARDNUMBER]); // Дисконтная карта
							// The document discount is sent negated. For example, a TotalDiscount
							// of 15.00 is sent as -15.00. The other discount commands below do the
							// same.
							packet.AddMoney(new Money(-receipt.TotalDiscount.DecimalAmount));
						}
						break;
					
					// Регистрация карточки покупателя
					case CashDeskEvents.CashDeskEventRegisterMemberOfACardHolderProgram:
						if (parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECOBJ))
						{
							packet.PacketCommand = CashControlPacket.Command.SetDocDiscount;
							Receipt receipt = (Receipt)parameters[CashDeskEventInfo.cashDeskEventInfoRECOBJ];

							packet.AddInt(receipt.Type == Receipt.ReceiptType.simpleSale ? 1 : 2); // Тип документа 1-прод 2-врзвр
							packet.AddSymbset(receipt.SystemNumber.ToString()); // № документа клиента
							if (protocolVer21)
							{
								packet.AddSymbset(receipt.SystemNumber.ToString()); // ИД документа бэк-офиса
								packet.AddInt(980);	// Код валюты
							}
							packet.AddMoney(receipt.ReceiptSum); // Сумма по чеку
							packet.AddSymbset("");	// Код измерения
							packet.AddSymbset("");	// Дисконтная карта
							packet.AddMoney(new Money(-receipt.TotalDiscount.DecimalAmount));
						}
						break;
					
					// Регистрация скидки
					case CashDeskEvents.CashDeskEventDocumentDiscountRegistered:
						if (parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECOBJ))
						{
							packet.PacketCommand = CashControlPacket.Command.SetDocDiscount;
							Receipt receipt = (Receipt)parameters[CashDeskEventInfo.cashDeskEventInfoRECOBJ];

							packet.AddInt(receipt.Type == Receipt.ReceiptType.simpleSale ? 1 : 2); // Тип документа 1-прод 2-врзвр
							packet.AddSymbset(receipt.SystemNumber.ToString()); // № документа клиента
							if (protocolVer21)
							{
								packet.AddSymbset(receipt.SystemNumber.ToString()); // ИД документа бэк-офиса
								packet.AddInt(980);	// Код валюты
							}
							packet.AddMoney(receipt.ReceiptSum); // Сумма по чеку
							packet.AddSymbset("");	// Код измерения
							packet.AddSymbset("");	// Дисконтная карта
							packet.AddMoney(new Money(-receipt.TotalDiscount.DecimalAmount));
						}
						break;

					// Регистрация скидки по позиции
					case CashDeskEvents.CashDeskEventReceiptItemDiscountRegistered:
						if (parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECOBJ) &&
							parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECITEMOBJ))
						{
							packet.PacketCommand = CashControlPacket.Command.SetArtDiscount;
							Receipt.ReceiptItem receiptItem = (Receipt.ReceiptItem)parameters[CashDeskEventInfo.cashDeskEventInfoRECITEMOBJ];
							Receipt receipt = (Receipt)parameters[CashDeskEventInfo.cashDeskEventInfoRECOBJ];

							packet.AddInt(receipt.Type == Receipt.ReceiptType.simpleSale ? 1 : 2);	// Тип документа 1-прод 2-врзвр
							packet.AddSymbset(receipt.SystemNumber.ToString());	// № документа клиента
							if (protocolVer21)
								packet.AddSymbset(receipt.SystemNumber.ToString());	// ИД документа бэк-офиса
							// This discount packet sends 1 where the other item packets send -1
							// for the fiscal document number.
							packet.AddInt(1);	// № фискального документа
							packet.AddSymbset(receiptItem.BarCode);	// Штрих код товара
							packet.AddSymbset(receiptItem.ArticleCode.ToString()); // Код товара
							packet.AddString(receiptItem.ArticleName);	// Название товара
							packet.AddMoney(receiptItem.Price); // Цена товара
							packet.AddQuant(receiptItem.Count);	// Кол-во товара
							packet.AddMoney(receiptItem.Cost); // Сумма по строке Цена * Кол-во
							if (protocolVer21)
								packet.AddInt(980);	// Код валюты
							packet.AddMoney(receipt.ReceiptSum); // Итоговая сумма по чеку
							packet.AddSymbset("3");	// Тип акции
							packet.AddSymbset("111");	// Код акции
							packet.AddMoney(receiptItem.TotalDiscountSum);	// Сумма скидки по позиции
							packet.AddMoney(new Money(-receipt.TotalDiscount.DecimalAmount));
						}
						break;

					// Регистрация скидки по позиции
					case CashDeskEvents.CashDeskEventReceiptItemMarkDownRegistered:
						if (parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECOBJ) &&
							parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECITEMOBJ))
						{
							packet.PacketCommand = CashControlPacket.Command.SetArtDiscount;
							Receipt.ReceiptItem receiptItem = (Receipt.ReceiptItem)parameters[CashDeskEventInfo.cashDeskEventInfoRECITEMOBJ];
							Receipt receipt = (Receipt)parameters[CashDeskEventInfo.cashDeskEventInfoRECOBJ];

							packet.AddInt(receipt.Type == Receipt.ReceiptType.simpleSale ? 1 : 2);	// Тип документа 1-прод 2-врзвр
							packet.AddSymbset(receipt.SystemNumber.ToString());	// № документа клиента
							if (protocolVer21)
								packet.AddSymbset(receipt.SystemNumber.ToString());	// ИД документа бэк-офиса
							packet.AddInt(-1);	// № фискального документа
							packet.AddSymbset(receiptItem.BarCode);	// Штрих код товара
							packet.AddSymbset(receiptItem.ArticleCode.ToString()); // Код товара
							packet.AddString(receiptItem.ArticleName);	// Название товара
							packet.AddMoney(receiptItem.Price); // Цена товара
							packet.AddQuant(receiptItem.Count);	// Кол-во товара
							packet.AddMoney(receiptItem.Cost); // Сумма по строке Цена * Кол-во
							if (protocolVer21)
								packet.AddInt(980);	// Код валюты
							packet.AddMoney(receipt.ReceiptSum); // Итоговая сумма по чеку
							packet.AddSymbset("");
							packet.AddSymbset("");
							packet.AddMoney(receiptItem.TotalDiscountSum);	// Сумма скидки по позиции
							packet.AddMoney(new Money(-receipt.TotalDiscount.DecimalAmount));
						}
						break;

					// Событие - оплата выполнена 
					case CashDeskEvents.CashDeskEventSubTotalOK:
						if (parameters.Contains(CashDeskEventInfo.cashDeskEventInfoRECOBJ))
						{
							packet.PacketCommand = CashControlPacket.Command.EndDoc;
							Receipt receipt = (Receipt)parameters[CashDeskEventInfo.cashDeskEventInfoRECOBJ];
							packet.AddInt(receipt.Type == Receipt.ReceiptType.simpleSale ? 1 : 2);	// Тип документа 1-прод 2-врзвр
							packet.AddSymbset(receipt.SystemNumber.ToString());	// № документа клиента
							if (protocolVer21)
							{
								packet.AddSymbset(receipt.SystemNumber.ToString());	// ИД документа бэк-офиса
								packet.AddSymbset(FiscalDeviceId);	// ИД фискального устройства
								packet.AddInt(SmenaId);		// ИД смены
							}
							packet.AddString("");	// Доп. инфо по документу
						}
						break;

					case CashDeskEvents.CashDeskEventLogoff:
					case CashDeskEvents.CashDeskEventSetSum:
					case CashDeskEvents.CashDeskEventDelCard:
					case CashDeskEvents.CashDeskEventSubtotalFRError:
					case CashDeskEvents.cashDeskReceiptEventScanBarCode:
					case CashDeskEvents.CashDeskEventBegin99998:
					case CashDeskEvents.CashDeskEventKey:
					case CashDeskEvents.CashDeskEventRestore:
					case CashDeskEvents.cashDeskEventRestoreOk:
					case CashDeskEvents.CashDeskEventSynch:
					case CashDeskEvents.CashDeskEventReceiptScan:
					case CashDeskEvents.cashDeskEventDiscCardScan:
					case CashDeskEvents.CashDeskEventId:
					case CashDeskEvents.CashDeskEventIdBarCode:
					case CashDeskEvents.cashDeskEventSearchFindFail:
					case CashDeskEvents.CashDeskEventTestSound:
					case CashDeskEvents.cashDeskCashierKey:
					case CashDeskEvents.cashDeskOperationCashExCount:
					case CashDeskEvents.cashDeskOperationCashExWrong:
					case CashDeskEvents.cashDeskRegisterMarketCouponPC:
					case CashDeskEvents.cashDeskRegisterMarketCoupon:
					case CashDeskEvents.cashDeskCheckCouponByWeight:
					case CashDeskEvents.CashDeskEventClearCheck:
					case CashDeskEvents.CashDeskEndOperationCash:
					case CashDeskEvents.cashDeskEndOperationFR:
					case CashDeskEvents.cashDeskOperationCashError:
					case CashDeskEvents.cashDeskCheckWeightPriceError:
					case CashDeskEvents.cashDeskLocalSeriesToMachine:
					case CashDeskEvents.cashDeskLocalSeriesDone:
					case CashDeskEvents.cashDeskDiscount:
					case CashDeskEvents.cashDeskDiscountOK:
					case CashDeskEvents.cashDeskDiscountDiscount:
					case CashDeskEvents.cashDeskMessageOK:
					case CashDeskEvents.cashDeskMessageFail:
					case CashDeskEvents.cashDeskMessageRefresh:
					case CashDeskEvents.cashDeskVerificationModeCreated:
					case CashDeskEvents.cashDeskVerificationModeDestroyed:
					case CashDeskEvents.cashDeskUpgradeModeDestroyed:
					case CashDeskEvents.CashDeskEventCancelReceiptOpen:
					case CashDeskEvents.CashDeskEventCancelReceiptFR:
					case CashDeskEvents.cashDeskClearCheckConfirm:
					case CashDeskEvents.cashDeskSetArticlePrice:
					case CashDeskEvents.cashDeskSetArticlePriceQuery:
					case CashDeskEvents.cashDeskSetArticlePriceResult:
					case CashDeskEvents.cashDeskReceiptBarCodeFail:
					case CashDeskEvents.cashDeskBeforeSaleRemove:
					case CashDeskEvents.cashDeskCancelReceiptSearch:
					case CashDeskEvents.cashDeskRemoteBOModeEnable:
					case CashDeskEvents.cashDeskRemoteBOModeDisable:
					case CashDeskEvents.cashDeskCashierLogoffByTimeout:
					case CashDeskEvents.CashDeskEventOfflineSale_FreezeReceipt:
					case CashDeskEvents.cashDeskLogonModeSPS:
					case CashDeskEvents.cashDeskLogonModeMPROF:
					case CashDeskEvents.cashDeskLogonModeINSPIRE7:
					case CashDeskEvents.CashDeskEventMileMarketRelease:
					case CashDeskEvents.cashDeskCoinLackeyViewFRFOnly:
					case CashDeskEvents.cashDeskCoinLackeyAddSalesInReceiptFRFOnly:
					case CashDeskEvents.cashDeskCoinLackeyViewInspire8Only:
					case CashDeskEvents.cashDeskCoinLackeyAddSalesInReceiptInspire8Only:
					case CashDeskEvents.cashDeskOperationFRErrorSetTime:
					case CashDeskEvents.cashDeskProcessWeightMatrixScan:
					case CashDeskEvents.cashDeskProcessWeightMatrixLock:
					case CashDeskEvents.cashDeskProcessWeightMatrixXXX:
					case CashDeskEvents.cashDeskCoinLackeyViewInspire8OnlyBeep:
					case CashDeskEvents.cashDeskAfterSessionSyncSetState:
					case CashDeskEvents.cashDeskProcessWeightUnpackBegin:
					case CashDeskEvents.cashDeskProcessWeightUnpackEnd:
					case CashDeskEvents.CashDeskEventPower_Normal:
					case CashDeskEvents.CashDeskEventExternalHardwareError:
					case CashDeskEvents.CashDeskEventExternalHardwareOk:
					case CashDeskEvents.cashDeskClientVersionUpToDate:
					case CashDeskEvents.cashDeskRemotePingSuccess:
					default:
						break;
				}

				// Every packet that reaches this point gets a trailing integer 0, even when no
				// case set a command. Cases that send a first packet early with WriteData do not
				// get this trailing field on that first packet, only on the packet that goes out
				// here.
				packet.AddInt(0);
				WriteData(packet);
			}
			catch (Exception ex)
			{
				// Any failure while building or sending, including cast errors from unexpected
				// parameter types and socket errors, is logged and swallowed. The till's event
				// flow is never interrupted. A packet already sent earlier in the same event is
				// not undone.
				Log.Write(ex, this);
			}
		}

		private void WriteData(CashControlPacket packet)
		{
			// Packets whose command was never set are dropped here. Event cases that do not
			// recognise the event, or lack a required parameter, leave PacketCommand at its
			// default and so send nothing, even after the trailing AddInt(0) in OnEvent. If
			// PacketCommand stays at 0 when Command is the enum's default, this check is what
			// keeps empty frames off the wire.
			if (socket == null || packet.PacketCommand == 0)
				return;

			byte[] buffer = packet.PacketData();

			// UDP gives no delivery or ordering guarantee. This send does not wait for an
			// acknowledgement or retry.
			socket.Send(buffer, buffer.Length);
		}

		/// <summary>
		/// Whether an event is processed depends only on whether the socket was opened. The event
		/// code is not used.
		/// </summary>
		private bool EvenNeedLog(CashDeskEvents eventCode)
		{
			return isOpen;
		}
		#endregion
	}
}
