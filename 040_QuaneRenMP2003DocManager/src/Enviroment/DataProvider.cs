/*
 * Builds asynchronous requests to the mobile data server and turns each one's completion into one
 * uniform notification. Each public request method packs its arguments into a BusinessLogicClient
 * tagged with an operation code. It wraps that client in a SessionClient over a device chosen from
 * AppSettings, subscribes the matching private end handler, and hands the session back to the
 * caller. When the session ends, the handler detaches itself, logs any failure, and raises
 * EndOperation with an error flag, a message and an optional result. All operations share the
 * single instance and its single EndOperation event.
 */
namespace QuaneRen.MP2003.DocManager.Enviroment
{
    using QuaneRen.Globals;
    using QuaneRen.Globals.Threads;
    using QuaneRen.MP2003.Documents;
    using QuaneRen.MP2003.MobileDataServer.Devices.IO.Device;
    using QuaneRen.MP2003.MobileDataServer.Devices.IO.IrDADevice;
    using QuaneRen.MP2003.MobileDataServer.Devices.IO.SocketDevice;
    using QuaneRen.MP2003.MobileDataServer.Proxy;
    using QuaneRen.MP2003.MobileDataServer.Proxy.DocServiceProxy;
    using QuaneRen.MP2003.MobileDataServer.ProxyManager;
    using System;
    /// <summary>
    /// A singleton: the private constructor and the eagerly created static field below leave
    /// GetUniqueInstance as the only way for outside code to get an instance.
    /// </summary>
    internal sealed class DataProvider
    {
        /// <summary>
        /// Raised at most once per session started here, for every kind of operation, so a
        /// subscriber has to know from its own context which request just completed. The result is
        /// filled only from invoice and task creation replies; it is null for transport failures
        /// and for all other operations.
        /// </summary>
        public event EventHandler<DataProviderEventArgs> EndOperation;

        private DataProvider()
        {
        }

        /// <summary>
        /// Requests an invoice built from the delivery order deliveryOrderID. When the reply
        /// arrives, the event's result is the InvoiceID it carries.
        /// </summary>
        public QuaneRen.MP2003.MobileDataServer.ProxyManager.SessionClient CreateInvoiceByDeliveryOrder(int userID, int deliveryOrderID, int serverSystemID, string mashineName)
        {
            BusinessLogicClient businessLogicClient = new BusinessLogicClient(PacketOperEnum.CreateInvoiceByDeliveryOrder, new OperCreateInvoiceByDeliveryOrder.Parameters(userID, deliveryOrderID, serverSystemID, encoding, mashineName));
            // The device comes from InitDevice on every call, and the system, station and context
            // identifiers are read from AppSettings when the request is built.
            SessionClient client = new SessionClient(this.InitDevice(), businessLogicClient, AppSettings.GetUniqueInstance().SystemID.ToString(), AppSettings.GetUniqueInstance().StationID, AppSettings.GetUniqueInstance().DefaultContextID);
            // The handler subscribed here decides which result type is cast, so each operation
            // code must stay paired with its own handler. With a mismatched pair, the cast in the
            // handler fails.
            client.EndEvent += new SafeThread.EndEventHandler(this.OnCreateInvoiceByDeliveryOrderEndEvent);
            return client;
        }

        /// <summary>
        /// Requests a task created from the document taskProviderDocID. When the reply arrives, the
        /// event's result is its TaskDocID.
        /// </summary>
        public QuaneRen.MP2003.MobileDataServer.ProxyManager.SessionClient CreateTask(int userID, int taskProviderDocID, int serverSystemID, string mashineName)
        {
            BusinessLogicClient businessLogicClient = new BusinessLogicClient(PacketOperEnum.CreatePDATask, new OperCreateTask.Parameters(userID, taskProviderDocID, serverSystemID, encoding, mashineName));
            SessionClient client = new SessionClient(this.InitDevice(), businessLogicClient, AppSettings.GetUniqueInstance().SystemID.ToString(), AppSettings.GetUniqueInstance().StationID, AppSettings.GetUniqueInstance().DefaultContextID);
            client.EndEvent += new SafeThread.EndEventHandler(this.OnCreateTaskEndEvent);
            return client;
        }

