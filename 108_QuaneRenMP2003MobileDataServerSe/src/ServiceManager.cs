using System;
using System.Collections;
using System.Data;
using System.Text;
using QuaneRen.Devices;
using QuaneRen.Devices.Kiosks;
using QuaneRen.Globals;
using QuaneRen.Globals.Threads;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Documents.Domain;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.OnlineServices;
using QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineServices;
using QuaneRen.MP2003.Wrappers;


namespace QuaneRen.MP2003.MobileDataServer.Service.KioskTerm
{
    /// <summary>
    /// Класс ServiceManager предоставляет функциональность по работе с сервером киосков самообслуживания
	/// </summary>
    internal class ServiceManager: IRunableService
	{
		#region Constants

		/// <summary>
		/// "Нет штрих-кода в базе" - символ для ответа серверного комплекса по штрих-коду
		/// </summary>
		private const string NotFoundSymbol = "N";

		/// <summary>
		/// "Полученная информация о скидке/карте/бонусе" - символ для ответа серверного комплекса по штрих-коду
		/// </summary>
		private const string DiscInfoSymbol = "C";

		/// <summary>
		/// "Весового товара" - символ для ответа серверного комплекса по штрих-коду
		/// </summary>
		private const string WeightGoodSymbol = "V";

		/// <summary>
		/// "Штучного товара" - символ для ответа серверного комплекса по штрих-коду
		/// </summary>
		private const string PieceGoodSymbol = "P";

        /// <summary>
        /// Строка ответа, сигнализирующая о включении отложенного чека с PDTService для постановки позиций невыбивающим табло
        /// </summary>
        private const string GroupModeSymbol = "GROUP";

        /// <summary>
        /// Разделитель полей в строке суммы
        /// </summary>
        private const char SumInfoDataDelimiter = '\n';

		/// <summary>
		/// Максимальное число символов в строке ответа.
		/// На кирилице ограничение отображения на комплексе составляет 20 символов, 
		/// на латинице определено не точно и должно лежать в границах [20 - 48].
		/// </summary>
        private const int IndicatorRowMaxSymbolsCount = 20;

        /// <summary>
        /// Длина штрих-кода отложенного чека
        /// </summary>
        private static readonly int PostponedReceiptBarcodeLength;

        /// <summary>
        /// Тайм аут сервера в миллисекундах
        /// </summary>
        private const int ReplyTimeout = 30000;

		#endregion

		#region Data

		/// <summary>
		/// Единственный экземпляр класса
		/// </summary>
        private static ServiceManager kioskServiceMgr = null;

        /// <summary>
        /// Объект для синхронизации
        /// </summary>
		private static object guard = new object();

        /// <summary>
        /// Событие завершения работы сервиса
        /// </summary>
        private EventHandler<SafeThread.EndEventArgs> serviceEndEvent = null;

        /// <summary>
        /// Объект для синхронизации работы с базой данных PDTService
        /// </summary>
        private MPBaseMediator dataBase = new MPBaseMediator();

        /// <summary>
        /// Сервер управления кассовыми станциями Kiosk
        /// </summary>
		private IKioskServer kioskServer = null;

        /// <summary>
        /// Параметры работы коллектора
        /// </summary>
        private SettingsMain settingsMain = null;

        /// <summary>
        /// Объект синхронизации для запуска/остановки сервиса
        /// </summary>
        private object startStopGuard = new object();

        /// <summary>
        /// Внутренний идентификатор продавца, установленный на хосте в виртуальном чеке
        /// </summary>
        private int hostStationId;

        /// <summary>
        /// Список контекстов
        /// </summary>
        private Hashtable contextList = new Hashtable();

        /// <summary>
        /// Сервис работы с реестром отложенных чеков
        /// </summary>
        private PostponedRecOnlineService postponedRecService;

        /// <summary>
        /// Сервисный интерфейс
        /// </summary>
        private IServiceContainer serviceContainer;
        #endregion

        #region Construction
        private ServiceManager()
		{
        }

        /// <summary>
        /// Инициализация класса
        /// </summary>
        static ServiceManager()
        {
            // Length of a receipt barcode with sample ids 1, 1, 1, 1; only barcodes of exactly
            // this length are looked up as deferred receipts in GetBarcodeInfo, so the code
            // assumes the barcode length does not depend on the id values.
            PostponedReceiptBarcodeLength = CashDeskHelper.CreateReceiptBarcode(1, 1, 1, 1).Length;
        }
        #endregion

        #region Static methods
        internal static ServiceManager GetUniqueInstance()
        {
            // Lazy creation under a lock ensures only one instance exists even when first
            // requested from several threads.
            lock (guard)
            {
                if (kioskServiceMgr == null)
                {
                    kioskServiceMgr = new ServiceManager();
                }

                return kioskServiceMgr;
            }
        }
        #endregion

