/*
 * Runs the kiosk barcode-lookup service. Start opens a guest session to get the host station ID,
 * opens the database mediator, loads SettingsMain and opens the kiosk server on the configured
 * port; Stop closes the server, detaches the handlers and closes the database. Both run under one
 * lock and share the server, database and settings fields. While running, each Scanned event is
 * answered by GetBarcodeInfo, which maps the kiosk's station to its S-area, tries the barcode
 * first as a good by adding it to a throwaway receipt, then as a discount card, and returns
 * '\r'-separated rows clipped to the kiosk's column and line counts. A server shutdown is logged
 * and passed on to EndService subscribers.
 */
using System;
using QuaneRen.Globals;
using QuaneRen.Globals.Threads;
using QuaneRen.Devices;
using QuaneRen.Devices.Kiosks;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Documents.Domain;

namespace QuaneRen.MP2003.MobileDataServer.Service.iCheck
{
	using Documents = QuaneRen.MP2003.Documents;
	using CashDesk = QuaneRen.MP2003.Globals.CashDesk;

	/// <summary>
	/// Сервис-менеджер.
	/// Реализован в виде singletone.
	/// Содержит в себе KioskServer.
	/// </summary>
	class ServiceManager : IRunableService
	{
		/// <summary>
		/// Separates the display rows inside every reply string returned to a kiosk.
		/// </summary>
		private const char rowsDelimiter = '\r';

		//-------------- внутренние поля
		//сервис-менеджер
		private static ServiceManager kioskServiceMgr = null;
		/// <summary>
		/// Static, so it can guard creation of the single instance before any instance exists.
		/// </summary>
		private static object guard = new object();
		//событие, возникающее при завершении работы сервиса
		private EventHandler<SafeThread.EndEventArgs> serviceEndEvent = null;
		//объект-сервер
		private IKioskServer kioskServer = null;
		/// <summary>
		/// Serializes Start and Stop, so the open and close sequences for database, handlers and
		/// server never interleave.
		/// </summary>
		private object startStopGuard = new object();
		//mediator
		private MPBaseMediator dataBase = new MPBaseMediator();
		//установки
		private SettingsMain settingsMain = null;
		//ID станции
		private int hostStationId = 0;

