/*
 * Wraps one stored document as a domain object. The constructor copies the document's main row and
 * its key/value header rows out of a DocumentDataSet into private tables, then loads the related
 * SArea and Firm. Property setters check the modify permission, then check that the document can
 * still be changed, then write to those local tables and raise an in-memory change flag that
 * subclasses rely on in Save. Status changes, deletion marks, restores and edit blocks go straight
 * to the database through a DocumentGateway built from the session's data provider. Static finders
 * ask the gateway for matching rows and load each hit as a full document.
 */
using System;

using QuaneRen.Globals;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Domain
{
    /// <summary>
    /// Subclasses must implement UseVAT, Save and Delete and may override the virtual check and
    /// permission hooks; the base class owns the loaded row data and the shared rules.
    /// </summary>
    public abstract class Document : SessionContextObject
    {
        /// <summary>
        /// Created once in the constructor from the session's DataProvider and used by every
        /// instance-level database call, including block handling and status writes.
        /// </summary>
        private DocumentGateway gateway;
        /// <summary>
        /// Set by SetChanged, which SetHeaderValue also calls, and reset only by ClearChanged.
        /// Status, deletion and restore calls write to the database directly and do not touch it.
        /// </summary>
        private bool hasChanges;
        /// <summary>
        /// Null means the child query has not run yet; HasChildDocuments stores the first answer
        /// and never refreshes it.
        /// </summary>
        private bool? hasChildDocuments = null;
        /// <summary>
        /// Detached row made from a throwaway table and never added to it; the constructor fills
        /// every column from the input row.
        /// </summary>
        protected DocumentDataSet.LOCALDOCRow localDoc = new DocumentDataSet.LOCALDOCDataTable().NewLOCALDOCRow();
        /// <summary>
        /// Holds only the header rows whose DocID matches this document, looked up by the DocID
        /// plus field-key pair through FindByDOCIDFIELDKEY.
        /// </summary>
        protected DocumentDataSet.LOCALDOCHEADERDataTable localDocHeader = new DocumentDataSet.LOCALDOCHEADERDataTable();
        /// <summary>
        /// Loaded from the FirmID header in the constructor and replaced only by the SArea setter.
        /// </summary>
        protected Firm docFirm;
        /// <summary>
        /// Loaded from SAREAID in the constructor when that column is not null; stays null
        /// otherwise.
        /// </summary>
        protected SArea docSArea;

        internal abstract bool UseVAT { get; }

        /// <summary>
        /// The base constructor receives the session before the null check below runs.
        /// </summary>
        protected Document(DocumentDataSet inputDataSet, Session session)
            : base(session)
        {
            if (session == null)
                throw new ArgumentNullException(CultureStrings.SessionIsNull);

            // The input must hold exactly one document row; an empty set or a set with two rows
            // throws here before anything is copied.
            if (inputDataSet.LOCALDOC.Rows.Count != 1)
                throw new DocumentException(CultureStrings.DocDataSetManyData);

            this.gateway = new DocumentGateway(session.DataProvider);

            int curColIndex;

            // Columns are copied by index, so this relies on the input table and localDoc sharing
            // the same typed LOCALDOC layout.
            for (curColIndex = 0; curColIndex < inputDataSet.LOCALDOC.Columns.Count; curColIndex++)
                this.localDoc[curColIndex] = inputDataSet.LOCALDOC.Rows[0][curColIndex];

            // Builds a DataTable.Select expression of the form "<DocID column>=<id>", so with
            // DOCID 42 only header rows for 42 are taken and headers of other documents in the
            // same input set are skipped.
            string filter = string.Format("{0}={1}", SyncConst.LocalDocHeader.DocID, this.localDoc.DOCID);
            DocumentDataSet.LOCALDOCHEADERRow[] headerItems = (DocumentDataSet.LOCALDOCHEADERRow[])inputDataSet.LOCALDOCHEADER.Select(filter);

            foreach (DocumentDataSet.LOCALDOCHEADERRow currentRow in headerItems)
            {
                // Each matching header row is copied column by column into this object's own
                // table, so later edits here do not change the caller's dataset.
                DocumentDataSet.LOCALDOCHEADERRow itemRow = (DocumentDataSet.LOCALDOCHEADERRow)this.localDocHeader.NewRow();
                for (int i = 0; i < this.localDocHeader.Columns.Count; i++)
                    itemRow[i] = currentRow[i];

                this.localDocHeader.Rows.Add(itemRow);
            }

            // Must run before the firm check below: IsHeaderValueEmpty throws when the FirmID row
            // is missing, whereas a row added here with a null value makes it return true and skip
            // the firm load.
            this.AddDefaultRequiredFields();

            if (!this.localDoc.IsSAREAIDNull())
            {
                this.docSArea = SArea.Load(this.localDoc.SAREAID, session);
            }

            // The firm comes from the FirmID header, not from the SArea. Header values are stored
            // as strings by SetHeaderValue, so a stored "17" is parsed to 17 before the lookup.
            if (!this.IsHeaderValueEmpty(DocumentHeaderKey.FirmID))
            {
                int firmid = Convert.ToInt32(this.GetHeaderValue(DocumentHeaderKey.FirmID));
                this.docFirm = Firm.Load(firmid, session);
            }

            // Runs last because AddDefaultRequiredFields may have called SetHeaderValue, which
            // raises the change flag; a freshly loaded document therefore starts with HasChanges
            // false.
            this.ClearChanged();
        }

        /// <summary>
        /// Adds a FirmID header holding null only when that header row is absent; an existing
        /// value, empty or not, is left as it is.
        /// </summary>
        private void AddDefaultRequiredFields()
        {
            DocumentHeaderKey headerKey = DocumentHeaderKey.FirmID;
            if (!this.IsHeaderFieldExists(headerKey))
                this.SetHeaderValue(headerKey, DBNull.Value);
        }

        /// <summary>
        /// Returns the DOCIDs of documents with this number, type and firm whose date falls in the
        /// calendar year of docDate. A docDate in March of year Y searches from 1 January Y to 31
        /// December Y. The result is in gateway order and empty when nothing matches.
        /// </summary>
        protected static int[] FindDocuments(string docNumber, int firmID, DocumentType docType, System.DateTime docDate,
                                             bool checkDeleted, Session session)
        {
            DocumentGateway gateway = new DocumentGateway(session.DataProvider);
            DocumentDataSet resultDs = new DocumentDataSet();

            DocumentFilter filter = new DocumentFilter();
            filter.DocNumber = docNumber;
            filter.DocumentType = new DocumentType[] {docType};
            filter.DateFrom = new DateTime(docDate.Year, 1, 1);
            filter.DateTo = new DateTime(docDate.Year, 12, 31);
            filter.FirmID = firmID;
           // With checkDeleted true only documents not marked deleted are matched; with false the
           // filter keeps its own Delflag setting.
           if (checkDeleted)
                filter.Delflag = DocumentFilter.DelflagStatus.NoDeleted;

            DocumentDataSet.LOCALDOCDataTable resultDocTable = gateway.FindDocuments(filter);

            int[] res = new int[resultDocTable.Rows.Count];
            for (int i = 0; i < resultDocTable.Rows.Count; i++)
            {
                DocumentDataSet.LOCALDOCRow currentRow = (DocumentDataSet.LOCALDOCRow)resultDocTable.Rows[i];
                res[i] = currentRow.DOCID;
            }

            return res;
        }

        /// <summary>
        /// Passing the current status is a no-op. Otherwise a locked document refuses any change
        /// and the exception names both the old and the new status. Overrides can add further
        /// transition rules.
        /// </summary>
        protected virtual void CheckStatusChange(DocumentStatus newStatus)
        {
            if (newStatus == DocStatus)
                return;

            if (DocStatus == DocumentStatus.STATUS_LOCKED)
                throw new DocumentException(
                    string.Format(CultureStrings.DocStatusChange, DocStatus, newStatus));
        }

        /// <summary>
        /// True whenever the header row exists, even if its value is null; use IsHeaderValueEmpty
        /// to test the value.
        /// </summary>
        protected bool IsHeaderFieldExists(DocumentHeaderKey headerKey)
        {
            DocumentDataSet.LOCALDOCHEADERRow row =
                this.localDocHeader.FindByDOCIDFIELDKEY(this.DocID, (int) headerKey);
            if (row == null)
                return false;
            return true;
        }

        /// <summary>
        /// Throws when the header row is missing. A null value or a value that is only whitespace
        /// counts as empty, so "  " returns true.
        /// </summary>
        protected bool IsHeaderValueEmpty(DocumentHeaderKey headerKey)
        {
            DocumentDataSet.LOCALDOCHEADERRow row =
                this.localDocHeader.FindByDOCIDFIELDKEY(this.DocID, (int)headerKey);
            if (row == null)
                throw new DocumentException(string.Format(CultureStrings.HeaderNotFound, headerKey));

            if (row.IsFIELDVALUENull() || Convert.ToString(row.FIELDVALUE).Trim().Length == 0 )
                return true;

            return false;
        }

        /// <summary>
        /// Returns the stored value without trimming or conversion and throws when the header row
        /// is missing.
        /// </summary>
        protected object GetHeaderValue(DocumentHeaderKey headerKey)
        {
            DocumentDataSet.LOCALDOCHEADERRow row =
                this.localDocHeader.FindByDOCIDFIELDKEY(this.DocID, (int) headerKey);
            if (row == null)
                throw new DocumentException(string.Format(CultureStrings.HeaderNotFound, headerKey));

            return row.FIELDVALUE;
        }

        /// <summary>
        /// Throws when the row is missing, maps a null value to "" and otherwise returns the value
        /// trimmed, so " A1 " becomes "A1".
        /// </summary>
        protected string GetHeaderStringValue(DocumentHeaderKey headerKey)
        {
            DocumentDataSet.LOCALDOCHEADERRow row =
                this.localDocHeader.FindByDOCIDFIELDKEY(this.DocID, (int) headerKey);
            if (row == null)
                throw new DocumentException(string.Format(CultureStrings.HeaderNotFound, headerKey));

            if (row.IsFIELDVALUENull())
                return "";
            return Convert.ToString(row.FIELDVALUE).Trim();
        }

        /// <summary>
        /// Marks the document changed before the lookup, even when the value is the same as before.
        /// A missing row is created for this DocID and key. Null and DBNull store a database null;
        /// any other value is stored via ToString, so the int 17 becomes "17". A new row is added
        /// to the table only after its value is set.
        /// </summary>
        protected void SetHeaderValue(DocumentHeaderKey headerKey, object value)
        {
            this.SetChanged();
            DocumentDataSet.LOCALDOCHEADERRow row =
                this.localDocHeader.FindByDOCIDFIELDKEY(this.DocID, (int) headerKey);
            bool isNew = false;
            if (row == null)
            {
                isNew = true;
                row = this.localDocHeader.NewLOCALDOCHEADERRow();
                row.DOCID = this.DocID;
                row.FIELDKEY = (int) headerKey;
            }
            if (value == null || value is DBNull)
                row.SetFIELDVALUENull();
            else
                row.FIELDVALUE = value.ToString();

            if (isNew)
                this.localDocHeader.Rows.Add(row);
        }

        #region Saving methods

        /// <summary>
        /// Returns false for five keys (Owner, OwnerFullName and the three beginEdit keys) and true
        /// for every other key; subclasses may override it to exclude more.
        /// </summary>
        protected virtual bool NeedToSave(DocumentHeaderKey headerKey)
        {
            if (headerKey == DocumentHeaderKey.Owner)
                return false;
            if (headerKey == DocumentHeaderKey.OwnerFullName)
                return false;
            if (headerKey == DocumentHeaderKey.beginEditOn)
                return false;
            if (headerKey == DocumentHeaderKey.beginEditWS)
                return false;
            if (headerKey == DocumentHeaderKey.beginEditAppPath)
                return false;

            return true;
        }

        /// <summary>
        /// By default it gives the same answer as NeedToSave; override it to export a different set
        /// of keys.
        /// </summary>
        protected virtual bool NeedToExport(DocumentHeaderKey headerKey)
        {
            return this.NeedToSave(headerKey);
        }
        #endregion

        internal void ClearChanged()
        {
            hasChanges = false;
        }

        /// <summary>
        /// Gives other internal classes the same gateway instance this document uses.
        /// </summary>
        internal DocumentGateway GetGateway()
        {
            return gateway;
        }

        /// <summary>
        /// Base version does nothing; subclasses with sums override it.
        /// </summary>
        internal virtual void RecalculateSum()
        {
        }

        /// <summary>
        /// The base insert, update and remove checks only verify that the item belongs to this
        /// document; overrides can add item-specific rules.
        /// </summary>
        internal virtual void CheckInsert(DocumentItem item)
        {
            CheckItemDocument(item);
        }

        internal virtual void CheckUpdate(DocumentItem item)
        {
            CheckItemDocument(item);
        }

        internal virtual void CheckRemove(DocumentItem item)
        {
            CheckItemDocument(item);
        }

        /// <summary>
        /// Throws when IsReadonly is true, that is for a locked or completed document or one marked
        /// deleted.
        /// </summary>
        internal virtual void CheckModifiable()
        {
            if (IsReadonly)
                throw new DocumentException(string.Format(CultureStrings.DocIsReadonly, DocName, DocNumber));
        }

        /// <summary>
        /// Compares the two document references, so an item loaded into a separate instance of the
        /// same DocID is rejected.
        /// </summary>
        internal void CheckItemDocument(DocumentItem item)
        {
            if (this != item.Document)
                throw new DocumentException(CultureStrings.ItemDocumentMismatch);
        }

        internal void SetChanged()
        {
            hasChanges = true;
        }


        /// <summary>
        /// The order matters: the transition rule is checked first, then modifiability, then the
        /// database write, and the local DOCSTATUS is updated only after the gateway call returns.
        /// With the base checks, a locked, completed or deleted document cannot change status here.
        /// The change flag is not raised because the status is stored immediately.
        /// </summary>
        internal void SaveStatus(DocumentStatus docStatus)
        {
            if (this.DocStatus == docStatus)
                return;

            this.CheckStatusChange(docStatus);
            this.CheckModifiable();

            this.gateway.SetDocumentStatus(DocID, (int)docStatus);
            this.localDoc.DOCSTATUS = (int)docStatus;
        }

        internal virtual void DemandModifyPermission()
        {
            this.Session.DemandPermission(this, UserPermission.Permission.DocumentModify);
        }

        /// <summary>
        /// Deleting a locked document needs a separate permission; every other status needs the
        /// ordinary delete permission.
        /// </summary>
        internal virtual void DemandDeletePermission()
        {
            if (this.DocStatus == DocumentStatus.STATUS_LOCKED)
                this.Session.DemandPermission(this, UserPermission.Permission.DocumentsLockedDelete);
             else
                this.Session.DemandPermission(this, UserPermission.Permission.DocumentDelete);
        }

        internal virtual void DemandRestorePermission()
        {
            this.Session.DemandPermission(this, UserPermission.Permission.DocRestore);
        }


        /// <summary>
        /// Delegates the whole load, including the choice of subclass, to DomainDocumentHelper.
        /// </summary>
        public static Document LoadDocument(int docID, bool loadItems, Session session)
        {
            return DomainDocumentHelper.Load(docID, loadItems, session);
        }

        /// <summary>
        /// A document is read-only when it is locked, completed or marked deleted; setters enforce
        /// this through CheckModifiable.
        /// </summary>
        public virtual bool IsReadonly
        {
            get
            {
                if (this.DocStatus == DocumentStatus.STATUS_LOCKED || DocStatus==DocumentStatus.STATUS_COMPLETED || MarkedDeleted)
                    return true;
                return false;
            }
        }

        public int DocID
        {
            get { return this.localDoc.DOCID; }
        }

        public DocumentType DocType
        {
            get
            {
                // A failed conversion is logged with the current user's ID and rethrown unchanged;
                // most members below use the same log-and-rethrow pattern.
                try
                {
                    return TypeConverter.ToDocumentType(this.localDoc.DOCTYPE);
                }
                catch (Exception exc)
                {
                    Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, Session.CurUser.UserID));
                    throw;
                }
            }
        }

        public string DocName
        {
            get
            {
                try
                {
                    return GetDocName(this.DocType);
                }
                catch (Exception exc)
                {
                    Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, Session.CurUser.UserID));
                    throw;
                }
            }
        }

        public string DocTypePrefix
        {
            get
            {
                try
                {
                    return GetDocTypePrefix(this.DocType);
                }
                catch (Exception exc)
                {
                    Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// Logs without user details because this static method has no session.
        /// </summary>
        public static string GetDocName(DocumentType documentType)
        {
            try
            {
                return DocumentHelper.GetDocName(documentType);
            }
            catch (Exception exc)
            {
                Log.Write(exc, null);
                throw;
            }
        }

        public static string GetDocTypePrefix(DocumentType documentType)
        {
            try
            {
                return DocumentHelper.GetDocPrefix(documentType);
            }
            catch (Exception exc)
            {
                Log.Write(exc, null);
                throw;
            }
        }

        /// <summary>
        /// Runs one gateway query and then one further DomainDocumentHelper load per result row, so
        /// N hits mean N more loads. A PermissionException is logged as a security failure; any
        /// other exception is logged as an internal error. Both are rethrown.
        /// </summary>
        public static Document[] Find(DocumentFilter filter, bool loadItems, Session session)
        {
            try
            {
                if (session == null)
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);

                DocumentGateway gateway = new DocumentGateway(session.DataProvider);
                DocumentDataSet.LOCALDOCDataTable docTable = gateway.FindDocuments(filter);
                Document[] resultDocs = new Document[docTable.Rows.Count];
                for (int i = 0; i < docTable.Rows.Count; i++)
                {
                    DocumentDataSet.LOCALDOCRow curRow = (DocumentDataSet.LOCALDOCRow)docTable.Rows[i];
                    resultDocs[i] = DomainDocumentHelper.Load(curRow.DOCID, loadItems, session);
                }
                return resultDocs;
            }
            catch (PermissionException ex)
            {
                Log.Write(ex, Log.MessageType.SecurityFail,
                          MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr, session.CurUser.UserID));
                throw;
            }
            catch (Exception exc)
            {
                Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Passes the type, number, isDocFullNum and delflagStatus straight to the gateway query,
        /// then loads each hit the same way as the filter overload.
        /// </summary>
        public static Document[] Find(DocumentType docType, string docNum, bool isDocFullNum, bool loadItems,
                                      DocumentFilter.DelflagStatus delflagStatus, Session session)
        {
            try
            {
                if (session == null)
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);

                DocumentGateway gateway = new DocumentGateway(session.DataProvider);
                DocumentDataSet.LOCALDOCDataTable docTable =
                    gateway.FindDocuments(docType, docNum, isDocFullNum, delflagStatus);
                Document[] resultDocs = new Document[docTable.Rows.Count];
                for (int i = 0; i < docTable.Rows.Count; i++)
                {
                    DocumentDataSet.LOCALDOCRow curRow = (DocumentDataSet.LOCALDOCRow)docTable.Rows[i];
                    resultDocs[i] = DomainDocumentHelper.Load(curRow.DOCID, loadItems, session);
                }
                return resultDocs;
            }
            catch (PermissionException ex)
            {
                Log.Write(ex, Log.MessageType.SecurityFail,
                          MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr, session.CurUser.UserID));
                throw;
            }
            catch (Exception exc)
            {
                Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// The child query runs on the first read only; children added or removed later are not
        /// seen by this property, while MarkDeleted asks the gateway again.
        /// </summary>
        public virtual bool HasChildDocuments
        {
            get
            {
                if (hasChildDocuments == null)
                {
                    int[] childs = this.gateway.LoadDocIDByParentID( this.DocID );
                    hasChildDocuments = childs.Length != 0;
                }
                return hasChildDocuments.Value;
            }
        }


        public string Comment
        {
            get
            {
                try
                {
                    // A document without a Note header reads as an empty comment rather than
                    // throwing.
                    if (!this.IsHeaderFieldExists(DocumentHeaderKey.Note))
                        return "";
                    return this.GetHeaderStringValue(DocumentHeaderKey.Note);
                }
                catch (Exception exc)
                {
                    Log.Write(exc, null);
                    throw;
                }
            }
            set
            {
                try
                {
                    // Permission is checked before modifiability, so a user without rights gets
                    // the permission error even on a read-only document.
                    DemandModifyPermission();
                    CheckModifiable();

                    SetChanged();
                    // SetHeaderValue creates the Note header if it is absent and stores a null
                    // value as a database null.
                    this.SetHeaderValue(DocumentHeaderKey.Note, value);
                }
                catch (PermissionException ex)
                {
                    Log.Write(ex, Log.MessageType.SecurityFail,
                              MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr,
                                                         this.Session.CurUser.UserID));
                    throw;
                }
                catch (Exception exc)
                {
                    Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, Session.CurUser.UserID));
                    throw;
                }
            }
        }

        public virtual DocumentStatus DocStatus
        {
            get
            {
                try
                {
                    return TypeConverter.ToDocumentStatus(this.localDoc.DOCSTATUS);
                }
                catch (Exception exc)
                {
                    Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, Session.CurUser.UserID));
                    throw;
                }
            }
        }

        public bool MarkedDeleted
        {
            get
            {
                // Any non-zero DELFLAG counts as deleted.
                if (this.localDoc.DELFLAG == 0)
                    return false;
                else
                    return true;
            }
        }

        public virtual string DocNumber
        {
            // The number is trimmed both when read and when written, so assigning " A12 " stores
            // "A12".
            get { return this.localDoc.DOCNUM.Trim(); }
            set
            {
                try
                {
                    DemandModifyPermission();
                    CheckModifiable();

                    SetChanged();
                    this.localDoc.DOCNUM = value.Trim();
                }
                catch (PermissionException ex)
                {
                    Log.Write(ex, Log.MessageType.SecurityFail,
                              MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr,
                                                         this.Session.CurUser.UserID));
                    throw;
                }
                catch (Exception exc)
                {
                    Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, Session.CurUser.UserID));
                    throw;
                }
            }
        }

        public virtual DateTime DocDate
        {
            get
            {
                // The date is kept as a string in the row and converted by DateTimeHelper each
                // time it is read.
                string logDate = this.localDoc.DOCDATE;
                return DateTimeHelper.LogToDate(logDate);
            }
            set
            {
                try
                {
                    DemandModifyPermission();
                    CheckModifiable();

                    SetChanged();
                    // Only the date part is stored, so any time of day in the assigned value is
                    // dropped.
                    this.localDoc.DOCDATE = DateTimeHelper.ToLogDate(value.Date);
                }
                catch (PermissionException ex)
                {
                    Log.Write(ex, Log.MessageType.SecurityFail,
                              MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr,
                                                         this.Session.CurUser.UserID));
                    throw;
                }
                catch (Exception exc)
                {
                    Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, Session.CurUser.UserID));
                    throw;
                }
            }
        }

        public virtual SArea SArea
        {
            get { return this.docSArea; }
            set
            {
                try
                {
                    DemandModifyPermission();
                    CheckModifiable();

                    // Null and zero SAreas are rejected after the permission and modifiability
                    // checks, so nothing changes when any check fails.
                    if (value == null)
                        throw new ArgumentNullException(CultureStrings.SAreaArgumentIsNull);
                    if (value.IsZeroSArea)
                        throw new DocumentException(CultureStrings.SAreaArgumentIsZerro);

                    // SAREAID, the SArea reference, the firm and the FirmID header are all updated
                    // here together, so the document's firm follows the new SArea.
                    SetChanged();
                    this.localDoc.SAREAID = value.SAreaID;
                    this.docSArea = value;

                    this.docFirm = value.Firm;
                    this.SetHeaderValue(DocumentHeaderKey.FirmID, value.Firm.FirmID);
                }
                catch (PermissionException ex)
                {
                    Log.Write(ex, Log.MessageType.SecurityFail,
                              MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr,
                                                         this.Session.CurUser.UserID));
                    throw;
                }
                catch (Exception exc)
                {
                    Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// Read-only; it changes only through the SArea setter.
        /// </summary>
        public Firm Firm
        {
            get { return this.docFirm; }
        }

        public int? OwnerUserID
        {
            get
            {
                try
                {
                    // Returns null when the Owner header is absent; a present value is parsed from
                    // its stored string form.
                    if (!this.IsHeaderFieldExists(DocumentHeaderKey.Owner))
                        return null;
                    return Convert.ToInt32(this.GetHeaderValue(DocumentHeaderKey.Owner));
                }
                catch (Exception exc)
                {
                    Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, Session.CurUser.UserID));
                    throw;
                }
            }
        }

        public string OwnerUserFullName
        {
            get
            {
                try
                {
                    // An absent OwnerFullName header reads as "".
                    if (!this.IsHeaderFieldExists(DocumentHeaderKey.OwnerFullName))
                        return "";
                    return Convert.ToString(this.GetHeaderValue(DocumentHeaderKey.OwnerFullName));
                }
                catch (Exception exc)
                {
                    Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, Session.CurUser.UserID));
                    throw;
                }
            }
        }


        /// <summary>
        /// Uses the machine name from the session's environment settings.
        /// </summary>
        public bool TryBlock()
        {
            return this.TryBlock(Session.EnviromentSettings.MachineName);
        }

        /// <summary>
        /// Returns the gateway's result for this document, the current user and the given machine
        /// name unchanged; NotFoundException is logged as a security failure before it is rethrown.
        /// </summary>
        public bool TryBlock(string mashineName)
        {
            try
            {
                return gateway.TryBlock(this.DocID, Session.CurUser.UserID, mashineName);
            }
            catch (NotFoundException ex)
            {
                Log.Write(ex, Log.MessageType.SecurityFail,
                          MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr, Session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                Log.Write(ex, Log.MessageType.SecurityFail,
                          MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr,
                                                     Session.CurUser.UserID));
                throw;
            }
            catch (Exception exc)
            {
                Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, Session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Releases the block without checking who holds it, unlike ReleaseBlock.
        /// </summary>
        public void ReleaseBlockForce()
        {
            try
            {
                this.gateway.ReleaseBlock(this.DocID);
            }
            catch (NotFoundException ex)
            {
                Log.Write(ex, Log.MessageType.SecurityFail,
                          MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr, Session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                Log.Write(ex, Log.MessageType.SecurityFail,
                          MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr,
                                                     Session.CurUser.UserID));
                throw;
            }
            catch (Exception exc)
            {
                Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, Session.CurUser.UserID));
                throw;
            }
        }

        public void ReleaseBlock()
        {

            try
            {
                // Returns quietly when the document no longer exists in the database or nobody
                // holds a block.
                if (this.GetGateway().HasDocument(DocID) == false)
                    return;

                User blockingUser = this.BlockingUser;
                if (blockingUser == null)
                    return;

                // Only the block holder may release it; a block held by another user throws a
                // DocumentException that names that user.
                if (blockingUser != Session.CurUser)
                    throw new DocumentException(string.Format(CultureStrings.ErrReleaseBlock, blockingUser));
                this.gateway.ReleaseBlock(this.DocID);
            }
            catch (NotFoundException ex)
            {
                Log.Write(ex, Log.MessageType.SecurityFail,
                          MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr, Session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                Log.Write(ex, Log.MessageType.SecurityFail,
                          MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr,
                                                     Session.CurUser.UserID));
                throw;
            }
            catch (Exception exc)
            {
                Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, Session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Reads the blocking user into a temporary user table and resolves the first row through
        /// User.Find. It returns null both when no row comes back and when a NotFoundException is
        /// thrown, without logging in either case.
        /// </summary>
        public User BlockingUser
        {
            get
            {
                try
                {
                    CompanyDataSet.SAUSERDataTable blockUserTable = new CompanyDataSet.SAUSERDataTable();

                    this.gateway.GetBlockingUser(this.DocID, blockUserTable);
                    if (blockUserTable.Rows.Count == 0)
                        return null;

                    CompanyDataSet.SAUSERRow row = (CompanyDataSet.SAUSERRow)blockUserTable.Rows[0];

                    return User.Find(row.SAUSERID,
                                     Session);
                }
                catch (NotFoundException)
                {
                    return null;
                }
                catch (PermissionException ex)
                {
                    Log.Write(ex, Log.MessageType.SecurityFail,
                          MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr,
                                                     Session.CurUser.UserID));
                    throw;
                }
                catch (Exception exc)
                {
                    Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns "" when the gateway has no block info but null when a NotFoundException occurs,
        /// so callers must handle both.
        /// </summary>
        public string BlockingMashineName
        {
            get
            {
                try
                {
                    DocumentGateway.DocBlockInfo? di = this.gateway.GetBlockingInfo(this.DocID);
                    if (di == null)
                        return "";

                    return di.Value.mashineName;
                }
                catch (NotFoundException)
                {
                    return null;
                }
                catch (PermissionException ex)
                {
                    Log.Write(ex, Log.MessageType.SecurityFail,
                          MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr,
                                                     Session.CurUser.UserID));
                    throw;
                }
                catch (Exception exc)
                {
                    Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, Session.CurUser.UserID));
                    throw;
                }
            }
        }


        /// <summary>
        /// Loops until it finds a number not used by a non-deleted document of the same firm, type
        /// and year; each pass draws a new value from the ID sequence of the LOCALDOC DocID column.
        /// The firm must not be null, since the loop condition reads firm.FirmID in both branches.
        /// </summary>
        public static string CreateDocumentNumber(Session session, Firm firm, DocumentType docType, DateTime docDate)
        {
            string result;
            try
            {
                if (session == null)
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);

                do
                {
                    result = DomainDocumentHelper.GetNextID(SyncConst.LocalDoc.TableName, SyncConst.LocalDoc.DocID, session).ToString();
                    // Padding example: with DocNumMaxLength 10, prefix "AB" and next ID "123", 10
                    // - 2 - 3 = 5 zeros are inserted, giving "AB00000123". If the prefix and ID
                    // already reach the maximum length, no zeros are added and the result can be
                    // longer than the maximum.
                    if (session.EnviromentSettings.OverrideDocNumPrefix)
                    {
                        string lNulls = "";
                        int lNulls_len = session.EnviromentSettings.DocNumMaxLength
                            - session.EnviromentSettings.DocNumPrefix.Length
                            - result.ToString().Length;

                        if (lNulls_len > 0)
                            lNulls = new string('0', lNulls_len);

                        result = session.EnviromentSettings.DocNumPrefix + lNulls + result;
                    }
                    else
                        result = firm.DocPrefix + result;

                }
                while (IsDocumentNumberExists(result, firm.FirmID, docType, docDate, true, session));
            }
            catch (NotFoundException ex)
            {
                Log.Write(ex, Log.MessageType.SecurityFail,
                          MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                Log.Write(ex, Log.MessageType.SecurityFail,
                          MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr,
                                                     session.CurUser.UserID));
                throw;
            }
            catch (Exception exc)
            {
                Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, session.CurUser.UserID));
                throw;
            }
            return result;
        }

        /// <summary>
        /// True when FindDocuments returns any match in the same firm, type and calendar year. With
        /// checkDeleted true, a number held only by deleted documents counts as free.
        /// </summary>
        public static bool IsDocumentNumberExists(string docNumber, int firmID, DocumentType docType, DateTime docDate,
                                                  bool checkDeleted, Session session)
        {
            try
            {
                if (FindDocuments(docNumber, firmID, docType, docDate, checkDeleted, session).Length == 0)
                    return false;
                return true;
            }
            catch (PermissionException ex)
            {
                Log.Write(ex, Log.MessageType.SecurityFail,
                          MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr,
                                                     session.CurUser.UserID));
                throw;
            }
            catch (Exception exc)
            {
                Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Проверяет заполнены ли обязательные поля в документе
        /// </summary>
        public virtual void CheckRequiredFieldsValue()
        {
            // The checks run in order (number, then SArea, then Firm), and only the first missing
            // value is reported.
            if (this.DocNumber.Length == 0)
                throw new DocumentException(CultureStrings.DocNumberIsEmpty);

            if (this.SArea == null)
                throw new DocumentException(CultureStrings.DocSAreaIsEmpty);

            if (this.Firm == null)
                throw new DocumentException(CultureStrings.DocFirmIsEmpty);
        }

        public virtual void MarkDeleted()
        {
            try
            {
                // The delete permission is checked even when the document is already marked
                // deleted; CheckModifiable is not called here.
                this.DemandDeletePermission();

                if (this.MarkedDeleted)
                    return;

                // Queries the children again instead of using the cached HasChildDocuments value,
                // and refuses to mark a parent document deleted.
                if (this.GetGateway().LoadDocIDByParentID( this.DocID ).Length > 0)
                {
                    string msg = string.Format( CultureStrings.ErrDocMarkDeleted, DocumentHelper.GetDocName(this.DocType) );
                    throw new DocumentException( msg );
                }
                
                this.gateway.MarkDocumentDeleted(this.DocID);
                // The local flag is set only after the gateway call succeeds, so a failure leaves
                // MarkedDeleted unchanged.
                this.localDoc.DELFLAG = 1;
            }
            catch (NotFoundException ex)
            {
                Log.Write(ex, Log.MessageType.SecurityFail,
                          MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr, Session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                Log.Write(ex, Log.MessageType.SecurityFail,
                          MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr,
                                                     Session.CurUser.UserID));
                throw;
            }
            catch (Exception exc)
            {
                Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, Session.CurUser.UserID));
                throw;
            }
        }

        public virtual void Restore()
        {
            try
            {
                // The permission is checked first, even for a document that is not deleted and
                // where the call then does nothing.
                this.DemandRestorePermission();

                if (this.MarkedDeleted == false)
                    return;

                this.gateway.RestoreDocument(this.DocID);
                // Cleared only after the gateway restore succeeds.
                this.localDoc.DELFLAG = 0;
            }
            catch (NotFoundException ex)
            {
                Log.Write(ex, Log.MessageType.SecurityFail,
                          MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr, Session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                Log.Write(ex, Log.MessageType.SecurityFail,
                          MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.permissionErr,
                                                     Session.CurUser.UserID));
                throw;
            }
            catch (Exception exc)
            {
                Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.internalErr, Session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Subclasses persist their own data here and are expected to use NeedToSave and the change
        /// flag.
        /// </summary>
        public abstract void Save();

        public abstract void Delete();


        /// <summary>
        /// True after any setter or SetHeaderValue call since the last ClearChanged, even if the
        /// stored value did not actually change.
        /// </summary>
        public bool HasChanges
        {
            get { return hasChanges; }
        }
    }
}
