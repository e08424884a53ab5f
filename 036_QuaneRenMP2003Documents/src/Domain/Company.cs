/*
 * Reads company records through CompanyGateway and wraps each row in an immutable Company object
 * tied to a session. Lookups work by ID, by name fragment, by registry number and by tax number.
 * The Alive variants run the gateway's active-only query and then also require the company's group
 * to pass CompanyGrp.IsAlive. Load and LoadAlive wrap Find and FindAlive and turn a null result
 * into NotFoundException. The related group and purchase price level are fetched lazily on first
 * read, and equality depends on CompanyID alone.
 */
using System;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Documents.Gateways;

namespace QuaneRen.MP2003.Documents.Domain
{
    /// <summary>
    ///  омпани¤
    /// </summary>
    public class Company : SessionContextObject
    {
        /// <summary>
        /// »дентификатор фирмы
        /// </summary>
        private int companyID;
        /// <summary>
        /// »дентификатор группы фирмы
        /// </summary>
        private int companyGrpID;
        /// <summary>
        /// ƒанные соответствующего объекта по идентификатору
        /// </summary>
        /// <param name="companyID">»дентификатор объекта</param>
        /// <param name="session">—ерверна¤ сесси¤</param>
        /// <returns>«апрашиваемый объект типа Company</returns>
        public static Company Load(int companyID, Session session)
        {
            // Find returns null when there is no row; that case is turned into NotFoundException,
            // which is caught by the first catch below, logged as a warning and rethrown.
            try
            {
                Company retObj = Find(companyID, session);
                if (retObj == null)
                {
                    throw new NotFoundException(String.Format(CultureStrings.CompanyNotFound, companyID));
                }
                return retObj;
            }
            catch (NotFoundException e)
            {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailed, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException e)
            {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailed, session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailedUnexpected, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// ƒанные соответствующего объекта по идентификатору
        /// </summary>
        /// <param name="companyID">»дентификатор объекта</param>
        /// <param name="session">—ерверна¤ сесси¤</param>
        /// <returns>«апрашиваемый объект типа Company</returns>
        public static Company LoadAlive(int companyID, Session session)
        {
            // Goes through FindAlive, so an inactive company, or an active company in an inactive
            // group, also ends in NotFoundException.
            try
            {
                Company retObj = FindAlive(companyID, session);
                if (retObj == null)
                {
                    throw new NotFoundException(String.Format(CultureStrings.CompanyNotFound, companyID));
                }
                return retObj;
            }
            catch (NotFoundException e)
            {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailed, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException e)
            {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailed, session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailedUnexpected, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// ƒанные соответствующего объекта по идентификатору
        /// </summary>
        /// <param name="companyID">»дентификатор объекта</param>
        /// <param name="session">—ерверна¤ сесси¤</param>
        /// <returns>«апрашиваемый объект типа Company либо ноль в случае отсутстви¤ объекта</returns>
        public static Company Find(int companyID, Session session)
        {
            try
            {
                // The null check runs inside the try, so an ArgumentNullException also passes
                // through the general catch before it propagates.
                if (session == null)
                {
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);
                }
                // A new gateway and an empty table are created on every call; nothing is cached
                // between lookups.
                CompanyGateway gateway = new CompanyGateway(session.DataProvider);
                CompanyDataSet.COMPANYDataTable retTable = new CompanyDataSet.COMPANYDataTable();
                gateway.LoadCompany(companyID, retTable);
                // No row means null. When there are several rows, only the first one is used.
                if (retTable.Rows.Count == 0)
                {
                    return null;
                }
                CompanyDataSet.COMPANYRow row = (CompanyDataSet.COMPANYRow)retTable.Rows[0];
                return new Company(row, session);
            }
            catch (PermissionException e)
            {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailed, session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailedUnexpected, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// ƒанные соответствующего объекта по идентификатору
        /// </summary>
        /// <param name="companyID">»дентификатор объекта</param>
        /// <param name="session">—ерверна¤ сесси¤</param>
        /// <returns>≈сли фирма и группа фирм активны, то «апрашиваемый объект типа Company либо ноль в случае отсутстви¤ объекта</returns>
        public static Company FindAlive(int companyID, Session session)
        {
            try
            {
                if (session == null)
                {
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);
                }
                CompanyGateway gateway = new CompanyGateway(session.DataProvider);
                CompanyDataSet.COMPANYDataTable retTable = new CompanyDataSet.COMPANYDataTable();
                // The active-only query covers the company itself; the group's state is checked
                // separately below.
                gateway.LoadAliveCompany(companyID, retTable);
                if (retTable.Rows.Count == 0)
                {
                    return null;
                }
                CompanyDataSet.COMPANYRow row = (CompanyDataSet.COMPANYRow)retTable.Rows[0];
                // An active company whose group is inactive is reported the same way as a missing
                // one, by returning null.
                if (!CompanyGrp.IsAlive(row.COMPANYGRPID, session))
                {
                    return null;
                }
                return new Company(row, session);
            }
            catch (PermissionException e)
            {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailed, session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailedUnexpected, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// ƒанные соответствующего объекта по идентификатору
        /// </summary>
        /// <param name="session">—ерверна¤ сесси¤</param>
        public static Company[] FindAliveBySubName(string companySubName, int topCount, Session session)
        {
            try
            {
                if (session == null)
                {
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);
                }
                CompanyGateway gateway = new CompanyGateway(session.DataProvider);
                CompanyDataSet.COMPANYDataTable retTable = new CompanyDataSet.COMPANYDataTable();
                // topCount limits what the gateway returns, before the group filter below is
                // applied.
                gateway.LoadAliveCompanyBySubName(companySubName, topCount, retTable);
                System.Collections.Generic.List<Company> companies = new System.Collections.Generic.List<Company>();
                foreach (CompanyDataSet.COMPANYRow row in retTable.Rows)
                {
                    // Rows are filtered after loading, so the result can be shorter than topCount:
                    // with topCount 10, if the gateway returns 10 rows and 3 belong to inactive
                    // groups, 7 companies come back.
                    if (CompanyGrp.IsAlive(row.COMPANYGRPID, session))
                    {
                        companies.Add(new Company(row, session));
                    }
                }
                // An array is always returned, empty when nothing matches, never null.
                return companies.ToArray();
            }
            catch (PermissionException e)
            {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailed, session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailedUnexpected, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// ƒанные соответствующего объекта по идентификатору
        /// </summary>
        /// <param name="session">—ерверна¤ сесси¤</param>
        /// <returns>ѕоиск фирмы по рег.номеру, возвращает ноль если фирма не найдена</returns>
        public static Company FindAliveByRegistryNum(string registryNum, Session session)
        {
            try
            {
                if (session == null)
                {
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);
                }
                CompanyGateway gateway = new CompanyGateway(session.DataProvider);
                CompanyDataSet.COMPANYDataTable retTable = new CompanyDataSet.COMPANYDataTable();
                gateway.LoadAliveCompanyByRegistryNum(registryNum, retTable);
                if (retTable.Rows.Count == 0)
                {
                    return null;
                }
                // A registry number shared by two active companies is an error rather than a
                // silent first match. This check comes before the group check, so a duplicate in
                // an inactive group still throws.
                if (retTable.Rows.Count > 1)
                {
                    throw new DocumentException(String.Format(CultureStrings.CompanyMultRegistryNum, registryNum));
                }
                CompanyDataSet.COMPANYRow row = (CompanyDataSet.COMPANYRow)retTable.Rows[0];
                if (!CompanyGrp.IsAlive(row.COMPANYGRPID, session))
                {
                    return null;
                }
                return new Company(row, session);
            }
            catch (PermissionException e)
            {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailed, session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailedUnexpected, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// ƒанные соответствующего объекта по идентификатору
        /// </summary>
        /// <param name="session">—ерверна¤ сесси¤</param>
        /// <returns>ѕоиск фирмы по »Ќ, возвращает ноль если фирма не найдена</returns>
        public static Company FindAliveByTaxIdentNum(string taxIdentNum, Session session)
        {
            try
            {
                if (session == null)
                {
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);
                }
                CompanyGateway gateway = new CompanyGateway(session.DataProvider);
                CompanyDataSet.COMPANYDataTable retTable = new CompanyDataSet.COMPANYDataTable();
                gateway.LoadAliveCompanyByTaxIdentNum(taxIdentNum, retTable);
                if (retTable.Rows.Count == 0)
                {
                    return null;
                }
                // Same rule as the registry-number search: more than one active match raises a
                // DocumentException naming the tax number.
                if (retTable.Rows.Count > 1)
                {
                    throw new DocumentException(String.Format(CultureStrings.CompanyMultTaxIdentNum, taxIdentNum));
                }
                CompanyDataSet.COMPANYRow row = (CompanyDataSet.COMPANYRow)retTable.Rows[0];
                if (!CompanyGrp.IsAlive(row.COMPANYGRPID, session))
                {
                    return null;
                }
                return new Company(row, session);
            }
            catch (PermissionException e)
            {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailed, session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailedUnexpected, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// ‘ункци¤ проверки активности
        /// </summary>
        /// <param name="companyID">»дентификатор фирмы</param>
        /// <param name="session">—ерверна¤ сесси¤</param>
        public static bool IsAlive(int companyID, Session session)
        {
            // Uses the same query and group check as FindAlive but returns a bool, so no Company
            // object is built.
            try
            {
                if (session == null)
                {
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);
                }
                CompanyGateway gateway = new CompanyGateway(session.DataProvider);
                CompanyDataSet.COMPANYDataTable retTable = new CompanyDataSet.COMPANYDataTable();
                gateway.LoadAliveCompany(companyID, retTable);
                if (retTable.Rows.Count == 0)
                {
                    return false;
                }
                CompanyDataSet.COMPANYRow row = (CompanyDataSet.COMPANYRow)retTable.Rows[0];
                if (!CompanyGrp.IsAlive(row.COMPANYGRPID, session))
                {
                    return false;
                }
                return true;
            }
            catch (PermissionException e)
            {
                Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailed, session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailedUnexpected, session.CurUser.UserID));
                throw;
            }
        }


        /// <summary>
        /// Runtime types must match exactly, so a subclass instance never equals a Company with the
        /// same ID; after that only CompanyID is compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (this.GetType() != obj.GetType())
                return false;
            Company castedCompany = (Company)obj;
            if (this.CompanyID != castedCompany.CompanyID)
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            // Hashes the same single field that Equals compares, so equal companies always share a
            // hash code.
            return this.CompanyID.GetHashCode();
        }

        public static bool operator ==(Company obj1, Company obj2)
        {
            // The two-argument static object.Equals returns true when both are null and false when
            // only one is null; otherwise it calls the overridden Equals above.
            return Equals(obj1, obj2);
        }

        public static bool operator !=(Company obj1, Company obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Takes a snapshot of the row; later changes to the database are not reflected in this
        /// object.
        /// </summary>
        internal Company(CompanyDataSet.COMPANYRow row, Session session)
            : base(session)
        {
            companyID = row.COMPANYID;
            companyGrpID = row.COMPANYGRPID;
            // When the column is null, purchPrcLevelID stays null and PurchPrcLevel returns null
            // without querying.
            if (!row.IsPURCHPRCLEVELIDNull())
            {
                purchPrcLevelID = row.PURCHPRCLEVELID;
            }
            // Only the full name is trimmed; the nullable text columns below are taken as stored,
            // with null mapped to an empty string.
            companyName = row.COMPANYNAME.Trim();
            companySName = (row.IsCOMPANYSNAMENull()) ? "" : row.COMPANYSNAME;
            certificateNum = (row.IsCERTIFICATENUMNull()) ? "" : row.CERTIFICATENUM;
            mailAddress = (row.IsMAILADDRNull()) ? "" : row.MAILADDR;
            juridicalAddress = (row.IsJURIDICALADDRNull()) ? "" : row.JURIDICALADDR;
            phones = (row.IsPHONESNull()) ? "" : row.PHONES;
            registryNum = (row.IsREGISTRYNUMNull()) ? "" : row.REGISTRYNUM;
            taxIdentNum = (row.IsTAXIDENTNUMNull()) ? "" : row.TAXIDENTNUM;
            // Any positive value counts as a VAT payer: 1 gives true, while 0 or a negative value
            // gives false.
            payVAT = (row.PAYVAT > 0);
            // The raw flag is stored; IsDeleted treats any nonzero value as deleted.
            delflag = row.DELFLAG;
        }

        /// <summary>
        /// »дентификатор фирмы
        /// </summary>
        public int CompanyID
        {
            get { return companyID; }
        }

        private CompanyGrp companyGrp;

        /// <summary>
        /// ћетод получени¤ группы фирмы
        /// </summary>
        public CompanyGrp CompanyGrp
        {
            get
            {
                // Loaded on the first read with CompanyGrp.Load and cached in the field for later
                // reads.
                if (companyGrp == null)
                {
                    companyGrp = CompanyGrp.Load(this.companyGrpID, Session);
                }
                return companyGrp;
            }
        }

        /// <summary>
        /// разовый уровень цен особых закупок
        /// </summary>
        private PrcLevel purchPrcLevel;
        /// <summary>
        /// ƒоменный объект, представл¤ющий информацию о разовом уровне цен особых закупок.
        /// </summary>
        public PrcLevel PurchPrcLevel
        {
            get
            {
                // FindAlive may return null for an inactive level; a null result is not cached, so
                // the lookup runs again on the next read.
                if (purchPrcLevel == null && purchPrcLevelID.HasValue)
                {
                    purchPrcLevel = PrcLevel.FindAlive(purchPrcLevelID.Value, Session);
                }
                return purchPrcLevel;
            }
        }
        /// <summary>
        /// »дентификатор разового уровня цен особых закупок по умолчанию
        /// </summary>
        private Nullable<int> purchPrcLevelID = null;

        /// <summary>
        /// »мя фирмы
        /// </summary>
        private string companyName;
        /// <summary>
        /// »мя фирмы
        /// </summary>
        public string CompanyName
        {
            get { return companyName; }
        }

        /// <summary>
        /// Ѕукво-цифрова¤ аббревиатура
        /// </summary>
        private string companySName;
        /// <summary>
        /// Ѕукво-цифрова¤ аббревиатура
        /// </summary>
        public string CompanySName
        {
            get { return companySName; }
        }

        /// <summary>
        /// Ќаименование фирмы
        /// </summary>
        public string CompanyAnyName
        {
            get
            {
                // Because the name is trimmed in the constructor, a name of only spaces counts as
                // empty and the short name is returned instead.
                if (CompanyName.Length == 0)
                    return CompanySName;
                return CompanyName;
            }
        }

        /// <summary>
        /// —видетельство о регистрации
        /// </summary>
        private string certificateNum;
        /// <summary>
        /// —видетельство о регистрации
        /// </summary>
        public string CertificateNum
        {
            get { return certificateNum; }
        }

        /// <summary>
        /// ѕочтовый адрес
        /// </summary>
        private string mailAddress;
        /// <summary>
        /// ѕочтовый адрес
        /// </summary>
        public string MailAddress
        {
            get { return mailAddress; }
        }

        /// <summary>
        /// ёридический адрес
        /// </summary>
        private string juridicalAddress;
        /// <summary>
        /// ёридический адрес
        /// </summary>
        public string JuridicalAddress
        {
            get { return juridicalAddress; }
        }

        /// <summary>
        /// “елефоны фирмы
        /// </summary>
        private string phones;
        /// <summary>
        /// “елефоны фирмы
        /// </summary>
        public string Phones
        {
            get { return phones; }
        }

        /// <summary>
        /// —видетельство о регистрации
        /// </summary>
        private string registryNum;
        /// <summary>
        /// —видетельство о регистрации
        /// </summary>
        public string RegistryNum
        {
            get { return registryNum; }
        }

        /// <summary>
        /// »НЌ
        /// </summary>
        private string taxIdentNum;
        /// <summary>
        /// »НЌ
        /// </summary>
        public string TaxIdentNum
        {
            get { return taxIdentNum; }
        }

        /// <summary>
        /// «нак/плательщик ЌƒS
        /// </summary>
        private bool payVAT;
        /// <summary>
        /// «нак/плательщик ЌƒS
        /// </summary>
        public bool PayVAT
        {
            get { return payVAT; }
        }

        /// <summary>
        /// ”даление
        /// </summary>
        private int delflag;
        
        /// <summary>
        /// ”даление
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return delflag != 0;
            }
        }

        /// <summary>
        /// ”даление
        /// </summary>
        public bool IsEntityAlive
        {
            get
            {
                // The local flag is tested first, so a deleted company returns false without a
                // database query; otherwise IsAlive also checks the company's group.
                return !IsDeleted && IsAlive(this.CompanyID, this.Session);
            }
        }
    }
}
