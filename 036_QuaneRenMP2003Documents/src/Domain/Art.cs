using System;
using System.Collections.Generic;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Documents.Services;

namespace QuaneRen.MP2003.Documents.Domain
{
    /// <summary>
    /// Equality and hashing use only ArtID, so two instances loaded separately for the same article
    /// compare equal.
    /// </summary>
    public class Art : SessionContextObject
    {
        /// <summary>
        /// Lock object that makes CreateUnknownArt build the shared unknown article at most once
        /// when callers race.
        /// </summary>
        private static object guard = new object();
        /// <summary>
        /// Static, so one instance serves the whole process; it keeps the session of whichever
        /// caller first triggered its creation.
        /// </summary>
        private static Art unknownArt = null;

        private int artID;
        private int grpID;
        private int taxGrpID;
        private int artCode;
        private string artName;
        private string artSName;
        /// <summary>
        /// Stays null when the row's COMPOSCARDID column is null; otherwise it holds that column's
        /// value.
        /// </summary>
        private int? composCardID = null;

        /// <summary>
        /// Lazy caches filled by the Grp and TaxGrp properties on first access; they stay null for
        /// the unknown article, whose properties never read them.
        /// </summary>
        private Grp grp;
        private TaxGrp taxGrp;
        /// <summary>
        /// Created on demand by the private ArticleGateway property and used by LoadPacks.
        /// </summary>
        private ArticleGateway gateway;

        /// <summary>
        /// Copies the row's values into fields, so later edits to the row do not affect the object.
        /// ARTNAME is trimmed, and a null ARTSNAME becomes "", so ArtShortName is never null.
        /// </summary>
        internal Art(ArticleDataSet.ARTRow row, Session session) : base(session)
        {
            this.artID = row.ARTID;
            this.grpID = row.GRPID;
            this.taxGrpID = row.TAXGRPID;
            this.artCode = row.ARTCODE;
            this.artName = row.ARTNAME.Trim();
            this.artSName = (row.IsARTSNAMENull() ? "" : row.ARTSNAME.Trim());
            if (!row.IsCOMPOSCARDIDNull())
            {
                this.composCardID = row.COMPOSCARDID;
            }
        }