        public QuaneRen.MP2003.MobileDataServer.ProxyManager.SessionClient FindDocument(DocumentType docType, string docNum, int docState, int serverSystemID)
        {
            // docType is sent as its integer value. The matching handler forwards only the error
            // flag and the message, not the documents found.
            BusinessLogicClient businessLogicClient = new BusinessLogicClient(PacketOperEnum.ReceiveDocList, new OperReceiveDocList.Parameters((int)docType, docNum, docState, serverSystemID, encoding));
            SessionClient client = new SessionClient(this.InitDevice(), businessLogicClient, AppSettings.GetUniqueInstance().SystemID.ToString(), AppSettings.GetUniqueInstance().StationID, AppSettings.GetUniqueInstance().DefaultContextID);
            client.EndEvent += new SafeThread.EndEventHandler(this.OnFindDocumentEndEvent);
            return client;
        }

        /// <summary>
        /// Returns the one instance created during type initialization. No locking is needed,
        /// because static field initializers run only once.
        /// </summary>
        public static DataProvider GetUniqueInstance()
        {
            return dataProvider;
        }

        /// <summary>
        /// Chooses the transport for each new session: IrDA when the configured channel is IrDA,
        /// otherwise a socket.
        /// </summary>
        private DeviceClient InitDevice()
        {
            if (AppSettings.GetUniqueInstance().ChannelType == AppSettings.DeviceChannelType.IrDA)
            {
                IrDAClient.Params paramsDevice = new IrDAClient.Params(QuaneRen.MP2003.Globals.ServiceConst.IrDAServiceName);
                return DeviceClientFactory.Instance(paramsDevice);
            }
            // Every channel type other than IrDA falls through to here and uses the configured
            // server address and port.
            SocketClient.Params paramsSocket = new SocketClient.Params(AppSettings.GetUniqueInstance().ServerAddress, AppSettings.GetUniqueInstance().ServerPort);
            return DeviceClientFactory.Instance(paramsSocket);
        }

        /// <summary>
        /// Completion handler for CreateInvoiceByDeliveryOrder. The other handlers below follow the
        /// same steps and differ only in the result type they cast to and in whether they forward a
        /// result.
        /// </summary>
        private void OnCreateInvoiceByDeliveryOrderEndEvent(object sender, SafeThread.EndEventArgs args)
        {
            SessionClient client = (SessionClient)sender;
            // Detaching first keeps this handler from running again for this client. A new
            // delegate still removes the subscription, because delegates compare equal by target
            // and method.
            client.EndEvent -= new SafeThread.EndEventHandler(this.OnCreateInvoiceByDeliveryOrderEndEvent);
            // IsErr marks a session-level failure that carries an exception. That is distinct from
            // objParams.IsError below, which is an error flag inside the operation's result
            // object.
            if (args.IsErr)
            {
                Log.Write(args.Exception, null);
                // Session failures always report true, the exception's message and a null result.
                this.OnEndOperation(true, args.Exception.Message, null);
            }
            else
            {
                BusinessLogicClient businessLogicClient = client.BusinessLogicClient;
                // This cast matches the Parameters type chosen in CreateInvoiceByDeliveryOrder.
                OperCreateInvoiceByDeliveryOrder.Result objParams = (OperCreateInvoiceByDeliveryOrder.Result)businessLogicClient.GetResult();
                if (objParams.IsError)
                {
                    Log.Write(objParams.Message, Log.MessageType.Warn, null);
                }
                // InvoiceID is forwarded even when IsError is set, so subscribers must check the
                // flag before using the result.
                this.OnEndOperation(objParams.IsError, objParams.Message, objParams.InvoiceID);
            }
        }

        private void OnCreateTaskEndEvent(object sender, SafeThread.EndEventArgs args)
        {
            SessionClient client = (SessionClient)sender;
            client.EndEvent -= new SafeThread.EndEventHandler(this.OnCreateTaskEndEvent);
            if (args.IsErr)
            {
                Log.Write(args.Exception, null);
                this.OnEndOperation(true, args.Exception.Message, null);
            }
            else
            {
                BusinessLogicClient businessLogicClient = client.BusinessLogicClient;
                OperCreateTask.Result objParams = (OperCreateTask.Result)businessLogicClient.GetResult();
                if (objParams.IsError)
                {
                    Log.Write(objParams.Message, Log.MessageType.Warn, null);
                }
                this.OnEndOperation(objParams.IsError, objParams.Message, objParams.TaskDocID);
            }
        }

        /// <summary>
        /// The single exit for every handler. The delegate is copied to a local so that a
        /// subscriber removed on another thread between the null check and the call cannot cause a
        /// NullReferenceException. Subscribers run synchronously on the thread that raised the
        /// session's EndEvent.
        /// </summary>
        private void OnEndOperation(bool isError, string msg, object result)
        {
            EventHandler<DataProviderEventArgs> endOperation = this.EndOperation;
            if (endOperation != null)
            {
                DataProviderEventArgs e = new DataProviderEventArgs(isError, msg, result);
                endOperation(this, e);
            }
        }

