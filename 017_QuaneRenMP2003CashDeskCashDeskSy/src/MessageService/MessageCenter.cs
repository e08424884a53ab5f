using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Runtime.CompilerServices;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.CashDesk.MessageService;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.MessageService
{
    public class MessageCenter
    {
        private static MessageCenter uniqueInstance;

        /// <summary>
        /// Клиенты сообщений с подсистемами кассового места
        /// </summary>
        private List<ICashDeskMessageClient> messageClients = new List<ICashDeskMessageClient>();

        /// <summary>
        /// Подсистемы сообщений
        /// </summary>
        private List<IMessageSubsystem> messageSubsystems = new List<IMessageSubsystem>();

        private List<ICashDeskMessage> cashDeskMessageSubsystems = new List<ICashDeskMessage>();

        // Конструктор недоступен
        private MessageCenter()
        {
        }

        /// <summary>
        /// Synchronized locks on the type for this static method, so concurrent first calls create
        /// a single instance.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public static MessageCenter GetUniqueInstance()
        {
            if (uniqueInstance == null)
                uniqueInstance = new MessageCenter();

            return uniqueInstance;
        }

        #region Старт подсистемы

        /// <summary>
        /// Старт почтовой службы
        /// </summary>
        public void Start()
        {
            BottomLineMessageSubsystem bottomLineSubssys = new BottomLineMessageSubsystem();
            PaymentWindowMessageSubsystem paymWindowSubssys = new PaymentWindowMessageSubsystem();
            ReceiptPrintMessageSubsystem receiptPrintSubssys = new ReceiptPrintMessageSubsystem();
            ReceiptSecondaryPrintMessageSubsystem recSecPrintSubssys = new ReceiptSecondaryPrintMessageSubsystem();
            
            // These locals hide the fields of the same name. The overload below copies them into
            // the fields.
            List<IMessageSubsystem> messageSubsystems = new List<IMessageSubsystem>();
            List<ICashDeskMessage> cashDeskMessageSubsystems = new List<ICashDeskMessage>();
            
            messageSubsystems.Add(bottomLineSubssys);
            messageSubsystems.Add(paymWindowSubssys);
            messageSubsystems.Add(receiptPrintSubssys);
            messageSubsystems.Add(recSecPrintSubssys);

            cashDeskMessageSubsystems.Add(bottomLineSubssys);
            cashDeskMessageSubsystems.Add(paymWindowSubssys);
            cashDeskMessageSubsystems.Add(receiptPrintSubssys);
            cashDeskMessageSubsystems.Add(recSecPrintSubssys);

            Start(messageSubsystems, cashDeskMessageSubsystems);
        }

        /// <summary>
        /// This replaces the subsystem sets and restarts clients: existing clients are stopped,
        /// plug-ins are rescanned, then subsystems are started. Any exception is logged and stops
        /// the remaining steps, which can leave clients loaded but subsystems not started.
        /// </summary>
        public void Start(IEnumerable<IMessageSubsystem> messageSubsystems, IEnumerable<ICashDeskMessage> cashDeskMessageSubsystems)
        {
            try
            {
                this.messageSubsystems.Clear();
                this.cashDeskMessageSubsystems.Clear();

                this.messageSubsystems.AddRange(messageSubsystems);
                this.cashDeskMessageSubsystems.AddRange(cashDeskMessageSubsystems);

                RemoveAllCashDeskMessageClient();
                // Clients get started here, before StartMessageSubsystems. For BottomLine, that
                // means before it registers itself with the domain service.
                InitCashDeskMessageClients();
                StartMessageSubsystems();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
            }
        }

        /// <summary>
        /// Остановка почтовой службы
        /// </summary>
        public void Stop()
        {
            // Clients are stopped before the subsystems, the reverse of start order, so no client
            // is left talking to a stopped subsystem.
            RemoveAllCashDeskMessageClient();
            StopMessageSubsystems();
        }

        #endregion

        #region Обработка сообщений

        /// <summary>
        /// Отправить событие (нажатие функциональной кнопки) 
        /// </summary>
        /// <param name="eventCode">Код функциональной кнопки</param>
        /// <param name="parameters">Параметры</param>
        public void SendEvent(CashDeskEvents eventCode, Hashtable parameters)
        {
            // Every subsystem receives every event, in list order. An exception thrown by one
            // subsystem stops delivery to the ones after it.
            foreach (IMessageSubsystem item in messageSubsystems)
            {
                item.SendEvent(eventCode, parameters);
            }
        }

        #endregion

        #region Регистрация клиентов сообщений

        /// <summary>
        /// Инициализировать (создать экземпляры) клиентов сообщений с подсистемами кассового места ICashDeskMessageClient
        /// Исполняемые файлы подгружаются из каталога приложения
        /// </summary>
        private void InitCashDeskMessageClients()
        {
            #region версия АРМ автомата

            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Only the top level of the application folder is scanned, and every DLL is
            // considered, including the application's own libraries.
            FileInfo[] files = dir.GetFiles("*.dll"); //get all .dlls in current startup folder

            ParametersLoader paramLoader = new ParametersLoader();

            foreach (FileInfo file in files)
            {
                try
                {
                    //load a reference to the file as an Assembly
                    Assembly assembly = Assembly.LoadFile(file.FullName);

                    //get all the types the that are contained in this assembly
                    Type[] assemblyTypes = assembly.GetExportedTypes();

                    //look through each type in the assembly
                    foreach (Type type in assemblyTypes)
                    {
                        //check to see if this type implements our interface
                        if (type.GetInterface(typeof(ICashDeskMessageClient).Name) != null)
                        {
                            try
                            {
                                //create an instance of this class that implements the interface
                                ICashDeskMessageClient client = (ICashDeskMessageClient)Activator.CreateInstance(type);

                                // One ParametersLoader instance is shared by every client created
                                // in this scan.
                                client.ParametersLoader = paramLoader;

                                // Inactive clients are dropped and never started or stopped.
                                if (client.IsActive)
                                    AddCashDeskMessageClient(client);
                            }
                            catch (Exception)
                            { 
                                // не смогли создать клиента кассового места, например, нет COM-кнопок на компьютере
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // не смогли загрузить сборку
                }
            }

            #endregion
        }

        /// <summary>
        /// Добавить клиента сообщений с подсистемами кассового места
        /// </summary>
        /// <param name="client">Клиент сообщений</param>
        private void AddCashDeskMessageClient(ICashDeskMessageClient client)
        {
            // Each client gets its own array snapshot of the current subsystems. A later Start
            // that replaces the subsystems does not update arrays already handed out.
            client.Start(cashDeskMessageSubsystems.ToArray());
            messageClients.Add(client);
        }

        /// <summary>
        /// Удалить всех клиентов сообщений с подсистемами кассового места
        /// </summary>
        private void RemoveAllCashDeskMessageClient()
        {
            foreach (ICashDeskMessageClient item in messageClients)
            {
                item.Stop();
            }

            messageClients.Clear();
        }

        /// <summary>
        /// Старт подсистем сообщений
        /// </summary>
        private void StartMessageSubsystems()
        {
            foreach (IMessageSubsystem item in messageSubsystems)
            {
                item.Start();
            }
        }

        /// <summary>
        /// Остановка подсистем сообщений
        /// </summary>
        private void StopMessageSubsystems()
        {
            foreach (IMessageSubsystem item in messageSubsystems)
            {
                item.Stop();
            }
        }

        #endregion
    }
}