        /// <exception cref="NotFoundException"></exception>
        /// <exception cref="PermissionException"></exception>
        /// <exception cref="Exception"></exception>
        public static Art LoadByID(int artID, Session session)
        {
            try
            {
                if (session == null) { throw new ArgumentNullException(CultureStrings.SessionIsNull); }

                // A null here covers both "no such row" and "row whose group is not alive"; both
                // are reported to the caller as NotFoundException.
                Art art = FindByID(artID, session);
                if (art == null)
                {
                    throw new NotFoundException(string.Format(CultureStrings.ArtNotFound, artID));
                }
                return art;
            }
            catch (NotFoundException ex)
            {
                // Not-found and permission failures are logged with NotifyAdministrator under the
                // ART event code. The bare throw rethrows the original exception with its stack
                // trace intact.
                Log.Write(ex
                    , Log.MessageType.NotifyAdministrator
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ART, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                Log.Write(ex
                    , Log.MessageType.NotifyAdministrator
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ART, session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure is logged under the ARTManager event code with the default
                // message type and rethrown unchanged.
                Log.Write(ex
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ARTManager, session.CurUser.UserID));
                throw;
            }
        }

        /// <exception cref="NotFoundException"></exception>
        /// <exception cref="PermissionException"></exception>
        /// <exception cref="Exception"></exception>
        public static Art LoadByCode(int artCode, Session session)
        {
            try
            {
                if (session == null) { throw new ArgumentNullException(CultureStrings.SessionIsNull); }

                // Same contract as LoadByID, but the lookup uses the article code and the message
                // reports that code.
                Art art = FindByCode(artCode, session);
                if (art == null)
                {
                    throw new NotFoundException(string.Format(CultureStrings.ArtCodeNotFound, artCode));
                }
                return art;
            }
            catch (NotFoundException ex)
            {
                Log.Write(ex
                    , Log.MessageType.NotifyAdministrator
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ART, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                Log.Write(ex
                    , Log.MessageType.NotifyAdministrator
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ART, session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ARTManager, session.CurUser.UserID));
                throw;
            }
        }


        /// <exception cref="PermissionException"></exception>
        /// <exception cref="Exception"></exception>
        public static Art FindByID(int artID, Session session)
        {
            try
            {
                if (session == null) { throw new ArgumentNullException(CultureStrings.SessionIsNull); }

                // A static method has no instance gateway to reuse, so each call builds a gateway
                // and table of its own.
                ArticleGateway gtw = new ArticleGateway(session.DataProvider);
                ArticleDataSet.ARTDataTable table = new ArticleDataSet.ARTDataTable();
                gtw.LoadArtByID(artID, table);

                // No matching row gives null rather than an exception; callers who need an
                // exception use LoadByID.
                if (table.Rows.Count == 0)
                {
                    return null;
                }

                //if group isn't alive then return null
                ArticleDataSet.ARTRow row = (ArticleDataSet.ARTRow)table.Rows[0];
                // An article in a group that is not alive is treated as absent, so IsAlive and
                // LoadByID also report it as missing.
                if (!Grp.IsAlive(row.GRPID, session))
                {
                    return null;
                }

                // Only the first returned row is used; any further rows are ignored.
                return new Art((ArticleDataSet.ARTRow)table.Rows[0], session);
            }
            catch (NotFoundException ex)
            {
                Log.Write(ex
                    , Log.MessageType.NotifyAdministrator
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ART, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                Log.Write(ex
                    , Log.MessageType.NotifyAdministrator
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ART, session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ARTManager, session.CurUser.UserID));
                throw;
            }
        }

        /// <exception cref="PermissionException"></exception>
        /// <exception cref="Exception"></exception>
        public static Art FindByCode(int artCode, Session session)
        {
            try
            {
                if (session == null) { throw new ArgumentNullException(CultureStrings.SessionIsNull); }

                ArticleGateway gtw = new ArticleGateway(session.DataProvider);
                ArticleDataSet.ARTDataTable table = new ArticleDataSet.ARTDataTable();
                // If several rows share the code, the first row returned decides the result, and
                // only its group is checked.
                gtw.LoadArtByCode(artCode, table);

                if (table.Rows.Count == 0)
                {
                    return null;
                }

                //if group isn't alive then return null
                ArticleDataSet.ARTRow row = (ArticleDataSet.ARTRow)table.Rows[0];
                if (!Grp.IsAlive(row.GRPID, session))
                {
                    return null;
                }

                return new Art((ArticleDataSet.ARTRow)table.Rows[0], session);
            }
            catch (PermissionException ex)
            {
                Log.Write(ex
                    , Log.MessageType.NotifyAdministrator
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ART, session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ARTManager, session.CurUser.UserID));
                throw;
            }
        }

        /// <exception cref="PermissionException"></exception>
        /// <exception cref="Exception"></exception>
        public static Art[] FindByName(string artName, Session session)
        {
            try
            {
                if (session == null) { throw new ArgumentNullException(CultureStrings.SessionIsNull); }

                ArticleGateway gtw = new ArticleGateway(session.DataProvider);
                ArticleDataSet.ARTDataTable table = new ArticleDataSet.ARTDataTable();
                // The result comes from ConvertToArtWithGrpCheck, so it is an empty array, not
                // null, when nothing matches or every match has a group that is not alive.
                gtw.LoadArtByName(artName, table);

                return ConvertToArtWithGrpCheck(table, session);
            }
            catch (PermissionException ex)
            {
                Log.Write(ex
                    , Log.MessageType.NotifyAdministrator
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ART, session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ARTManager, session.CurUser.UserID));
                throw;
            }
        }

