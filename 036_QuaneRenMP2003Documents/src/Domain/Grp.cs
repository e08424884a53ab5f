using System;
using System.Collections;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Documents.Gateways;
using static QuaneRen.MP2003.Documents.Gateways.ArticleDataSet;
using QuaneRen.MP2003.Documents.Services;

namespace QuaneRen.MP2003.Documents.Domain
{
	/// <summary>
	/// Группа Товаров/Услуг в классификаторе ПП.
	/// </summary>
	public class Grp : GrpBase
	{
        private int grpID;
        /// <summary>
        /// A null value marks a root group.
        /// </summary>
        private int? parentGrpID = null;
        private string grpName;

		private Grp parentGrp;
        private bool parentGrpLoaded;


        /// <summary>
        /// Field values are copied from the row at construction, so later changes to the row are
        /// not seen by this object.
        /// </summary>
        internal Grp(GRPRow row, Session session)
            : base(session)
        {
            grpID = row.GRPID;
            if (!row.IsPARENTGRPIDNull())
                parentGrpID = row.PARENTGRPID;
            grpName = row.GRPNAME;
        }

        /// <summary>
        /// Загрузка группы по ID. Если группы нет, выдается исключение.
        /// </summary>
        /// <param name="grpID">ID группы.</param>
        /// <param name="session"><see cref="QuaneRen.MP2003.Documents.Services.Session">Session</see>, от имени которой загружается группа.</param>
        /// <returns><see cref="Grp">Grp</see>.</returns>
        public static Grp Load(int grpID, Session session)
		{
			try
			{
                // Find returns null both for an absent row and for a broken parent chain. Load
                // reports both cases as NotFoundException.
                Grp obj = Find(grpID, session);
				if (obj == null)
                    throw new NotFoundException(String.Format(CultureStrings.GrpNotFound, grpID));
				return obj;
			}
            catch (NotFoundException e)
            {
                // Not-found and permission failures are logged as warnings and rethrown. These
                // catch blocks must stay ahead of the general Exception handler, which logs under
                // Grp_Load.
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Object_NotAvailable, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException e)
            {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Object_NotAvailable, session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
			{
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Grp_Load, session.CurUser.UserID));
				throw;
			}
		}