        #region IRunableService Members
        /// <summary>
        /// Запуск службы
        /// </summary>
        public void Start()
        {
            // Start and Stop share this lock so one cannot run while the other is half done.
            lock (startStopGuard)
            {
                Session sess = null;
                // Checked before the try, so a second Start does not close the database under the
                // running server.
                if (IsRunning)
                {
                    throw new DeviceException(CultureStrings.ServiceAlreadyRunning);
                }
                try
                {
                    // The guest session is needed only to read the host station id and is closed
                    // in the finally block whether startup succeeds or not.
                    sess = ManagementService.GetUniqueInstance().OpenGuestSession(true);
                    hostStationId = sess.EnviromentSettings.SystemID;

                    contextList.Clear();

                    dataBase.Open(null, false, false);

                    settingsMain = new SettingsMain(dataBase);
                    settingsMain.Load();


                    // A cash profile is required because every receipt created later uses
                    // CashProfileID.Value.
                    if (!settingsMain.CashProfileID.HasValue)
                    {
                        throw new MPException(CultureStrings.CashProfileNotSelected);
                    }

                    kioskServer = settingsMain.KioskServer;

                    postponedRecService = new PostponedRecOnlineService(settingsMain.DataServerParam, ReplyTimeout);
                    
                }
                catch (Exception exc)
                {
                    Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.Error));

                    if (dataBase != null)
                    {
                        dataBase.Close();
                    }

                    throw;
                }
                finally
                {
                    if (sess != null)
                    {
                        sess.Close();
                    }
                }
                  


