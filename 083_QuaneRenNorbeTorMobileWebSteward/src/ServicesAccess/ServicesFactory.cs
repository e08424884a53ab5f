using System;
using System.Web;
using QuaneRen.NorbeTor.MobileWebSteward.DataAccess;
using QuaneRen.NorbeTor.MobileWebSteward.Gateways;
using QuaneRen.NorbeTor.MobileWebSteward.Support;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.Web.WebSupport.HttpClient;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;

namespace QuaneRen.NorbeTor.MobileWebSteward.ServicesAccess
{
    /// <summary>
    /// Класс-сессионный синглтон, обеспечивающий доступ к основным сервисам функционирования мобильного веб-приложения для официанта.
    /// </summary>
    public class ServicesFactory : InternalSessionSingleton<ServicesFactory>
    {
        /// <summary>
        /// Static fields shared by every session; Initialize must run before the first instance is
        /// built, or the accessor gets a null address and zero values.
        /// </summary>
        private static string ipAddress;
        private static int port;
        private static int timeout;
        private static int sAreaId;
        private static int profileId;
        /// <summary>
        /// Per session and null until the internal setter runs; reading it earlier throws.
        /// </summary>
        private ProfileParameters profileParameters;
        
        /// <summary>
        /// Метод, инициализирующий класс значениями настроечных параметров.
        /// </summary>
        /// <param name="eIpAddress">IP-адрес сервера.</param>
        /// <param name="ePort">Порт сервера.</param>
        /// <param name="eTimeout">Максимальная продолжительность ожидания выполнения запроса.</param>
        /// <param name="eSAreaId">Торговое место, с которого работает текущее приложение.</param>
        /// <param name="profileId">Пофиль, назначенный оператору.</param>
        /// <exception cref="System.ArgumentNullException">Если eIpAddress является null.</exception>
        public static void Initialize(string eIpAddress, int ePort, int eTimeout, int eSAreaId, int profileId)
        {
            if (eIpAddress == null)
            {
                throw new ArgumentNullException("eIpAddress");
            }
            ipAddress = eIpAddress;
            port = ePort;
            timeout = eTimeout;
            sAreaId = eSAreaId;
            // The class name is needed because the parameter has the same name as the field.
            ServicesFactory.profileId = profileId;
        }

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public ServicesFactory()
        {
            // Built in dependency order: the listener and accessor feed the request executor, and
            // every gateway shares that one executor and so one set of session cookies.
            eventListener = new EventListener();
            httpAccessor = new BaseHttpDataAccessor(ipAddress, port, timeout);
            requestExecutor = new RequestExecutor(httpAccessor, eventListener);
            servicesGateway = new ServicesGateway(requestExecutor);
            hallGateway = new HallGateway(requestExecutor);
            tableGateway = new TableGateway(requestExecutor);
            orderGateway = new OrderGateway(requestExecutor);
            groupGateway = new GroupGateway(requestExecutor);
            invoiceGateway = new InvoiceGateway(requestExecutor);
            cancelReasonsGateway = new CancelReasonsGateway(requestExecutor);
            statesManagementGateway = new StatesManagementGateway(requestExecutor);
        }

        /// <summary>
        /// Метод, удаляющий информацию о сессиях с сервера.
        /// </summary>
        public void ClearSessionCookies()
        {
            // Clears the cookies of the shared executor, which affects every gateway of this
            // session.
            requestExecutor.ClearSessionCookies();
        }

        #region Public properties
        /// <summary>
        /// Параметры доступные для текущего пользователя.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Если параметры профиля еще не были установлены.</exception>
        public ProfileParameters ProfileParameters
        {
            get
            {
                if (profileParameters == null)
                {
                    // Throws instead of returning null, so callers cannot go on without profile
                    // parameters.
                    throw new InvalidOperationException("profileParameters");
                }
                return profileParameters;
            }
            internal set
            {
                if (value == null)
                {
                    // Null is refused, so once set the getter never throws again.
                    throw new ArgumentNullException("value");
                }
                profileParameters = value;
            }
        }

        /// <summary>
        /// Торговый адрес с которого работает оператор.
        /// </summary>
        public int SAreaId 
        {
            get 
            {
                return sAreaId;
            }
        }

        /// <summary>
        /// Профиль, назначенный оператору.
        /// </summary>
        public int ProfileId
        {
            get
            {
                return profileId;
            }
        }

        /// <summary>
        /// Шлюз сервисов.
        /// </summary>
        public ServicesGateway ServicesGateway
        {
            get
            {
                return servicesGateway;
            }
        }

        /// <summary>
        /// Шлюз для работы с залами.
        /// </summary>
        public HallGateway HallGateway
        {
            get
            {
                return hallGateway;
            }
        }

        /// <summary>
        /// Шлюз для работы со столами.
        /// </summary>
        public TableGateway TableGateway
        {
            get
            {
                return tableGateway;
            }
        }

        /// <summary>
        /// Шлюз для работы с заказами.
        /// </summary>
        public OrderGateway OrderGateway
        {
            get
            {
                return orderGateway;
            }
        }

        /// <summary>
        /// Шлюз для работы с группами заказа.
        /// </summary>
        public GroupGateway GroupGateway
        {
            get
            {
                return groupGateway;
            }
        }

        /// <summary>
        /// Шлюз для работы с накладными.
        /// </summary>
        public InvoiceGateway InvoiceGateway
        {
            get
            {
                return invoiceGateway;
            }
        }

        /// <summary>
        /// Шлюз для работы с причинами отмены операций.
        /// </summary>
        public CancelReasonsGateway CancelReasonsGateway
        {
            get
            {
                return cancelReasonsGateway;
            }
        }

        /// <summary>
        /// Шлюз для работы с состоиями приложения.
        /// </summary>
        public StatesManagementGateway StatesManagementGateway
        {
            get
            {
                return statesManagementGateway;
            }
        }
        #endregion

        #region Private fields
        private BaseHttpDataAccessor httpAccessor;
        private RequestExecutor requestExecutor;
        private ServicesGateway servicesGateway;
        private HallGateway hallGateway;
        private EventListener eventListener;
        private TableGateway tableGateway;
        private OrderGateway orderGateway;
        private GroupGateway groupGateway;
        private InvoiceGateway invoiceGateway;
        private CancelReasonsGateway cancelReasonsGateway;
        private StatesManagementGateway statesManagementGateway;
        #endregion
    }
}
