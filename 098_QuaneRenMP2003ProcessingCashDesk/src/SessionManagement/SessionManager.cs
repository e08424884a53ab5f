using System;
using SessionManagement = QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits;

namespace QuaneRen.MP2003.ProcessingCashDesk.SessionManagement
{
	using Globals = QuaneRen.MP2003.Globals;
	/// <summary>
	/// Менеджер сессий.
	/// </summary>
	/// <remarks>Реализован по паттерну Singleton.</remarks>
	public class SessionManager : CommonUnits.SessionManagement.BaseSessionManager
	{
		/// <summary>
		/// Единственный экземпляр SessionManager
		/// </summary>
		static SessionManager instance;

		CommonUnits.SessionManagement.IGatewayLoader gatewayLoader;
		CommonUnits.DataAccess.IPrimaryKeyHolder primaryKeyHolder;

		/// <summary>
		/// Приватный конструктор.
		/// </summary>
		private SessionManager()
		{
		}

		/// <summary>
		/// DataManager провайдера реквизитов
		/// </summary>
		public CommonUnits.DataAccess.IPrimaryKeyHolder PrimaryKeyHolder
		{
			get
			{
				return this.primaryKeyHolder;
			}
		}


		/// <summary>
		/// Загрузчик шлюзов.
		/// </summary>
		public CommonUnits.SessionManagement.IGatewayLoader GatewayLoader
		{
			get
			{
				return this.gatewayLoader;
			}
		}

		/// <summary>
		/// Административная сессия.
		/// </summary>
		public Session AdminSession
		{
			get
			{
                // Every read of this property creates and opens a new session with cashier id 0
                // and an allow-all checker, so repeated reads add more opened sessions.
                Session session = new Session(new MP2003.Entities.Cashier(0, "admin", false, false, string.Empty, 
                    0), new CommonUnits.Permissions.AllowAllPermissionChecker(),
					this.GatewayLoader, this.PrimaryKeyHolder);
				this.OpenSession( session );
				return session;
			}
		}


		/// <summary>
		/// Открыта ли текущая сессия.
		/// </summary>
		public bool IsSessionOpened
		{
			get
			{
				return openedSessions.Count > 0;
			}
		}

		/// <summary>
		/// Текущая сессия.
		/// </summary>
		public Session CurrentSession
		{
			get
			{
				if ( this.openedSessions.Count == 0 )
					return null;
				// The first opened session counts as current, so later sessions, including admin
				// ones, do not replace it.
				return (Session)openedSessions[ 0 ];
			}
		}

		/// <summary>
		/// Возвращает единственный экземпляр SessionManager
		/// </summary>
		public static SessionManager Instance
		{
			get
			{
				// Initialize must be called first; there is no lazy creation here.
				if ( instance == null )
					throw new InvalidOperationException( CultureStrings.SessionManagerWasNotInitialized );
				return instance;
			}
		}

		/// <summary>
		/// Инициализация менеджера сессий.
		/// </summary>
		/// <param name="gatewayLoader">Загрузчик шлюзов.</param>
		public static void Initialize( CommonUnits.SessionManagement.IGatewayLoader gatewayLoader )
		{
			// Calling Initialize a second time throws instead of replacing the loader and key
			// holder.
			if ( instance != null )
				throw new InvalidOperationException( CultureStrings.SessionManagerAlreadyInitialized );

			instance = new SessionManager();

			instance.gatewayLoader = gatewayLoader;

            // DataBaseService must already hold its parameters, since the key holder is built from
            // them once here.
            instance.primaryKeyHolder = new DbPrimaryKeyHolder(ProcessingCashDesk.Services.DataBaseService.
                GetUniqueInstance().DataBaseParameters);
            
		}
		
		/// <summary>
		/// Открытие сессии.
		/// </summary>
		/// <param name="cashier">Кассир.</param>
		/// <param name="permissionChecker">Проверяльщик прав доступа.</param>
		public void OpenSession( MP2003.Entities.Cashier cashier, CommonUnits.Permissions.IPermissionChecker permissionChecker )
		{
			this.OpenSession( new Session( cashier, permissionChecker, this.GatewayLoader,
				this.PrimaryKeyHolder ) );
		}

		/// <summary>
		/// Открытие сессии.
		/// </summary>
		/// <param name="session">Сессия.</param>
		public override void OpenSession( CommonUnits.SessionManagement.BaseSession session )
		{
			base.OpenSession( session );
		}

		/// <summary>
		/// Событие открытия сессии.
		/// </summary>
		/// <param name="session">Сессия.</param>
		protected override void OnOpeningSession( CommonUnits.SessionManagement.BaseSession session )
		{

		}
	}
}