        /// <summary>
        /// Completion of FindDocument. Like the task list, task, send and user handlers, it reports
        /// only success or failure, with a null result.
        /// </summary>
        private void OnFindDocumentEndEvent(object sender, SafeThread.EndEventArgs args)
        {
            SessionClient client = (SessionClient)sender;
            client.EndEvent -= new SafeThread.EndEventHandler(this.OnFindDocumentEndEvent);
            if (args.IsErr)
            {
                Log.Write(args.Exception, null);
                this.OnEndOperation(true, args.Exception.Message, null);
            }
            else
            {
                BusinessLogicClient businessLogicClient = client.BusinessLogicClient;
                OperReceiveDocList.Result objParams = (OperReceiveDocList.Result)businessLogicClient.GetResult();
                if (objParams.IsError)
                {
                    Log.Write(objParams.Message, Log.MessageType.Warn, null);
                }
                this.OnEndOperation(objParams.IsError, objParams.Message, null);
            }
        }

        /// <summary>
        /// Completion of ReceiveTaskList. Only the flag and message reach subscribers.
        /// </summary>
        private void OnTaskListReaderEndEvent(object sender, SafeThread.EndEventArgs args)
        {
            SessionClient client = (SessionClient)sender;
            client.EndEvent -= new SafeThread.EndEventHandler(this.OnTaskListReaderEndEvent);
            if (args.IsErr)
            {
                Log.Write(args.Exception, null);
                this.OnEndOperation(true, args.Exception.Message, null);
            }
            else
            {
                BusinessLogicClient businessLogicClient = client.BusinessLogicClient;
                OperReceiveTaskList.Result objParams = (OperReceiveTaskList.Result)businessLogicClient.GetResult();
                if (objParams.IsError)
                {
                    Log.Write(objParams.Message, Log.MessageType.Warn, null);
                }
                this.OnEndOperation(objParams.IsError, objParams.Message, null);
            }
        }

        /// <summary>
        /// Completion of ReceiveTask. Task data in the result is not passed on through the event.
        /// </summary>
        private void OnTaskReaderEndEvent(object sender, SafeThread.EndEventArgs args)
        {
            SessionClient client = (SessionClient)sender;
            client.EndEvent -= new SafeThread.EndEventHandler(this.OnTaskReaderEndEvent);
            if (args.IsErr)
            {
                Log.Write(args.Exception, null);
                this.OnEndOperation(true, args.Exception.Message, null);
            }
            else
            {
                BusinessLogicClient businessLogicClient = client.BusinessLogicClient;
                OperReceiveTask.Result objParams = (OperReceiveTask.Result)businessLogicClient.GetResult();
                if (objParams.IsError)
                {
                    Log.Write(objParams.Message, Log.MessageType.Warn, null);
                }
                this.OnEndOperation(objParams.IsError, objParams.Message, null);
            }
        }

        /// <summary>
        /// Completion of PostponeTask, which travels as the SendTask operation.
        /// </summary>
        private void OnTaskWriterEndEvent(object sender, SafeThread.EndEventArgs args)
        {
            SessionClient client = (SessionClient)sender;
            client.EndEvent -= new SafeThread.EndEventHandler(this.OnTaskWriterEndEvent);
            if (args.IsErr)
            {
                Log.Write(args.Exception, null);
                this.OnEndOperation(true, args.Exception.Message, null);
            }
            else
            {
                BusinessLogicClient businessLogicClient = client.BusinessLogicClient;
                OperSendTask.Result objParams = (OperSendTask.Result)businessLogicClient.GetResult();
                if (objParams.IsError)
                {
                    Log.Write(objParams.Message, Log.MessageType.Warn, null);
                }
                this.OnEndOperation(objParams.IsError, objParams.Message, null);
            }
        }

        /// <summary>
        /// Completion of ReceiveUser. Only the reply message is logged, never the password that was
        /// sent.
        /// </summary>
        private void OnUserReaderEndEvent(object sender, SafeThread.EndEventArgs args)
        {
            SessionClient client = (SessionClient)sender;
            client.EndEvent -= new SafeThread.EndEventHandler(this.OnUserReaderEndEvent);
            if (args.IsErr)
            {
                Log.Write(args.Exception, null);
                this.OnEndOperation(true, args.Exception.Message, null);
            }
            else
            {
                BusinessLogicClient businessLogicClient = client.BusinessLogicClient;
                OperReceiveUser.Result objParams = (OperReceiveUser.Result)businessLogicClient.GetResult();
                if (objParams.IsError)
                {
                    Log.Write(objParams.Message, Log.MessageType.Warn, null);
                }
                this.OnEndOperation(objParams.IsError, objParams.Message, null);
            }
        }

