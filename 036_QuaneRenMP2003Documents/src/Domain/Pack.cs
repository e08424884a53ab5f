/*
 * Builds article packs from PACK rows that an ArticleGateway loads into typed tables, and skips
 * any row whose article is not alive. A barcode lookup first looks for packs that carry the exact
 * barcode. If there are none, it lets each Barc try to parse the barcode into an article code and
 * a quantity. The Unit is loaded in the constructor, while Art and Barc are loaded on first access
 * and cached on the instance. A single static placeholder pack stands in for the unknown ID.
 * Prices are queried from the gateway on every call, per price level.
 */
using System;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Domain {
    public class Pack: SessionContextObject {

        /// <summary>
        /// Lock object for building unknownPack, so two threads cannot each create a placeholder.
        /// </summary>
        private static object guard = new object();
        /// <summary>
        /// Created once and then reused for every session; it keeps the session of the first
        /// caller.
        /// </summary>
        private static Pack unknownPack = null;

        private int packID;
        private int artID;
        /// <summary>
        /// Null when the BARCID column is null; the Barc property then returns null.
        /// </summary>
        private int? barcID;
        private string packName = "";
        private Quantity.PartialTypes quantMask;
        private Quantity.QuantityTypes packDType;
        private bool isDefault;

        private Unit unit;
        private Art art;
        private Barc barc;

        private ArticleGateway gateway;

        /// <summary>
        /// Nullable columns are read only after their IsXNull check, because typed DataSet
        /// accessors throw on DBNull; packName and barcID then keep their defaults.
        /// </summary>
        internal Pack( ArticleDataSet.PACKRow row, Session session )
            : base( session ) {

            this.packID = row.PACKID;
            this.artID = row.ARTID;
            if( !row.IsBARCIDNull() )
                this.barcID = row.BARCID;
            if( !row.IsPACKNAMENull() )
                this.packName = row.PACKNAME;

            this.quantMask = TypeConverter.ToPartialTypes( row.QUANTMASK );
            this.packDType = TypeConverter.ToQuantityTypes( row.PACKDTYPE );
            // Stored as an integer, and only 1 counts as true: 0 or 2 both give false.
            this.isDefault = ( row.ISDEFAULT == 1 );

            this.gateway = new ArticleGateway( session.DataProvider );
            // The placeholder pack has no real unit row, so a placeholder unit is built instead of
            // loading UNITID.
            if( row.PACKID == DocumentHelper.UnknownID ) {
                this.unit = Unit.CreateUnknownUnit( session );
            }
            else {
                this.unit = Unit.Load( row.UNITID, session );
            }
        }

        /// <summary>
        /// Unlike FindByID, which returns null, this turns an absent or dead pack into a
        /// NotFoundException. The inner catch logs that exception and rethrows it. The specific
        /// catches must stay ahead of the general one, or these errors would be logged as database
        /// errors.
        /// </summary>
        public static Pack Load( int packID, Session session ) {
            try {
                Pack pack = Pack.FindByID( packID, session );
                if( pack == null ) {
                    throw new NotFoundException(
                        string.Format( CultureStrings.PackNotFound, packID )
                    );
                }
                return pack;
            }
            catch( NotFoundException ex ) {
                QuaneRen.Globals.Log.Write( ex, Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        LogEventCodes.DocManager.UnexpectedDocumentProcessingError, session.CurUser.UserID ) );
                throw;
            }
            catch( PermissionException ex ) {
                QuaneRen.Globals.Log.Write( ex, Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        LogEventCodes.DocManager.UnexpectedDocumentProcessingError, session.CurUser.UserID ) );
                throw;
            }
            catch( Exception ex ) {
                QuaneRen.Globals.Log.Write( ex,
                    MPLogInfoHolder.GetLogInfo(
                        LogEventCodes.DocManager.DataBaseError, session.CurUser.UserID ) );
                throw;
            }
        }

        /// <summary>
        /// Returns null in two cases: no row exists, or the row's article is not alive. Errors are
        /// logged and rethrown, not swallowed.
        /// </summary>
        public static Pack FindByID( int packID, Session session ) {
            try {
                if( session == null )
                    throw new ArgumentNullException( CultureStrings.SessionIsNull );

                ArticleGateway gateway = new ArticleGateway( session.DataProvider );
                ArticleDataSet.PACKDataTable table = new ArticleDataSet.PACKDataTable();

                gateway.LoadPackByID( packID, table );
                if( table.Rows.Count == 0 )
                    return null;

                // Only the first row is used.
                ArticleDataSet.PACKRow row = (ArticleDataSet.PACKRow)table.Rows[0];

                //check article
                if( !Art.IsAlive( row.ARTID, session ) )
                    return null;

                return new Pack( row, session );
            }
            catch( PermissionException ex ) {
                QuaneRen.Globals.Log.Write( ex, Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        LogEventCodes.DocManager.UnexpectedDocumentProcessingError, session.CurUser.UserID ) );
                throw;
            }
            catch( Exception ex ) {
                QuaneRen.Globals.Log.Write( ex,
                    MPLogInfoHolder.GetLogInfo(
                        LogEventCodes.DocManager.DataBaseError, session.CurUser.UserID ) );
                throw;
            }
        }

        /// <summary>
        /// Uses the same two-stage lookup as FindQuantityByBarcode but drops the quantities. That
        /// method also calls back here for EAN13B codes.
        /// </summary>
        public static Pack[] FindByBarcode( string barcode, Session session ) {
            try {
                List<Pack> packs = new List<Pack>();
                //find by barcode
                var param = Pack.FindQuantityByBarcode( barcode, session );
                foreach( var par in param )
                    packs.Add( par.Key );
                return packs.ToArray();
            }
            catch( PermissionException ex ) {
                QuaneRen.Globals.Log.Write( ex, Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        LogEventCodes.DocManager.UnexpectedDocumentProcessingError, session.CurUser.UserID ) );
                throw;
            }
            catch( Exception ex ) {
                QuaneRen.Globals.Log.Write( ex,
                    MPLogInfoHolder.GetLogInfo(
                        LogEventCodes.DocManager.DataBaseError, session.CurUser.UserID ) );
                throw;
            }
        }

        /// <summary>
        /// Stage one matches the barcode directly and gives each live pack a quantity of 1. Stage
        /// two runs only when stage one finds nothing: each Barc tries to parse the code into an
        /// article code and a quantity.
        /// </summary>
        public static KeyValuePair<Pack, Quantity>[] FindQuantityByBarcode( string barcode, Session session ) {
            try {
                List<KeyValuePair<Pack, Quantity>> privateResult = new List<KeyValuePair<Pack, Quantity>>();

                ArticleGateway articleGtw = new ArticleGateway( session.DataProvider );
                ArticleDataSet.PACKDataTable table = new ArticleDataSet.PACKDataTable();
                // Trimmed once, so both the direct match and the Barc parsing see the same value
                // without surrounding whitespace.
                barcode = barcode.Trim();
                articleGtw.LoadPackByBarcode( barcode, table );

                foreach( ArticleDataSet.PACKRow row in table.Rows ) {
                    //check article
                    if( !Art.IsAlive( row.ARTID, session ) )
                        continue;
                    Pack newPack = new Pack( row, session );
                    Quantity newQuant = new Quantity(
                        1,
                        newPack.PackDType,
                        newPack.QuantMask );
                    KeyValuePair<Pack, Quantity> pair = new KeyValuePair<Pack, Quantity>( newPack, newQuant );
                    privateResult.Add( pair );
                }
                // A direct match wins, so encoded parsing is never tried for a barcode that is
                // stored on a live pack.
                if( privateResult.Count > 0 ) {
                    return privateResult.ToArray();
                }

                Barc[] barcs = Barc.LoadAll( session );

                //parse barc
                foreach( Barc barc in barcs ) {
                    // Barcs are tried in the order LoadAll returns them, and the first one that
                    // parses decides the result.
                    if( barc.ParseBarcode( barcode, out int artCode, out int quant ) ) {
                        Pack[] packs = new Pack[0];
                        // For EAN13B the extracted code is looked up as a barcode again, which
                        // re-enters this method. For the other types it is treated as an article
                        // code, and all packs of that article are candidates.
                        if( barc.BarcType == Barc.BarcodeType.EAN13B ) {
                            packs = Pack.FindByBarcode( artCode.ToString(), session );
                        }
                        else {
                            Art art = Art.FindByCode( artCode, session );
                            if( art != null )
                                packs = art.LoadPacks();
                        }
                        foreach( Pack pack in packs )
                            if( barc == pack.Barc ) {
                                Quantity quant1;
                                // Partial quantities arrive in thousandths, so a parsed 1250
                                // becomes 1.25. The other types keep the integer, so 1250 stays
                                // 1250.
                                if( pack.PackDType == Quantity.QuantityTypes.Partial )
                                    quant1 = new Quantity( (decimal)quant / 1000, pack.PackDType, pack.QuantMask );
                                else
                                    quant1 = new Quantity( (decimal)quant, pack.PackDType, pack.QuantMask );
                                var pair = new KeyValuePair<Pack, Quantity>( pack, quant1 );
                                privateResult.Add( pair );
                            }
                        // Returns as soon as one Barc parses, even when no pack matched; later
                        // Barcs are not tried and the result can be empty.
                        return privateResult.ToArray();
                    }
                }

                return privateResult.ToArray();
            }
            catch( PermissionException ex ) {
                QuaneRen.Globals.Log.Write( ex, Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        LogEventCodes.DocManager.UnexpectedDocumentProcessingError, session.CurUser.UserID ) );
                throw;
            }
            catch( Exception ex ) {
                QuaneRen.Globals.Log.Write( ex,
                    MPLogInfoHolder.GetLogInfo(
                        LogEventCodes.DocManager.DataBaseError, session.CurUser.UserID ) );
                throw;
            }
        }

        /// <summary>
        /// Runs the same existence and article checks as FindByID but builds no Pack. The unknown
        /// ID counts as alive without touching the session or the database.
        /// </summary>
        public static bool IsAlive( int packID, Session session ) {
            try {
                if( packID == DocumentHelper.UnknownID )
                    return true;

                if( session == null )
                    throw new ArgumentNullException( CultureStrings.SessionIsNull );

                ArticleGateway gateway = new ArticleGateway( session.DataProvider );
                ArticleDataSet.PACKDataTable table = new ArticleDataSet.PACKDataTable();

                gateway.LoadPackByID( packID, table );
                if( table.Rows.Count == 0 )
                    return false;

                ArticleDataSet.PACKRow row = (ArticleDataSet.PACKRow)table.Rows[0];

                //check article
                if( !Art.IsAlive( row.ARTID, session ) )
                    return false;

                return true;
            }
            catch( NotFoundException ex ) {
                QuaneRen.Globals.Log.Write( ex, Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        LogEventCodes.DocManager.UnexpectedDocumentProcessingError, session.CurUser.UserID ) );
                throw;
            }
            catch( PermissionException ex ) {
                QuaneRen.Globals.Log.Write( ex, Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        LogEventCodes.DocManager.UnexpectedDocumentProcessingError, session.CurUser.UserID ) );
                throw;
            }
            catch( Exception ex ) {
                QuaneRen.Globals.Log.Write( ex,
                    MPLogInfoHolder.GetLogInfo(
                        LogEventCodes.DocManager.DataBaseError, session.CurUser.UserID ) );
                throw;
            }
        }

        /// <summary>
        /// The lock makes the null check and the assignment one step, so every caller gets the same
        /// instance.
        /// </summary>
        public static Pack CreateUnknownPack( Session session ) {
            lock( Pack.guard ) {
                if( Pack.unknownPack == null ) {
                    // A throwaway DataSet only supplies a typed row; the row is never added to a
                    // table. Every column the constructor reads is set here.
                    ArticleDataSet.PACKRow row = ( new ArticleDataSet() ).PACK.NewPACKRow();
                    row.PACKID = DocumentHelper.UnknownID;
                    row.ARTID = DocumentHelper.UnknownID;
                    row.SetBARCIDNull();
                    row.SetTAREIDNull();
                    row.SetOFFERIDNull();
                    // UNITID is set but not used, because the constructor sees the unknown PACKID
                    // and builds a placeholder unit instead.
                    row.UNITID = DocumentHelper.UnknownID;
                    row.SetPROPERTYGRPIDNull();
                    row.PACKNAME = CultureStrings.UnknownItemName;
                    row.PACKQUANT = 1;
                    row.QUANTMASK = 0;
                    row.PACKDTYPE = (int)Quantity.QuantityTypes.Fractional;
                    row.PACKSHELFLIFE = 0;
                    row.ISDEFAULT = 0;
                    row.DELFLAG = 0;
                    row.UPDATENUM = 0;
                    Pack.unknownPack = new Pack( row, session );
                }
                return Pack.unknownPack;
            }
        }

        /// <summary>
        /// Identity is the PackID plus the exact runtime type, and other fields are ignored. Two
        /// separately loaded instances of the same pack therefore compare equal.
        /// </summary>
        public override bool Equals( object obj ) {
            if( obj == null ) {
                return false;
            }
            if( this.GetType() != obj.GetType() ) {
                return false;
            }
            Pack pack = (Pack)obj;
            if( this.PackID != pack.PackID ) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Object.Equals returns true for the same reference, false if either side is null, and
        /// otherwise calls the Equals override. Writing obj1 == obj2 here would call this operator
        /// again.
        /// </summary>
        public static bool operator ==( Pack obj1, Pack obj2 ) {
            return Object.Equals( obj1, obj2 );
        }

        public static bool operator !=( Pack obj1, Pack obj2 ) {
            return !( obj1 == obj2 );
        }

        /// <summary>
        /// Hashes only PackID, which matches Equals, so equal packs land in the same bucket.
        /// </summary>
        public override int GetHashCode() {
            return this.PackID.GetHashCode();
        }

        public bool IsUnknown {
            get {
                return ( this.PackID == DocumentHelper.UnknownID );
            }
        }

        public int PackID {
            get {
                return this.packID;
            }
        }

        /// <summary>
        /// The unknown pack returns a new placeholder Art on each call and never fills the art
        /// field. For other packs the Art is loaded on first access and then cached.
        /// </summary>
        public Art Art {
            get {
                if( this.IsUnknown ) {
                    return Art.CreateUnknownArt( base.Session );
                }
                if( this.art == null ) {
                    this.art = Art.LoadByID( this.artID, base.Session );
                }
                return this.art;
            }
        }

        public Unit Unit {
            get {
                return this.unit;
            }
        }

        public string PackName {
            get {
                return this.packName;
            }
        }

        public Quantity.PartialTypes QuantMask {
            get {
                return this.quantMask;
            }
        }

        public Quantity.QuantityTypes PackDType {
            get {
                return this.packDType;
            }
        }

        public bool IsDefault {
            get {
                return this.isDefault;
            }
        }

        /// <summary>
        /// If Find returns null the field stays null, so the next access queries again.
        /// </summary>
        public Barc Barc {
            get {
                if( !this.barcID.HasValue ) {
                    return null;
                }
                if( this.barc == null ) {
                    this.barc = Barc.Find( barcID.Value, base.Session );
                }
                return this.barc;
            }
        }

        /// <summary>
        /// Queries the gateway on each call with no caching. It returns null when the level has no
        /// price row, and otherwise reads the first row.
        /// </summary>
        public Money? LoadPackPrice( int prcLevelID ) {
            ArticleDataSet.PACKPRCDataTable table = new ArticleDataSet.PACKPRCDataTable();
            this.gateway.LoadPackPrc( this.PackID, prcLevelID, table );
            if( table.Rows.Count == 0 ) {
                return null;
            }
            ArticleDataSet.PACKPRCRow row = (ArticleDataSet.PACKPRCRow)table.Rows[0];
            return new Money( row.PACKPRICE );
        }

        /// <summary>
        /// Runs the same query as LoadPackPrice but reads PACKMINPRICE, so asking for both prices
        /// costs two round trips.
        /// </summary>
        public Money? LoadPackMinPrice( int prcLevelID ) {
            ArticleDataSet.PACKPRCDataTable table = new ArticleDataSet.PACKPRCDataTable();
            this.gateway.LoadPackPrc( this.PackID, prcLevelID, table );
            if( table.Rows.Count == 0 ) {
                return null;
            }
            ArticleDataSet.PACKPRCRow row = (ArticleDataSet.PACKPRCRow)table.Rows[0];
            return new Money( row.PACKMINPRICE );
        }

        public Money? LoadPackPrice( PrcLevel prcLevel ) {
            if( prcLevel == null ) {
                throw new ArgumentNullException( "prcLevel" );
            }
            return this.LoadPackPrice( prcLevel.PrcLevelID );
        }

        public Money? LoadPackMinPrice( PrcLevel prcLevel ) {
            if( prcLevel == null ) {
                throw new ArgumentNullException( "prcLevel" );
            }
            return this.LoadPackMinPrice( prcLevel.PrcLevelID );
        }

        /// <summary>
        /// A null prcLevel gives zero money, not null. Otherwise the prcLevel price is used,
        /// falling back to defaultPrcLevel when there is none. If the default has 10, the result is
        /// 10. If neither level has a price, the result is null.
        /// </summary>
        public Money? LoadPackPrice( PrcLevel prcLevel, PrcLevel defaultPrcLevel ) {
            Money? result = new Money?( new Money( 0 ) );
            if( prcLevel != null ) {
                result = this.LoadPackPrice( prcLevel );
                if( result == null && defaultPrcLevel != null ) {
                    result = this.LoadPackPrice( defaultPrcLevel );
                }
            }
            return result;
        }
    }
}
