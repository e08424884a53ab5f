using System;


using QuaneRen.Globals;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Domain;
using QuaneRen.MP2003.Globals;



namespace QuaneRen.MP2003.Documents.Services
{
	/// <summary>
	/// Represents environment of data work.
	/// User cannot instance this class directly.
	/// Use <see cref="SessionFactory"/> class.
	/// </summary>
	public sealed class Session
	{
		#region ctor

		internal Session(bool isSystemSession, bool usePool)
		{
			this.cachedPvgCheck = true;
			this.dataProvider = new DataProvider();
			this.dataProvider.Connect(usePool);			

			if (isSystemSession)
			{
                this.curUser = User.CreateSystemUser(this);
			}
			else
			{
				this.curUser = User.CreateGuest(this);
			}

		    // The system or guest user is created first, because the settings are built against
		    // this session.
		    this.enviromentSettings = new EnviromentSettings(this);

			this.isSessionOpened = true;
		}

		internal Session(User user, bool cachedPvgCheck, bool usePool, bool isServerMode)
		{
			this.curUser = user;
			this.cachedPvgCheck = cachedPvgCheck;
        	
			this.dataProvider = new DataProvider();
			this.dataProvider.Connect(usePool);

			// If anything after Connect fails, the connection is closed and the exception is
			// rethrown, so a half-built session never keeps a connection open. isSessionOpened is
			// set only as the last step, so a failed constructor never yields an opened session.
			try
			{
                // Settings must exist before CheckUserSArea, which reads their shared-area list.
                this.enviromentSettings = new EnviromentSettings(this);

                // In server mode the shared-area check runs before permissions are loaded, so a
                // user with no supported area fails without the cost of loading them.
                if (isServerMode)
                {
                    this.CheckUserSArea(user);
                }

                if (cachedPvgCheck)
                {
                    this.permissions = Permissions.LoadAllPermissions(user, this);
                }

                this.isSessionOpened = true;
			}
			catch(Exception)
			{
                dataProvider.Disconnect();
				throw;
			}
		}

		internal Session(string psw, bool cachedPvgCheck, bool usePool, bool isServerMode)
		{
			this.cachedPvgCheck = cachedPvgCheck;
        	
			this.dataProvider = new DataProvider();
			this.dataProvider.Connect(usePool);

			try
			{
                this.enviromentSettings = new EnviromentSettings(this);

				// The user is looked up through this session's own connection. A missing user
				// gives NotFoundException, and the catch below closes the connection.
				this.curUser = User.Find(psw, this);

				if (curUser == null)
				{
                    throw new NotFoundException(CultureStrings.UserNotFound2);
				}

                if (isServerMode)
                {
                    this.CheckUserSArea(curUser);
                }

				if (cachedPvgCheck)
				{
					this.permissions = Permissions.LoadAllPermissions(curUser, this);
				}

				this.isSessionOpened = true;
			}
			catch(Exception)
			{
				dataProvider.Disconnect();
				throw;
			}
		}

		internal Session(int userID, bool cachedPvgCheck, bool usePool, bool isServerMode)
		{
			this.cachedPvgCheck = cachedPvgCheck;
        	
			this.dataProvider = new DataProvider();
			this.dataProvider.Connect(usePool);

			try
			{
                this.enviromentSettings = new EnviromentSettings(this);

				// Same as the password lookup: an unknown ID throws and the connection is
				// released.
				this.curUser = User.Find(userID, this);

				if (curUser == null)
				{
                    throw new NotFoundException(CultureStrings.UserNotFound2);
				}

                if (isServerMode)
                {
                    this.CheckUserSArea(curUser);
                }

				if (cachedPvgCheck)
				{
					this.permissions = Permissions.LoadAllPermissions(curUser, this);
				}
			
				this.isSessionOpened = true;
			}
			catch(Exception)
			{
				dataProvider.Disconnect();
				throw;
			}
		}
		
		#endregion

		#region public properties

		/// <summary>
		/// Unique identifier of this session.
		/// </summary>
		public Guid SessionID
		{
            get
            {
			    return this.sessionID;
            }
		}

		/// <summary>
		///  Current user in this session.
		/// </summary>
		public User CurUser
		{
            get
            {
			    return this.curUser;
            }
		}

		/// <summary>
		///  Indicates whether the session opened or not opened.
		/// </summary>
		public bool IsOpened
		{
            get
            {
			    return this.isSessionOpened;
            }
		}

		/// <summary>
		/// Indicates whether this session is cached the permission of the user or not.
		/// </summary>
		public bool IsCachedPvgCheck
		{
            get
            {
			    return this.cachedPvgCheck;
            }
		}

