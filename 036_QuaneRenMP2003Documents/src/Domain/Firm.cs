/*
 * Builds read-only Firm objects from rows of the FIRM table and answers lookups about firms. Each
 * static loader creates a FirmGateway on the session's DataProvider and fills a new FIRMDataTable
 * with it. It then wraps each row in a Firm that keeps the same session. Load wraps Find and turns
 * its null result into a NotFoundException; the Alive variants and IsAlive use the gateway's alive
 * queries instead. Every loader logs the exception it catches, under the current user's ID, and
 * rethrows it unchanged. The instance methods LoadWarehouses and LoadAliveSArea reuse the stored
 * firm ID and the inherited Session for further gateway queries.
 */
using System;
using System.Collections.Generic;

using Gateways = QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.Globals;

using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Domain
{
    /// <summary>Вспомогательный класс, обеспечивающий работу с фирмами.
    /// Предоставляет методы загрузки фирм и прочие методы работы с фирмами.
    /// </summary>
    public class Firm : QuaneRen.MP2003.Documents.Services.SessionContextObject
    {
        /// <summary>
        /// Firm key, taken from the row. Equals, GetHashCode and the warehouse and area lookups all
        /// use it.
        /// </summary>
        private int firmID;
        private string firmName;
        /// <summary>
        /// This field and the six after it hold either the column value or an empty string when the
        /// column is null, so readers of these properties need no null check.
        /// </summary>
        private string docPrefix;
        private string certificateNum;
        private string mailAddress;
        private string juridicalAddress;
        private string phones;
        private string registryNum;
        private string taxIdentNum;
        /// <summary>
        /// Raw deletion flag from the row. IsDeleted treats any nonzero value as deleted.
        /// </summary>
        private int delflag;
        /// <summary>
        /// Stays null unless the row has a non-null LOYALTYCLUBID, so LoyaltyClub can report that
        /// no club is set.
        /// </summary>
        private int? loyaltyClubID = null;

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        /// <param name="row">Строка таблицы с данными о фирме</param>
        /// <param name="session">Сессия</param>
        internal Firm(CompanyDataSet.FIRMRow row,
            Session session)
            : base(session)
        {
            // Values are copied once here and no member shown changes them later, so a Firm is a
            // snapshot of the row as it was when loaded.
            this.firmID = row.FIRMID;
            this.firmName = row.FIRMNAME;
            // The Is...Null checks come before the column reads. With them, null columns become
            // empty strings instead of failing on a typed-row access.
            this.juridicalAddress = row.IsFIRMADDRNull() ? "" : row.FIRMADDR;
            this.docPrefix = row.IsDOCPREFIXNull() ? "" : row.DOCPREFIX;
            this.certificateNum = row.IsCERTIFICATENUMNull() ? "" : row.CERTIFICATENUM;
            this.mailAddress = row.IsMAILADDRNull() ? "" : row.MAILADDR;
            this.phones = row.IsPHONESNull() ? "" : row.PHONES;
            this.registryNum = row.IsREGISTRYNUMNull() ? "" : row.REGISTRYNUM;
            this.taxIdentNum = row.IsTAXIDENTNUMNull() ? "" : row.TAXIDENTNUM;
            // When the column is null the assignment is skipped, and the field keeps its null
            // initializer.
            if (!row.IsLOYALTYCLUBIDNull())
            {
                this.loyaltyClubID = row.LOYALTYCLUBID;
            }
            this.delflag = row.DELFLAG;
        }

        /// <summary>
        /// Загрузить фирму.
        /// </summary>
        /// <param name="firmID">Код фирмы</param>
        /// <param name="session">Сессия</param>
        /// <returns>Фирма.</returns>
        /// <exception cref="QuaneRen.MP2003.Globals.NotFoundException"><paramref name="firmID"/> не найден в базе данных.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="session"/> пустая ссылка.</exception>
        /// <exception cref="QuaneRen.MP2003.Globals.PermissionException">Пользователь не разрешённый.</exception>
        public static Firm Load(int firmID, Session session)
        {
            // The session is checked before the try block. An ArgumentNullException is therefore
            // thrown unlogged, and the catch blocks can safely read session.CurUser.
            if (session == null) throw new ArgumentNullException(CultureStrings.SessionIsNull);

            try
            {
                // Find returns null when no row matches, and this method turns that into an
                // exception. An exception raised inside Find is logged there and then logged again
                // by the catch blocks below.
                Firm returnVal = Firm.Find(firmID, session);
                if (returnVal == null)
                    throw new NotFoundException(String.Format(CultureStrings.FirmNotFound, firmID));

                return returnVal;
            }
            catch (NotFoundException exc)
            {
                // This also catches the NotFoundException thrown just above. A missing firm is
                // recorded as a warning under the not-found event code, and the bare throw keeps
                // the original stack trace.
                Log.Write(exc, Log.MessageType.Warning,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_NotFound, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException exc)
            {
                // A permission failure is logged as a warning under the same not-found event code,
                // not a code of its own.
                Log.Write(exc, Log.MessageType.Warning,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_NotFound, session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                // Any other failure is logged without a message type under the Firm_Load_Exception
                // code, then rethrown.
                Log.Write(e,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_Exception, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Загрузить существующую фирму.
        /// </summary>
        /// <param name="firmID">Код фирмы</param>
        /// <param name="session">Сессия</param>
        /// <returns>Фирма.</returns>
        /// <exception cref="QuaneRen.MP2003.Globals.NotFoundException"><paramref name="firmID"/> не найден в базе данных.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="session"/> пустая ссылка.</exception>
        /// <exception cref="QuaneRen.MP2003.Globals.PermissionException">Пользователь не разрешённый.</exception>
        public static Firm LoadAlive(int firmID, Session session)
        {
            // Works like Load, but it queries the gateway's alive-firm lookup directly instead of
            // going through Find.
            if (session == null) throw new ArgumentNullException(CultureStrings.SessionIsNull);

            try
            {
                CompanyDataSet.FIRMDataTable table = new CompanyDataSet.FIRMDataTable();
                FirmGateway gateway = new FirmGateway(session.DataProvider);
                // The table is filled only with rows that the gateway's alive query returns for
                // this ID.
                gateway.LoadAliveFirm(firmID, table);

                // An empty result means no row passed the alive query. That covers both an unknown
                // ID and a firm the query excludes, and both cases become NotFoundException.
                if (table.Rows.Count == 0)
                    throw new NotFoundException(String.Format(CultureStrings.FirmNotFound, firmID));
                // Only the first row is wrapped. Any further rows for the same ID are ignored.
                return new Firm(table.Rows[0] as CompanyDataSet.FIRMRow, session);
            }
            catch (NotFoundException exc)
            {
                Log.Write(exc, Log.MessageType.Warning,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_NotFound, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException exc)
            {
                Log.Write(exc, Log.MessageType.Warning,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_NotFound, session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                Log.Write(e,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_Exception, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>Загрузить массив существующих фирм пользователя.</summary>
        /// <param name="user">Пользователь</param>
        /// <param name="session">Сессия</param>
        /// <returns>Массив фирм.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="session"/> пустая ссылка.</exception>
        /// <exception cref="QuaneRen.MP2003.Globals.PermissionException">Пользователь не разрешённый.</exception>
        public static Firm[] LoadAlive(User user, Session session)
        {
            // Only the session is checked. A null user fails when user.UserID is read, and the
            // general catch block logs it.
            if (session == null) throw new ArgumentNullException(CultureStrings.SessionIsNull);

            try
            {
                FirmGateway firmGW = new FirmGateway(session.DataProvider);
                CompanyDataSet.FIRMDataTable firmTable = new CompanyDataSet.FIRMDataTable();

                // Fills the table with the alive firms that the gateway links to this user ID.
                firmGW.LoadAliveUserFirm(user.UserID, firmTable);

                // The array is sized to the row count, so a user with no alive firms gets an empty
                // array, not an exception.
                Firm[] retVal =
                    new Firm[firmTable.Rows.Count];
                for (int i = 0; i < retVal.Length; i++)
                {
                    retVal[i] = new Firm(
                        firmTable.Rows[i] as CompanyDataSet.FIRMRow,
                        session);
                }
                return retVal;
            }
            catch (NotFoundException exc)
            {
                Log.Write(exc, Log.MessageType.Warning,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_NotFound, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException exc)
            {
                Log.Write(exc, Log.MessageType.Warning,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_NotFound, session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                Log.Write(e,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_Exception, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Загрузить все существующие фирмы.
        /// </summary>
        /// <param name="session">Сессия</param>
        /// <returns>Массив фирм</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="session"/> пустая ссылка.</exception>
        /// <exception cref="QuaneRen.MP2003.Globals.PermissionException">Пользователь не разрешённый.</exception>
        public static Firm[] LoadAllAlive(Session session)
        {
            // Same pattern as the per-user overload, but with no filter on the user.
            if (session == null) throw new ArgumentNullException(CultureStrings.SessionIsNull);

            try
            {
                FirmGateway firmGW = new FirmGateway(session.DataProvider);
                CompanyDataSet.FIRMDataTable firmTable = new CompanyDataSet.FIRMDataTable();

                // Loads every alive firm. The result size depends only on the data, so a large
                // table gives a large array.
                firmGW.LoadAllAliveFirms(firmTable);

                Firm[] retVal =
                    new Firm[firmTable.Rows.Count];
                for (int i = 0; i < retVal.Length; i++)
                {
                    retVal[i] = new Firm(
                        firmTable.Rows[i] as CompanyDataSet.FIRMRow,
                        session);
                }
                return retVal;
            }
            catch (NotFoundException exc)
            {
                Log.Write(exc, Log.MessageType.Warning,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_NotFound, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException exc)
            {
                Log.Write(exc, Log.MessageType.Warning,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_NotFound, session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                Log.Write(e,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_Exception, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// загрузить по идентификтору фирмы
        /// </summary>
        /// <param name="firmID">Идентификатор фирмы</param>
        /// <param name="session">Сессия</param>
        /// <returns>Фирма или пустая ссылка, если фирма не найдена</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="session"/> пустая ссылка.</exception>
        /// <exception cref="QuaneRen.MP2003.Globals.PermissionException">Пользователь не разрешённый.</exception>
        public static Firm Find(int firmID, Session session)
        {
            // Unlike Load, a missing firm gives a null return here, not an exception. The
            // NotFoundException catch only handles exceptions raised by the gateway.
            if (session == null) throw new ArgumentNullException(CultureStrings.SessionIsNull);

            try
            {
                CompanyDataSet.FIRMDataTable table = new CompanyDataSet.FIRMDataTable();
                FirmGateway gateway = new FirmGateway(session.DataProvider);
                // Uses the plain lookup, so deleted or otherwise excluded firms are still returned
                // here. FindAlive filters them out.
                gateway.LoadFirm(firmID, table);

                // No row matched, so the caller gets null and must check for it.
                if (table.Rows.Count == 0)
                    return null;
                return new Firm(table.Rows[0] as CompanyDataSet.FIRMRow, session);
            }
            catch (NotFoundException exc)
            {
                Log.Write(exc, Log.MessageType.Warning,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_NotFound, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException exc)
            {
                Log.Write(exc, Log.MessageType.Warning,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_NotFound, session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                Log.Write(e,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_Exception, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Найти существующую фирму
        /// </summary>
        /// <param name="firmID">Идентификатор фирмы</param>
        /// <param name="session">Сессия</param>
        /// <returns>Фирма или пустая ссылка, если фирма не найдена</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="session"/> пустая ссылка.</exception>
        /// <exception cref="QuaneRen.MP2003.Globals.PermissionException">Пользователь не разрешённый.</exception>
        public static Firm FindAlive(int firmID, Session session)
        {
            // Alive counterpart of Find: it returns null when the alive query yields no row.
            if (session == null) throw new ArgumentNullException(CultureStrings.SessionIsNull);

            try
            {
                CompanyDataSet.FIRMDataTable table = new CompanyDataSet.FIRMDataTable();
                FirmGateway gateway = new FirmGateway(session.DataProvider);
                gateway.LoadAliveFirm(firmID, table);

                if (table.Rows.Count == 0)
                    return null;
                return new Firm(table.Rows[0] as CompanyDataSet.FIRMRow, session);
            }
            catch (NotFoundException exc)
            {
                Log.Write(exc, Log.MessageType.Warning,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_NotFound, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException exc)
            {
                Log.Write(exc, Log.MessageType.Warning,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_NotFound, session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                Log.Write(e,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_Exception, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Проверить, существует ли фирма
        /// </summary>
        /// <param name="firmID">код фирмы</param>
        /// <param name="session">Сессия</param>
        /// <returns>True - фирма существует.</returns>
        /// <exception cref="QuaneRen.MP2003.Globals.PermissionException">Пользователь не разрешённый.</exception>
        public static bool IsAlive(int firmID, Session session)
        {
            // Each call builds a fresh gateway and table, so every check is a database query.
            if (session == null) throw new ArgumentNullException(CultureStrings.SessionIsNull);
            try
            {
                FirmGateway gateway = new FirmGateway(session.DataProvider);
                CompanyDataSet.FIRMDataTable table = new CompanyDataSet.FIRMDataTable();

                // A full row is loaded only to test whether one exists. The result is true exactly
                // when at least one row comes back.
                gateway.LoadAliveFirm(firmID, table);
                if (table.Rows.Count == 0) return false;
                else return true;
            }
            catch (PermissionException exc)
            {
                Log.Write(exc, Log.MessageType.Warning,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_NotFound, session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                Log.Write(e,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_Exception, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>Загрузка складов фирмы</summary>
        /// <returns>Массив складов фирмы</returns>
        public Warehouse[] LoadWarehouses()
        {
            // Uses the session this Firm was built with and does no session null check of its own.
            try
            {
                WarehouseGateway gateway = new WarehouseGateway(this.Session.DataProvider);
                CompanyDataSet.WAREHOUSEDataTable table = new CompanyDataSet.WAREHOUSEDataTable();

                // Only warehouses that the gateway's alive query returns for this firm's ID are
                // loaded.
                gateway.LoadAliveWarehouseByFirmID(firmID, table);

                // Returns early with an empty array when the firm has no alive warehouses.
                if (table.Rows.Count == 0)
                    return new Warehouse[0];

                List<Warehouse> retVal = new List<Warehouse>();
                // Each row becomes a Warehouse bound to the same session, in the order of the
                // table.
                foreach (CompanyDataSet.WAREHOUSERow row in table.Rows)
                {
                    retVal.Add(new Warehouse(row, this.Session));
                }
                return retVal.ToArray();
            }
            catch (PermissionException exc)
            {
                Log.Write(exc, Log.MessageType.Warning,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_NotFound, this.Session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                Log.Write(e,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_Exception, this.Session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>Сравнение фирм по идентификатору</summary>
        /// <param name="obj">Сравниваемый объект</param>
        /// <returns>True - объекты описывают одну и ту же фирму</returns>
        public override bool Equals(object obj)
        {
            // Null is never equal, which keeps the == operator below consistent when one side is
            // null.
            if (obj == null)
                return false;
            // Requires the exact same runtime type, so an instance of a derived type never equals
            // a plain Firm with the same ID.
            if (GetType() != obj.GetType())
                return false;

            Firm other = (Firm)obj;
            // Only the ID is compared. Two snapshots of firm 5 loaded at different times are equal
            // even if their names or addresses differ.
            if (FirmID != other.FirmID)
                return false;
            return true;
        }

        /// <summary>
        /// object.Equals returns true when both sides are null and false when only one is.
        /// Otherwise it calls the Equals override above, so == never throws on null.
        /// </summary>
        public static bool operator ==(Firm obj1, Firm obj2)
        {
            return object.Equals(obj1, obj2);
        }

        public static bool operator !=(Firm obj1, Firm obj2)
        {
            // Defined as the negation of == so the two operators cannot disagree.
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Hashes the same ID that Equals compares, so equal firms always share a hash code.
            return FirmID.GetHashCode();
        }

        /// <summary>Код фирмы</summary>
        public int FirmID
        {
            get { return firmID; }
        }

        /// <summary>Наименование фирмы</summary>
        public string FirmName
        {
            // Copied straight from the row without the null-to-empty conversion the other text
            // fields get.
            get { return firmName; }
        }

        /// <summary>Юридический адрес</summary>
        public string JuridicalAddress
        {
            get { return juridicalAddress; }
        }

        /// <summary>Префикс документов</summary>
        public string DocPrefix
        {
            get { return docPrefix; }
        }

        /// <summary>Номер свидетельства</summary>
        public string CertificateNum
        {
            get { return certificateNum; }
        }

        /// <summary>Почтовый адрес</summary>
        public string MailAddress
        {
            get { return mailAddress; }
        }

        /// <summary>Телефоны</summary>
        public string Phones
        {
            get { return phones; }
        }

        /// <summary>Регистрационный номер</summary>
        public string RegistryNum
        {
            get { return registryNum; }
        }

        /// <summary>Идентификационный номер налогоплательщика</summary>
        public string TaxIdentNum
        {
            get { return taxIdentNum; }
        }

        /// <summary>Код клуба лояльности фирмы или пустое значение</summary>
        public int? LoyaltyClub
        {
            // Null when the loyalty column was null in the loaded row.
            get { return loyaltyClubID; }
        }

        /// <summary>Признак удаления фирмы</summary>
        public bool IsDeleted
        {
            // Reflects the flag as loaded. Later changes in the database are not seen here.
            get { return delflag != 0; }
        }

        /// <summary>Фирма не удалена и существует</summary>
        public bool IsEntityAlive
        {
            // The local flag is tested first. A deleted snapshot returns false without a query,
            // and otherwise IsAlive asks the database now. A firm loaded with delflag 0 therefore
            // reports false once the alive query stops returning it.
            get { return !IsDeleted && IsAlive(FirmID, Session); }
        }

        /// <summary>Возвращает все простые непустые контрагентские области</summary>
        /// <returns>Массив всех простых непустых контрагентских областей.</returns>
        public SArea[] LoadAliveSArea()
        {
            // Instance counterpart of the static loaders: it uses this firm's ID and session, with
            // the same logging and rethrow pattern.
            try
            {
                CompanyDataSet.SAREADataTable table = new CompanyDataSet.SAREADataTable();
                SAreaGateway gateway = new SAreaGateway(Session.DataProvider);
                // The table is filled with the alive areas that the gateway finds for this firm
                // ID.
                gateway.LoadAliveSAreaByFirmID(FirmID, table);

                // Sized to the row count, so no matching areas gives an empty array.
                SArea[] retVal = new SArea[table.Rows.Count];
                for (int i = 0; i < retVal.Length; i++)
                {
                    // The rows are wrapped in table order, and each SArea shares this firm's
                    // session.
                    retVal[i] = new SArea(table.Rows[i] as CompanyDataSet.SAREARow, Session);
                }
                return retVal;
            }
            catch (NotFoundException exc)
            {
                Log.Write(exc, Log.MessageType.Warning,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_NotFound, Session.CurUser.UserID));
                throw;
            }
            catch (PermissionException exc)
            {
                Log.Write(exc, Log.MessageType.Warning,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_NotFound, Session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                Log.Write(e,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Firm_Load_Exception, Session.CurUser.UserID));
                throw;
            }
        }
    }
}
