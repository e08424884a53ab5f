/*
 * Holds a module's name, whether it handles POST, and the user session it runs under. It offers
 * helpers to register, look up and drop sessions through an IUserSessionStorage, and to wrap
 * results in DataSets. SetAuthentication must be called before any session member, since it
 * supplies the storage; CommonModule calls it in its constructor. Subclasses supply the parameter
 * set and may override the handlers that pick result codes for bad or missing parameters.
 */
using System;
using System.Data;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Authentication;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Execution {
	public abstract class ModuleExecutorBase {
		private string name;
		private bool isPostModule;

		private Guid sessionGuid;
		private UserSession userSession;
		private IUserSessionStorage storage;

		private static readonly string dataSetResultCodeName = @"ResultCoreDataSet";
		private static readonly string dataSetDefaultName = @"ResultDataSet";
		private static readonly string dataTableDefaultName = @"ResultDataTable";
		private static readonly string resultCodeColumnDefaultName = @"Result";

		public abstract ParameterSet GetParameterSet();

		protected ModuleExecutorBase(string eName, bool eIsPostModule) {
			name = eName;
			isPostModule = eIsPostModule;
		}

		/// <summary>
		/// An unknown GUID leaves userSession null but keeps the GUID, which UserSessionGuid then
		/// reports.
		/// </summary>
		public void SetAuthentication(Guid eSessionGuid, IUserSessionStorage eUserSessionStorage) {
			sessionGuid = eSessionGuid;
			storage = eUserSessionStorage;

			if(!storage.TryGetSession(sessionGuid, out userSession)) {
				userSession = null;
			}
		}

		public string Name {
			get { return name; }
		}

		public bool IsPostModule {
			get { return isPostModule; }
		}

		public Guid UserSessionGuid {
			get {
				if(userSession == null) {
					return sessionGuid;
				}
				else {
					return userSession.SessionGuid;
				}
			}
		}


		#region AuthManagement
		/// <summary>
		/// Throws if a session is already bound, so one executor holds at most one session at a
		/// time. From then on, UserSessionGuid reports the new session's GUID.
		/// </summary>
		protected UserSession RegisterSession(int userIdentifier) {
			if(userSession != null) {
				throw new InvalidOperationException(ExecutionStrings.SessionIsAlreadyRegistered);
			}

			userSession = storage.Register(userIdentifier);
			return userSession;
		}

		protected void UnregisterSesison() {
			if(userSession == null) {
				throw new InvalidOperationException(ExecutionStrings.SessionIsNotRegistered);
			}

			storage.Unregister(userSession);
			userSession = null;
		}

		protected bool IsSessionRegistered {
			get { return userSession != null; }
		}

		protected bool CheckUserSession(int userIdentifier) {
			return storage.CheckUserSessionByIdentifier(userIdentifier);
		}

		protected bool UregisterUserSession(int userIdentifier) {
			return storage.Unregister(userIdentifier);
		}

		/// <summary>
		/// Binds the stored session for this user id and adopts its GUID. An unknown id throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		protected void SetCurrentSession(int userId) {
			if(!storage.TryGetSession(userId, out userSession)) {
				throw new ArgumentOutOfRangeException();
			}

			sessionGuid = userSession.SessionGuid;
		}

		protected int UserIdentifier {
			get {
				if(userSession == null) {
					throw new InvalidOperationException(ExecutionStrings.SessionIsNotRegistered);
				}
				return userSession.UserIdentifier;
			}
		}

		protected object UserData {
			get {
				if(userSession == null) {
					throw new InvalidOperationException(ExecutionStrings.SessionIsNotRegistered);
				}
				return userSession.UserData;
			}
			set {
				if(userSession == null) {
					throw new InvalidOperationException(ExecutionStrings.SessionIsNotRegistered);
				}
				userSession.UserData = value;
			}
		}

		protected UserSession UserSession {
			get { return userSession; }
		}

		#endregion

		/// <summary>
		/// The table is copied, and the copy is renamed ResultDataTable inside a DataSet named
		/// ResultDataSet. The caller's table keeps its name and is not added to the new DataSet.
		/// </summary>
		protected DataSet PrepareTable(DataTable table) {
			if(table == null) {
				throw new ArgumentNullException(@"table");
			}

			DataSet result = new DataSet(dataSetDefaultName);
			result.Tables.Add(table.Copy());
			result.Tables[0].TableName = dataTableDefaultName;
			return result;
		}

		/// <summary>
		/// For resultCode 3, the DataSet ResultCoreDataSet holds ResultDataTable, which has a
		/// single int column named Result and one row containing 3.
		/// </summary>
		protected DataSet PrepareResultCode(int resultCode) {
			DataSet result = new DataSet(dataSetResultCodeName);
			DataTable resultTable = new DataTable(dataTableDefaultName);
			resultTable.Columns.Add(resultCodeColumnDefaultName, typeof(int));
			resultTable.Rows.Add(resultTable.NewRow());

			resultTable.Rows[0][resultCodeColumnDefaultName] = resultCode;
			result.Tables.Add(resultTable);

			return result;
		}

		#region Handlers virtual members
		/// <summary>
		/// Both handlers return 1 unless overridden, and ExecutionHandlerBase sends that number
		/// back as the result code.
		/// </summary>
		public virtual int HandleMandatoryParameterAbsence(RequestParameter parameter) {
			return 1;
		}

		public virtual int HandleParameterParsing(RequestParameter parameter) {
			return 1;
		}
		#endregion

	}
}
