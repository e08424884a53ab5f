using System;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.Documents.Domain
{
	/// <summary>
	/// Используется для проверки прав пользователя
    /// </summary>
	internal class Permissions : SessionContextObject
	{
        private User user;
        private UserGateway gateway;
		private CompanyDataSet.SAUSERPVGDataTable dirUserPvg;
        private SArea[] userSAreas;

        /// <summary>
        /// Загружает разрешения указанного пользователя
        /// </summary>
        private Permissions(User user, Session session)
            : base(session)
        {
            this.user = user;
            gateway = new UserGateway(session.DataProvider);
            // This local variable hides the field. For guest and system users the table stays
            // empty, so every lookup through GetUserObjectPvg returns 0.
            CompanyDataSet.SAUSERPVGDataTable dirUserPvg = new CompanyDataSet.SAUSERPVGDataTable();
            if (!user.IsGuest && !user.IsSystemUser)
                gateway.LoadAllUserPvg(user.UserID, dirUserPvg);
            this.dirUserPvg = dirUserPvg;

            // Guest and system users get only the zero sales area instead of a database lookup.
            if (!user.IsGuest && !user.IsSystemUser)
                userSAreas = user.LoadSArea();
            else
                userSAreas = new SArea[] { SArea.ZeroSArea };
        }

        /// <summary>
        /// Загружает все разрешения
        /// </summary>
        /// <param name="user">Пользователь </param>
        /// <param name="session">Экземпляр класса Session, инициализированный соответствующей базой данных</param>
		/// <returns>Загруженые экземпляр класса Permissions</returns>
        /// <exception cref="Exception">Возникает, если метод столкнулся с непредвиденной ошибкой</exception>
		public static Permissions LoadAllPermissions(User user, Session session)
		{
            try
			{
				// The rights snapshot is taken once, so the instance CheckPermission overloads do
				// not see later changes in the database.
				return new Permissions(user, session);
			}
			catch (Exception exc)
			{
				Log.Write(exc, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.Error, session.CurUser.UserID));
				throw;
			}
		}

        /// <summary>
        /// Проверяет имеет ли пользователь доступ к определенному объекту.
        /// </summary>
        /// <param name="user">Пользователь, который хочет получить доступ</param>
		/// <param name="permissionObject">Разрешения пользователя</param>
		/// <param name="permission">Разрешения пользователя</param>
		/// <param name="session">Объект Session бд, инициализированный соотвествующей базой</param>
		/// <returns>true, если у пользователя есть разрешения, иначе - false</returns>
		/// <exception cref="ArgumentNullException">Возникает, когда значение session равно null</exception>
        /// <exception cref="Exception">Возникает, если метод столкнулся с непредвиденной ошибкой</exception>
		public static bool CheckPermission(User user, UserPermission.PermissionObject permissionObject,
			UserPermission.Permission permission, Session session)
        {
		
			if (session == null)
				throw new ArgumentNullException(CultureStrings.SessionIsNull);
			// The order of the checks matters. Inactive and guest users are always denied, even if
			// they are also system users, and system users are allowed everything with no further
			// lookup.
			if (!user.IsActive)
				return false;
			if (user.IsGuest)
				return false;
			if (user.IsSystemUser)
				return true;
			UserGateway dataProvider = new UserGateway(session.DataProvider);
			int objPvg = dataProvider.LoadUserObjectPvg(user.UserID, permissionObject);
			// Rights are bit flags. For example, a mask of 5 grants a permission with value 4 and
			// denies one with value 2.
			return ((int)permission & objPvg) != 0;
        }

        /// <summary>
        /// Проверяет имеет ли пользователь доступ к определенному объекту.
        /// </summary>
        /// <param name="user">Пользователь, который хочет получить доступ</param>
        /// <param name="firm">Филиал, в котором будет осущестатся проверка</param>
		/// <param name="permissionObject">Разрешения пользователя </param>
		/// <param name="permission">Разрешения пользователя</param>
		/// <param name="session">Объект Session бд, инициализированный соотвествующей базой</param>
		/// <returns>true, если у пользователя есть разрешения, иначе - false</returns>
        /// <exception cref="ArgumentNullException">Возникает, когда значение session равно null</exception>
        /// <exception cref="Exception">Возникает, если метод столкнулся с непредвиденной ошибкой</exception>
        public static bool CheckPermission(User user, Firm firm,
            UserPermission.PermissionObject permissionObject,
			UserPermission.Permission permission, Session session)
        {
            if (session == null)
                throw new System.ArgumentNullException(CultureStrings.SessionIsNull);
            if (!user.IsActive)
                return false;
            if (user.IsGuest)
                return false;
            if (user.IsSystemUser)
                return true;
            // With sales area control on, the user must share at least one active sales area with
            // the branch before the rights are checked.
            if (user.UserSAreaControl)
            {
                SArea[] firmSareas = firm.LoadAliveSArea();
                SArea[] userSAreas = user.LoadSArea();

                bool findSArea = false;
                foreach (SArea us in userSAreas)
                {
                    foreach (SArea fs in firmSareas)
                    {
                        // SArea equality is whatever SArea's == operator defines.
                        if (us == fs)
                        {
                            findSArea = true;
                            break;
                        }
                    }
                    if (findSArea)
                        break;
                }
                if (!findSArea)
                    return false;
            }
            {
                UserGateway dataProvider = new UserGateway(session.DataProvider);
                {
                    int objPvg = dataProvider.LoadUserObjectPvg(user.UserID, permissionObject);
                    return ((int)permission & objPvg) != 0;
                }
            }
        }

        /// <summary>
        /// Проверяет имеет ли пользователь доступ к определенному объекту.
        /// </summary>
        /// <param name="user">Пользователь, который хочет получить доступ</param>
        /// <param name="sarea">SArea, в котором будет осущестатся проверка</param>
        /// <param name="permissionObject">Разрешения пользователя</param>
        /// <param name="permission">Разрешения пользователя</param>
        /// <param name="session">Объект Session бд, инициализированный соотвествующей базой</param>
        /// <returns>true, если у пользователя есть разрешения, иначе - false.</returns>
        /// <exception cref="ArgumentNullException">Возникает, когда значение session равно null</exception>
        /// <exception cref="Exception">Возникает, если метод столкнулся с непредвиденной ошибкой</exception>
		public static bool CheckPermission(User user, SArea sarea,
			UserPermission.PermissionObject permissionObject, UserPermission.Permission permission,
			Session session)
        {
			if (session == null)
				throw new ArgumentNullException(CultureStrings.SessionIsNull);
			if (!user.IsActive)
				return false;
			if (user.IsGuest)
				return false;
			if (user.IsSystemUser)
				return true;
			// With sales area control on, the given sales area must be one of the user's sales
			// areas.
			if (user.UserSAreaControl)
			{
				SArea[] userSAreas = user.LoadSArea();

				bool isFind = false;
				foreach (SArea s in userSAreas)
				{
					if (s == sarea)
					{
						isFind = true;
						break;
					}
				}
				if (!isFind)
					return false;
			}
			{
				UserGateway dataProvider = new UserGateway(session.DataProvider);
				{
					int objPvg = dataProvider.LoadUserObjectPvg(user.UserID, permissionObject);
					return ((int)permission & objPvg) != 0;
				}
			}
        }

        /// <summary>
        /// Проверяет имеет ли пользователь доступ к определенному объекту.
        /// </summary>
        /// <param name="permissionObject">Разрешения пользователя.</param>
        /// <param name="permission">Разрешения пользователя.</param>
        /// <returns>true, если у пользователя есть разрешения, иначе - false</returns>
		public bool CheckPermission(UserPermission.PermissionObject permissionObject, UserPermission.Permission permission)
        {
            if (!user.IsActive)
                return false;
            if (user.IsGuest)
                return false;
            if (user.IsSystemUser)
                return true;
            // This uses the cached profile rows instead of a query. The lookup key is the
            // permission object and the user's ProfileID, not the UserID.
            int objPvg = GetUserObjectPvg(permissionObject);
            return ((int)permission & objPvg) != 0;
        }

        /// <summary>
        /// Проверяет имеет ли пользователь доступ к определенному объекту.
        /// </summary>
        /// <param name="firm">Филиал, в котором будет осущестатся проверка</param>
        /// <param name="permissionObject">Разрешения пользователя</param>
        /// <param name="permission">Разрешения пользователя </param>
        /// <returns>true, если у пользователя есть разрешения, иначе - false</returns>
        /// <exception cref="Exception">Возникает, если метод столкнулся с непредвиденной ошибкой</exception>
        public bool CheckPermission(Firm firm, UserPermission.PermissionObject permissionObject,
			UserPermission.Permission permission)
        {
            if (!user.IsActive)
                return false;
            if (user.IsGuest)
                return false;
            if (user.IsSystemUser)
                return true;
            if (user.UserSAreaControl)
            {
                SArea[] firmSareas = firm.LoadAliveSArea();

                bool findSArea = false;
                // This uses the user's sales areas cached at construction, but the branch's sales
                // areas are still loaded fresh on each call.
                foreach (SArea us in userSAreas)
                {
                    foreach (SArea fs in firmSareas)
                    {
                        if (us == fs)
                        {
                            findSArea = true;
                            break;
                        }
                    }
                    if (findSArea)
                        break;
                }
                if (!findSArea)
                    return false;
            }
            {
                int objPvg = GetUserObjectPvg(permissionObject);
                return ((int)permission & objPvg) != 0;
            }
        }

        /// <summary>
        /// Проверяет имеет ли пользователь доступ к определенному SArea.
        /// </summary>
        /// <param name="sarea">SArea, в котором будет осущестатся проверка.</param>
        /// <param name="permissionObject">Разрешения пользователя</param>
        /// <param name="permission">Разрешения пользователя</param>
        /// <returns>true, если у пользователя есть разрешения, иначе - false.</returns>
		public bool CheckPermission(SArea sarea, UserPermission.PermissionObject permissionObject,
			UserPermission.Permission permission)
        {
            if (!user.IsActive)
                return false;
            if (user.IsGuest)
                return false;
            if (user.IsSystemUser)
                return true;
            if (user.UserSAreaControl)
            {
                bool isFind = false;
                foreach (SArea s in userSAreas)
                {
                    if (s == sarea)
                    {
                        isFind = true;
                        break;
                    }
                }
                if (!isFind)
                    return false;
            }
            {
                int objPvg = GetUserObjectPvg(permissionObject);
                return ((int)permission & objPvg) != 0;
            }
        }

        /// <summary>
        /// Загружает разрешения пользователя
        /// </summary>
        /// <param name="permissionObject">Объект, использованый при проверке</param>
        private int GetUserObjectPvg(UserPermission.PermissionObject permissionObject)
        {
            CompanyDataSet.SAUSERPVGRow row = dirUserPvg.FindBySAUSERPVGKEYSAUSERPROFILEID(
                (int)permissionObject, user.ProfileID);
            // A missing row means no rights at all, so every bit test fails.
            if (row == null)
                return 0; // Нет разрешений
            return row.SAUSERPVGVALUE;
        }
	}
}
