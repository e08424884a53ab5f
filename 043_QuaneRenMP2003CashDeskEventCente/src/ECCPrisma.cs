/*
 * Turns cash desk events into numbered packets and sends each one as a UDP datagram to a remote
 * logger. The constructor reads the logger settings, opens a UdpClient, fills the list of handled
 * events and sets isOpen. Only after that does OnEvent accept events. OnEvent fills a packet with
 * the desk and cashier from CashProfile and, for an open receipt, its number and item count, then
 * picks a Mode per event and sends it through WriteData, which drops packets whose Mode stayed 0.
 * A payment is held across calls in tmpPacket: PaymentStarted stores it, PaymentAccepted sends it
 * and PaymentRejected discards it.
 */
namespace QuaneRen.MP2003.CashDesk.EventCenterClients.ECCPrisma
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Net.Sockets;

	using QuaneRen.Globals.Units;
	using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
	using QuaneRen.MP2003.CashDesk.Globals;
	using QuaneRen.MP2003.Globals.CashDesk;


	/// <summary>
	/// Класс - клиент для передачи данных в систему Призма
	/// </summary>
	public class ECCPrisma : IEventCenterClient
	{
		// Символ-разделитель параметров в сетевом буфере
		private const string paramSeparator = ":";

		// Клиент UDP
		private UdpClient socket;

		// Флаг наличия созданного клиента
		private bool isOpen = false;

		// Перехват транзакции приема платежа
		private PrismaPacket tmpPacket;

		/// <summary>
		/// Наименование клиента
		/// </summary>
		public string ClientName
		{
			get
			{
				return "Призма";
			}
		} // ClientName

		/// <summary>
		/// Обработка события кассового аппарата
		/// </summary>
		/// <param name="eventCode">Код события</param>
		/// <param name="parameters">Параметры события</param>
		public void OnEvent(CashDeskEvents eventCode, Hashtable parameters)
		{
           
            // Every step, including the casts of the Hashtable values, runs inside this try, so a
            // bad or missing value ends the event with a log entry instead of an exception
            // reaching the caller.
            try
            {
                // Проверить на необходимость обработки события
                if (!EvenNeedLog(eventCode)) return;

                // A new packet is built for each event; fields that no case sets keep their
                // defaults, and Mode 0 means "nothing to send".
                PrismaPacket packet = new PrismaPacket();

                // The cashier name and id are read from the shared profile on every event, so the
                // packet reflects the cashier set at the moment of the event.
                CashProfile profile = CashProfile.GetUniqueInstance();
                packet.Number = profile.CashDeskId;
                packet.Cassir = profile.Cashier.CashierName;
                packet.CassirItem = profile.Cashier.CashierId.ToString();

                // Receipt number and item count are filled only for an open receipt; events
                // without a receipt send these fields at their defaults.
                // The domain's payment moments carry the receipt under ECD_ReceiptId.
                if (parameters.Contains(CashDeskEventInfo.Receipt) || parameters.Contains(CashDeskEventInfo.ECD_ReceiptId))
                {
                    // The ?? means a Receipt key that holds null falls back to the ECD_ReceiptId
                    // value.
                    Receipt receipt = (Receipt)(parameters[CashDeskEventInfo.Receipt] ?? parameters[CashDeskEventInfo.ECD_ReceiptId]);
                    if (receipt.IsOpen)
                    {
                        packet.CK_Number = receipt.SystemNumber;
                        // Count here is the number of receipt lines, e.g. 3 items give 3;
                        // PaymentStarted may later replace it with a line position.
                        packet.Count = receipt.ReceiptItems.Length;
                    }
                }

                // Each case sets Mode and its own fields; a case that returns skips the send at
                // the end, and a case that leaves Mode at 0 is sent to WriteData but dropped
                // there.
                switch (eventCode)
                {
                    // Установка кассира
                    case CashDeskEvents.SetCashier:
                        // Открытие смены
                        packet.Mode = 3;
                        break;

                    // Проход позиции в режиме прихода
                    case CashDeskEvents.ArticlePall:
                        // Unlike the return cases, the line total is computed as price times
                        // count, e.g. price 10 and count 2 give GoodsSum 20.
                        packet.Mode = 6;
                        if (parameters.Contains(CashDeskEventInfo.Article))
                        {
                            Article art = (Article)parameters[CashDeskEventInfo.Article];
                            packet.GoodsItem = art.ArticleCode.ToString();
                            packet.GoodsName = art.ArticleName;
                            packet.GoodsPrice = art.Price;
                            packet.GoodsQuant = art.Count;
                            packet.GoodsSum = art.Price * art.Count;
                        } // if
                        break;

                    // Открытие нового чека
                    case CashDeskEvents.OpenReceipt:
                        // Without a Receipt key Mode stays 0, so no packet goes out for this
                        // event.
                        if (parameters.Contains(CashDeskEventInfo.Receipt))
                        {
                            if (((Receipt)parameters[CashDeskEventInfo.Receipt]).Type == Receipt.ReceiptType.Receipt)
                            {
                                packet.Mode = 4;        // Cчёт
                            }
                            else
                            {
                                packet.Mode = 46;       // Возвратный чек
                            }
                        } // if
                        break;

                    // Открытие смены по X-Y-отчёту
                    case CashDeskEvents.OpenDay:
                        // Открытие смены
                        packet.Mode = 226;
                        break;

                    // Старт транзакции оплаты
                    case CashDeskEvents.PaymentStarted:
                        // The pending payment packet copies the header fields as they are now, so
                        // the packet sent on PaymentAccepted carries the cashier and receipt data
                        // from the start of the payment.
                        tmpPacket = new PrismaPacket();
                        tmpPacket.Number = packet.Number;
                        tmpPacket.Cassir = packet.Cassir;
                        tmpPacket.CassirItem = packet.CassirItem;
                        tmpPacket.CK_Number = packet.CK_Number;
                        tmpPacket.Count = packet.Count;

                        tmpPacket.Mode = 9;

                        if (parameters.Contains(CashDeskEventInfo.ReceiptItem))
                        {
                            Receipt.ReceiptItem art = (Receipt.ReceiptItem)parameters[CashDeskEventInfo.ReceiptItem];
                            tmpPacket.GoodsItem = art.ArticleCode.ToString();
                            tmpPacket.GoodsName = art.ArticleName;
                            tmpPacket.GoodsPrice = art.Price;
                            tmpPacket.GoodsQuant = art.Count;
                            tmpPacket.GoodsSum = art.TotalCost;

                            // Сделать поправку на номер позиции чека
							
                            if (parameters.Contains(CashDeskEventInfo.Receipt) && art != null)
                            {
                                Receipt rcp = (Receipt)parameters[CashDeskEventInfo.Receipt];
                                
                                if (rcp.IsOpen)
                                {
                                    Receipt.ReceiptItem[] items = rcp.ReceiptItems;
                                    for (int i = 0; i < items.Length; i++)
                                    {
                                        // Lines are matched with ==, so the item in the parameters
                                        // must compare equal to the one stored in the receipt.
                                        if (items[i] == art)
                                        {
                                            tmpPacket.Count = i + 1;
                                            break;
                                        } // if
                                    } // for
                                } // if
                            } // if
                        } // if
                        // Nothing is sent yet; the packet waits in tmpPacket for the outcome of
                        // the payment.
                        return;

                    // Подтверждение оплаты
                    case CashDeskEvents.PaymentAccepted:
                        // With no pending start, the packet built for this event keeps Mode 0 and
                        // WriteData drops it, so an acceptance alone sends nothing.
                        if (tmpPacket != null)
                        {
                            packet = tmpPacket;
                            tmpPacket = null;
                        } // if
                        // Все остальное - как обычно
                        break;

                    // Отмена транзакции оплаты
                    case CashDeskEvents.PaymentRejected:
                        // Dropping the pending packet means a later PaymentAccepted sends nothing;
                        // this event's own packet has Mode 0 and is not sent either.
                        tmpPacket = null;
                        break;

                    // Прием платежа
                    case CashDeskEvents.ReceiptPayment:
                        // Cash payments are sent as Mode 37 and every other payment type as 31,
                        // with the amount in GoodsSum; without ECD_Payment Mode stays 0 and
                        // nothing is sent.
                        if (parameters.Contains(CashDeskEventInfo.ECD_Payment))
                        {
                            PaymentData payment = (PaymentData)parameters[CashDeskEventInfo.ECD_Payment];
                            if (payment.PaymentType == CashDeskPaymentType.Cash)
                            {
                                packet.Mode = 37;   // Прием наличности
                            }
                            else
                            {
                                packet.Mode = 31;   // Прием сертификата
                            }
                            packet.GoodsSum = payment.Summa;
                        } // if
                        break;

                    // Закрытие смены по Х-Y-отчёту
                    case CashDeskEvents.CloseSevice:
                        // Закрытие смены
                        packet.Mode = 25;
                        // Текущая сумма чека
                        if (parameters.Contains(CashDeskEventInfo.Receipt))
                        {
                            // The receipt total is sent only while the receipt is open; otherwise
                            // Sum keeps its default.
                            Receipt rc = (Receipt)parameters[CashDeskEventInfo.Receipt];
                            if (rc.IsOpen)
                            {
                                packet.Sum = rc.ReceiptSum;
                            }
                        } // if
                        break;

                    // Возврат позиции 
                    case CashDeskEvents.ArticleReturn:
                        // Возврат позиции 
                        packet.Mode = 12;
                        // Same fields as the other return events, with the line total taken from
                        // TotalCost.
                        if (parameters.Contains(CashDeskEventInfo.ReceiptItem))
                        {
                            Receipt.ReceiptItem art = (Receipt.ReceiptItem)parameters[CashDeskEventInfo.ReceiptItem];
                            packet.GoodsItem = art.ArticleCode.ToString();
                            packet.GoodsName = art.ArticleName;
                            packet.GoodsPrice = art.Price;
                            packet.GoodsQuant = art.Count;
                            packet.GoodsSum = art.TotalCost;
                        } // if
                        break;

                    // Авторизированный возврат позиции 
                    case CashDeskEvents.ArticleReturnViaMac:
                        // Возврат позиции 
                        packet.Mode = 12;
                        // Authorized returns are reported with the same Mode 12 and fields as a
                        // plain return.
                        if (parameters.Contains(CashDeskEventInfo.ReceiptItem))
                        {
                            Receipt.ReceiptItem art = (Receipt.ReceiptItem)parameters[CashDeskEventInfo.ReceiptItem];
                            packet.GoodsItem = art.ArticleCode.ToString();
                            packet.GoodsName = art.ArticleName;
                            packet.GoodsPrice = art.Price;
                            packet.GoodsQuant = art.Count;
                            packet.GoodsSum = art.TotalCost;
                        } // if
                        break;

                    // Отмена чека
                    case CashDeskEvents.CancelCheck:
                        // Mode 205 is used when the flag is true and 41 when false; without the
                        // flag Mode stays 0 and the packet is dropped even if an amount was given.
                        if (parameters.Contains(CashDeskEventInfo.IsVoidReceipt))
                        {
                            bool isVoid = (bool)parameters[CashDeskEventInfo.IsVoidReceipt];
                            packet.Mode = isVoid ? 205 : 41;  // Аннулирование/Отмена чека 
                        } // if

                        if (parameters.Contains(CashDeskEventInfo.AmountAddition))
                        {
                            packet.Sum = (Money)parameters[CashDeskEventInfo.AmountAddition];
                        } // if
                        break;

                    // Нулевой чек
                    case CashDeskEvents.NullCheck:
                        packet.Mode = 40;
                        break;

                    // Печать отчета
                    case CashDeskEvents.PrintReport:
                        // Only X and Y reports are sent, as 210 and 209; any other report type
                        // returns, and a missing report key leaves Mode 0 so nothing goes out.
                        if (parameters.Contains(CashDeskEventInfo.I17))
                        {
                            switch ((ReportType)parameters[CashDeskEventInfo.I17])
                            {
                                case ReportType.XReport:
                                    packet.Mode = 210;      // Х-отчет
                                    break;
                                case ReportType.YReport:
                                    packet.Mode = 209;      // Y-отчет
                                    break;
                                default:
                                    return;
                            } // switch
                        } // if
                        break;

                    // Закрытие смены по Y-отчёту
                    case CashDeskEvents.CloseDay:
                        // Закрытие смены
                        packet.Mode = 234;
                        break;

                    case CashDeskEvents.AuditArticleReturn:
                        // Аудит возврата позиции 
                        packet.Mode = 12;
                        if (parameters.Contains(CashDeskEventInfo.OfflineReceiptItem))
                        {
                            // Audited returns read the offline receipt line type but fill the same
                            // fields as a plain return.
                            Receipt.OfflineReceiptItem art = (Receipt.OfflineReceiptItem)parameters[CashDeskEventInfo.OfflineReceiptItem];
                            packet.GoodsItem = art.ArticleCode.ToString();
                            packet.GoodsName = art.ArticleName;
                            packet.GoodsPrice = art.Price;
                            packet.GoodsQuant = art.Count;
                            packet.GoodsSum = art.TotalCost;
                        } // if
                        break;

                    // Предоставление скидки на весь чек
                    case CashDeskEvents.DiscountSaleSettle:
                        // Старт чека: скидка
                        packet.Mode = 35;
                        // Номер дисконтной карточки
                        if (parameters.Contains(CashDeskEventInfo.Receipt))
                        {
                            Receipt rc = (Receipt)parameters[CashDeskEventInfo.Receipt];
                            if (rc.IsOpen)
                            {
                                // The card number and discount sum are taken from the open
                                // receipt's discount.
                                packet.CardNumber = rc.ReceiptDiscount.Client.CardID;
                                packet.DiscSum = rc.ReceiptDiscountSum;
                            }
                        } // if
                        break;

                    // Закрытие чека
                    case CashDeskEvents.CloseReceipt:
                        // Closing a receipt can send three packets from the same object: Mode 39
                        // with the total, Mode 50 with the change, then Mode 47 or 5 through the
                        // send at the end. Fields set for an earlier packet stay in the later
                        // ones, so the final packet still carries Sum and the change in GoodsSum.
                        // Without a Receipt key only the Mode 39 packet is sent.
                        packet.Mode = 39;
                        // Сумма чека
                        if (parameters.Contains(CashDeskEventInfo.Receipt))
                        {
                            Receipt rc = (Receipt)parameters[CashDeskEventInfo.Receipt];
                            if (rc.IsOpen)
                            {
                                packet.Sum = rc.ReceiptSum;
                            }

                            // Each WriteData call sends the fields as they are at that moment, so
                            // the next steps can change the packet before the next send.
                            WriteData(packet);

                            // Сдача
                            packet.Mode = 50;
                            packet.GoodsSum = rc.ChangeSum;
                            WriteData(packet);

                            // Закрытие чека
                            if (rc.Type == Receipt.ReceiptType.ReturnReceipt)
                            {
                                // Return receipts end with Mode 47 and no discount sum, while
                                // sales end with Mode 5 and the receipt's total discount.
                                packet.Mode = 47;				// Возвратный чек не имеет суммы скидки
                            }
                            else
                            {
                                packet.Mode = 5;
                                packet.DiscSum = rc.TotalDiscount;
                            }
                        } // if
                        break;


                    // Events that pass the filter but have no case here send nothing.
                    default:
                        // Событие не обрабатывается
                        return;
                }

                // Single send point for every case that breaks out of the switch.
                WriteData(packet);
            }
            catch (Exception e)
            {
                QuaneRen.Globals.Log.Write(e, this);
            }
		} // OnEvent

		// Список обрабатываемых событий
		private List<CashDeskEvents> useEvents = new List<CashDeskEvents>();

		/// <summary>
		/// Инициализация подключения
		/// </summary>
		public ECCPrisma()
		{
			// Попытаться создать соединение через сокет
			if (!CashProfile.GetUniqueInstance().Parameters[CashPvg.UseExternalLogger]) return;

			// Прочитать адрес и номер порта.
			string port = CashProfile.GetUniqueInstance().Parameters.GetStringParameter(CashSPvg.LoggerRemoteServerPort);
			// The port comes first because it is checked as a number before the socket is created.
			string host = CashProfile.GetUniqueInstance().Parameters.GetStringParameter(CashSPvg.LoggerRemoteServerAddress);

			// Проверить корректность значений
			if (!Const.IsInteger(port))
			{
				// On a bad port the constructor returns before setting isOpen, so OnEvent ignores
				// every event for this instance.
				QuaneRen.Globals.Log.Write(CultureStrings.PortNotCorrect, QuaneRen.Globals.Log.MessageType.Warning, this);
				return;
			} 

			// Создать UdpClient 
			try
			{
				// Giving host and port here sets the default remote endpoint, which lets WriteData
				// call Send without an address; if this fails the error is logged and isOpen stays
				// false.
				socket = new UdpClient(host, int.Parse(port));
			}
			catch (Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);
				return;
			}
			
			// Настроить список обрабатываемых событий
			useEvents.Add(CashDeskEvents.SetCashier);
			// The filter list must name an event for its switch case in OnEvent to run; an event
			// with a case but missing here is never handled.
			useEvents.Add(CashDeskEvents.ArticlePall);
			useEvents.Add(CashDeskEvents.OpenReceipt);
			useEvents.Add(CashDeskEvents.OpenDay);
			useEvents.Add(CashDeskEvents.PaymentStarted);
			useEvents.Add(CashDeskEvents.PaymentAccepted);
			useEvents.Add(CashDeskEvents.PaymentRejected);
			useEvents.Add(CashDeskEvents.ReceiptPayment);
			useEvents.Add(CashDeskEvents.CloseSevice);
			useEvents.Add(CashDeskEvents.ArticleReturn);
			useEvents.Add(CashDeskEvents.ArticleReturnViaMac);
			useEvents.Add(CashDeskEvents.CancelCheck);
			useEvents.Add(CashDeskEvents.NullCheck);
			useEvents.Add(CashDeskEvents.PrintReport);
			useEvents.Add(CashDeskEvents.AuditArticleReturn);
			useEvents.Add(CashDeskEvents.DiscountSaleSettle);
			useEvents.Add(CashDeskEvents.CloseReceipt);
			useEvents.Add(CashDeskEvents.CloseDay);

			// Установить флаг созданного клиента
			isOpen = true;

		} // ECCPrisma

		#region Внутренние методы

		/// <summary>
		/// Записать данные
		/// </summary>
		/// <param name="packet"></param>
		private void WriteData(PrismaPacket packet)
		{
			// A missing socket or a Mode of 0 ends the call silently; Mode 0 marks events for
			// which no case chose a mode.
			if (socket == null || packet.Mode==0) return;
			byte[] data = packet.PacketData;
			// Exceptions from Send reach the catch in OnEvent, so a failed send while closing a
			// receipt also stops the remaining packets for that event.
			socket.Send(data, data.Length);
		} // WriteData

		/// <summary>
		/// Определить, необходимо ли логирование указанного события
		/// </summary>
		/// <param name="eventCode">Код события</param>
		/// <returns>True, если событие обрабатывается</returns>
		private bool EvenNeedLog(CashDeskEvents eventCode)
		{
			// isOpen is set only at the end of a successful constructor, so events are handled
			// only after the settings were read, the socket was created and the list was filled.
			return isOpen && useEvents.Contains(eventCode);
		} // EvenNeedLog

		#endregion
	} // class ECCPrisma
} // namespace QuaneRen.MP2003.CashDesk.EventCenterClients.ECCPrisma
