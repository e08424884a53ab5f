/*
 * Turns SAREA rows, fetched through SAreaGateway on the session's data provider, into SArea
 * objects through static lookups. Load and LoadAlive sit on top of Find and FindAlive and turn a
 * missing row into a NotFoundException. ID 0 never reaches the database: it resolves to one shared
 * zero object built with no session. Instances keep the row's values and, on first read, load and
 * cache the related firm, warehouse and default price level. Equality and hashing rest on the ID
 * alone.
 */
using System;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Globals;
using System.Data.SqlClient;

namespace QuaneRen.MP2003.Documents.Domain
{
    /// <summary>
    /// Derives from SessionContextObject, which receives the session passed to the constructor; the
    /// Session property used by the instance members below comes from there.
    /// </summary>
    public class SArea:SessionContextObject
    {
        /// <summary>
        /// Key of the row. The value 0 marks the shared zero object, and Equals and GetHashCode
        /// compare only this field.
        /// </summary>
        int sareaID;
        int prcLevelID;
        int firmID;
        /// <summary>
        /// Stays null when the row's WAREHOUSEID is null; the Warehouse property then returns null
        /// without any lookup.
        /// </summary>
        int? warehouseID;
        string sareaName;
        /// <summary>
        /// Starts as an empty string, so a null SAREAADDR in the row leaves the address empty
        /// rather than null.
        /// </summary>
        string sareaAddress = "";
        /// <summary>
        /// Copied from DELFLAG. IsDeleted treats 0 as active and any other value as deleted.
        /// </summary>
        int delflag;

		#region Кэш для объектов класса

        /// <summary>
        /// Lazy cache filled by whichever of Firm or AliveFirm is read first; the other property
        /// then returns the same cached object without loading again.
        /// </summary>
        Firm firm = null;
        Warehouse warehouse = null;
        PrcLevel prcLevel = null;

		/// <summary>
		/// Holds the single zero object once ZeroSArea first builds it, shared by every caller
		/// whatever its session.
		/// </summary>
		static SArea zerroSArea = null;

		#endregion
		
		#region Конструкторы

        /// <summary>
        /// Copies plain values out of the row, so later edits to the row do not reach this object.
        /// The optional columns are read only after their null checks, because reading a null
        /// column through a typed DataSet accessor throws.
        /// </summary>
        internal SArea(
            CompanyDataSet.SAREARow row,
            Session session)
            : base(session)
        {
            sareaID = row.SAREAID;
            prcLevelID = row.PRCLEVELID;            
            firmID = row.FIRMID;
            if (!row.IsWAREHOUSEIDNull())
            {
                warehouseID = row.WAREHOUSEID;
            }                       
            sareaName = row.SAREANAME;
            if (!row.IsSAREAADDRNull())
            {
                sareaAddress = row.SAREAADDR;
            }
            delflag = row.DELFLAG;        
        }

		#endregion

        #region Public методы

        #region Load