		/// <summary>
		/// Indicates whether session is guest session or not.
		/// </summary>
		public bool IsGuestSession
		{
			get
			{
				// Depends on curUser, which every constructor sets before the session counts as
				// opened.
				return this.curUser.IsGuest;			
			}
		}
		#endregion

		#region public methods

		/// <summary>
		/// Closes session.
		/// </summary>
		public void Close()
		{
			// Close can be called any number of times. Only the first call disconnects and raises
			// SessionClosed.
			if (!isSessionOpened)
			{
				return;
			}

			// The flag is cleared before disconnecting and notifying, so handlers of SessionClosed
			// already see a closed session, and any permission check then throws.
			isSessionOpened = false;
			dataProvider.Disconnect();

			if (SessionClosed != null)
			{
				SessionClosed(this, new EventArgs());
			}
		}

		/// <summary>
		/// Enviroment settings for this session.
		/// </summary>
		public EnviromentSettings EnviromentSettings
		{
			get
			{
				return this.enviromentSettings;
			}
		}

		/// <summary>
		///  Checks permission of the <see cref="User"/> for the access to the <see cref="Document"/>.
		/// </summary>
		/// <param name="document">
		///  Document for permission checking.
		/// </param>
		/// <param name="permission">
		///  Access permission.
		/// </param>
		/// <returns>
		///  True if the user has the permission
		/// 	and false otherwise.
		/// </returns>
		public bool CheckPermission(Document document, UserPermission.Permission permission)
		{
			this.CheckSessionOpened();

			// A document bound to another session is rejected outright rather than answered,
			// because its data and permissions may come from a different user or connection.
			if (this != document.Session)
			{
				throw new MPException(CultureStrings.InvalidDocumentSession);
			}

			// Order matters here: a guest is refused before the system-user shortcut. Every check
			// stops on these two tests before it touches the cached permissions.
			if (this.IsGuestSession)
			{
				return false;
			}

			if (this.IsSystemSession)
			{
				return true;
			}

			// Simple task documents are open to every non-guest user, whatever the permission
			// asked for.
			if (document is SimpleTaskDocument)
			{
				return true;
			}

			// Task documents: reading is always allowed. Read-and-write is allowed for the task's
			// executor or author, or for anyone with TaskExecution on the parent document, which
			// is checked recursively through this same method. Any other permission falls through
			// to the document-type check below.
			if (document is TaskDocument)
			{
				if (permission == UserPermission.Permission.Read)
				{
					return true;
				}

				TaskDocument taskDoc = document as TaskDocument;

				if (permission == UserPermission.Permission.ReadAndWrite)
				{
					return (this.CurUser.UserID == taskDoc.Task.TaskUserID) ||
						(this.CurUser.UserID == taskDoc.Task.TaskAuthorID) ||
						this.CheckPermission(taskDoc.ParentDocument, UserPermission.Permission.TaskExecution);
				}
			}

			UserPermission.PermissionObject permissionObject = 									   
				DocumentHelper.ConvertToPermissionObject(document.DocType);

			// The cached permissions are consulted only when the session was opened with cached
			// checking. Otherwise each call goes back to the data source through the session. A
			// document with no firm is checked at type level; one with a firm is checked within
			// that firm.
			if (this.IsCachedPvgCheck)
			{
				if (document.Firm == null)
				{
					return this.permissions.CheckPermission(permissionObject, permission);
				}
				else
				{
					return this.permissions.CheckPermission(document.Firm, permissionObject, permission);
				}
			}

			if (document.Firm != null)
			{
				return Permissions.CheckPermission(this.curUser, document.Firm, permissionObject, permission, this);
			}

			return Permissions.CheckPermission(this.curUser, permissionObject, permission, this);
		}

		/// <summary>
		/// Checks the permission of the <see cref="User"/> for operation with a <see cref="DocumentType"/> document.
		/// </summary>
		/// <param name="documentType">Type of the document.</param>
		/// <param name="permission">Access permission</param>
		/// <returns>
		/// Returns <c>true</c> if the user have permission,
		/// otherwise returns <c>false</c>.
		/// </returns>
		public bool CheckPermission(DocumentType documentType, UserPermission.Permission permission)
		{
			this.CheckSessionOpened();
		
			if (this.IsGuestSession)
			{
				return false;
			}

			if (this.IsSystemSession)
			{
				return true;
			}
                
			UserPermission.PermissionObject permObj = DocumentHelper.ConvertToPermissionObject(documentType);

			if (this.IsCachedPvgCheck) 
			{
				return this.permissions.CheckPermission(permObj, permission);
			}
			else
			{
				return Permissions.CheckPermission(this.curUser, permObj, permission, this);					
			}
		}