        /// <summary>
        /// Загрузка группы по ID. Если группы нет, возвращается null.
        /// </summary>
        /// <param name="grpID">ID группы.</param>
        /// <param name="session"><see cref="QuaneRen.MP2003.Documents.Services.Session">Session</see>, от имени которой загружается группа.</param>
        /// <returns><see cref="Grp">Grp</see>.</returns>
        public static Grp Find(int grpID, Session session)
		{
			try
			{
				if (session == null)
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);

				// Загрузка строки группы из таблицы GRP
                GrpGateway gatewayGrp = new GrpGateway(session.DataProvider);
                GRPDataTable tableGrp = new GRPDataTable();
				gatewayGrp.LoadGrp(grpID, tableGrp);

				if (tableGrp.Rows.Count == 0)
					return null;

                GRPRow rowGrp = (GRPRow)tableGrp.Rows[0];
                // A group whose ancestor chain breaks is treated as missing, so Find returns null.
                // Root groups skip the walk entirely.
                if (!rowGrp.IsPARENTGRPIDNull() && !IsTreeAlive(rowGrp.PARENTGRPID, session))
                    return null;

                return new Grp(rowGrp, session);
			}
            catch (PermissionException e)
            {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Object_NotAvailable, session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
			{
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Grp_Load, session.CurUser.UserID));
				throw;
			}
		}

		private static object guard = new object();
		private static Grp unknownGrp = null;

        /// <summary>
        /// Создание фантомной группы.
        /// </summary>
        /// <param name="session"><see cref="QuaneRen.MP2003.Documents.Services.Session">Session</see>, от имени которой создается группа.</param>
        /// <returns><see cref="Grp">Grp</see>.</returns>
        public static Grp CreateUnknownGrp(Session session)
		{
			// The lock ensures only one shared placeholder is ever built. It keeps the session of
			// whichever caller created it first.
			lock (guard)
			{
				if (unknownGrp == null)
				{
					// The row comes from a new ArticleDataSet and is never added to a table or
					// saved. It only supplies values to the constructor.
					GRPRow rowGrp = (new ArticleDataSet()).GRP.NewGRPRow();
					rowGrp.GRPID = DocumentHelper.UnknownID;
					rowGrp.SetPARENTGRPIDNull();
					rowGrp.SetOFFERIDNull();
                    rowGrp.GRPNAME = CultureStrings.UnknownItemName;
					rowGrp.DELFLAG = 0;
					rowGrp.UPDATENUM = 0;

                    unknownGrp = new Grp(rowGrp, session);
				}
				return unknownGrp;
			}
		}

        /// <summary>
        /// Проверка существования группы.
        /// </summary>
        /// <param name="grpID">ID группы.</param>
        /// <param name="session"><see cref="QuaneRen.MP2003.Documents.Services.Session">Session</see>, от имени которой производится проверка.</param>
        /// <returns>true - группа существует, false - группа не существует.</returns>
        public static bool IsAlive(int grpID, Session session)
		{
			// The placeholder id has no row in GRP, so it is answered before any lookup.
			if (grpID == DocumentHelper.UnknownID)
				return true;
			return (Find(grpID, session) != null);
		}

		/// <summary>
		/// Сравнение групп по ID.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			// Only the exact type matches, so a derived type never equals a Grp with the same id.
			if (GetType() != obj.GetType())
				return false;

			Grp _obj = (Grp)obj;
			if (this.GrpID != _obj.GrpID) return false;

			return true;
		}

		/// <summary>
		/// Хеш-код группы по ID.
		/// </summary>
		public override int GetHashCode()
		{
			// The hash uses the same id as Equals, so equal groups hash alike.
			return GrpID.GetHashCode();
		}

        /// <summary>
        /// Загрузка корневых групп. Если ни одной корневой группы нет, возвращается пустой массив.
        /// </summary>
        /// <param name="session"><see cref="QuaneRen.MP2003.Documents.Services.Session">Session</see>, от имени которой загружаются группы.</param>
        /// <returns><see cref="Grp">Grp[]</see>.</returns>
        public static Grp[] LoadRootGrpList(Session session)
		{
			try
			{
				if (session == null)
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);

				// Загрузка групп из таблицы GRP
                GrpGateway gatewayGrp = new GrpGateway(session.DataProvider);
                GRPDataTable tableGrp = new GRPDataTable();
				// Only groups without a parent are loaded here. They pass straight to ToGrp
				// without a chain check.
				gatewayGrp.LoadRootGrp(tableGrp);

				return ToGrp(tableGrp, session);
			}
            catch (NotFoundException e)
            {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Object_NotAvailable, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException e)
            {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Object_NotAvailable, session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
			{
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Grp_Load, session.CurUser.UserID));
				throw;
			}
		}

        /// <summary>
        /// Загрузка дочерних групп. Если ни одной дочерней группы, возвращается пустой массив.
        /// </summary>
        /// <returns><see cref="Grp">Grp[]</see>.</returns>
        public Grp[] LoadChildGrpList()
        {
            try
            {
                // The placeholder has no children. Returning early avoids querying with its id.
                if (IsUnknown)
                    return new Grp[0];

                // Загрузка групп из таблицы GRP
                GrpGateway gatewayGrp = new GrpGateway(Session.DataProvider);
                GRPDataTable tableGrp = new GRPDataTable();
                gatewayGrp.LoadChildGrp(GrpID, tableGrp);

                return ToGrp(tableGrp, Session);
            }
            catch (NotFoundException e)
            {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Object_NotAvailable, Session.CurUser.UserID));
                throw;
            }
            catch (PermissionException e)
            {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Object_NotAvailable, Session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Grp_Load, Session.CurUser.UserID));
                throw;
            }
        }

		/// <summary>
		/// Проверка, является ли группа фантомной.
		/// </summary>
		public override bool IsUnknown
		{
			get
			{
				return GrpID == DocumentHelper.UnknownID;
			}
		}

		/// <summary>
		/// ID группы.
		/// </summary>
		public override int GrpID
		{
			get
			{
				return grpID;
			}
		}

        /// <summary>
        /// Родительская группа. Если группы нет, возвращается <b>null</b>, а не фантомная.
        /// </summary>
		public Grp ParentGrp
		{
			get
			{
				// The placeholder never has a parent.
				if (IsUnknown)
					return null;

                // возвращаем null, если родительской группы нет
				if (parentGrpLoaded || !parentGrpID.HasValue)
					return parentGrp;

				// загружаем родительскую группу
				parentGrp = Load(parentGrpID.Value, this.Session);
				parentGrpLoaded = true;

				return parentGrp;
			}
		}

        /// <summary>
        /// Наименование группы, отображаемое в справочнике.
        /// </summary>
        public override string GrpName
		{
			get
			{
				return grpName;
			}
		}

		/// <summary>
		/// Загрузка артикулов в данной группе. Если ни одного артикула, возвращается пустой массив.
		/// </summary>
		public override Art[] LoadGrpArt()
		{
			try
			{
				// The placeholder group holds exactly one item, the placeholder article.
				if (IsUnknown)
					return new Art[] { Art.CreateUnknownArt(this.Session) };

				// Загрузка артикулов группы
				ArticleGateway gateway = new ArticleGateway(Session.DataProvider);
				ARTDataTable table = new ARTDataTable();
				gateway.LoadGrpArt(GrpID, table);

                // An empty result gives an empty array, never null.
                Art[] arts = new Art[table.Rows.Count];
                for (int i = 0; i < arts.Length; i++)
				{
					// Создание объекта Арт
					arts[i] = new Art((ARTRow)table.Rows[i], this.Session);
				}
                return arts;
			}
            catch (NotFoundException e)
            {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Object_NotAvailable, Session.CurUser.UserID));
                throw;
            }
            catch (PermissionException e)
            {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Object_NotAvailable, Session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
			{
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Grp_Load, Session.CurUser.UserID));
				throw;
			}
		}

        /// <summary>
        /// Builds one Grp per row, in table order. Unlike Find, it does not check the parent chain.
        /// An empty table gives an empty array.
        /// </summary>
        private static Grp[] ToGrp(GRPDataTable table, Session session)
        {
            if (session == null)
                throw new ArgumentNullException(CultureStrings.SessionIsNull);

            Grp[] groups = new Grp[table.Rows.Count];
            for (int i = 0; i < groups.Length; i++)
            {
                // Создание объекта Grp
                groups[i] = new Grp((GRPRow)table.Rows[i], session);
            }
            return groups;
        }

        /// <summary>
        /// Walks the parent chain upward from grpID. It returns true on reaching a row with no
        /// parent and false if any link has no row. A repeated id means the chain loops, so it is
        /// logged and thrown as MPException. For example, the chain 5 → 3 → 5 throws when 5 comes
        /// up a second time.
        /// </summary>
        private static bool IsTreeAlive(int grpID, Session session)
        {
            if (session == null)
                throw new ArgumentNullException(CultureStrings.SessionIsNull);

            GrpGateway gateway = new GrpGateway(session.DataProvider);
            GRPDataTable table = new GRPDataTable();

            Hashtable visited = new Hashtable();

            while (true)
            {
                if(visited.ContainsKey(grpID))
                {
                    string s = String.Format(CultureStrings.GrpRingRef, grpID);
                    MPException e = new MPException(s);
                    Log.Write(e, null);
                    throw e;
                }
                // The id is marked as visited before its row is loaded. A group that names itself
                // as its parent (7 → 7) is therefore caught on the second pass rather than looping
                // forever.
                visited[grpID] = 0;

                gateway.LoadGrp(grpID, table);
                if (table.Rows.Count == 0)
                    return false;

                GRPRow row = (GRPRow)table.Rows[0];
                if (row.IsPARENTGRPIDNull())
                    return true;

                grpID = row.PARENTGRPID;
            }
        }
	}
}