        /// <summary>
        /// Загрузка по идентификатору
        /// </summary>
        /// <param name="sareaID">идентификатор торговой точки</param>
        /// <param name="session">сессия</param>
        /// <returns>объект торговой точки</returns>
        public static SArea Load(
            int sareaID,
            Session session)
        {
            // Delegates to Find, so ID 0 yields the zero object and never a NotFoundException;
            // only a non-zero ID with no row ends in the exception. Example: Load(0, s) returns
            // ZeroSArea, while Load(42, s) with no row for 42 throws with the formatted not-found
            // message.
            try
            {
                if (session == null)
                {
                    throw new ArgumentNullException(
                        CultureStrings.SessionIsNull);
                }

                SArea sarea = Find(sareaID, session);

                if (sarea == null)
                {
                    throw new NotFoundException(
                        string.Format(CultureStrings.SareaNotFound, sareaID));
                }

                return sarea;
            }
            catch (NotFoundException ex)
            {
                // Not-found and permission failures are logged as errors under the
                // document-manager code, and other failures under the general code. Every catch
                // rethrows with a bare throw, so callers get the original exception and stack
                // trace; the same pattern repeats in the methods below.
                Log.Write(
                    ex,
                    Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocManagerError,
                        session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                Log.Write(
                    ex,
                    Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocManagerError,
                        session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(
                    ex,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocumentManagerGeneralError,
                        session.CurUser.UserID));
                throw;
            }
        }

        #endregion

        #region LoadAlive

        /// <summary>
        /// Загружает ТТ по идентификатору, если она существует и жива
        /// Иначе выбрасывает NotFoundException
        /// </summary>
        /// <param name="sareaID">идентификатор торговой точки</param>
        /// <param name="session">сессия</param>
        /// <returns>объект торговой точки</returns>
        public static SArea LoadAlive(
            int sareaID,
            Session session)
        {
            try
            {
                if (session == null)
                {
                    throw new ArgumentNullException(
                        CultureStrings.SessionIsNull);
                }

                // Same as Load but goes through FindAlive, so a row the alive query filters out,
                // or one whose firm fails Firm.IsAlive, also ends in NotFoundException.
                SArea sarea = FindAlive(sareaID, session);

                if (sarea == null)
                {
                    throw new NotFoundException(
                        string.Format(CultureStrings.SareaNotFound, sareaID));
                }

                return sarea;
            }
            catch (NotFoundException ex)
            {
                Log.Write(
                    ex,
                    Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocManagerError,
                        session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                Log.Write(
                    ex,
                    Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocManagerError,
                        session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(
                    ex,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocumentManagerGeneralError,
                        session.CurUser.UserID));
                throw;
            }
        }

        #endregion

        #region LoadAllAlive

        /// <summary>
        /// Загружает список торговых точек, что сейчас живы
        /// </summary>
        /// <param name="session">сессия</param>
        /// <returns>список торговых точек</returns>
        public static SArea[] LoadAllAlive(
            Session session)
        {
            try
            {
                if (session == null)
                {
                    throw new ArgumentNullException(
                        CultureStrings.SessionIsNull);
                }

                // The gateway fills a fresh typed table. Each returned row becomes one object at
                // the same index, and an empty result gives an empty array rather than null.
                SAreaGateway SAreaGateway = new SAreaGateway(
                    session.DataProvider);

                CompanyDataSet.SAREADataTable dataTable = new CompanyDataSet.SAREADataTable();

                SAreaGateway.LoadAllAliveSArea(
                    dataTable);

                SArea[] sareas = new SArea[dataTable.Rows.Count];

                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    CompanyDataSet.SAREARow row =
                        (CompanyDataSet.SAREARow)dataTable.Rows[i];

                    sareas[i] = new SArea(row, session);
                }

                return sareas;
            }
            catch (NotFoundException ex)
            {
                Log.Write(
                    ex,
                    Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocManagerError,
                        session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                Log.Write(
                    ex,
                    Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocManagerError,
                        session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(
                    ex,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocumentManagerGeneralError,
                        session.CurUser.UserID));
                throw;
            }
        }

        #endregion

        #region Find

        /// <summary>
        /// Поиск по идентификатору
        /// </summary>
        /// <param name="sareaID">идентификатор торговой точки</param>
        /// <param name="session">сессия</param>
        /// <returns>объект торговой точки</returns>
        public static SArea Find(int sareaID, Session session)
        {
            try
            {
                if (session == null)
                {
                    throw new ArgumentNullException(
                        CultureStrings.SessionIsNull);
                }

                // ID 0 short-circuits to the shared zero object without touching the gateway or
                // the database.
                if (sareaID == 0)
                {
                    return ZeroSArea;
                }

                SAreaGateway SAreaGateway = new SAreaGateway(
                    session.DataProvider);

                CompanyDataSet.SAREADataTable dataTable = new CompanyDataSet.SAREADataTable();

                SAreaGateway.LoadSArea(sareaID, dataTable);

                // No row means not found. Find reports this as null and leaves the exception to
                // Load.
                if (dataTable.Rows.Count == 0)
                {
                    return null;
                }

                // Only the first row of the result is turned into an object.
                SArea sarea = new SArea(
                        (CompanyDataSet.SAREARow)dataTable.Rows[0],
                        session);

                return sarea;
            }
            catch (NotFoundException ex)
            {
                Log.Write(
                    ex,
                    Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocManagerError,
                        session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                Log.Write(
                    ex,
                    Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocManagerError,
                        session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(
                    ex,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocumentManagerGeneralError,
                        session.CurUser.UserID));
                throw;
            }
        }

        #endregion

        #region FindAlive

        /// <summary>
        /// Поиск в живых по идентификатору
        /// </summary>
        /// <param name="sareaID">идентификатор торговой точки</param>
        /// <param name="session">сессия</param>
        /// <returns>объект торговой точки</returns>
        public static SArea FindAlive(
            int sareaID, 
            Session session)
        {
            try
            {
                if (session == null)
                {
                    throw new ArgumentNullException(
                        CultureStrings.SessionIsNull);
                }

                if (sareaID == 0)
                {
                    // As in Find, ID 0 returns the zero object here, even though that object has
                    // DELFLAG 1 and reports IsDeleted.
                    return ZeroSArea;
                }

                SAreaGateway SAreaGateway = new SAreaGateway(
                    session.DataProvider);

                CompanyDataSet.SAREADataTable dataTable = new CompanyDataSet.SAREADataTable();

                // Being alive takes two checks: the gateway's alive query must return the row, and
                // the row's firm must pass Firm.IsAlive. Failing either gives null.
                SAreaGateway.LoadAliveSArea(sareaID, dataTable);

                if (dataTable.Rows.Count == 0)
                {
                    return null;
                }

                CompanyDataSet.SAREARow row = (CompanyDataSet.SAREARow)dataTable.Rows[0];

                if (!Firm.IsAlive(row.FIRMID, session))
                {
                    return null;
                }

                SArea sarea = new SArea(row, session);

                return sarea;
            }
            catch (NotFoundException ex)
            {
                Log.Write(
                    ex,
                    Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocManagerError,
                        session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                Log.Write(
                    ex,
                    Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocManagerError,
                        session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(
                    ex,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocumentManagerGeneralError,
                        session.CurUser.UserID));
                throw;
            }
        }

        #endregion

        #region IsAlive

        /// <summary>
        /// Проверка на существование и живучесть
        /// </summary>
        /// <param name="sareaID">идентификатор торговой точки</param>
        /// <param name="session">сессия</param>
        /// <returns>true - торговая точка жива, false - нет</returns>
        public static bool IsAlive(
            int sareaID,
            Session session)
        {
            try
            {
                if (session == null)
                {
                    throw new ArgumentNullException(
                        CultureStrings.SessionIsNull);
                }

                // Makes the same two checks as FindAlive but builds no object. ID 0 gets no
                // shortcut, so the answer for 0 depends on what the gateway returns.
                SAreaGateway SAreaGateway = new SAreaGateway(
                    session.DataProvider);

                CompanyDataSet.SAREADataTable dataTable = new CompanyDataSet.SAREADataTable();

                SAreaGateway.LoadAliveSArea(sareaID, dataTable);

                if (dataTable.Rows.Count == 0)
                {
                    return false;
                }

                CompanyDataSet.SAREARow row = (CompanyDataSet.SAREARow)dataTable.Rows[0];

                if (!Firm.IsAlive(row.FIRMID, session))
                {
                    return false;
                }

                return true;
            }
            catch (PermissionException ex)
            {
                Log.Write(
                    ex,
                    Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocManagerError,
                        session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(
                    ex,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocumentManagerGeneralError,
                        session.CurUser.UserID));
                throw;
            }
        }
        #endregion

        #endregion

        #region Переопределенные методы

        #region Equals

        /// <summary>
        /// Equal only when the other object has exactly the same runtime type and the same SAreaID;
        /// no other field is compared, so two separate loads of ID 5 compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            SArea sareaObj = (SArea)obj;

            if (SAreaID != sareaObj.SAreaID)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// object.Equals handles nulls before it calls the override: two nulls are equal and one
        /// null is not, so == and != never throw on null operands.
        /// </summary>
        public static bool operator ==(SArea obj1, SArea obj2)
        {
            return object.Equals(obj1, obj2);
        }

        public static bool operator !=(SArea obj1, SArea obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion
        #region GetHashCode
        
        /// <summary>
        /// Возвращает хэш-код идентификатора торговой точки
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes the same single field that Equals compares, which keeps equal objects in the
            // same hash bucket.
            return SAreaID.GetHashCode();
        }
        #endregion

        #endregion        

        #region Свойства

        #region ZeroSArea

        /// <summary>
        /// Торговая точка "в никуда". Заглушка.
        /// </summary>
        public static SArea ZeroSArea
        {
            // Built on first read from a new detached row with every ID set to 0, the localized
            // zero name, an empty address and DELFLAG 1, and given a null session; every later
            // read returns the same instance. Because its session is null, the properties below
            // return early for it before any lookup that would use Session.
            get
            {
                if (zerroSArea == null)
                {
                    CompanyDataSet.SAREADataTable sareaTable = new CompanyDataSet.SAREADataTable();
                    CompanyDataSet.SAREARow sareaRow = sareaTable.NewSAREARow();
                    sareaRow.SAREAID = 0;
                    sareaRow.PRCLEVELID = 0;
                    sareaRow.CASHPROFILEID = 0;
                    sareaRow.ARTHOTKEYSETID = 0;
                    sareaRow.FIRMID = 0;
                    sareaRow.SAREANAME = CultureStrings.ZerroSAreaName;
                    sareaRow.SAREAADDR = "";
                    sareaRow.DELFLAG = 1;
                    sareaRow.UPDATENUM = 0;
                    zerroSArea = new SArea(sareaRow, null);
                }

                return zerroSArea;
            }
        }

        #endregion

        #region IsZeroSArea

        /// <summary>
        /// Есть ли торговая точка нулевой
        /// </summary>
        public bool IsZeroSArea
        {
            get
            {
                return SAreaID == 0;
            }
        }

        #endregion

        #region AliveFirm

        /// <summary>
        /// Живая фирма, в которой работает эта точка
        /// </summary>
        public Firm AliveFirm
        {
            get
            {
                // The zero object has no firm.
                if (IsZeroSArea)
                {
                    return null;
                }

                // Uses Firm.Load on first read. The cached object is shared with AliveFirm, so the
                // order in which the two properties are read decides which loader filled the
                // cache.
                if (firm == null)
                {
                    firm = Firm.LoadAlive(firmID, Session);
                }

                return firm;
            }
        }

        #endregion

        #region Firm

        /// <summary>
        /// Фирма, в которой работает точка
        /// </summary>
        public Firm Firm
        {
            get
            {
                if (IsZeroSArea)
                {
                    return null;
                }

                if (firm == null)
                {
                    firm = Firm.Load(firmID, Session);
                }

                return firm;
            }
        }

        #endregion

        #region Warehouse

        /// <summary>
        /// Склад, используемый точкой
        /// </summary>
        public Warehouse Warehouse
        {
            get
            {
                if (IsZeroSArea)
                {
                    return null;
                }

                // A null warehouseID returns null with no lookup. If Warehouse.Find returns null,
                // the cache stays empty and the next read looks up again.
                if (warehouseID == null)
                {
                    return null;
                }

                if (warehouse == null)
                {
                    warehouse = Warehouse.Find((int)warehouseID, Session);
                }

                return warehouse;
            }
        }

        #endregion

        #region Name

        /// <summary>
        /// Наименование торговой точки
        /// </summary>
        public string Name
        {
            get
            {
                // The zero object always shows the localized zero name, read from CultureStrings
                // at each call.
                if (IsZeroSArea)
                {
                    return CultureStrings.ZerroSAreaName;
                }

                return sareaName;
            }
        }

        #endregion

        #region Address

        /// <summary>
        /// Адрес торговой точки
        /// </summary>
        public string Address
        {
            get
            {
                if (IsZeroSArea)
                {
                    return "";
                }

                return sareaAddress;
            }
        }

        #endregion

        #region SAreaID

        /// <summary>
        /// Идентификатор Торговой Точки
        /// </summary>
        public int SAreaID
        {
            get
            {
                return sareaID;
            }
        }

        #endregion

        #region DefaultPrcLevelID

        /// <summary>
        /// Уровень цен, по умолчанию установленный на точке
        /// </summary>
        public int DefaultPrcLevelID
        {
            // Returns the raw ID even for the zero object, where it is 0. DefaultAlivePrcLevel is
            // the property that loads the object.
            get
            {
                return prcLevelID;
            }
        }

        #endregion        

        #region DefaultAlivePrcLevel

        /// <summary>
        /// Загружает уровень цен, установленный на точке по умолчанию
        /// </summary>
        public PrcLevel DefaultAlivePrcLevel
        {
            get
            {
                if (IsZeroSArea)
                {
                    return null;
                }

                // Cached after the first PrcLevel.FindAlive call. A null result is not kept, so
                // the lookup repeats on the next read.
                if (prcLevel == null)
                {
                    prcLevel = PrcLevel.FindAlive(prcLevelID, Session);
                }

                return prcLevel;
            }
        }

        #endregion

        #region IsDeleted

        /// <summary>
        /// Возвращает признак того удалена ли точка
        /// </summary>
        public bool IsDeleted
        {
            // Any non-zero DELFLAG counts as deleted, not only 1.
            get
            {
                //1 - точка удалена, 0 - точка действует
                return !(delflag == 0);
            }            
        }

        #endregion

        #region IsEntityAlive

        /// <summary>
        /// Выясняет жив ли объект
        /// </summary>
        public bool IsEntityAlive
        {
            get
            {
                // The cached flag is checked first. When it already says deleted, the && stops and
                // IsAlive is never called; that is how the zero object (DELFLAG 1) gets false
                // without a database query. Otherwise IsAlive queries again, so a row deleted
                // since loading, or a firm that is no longer alive, also gives false.
                return (!IsDeleted && IsAlive(SAreaID, Session));
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Asks PrcLevelGateway for the alive price levels linked to this object's ID and wraps
        /// each row in a PrcLevel bound to this object's session, in row order. No rows yields an
        /// empty array.
        /// </summary>
        public PrcLevel[] LoadAlivePrcLevel()
        {
            try
            {
                PrcLevelGateway prcLevelGateway = new PrcLevelGateway(Session.DataProvider);
                CompanyDataSet.PRCLEVELDataTable prcLevelTable = new CompanyDataSet.PRCLEVELDataTable();
                prcLevelGateway.LoadAliveBySAreaID(SAreaID, prcLevelTable);

                List<PrcLevel> prcs = new List<PrcLevel>();

                foreach (CompanyDataSet.PRCLEVELRow prcRow in prcLevelTable.Rows)
                {
                    PrcLevel prc = new PrcLevel(prcRow, Session);
                    prcs.Add(prc);
                }

                return prcs.ToArray();
            }            
            catch (PermissionException ex)
            {
                Log.Write(
                    ex,
                    Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocManagerError,
                        Session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(
                    ex,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocumentManagerGeneralError,
                        Session.CurUser.UserID));
                throw;
            }
        }
    }
}