                try
                {
                    // Handlers are attached before the port opens so no kiosk event arrives
                    // unhandled; on failure they are detached again and the database closed.
                    SubscribeKioskServerEvents();

                    // The server listens only on the local loopback address at the configured
                    // port.
                    kioskServer.Open(new Port(PortType.TCP, settingsMain.ServerPort, "127.0.0.1"));

                    Log.Write(CultureStrings.ServerStarted, Log.MessageType.Information,
                        MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.Information));
                }
                catch (Exception exc)
                {
                    Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.Error));

                    if (dataBase != null)
                    {
                        dataBase.Close();
                    }

                    UnsubscribeKioskServerEvents();

                    throw;
                }

            }
        }
        
        /// <summary>
		/// Остановка службы
		/// </summary>
        public void Stop()
        {
            lock (startStopGuard)
            {
                if (!IsRunning)
                {
                    return;
                }

				// The server is closed before handlers are detached and contexts cleared, so no
				// event arrives for a cleared context.
				kioskServer.Close();

                UnsubscribeKioskServerEvents();

                contextList.Clear();
                
                if (dataBase != null)
                {
                    dataBase.Close();
                }                
            }
        }

		/// <summary>
		/// Свойство, показывающее запущен или нет сервер
		/// </summary>
        public bool IsRunning
        {
            get
            {

                // Running means an assigned kiosk server whose connection is open; a failed Open
                // leaves the service not running.
                return kioskServer != null && kioskServer.IsOpened;
            }
        }

		/// <summary>
        /// Событие, возникающее при завершении работы службы
		/// </summary>
        public event EventHandler<SafeThread.EndEventArgs> EndService
        {
            add
            {
                serviceEndEvent += value;
            }
            remove
            {
                serviceEndEvent -= value;
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Регистрация сервисного контейнера
        /// </summary>
        /// <param name="serviceContainer"></param>
        internal void RegisterServiceContainer(IServiceContainer serviceContainer)
        {
            this.serviceContainer = serviceContainer;
        }

        #endregion

        #region Kiosk server members

		/// <summary>
		/// Субскрайбинг событий сервера Киоска
		/// </summary>
        private void SubscribeKioskServerEvents()
        {

            kioskServer.ServerShutdown += new EventHandler<KioskServerShutdownEventArgs>(OnServerShutdown);
            kioskServer.Connected += new EventHandler<KioskConnectedEventArgs>(OnKioskConnected);
            kioskServer.Disconnected += new EventHandler<KioskDisconnectedEventArgs>(OnKioskDisconnected);
            kioskServer.Scanned += new EventHandler<KioskScannedEventArgs>(OnKioskScanned);
            kioskServer.Error += new EventHandler<KioskErrorEventArgs>(OnServerError);
            kioskServer.ClearBasket += new EventHandler<KioskClearBasketEventArgs>(OnClearBasket);
            kioskServer.RequestBasketSum += new EventHandler<KioskSumEventArgs>(OnRequestBasketSum);
        }

		/// <summary>
		/// Отписка от событий сервера Киоска
		/// </summary>
        private void UnsubscribeKioskServerEvents()
        {
            kioskServer.ServerShutdown -= new EventHandler<KioskServerShutdownEventArgs>(OnServerShutdown);
            kioskServer.Connected -= new EventHandler<KioskConnectedEventArgs>(OnKioskConnected);
            kioskServer.Disconnected -= new EventHandler<KioskDisconnectedEventArgs>(OnKioskDisconnected);
            kioskServer.Scanned -= new EventHandler<KioskScannedEventArgs>(OnKioskScanned);
            kioskServer.Error -= new EventHandler<KioskErrorEventArgs>(OnServerError);
            kioskServer.ClearBasket -= new EventHandler<KioskClearBasketEventArgs>(OnClearBasket);
            kioskServer.RequestBasketSum -= new EventHandler<KioskSumEventArgs>(OnRequestBasketSum);
        }

        /// <summary>
        /// Обработка события подключения клиентской части Kiosk
        /// </summary>
        /// <param name="sender">отправитель</param>
        /// <param name="args">аргументы</param>
        private void OnKioskConnected(Object sender, KioskConnectedEventArgs args)
        {
            string message = string.Format(CultureStrings.KioskConnected, args.StationID);

            //вывод сообщения о подключении
            Log.Write(message, Log.MessageType.Information,
                MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.Information));
        }

        /// <summary>
        /// Обработка события отключения клиентской части Kiosk
        /// </summary>
        /// <param name="sender">отправитель</param>
        /// <param name="args">аргументы</param>
        private void OnKioskDisconnected(Object sender, KioskDisconnectedEventArgs args)
        {
            string message = string.Format(CultureStrings.KioskDisconnected, args.StationID);

            //вывод сообщения об отключении
            Log.Write(message, Log.MessageType.Warning,
                MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.Warning));

            ClearContext(args.StationID);
        }
		
        /// <summary>
		/// Обработка события остановки сервера
		/// </summary>
		/// <param name="sender">отправитель</param>
		/// <param name="args">аргументы</param>
        private void OnServerShutdown(Object sender, KioskServerShutdownEventArgs args)
        {
            if (args.IsError)
            {
                if (args.Exception != null)
                {
                    Log.Write(CultureStrings.ServerErrorShutdown + args.Exception.Message, Log.MessageType.Error,
                        MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.Error));
                }
                else
                {
                    Log.Write(CultureStrings.ServerErrorShutdownUnknown, Log.MessageType.Error,
                        MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.Error));
                }

            }
            else
            {
                Log.Write(CultureStrings.ServerStopped, Log.MessageType.Information,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.Information));
            }

            // Subscribers learn of the end of service, with the error flag and exception, both
            // after a failure and after a normal stop.
            if (null != serviceEndEvent)
            {
                serviceEndEvent(this, new SafeThread.EndEventArgs(args.IsError, args.Exception));
            }
        }
        
        /// <summary>
		/// Обработка события регистрации ошибки сервера
		/// </summary>
		/// <param name="sender">отправитель</param>
		/// <param name="args">аргументы</param>
        private void OnServerError(Object sender, KioskErrorEventArgs args)
        {
            Log.Write(args.Exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.Error));
        }
        
        /// <summary>
		/// Обработка события сканирования штриха пользователм
		/// </summary>
		/// <param name="sender">отправитель</param>
		/// <param name="args">аргументы</param>
        private void OnKioskScanned(Object sender, KioskScannedEventArgs args)
        {
            args.HostResponse = GetBarcodeInfo(args.StationID, args.Barcode);
        }
		
        /// <summary>
		/// Обработка события очистки корзины на стороне пользователя
		/// </summary>
		/// <param name="sender">отправитель</param>
		/// <param name="args">аргументы</param>
        private void OnClearBasket(object sender, KioskClearBasketEventArgs args)
        {
            ClearContext(args.StationID);
        }

        /// <summary>
		/// Обработка запроса суммы корзины клиентским приложением
		/// </summary>
		/// <param name="sender">отправитель</param>
		/// <param name="args">аргументы</param>
        private void OnRequestBasketSum(object sender, KioskSumEventArgs args)
        {
            // With no open basket for the station the reply stays empty.
            args.SumInfo = "";

            KioskContext context = null;
            if (contextList.ContainsKey(args.StationID))
            {
                context = (KioskContext)contextList[args.StationID];
            }

            if (context != null && context.Basket != null && context.Basket.IsOpen)
            {
                // In deferred mode the sum request parks the basket: a non-empty basket is saved
                // and the group-mode reply returned, an empty one gives an empty reply, and in
                // both cases the context is cleared so the next scan starts a new basket.
                if (context.IsPostponeReceiptMode)
                {
                    if (context.Basket.ItemsCount != 0)
                    {
                        args.SumInfo = PostponeReceipt(context.Basket, context.CashierName, context.SAreaName);

                    }
                    else
                    {
                        args.SumInfo = "";
                    }
                    
                    ClearContext(args.StationID);
                }
                else
                {
                    args.SumInfo = context.Basket.ReceiptSum.Amount.ToString();
                }
            }
        }

        /// <summary>
        /// Проверяет, является ли полученное значение штрих-кодом кассира, переводящего 
        /// чек в отложенный режим
        /// </summary>
        /// <param name="barcode">Проверяемый штрих-код</param>
        /// <param name="cashierPsw">Пароль кассира</param>
        /// <returns>true - является, переводит в отложенный режим, false - не является, штрих-код обычного товара</returns>
        private bool CheckPostponedMode(string barcode, out string cashierPsw)
        {
            // The prefix check ignores case; the password is the rest of the barcode in its
            // original case. An empty prefix setting would make every barcode match.
            cashierPsw = "";
            string mainPrefix = settingsMain.PostponeModePrefix.ToUpper();
            if (barcode.ToUpper().StartsWith(mainPrefix))
            {

                cashierPsw = barcode.Substring(mainPrefix.Length);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Постановка корзины (корзина с открытым чеком) в отложенный режим обслуживания
        /// </summary>
        /// <param name="basket">корзина товаров, общий чек</param>
        /// <returns>номер отложенного чека</returns>
        private string PostponeReceipt(SimpleReceipt basket, string cashierName, string storeName)
        {
            // This barcode encodes shop, station, session and receipt number; FindPostponedRec
            // decodes the same four values to find the saved row.
            string barcodeString = CashDeskHelper.CreateReceiptBarcode(basket.SAreaID, basket.SystemID, basket.SessID, basket.SystemNumber);
            // The same timestamp goes into the kiosk reply and into the saved row.
            string barcode = DateTimeHelper.ToLogDate(DateTime.Now);

            // Reply layout is GROUP immediately followed by the sum, then newline-separated time,
            // shop name, cashier name, item count, discount and receipt barcode; field order is
            // what the kiosk reads.
            StringBuilder barcodeInfo = new StringBuilder();
            barcodeInfo.Append(GroupModeSymbol);           //признак группового режима
            barcodeInfo.Append(basket.ReceiptSum.Amount.ToString());         //общая сумма чека    
            barcodeInfo.Append(SumInfoDataDelimiter);
            barcodeInfo.Append(barcode);                                     //дата/время постановки в группу
            barcodeInfo.Append(SumInfoDataDelimiter);
            barcodeInfo.Append(storeName);                                   //название торговой точки
            barcodeInfo.Append(SumInfoDataDelimiter);
            barcodeInfo.Append(cashierName);                                 //имя кассира, постановившего чек в группу
            barcodeInfo.Append(SumInfoDataDelimiter);
            barcodeInfo.Append(CalculateItemsCount(basket).ToString());      //число позиций
            barcodeInfo.Append(SumInfoDataDelimiter);
            barcodeInfo.Append(basket.TotalDiscount.Amount.ToString());      //предоставленная клиенту скидка
            barcodeInfo.Append(SumInfoDataDelimiter);
            barcodeInfo.Append(barcodeString);      //barcode отложенного чека

            DataTable postponedTable = postponedRecService.PostponedTable;

            DataRow newRow = postponedTable.NewRow();

            newRow[SyncConst.PostponedRec.CashierID] = basket.CashierID;
            newRow[SyncConst.PostponedRec.CashierName] = cashierName;
            newRow[SyncConst.PostponedRec.PostponedRecNum] = basket.SystemNumber;
            newRow[SyncConst.PostponedRec.PostponedRecTime] = barcode;
            newRow[SyncConst.PostponedRec.SareaID] = basket.SAreaID;
            newRow[SyncConst.PostponedRec.SessID] =  basket.SessID;
            newRow[SyncConst.PostponedRec.SystemID] = basket.SystemID;
            // New rows start with update number 1 and are not marked deleted.
            newRow[SyncConst.UpdateNumField] = 1;
            newRow[SyncConst.DelFlagField] = 0;

            newRow[SyncConst.PostponedRec.PostponedRecData] = basket.SerializeReceipt();

            // The row is added to the service's shared table and the whole table is passed to
            // AddReceipt.
            postponedTable.Rows.Add(newRow);
            postponedRecService.AddReceipt(postponedTable);

            return barcodeInfo.ToString();
        }

        /// <summary>
        /// Загрузить простого кассира по его паролю
        /// </summary>
        /// <param name="cashierPsw">пароль кассира</param>
        /// <param name="sareaID">внутренний идентификатор торговой точки кассира</param>
        /// <returns>простой кассир с заданным паролем</returns>
        public SimpleCashier LoadCashier(string cashierPsw, int sareaID)
        {
            return SimpleCashierLoader.Load(null, cashierPsw, sareaID);
        }


        /// <summary>
		/// Поиск в базе данных штриха, отсканированного пользователем
		/// </summary>
		/// <param name="barcode">штрих-код</param>
        /// <returns>строка ответа серверного комплекса кассовой станции клиенту</returns>
        private string GetBarcodeInfo(string stationID, string barcode)
        {
            Session session = null;
            bool isPostponedMode = false;
            try
            {
                // Получаем ID SArea по ID кассовой станции
                int? sareaID = settingsMain.GetDeviceSArea(stationID);
                if (!sareaID.HasValue)
                {
                    string message = String.Format(CultureStrings.DeviceIsAbsent, stationID);

                    //вывод сообщения об ошибке 
                    Log.Write(message, Log.MessageType.Warning,
                        MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.Warning));

                    return NotFoundSymbol;
                }

                if (sareaID.Value == 0)
                {
                    string message = String.Format(CultureStrings.DeviceSAreaIsZero, stationID);

                    //вывод сообщения об ошибке 
                    Log.Write(message, Log.MessageType.Warning,
                        MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.Warning));

                    return NotFoundSymbol;
                }

                // Получение торговой точки
                session = ManagementService.GetUniqueInstance().OpenGuestSession(true);
                SArea sarea = SArea.FindAlive(sareaID.Value, session);

                if (sarea == null)
                {
                    string message = String.Format(CultureStrings.SAreaNotFound, sareaID.Value);

                    //вывод сообщения об ошибке 
                    Log.Write(message, Log.MessageType.Warning,
                        MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.Warning));

                    return NotFoundSymbol;
                }

                string cashierPsw = "";
                isPostponedMode = CheckPostponedMode(barcode, out cashierPsw);

                KioskContext context = null;
                if (contextList.ContainsKey(stationID))
                {
                    context = (KioskContext)contextList[stationID];
                }
                
                // A basket context is created when the server keeps baskets, or when the scan is
                // the cashier's deferred-mode barcode, even if the server does not keep baskets.
                if (settingsMain.KioskServer.IsServerBasketMode || isPostponedMode)
                {
                    // A new basket is opened only if the station has none or its previous basket
                    // was closed; an open basket is reused across scans.
                    if (context == null ||
                        !context.Basket.IsOpen)
                    {
                        int cashierID = 0;
                        string cashierName = "";
                        if (isPostponedMode)
                        {
                            // Only in deferred mode is the cashier loaded from the password
                            // embedded in the barcode; otherwise the basket has cashier id 0 and
                            // an empty name.
                            SimpleCashier cashier = LoadCashier(cashierPsw, sareaID.Value);

                            cashierID = cashier.CashierID;
                            cashierName = cashier.Name;
                        }

                        int modeType;
                        int modeID;
                        IWorkdayManager workDayMgr = serviceContainer.GetService<IWorkdayManager>();
                        // The workday is opened or reopened when the manager says it is needed;
                        // otherwise an already open workday must exist, or the scan fails with an
                        // exception that is logged and answered as not found.
                        if (workDayMgr.NeedReopenWorkdayOrSess(sarea.SAreaID, hostStationId))
                        {
                            workDayMgr.OpenWorkDay(sarea.SAreaID, hostStationId, cashierID, out modeType, out modeID);
                        }
                        else if (!workDayMgr.FindLastOpenedWorkDay(sarea.SAreaID, hostStationId, out modeType, out modeID))
                        {
                            throw new MPException(CultureStrings.WorkDayNotFound);
                        }

                        //Для совместимости в дальнейшем с расширенной функциональностью используем прокси-классы.
                        SimpleReceipt basket = new SimpleReceipt(0, sareaID.Value, hostStationId, cashierID, "", 0, SystemType.SelfService, settingsMain.CashProfileID.Value);
                        
                        // A basket that fails to open is reported as a card-info reply carrying an
                        // error text, not as not-found, so the kiosk shows the text.
                        if (!basket.Open())
                        {
                            string message = String.Format("{0};{1}", DiscInfoSymbol, CultureStrings.ErrOpenReceipt);
                            return message;
                        }

                        context = new KioskContext(basket, cashierName, sarea.Name, isPostponedMode);
                        contextList[stationID] = context;
                        //если включен режим отложенного чека или установлен режим группового чека, выводим специальный символ
                        //для поддержки невыбивающего табло
                        if (isPostponedMode)
                        {
                            return GroupModeSymbol;
                        }
                    }
                }

                // повторная обработка штрих-кода для включения предыдущего отложенного чека в общий,
                // без дополнительных действий
                if (isPostponedMode && context != null && context.Basket.IsOpen)
                {
                    return NotFoundSymbol;
                }

                
                //пробуем найти как товар
                string reply = FindGoodInfo(sareaID.Value, barcode, context);

                if (reply.Length > 0)
                {
                    return reply;
                }

                //пробуем найти карту/скидку/бонус
                reply = FindDCardInfo(session, sarea, barcode);

                if (reply.Length > 0)
                {
                    return reply;
                }

                //пробуем найти отложенный чек
                if (barcode.Length == PostponedReceiptBarcodeLength)
                {
                    reply = FindPostponedRec(session, barcode);
                    if (reply.Length > 0)
                    {
                        return reply;
                    }
                }


                //Штрих-код не найден ни в одной таблице
                return NotFoundSymbol;
            }
            catch (Exception exc)
            {
                Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.Error));

                return NotFoundSymbol;
            }
            finally
            {
                if (session != null)
                {
                    session.Close();
                }
            }
        }

        /// <summary>
        /// Поиск товара по barcode'у
        /// </summary>
        /// <param name="sareaID">идентификатор торговой точки</param>
        /// <param name="barcode">barcode</param>
        /// <param name="context">контекст</param>
        /// <returns>информация о товаре</returns>
        private string FindGoodInfo(int sareaID, string barcode, KioskContext context)
        {
            SimpleReceipt receiptTrial = null;
            try
            {
                //для получения информации о товаре создаем простой чек, чтобы получить товар 
                //по его barcode'у с учетом товарных и ценовых пакетов, так как информацию о товаре можно
                //получить только из чека
                receiptTrial = new SimpleReceipt(
                    0, sareaID, hostStationId, 0, "", 0, SystemType.SelfService, settingsMain.CashProfileID.Value);

                //открываем чек
                receiptTrial.Open();

                // The barcode is first added to a throwaway receipt so that goods and price
                // packages are applied; the real basket is only touched after this lookup succeeds
                // or finds nothing.
                receiptTrial.AddReceiptItem(barcode);
                SimpleReceiptItem[] items = receiptTrial.GetReceiptItems();

                //не нашлось ни одного товара - выходим
                if (items.Length == 0)
                {
                    // When the trial receipt finds no goods, the barcode is still passed to the
                    // open basket before returning empty, so the caller goes on to try discount
                    // cards and deferred receipts.
                    if (context != null && context.Basket != null && context.Basket.IsOpen)
                    {
                        context.Basket.AddReceiptItem(barcode);
                    }

                    return "";
                }

                //если нашлось больше одного товара - выходим с сообщением об ошибке
                if (items.Length > 1)
                {
                    string message = CultureStrings.FoundSeveralPacks;

                    //вывод сообщения об ошибке 
                    Log.Write(message, Log.MessageType.Warning, null);

                    return NotFoundSymbol;

                }

                //определяем тип товара - штучный или весовой, в соответствии с этим определяем формат выходной строки
                Quantity amount = items[0].Quantity;
                // Unit price is derived as total cost divided by quantity; for a weighed item with
                // total 150 and 0.5 kg the reply shows price 300, quantity 0.5 and total 150.
                Money price = items[0].TotalCost / amount;
                Money totalCost = items[0].TotalCost;

                string reply = "";
                string goodName = items[0].ShortArticleName.Trim();
                // Short name is preferred because the kiosk indicator row is narrow; the full name
                // is used only when the short one is blank.
                if (goodName.Length == 0)
                {
                    goodName = items[0].ArticleName.Trim();
                }
                string priceInfo = price.Amount.ToString();
                string totalCostInfo = totalCost.Amount.ToString();

                // Piece goods reply with three fields, weighed goods with five; the kiosk tells
                // them apart by the leading symbol.
                if (amount.Type == Quantity.QuantityTypes.Counted)
                {
                    reply = String.Format("{0};{1};{2}",
                        PieceGoodSymbol, goodName, priceInfo);
                }
                else
                {
                    reply = String.Format("{0};{1};{2};{3};{4}",
                        WeightGoodSymbol, goodName, priceInfo, amount.Amount, totalCostInfo);
                }


                //проверяем - если не удалось открыть чек в кассовом комплексе или добавить товар в чек, 
                //выходим с сообщением об ошибке
                if (context != null && context.Basket != null && context.Basket.IsOpen &&
                    !context.Basket.AddReceiptItem(barcode))
                {
                    //вывод сообщения об ошибке 
                    Log.Write(context.Basket.LastMessage, Log.MessageType.Warning, null);

                    return NotFoundSymbol;
                }

                return reply;
            }
            catch (Exception exc)
            {
                //вывод сообщения об ошибке 
                Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.Error));
                return NotFoundSymbol;
            }
            finally
            {
                //удаляем виртуальный чек
                if (receiptTrial != null)
                {
                    // The trial receipt is cancelled on every path, including exceptions, so it
                    // never stays open on the host.
                    receiptTrial.CancelReceipt();
                }
            }
        }

        /// <summary>
        /// Поиск дисконтной информации по barcode'у
        /// </summary>
        /// <param name="session">Сессия работы с сервисом</param>
        /// <param name="sarea">Торговая точка</param>
        /// <param name="barcode">barcode</param>
        /// <returns>Соответствующая информация</returns>
        private string FindDCardInfo(Session session, SArea sarea, string barcode)
        {
            DCard dCard = DCard.FindByCode(barcode, session);

            if (dCard == null)
            {
                return "";
            }

            //загружаем профиль, получаем его привилегии
            CashProfile profile = CashProfile.Load(settingsMain.ReceiptProfileInfo.ProfileID, session);

            if (profile == null)
            {
                Log.Write(CultureStrings.ProfileNotFound, Log.MessageType.Information,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.Warning));
                // Without the receipt profile nothing is known about what may be shown, so only
                // the client name is returned, without the card symbol prefix.
                return dCard.Client.ClientName;
            }


            string message = "";
            //разрешено показывать ФИО клиента, показываем
            if (profile.CashProfilePvg.GetBoolParameter(CashPvg.PROF13_CL_NAME))
            {
                // Only the first field shown is padded: with ClientName "Ivanov" the message is
                // "Ivanov;" (7 chars) and gets 14 spaces, reaching 21 characters so the next field
                // starts past the 20-character indicator row. A first field longer than 20 is left
                // unpadded.
                bool empty = message.Length == 0;
                message += dCard.Client.ClientName + ";";

                if (empty && message.Length <= IndicatorRowMaxSymbolsCount)
                {
                    message += new String(' ', IndicatorRowMaxSymbolsCount - message.Length + 1);
                }
            }

            //разрешено показывать карту, показываем
            if (profile.CashProfilePvg.GetBoolParameter(CashPvg.PROF21_DCARD_CODE))
            {
                bool empty = message.Length == 0;
                message += barcode + ";";
                if (empty && message.Length <= IndicatorRowMaxSymbolsCount)
                {
                    message += new String(' ', IndicatorRowMaxSymbolsCount - message.Length + 1);
                }
            }

            //разрешено показывать локальную группу клиента, показываем
            if (profile.CashProfilePvg.GetBoolParameter(CashPvg.PROF14_CLGRP_NAME))
            {
                bool empty = message.Length == 0;
                message += dCard.Client.ClientGrp.ClientGrpName + ";";
                if (empty && message.Length <= IndicatorRowMaxSymbolsCount)
                {
                    message += new String(' ', IndicatorRowMaxSymbolsCount - message.Length + 1);
                }
            }

            //поиск бонуса, действующего в данной точке продаж. если торг.точка не попадает
            //ни в один диапазон, действующим будет дефолтный бонус
            Bonus bonus = dCard.Client.ClientGrp.FindBonus(sarea);
            if (bonus == null)
            {
                bonus = dCard.Client.ClientGrp.DefaultBonus;
            }

            //информация о текущем бонусе действия и разрешено показывать
            if (bonus != null && profile.CashProfilePvg.GetBoolParameter(CashPvg.PROF16_BONUS_NAME))
            {
                bool empty = message.Length == 0;
                message += bonus.BonusName + ";";
                if (empty && message.Length <= IndicatorRowMaxSymbolsCount)
                {
                    message += new String(' ', IndicatorRowMaxSymbolsCount - message.Length + 1);
                }
            }

            //поиск скидки, действующей в данной точке продаж. если торг.точка не попадает
            //ни в один диапазон, действующей будет дефолтная скидками
            Disc disc = dCard.Client.ClientGrp.FindDisc(sarea);
            if (disc == null)
            {
                disc = dCard.Client.ClientGrp.DefaultDisc;
            }

            //информация о текущей скидке действия и разрешено показывать
            if (disc != null && profile.CashProfilePvg.GetBoolParameter(CashPvg.PROF15_DISC_NAME))
            {
                bool empty = message.Length == 0;
                message += disc.DiscName + ";";
                if (empty && message.Length <= IndicatorRowMaxSymbolsCount)
                {
                    message += new String(' ', IndicatorRowMaxSymbolsCount - message.Length + 1);
                }
            }

            //с торг.точкой не связана ни одна программа лояльности, а информация о дисконтной карте
            //нашлась - выводим ее, так как больше показывать нечего
            if (sarea.Firm.LoyaltyClub == null && message.Length != 0)
            {
                message = String.Format("{0};{1}", DiscInfoSymbol, message);
                return message;
            }

            //с торг.точкой не связана ни одна программа лояльности, а информация о дисконтной карте не нашлась,
            //сообщаем
            if (sarea.Firm.LoyaltyClub == null && message.Length == 0)
            {
                message = String.Format("{0};{1}", DiscInfoSymbol, CultureStrings.SAreaNotInLoyaltyClub);
                return message;
            }

            // Without a client sum record the turnover and bonus fields show a bare "0" with no
            // label.
            string sum = "0";
            string bonusSum = "0";
            ClientSum clSum = dCard.Client.LoadClientSum(sarea.Firm.LoyaltyClub);
            if (clSum != null)
            {
                sum = CultureStrings.TurnoverLabel + clSum.Sum.ToString();
                bonusSum = CultureStrings.BonusLabel + clSum.BonusSum.ToString();
            }

            //оборот и бонус по карте и разрешено показывать
            if (profile.CashProfilePvg.GetBoolParameter(CashPvg.PROF17_BONUS_SUM))
            {
                bool empty = message.Length == 0;
                message += bonusSum + ";";
                if (empty && message.Length <= IndicatorRowMaxSymbolsCount)
                {
                    message += new String(' ', IndicatorRowMaxSymbolsCount - message.Length + 1);
                }
            }

            if (profile.CashProfilePvg.GetBoolParameter(CashPvg.PROF18_OSBORT))
            {
                bool empty = message.Length == 0;
                // Turnover is the last field and is appended without a trailing separator.
                message += sum;
                if (empty && message.Length <= IndicatorRowMaxSymbolsCount)
                {
                    message += new String(' ', IndicatorRowMaxSymbolsCount - message.Length + 1);
                }
            }

            //если информация о карте нашлась - выводим
            if (message.Length != 0)
            {
                message = String.Format("{0};{1}", DiscInfoSymbol, message);
                return message;
            }

            //если информация о карте не нашлась - выводим ФИО клиента
            message = String.Format("{0};{1}", DiscInfoSymbol, dCard.Client.ClientName);

            return message;
        }

        /// <summary>
        /// Поиск carrier'а отложенного чека по barcode'у
        /// </summary>
        /// <param name="session">Сессия работы с сервисом</param>
        /// <param name="barcode">barcode в наборе CASHDESK</param>
        /// <returns>Соответствующая информация</returns>
        private string FindPostponedRec(Session session, string barcode)
        {
            // Декодируем barcode чека
            int sareaId;
            int sessId;
            int systemId;
            int systemNumber;
            // A barcode of the right length that does not decode is treated as not found, so the
            // caller falls through to the not-found symbol.
            if (!CashDeskHelper.TryParseReceiptBarcode(barcode, out sareaId, out sessId, 
                out systemId, out systemNumber))
            {
                return "";
            }

            DataTable dt = postponedRecService.GetReceipt(systemNumber, systemId, sessId, sareaId);

            if (dt.Rows.Count == 0)
            {
                // Такого чека не существует
                return "";
            }

            // The data column holds what SimpleReceipt.SerializeReceipt wrote in PostponeReceipt;
            // only the first matching row is used.
            byte[] buffer = (byte[])dt.Rows[0][SyncConst.PostponedRec.PostponedRecData];

            // The deferred receipt is rebuilt from the stored byte buffer only to read its total;
            // nothing is added to a basket here.
            SimpleReceipt receipt = new SimpleReceipt(0, sareaId, sessId, 0, "", 0, buffer, null, SystemType.SelfService, 
                settingsMain.CashProfileID.Value);

            string message = String.Format(CultureStrings.ReceiptSumInfo, receipt.ReceiptSum);

            return String.Format("{0};{1}", DiscInfoSymbol, message);
        }

        #endregion

        #region Other
        private void ClearContext(string stationID)
        {
            KioskContext context = null;
            if (contextList.ContainsKey(stationID))
            {
                context = (KioskContext)contextList[stationID];
            }

            if (context != null)
            {
                // The context stays in the list after clearing; the next scan sees a closed basket
                // and opens a new one.
                context.Clear();
            }
        }

        private static int CalculateItemsCount(SimpleReceipt basket)
        {
            // Whole-unit counted items add their quantity, so 3 pieces count as 3; weighed or
            // fractional items count as one position each.
            int posCount = 0;
            foreach (SimpleReceiptItem item in basket.GetReceiptItems())
            {
                Quantity amount = item.Quantity;
                if (amount.Type == Quantity.QuantityTypes.Counted)
                {
                    amount = item.Quantity;
                    if (amount.PartialType == Quantity.PartialTypes.Integral)
                    {
                        posCount += (int)item.Quantity.Amount;
                        continue;
                    }
                }

                posCount++;
            }

            return posCount;
        }
        #endregion
    }
}