        /// <exception cref="PermissionException"></exception>
        /// <exception cref="Exception"></exception>
        public static Art[] FindByNameStart(string artSubName, Session session)
        {
            try
            {
                if (session == null) { throw new ArgumentNullException(CultureStrings.SessionIsNull); }

                ArticleGateway gtw = new ArticleGateway(session.DataProvider);
                ArticleDataSet.ARTDataTable table = new ArticleDataSet.ARTDataTable();
                // How the start of a name is matched is up to the gateway; this method only
                // filters the rows it returns by group.
                gtw.LoadArtByNameStart(artSubName, table);

                return ConvertToArtWithGrpCheck(table, session);
            }
            catch (PermissionException ex)
            {
                Log.Write(ex
                    , Log.MessageType.NotifyAdministrator
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ART, session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ARTManager, session.CurUser.UserID));
                throw;
            }
        }

        /// <exception cref="PermissionException"></exception>
        /// <exception cref="Exception"></exception>
        public static Art[] FindByNameStart(string artSubName, int topCount, Session session)
        {
            try
            {
                if (session == null) { throw new ArgumentNullException(CultureStrings.SessionIsNull); }

                ArticleGateway gtw = new ArticleGateway(session.DataProvider);
                ArticleDataSet.ARTDataTable table = new ArticleDataSet.ARTDataTable();
                // topCount goes to the gateway, and the group filter then runs on the rows the
                // gateway returns. Because the filter only drops rows, the result can hold fewer
                // than topCount articles; for example, 10 rows with 3 in dead groups yield 7.
                gtw.LoadArtByNameStart(artSubName, table, topCount);

                return ConvertToArtWithGrpCheck(table, session);
            }
            catch (PermissionException ex)
            {
                Log.Write(ex
                    , Log.MessageType.NotifyAdministrator
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ART, session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ARTManager, session.CurUser.UserID));
                throw;
            }
        }


        /// <exception cref="PermissionException"></exception>
        /// <exception cref="Exception"></exception>
        public static Art[] FindBySubName(string artSubName, Session session)
        {
            try
            {
                if (session == null) { throw new ArgumentNullException(CultureStrings.SessionIsNull); }

                ArticleGateway gtw = new ArticleGateway(session.DataProvider);
                ArticleDataSet.ARTDataTable table = new ArticleDataSet.ARTDataTable();
                // Sub-name matching is done by the gateway; the rows it returns are filtered by
                // group like the other list finders.
                gtw.LoadArtBySubName(artSubName, table);

                return ConvertToArtWithGrpCheck(table, session);
            }
            catch (PermissionException ex)
            {
                Log.Write(ex
                    , Log.MessageType.NotifyAdministrator
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ART, session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ARTManager, session.CurUser.UserID));
                throw;
            }
        }

        /// <exception cref="PermissionException"></exception>
        /// <exception cref="Exception"></exception>
        public static Art[] FindBySubName(string artSubName, int topCount, Session session)
        {
            try
            {
                if (session == null) { throw new ArgumentNullException(CultureStrings.SessionIsNull); }

                ArticleGateway gtw = new ArticleGateway(session.DataProvider);
                ArticleDataSet.ARTDataTable table = new ArticleDataSet.ARTDataTable();
                // As with the limited FindByNameStart, topCount is applied before the group
                // filter, so fewer than topCount articles may come back.
                gtw.LoadArtBySubName(artSubName, table, topCount);

                return ConvertToArtWithGrpCheck(table, session);
            }
            catch (PermissionException ex)
            {
                Log.Write(ex
                    , Log.MessageType.NotifyAdministrator
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ART, session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex
                    , MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ARTManager, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Returns the shared placeholder article whose ID, group, tax group and code all equal
        /// DocumentHelper.UnknownID.
        /// </summary>
        public static Art CreateUnknownArt(Session session)
        {
            lock (guard)
            {
                if (unknownArt == null)
                {
                    // The row comes from a new dataset's ART table but is never added to it; it
                    // only feeds the constructor. The constructor reads the ID, group, tax group,
                    // code and name columns from it.
                    ArticleDataSet.ARTRow row = new ArticleDataSet().ART.NewARTRow();
                    row.ARTID      = DocumentHelper.UnknownID;
                    row.GRPID      = DocumentHelper.UnknownID;
                    row.SetOFFERIDNull();
                    row.TAXGRPID   = DocumentHelper.UnknownID;
                    row.ARTCODE    = DocumentHelper.UnknownID;
                    row.ARTNAME    = CultureStrings.UnknownArtName;
                    row.ARTSNAME   = CultureStrings.UnknownArtName;
                    row.DELFLAG    = 0;
                    row.UPDATENUM  = 0;
                    unknownArt = new Art(row, session);
                }
                return unknownArt;
            }
        }

        /// <summary>
        /// The unknown ID counts as alive without a query. Any other ID needs a full FindByID, so a
        /// row whose group is not alive gives false, and lookup errors propagate after being
        /// logged.
        /// </summary>
        public static bool IsAlive(int artID, Session session)
        {
            if (artID == DocumentHelper.UnknownID)
            {
                return true;
            }

            return FindByID(artID, session) != null;
        }


        /// <summary>
        /// Compares the exact runtime type and ArtID only; code, names and group are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) { return false ; }
            if (this.GetType() != obj.GetType()) { return false; }
            Art other = (Art)obj;

            if (this.ArtID != other.ArtID) { return false; }

            return true;
        }

        public static bool operator ==(Art obj1, Art obj2)
        {
            // object.Equals deals with nulls first: two nulls are equal, exactly one null is
            // unequal, and otherwise the call reaches the Equals override above.
            return object.Equals(obj1, obj2);
        }

        public static bool operator !=(Art obj1, Art obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Hashes the same field Equals compares, so equal articles land in the same bucket when
        /// Art is used as a dictionary key.
        /// </summary>
        public override int GetHashCode() { return this.ArtID.GetHashCode(); }

        /// <summary>
        /// True for the shared unknown article and for any loaded row whose ARTID equals
        /// DocumentHelper.UnknownID.
        /// </summary>
        public bool IsUnknown
        {
            get
            { return ArtID == DocumentHelper.UnknownID; }
        }


        public int ArtID
        {
            get { return artID; }
        }


        public TaxGrp TaxGrp
        {
            get
            {
                // The unknown article gets the unknown tax group on every access, and the result
                // is not stored in the cache.
                if (IsUnknown)
                {
                    return TaxGrp.CreateUnknownTaxGrp(this.Session);
                }
                // The first access queries the tax group and later accesses reuse it. If Load
                // throws, the field stays null and the next access tries again.
                if (taxGrp == null)
                {
                    taxGrp = TaxGrp.Load(this.taxGrpID, this.Session);
                }
                return taxGrp;
            }
        }

        public Grp Grp
        {
            get
            {
                if (IsUnknown)
                {
                    return Grp.CreateUnknownGrp(this.Session);
                }
                // The group is cached on first access in the same way; a failed load leaves the
                // cache empty.
                if (grp == null)
                {
                    grp = Grp.Load(grpID, this.Session);
                }
                return grp;
            }
        }

        public int ArtCode
        {
            get { return artCode; }
        }

        public string ArtName
        {
            get { return artName; }
        }

        public string ArtShortName
        {
            get { return artSName; }
        }

        public string ArtAnyName
        {
            // Falls back to the short name when the trimmed full name is empty; for example, a
            // name of "  " trims to "" and yields the short name. The result is "" only when both
            // names are empty.
            get { return artName.Length > 0 ? artName : this.ArtShortName; }
        }

        /// <exception cref="NotFoundException"></exception>
        /// <exception cref="PermissionException"></exception>
        /// <exception cref="Exception"></exception>
        public Pack[] LoadPacks()
        {
            try
            {
                // The unknown article returns exactly one unknown pack without touching the
                // database.
                if (this.IsUnknown)
                {
                    return new Pack[] { Pack.CreateUnknownPack(this.Session) };
                }

                ArticleDataSet.PACKDataTable table = new ArticleDataSet.PACKDataTable();
                // Uses the instance's cached gateway. The packs keep the gateway's row order, and
                // no rows gives an empty array.
                this.ArticleGateway.LoadPackByArtID(this.ArtID, table);
                Pack[] packs = new Pack[table.Rows.Count];
                for (int i = 0; i < packs.Length; i++)
                {
                    packs[i] = new Pack((ArticleDataSet.PACKRow)table.Rows[i], this.Session);
                }
                return packs;
            }
            catch (NotFoundException ex)
            {
                QuaneRen.Globals.Log.Write(ex
                    , QuaneRen.Globals.Log.MessageType.NotifyAdministrator
                    , QuaneRen.MP2003.Globals.MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ART, Session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                QuaneRen.Globals.Log.Write(ex
                    , QuaneRen.Globals.Log.MessageType.NotifyAdministrator
                    , QuaneRen.MP2003.Globals.MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ART, Session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                QuaneRen.Globals.Log.Write(ex
                    , QuaneRen.MP2003.Globals.MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ARTManager, Session.CurUser.UserID));
                throw;
            }
        }



        /// <summary>
        /// Calls Grp.IsAlive once for each row, keeps the rows that pass in their original order,
        /// and returns an empty array for an empty table.
        /// </summary>
        private static Art[] ConvertToArtWithGrpCheck(ArticleDataSet.ARTDataTable table, Session session)
        {
            List<Art> result = new List<Art>();
            foreach (ArticleDataSet.ARTRow row in table.Rows)
            {
                if (Grp.IsAlive(row.GRPID, session))
                {
                    result.Add(new Art(row, session));
                }
            }
            return result.ToArray();
        }

        #region properties

        /// <summary>
        /// Built on first use from this instance's session data provider, then reused by later pack
        /// loads on the same article.
        /// </summary>
        private ArticleGateway ArticleGateway
        {
            get
            {
                if (gateway == null)
                {
                    gateway = new ArticleGateway(this.Session.DataProvider);
                }
                return gateway;
            }
        }
        #endregion

    }
}