		/// <summary>
		/// Checks the permission of the <see cref="User"/> for operation with a object.
		/// </summary>
		/// <param name="permissionObject">
		/// <see cref="QuaneRen.MP2003.Globals.UserPermission.PermissionObject"/>
		/// </param>
		/// <param name="permission">Access permission</param>
		/// <returns>
		/// Returns <c>true</c> if the user have permission,
		/// otherwise returns <c>false</c>.
		/// </returns>
		public bool CheckPermission(UserPermission.PermissionObject permissionObject,
			UserPermission.Permission permission)
		{
			this.CheckSessionOpened();
		
			if (this.IsGuestSession)
			{
				return false;
			}

			if (this.IsSystemSession)
			{
				return true;
			}

			if (this.IsCachedPvgCheck)
			{			
				return this.permissions.CheckPermission(permissionObject, permission);
			}
			else
			{
				return Permissions.CheckPermission(this.curUser, permissionObject, permission, this);					
			}
		}

		/// <summary>
		/// Checks the permission of the <see cref="User"/> for operation with a object in <see cref="Firm"/>.
		/// </summary>
		/// <param name="firm">Firm object.</param>
		/// <param name="permissionObject">
		/// <see cref="QuaneRen.MP2003.Globals.UserPermission.PermissionObject"/>
		/// </param>		
		/// <param name="permission">Access permission</param>
		/// <returns>
		/// Returns <c>true</c> if the user have permission,
		/// otherwise returns <c>false</c>.
		/// </returns>
		public bool CheckPermission(Firm firm, UserPermission.PermissionObject permissionObject,
			UserPermission.Permission permission)
		{
			this.CheckSessionOpened();
			
			if (this.IsGuestSession)
			{
				return false;
			}

			if (this.IsSystemSession)
			{
				return true;
			}
			
			if (this.IsCachedPvgCheck)
			{			
				return this.permissions.CheckPermission(firm, permissionObject, permission);
			}
			else
			{
				return Permissions.CheckPermission(this.curUser, firm, permissionObject, permission, this);					
			}
		}

		/// <summary>
		/// Checks the permission of the <see cref="User"/> for operation with a object in <see cref="SArea"/>.
		/// </summary>
		/// <param name="sarea">Shared area object.</param>
		/// <param name="permissionObject">
		/// <see cref="QuaneRen.MP2003.Globals.UserPermission.PermissionObject"/>
		/// </param>		
		/// <param name="permission">Access permission</param>
		/// <returns>
		/// Returns <c>true</c> if the user have permission,
		/// otherwise returns <c>false</c>.
		/// </returns>
		public bool CheckPermission(SArea sarea, UserPermission.PermissionObject permissionObject,
			UserPermission.Permission permission)
		{
			this.CheckSessionOpened();
			
			if (this.IsGuestSession)
			{
				return false;
			}

			if (this.IsSystemSession)
			{
				return true;
			}

			if (this.IsCachedPvgCheck)
			{			
				return this.permissions.CheckPermission(sarea, permissionObject, permission);
			}
			else
			{
				return Permissions.CheckPermission(this.curUser, sarea, permissionObject, permission, this);					
			}
		}

		/// <summary>
		/// Demands the permission of the <see cref="User"/> for operation with a <see cref="DocumentType"/> document.
		/// </summary>
		/// <param name="documentType">Document type.</param>
		/// <param name="permission">Access permission</param>
		public void DemandPermission(DocumentType documentType, UserPermission.Permission permission)
		{
			// CheckPermission repeats the session check. This earlier call only makes the failure
			// happen before any message building.
			this.CheckSessionOpened();

			if (CheckPermission(documentType, permission))
			{
				return;
			}

			// Every Demand method follows one pattern. The detailed message, which includes the
			// user's full name, goes only to the log. The exception carries a short message
			// without the user's name.
			string msg = "";

			// - для задач - другой тимплейт сообщения
			if (DocumentHelper.IsTaskDocument(documentType))
			{                          
				string logMsg = string.Format(CultureStrings.UserPvgIsAbsentForTaskDocument,
                    UserPermission.GetPermissionName(permission), curUser.FullName,
					Document.GetDocName(documentType), "");

                Log.Write(logMsg, Log.MessageType.Error);

				msg = string.Format(CultureStrings.UserPvgIsAbsentForTaskDocumentShort,
					UserPermission.GetPermissionName(permission), Document.GetDocName(documentType), "");
			}
			else
			{
                UserPermission.PermissionObject permissionObject = DocumentHelper.ConvertToPermissionObject(documentType);

				string logMsg = string.Format(CultureStrings.UserPvgIsAbsentForDocument,
					UserPermission.GetObjectName(permissionObject), UserPermission.GetPermissionName(permission), 
					curUser.FullName, Document.GetDocName(documentType),
					"");

                Log.Write(logMsg, Log.MessageType.Error);
				
				msg = string.Format(CultureStrings.UserPvgIsAbsentForDocumentShort,
                    UserPermission.GetObjectName(permissionObject), UserPermission.GetPermissionName(permission),
					Document.GetDocName(documentType), "");
			}

			throw new PermissionException(msg);			
		}

