using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;

namespace QuaneRen.MP2003.MobileDataServer.Proxy {

    /// <summary>
    ///		Клиент бизнес-логики.
    ///	</summary>
    ///	<remarks>
    ///		Клиенты MDS взаимодействуют с бизнес-логикой через прокси-классы.
    ///		Proxy - немценизированные клиенты, обеспечивающие фиксированный интерфейс
    ///		доступа к бизнес-логике и отделяющиее ее от самой реализации операции.
    ///	</remarks>
    ///	<example>
    ///	Конструирование клиента, выполнение операции и получение результата.
    ///	<code>
    ///	request = new RequestFeatureData();
    ///	
    ///	BusinessLogicClient logicClient = 
    ///		new BusinessLogicClient(PacketOperEnum.FeatureData,
    ///		featureDataParam);
    ///	
    ///	packet = packetCreator.CreatePacket(PacketOperEnum.FeatureData, request,
    ///			sessionKey, false);
    /// 
    ///	while ((packet = logicClient.Process(packet)) != null)
    ///	{
    ///		packet = packetUTC.ApplyOutLogic(sessionKey, packet);
    ///		
    ///		ResponsePacket responsePacket = packetCreator.CreatePacket(packet);
    ///		packet = responsePacket.Data;
    ///	}
    ///		
    ///	FeatureDataResult featureData = (FeatureDataResult)logicClient.GetResult();
    ///	</code>
    /// </example>
    public class BusinessLogicClient {
        /// <summary>
        /// Lifecycle of a client: eInProcess from construction until Process returns null
        /// (eProcessEnd) or any step throws (eProcessErr).
        /// </summary>
        public enum ErrState : int {
            eInProcess,
            eProcessEnd,
            eProcessErr
        }

        /// <summary>
        /// Handler instance created once in the constructor; every later call delegates to it, so a
        /// constructor failure leaves no usable client.
        /// </summary>
        private BusinessLogicClientOperation businessLogicOperation;

        /// <summary>
        ///		Кеширование найденных типов операций.
        /// </summary>
        private Hashtable cashedTypes = new Hashtable();

        /// <summary>
        /// Starts as eInProcess; only Process and ProcessErr change it afterwards, and it is never
        /// reset to eInProcess.
        /// </summary>
        private ErrState errState;

        private PacketOperEnum operation;

        /// <summary>
        ///		Создает новый экземпляр бизнес-логического клиента.
        /// </summary>
        /// <param name="operation">
        ///		Тип операции, она определенным образом кодируется в ответе на запрос.
        /// </param>
        /// <param name="param">
        ///		Параметры операции.
        /// </param>
        /// <exception cref="Exception">
        ///		Если операции не найдена для данного типа пакета.
        /// </exception>
        public BusinessLogicClient(PacketOperEnum operation, object param) {
            // The state is set before the lookup, so a failed lookup still moves it from
            // eInProcess to eProcessErr before the exception is rethrown.
            try {
                errState = ErrState.eInProcess;
                this.operation = operation;

                // Ищем реализацию операции.    
                Type businessLogicOperType = GetBusinessLogicOperType(operation);

                // Инстанцируем операцию.
                businessLogicOperation =
                    (BusinessLogicClientOperation)Activator.CreateInstance(businessLogicOperType);

                // Subscribing before Params is set lets events raised while the handler takes its
                // parameters reach this client's InfoEvent.
                businessLogicOperation.InfoEvent += OnInfoEvent;

                businessLogicOperation.Params = param;
            } catch (Exception) {
                // Marks the client as failed, then rethrows the original exception with its stack
                // trace intact.
                ProcessErr();
                throw;
            }
        }

        /// <summary>
        /// Public field, not an event: any holder can replace or invoke the list. Handlers receive
        /// this client as sender, not the inner operation.
        /// </summary>
        public BusinessLogicClientOperation.InfoEventHandler InfoEvent;

        /// <summary>
        ///		Обработка пакета.
        /// </summary>
        /// <param name="packet">
        ///		Зашифрованный и сжатый пакет.
        ///	</param>
        /// <returns>
        ///     Сжатый и зашифрованный пакет или null, если операция закончена.
        /// </returns>
        /// <exception cref="Exception">
        ///     Если происходит ошибка при обработке пакета.
        /// </exception>
        public byte[] Process(byte[] packet) {
            // Exceptions from the handler mark the state eProcessErr and propagate; the caller's
            // loop is expected to stop there.
            try {
                byte[] dataPacket =
                    businessLogicOperation.Process(packet);

                // A null packet is the only end signal; an empty array is returned as is and keeps
                // the state eInProcess.
                if (dataPacket == null) {
                    errState = ErrState.eProcessEnd;
                }

                return dataPacket;
            } catch (Exception) {
                ProcessErr();
                throw;
            }
        }

        /// <summary>
        ///		Возвращает результат выполнения операции, 
        ///		тип результата зависит от типа операции.
        ///	</summary>
        /// <exception cref="Exception">
        ///     Если операция закончена не корректно.
        /// </exception>
        /// <returns>
        ///     Результат операции.
        /// </returns>
        public object GetResult() {
            // No state check here: the handler decides what to return or throw when the operation
            // did not end normally.
            return businessLogicOperation.GetResult();
        }

