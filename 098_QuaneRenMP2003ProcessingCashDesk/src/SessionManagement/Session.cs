/*
 * A work session for one cashier, built on the shared DbSession base with a user made from the
 * cashier's Id and Name. The constructor only stores the cashier, the permission checker and the
 * key holder. The database context manager is created in OnOpening from the database service's
 * current connection parameters, so ContextManager stays null until the session has been opened.
 * OnClosing does nothing.
 */
using CommonUnits = QuaneRen.MP2003.CommonUnits;
using SessionManagement = QuaneRen.MP2003.CommonUnits.SessionManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.SessionManagement
{
	using Globals = QuaneRen.MP2003.Globals;
	using Entities = QuaneRen.MP2003.Entities;
	/// <summary>
	/// Сессия работы.
	/// </summary>
	public class Session : CommonUnits.SessionManagement.DbSession
	{
		protected CommonUnits.DataAccess.DbDataProvider dataProvider;
		protected CommonUnits.Permissions.IPermissionChecker permissionChecker;
		
		protected CommonUnits.DataAccess.IDbContextManager contextManager;
		protected CommonUnits.DataAccess.IPrimaryKeyHolder primaryKeyHolder;

		protected MP2003.Entities.Cashier cashier;

		/// <summary>
		/// The cashier must not be null, because its Id and Name are read in the base constructor
		/// call before any field is set.
		/// </summary>
		public Session( MP2003.Entities.Cashier cashier, CommonUnits.Permissions.IPermissionChecker permissionChecker,
			CommonUnits.SessionManagement.IGatewayLoader gatewayLoader, CommonUnits.DataAccess.IPrimaryKeyHolder primaryKeyHolder )
			: base( new CommonUnits.SessionManagement.User( cashier.Id, cashier.Name ), gatewayLoader )
		{
			this.cashier = cashier;
			this.dataProvider = new QuaneRen.MP2003.CommonUnits.DataAccess.DbDataProvider();
			this.permissionChecker = permissionChecker;
			this.primaryKeyHolder = primaryKeyHolder;
		}

		public MP2003.Entities.Cashier Cashier
		{
			get
			{
				return cashier;
			}
		}

		public override CommonUnits.Permissions.IPermissionChecker PermissionChecker
		{
			get { return permissionChecker; }
		}

		protected override CommonUnits.DataAccess.IDbContextManager ContextManager
		{
			get { return contextManager; }
		}

		/// <summary>
		/// Событие открытия сессии.
		/// </summary>
		protected override void OnOpening()
		{
			QuaneRen.MP2003.CommonUnits.DataAccess.DbDataProvider dbDataProvider = 
				new QuaneRen.MP2003.CommonUnits.DataAccess.DbDataProvider();
			// The parameters are read each time the session opens, so a reopened session uses the
			// database service's settings as they are at that moment.
			dbDataProvider.ConnectionParameters = ProcessingCashDesk.Services.DataBaseService.GetUniqueInstance()
                .DataBaseParameters;

			// The same primary key holder given to the constructor is passed on to this context
			// manager.
			this.contextManager = new QuaneRen.MP2003.CommonUnits.DataAccess.DbContextManager( dbDataProvider,
				this.primaryKeyHolder );
		}

		/// <summary>
		/// Событие закрытия сессии.
		/// </summary>
		protected override void OnClosing()
		{

		}
	}
}