		/// <summary>
		/// Demands the permission of the <see cref="User"/> for operation with a <see cref="Document"/> document.
		/// </summary>
		/// <param name="document">Document object.</param>		
		/// <param name="permission">Access permission</param>
		public void DemandPermission(Document document, UserPermission.Permission permission)
		{
			this.CheckSessionOpened();

			if (CheckPermission(document, permission))
			{
				return;
			}

			string msg = "";

			// Same split as the type-based Demand, but the real document name and number fill the
			// template.
			if (DocumentHelper.IsTaskDocument(document.DocType))
			{
                string logMsg = string.Format(CultureStrings.UserPvgIsAbsentForTaskDocument,
                    UserPermission.GetPermissionName(permission), curUser.FullName,
					document.DocName, document.DocNumber);

                Log.Write(logMsg, Log.MessageType.Error);

                msg = string.Format(CultureStrings.UserPvgIsAbsentForTaskDocumentShort,
                    UserPermission.GetPermissionName(permission), document.DocName, document.DocNumber);				
			}
			else
			{
                UserPermission.PermissionObject permissionObject = DocumentHelper.ConvertToPermissionObject(document.DocType);

				string logMsg = string.Format(CultureStrings.UserPvgIsAbsentForDocument,
					UserPermission.GetObjectName(permissionObject), UserPermission.GetPermissionName(permission), 
					curUser.FullName, document.DocName, document.DocNumber);

                Log.Write(logMsg, Log.MessageType.Error);

                msg = string.Format(CultureStrings.UserPvgIsAbsentForDocumentShort,
                    UserPermission.GetObjectName(permissionObject), UserPermission.GetPermissionName(permission),
                    document.DocName, document.DocNumber);
			}

			throw new PermissionException(msg);			
		}

		/// <summary>
		/// Demands the permission of the <see cref="User"/> for operation with a object.
		/// </summary>
		/// <param name="permissionObject">
		/// <see cref="QuaneRen.MP2003.Globals.UserPermission.PermissionObject"/>
		/// </param>
		/// <param name="permission">Access permission</param>
		public void DemandPermission(UserPermission.PermissionObject permissionObject, 
			UserPermission.Permission permission)
		{
			this.CheckSessionOpened();

			if (CheckPermission(permissionObject, permission))
			{
				return;
			}

			// The same msg variable is reused: first the log text with the user name, then the
			// short text for the exception.
			string msg = string.Format(CultureStrings.UserPvgIsAbsent,
				UserPermission.GetObjectName(permissionObject), UserPermission.GetPermissionName(permission), 
				curUser.FullName);

            Log.Write(msg, Log.MessageType.Error);

            msg = string.Format(CultureStrings.UserPvgIsAbsentShort, UserPermission.GetObjectName(permissionObject), UserPermission.GetPermissionName(permission));

			throw new PermissionException(msg);			
		}

		/// <summary>
		/// Demands the permission of the <see cref="User"/> for operation with a object in <see cref="Firm"/>.
		/// </summary>
		/// <param name="firm">Firm object.</param>
		/// <param name="permissionObject">
		/// <see cref="QuaneRen.MP2003.Globals.UserPermission.PermissionObject"/>
		/// </param>		
		/// <param name="permission">Access permission</param>
		public void DemandPermission(Firm firm, UserPermission.PermissionObject permissionObject, 
			UserPermission.Permission permission)
		{
			this.CheckSessionOpened();

			if (CheckPermission(firm, permissionObject, permission))
			{
				return;
			}						

			string logMsg = string.Format(CultureStrings.UserPvgIsAbsentForFirm,
				UserPermission.GetObjectName(permissionObject), UserPermission.GetPermissionName(permission),
				curUser.FullName, firm.FirmName);

            Log.Write(logMsg, Log.MessageType.Error);

            string msg = string.Format(CultureStrings.UserPvgIsAbsentForFirmShort, UserPermission.GetObjectName(permissionObject),
                UserPermission.GetPermissionName(permission), firm.FirmName);
			
			throw new PermissionException(msg);			
		}