        public object GetParams() {
            return businessLogicOperation.Params;
        }

        /// <summary>
        /// Forwards to the handler, which only raises a flag under its lock; the handler itself
        /// must check it to stop work.
        /// </summary>
        public virtual void SyncDispose() {
            businessLogicOperation.SyncDispose();
        }

        /// <summary>
        ///	Возвращает текущее состояние (отладка?).
        ///	</summary>
        /// <returns>
        ///	Текущее состояние.
        ///	</returns>
        public string GetState() {
            // Example: for FeatureData in progress this gives the Operation resource,
            // "FeatureData", a space, the State resource and "eInProcess".
            StringBuilder strInfo = new StringBuilder();
            strInfo.Append(CultureStrings.Operation);
            strInfo.Append(operation.ToString());
            strInfo.Append(" ");

            strInfo.Append(CultureStrings.State);
            strInfo.Append(errState.ToString());

            return strInfo.ToString();
        }

        public ErrState State {
            get {
                return errState;
            }
        }

        /// <summary>
        /// Copy of the base class pattern; checks for null before invoking so an unsubscribed
        /// client raises nothing.
        /// </summary>
        protected virtual void OnInfo(BusinessLogicClientOperation.InfoEventArgs args) {
            if (InfoEvent != null) {
                InfoEvent(this, args);
            }
        }

        /// <summary>
        /// Bridge from the handler's InfoEvent: drops the handler as sender and re-raises through
        /// OnInfo with this client.
        /// </summary>
        protected void OnInfoEvent(object sender, BusinessLogicClientOperation.InfoEventArgs args) {
            OnInfo(args);
        }

        protected void ProcessErr() {
            errState = ErrState.eProcessErr;
        }

        /// <summary>
        ///		Ищет типы, реализующее операцию operationType.
        /// </summary>
        /// <param name="operationType">
        ///		Тип операции.
        /// </param>
        /// <returns>
        ///		Тип, реализующий <see cref="BusinessLogicClientOperation"/>.
        /// </returns>
        protected Type GetBusinessLogicOperType(PacketOperEnum operationType) {
            // Сначала пробуем искать в кеше.
            if (cashedTypes.ContainsKey(operationType)) {
                // The cache belongs to this instance, so it only helps if the same client looks up
                // a type again; each new client rescans the disk.
                return (Type)cashedTypes[operationType];
            }

            ArrayList businessLogicTypes = new ArrayList();

            // Only the application base directory is scanned, not subdirectories or probing paths.
            DirectoryInfo currDirectory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);

            // Перебираем все .dll файлы на наличие реализации операции.
            FileInfo[] dllFileInfos = currDirectory.GetFiles("*.dll");

            // Only subclasses of the operation base class count; other types carrying the
            // attribute are ignored.
            Type operationClientType = typeof(BusinessLogicClientOperation);

            // Атрибут, через который задается соответствие типа операции (PacketOperEnum) и типа операции.
            ClientOperationAttribute srchAttr =
                new ClientOperationAttribute(operationType);

            foreach (FileInfo dllFile in dllFileInfos) {
                try {
                    // LoadFrom keeps each assembly loaded in the domain; a file that fails to load
                    // or whose types fail to resolve is skipped silently.
                    Assembly currAsm = Assembly.LoadFrom(dllFile.FullName);

                    Type[] checkedAsmTypes = currAsm.GetTypes();

                    foreach (Type checkedType in checkedAsmTypes) {
                        try {
                            // IsSubclassOf also accepts indirect descendants; abstract ones pass
                            // too and would fail later in Activator.CreateInstance.
                            if (!checkedType.IsSubclassOf(operationClientType)) {
                                continue;
                            }

                            ClientOperationAttribute clientOperAttr =
                                (ClientOperationAttribute)
                                    Attribute.GetCustomAttribute(checkedType, typeof(ClientOperationAttribute), false);

                            // Inherited attributes are not considered, so each handler class must
                            // declare its own operation value.
                            if (clientOperAttr == null || clientOperAttr.Operation != operationType) {
                                continue;
                            }

                            businessLogicTypes.Add(checkedType);
                        } catch (Exception) {
                        }
                    }
                } catch (Exception) {
                }
            }

            // No matching type at all is an error; the message carries the operation value.
            if (businessLogicTypes.Count == 0) {
                throw new BusinessLogicException(
                    string.Format(CultureStrings.InvalidOperation2, operationType));
            }
            // More than one match is also an error, so each operation value must map to exactly
            // one class across all scanned dlls.
            if (businessLogicTypes.Count > 1) {
                throw new BusinessLogicException(
                    string.Format(CultureStrings.FoundMultipleOperations, operationType));
            }

            // Only a unique successful match is cached; failures are retried on the next call.
            cashedTypes[operationType] = businessLogicTypes[0];

            return (Type)(businessLogicTypes[0]);
        }
    }
}