        /// <summary>
        /// Sends task taskDocID to the server through the SendTask operation, with finishTask
        /// passed along as a flag in the parameters. Its outcome arrives through
        /// OnTaskWriterEndEvent.
        /// </summary>
        public QuaneRen.MP2003.MobileDataServer.ProxyManager.SessionClient PostponeTask(int userID, int taskDocID, int serverSystemID, bool finishTask, string mashineName)
        {
            // The parameter order differs from the other requests: finishTask comes before
            // serverSystemID.
            BusinessLogicClient businessLogicClient = new BusinessLogicClient(PacketOperEnum.SendTask, new OperSendTask.Parameters(userID, taskDocID, finishTask, serverSystemID, encoding, mashineName));
            SessionClient client = new SessionClient(this.InitDevice(), businessLogicClient, AppSettings.GetUniqueInstance().SystemID.ToString(), AppSettings.GetUniqueInstance().StationID, AppSettings.GetUniqueInstance().DefaultContextID);
            client.EndEvent += new SafeThread.EndEventHandler(this.OnTaskWriterEndEvent);
            return client;
        }

        /// <summary>
        /// receiveTaskHeader is forwarded in the request. The handler still raises the event with a
        /// null result.
        /// </summary>
        public QuaneRen.MP2003.MobileDataServer.ProxyManager.SessionClient ReceiveTask(int userID, int taskDocID, int serverSystemID, string mashineName, bool receiveTaskHeader)
        {
            BusinessLogicClient businessLogicClient = new BusinessLogicClient(PacketOperEnum.ReceiveTask, new OperReceiveTask.Parameters(userID, taskDocID, serverSystemID, encoding, mashineName, receiveTaskHeader));
            SessionClient client = new SessionClient(this.InitDevice(), businessLogicClient, AppSettings.GetUniqueInstance().SystemID.ToString(), AppSettings.GetUniqueInstance().StationID, AppSettings.GetUniqueInstance().DefaultContextID);
            client.EndEvent += new SafeThread.EndEventHandler(this.OnTaskReaderEndEvent);
            return client;
        }

        /// <summary>
        /// Asks for the task list of userID on server system serverSystemID.
        /// </summary>
        public QuaneRen.MP2003.MobileDataServer.ProxyManager.SessionClient ReceiveTaskList(int userID, int serverSystemID)
        {
            BusinessLogicClient businessLogicClient = new BusinessLogicClient(PacketOperEnum.ReceiveTaskList, new OperReceiveTaskList.Parameters(userID, serverSystemID, encoding));
            SessionClient client = new SessionClient(this.InitDevice(), businessLogicClient, AppSettings.GetUniqueInstance().SystemID.ToString(), AppSettings.GetUniqueInstance().StationID, AppSettings.GetUniqueInstance().DefaultContextID);
            client.EndEvent += new SafeThread.EndEventHandler(this.OnTaskListReaderEndEvent);
            return client;
        }

        /// <summary>
        /// Unlike the other requests, this one carries no user ID. The password psw and the
        /// encoding are its only parameters.
        /// </summary>
        public QuaneRen.MP2003.MobileDataServer.ProxyManager.SessionClient ReceiveUser(string psw)
        {
            BusinessLogicClient businessLogicClient = new BusinessLogicClient(PacketOperEnum.ReceiveUser, new OperReceiveUser.Parameters(psw, encoding));
            SessionClient client = new SessionClient(this.InitDevice(), businessLogicClient, AppSettings.GetUniqueInstance().SystemID.ToString(), AppSettings.GetUniqueInstance().StationID, AppSettings.GetUniqueInstance().DefaultContextID);
            client.EndEvent += new SafeThread.EndEventHandler(this.OnUserReaderEndEvent);
            return client;
        }

        /// <summary>
        /// Created during type initialization, before any caller can reach GetUniqueInstance. It is
        /// declared before encoding, but the constructor never reads encoding, so the order of
        /// these two initializers has no effect.
        /// </summary>
        private static DataProvider dataProvider = new DataProvider();
        /// <summary>
        /// The same value is passed to every Parameters constructor above, so all requests share
        /// one encoding setting.
        /// </summary>
        private static readonly int encoding = 0x4b0;
    }
}
