using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DBManager.Cleaner
{
    /// <summary>
    /// Сборщик старых записей из базы
    /// </summary>
    public sealed class DBCleaner
    {
        #region Fields
        /// <summary>
        /// Command timeout applied to the database for the whole cleaning run; Execute restores the
        /// previous value in its finally block, whether the run ends normally or fails.
        /// </summary>
        private const int TimeoutToClear = 2400; // время выполнения команды БД удаления старых записей

        private int logDaysActual = 1000; // макс. время хранения записей журнала событий в базе (в днях)
        private int salesDaysActual =  1000; // макс. время хранения записей о продажах в базе (в днях)
        private bool isTerminated = false; // признак того, что процесс был остановлен
        private Thread cleanerThread = null; // поток сборщика
        private RoleType roleType; // тип конфигурации
        private IMPDataBase dataBase = null; // исходная база данных, в котрой производится сборка
        private ArrayList forceDelDirs = null; // список директорий-таблиц, для которых незачем проверять признак, что они загружены
        #endregion      
  
        #region Construction
        /// <summary>
        /// Конструктор 
        /// </summary>
        /// <param name="role"> тип соновного процесса </param>
        public DBCleaner(RoleType role)
        {
            roleType = role;
        }
        #endregion

        #region Public methods
        /// <summary>
        ///  Запуск процесса
        /// </summary>
        /// <param name="logDays">макс. время хранения записей журнала событий в базе (в днях)</param>
        /// <param name="salesDays">макс. время хранения записей об обмене в базе (в днях)</param>
        /// <param name="sourceBase">isource base</param>
        /// <param name="forceDelDirs">список директорий-таблиц, для которых незачем проверять признак, что они загружены</param>
        public void Start(int logDays, int salesDays, IMPDataBase sourceBase, ArrayList forceDelDirs)
        {
			// A second Start while the worker thread is alive is rejected. The previous run's
			// settings stay untouched because the fields are assigned only after this check.
			if(cleanerThread !=null && cleanerThread.IsAlive)
            {
                Log.Write(CultureStrings.DBCleanerAlreadyRunning, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(ErrCommon));
                throw new MPBaseManagerException();
            }

            logDaysActual = logDays;
            salesDaysActual = salesDays;
            dataBase = sourceBase;
            this.forceDelDirs = forceDelDirs;

            // The same lock is held by Execute for the whole run. This check therefore waits until
            // any cleaning already in progress has released the database.
            lock(dataBase)
            {
                if(!dataBase.IsOpened())
                {
                    Log.Write(CultureStrings.DBCleanerBaseNotOpen, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(ErrCommon));
                    throw new MPBaseManagerException();
                }
            }

			// A Thread object cannot be restarted once it has stopped, so a fresh one is created
			// for every new run. An Unstarted thread left from before is reused.
			if(cleanerThread == null || (cleanerThread.ThreadState & System.Threading.ThreadState.Stopped) != 0)
			{
				cleanerThread = new Thread(new ThreadStart(Execute)); // создаем поток для асинхронного запуска
			}

			if(cleanerThread != null && !cleanerThread.IsAlive)
			{
				// As a background thread it does not keep the process alive. When the application
				// exits it is aborted, which is the ThreadAbortException case handled in Execute.
				cleanerThread.IsBackground = true;
				// The flag is cleared only right before the thread starts. A Stop request from the
				// previous run must not abort the new one.
				isTerminated = false;
				cleanerThread.Start(); // запускаем процесс
			}
        }
    
        /// <summary>
        /// Синхронизовать остановку процесса
        /// </summary>
        public void Stop()
        {
            if(!IsRunning) // уже остановлен
                return;

            // Stop blocks until Execute returns. It must not be called from a BaseCleaningFinished
            // handler, since that handler runs on the worker thread and would wait on itself.
            isTerminated = true;
            cleanerThread.Join();
        }

        /// <summary>
        /// Асинхронно остановить сборку
        /// </summary>
        public void AsyncStop()
        {
            if(!IsRunning) // уже остановлен
                return;

            // The flag is only polled through CheckClearTerminated inside the individual cleaners.
            // Cleaning ends at the next such check, not immediately.
            isTerminated = true;
        }

        /// <summary>
        /// признак того, что процесс запущен
        /// </summary>
        public bool IsRunning
        {
            get
            {
                if(cleanerThread == null || cleanerThread.IsAlive == false) // поток не инициализирован либо не запущен
                    return false;
                else
                    return true;
            }
        }
        #endregion

        #region Public events

        public event    BaseCleaningFinishedEventHandler                BaseCleaningFinished;
        public event    ErrorBaseCleaningEventHandler                   ErrorBaseCleaning;
        public event    InfoBaseCleaningEventHandler                    InfoBaseCleaning;
        public event    InitProgressEventHandler                        InitProgress;
        public event    StepProgressEventHandler                        StepProgress;
        public event    ShowProgressEventHandler                        ShowProgress;
        #endregion

        #region Processing methods
        /// <summary>
        /// Выдать сообщение о завершении сборки
        /// </summary>
        private void SendCleaningFinishedMsg()
        {
            if(BaseCleaningFinished != null)
                BaseCleaningFinished(this,EventArgs.Empty);
        }
        /// <summary>
        /// Выдать сообщение о ошибке
        /// </summary>
        /// <param name="msg">текстовая строка с информацией о событии </param>
        private void SendCleaningErrorMsg(string msg)
        {
            if(ErrorBaseCleaning != null)
            {
                CleanerErrorEventArgs ar = new CleanerErrorEventArgs(msg);
                ErrorBaseCleaning(this,ar);
            }
        }


        /// <summary>
        /// Выдать сообщение о сборке
        /// </summary>
        /// <param name="msg">текстовая строка с информацией о событии </param>
        private void SendCleaningInfoMsg(string msg)
        {
            if(InfoBaseCleaning != null)
            {
                CleanerInfoEventArgs ar = new CleanerInfoEventArgs(msg);
                InfoBaseCleaning(this,ar);
            }
        }

        /// <summary>
        /// Инициализировать прогресс на один такт
        /// </summary>
        /// <param name="step">шаг</param>
        /// <param name="maxPos">длина диапазона</param>
        private void SendInitProgress(int step,int maxPos)
        {
            if(InitProgress != null)
            {
                InitProgressEventArgs ar = new InitProgressEventArgs(step,maxPos);
                InitProgress(this,ar);
            }
        }

        /// <summary>
        /// обнволение прогресс-бара
        /// </summary>
        private void SendStepProgress()
        {
            SendStepProgress(1);
        }

        private void SendStepProgress(int step)
        {
            if(StepProgress != null)
            {
                StepProgressEventArgs ar = new StepProgressEventArgs(step);
                StepProgress(this,ar);
            }
        }

        private void SendShowProgress(bool show)
        {
            if(ShowProgress != null)
            {
                ShowProgressEventArgs ar = new ShowProgressEventArgs(show);
                ShowProgress(this,ar);
            }
        }


        /// <summary>
        /// Проверить, не поступил ли запрос на принудительную терминацию процесса, и если да, выбросить исключение
        /// </summary>
        private void CheckClearTerminated()
        {
            // Termination is signalled by throwing. Each Clear* wrapper below catches every
            // exception, so an abort raised inside one cleaner is logged there and the sequence
            // moves on to the next cleaner. Each later cleaner then aborts on its first check.
            if(isTerminated)
            {
                string msg = CultureStrings.CleaningAborted; 
                Log.Write(msg, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(WrnCommon));
                throw new MPBaseManagerException(msg);
            }
        }

        /// <summary>
        /// Выполнить очистку старых записей
        /// </summary>
        private void Execute()
        {
            // The database object is locked for the entire run, so other code that locks the same
            // object waits until cleaning ends.
            lock(dataBase)
            {
                // A negative timeout is treated as "not supported". In that case it is neither
                // changed nor restored.
                int oldTimeout = dataBase.GetTimeout();

                try
                {
                    Log.Write(CultureStrings.DBCleanerStarted, Log.MessageType.Event, MPLogInfoHolder.GetLogInfo(MsgCommon)); // сообщим о запуске
                    if(oldTimeout >= 0)                             dataBase.SetTimeout(TimeoutToClear);

                    // вычсиление интервала времени для удаления записей
                    TimeSpan       logDaysSpan = new TimeSpan(logDaysActual,0,0,0); 
                    TimeSpan       salesDaysSpan = new TimeSpan(salesDaysActual,0,0,0); 
                    // Cutoffs are computed from the local clock as raw ticks, so with logDays = 30
                    // the log cutoff is exactly 30 × 24 hours before the moment Execute starts.
                    // Records older than that are deleted.
                    TimeSpan       now = new TimeSpan(System.DateTime.Now.Ticks);
                    // A retention period longer than the current tick count would make the
                    // difference negative, and the DateTime constructor then throws. That
                    // exception lands in the general catch below.
                    DateTime       logClearTime = new DateTime((now-logDaysSpan).Ticks);
                    string         logClearTimeStr = DateTimeHelper.ToLogDate(logClearTime);
                    DateTime       salesClearTime = new DateTime((now-salesDaysSpan).Ticks);
                    string         salesClearTimeStr = DateTimeHelper.ToLogDate(salesClearTime);

                    // чистим
                    ClearPostponedRec(salesClearTimeStr);
                    // Each cleaner swallows its own errors and returns false. A failure in one
                    // table does not stop the rest, and the return values are not used here.
                    ClearDataSyncLog(logClearTimeStr);
                    ClearSysLog(logClearTimeStr);
                    ClearSales(salesClearTimeStr);
                    ClearSalesBonus(salesClearTimeStr);
                    CrearAvansRec(salesClearTimeStr);
                    ClearDocuments(salesClearTimeStr);
                    ClearRequestRegistry(salesClearTimeStr);
                    ClearLocalCompanyRequest(salesClearTimeStr);
                    ClearBackRequests(salesClearTimeStr);
                    ClearLocalRequests(salesClearTimeStr);
                    ClearClntFormResults(salesClearTimeStr);
                    // Both activity cleaners use their own fixed 14-day limit instead of logDays
                    // or salesDays.
                    ClearScaleActivity();
                    CleardDataServerClientsActivity();

                    Log.Write(CultureStrings.DBCleanerFinished, Log.MessageType.Event, MPLogInfoHolder.GetLogInfo(MsgCommon)); // сообщим об окончании обработки
                }
                catch(ThreadAbortException e)
                {
                    // Any open transaction is rolled back. When isTerminated is false, the abort
                    // came from application shutdown rather than from Stop.
                    dataBase.EndTransaction(false); // отменим транзакцию
                    if(!isTerminated) // exception вызван автоматически, при выгрузке приложения, и ни о каких исключениях сообщать не надо,
                        SendCleaningErrorMsg(e.Message);
                }
                catch(System.Exception e)
                {
                    dataBase.EndTransaction(false);// отменим транзакцию
                    // MPBaseManagerException is raised by CheckClearTerminated and has already
                    // been logged as a warning there, so it is not reported again.
                    if(!(e is MPBaseManagerException))
                    {
                        Log.Write(e,MPLogInfoHolder.GetLogInfo(ErrCommon));
                        SendCleaningErrorMsg(e.Message);
                        NotifyService.AddMessage(e);
                    }
                }
                finally
                {
                    try
                    {
                        // Restoring the timeout may fail on a database in a bad state. That error
                        // is ignored so the finished event still fires.
                        if(oldTimeout >= 0)
                            dataBase.SetTimeout(oldTimeout);
                    }
                    catch(MPDbException)
                    {
                    }
                    // BaseCleaningFinished is raised on the worker thread after every run,
                    // including failed or aborted ones. Windows Forms handlers must marshal to the
                    // UI thread.
                    SendCleaningFinishedMsg();
                }
            }
        }

        #region Cleaning

        /// <summary>
        /// Очистить записи системных журналов
        /// </summary>
        /// <param name="actualTime">обновление журнала началось в это время </param>
        /// <returns>true, если очистка прошла успешно </returns>
        private bool ClearSysLog(string actualTime)
        {
            try
            {
                SysLogCleaner s = new SysLogCleaner(roleType,dataBase,forceDelDirs,new CleanerBase.IsTerminatedHandler(CheckClearTerminated));
                s.ClearRecords(actualTime);
                return true;
            }
            catch(Exception e)
            {
                Log.Write(e,Log.MessageType.Event,MPLogInfoHolder.GetLogInfo(ErrCommon));
                return false;
            }
        }

        /// <summary>
        /// Очистить записи об авансах
        /// </summary>
        /// <param name="actualTime">обновление журнала началось в это время </param>
        /// <returns>true, если очистка прошла успешно </returns>
        private bool CrearAvansRec(string actualTime)
        {
            try
            {
                AvansRecCleaner s = new AvansRecCleaner(roleType,dataBase,forceDelDirs,new CleanerBase.IsTerminatedHandler(CheckClearTerminated));
                s.ClearRecords(actualTime);
                return true;
            }
            catch(Exception e)
            {
                Log.Write(e,Log.MessageType.Event,MPLogInfoHolder.GetLogInfo(ErrCommon));
                return false;
            }
        }

        /// <summary>
        /// Очистить записи о продажах
        /// </summary>
        /// <param name="actualTime">обновление журнала началось в это время </param>
        /// <returns>true, если очистка прошла успешно </returns>
        private bool ClearSales(string actualTime)
        {
            try
            {
                SalesCleaner s = new SalesCleaner(roleType,dataBase,forceDelDirs,new CleanerBase.IsTerminatedHandler(CheckClearTerminated));
                s.ClearRecords(actualTime);
                return true;
            }
            catch(Exception e)
            {
                Log.Write(e,Log.MessageType.Event,MPLogInfoHolder.GetLogInfo(ErrCommon));
                return false;
            }
        }

        private bool CleardDataServerClientsActivity()
        {
            try
            {
                // Example: on the 15th, records whose last ping is before the 1st at the same time
                // of day are removed.
                TimeSpan timeout = TimeSpan.FromDays(14);
                DateTime time = DateTime.Now - timeout;
                string lastPingTime = DateTimeHelper.ToLogDate(time);

                DataServerClientsActivityCleaner s = new DataServerClientsActivityCleaner(roleType, dataBase,forceDelDirs, new CleanerBase.IsTerminatedHandler(CheckClearTerminated));
                
                s.ClearRecords(lastPingTime);
                return true;
            }
            catch(Exception exc)
            {
                Log.Write(exc,Log.MessageType.Event,MPLogInfoHolder.GetLogInfo(ErrCommon));
                return false;
            }
        }


        private bool ClearScaleActivity()
        {
            try
            {
                TimeSpan timeout = TimeSpan.FromDays(14);
                DateTime time = DateTime.Now - timeout;
                string lastPingTime = DateTimeHelper.ToLogDate(time);

                ScaleActivityCleaner s = new ScaleActivityCleaner(roleType,dataBase,forceDelDirs,new CleanerBase.IsTerminatedHandler(CheckClearTerminated));
                
                s.ClearRecords(lastPingTime);
                return true;
            }
            catch(Exception exc)
            {
                Log.Write(exc,Log.MessageType.Event,MPLogInfoHolder.GetLogInfo(ErrCommon));
                return false;
            }
        }


        /// <summary>
        /// Очистить записи о бонусах
        /// </summary>
        /// <param name="actualTime">обновление журнала началось в это время </param>
        /// <returns>true, если очистка прошла успешно </returns>
        private bool ClearSalesBonus(string actualTime)
        {
            try
            {
                SalesBonusCleaner s = new SalesBonusCleaner(roleType,dataBase,forceDelDirs,new CleanerBase.IsTerminatedHandler(CheckClearTerminated));
                s.ClearRecords(actualTime);
                return true;
            }
            catch(Exception e)
            {
                Log.Write(e,Log.MessageType.Event,MPLogInfoHolder.GetLogInfo(ErrCommon));
                return false;
            }
        }
        
        /// <summary>
        /// Очистить таблицы, содержащую документы
        /// </summary>
        /// <param name="actualTime">обновление журнала началось в это время </param>
        /// <returns>true, если очистка прошла успешно </returns>
        private bool ClearDocuments(string actualTime)
        {
            try
            {
                DocumentsCleaner s = new DocumentsCleaner(roleType,dataBase,forceDelDirs,new CleanerBase.IsTerminatedHandler(CheckClearTerminated));
                s.ClearRecords(actualTime);
                return true;
            }
            catch(Exception e)
            {
                Log.Write(e,Log.MessageType.Event,MPLogInfoHolder.GetLogInfo(ErrCommon));
                return false;
            }
        }

        /// <summary>
        /// Очистить таблицы, содержащую заявки на возвраты
        /// </summary>
        /// <param name="actualTime">обновление журнала началось в это время </param>
        /// <returns>true, если очистка прошла успешно </returns>
        private bool ClearBackRequests(string actualTime)
        {
            try
            {
                BackRequestsCleaner s = new BackRequestsCleaner(roleType,dataBase,forceDelDirs,new CleanerBase.IsTerminatedHandler(CheckClearTerminated));
                s.ClearRecords(actualTime);
                return true;
            }
            catch(Exception e)
            {
                Log.Write(e,Log.MessageType.Event,MPLogInfoHolder.GetLogInfo(ErrCommon));
                return false;
            }
        }

        /// <summary>
        /// Очистить таблицы, содержащую заявки из локальной БД
        /// </summary>
        /// <param name="actualTime">обновление журнала началось в это время </param>
        /// <returns>true, если очистка прошла успешно </returns>
        private bool ClearLocalRequests(string actualTime)
        {
            try
            {
                LocalRequestsCleaner s = new LocalRequestsCleaner(roleType,dataBase,forceDelDirs,new CleanerBase.IsTerminatedHandler(CheckClearTerminated));
                s.ClearRecords(actualTime);
                return true;
            }
            catch(Exception e)
            {
                Log.Write(e,Log.MessageType.Event,MPLogInfoHolder.GetLogInfo(ErrCommon));
                return false;
            }
        }

        /// <summary>
        /// Очистить таблицы, содержащую результаты клиентского тестирования
        /// </summary>
        /// <param name="actualTime">обновление журнала началось в это время </param>
        /// <returns>true, если очистка прошла успешно </returns>
        private bool ClearClntFormResults(string actualTime)
        {
            try
            {
                ClinetFormResultCleaner s = new ClinetFormResultCleaner(roleType,dataBase,forceDelDirs,new CleanerBase.IsTerminatedHandler(CheckClearTerminated));
                s.ClearRecords(actualTime);
                return true;
            }
            catch(Exception e)
            {
                Log.Write(e,Log.MessageType.Event,MPLogInfoHolder.GetLogInfo(ErrCommon));
                return false;
            }
        }

        /// <summary>
        /// Очистить таблицу, содержащую результаты обработки заявок других компаний-получателей
        /// </summary>
        /// <param name="actualTime">обновление журнала началось в это время </param>
        /// <returns>true, если очистка прошла успешно </returns>
        private bool ClearRequestRegistry(string actualTime)
        {
            try
            {
                RequestRegistryCleaner s = new RequestRegistryCleaner(roleType,dataBase,forceDelDirs,new CleanerBase.IsTerminatedHandler(CheckClearTerminated));
                s.ClearRecords(actualTime);
                return true;
            }
            catch(Exception e)
            {
                Log.Write(e,Log.MessageType.Event,MPLogInfoHolder.GetLogInfo(ErrCommon));
                return false;
            }
        }

        /// <summary>
        /// Очистить таблицу, содержащую заявки локальной компании
        /// </summary>
        /// <param name="actualTime">обновление журнала началось в это время </param>
        /// <returns>true, если очистка прошла успешно </returns>
        private bool ClearLocalCompanyRequest(string actualTime)
        {
            try
            {
                LocalCompanyRequestCleaner s = new LocalCompanyRequestCleaner(roleType,dataBase,forceDelDirs,new CleanerBase.IsTerminatedHandler(CheckClearTerminated));
                s.ClearRecords(actualTime);
                return true;
            }
            catch(Exception e)
            {
                Log.Write(e,Log.MessageType.Event,MPLogInfoHolder.GetLogInfo(ErrCommon));
                return false;
            }
        }

        /// <summary>
        /// Очистить таблицу, содержащую отложенные документы
        /// </summary>
        /// <param name="actualTime">обновление журнала началось в это время </param>
        /// <returns>true, если очистка прошла успешно </returns>
        private bool ClearPostponedRec(string actualTime)
        {
            try
            {
                PostponedRecCleaner s = new PostponedRecCleaner(roleType,dataBase,forceDelDirs,new CleanerBase.IsTerminatedHandler(CheckClearTerminated));
                s.ClearRecords(actualTime);
                return true;
            }
            catch(Exception e)
            {
                Log.Write(e,Log.MessageType.Event,MPLogInfoHolder.GetLogInfo(ErrCommon));
                return false;
            }
        }

        /// <summary>
        /// Очистить таблицу, содержащую просмотры журнал сопутствующих  данных (новостей)
        /// </summary>
        /// <param name="actualTime">обновление журнала началось в это время </param>
        /// <returns>true, если очистка прошла успешно </returns>
        private bool ClearDataSyncLog(string actualTime)
        {
            try
            {
                DataSyncLogCleaner s = new DataSyncLogCleaner(roleType,dataBase,forceDelDirs,new CleanerBase.IsTerminatedHandler(CheckClearTerminated));
                s.ClearRecords(actualTime);
                return true;
            }
            catch(Exception e)
            {
                Log.Write(e,Log.MessageType.Event,MPLogInfoHolder.GetLogInfo(ErrCommon));
                return false;
            }
        }

        private int ErrCommon
        {
            get{ return LogEventCodes.ErrCommon(roleType); }
        }
        private int WrnCommon
        {
            get{ return LogEventCodes.WrnCommon(roleType); }
        }
        private int MsgCommon
        {
            get{ return LogEventCodes.MsgCommon(roleType); }
        }
        #endregion
        #endregion
    }
}