		//------------------ конструктор
		private ServiceManager()
		{
		}
		//------------------- методы
		//------ unique instance
		internal static ServiceManager GetUniqueInstance()
		{
			// The null check and the creation happen under one lock, so concurrent first callers
			// all receive the same instance.
			lock(guard)
			{
				if (kioskServiceMgr == null)
					kioskServiceMgr = new ServiceManager();
				return kioskServiceMgr;
			}
		}
		//------ Start
		public void Start()
		{
			// The lock is held for the whole startup, so a concurrent Stop waits until this Start
			// has finished or failed.
			lock(startStopGuard)
			{
				//--- чтение настроек из БД
				Documents.Services.Session guestSession = null;
				// A second Start while the kiosk server is open throws instead of opening a
				// second listener, and before the try, so the database stays open under it.
				if (IsRunning)
					throw new DeviceException(CultureStrings.ServiceAlreadyRunning);
				// First phase: read settings. The database must be open before SettingsMain is
				// built, because SettingsMain loads through it.
				try
				{
					//открываем сессию
					guestSession = ManagementService.GetUniqueInstance().OpenGuestSession(true);
					// hostStationId is later passed to every SimpleReceipt built in FindGoodInfo.
					hostStationId = guestSession.EnviromentSettings.SystemID;
					dataBase.Open(null);
					//загружаем установки из БД
					settingsMain = new SettingsMain(dataBase);
					// After loading, a missing CashProfileID stops the start, because FindGoodInfo
					// reads CashProfileID.Value on every scan.
					settingsMain.Load();
					//проверяем настройки
					if (settingsMain.CashProfileID == null)
						throw new MPException(CultureStrings.CashProfileNotSelected);
					// The server object is taken from the loaded settings and is assigned only
					// after every check passed; it is opened in the second phase.
					kioskServer = settingsMain.KioskServer;
				}
				catch (Exception e)
				{ //что-то случилось
					// Any failure while reading settings is logged, the database is closed and the
					// same exception is rethrown to the caller.
					Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.E_STARTSERVICE_1));
					if (dataBase != null)
						dataBase.Close();
					throw;
				}
				finally
				{
					// The guest session is needed only for the station ID and is closed whether
					// this phase succeeds or fails.
					if (guestSession != null)
						guestSession.Close();
				}
				//--- порт, на котором сервер будет слушать
				try
				{
					//подписываемся на события сервера
					SubscribeKioskServerEvents();
					//запускаем сервер
					kioskServer.Open(new QuaneRen.Devices.Port(PortType.MDSKIOSKSERVER, settingsMain.ServerPort, "127.0.0.1"));
					// Reached only when Open returned. The handlers were attached before Open, so
					// events raised as soon as the server opens are already handled.
					Log.Write(CultureStrings.ServerStarted, Log.MessageType.IMPORTANT, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.I_STARTSERVICE_1));
				}
				catch (Exception e)
				{ //что-то случилось
					// A failure to open undoes the first phase: the database is closed and all
					// five handlers are detached before the rethrow.
					Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.E_STARTSERVICE_1));
					//закрываем базу данных
					if (dataBase != null)
						dataBase.Close();
					//отписываемся от событий сервера
					UnsubscribeKioskServerEvents();
					throw;
				}
			}
		}
		//------ Stop
		public void Stop()
		{
			lock(startStopGuard)
			{
				// A manager that was never started has a null kioskServer, so IsRunning is false
				// and this returns without touching the server.
				if (!IsRunning) //если закрыт, т.е. во время шатдауна могло случиться, что бы не вырожать исключение.
					return;
				//--- должен сработать OnServerShutdown
				kioskServer.Close();
				//отписываемся от событий сервера
				UnsubscribeKioskServerEvents();
				//закрываем базу данных
				if (dataBase != null)
					dataBase.Close();
			}
		}
		//------ IsRunning
		public bool IsRunning
		{
			get
			{
				// True only when a server object exists and reports itself opened; a server that
				// shut down by itself makes this false even though Stop was never called.
				return (kioskServer != null && kioskServer.IsOpened);
			}
		}
		//------ EndService
		public event EventHandler<SafeThread.EndEventArgs> EndService
		{
			add
			{
				// Explicit accessors store subscribers in serviceEndEvent, which OnServerShutdown
				// invokes when the server stops.
				this.serviceEndEvent += value;
			}
			remove
			{
				this.serviceEndEvent -= value;
			}
		}
		//-------------------- events handlers
		//------ SubscribeKioskServerEvents
		private void SubscribeKioskServerEvents()
		{
			// The five handlers attached here must match the list in UnsubscribeKioskServerEvents
			// one for one.
			kioskServer.ServerShutdown += new EventHandler<KioskServerShutdownEventArgs>(OnServerShutdown);
			kioskServer.Connected += new EventHandler<KioskConnectedEventArgs>(OnKioskConnected);
			kioskServer.Disconnected += new EventHandler<KioskDisconnectedEventArgs>(OnKioskDisconnected);
			kioskServer.Scanned += new EventHandler<KioskScannedEventArgs>(OnKioskScanned);
			kioskServer.Error += new EventHandler<KioskErrorEventArgs>(OnServerError);
		}
		//------ UnsubscribeKioskServerEvents
		private void UnsubscribeKioskServerEvents()
		{
			// Removing a new delegate works because delegates compare by target and method, so it
			// removes the one added in SubscribeKioskServerEvents; removing one that was never
			// added does nothing.
			kioskServer.ServerShutdown -= new EventHandler<KioskServerShutdownEventArgs>(OnServerShutdown);
			kioskServer.Connected -= new EventHandler<KioskConnectedEventArgs>(OnKioskConnected);
			kioskServer.Disconnected -= new EventHandler<KioskDisconnectedEventArgs>(OnKioskDisconnected);
			kioskServer.Scanned -= new EventHandler<KioskScannedEventArgs>(OnKioskScanned);
			kioskServer.Error -= new EventHandler<KioskErrorEventArgs>(OnServerError);
		}
		//----------- OnKioskConnected
		private void OnKioskConnected(object sender, KioskConnectedEventArgs args)
		{
			// Connections and disconnections are only logged; they change no state in this class.
			string strMessage = string.Format(CultureStrings.KioskConnected, args.StationID);
			Log.Write(strMessage, Log.MessageType.IMPORTANT, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.I_STARTSERVICE_1));
		}
		//----------- OnKioskDisconnected
		private void OnKioskDisconnected(object sender, KioskDisconnectedEventArgs args)
		{
			string strMessage = string.Format(CultureStrings.KioskDisconnected, args.StationID);
			Log.Write(strMessage, Log.MessageType.WARNING, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.W_PROCESSBARCODE));
		}
		//------ OnServerShutdown
		private void OnServerShutdown(object sender, KioskServerShutdownEventArgs args)
		{
			// An error shutdown appends the exception message to the log text when an exception is
			// present, otherwise logs a generic error text.
			if (args.IsError)
			{
				if (args.Exception != null)
					Log.Write(CultureStrings.ServerErrorShutdown + args.Exception.Message, Log.MessageType.ERROR, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.E_STARTSERVICE_1));
				else
					Log.Write(CultureStrings.ServerErrorShutdownUnknown, Log.MessageType.ERROR, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.E_STARTSERVICE_1));
			}
			else
				Log.Write(CultureStrings.ServerStopped, Log.MessageType.IMPORTANT, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.I_STARTSERVICE_1));
			//отправляем оповещение о закрытии сервиса
			EventHandler<SafeThread.EndEventArgs> handler = serviceEndEvent;
			// The handler list was copied to a local first, so the check and the call use the same
			// list; subscribers receive the shutdown's error flag and exception.
			if (handler != null)
				handler(this, new SafeThread.EndEventArgs(args.IsError, args.Exception));
		}
		//------ OnServerError
		private void OnServerError(object sender, KioskErrorEventArgs args)
		{
			// Server errors are only logged; the server is not stopped here.
			Log.Write(args.Exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.E_STARTSERVICE_1));
		}
		//------ OnKioskScanned
		private void OnKioskScanned(object sender, KioskScannedEventArgs args)
		{
			// The reply string is handed back to the server through HostResponse; the kiosk's
			// column and line counts bound its layout.
			args.HostResponse = GetBarcodeInfo(args.StationID, args.Barcode, args.NumColumns.Value, args.NumLines.Value);
		}
		//-------------- GetBarcodeInfo
		private string GetBarcodeInfo(string stationID, string barcode, int numColumns, int numLines)
		{
			// Declared outside the try so finally can close it; it is opened only when the barcode
			// is not found as a good.
			Documents.Services.Session session = null;
			try
			{
				//ищем S-зону
				int? sareaID = settingsMain.GetDeviceSArea(stationID);
				// Null means the station has no entry in the device settings; the kiosk is told it
				// is out of service.
				if (sareaID == null)
				{
					string message = string.Format(CultureStrings.DeviceIsAbsent, stationID);
					Log.Write(message, Log.MessageType.WARNING, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.W_PROCESSBARCODE));
					return CultureStrings.OutOfService;
				}
				// An S-area ID of zero is treated like a missing device and also answers
				// OutOfService.
				if (sareaID.Value == 0)
				{
					string message = string.Format(CultureStrings.DeviceSAreaIsZero, stationID);
					Log.Write(message, Log.MessageType.WARNING, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.W_PROCESSBARCODE));
					return CultureStrings.OutOfService;
				}
				//ищем ID товара
				string barcodeInfo = FindGoodInfo(sareaID.Value, barcode, numColumns, numLines);
				// Any non-empty result ends the lookup, including the FoundSeveralPacks and
				// GoodFindError texts; only an empty string, meaning the receipt got no item, goes
				// on to the card lookup.
				if (barcodeInfo.Length > 0)
					return barcodeInfo;
				//открываем сессию
				session = ManagementService.GetUniqueInstance().OpenGuestSession(true);
				//ищем S-область
				SArea sarea = SArea.FindAlive(sareaID.Value, session);
				// A missing or no longer alive S-area stops the card lookup with OutOfService.
				if (sarea == null)
				{
					string message = string.Format(CultureStrings.SAreaNotFound, sareaID.Value);
					Log.Write(message, Log.MessageType.WARNING, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.W_PROCESSBARCODE));
					return CultureStrings.OutOfService;
				}
				//ищем информацию по дисконтной карте
				barcodeInfo = FindDCardInfo(session, sarea, barcode, numColumns, numLines);
				// Empty means no card has this code, so the kiosk gets InfoNotFound.
				if (barcodeInfo.Length > 0)
					return barcodeInfo;
				//всё плохо... вообще ничего не нашли
				return CultureStrings.InfoNotFound;
			}
			catch (Exception e)
			{
				// Unexpected exceptions become ServiceErrorResponse, so the kiosk always receives
				// text.
				Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.E_STARTSERVICE_1));
				return CultureStrings.ServiceErrorResponse;
			}
			finally
			{
				// Closes the session on every path after it was opened, including the early
				// returns.
				if (session != null)
					session.Close();
			}
		}
		//----------- FindGoodInfo
		private string FindGoodInfo(int sareaID, string barcode, int numColumns, int numLines)
		{
			// The receipt serves only to price the barcode: it is opened, the item is added, the
			// items are read back and the receipt is always cancelled in finally.
			SimpleReceipt simpleReceipt = null;
			try
			{
				//создаём чек
				simpleReceipt = new SimpleReceipt(0, sareaID, hostStationId, 0, "", 0, SystemType.CASH, settingsMain.CashProfileID.Value);
				//открываем чек
				simpleReceipt.Open();
				//добавляем по штрих-коду
				simpleReceipt.AddReceiptItem(barcode);
				//смотрим, что там в чеке появилось
				SimpleReceiptItem[] receiptItems = simpleReceipt.GetReceiptItems();
				// No item means the barcode is not a good; the empty string tells GetBarcodeInfo
				// to try a discount card.
				if (receiptItems.Length == 0)
					return "";
				// One barcode giving several items is reported as an answer rather than picking
				// one.
				if (receiptItems.Length > 1)
				{
					Log.Write(CultureStrings.FoundSeveralPacks, Log.MessageType.WARNING, null);
					return CultureStrings.FoundSeveralPacks;
				}
				bool isDetailed = true;
				QuaneRen.Globals.Units.Quantity quantity = receiptItems[0].Quantity;
				// Unit price is total cost divided by quantity, so it reflects whatever the
				// receipt applied to the total.
				QuaneRen.Globals.Units.Money price = receiptItems[0].TotalCost / quantity;
				QuaneRen.Globals.Units.Money sum = receiptItems[0].TotalCost;
				// Only exactly one whole unit gives the short reply. Example: 3 pieces costing 30
				// give price 10 and the detailed sum row, while 1 piece shows only the price row;
				// a quantity of 1 with another partial type is still detailed.
				if (quantity.Amount == 1 && quantity.PartialType == QuaneRen.Globals.Units.Quantity.PartialTypes.Fractionless)
					isDetailed = false;
				string barcodeInfo = "";
				string good = "";
				string respondPrice = CultureStrings.PriceRespondLabel + price.ToString();
				string respondSum = string.Format(CultureStrings.SumRespondLabel, quantity.ToString(), price.ToString(), sum.ToString());
				// Two-line kiosks get the name on one row, preferring the short name, and the
				// price or sum on the second.
				if (numLines == 2)
				{
					good = receiptItems[0].ShortArticleName.Trim();
					if (good.Length == 0)
						good = receiptItems[0].ArticleName.Trim();
					if (good.Length > numColumns)
						good = good.Substring(0, numColumns);
					if (isDetailed)
					{
						barcodeInfo = good + rowsDelimiter + respondSum;
					}
					else
					{
						barcodeInfo = good + rowsDelimiter + respondPrice;
					}
				}
				else
				{
					// Other line counts keep one row for the price, one more for the sum when
					// detailed, and another when the sum row is wider than a row. Example: 4
					// lines, 20 columns, detailed, a 25-character sum row: 4-1-1-1 = 1 row, so the
					// name is cut to 20 characters.
					int maxLinesToInfoGood = numLines - 1;
					if (isDetailed)
					{
						maxLinesToInfoGood -= 1;
						if (respondSum.Length > numColumns)
							maxLinesToInfoGood -= 1;
					}
					good = receiptItems[0].ArticleName.Trim();
					// The limit is the total character capacity of the rows left for the name.
					if (good.Length > maxLinesToInfoGood * numColumns)
						good = good.Substring(0, maxLinesToInfoGood * numColumns);
					if (isDetailed)
					{
						// The detailed form swaps the price row for one with unit name and price,
						// giving three parts: name, unit price, sum.
						respondPrice = string.Format(CultureStrings.PriceDetailedRespondLabel, receiptItems[0].UnitName.Trim(), price.ToString());
						barcodeInfo = good + rowsDelimiter + respondPrice + rowsDelimiter + respondSum;
					}
					else
					{
						barcodeInfo = good + rowsDelimiter + respondPrice;
					}
				}
				return barcodeInfo;
			}
			catch (Exception e)
			{
				// Failures become GoodFindError, which is non-empty, so GetBarcodeInfo does not
				// try a card afterwards.
				Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.E_STARTSERVICE_1));
				return CultureStrings.GoodFindError;
			}
			finally
			{
				// Cancelling in finally leaves no open receipt, whichever path returned.
				if (simpleReceipt != null)
					simpleReceipt.CancelReceipt();
			}
		}
		//----------- FindDCardInfo
		private string FindDCardInfo(QuaneRen.MP2003.Documents.Services.Session session, SArea sarea, string barcode, int numColumns, int numLines)
		{
			// Builds the card reply from rows switched on as boolean parameters of the receipt
			// cash profile, in fixed order: client name, barcode, group, bonus rule, discount,
			// bonus balance, turnover. After each row but the name, it returns as soon as the row
			// count reaches numLines.
			try
			{
				DCard dCard = DCard.FindByCode(barcode, session);
				// Empty tells GetBarcodeInfo that the code is not a card.
				if (dCard == null)
					return "";
				// Uses the receipt profile, not the CashProfileID used by FindGoodInfo; without it
				// the reply is just the unclipped client name.
				CashProfile tmpCP = CashProfile.Load(settingsMain.ReceiptProfileInfo.ProfileID, session);
				if (tmpCP == null)
				{
					Log.Write(CultureStrings.ProfileNotFound, Log.MessageType.IMPORTANT, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.W_PROCESSBARCODE));
					return dCard.Client.ClientName;
				}
				int numInfoRows = 0;
				string barcodeInfo = "";
				if (tmpCP.CashProfilePvg.GetBoolParameter(CashDesk.CashPvg.CLIENTNAME))
				{
					// Names are clipped to one row, e.g. a 13-character name with 10 columns keeps
					// its first 10 characters.
					if (numColumns >= dCard.Client.ClientName.Length)
						barcodeInfo += dCard.Client.ClientName;
					else
						barcodeInfo += dCard.Client.ClientName.Substring(0, numColumns);
					numInfoRows++;
				}
				if (tmpCP.CashProfilePvg.GetBoolParameter(CashDesk.CashPvg.BARCODE))
				{
					barcodeInfo += rowsDelimiter + barcode;
					numInfoRows++;
					if (numInfoRows == numLines)
						return barcodeInfo;
				}
				if (tmpCP.CashProfilePvg.GetBoolParameter(CashDesk.CashPvg.CLIENT_GROUP))
				{
					barcodeInfo += rowsDelimiter;
					if (numColumns >= dCard.Client.ClientGrp.ClientGrpName.Length)
						barcodeInfo += dCard.Client.ClientGrp.ClientGrpName;
					else
						barcodeInfo += dCard.Client.ClientGrp.ClientGrpName.Substring(0, numColumns);
					numInfoRows++;
					if (numInfoRows == numLines)
						return barcodeInfo;
				}
				//ищем правило начисления бонусов
				Bonus bonus = dCard.Client.ClientGrp.FindBonus(sarea);
				if (bonus == null)
					bonus = dCard.Client.ClientGrp.DefaultBonus;
				if (bonus != null && tmpCP.CashProfilePvg.GetBoolParameter(CashDesk.CashPvg.BONUS))
				{
					barcodeInfo += rowsDelimiter;
					if (numColumns >= bonus.BonusName.Length)
						barcodeInfo += bonus.BonusName;
					else
						barcodeInfo += bonus.BonusName.Substring(0, numColumns);
					numInfoRows++;
					if (numInfoRows == numLines)
						return barcodeInfo;
				}
				//ищем скидку
				Disc disc = dCard.Client.ClientGrp.FindDisc(sarea);
				if (disc == null)
					disc = dCard.Client.ClientGrp.DefaultDisc;
				if (disc != null && tmpCP.CashProfilePvg.GetBoolParameter(CashDesk.CashPvg.DISCOUNT))
				{
					barcodeInfo += rowsDelimiter;
					if (numColumns >= disc.DiscName.Length)
						barcodeInfo += disc.DiscName;
					else
						barcodeInfo += disc.DiscName.Substring(0, numColumns);
					numInfoRows++;
					if (numInfoRows == numLines)
						return barcodeInfo;
				}
				//если S-область не в клубе, формируем ответ или выдаём сообщение об ошибке
				if (sarea.Firm.LoyaltyClub == null)
				{
					if (barcodeInfo.Length == 0)
						return CultureStrings.SAreaNotInLoyaltyClub;
					else
						return barcodeInfo;
				}
				//ищем оборот/бонус по конкретному клубу
				string sum = "0";
				// These bare "0" values, without labels, are shown when the client has no sums for
				// the club.
				string bonusSum = "0";
				ClientSum clientSum = dCard.Client.LoadClientSum(sarea.Firm.LoyaltyClub);
				if (clientSum != null)
				{
					sum = CultureStrings.TurnoverLabel + clientSum.Sum.ToString();
					bonusSum = CultureStrings.BonusLabel + clientSum.BonusSum.ToString();
				}
				//формируем ответ
				if (tmpCP.CashProfilePvg.GetBoolParameter(CashDesk.CashPvg.BONUS_ACCOUNT))
				{
					barcodeInfo += rowsDelimiter + bonusSum;
					numInfoRows++;
					if (numInfoRows == numLines)
						return barcodeInfo;
				}
				if (tmpCP.CashProfilePvg.GetBoolParameter(CashDesk.CashPvg.SUM_ACCOUNT))
				{
					barcodeInfo += rowsDelimiter + sum;
					numInfoRows++;
					if (numInfoRows == numLines)
						return barcodeInfo;
				}
				//если в ProfilePvg всё выключено - что-нибудь всё-равно возвращаем
				if (barcodeInfo.Length == 0)
				{
					// When every parameter is off, the reply falls back to the client name clipped
					// to one row.
					if (numColumns >= dCard.Client.ClientName.Length)
						barcodeInfo = dCard.Client.ClientName;
					else
						barcodeInfo = dCard.Client.ClientName.Substring(0, numColumns);
				}
				return barcodeInfo;
			}
			catch (Exception e)
			{
				// Failures become DiscFindError, which GetBarcodeInfo returns because it is
				// non-empty.
				Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.E_STARTSERVICE_1));
				return CultureStrings.DiscFindError;
			}
		}
	}
}
