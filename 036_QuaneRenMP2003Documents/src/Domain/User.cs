/*
 * Wraps SAUSER rows read through UserGateway into immutable User objects, and builds in-memory
 * guest and system users that never touch the database. The static loaders all follow the same
 * steps: make a gateway on the session's DataProvider, fill a new SAUSERDataTable, and wrap each
 * row. Instance methods query this user's tasks and service areas through TaskGateway and
 * SAreaGateway. Every operation catches exceptions, logs them with an event code (tagged with the
 * current user's ID when there is one) and rethrows them unchanged. Load builds on Find, and
 * LoadFreeActive builds on LoadActive.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;

using QuaneRen.MP2003.Documents.Services;
using dataGateways = QuaneRen.MP2003.Documents.Gateways.CompanyDataSet;
using QuaneRen.MP2003.Documents.Gateways;
using mpGlobals = QuaneRen.MP2003.Globals;
using gGlobals = QuaneRen.Globals;



#endregion

namespace QuaneRen.MP2003.Documents.Domain
{
	/// <summary>
	/// All fields are assigned once in the constructor and only getters are exposed, so an instance
	/// is a snapshot of its row at load time.
	/// </summary>
	public class User : SessionContextObject
	{
		/// <summary>
		/// Standard marks users read from the database; Guest and System mark the synthetic users
		/// from the factory methods. Callers see the type only through IsGuest and IsSystemUser.
		/// </summary>
		private enum AccountType
		{
			Standard = 0,
			Guest,
			System
		}


		private int userID;
		private int profileID;
		private string userName;
		private string userPsw;
		private bool isActive;
		/// <summary>
		/// True when the row's USERSAREACONTROL is non-zero; IsSAreaSupported reads it for the zero
		/// area.
		/// </summary>
		private bool sareaControl;
		private AccountType accountType;


        #region Чтение свойств пользователя

		/// <summary>
		/// Used for every row that comes from a gateway query, so such users are always Standard.
		/// </summary>
		internal User(dataGateways.SAUSERRow row, Session session)
            : this(row, AccountType.Standard, session)
		{ }

		/// <summary>
		/// Copies values out of the row, so later edits to the row or its table do not reach this
		/// object.
		/// </summary>
		private User(dataGateways.SAUSERRow row, AccountType accountType, Session session)
			: base(session)
		{
			this.userID = row.SAUSERID;
			this.profileID = row.SAUSERPROFILEID;
			this.userPsw = row.SAUSERPASSWORD;
			this.userName = row.SAUSERNAME;
			// Any non-zero flag counts as disabled: SAUSERDISABLED = 0 gives isActive true, while
			// 1 (or any other value) gives false.
			this.isActive = (row.SAUSERDISABLED == 0);
			this.sareaControl = (row.USERSAREACONTROL != (short)0);
			this.accountType = accountType;
		}

		/// <summary>
		/// Builds a detached row (NewSAUSERRow does not add it to the table) and sets every column
		/// the constructor reads, so each one has a value when it is copied.
		/// </summary>
		internal static User CreateSystemUser(Session session)
		{
			if (session == null)
				throw new ArgumentNullException(CultureStrings.SessionIsNull);
			dataGateways.SAUSERDataTable table = new dataGateways.SAUSERDataTable();
			dataGateways.SAUSERRow row = table.NewSAUSERRow();
            // Equality compares only UserID, so every system user created here equals every other
            // one.
            row.SAUSERID = -2;
			row.SAUSERPROFILEID = DocumentHelper.UnknownID;
			row.SAUSERPASSWORD = String.Empty;
			row.SAUSERNAME = CultureStrings.SystemUserName;
			row.SAUSERDISABLED = 0;
			row.USERSAREACONTROL = 0;
			return new User(row, AccountType.System, session);
		}

		internal bool IsSystemUser
		{
			get { return this.accountType == AccountType.System; }
		}

		/// <summary>
		/// Same construction as the system user, but with DocumentHelper.UnknownID as the user ID
		/// and Guest as the type; any two guests therefore compare equal.
		/// </summary>
		public static User CreateGuest(Session session)
		{
			if (session == null)
				throw new ArgumentNullException(CultureStrings.SessionIsNull);
			dataGateways.SAUSERDataTable table = new dataGateways.SAUSERDataTable();
			dataGateways.SAUSERRow row = table.NewSAUSERRow();
            row.SAUSERID = DocumentHelper.UnknownID;
			row.SAUSERPROFILEID = DocumentHelper.UnknownID;
			row.SAUSERPASSWORD = String.Empty;
			row.SAUSERNAME = CultureStrings.GuestUserName;
            row.SAUSERDISABLED = 0;
            row.USERSAREACONTROL = 0;
			return new User(row, AccountType.Guest, session);
		}
		/// <summary>
		/// Turns Find's null result into a NotFoundException, which the first handler logs and
		/// rethrows. Exceptions raised inside Find have already been logged there before they reach
		/// these handlers.
		/// </summary>
		public static User Load(int userID, Session session)
		{
			try
			{
				User user = Find(userID, session);
				if (user == null)
					throw new QuaneRen.MP2003.Globals.NotFoundException(
						String.Format(CultureStrings.UserNotFound, userID));
				return user;
			}
			catch (Globals.NotFoundException exc)
			{
                // CurUser may be null, so the log entry gets no info holder and the current user's
                // ID is not dereferenced.
                if (session.CurUser != null)
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error,
						mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.DownLoadingObject_ObjectNotFound,
						session.CurUser.UserID));
				else
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error, null);
				// A bare throw rethrows the same exception with its stack trace intact, so callers
				// get exactly what was raised.
				throw;
			}
			catch (Globals.PermissionException exc)
			{
                if (session.CurUser != null)
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error,
						mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.DownLoadingObject_ObjectNotFound,
						session.CurUser.UserID));
				else
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error, null);
				throw;
			}
			catch (Exception exc)
			{
                if (session.CurUser != null)
					gGlobals.Log.Write(exc,
						mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.CommonDocManagerOperationException,
						session.CurUser.UserID));
				else
					gGlobals.Log.Write(exc, null);
				throw;
			}
		}
		/// <summary>
		/// Returns one User per row of LoadAllUsers, in table order. An empty table gives an empty
		/// array, not null.
		/// </summary>
		public static User[] LoadAll(Session session)
		{
			try
			{
				if (session == null)
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				Documents.Gateways.UserGateway gate =
					new QuaneRen.MP2003.Documents.Gateways.UserGateway(session.DataProvider);
				dataGateways.SAUSERDataTable table = new dataGateways.SAUSERDataTable();
				gate.LoadAllUsers(table);
				User[] result = new User[table.Rows.Count];
				for (int i = 0; i < result.Length; i++)
					result[i] = new User((dataGateways.SAUSERRow)table.Rows[i], session);
				return result;
			}
			catch (Globals.NotFoundException exc)
			{
                if (session.CurUser != null)
                    gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error,
						mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.DownLoadingObject_ObjectNotFound,
                        session.CurUser.UserID));
                else
                    gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error, null);
                throw;
			}
			catch (Globals.PermissionException exc)
			{
                if (session.CurUser != null)
                    gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error,
						mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.DownLoadingObject_ObjectNotFound,
                        session.CurUser.UserID));
                else
                    gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error, null);
                throw;
			}
			catch (Exception exc)
			{
                if (session.CurUser != null)
                    gGlobals.Log.Write(exc,
						mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.CommonDocManagerOperationException,
                        session.CurUser.UserID));
                else
                    gGlobals.Log.Write(exc, null);
                throw;
			}
		}
		/// <summary>
		/// Reduces the areas to their SAreaID values and leaves the filtering to
		/// LoadAllActiveUsers. For areas with IDs 3 and 7, sareaIDs is {3, 7}.
		/// </summary>
		public static User[] LoadActive(SArea[] sareaList, Session session)
		{
			try
			{
				if (session == null)
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				Documents.Gateways.UserGateway gate =
					new QuaneRen.MP2003.Documents.Gateways.UserGateway(session.DataProvider);
				dataGateways.SAUSERDataTable table = new dataGateways.SAUSERDataTable();
				// A null sareaList fails here with a NullReferenceException, which the general
				// handler logs and rethrows.
				int[] sareaIDs = new int[sareaList.Length];
				// Declared outside the loops so both loops can reuse it.
				int i;
				for (i = 0; i < sareaList.Length; i++)
					sareaIDs[i] = sareaList[i].SAreaID;
				gate.LoadAllActiveUsers(table, sareaIDs);
				User[] result = new User[table.Rows.Count];
				for (i = 0; i < result.Length; i++)
					result[i] = new User((dataGateways.SAUSERRow)table.Rows[i], session);
				return result;
			}
			catch (Globals.NotFoundException exc)
			{
                if (session.CurUser != null)
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error,
						mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.DownLoadingObject_ObjectNotFound,
                        session.CurUser.UserID));
                else
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error, null);
                throw;
			}
			catch (Globals.PermissionException exc)
			{
                if (session.CurUser != null)
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error,
						mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.DownLoadingObject_ObjectNotFound,
                        session.CurUser.UserID));
                else
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error, null);
                throw;
			}
			catch (Exception exc)
			{
                if (session.CurUser != null)
					gGlobals.Log.Write(exc,
						mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.CommonDocManagerOperationException,
                        session.CurUser.UserID));
                else
					gGlobals.Log.Write(exc, null);
                throw;
			}
		}
		/// <summary>
		/// Returns the active users from LoadActive that have no current task rows, keeping
		/// LoadActive's order. For users A, B and C where only B has one current task, the result
		/// is {A, C}. This runs one task query per active user.
		/// </summary>
		public static User[] LoadFreeActive(SArea[] sareaList, Session session)
		{
			try
			{
				if (session == null)
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				TaskGateway gate = new TaskGateway(session.DataProvider);
				DocumentDataSet.TASKDataTable taskTable =
					new DocumentDataSet.TASKDataTable();

				// 1. Получаем всех активных пользователей
				User[] users = LoadActive(sareaList, session);
				List<User> resultUsers = new List<User>();

				// 2. Получам все задания каждого пользователя
				for (int i = 0; i < users.Length; i++)
				{
					// The shared table is cleared before each query, so the row count checked next
					// reflects only the current user and not rows left from earlier users.
					taskTable.Clear();
					// This is the same query LoadUserCurrentTasks uses, so "free" here means that
					// method would return an empty array.
					gate.GetCurrentTasksByUserIDQuery(users[i].UserID, taskTable);
					// Если их нет, то значит это пользователь свободен 
					if (taskTable.Rows.Count == 0)
						resultUsers.Add(users[i]);
				}

				return resultUsers.ToArray();
			}
			catch (Globals.NotFoundException exc)
			{
                if (session.CurUser != null)
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error,
						mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.DownLoadingObject_ObjectNotFound,
                        session.CurUser.UserID));
                else
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error, null);
                throw;
			}
			catch (Globals.PermissionException exc)
			{
                if (session.CurUser != null)
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error,
						mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.DownLoadingObject_ObjectNotFound,
                        session.CurUser.UserID));
                else
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error, null);
                throw;
			}
			catch (Exception exc)
			{
                if (session.CurUser != null)
					gGlobals.Log.Write(exc,
						mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.CommonDocManagerOperationException,
                        session.CurUser.UserID));
                else
					gGlobals.Log.Write(exc, null);
                throw;
			}
		}

		/// <summary>
		/// Reads every task row for this user, then loads each Task by the row's DocID. That costs
		/// one Task.Load call per row, and the result follows the row order.
		/// </summary>
		public Task[] LoadUserTasks()
		{
			try
			{
				TaskGateway gate = new TaskGateway(this.Session.DataProvider);
				DocumentDataSet.TASKDataTable table =
					new DocumentDataSet.TASKDataTable();
				gate.GetAllTasksByUserIDQuery(this.UserID, table);
				Task[] result = new Task[table.Rows.Count];
				for (int i = 0; i < result.Length; i++)
				{
					// The untyped indexer returns object, so the column value is converted to int
					// before it is passed to Task.Load.
					int docID = Convert.ToInt32(table.Rows[i][mpGlobals.SyncConst.Task.DocID]);
					result[i] = Task.Load(docID, false, this.Session);
				}
				return result;
			}
			catch (Globals.NotFoundException exc)
			{
				gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error,
					mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.DownLoadingObject_ObjectNotFound,
					this.Session.CurUser.UserID));
				throw;
			}
			catch (Globals.PermissionException exc)
			{
				gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error,
					mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.DownLoadingObject_ObjectNotFound,
					this.Session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				gGlobals.Log.Write(exc,
					mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.CommonDocManagerOperationException,
					this.Session.CurUser.UserID));
				throw;
			}
		}
		/// <summary>
		/// Same as LoadUserTasks, but only rows from the current-tasks query are loaded.
		/// </summary>
		public Task[] LoadUserCurrentTasks()
		{
			try
			{
				TaskGateway gate = new TaskGateway(this.Session.DataProvider);
				DocumentDataSet.TASKDataTable table =
					new DocumentDataSet.TASKDataTable();
				gate.GetCurrentTasksByUserIDQuery(this.UserID, table);
				Task[] result = new Task[table.Rows.Count];
				for (int i = 0; i < result.Length; i++)
				{
					int docID = Convert.ToInt32(table.Rows[i][mpGlobals.SyncConst.Task.DocID]);
					result[i] = Task.Load(docID, false, this.Session);
				}
				return result;
			}
			catch (Globals.NotFoundException exc)
			{
				gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error,
					mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.DownLoadingObject_ObjectNotFound,
					this.Session.CurUser.UserID));
				throw;
			}
			catch (Globals.PermissionException exc)
			{
				gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error,
					mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.DownLoadingObject_ObjectNotFound,
					this.Session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				gGlobals.Log.Write(exc,
					mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.CommonDocManagerOperationException,
					this.Session.CurUser.UserID));
				throw;
			}
		}
		/// <summary>
		/// Wraps each alive area row linked to this user's ID as an SArea bound to the same
		/// session. The database is queried on every call; nothing is cached.
		/// </summary>
		public SArea[] LoadSArea()
		{
			try
			{
				CompanyDataSet.SAREADataTable table = new CompanyDataSet.SAREADataTable();
				SAreaGateway gate = new SAreaGateway(this.Session.DataProvider);
				gate.LoadAliveSAreaByUserID(this.userID, table);
				SArea[] res = new SArea[table.Rows.Count];
				for (int i = 0; i < res.Length; i++)
					res[i] = new SArea((CompanyDataSet.SAREARow)table.Rows[i], this.Session);
				return res;
			}
			catch (Globals.NotFoundException exc)
			{
				gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error,
					mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.DownLoadingObject_ObjectNotFound,
					this.Session.CurUser.UserID));
				throw;
			}
			catch (Globals.PermissionException exc)
			{
				gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error,
					mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.DownLoadingObject_ObjectNotFound,
					this.Session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				gGlobals.Log.Write(exc,
					mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.CommonDocManagerOperationException,
					this.Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Метод проверяет, находится ли территориальная группа в числе
		/// территориальных групп, обслуживаемых данным пользователем
		/// </summary>
		public bool IsSAreaSupported(SArea sarea)
		{
			// The zero area is decided without a query: it is supported only when the user is not
			// under area control.
			if (sarea.IsZeroSArea)
				return !this.sareaControl;
			// Every other area requires a fresh LoadSArea query per call.
			SArea[] supportedSAreaList = this.LoadSArea();
			// Returns true on the first area that matches under SArea's == operator. An empty list
			// gives false.
			foreach (SArea sa in supportedSAreaList)
				if (sa == sarea)
					return true;
			return false;
		}

		/// <summary>
		/// Unlike Load, a missing user yields null rather than an exception. When several rows come
		/// back, only the first is used. No NotFoundException handler is needed because nothing in
		/// this method raises one.
		/// </summary>
		public static User Find(int userID, Session session)
		{
			try
			{
                if (session == null)
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				dataGateways.SAUSERDataTable table = new dataGateways.SAUSERDataTable();
				Documents.Gateways.UserGateway gate =
					new QuaneRen.MP2003.Documents.Gateways.UserGateway(session.DataProvider);
				gate.LoadUser(userID, table);
				if (table.Rows.Count == 0)
					return null;
				return new User((dataGateways.SAUSERRow)table.Rows[0], session);
			}
			catch (Globals.PermissionException exc)
			{
                if (session.CurUser != null)
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error,
						mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.DownLoadingObject_ObjectNotFound,
                        session.CurUser.UserID));
                else
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error, null);
                throw;
			}
			catch (Exception exc)
			{
                if (session.CurUser != null)
					gGlobals.Log.Write(exc,
						mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.CommonDocManagerOperationException,
                        session.CurUser.UserID));
                else
					gGlobals.Log.Write(exc, null);
                throw;
			}
		}
		/// <summary>
		/// Looks a user up by the stored password value passed to the gateway. With no match it
		/// returns null; with several matches the first row wins.
		/// </summary>
		public static User Find(string userPsw, Session session)
		{
			try
			{
                if (session == null)
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				dataGateways.SAUSERDataTable table = new dataGateways.SAUSERDataTable();
				Documents.Gateways.UserGateway gate =
					new QuaneRen.MP2003.Documents.Gateways.UserGateway(session.DataProvider);
				gate.LoadUser(userPsw, table);
				if (table.Rows.Count == 0)
					return null;
				return new User((dataGateways.SAUSERRow)table.Rows[0], session);
			}
			catch (Globals.PermissionException exc)
			{
                if (session.CurUser != null)
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error,
						mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.DownLoadingObject_ObjectNotFound,
                        session.CurUser.UserID));
                else
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error, null);
                throw;
			}
			catch (Exception exc)
			{
                if (session.CurUser != null)
					gGlobals.Log.Write(exc,
						mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.CommonDocManagerOperationException,
                        session.CurUser.UserID));
                else
					gGlobals.Log.Write(exc, null);
                throw;
			}
		}

		/// <summary>
		/// Two users are equal when they have the same runtime type and the same UserID; name,
		/// profile, flags and account type are ignored.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			if (this.GetType() != obj.GetType())
				return false;
			User user = (User)obj;
			if (this.UserID != user.UserID)
				return false;
			return true;
		}

		/// <summary>
		/// Object.Equals returns true for two nulls and false for one null, and otherwise calls the
		/// overridden Equals. This avoids recursing into this operator.
		/// </summary>
		public static bool operator ==(User obj1, User obj2)
		{
			return Object.Equals(obj1, obj2);
		}

		/// <summary>
		/// Defined through == so that both operators always agree.
		/// </summary>
		public static bool operator !=(User obj1, User obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// Hashes only UserID, which matches Equals, so users work as keys in hash collections.
		/// </summary>
		public override int GetHashCode()
		{
			return this.UserID.GetHashCode();
		}

		/// <summary>
		/// Reads the disabled flag straight from a fresh query without building a User, so the
		/// answer reflects the database now rather than a loaded snapshot. It uses the same
		/// zero-means-active rule as the constructor. An unknown ID throws NotFoundException, which
		/// is logged and rethrown.
		/// </summary>
		public static bool CheckIsActive(int userID, Session session)
		{
			try
			{
                if (session == null)
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);
				dataGateways.SAUSERDataTable table =
					new dataGateways.SAUSERDataTable();
				Documents.Gateways.UserGateway gate =
					new QuaneRen.MP2003.Documents.Gateways.UserGateway(session.DataProvider);
				gate.LoadUser(userID, table);
				if (table.Rows.Count == 0)
					throw new QuaneRen.MP2003.Globals.NotFoundException(
						String.Format(CultureStrings.UserNotFound, userID));
				dataGateways.SAUSERRow row = (dataGateways.SAUSERRow)table.Rows[0];
				return (row.SAUSERDISABLED == 0);
			}
            catch (Globals.NotFoundException exc)
            {
                if (session.CurUser != null)
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error,
						mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.DownLoadingObject_ObjectNotFound,
                        session.CurUser.UserID));
                else
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error, null);
                throw;
            }
            catch (Globals.PermissionException exc)
            {
                if (session.CurUser != null)
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error,
						mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.DownLoadingObject_ObjectNotFound,
                        session.CurUser.UserID));
                else
					gGlobals.Log.Write(exc, gGlobals.Log.MessageType.Error, null);
                throw;
            }
            catch (Exception exc)
            {
                if (session.CurUser != null)
					gGlobals.Log.Write(exc,
						mpGlobals.MPLogInfoHolder.GetLogInfo(mpGlobals.LogEventCodes.DocManager.CommonDocManagerOperationException,
                        session.CurUser.UserID));
                else
					gGlobals.Log.Write(exc, null);
                throw;
            }
		}

        #endregion

		public int UserID
		{
			get { return this.userID; }
		}
		/// <summary>
		/// Returns the SAUSERNAME value; for guest and system users this is the culture-specific
		/// name set by the factory.
		/// </summary>
		public string FullName
		{
			get { return this.userName; }
		}
		/// <summary>
		/// Reflects the disabled flag as it was when the object was built; use CheckIsActive for
		/// the current value.
		/// </summary>
		public bool IsActive
		{
			get { return this.isActive; }
		}
		/// <summary>
		/// Returns the SAUSERPASSWORD value as stored in the row; it is empty for guest and system
		/// users.
		/// </summary>
		public string Password
		{
			get { return this.userPsw; }
		}
		public int ProfileID
		{
			get { return this.profileID; }
		}

		/// <summary>
		/// Exposes the flag that makes IsSAreaSupported reject the zero area.
		/// </summary>
		public bool UserSAreaControl
		{
			get { return this.sareaControl; }
		}

		/// <summary>
		/// False for both Standard and System users.
		/// </summary>
		public bool IsGuest
		{
			get { return (accountType == AccountType.Guest); }
		}
	}
}