		/// <summary>
		/// Demands the permission of the <see cref="User"/> for operation with a object in <see cref="SArea"/>.
		/// </summary>
		/// <param name="sarea">Shared area object.</param>
		/// <param name="permissionObject">
		/// <see cref="QuaneRen.MP2003.Globals.UserPermission.PermissionObject"/>
		/// </param>		
		/// <param name="permission">Access permission</param>
		public void DemandPermission(SArea sarea, UserPermission.PermissionObject permissionObject, 
			UserPermission.Permission permission)
		{
			this.CheckSessionOpened();

			if (CheckPermission(sarea, permissionObject, permission))
			{
				return;
			}						

			// Identifies the area by ID and name in both messages, e.g. area 12 named "Archive"
			// gives "12 Archive".
			string sig = string.Format("{0} {1}", sarea.SAreaID, sarea.Name);

			string logMsg = string.Format(CultureStrings.UserPvgIsAbsentForSArea,
				UserPermission.GetObjectName(permissionObject), UserPermission.GetPermissionName(permission),
				curUser.FullName, sig);

            Log.Write(logMsg, Log.MessageType.Error);

            string msg = string.Format(CultureStrings.UserPvgIsAbsentForSAreaShort, UserPermission.GetObjectName(permissionObject),
                UserPermission.GetPermissionName(permission), sig);

			throw new PermissionException(msg);
		}

		/// <summary>
		/// Begins the transaction.
		/// </summary>
		public void BeginTransaction()
		{
			// Transaction calls go straight to the data provider and do not check that the session
			// is open.
			this.dataProvider.BeginTransaction();
		}

		/// <summary>
		/// Commits the transaction.
		/// </summary>
		public void Commit()
		{
			this.dataProvider.Commit();
		}

		/// <summary>
		/// Rollbacks the transaction.
		/// </summary>
		public void Rollback()
		{
			this.dataProvider.Rollback();
		}

		/// <summary>
		/// Indicates whether this session in transaction mode or not.
		/// </summary>
		public bool InTransaction
		{
            get
            {
			    return this.dataProvider.InTransaction;
            }
		}

		#region events

		/// <summary>
		/// Occurs when session closed.
		/// </summary>
		public event EventHandler SessionClosed;

		#endregion

		#endregion

		#region private fields

        /// <summary>
        /// Each session gets a new identifier when it is constructed. It is fixed for the life of
        /// the instance.
        /// </summary>
        private Guid sessionID = Guid.NewGuid();
		private User curUser;

		private bool cachedPvgCheck;

		/// <summary>
		/// Stays null unless a constructor ran with cached checking enabled.
		/// </summary>
		private Permissions permissions = null;

		private bool isSessionOpened;

		private DataProvider dataProvider;

        private EnviromentSettings enviromentSettings;

		#endregion

		#region internal properties

		internal DataProvider DataProvider
		{
            get
            {
			    return this.dataProvider;
            }
		}

		/// <summary>
		/// Derived from the current user rather than stored, so it always matches CurUser.
		/// </summary>
		internal bool IsSystemSession
		{
			get
			{
				return this.curUser.IsSystemUser;
			}
		}

		#endregion

		#region helper methods

		/// <summary>
		/// Guards every public check and demand. Once Close has run, they all throw instead of
		/// answering.
		/// </summary>
		private void CheckSessionOpened()
		{
			if (isSessionOpened)
			{
				return;
			}

			throw new MPException(CultureStrings.SessionIsClosed);
		}

		/// <summary>
		/// Applies only to users under shared-area control. Such a user needs at least one
		/// supported area among those in the settings. An empty area list therefore always rejects
		/// them.
		/// </summary>
		private void CheckUserSArea(User user)
		{
			if (!user.UserSAreaControl)
			{
				return;
			}

			// проверяем поддерживается ли юзеру хотя бы одна область общего доступа
			bool isUserSupported = false;

			// Stops at the first supported area; which one matches does not matter.
			foreach (SArea sarea in this.EnviromentSettings.SAreaList)
			{
				if (user.IsSAreaSupported(sarea))
				{
					isUserSupported = true;
					break;
				}
			}

			if (!isUserSupported)
			{
				throw new PermissionException(CultureStrings.UserSAreaNotSupported);
			}
		}

		#endregion
	}
}
