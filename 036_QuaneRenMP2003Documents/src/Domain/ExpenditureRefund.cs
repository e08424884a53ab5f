/*
 * Models an expenditure refund document, or a request for one, on top of GoodDocument. Header
 * values live in keyed header rows of a DocumentDataSet, and typed properties read and write them
 * while caching the linked company, warehouse, price level and invoice objects. Documents come
 * from Load, from Create (blank, or derived from an opened invoice whose supplier, sales area,
 * currency, price level and items are copied), or from CopyDocument. Setters demand modify
 * permission and run a modifiability check before writing a header, and linking an invoice locks
 * the inherited Company and SArea values against later edits. Close checks permissions, with an
 * extra one for differences on the request type, and then saves.
 */
namespace QuaneRen.MP2003.Documents.Domain
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using QuaneRen.Globals;
    using QuaneRen.Globals.Units;
    using QuaneRen.MP2003.Documents.Gateways;
    using CultureStrings = QuaneRen.MP2003.Documents.CultureStrings;
    using QuaneRen.MP2003.Documents.Services;
    using QuaneRen.MP2003.Globals;
    using static QuaneRen.MP2003.Globals.UserPermission;

    /// <summary>
    /// Each property setter writes the header row and its cached object together, so changing a
    /// header key directly would leave the cached Company, Warehouse, PrcLevel or Invoice out of
    /// step with the header.
    /// </summary>
    public sealed class ExpenditureRefund : GoodDocument, ITaskProvider, ICopyProvider, IQuantityDifferenceSupport
    {
        /// <summary>
        /// Cached warehouse, loaded in the constructor from the IDSklad header and kept in step
        /// with it by the Warehouse setter; null when the header is empty.
        /// </summary>
        private QuaneRen.MP2003.Documents.Domain.Warehouse warehouse;
        /// <summary>
        /// Cached company, loaded in the constructor from the IDKlient header and kept in step with
        /// it by the Company setter; null when the header is empty.
        /// </summary>
        private Company company;
        /// <summary>
        /// Lazily loaded price level: filled on the first PrcLevel read from IDPrcLevel through
        /// PrcLevel.LoadAlive and reused afterwards, or set directly by the private setter.
        /// </summary>
        private PrcLevel prcLevel;
        /// <summary>
        /// Linked base invoice, cached by the Invoice property; while it is non-null,
        /// CheckInheritedHeaderModifiable rejects changes to Company and SArea.
        /// </summary>
        private Invoice invoice;
        /// <summary>
        /// Set to true only by Create(session, invoice) once the derived document is built; when
        /// true, CheckModifiable also requires UpdateBody permission on this document. It stays
        /// false for loaded, blank and copied documents.
        /// </summary>
        private bool checkModifyDocBody;

        /// <summary>
        /// Builds the object from a document dataset; itemsLoaded tells whether the dataset already
        /// holds the item rows to use, or whether the items must be loaded here before the sums are
        /// computed.
        /// </summary>
        internal ExpenditureRefund(DocumentDataSet inputDataSet, bool itemsLoaded, Session session) : base(inputDataSet, true, session)
        {
            // Only the refund and refund-request types are accepted; any other DocType falls out
            // of the switch and throws with the type in the message.
            switch (DocType)
            {
                case DocumentType.ExpenditureRefund:
                case DocumentType.ExpenditureRefundRequest:
                    // Default headers are added first, so the keys read by the lookups and sum
                    // recalculation below exist even when the dataset lacks them.
                    this.AddDefaultRequiredFields();
                    // Company and warehouse are loaded eagerly; an empty header leaves the field
                    // null, which CheckRequiredFieldsValue later reports.
                    if (!base.IsHeaderValueEmpty(DocumentHeaderKey.IDKlient))
                    {
                        this.company = QuaneRen.MP2003.Documents.Domain.Company.Load(Convert.ToInt32(base.GetHeaderValue(DocumentHeaderKey.IDKlient)), session);
                    }
                    if (!base.IsHeaderValueEmpty(DocumentHeaderKey.IDSklad))
                    {
                        this.warehouse = QuaneRen.MP2003.Documents.Domain.Warehouse.Load(Convert.ToInt32(base.GetHeaderValue(DocumentHeaderKey.IDSklad)), session);
                    }
                    // With items already in the dataset they are attached and summed; otherwise
                    // LoadAndRecalculateSum fetches them and sums in one step.
                    if (itemsLoaded)
                    {
                        base.SetDocumentItems(inputDataSet);
                        base.RecalculateSum();
                    }
                    else
                    {
                        base.LoadAndRecalculateSum();
                    }
                    // Clears the change flags raised by default fields and recalculated sums, so a
                    // freshly built document does not count as modified.
                    base.ClearChanged();
                    return;
            }
            throw new DocumentException(string.Format(CultureStrings.CreateExpenditureRefund, DocType));
        }

        /// <summary>
        /// Builds a blank refund after demanding Create permission. Not-found and permission
        /// failures are logged as errors under the Create event code, anything else under the Load
        /// code, and every exception is rethrown; most members below follow the same logging
        /// pattern.
        /// </summary>
        public static ExpenditureRefund Create(Session session)
        {
            try
            {
                if (session == null)
                {
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);
                }
                session.DemandPermission(PermissionObject.DocManager, Permission.Create);
                // The OplataTip default added by AddDefaultRequiredFields is replaced here with
                // the Money scheme through the private setter.
                ExpenditureRefund refund = new ExpenditureRefund(DomainDocumentHelper.CreateNewDocument(DocumentType.ExpenditureRefund, session), true, session) {
                    PaymentSchemeType = PaymentSchemeType.Money
                };
                // Cleared again after the payment scheme is written, so the new document starts
                // unchanged.
                refund.ClearChanged();
                return refund;
            }
            catch (NotFoundException exception)
            {
                Log.Write(exception, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Create, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException exception)
            {
                Log.Write(exception, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Create, session.CurUser.UserID));
                throw;
            }
            catch (Exception exception3)
            {
                Log.Write(exception3, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Derives a refund from an invoice after demanding CreateByManager; a null invoice falls
        /// back to the blank Create, which additionally demands Create permission. The invoice must
        /// be Opened, and FindExpenditureRefund(false) must find no refund already made from it,
        /// otherwise a DocumentException names the invoice and the existing refund.
        /// </summary>
        public static ExpenditureRefund Create(Session session, Invoice invoice)
        {
            try
            {
                if (session == null)
                {
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);
                }
                session.DemandPermission(PermissionObject.DocManager, Permission.CreateByManager);
                if (invoice == null)
                {
                    return Create(session);
                }
                if (invoice.DocStatus != DocumentStatus.Opened)
                {
                    throw new DocumentException(string.Format(CultureStrings.OpenedInvoiceForExpenditureRefundCantBeDerived, invoice.DocNumber));
                }
                ExpenditureRefund refund = invoice.FindExpenditureRefund(false);
                if (refund != null)
                {
                    string msg = string.Format(CultureStrings.InvoiceForExpenditureRefundCantBeDerived, invoice.DocNumber, refund.DocNumber);
                    throw new DocumentException(msg);
                }
                DocumentDataSet inputDataSet = DomainDocumentHelper.CreateNewDocument(DocumentType.ExpenditureRefund, session);
                ExpenditureRefund result = new ExpenditureRefund(inputDataSet, true, session);
                // The number is generated from the invoice's firm, the refund type and the new
                // document's date.
                result.DocNumber = Document.CreateDocumentNumber(session, invoice.Firm, result.DocType, result.DocDate);
                // Header values are copied while the invoice is not yet linked. The SArea and
                // Company setters call CheckInheritedHeaderModifiable, which throws once
                // this.invoice is set, so the Invoice assignment below must stay after them.
                // Setting SArea also sets Warehouse from the sales area.
                result.SArea = invoice.SArea;
                result.Company = invoice.Supplier;
                result.DocCurrencyName = invoice.DocCurrencyName;
                // PrcLevel uses the private setter, which skips permission and modifiability
                // checks; a supplier without a purchase price level leaves the header DBNull.
                result.PrcLevel = invoice.Supplier.PurchPrcLevel;
                // An invoice of type Invoice yields a Money scheme; every other invoice type
                // yields Commodity.
                if (invoice.DocType == DocumentType.Invoice)
                {
                    result.PaymentSchemeType = PaymentSchemeType.Money;
                }
                else
                {
                    result.PaymentSchemeType = PaymentSchemeType.Commodity;
                }
                // Items are rebuilt from the invoice: each invoice item writes its data into a new
                // LOCALDOCITEMS row from this document's dataset, the row is re-pointed to this
                // document's DocID and turned into an item of this document.
                result.DocumentItems.Clear();
                foreach (Domain.GoodItem item in invoice.DocumentItems)
                {
                    DocumentDataSet.LOCALDOCITEMSRow dataRow = inputDataSet.LOCALDOCITEMS.NewLOCALDOCITEMSRow();
                    item.SetRowData(dataRow);
                    dataRow.DOCID = result.DocID;
                    Domain.GoodItem newItem = result.CreateDocumentItem(dataRow);
                    result.DocumentItems.Add(newItem);
                }
                // Linking also writes BaseDocID, BaseDocNum and BaseDocType, and from here on
                // Company and SArea can no longer be changed.
                result.Invoice = invoice;
                // Sums are recalculated from the copied items and change flags cleared. Only then
                // is checkModifyDocBody switched on, so the setup above is not subject to the
                // UpdateBody check but later edits through CheckModifiable are.
                result.RecalculateSum();
                result.ClearChanged();
                result.checkModifyDocBody = true;
                return result;
            }
            catch (NotFoundException exception)
            {
                Log.Write(exception, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Create, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException exception)
            {
                Log.Write(exception, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Create, session.CurUser.UserID));
                throw;
            }
            catch (Exception exception3)
            {
                Log.Write(exception3, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Calls Save(true) after permission checks. For a plain refund both difference properties
        /// return false, so only the request type can require the extra SaveQuantityDifference
        /// permission.
        /// </summary>
        public void Close()
        {
            try
            {
                base.Session.DemandPermission(this.Firm, PermissionObject.DocManager, Permission.Close);
                if (this.HasQuantityDifference || this.HasSumTotalVATDifference)
                {
                    base.Session.DemandPermission(this.Firm, PermissionObject.DocManager, Permission.SaveQuantityDifference);
                }
                this.Save(true);
            }
            catch (PermissionException exception)
            {
                Log.Write(exception, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Create, base.Session.CurUser.UserID));
                throw;
            }
            catch (Exception exception)
            {
                Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Produces a copy in Created status dated now, after demanding Create permission and
        /// checking that this document's required fields are filled. References that are no longer
        /// alive are cleared from the copy: a dead sales area also clears the firm, warehouse and
        /// price level headers, a dead warehouse or price level clears just its header, and a dead
        /// company is set to null.
        /// </summary>
        public Document CopyDocument()
        {
            try
            {
                base.Session.DemandPermission(PermissionObject.DocManager, Permission.Create);
                this.CheckRequiredFieldsValue();
                DocumentDataSet dset = base.CreateDocumentCopy();
                // The copy restarts in Created status whatever this document's status was.
                dset.LOCALDOC.Rows[0][SyncConst.LocalDoc.DocStatus] = (int) DocumentStatus.Created;
                // The copy is detached from the base invoice by nulling BaseDocID and blanking
                // BaseDocNum, so InvoiceNumber on the copy reads an empty string.
                foreach (DocumentDataSet.LOCALDOCHEADERRow row in dset.LOCALDOCHEADER.Rows)
                {
                    if (row.FIELDKEY == (int) DocumentHeaderKey.BaseDocID)
                    {
                        row.SetFIELDVALUENull();
                    }
                    if (row.FIELDKEY == (int) DocumentHeaderKey.BaseDocNum)
                    {
                        row.FIELDVALUE = "";
                    }
                }
                DocumentDataSet.LOCALDOCRow docRow = (DocumentDataSet.LOCALDOCRow) dset.LOCALDOC.Rows[0];
                // When the sales area is no longer alive, the firm, primary warehouse and price
                // level headers of the copy are cleared along with it.
                if (!QuaneRen.MP2003.Documents.Domain.SArea.IsAlive(docRow.SAREAID, this.Session))
                {
                    docRow.SetSAREAIDNull();
                    DomainDocumentHelper.ClearFirmHeader(dset.LOCALDOCHEADER);
                    DomainDocumentHelper.ClearPrimaryWarehouseHeader(dset.LOCALDOCHEADER);
                    DomainDocumentHelper.ClearPrcLevelHeader(dset.LOCALDOCHEADER);
                }
                // The warehouse and price level IDs are read from this document's own headers, and
                // clearing happens only in the copy's header table.
                if (!base.IsHeaderValueEmpty(DocumentHeaderKey.IDSklad))
                {
                    int warehouseID = Convert.ToInt32(base.GetHeaderValue(DocumentHeaderKey.IDSklad));
                    if (!QuaneRen.MP2003.Documents.Domain.Warehouse.IsAlive(warehouseID, this.Session))
                    {
                        DomainDocumentHelper.ClearPrimaryWarehouseHeader(dset.LOCALDOCHEADER);
                    }
                }
                if (!base.IsHeaderValueEmpty(DocumentHeaderKey.IDPrcLevel))
                {
                    int prcLevelID = Convert.ToInt32(base.GetHeaderValue(DocumentHeaderKey.IDPrcLevel));
                    if (!QuaneRen.MP2003.Documents.Domain.PrcLevel.IsAlive(prcLevelID, this.Session))
                    {
                        DomainDocumentHelper.ClearPrcLevelHeader(dset.LOCALDOCHEADER);
                    }
                }
                // Constructing with itemsLoaded true takes the items from the copied dataset and
                // loads company and warehouse from the remaining headers.
                ExpenditureRefund refund = new ExpenditureRefund(dset, true, this.Session);
                refund.DocDate = DateTime.Now;
                // Setting a dead company to null goes through the public Company setter, which
                // demands modify permission.
                if (!refund.Company.IsEntityAlive)
                {
                    refund.Company = null;
                }
                // A new number is drawn only when the copy kept a sales area; it is built from the
                // copy's firm, type and new date.
                if (refund.SArea != null)
                {
                    refund.DocNumber = Document.CreateDocumentNumber(this.Session, refund.Firm, refund.DocType, refund.DocDate);
                }
                // Sums are recalculated for the copy and its change flags cleared, so the new date
                // and number do not show as changes.
                refund.RecalculateSum();
                refund.ClearChanged();
                return refund;
            }
            catch (PermissionException exception)
            {
                Log.Write(exception, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Create, base.Session.CurUser.UserID));
                throw;
            }
            catch (Exception exception)
            {
                Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Copies keep this document's type, either refund or refund request.
        /// </summary>
        public DocumentType GetCopiedDocType()
        {
            return DocType;
        }

        /// <summary>
        /// Imports the tasks loaded for this document into its items, after demanding Update on the
        /// firm and UpdateBody on this document; when no tasks exist nothing changes. clearQuantity
        /// is passed through to ImportTasksData, and GetDefaultPrice supplies prices for packs.
        /// </summary>
        public void ImportTasks(bool clearQuantity)
        {
            try
            {
                base.Session.DemandPermission(this.Firm, PermissionObject.DocManager, Permission.Update);
                base.Session.DemandPermission(this, Permission.UpdateBody);
                Task[] tasksPool = Task.LoadTasks(this, base.Session);
                if (tasksPool.Length != 0)
                {
                    bool transactionStarted = false;
                    try
                    {
                        DomainDocumentHelper.DefaultPriceDelegate priceDelegate = new DomainDocumentHelper.DefaultPriceDelegate(this.GetDefaultPrice);
                        // Joins an ongoing session transaction instead of nesting: only a
                        // transaction started here is committed or rolled back here, leaving an
                        // outer one to its owner.
                        if (!base.Session.InTransaction)
                        {
                            base.Session.BeginTransaction();
                            transactionStarted = true;
                        }
                        // Task data is imported and then applied inside the same transaction, so
                        // when this method owns the transaction a failure in either step is rolled
                        // back.
                        DomainDocumentHelper.ImportTasksData(this, clearQuantity, false, priceDelegate, base.Session);
                        DomainDocumentHelper.ApplyTaskImport(this, base.Session);
                        if (transactionStarted)
                        {
                            base.Session.Commit();
                        }
                    }
                    catch (Exception)
                    {
                        if (transactionStarted)
                        {
                            base.Session.Rollback();
                        }
                        // After any failure the items are reloaded through LoadDocumentItems so
                        // the object drops changes made by the failed import; the exception is
                        // then rethrown and logged by the outer handler.
                        this.LoadDocumentItems();
                        throw;
                    }
                }
            }
            catch (PermissionException exception)
            {
                Log.Write(exception, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Create, base.Session.CurUser.UserID));
                throw;
            }
            catch (Exception exception)
            {
                Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Loads a stored document by ID; with loadItems false the constructor loads the items
        /// itself through LoadAndRecalculateSum. The constructor throws for any document type other
        /// than refund or refund request.
        /// </summary>
        public static ExpenditureRefund Load(int docID, bool loadItems, Session session)
        {
            try
            {
                DocumentDataSet inputDataSet = GoodDocument.LoadDocumentData(docID, loadItems, session);
                return new ExpenditureRefund(inputDataSet, loadItems, session);
            }
            catch (NotFoundException exception)
            {
                Log.Write(exception, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Create, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException exception)
            {
                Log.Write(exception, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Create, session.CurUser.UserID));
                throw;
            }
            catch (Exception exception3)
            {
                Log.Write(exception3, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Adds default header rows only for keys that are missing, so values already present
        /// survive. Reference and warrant fields start as DBNull, the sums at 0, the currency from
        /// the session's environment settings, OplataTip at 1 and the relocation limits as the
        /// string "0".
        /// </summary>
        private void AddDefaultRequiredFields()
        {
            DocumentHeaderKey fieldKey = DocumentHeaderKey.IDKlient;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, DBNull.Value);
            }
            fieldKey = DocumentHeaderKey.IDDodOb;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, DBNull.Value);
            }
            fieldKey = DocumentHeaderKey.Summa;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, 0);
            }
            fieldKey = DocumentHeaderKey.SummaNDS;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, 0);
            }
            fieldKey = DocumentHeaderKey.FakSumma;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, 0);
            }
            fieldKey = DocumentHeaderKey.Valuta;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, base.Session.EnviromentSettings.CurrencyName);
            }
            fieldKey = DocumentHeaderKey.IDSklad;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, DBNull.Value);
            }
            fieldKey = DocumentHeaderKey.IDPrcLevel;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, DBNull.Value);
            }
            fieldKey = DocumentHeaderKey.BaseDocID;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, DBNull.Value);
            }
            fieldKey = DocumentHeaderKey.BaseDocNum;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, DBNull.Value);
            }
            fieldKey = DocumentHeaderKey.BaseDocType;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, DBNull.Value);
            }
            fieldKey = DocumentHeaderKey.OplataTip;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, 1);
            }
            fieldKey = DocumentHeaderKey.WarrantNum;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, DBNull.Value);
            }
            fieldKey = DocumentHeaderKey.WarrantDate;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, DBNull.Value);
            }
            fieldKey = DocumentHeaderKey.WarrantRecipient;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, DBNull.Value);
            }
            // Relocation limits default to "0", so the difference bounds read as zero and any
            // nonzero sum difference exceeds them.
            fieldKey = DocumentHeaderKey.RelocationDownLimit;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, "0");
            }
            fieldKey = DocumentHeaderKey.RelocationUpLimit;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, "0");
            }
            fieldKey = DocumentHeaderKey.RelocationPartialDownLimit;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, "0");
            }
            fieldKey = DocumentHeaderKey.RelocationPartialUpLimit;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, "0");
            }
            fieldKey = DocumentHeaderKey.RelocationSumDownLimit;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, "0");
            }
            fieldKey = DocumentHeaderKey.RelocationSumUpLimit;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, "0");
            }
            fieldKey = DocumentHeaderKey.RelocationSumExpected;
            if (!base.IsHeaderFieldExists(fieldKey))
            {
                base.SetHeaderValue(fieldKey, "0");
            }
        }

        /// <summary>
        /// Extends the base check in a fixed order: warehouse, then company (present and accepted
        /// by CheckCompany), then price level. The first failure throws, so a document missing
        /// several values reports only the first of them.
        /// </summary>
        public override void CheckRequiredFieldsValue()
        {
            base.CheckRequiredFieldsValue();
            if (this.Warehouse == null)
            {
                throw new DocumentException(CultureStrings.DocWarehouseIsEmpty);
            }
            if (this.Company == null)
            {
                throw new DocumentException(CultureStrings.DocCompanyIsEmpty);
            }
            DomainDocumentHelper.CheckCompany(this.Company);
            if (this.PrcLevel == null)
            {
                throw new DocumentException(CultureStrings.DocPrcLevelIsEmpty);
            }
        }

        /// <summary>
        /// Guards body edits: a read-only document, or one for which LoadDocIDByParentID returns
        /// any ID for this DocID, cannot be changed, and when checkModifyDocBody is set the session
        /// must also grant UpdateBody on this document. Each call queries the gateway again.
        /// </summary>
        internal override void CheckModifiable()
        {
            if (base.IsReadonly || (base.GetGateway().LoadDocIDByParentID(base.DocID).Length > 0) || (this.checkModifyDocBody && !base.Session.CheckPermission(this, Permission.UpdateBody)))
            {
                throw new DocumentException(string.Format(CultureStrings.DocBodyIsNotModifiable, base.DocName, base.DocNumber));
            }
        }

        /// <summary>
        /// Always reports VAT use as on for this document type.
        /// </summary>
        internal override bool UseVAT
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Header variant of CheckModifiable without the UpdateBody test; the warrant setters use
        /// it, so they stay editable on a document linked to an invoice.
        /// </summary>
        private void CheckHeaderModifiable()
        {
            if (base.IsReadonly || (base.GetGateway().LoadDocIDByParentID(base.DocID).Length > 0))
            {
                throw new DocumentException(string.Format(CultureStrings.DocDataIsNotModifiable, base.DocName, base.DocNumber));
            }
        }

        /// <summary>
        /// Adds the linked-invoice rule to CheckHeaderModifiable; the Company and SArea setters use
        /// it for values inherited from the invoice.
        /// </summary>
        private void CheckInheritedHeaderModifiable()
        {
            if (base.IsReadonly || ((base.GetGateway().LoadDocIDByParentID(base.DocID).Length > 0) || (this.invoice != null)))
            {
                throw new DocumentException(string.Format(CultureStrings.DocDataIsNotModifiable, base.DocName, base.DocNumber));
            }
        }

        /// <summary>
        /// Validates items only when the item collection is already loaded: each item's SumVAT must
        /// be at least its Discount. For example, SumVAT 100 with Discount 120 throws DiscSumTooBig
        /// naming the article, while equal values pass.
        /// </summary>
        protected override void CheckDocItems()
        {
            if (base.documentItems != null)
            {
                foreach (Domain.GoodItem item in this.DocumentItems)
                {
                    if (item.SumVAT < item.Discount)
                    {
                        throw new DocumentException(string.Format(CultureStrings.DiscSumTooBig, item.ArtName));
                    }
                }
            }
        }

        /// <summary>
        /// Price callback for task import: the pack's price at the document's price level, or the
        /// sales area's default alive price level when the first lookup yields no value, and 0 when
        /// neither does. With no PrcLevel the result is 0 without trying the fallback.
        /// </summary>
        private Money GetDefaultPrice(Pack pack)
        {
            Money? nullable = new Money(0);
            if (this.PrcLevel != null)
            {
                nullable = pack.LoadPackPrice(this.PrcLevel);
                if ((this.SArea != null) && (!nullable.HasValue && (this.SArea.DefaultAlivePrcLevel != null)))
                {
                    nullable = pack.LoadPackPrice(this.SArea.DefaultAlivePrcLevel);
                }
            }
            if (!nullable.HasValue)
            {
                nullable = new Money(0);
            }
            return nullable.Value;
        }

        /// <summary>
        /// Reads lazily: the first read with a non-empty IDPrcLevel header loads the level with
        /// LoadAlive and caches it, and later reads return the cache.
        /// </summary>
        public PrcLevel PrcLevel
        {
            get
            {
                if ((this.prcLevel == null) && !base.IsHeaderValueEmpty(DocumentHeaderKey.IDPrcLevel))
                {
                    this.prcLevel = QuaneRen.MP2003.Documents.Domain.PrcLevel.LoadAlive(Convert.ToInt32(base.GetHeaderValue(DocumentHeaderKey.IDPrcLevel)), base.Session);
                }
                return this.prcLevel;
            }
            // Private setter writes the cache and the header together with no checks; public
            // changes go through SetPrcLevel.
            private set
            {
                this.prcLevel = value;
                if (value != null)
                {
                    base.SetHeaderValue(DocumentHeaderKey.IDPrcLevel, value.PrcLevelID);
                }
                else
                {
                    base.SetHeaderValue(DocumentHeaderKey.IDPrcLevel, DBNull.Value);
                }
            }
        }

        /// <summary>
        /// Changes the price level after demanding modify permission; a null argument or a
        /// read-only document throws. A document linked to an invoice whose supplier has a purchase
        /// price level must keep that level. Unlike the Warehouse setter it tests only IsReadonly,
        /// not CheckModifiable.
        /// </summary>
        public void SetPrcLevel(PrcLevel newPrcLevel, bool resetPrice)
        {
            try
            {
                if (newPrcLevel == null)
                {
                    throw new ArgumentNullException("newPrcLevel");
                }
                this.DemandModifyPermission();
                if (base.IsReadonly)
                {
                    throw new DocumentException(string.Format(CultureStrings.DocDataIsNotModifiable, base.DocName, base.DocNumber));
                }
                if (((this.Invoice != null) && (this.Invoice.Supplier.PurchPrcLevel != null)) && ((this.Invoice.Supplier.PurchPrcLevel != newPrcLevel) && (newPrcLevel != null)))
                {
                    throw new DocumentException(CultureStrings.DocParentPrcLevelMismatch);
                }
                this.PrcLevel = newPrcLevel;
                // With resetPrice the item prices are reset from the new level, also passing the
                // sales area's default alive price level.
                if (resetPrice)
                {
                    DomainDocumentHelper.ResetPrice(this, newPrcLevel, this.SArea.DefaultAlivePrcLevel, base.Session);
                }
            }
            catch (PermissionException exception)
            {
                Log.Write(exception, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Create, base.Session.CurUser.UserID));
                throw;
            }
            catch (Exception exception)
            {
                Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Demands modify permission and rejects changes once an invoice is cached. Reading
        /// this.Invoice in the mismatch test can load and cache the invoice from BaseDocID, after
        /// which further Company or SArea changes are rejected. A non-null value must pass
        /// CheckCompany before IDKlient is written, and the field is updated last, so a failed
        /// check leaves header and field as they were.
        /// </summary>
        public Company Company
        {
            get
            {
                return this.company;
            }
            set
            {
                try
                {
                    this.DemandModifyPermission();
                    this.CheckInheritedHeaderModifiable();
                    if (((this.Invoice != null) && (this.Invoice.Supplier != this.Company)) && (this.Company != null))
                    {
                        throw new DocumentException(CultureStrings.DocParentCompanyMismatch);
                    }
                    if (value != null)
                    {
                        DomainDocumentHelper.CheckCompany(value);
                        base.SetHeaderValue(DocumentHeaderKey.IDKlient, value.CompanyID);
                    }
                    else
                    {
                        base.SetHeaderValue(DocumentHeaderKey.IDKlient, DBNull.Value);
                    }
                    this.company = value;
                }
                catch (PermissionException exception)
                {
                    Log.Write(exception, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Create, base.Session.CurUser.UserID));
                    throw;
                }
                catch (Exception exception)
                {
                    Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// The primary warehouse of this document is its own Warehouse.
        /// </summary>
        public override QuaneRen.MP2003.Documents.Domain.Warehouse PrimaryWarehouse
        {
            get
            {
                return this.Warehouse;
            }
        }

        /// <summary>
        /// The setter uses CheckModifiable, so read-only state, documents found by
        /// LoadDocIDByParentID and, for invoice-derived documents, missing UpdateBody permission
        /// all block it; the SArea setter also goes through here.
        /// </summary>
        public QuaneRen.MP2003.Documents.Domain.Warehouse Warehouse
        {
            get
            {
                return this.warehouse;
            }
            set
            {
                this.DemandModifyPermission();
                this.CheckModifiable();
                this.warehouse = value;
                if (value != null)
                {
                    base.SetHeaderValue(DocumentHeaderKey.IDSklad, value.WarehouseID);
                }
                else
                {
                    base.SetHeaderValue(DocumentHeaderKey.IDSklad, DBNull.Value);
                }
            }
        }

        /// <summary>
        /// The setter requires a non-null, non-zero sales area that has a warehouse. When an
        /// invoice is linked and this document already has a firm, the area's firm must match the
        /// invoice's firm. After the base update the document's warehouse is replaced with the
        /// area's warehouse.
        /// </summary>
        public override SArea SArea
        {
            get
            {
                return base.SArea;
            }
            set
            {
                try
                {
                    this.DemandModifyPermission();
                    this.CheckInheritedHeaderModifiable();
                    if (value == null)
                    {
                        throw new ArgumentNullException(CultureStrings.SAreaArgumentIsNull);
                    }
                    if (value.IsZeroSArea)
                    {
                        throw new DocumentException(CultureStrings.SAreaArgumentIsZerro);
                    }
                    if (value.Warehouse == null)
                    {
                        throw new DocumentException(CultureStrings.SAreaWarehouseIsNull);
                    }
                    if (((this.Invoice != null) && (this.Invoice.Firm != value.Firm)) && (this.Firm != null))
                    {
                        throw new DocumentException(CultureStrings.DocParentFirmMismatch);
                    }
                    base.SArea = value;
                    this.Warehouse = value.Warehouse;
                }
                catch (PermissionException exception)
                {
                    Log.Write(exception, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Create, base.Session.CurUser.UserID));
                    throw;
                }
                catch (Exception exception)
                {
                    Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// Stored as the integer value of the enum in OplataTip, read back as a string and
        /// converted, so a non-numeric header throws on read; the private setter is used by the
        /// Create methods.
        /// </summary>
        public PaymentSchemeType PaymentSchemeType
        {
            get
            {
                try
                {
                    return (PaymentSchemeType) Convert.ToInt32(base.GetHeaderStringValue(DocumentHeaderKey.OplataTip));
                }
                catch (Exception exception)
                {
                    Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                    throw;
                }
            }
            private set
            {
                try
                {
                    base.SetHeaderValue(DocumentHeaderKey.OplataTip, (int) value);
                }
                catch (Exception exception)
                {
                    Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// An empty header reads as an empty string. The setter uses CheckHeaderModifiable, so a
        /// warrant number can still be set on a document linked to an invoice, but not on a
        /// read-only one or one with IDs from LoadDocIDByParentID.
        /// </summary>
        public string WarrantNumber
        {
            get
            {
                try
                {
                    if (base.IsHeaderValueEmpty(DocumentHeaderKey.WarrantNum))
                    {
                        return "";
                    }
                    return base.GetHeaderStringValue(DocumentHeaderKey.WarrantNum);
                }
                catch (Exception exception)
                {
                    Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                    throw;
                }
            }
            set
            {
                try
                {
                    this.DemandModifyPermission();
                    this.CheckHeaderModifiable();
                    base.SetHeaderValue(DocumentHeaderKey.WarrantNum, value);
                }
                catch (PermissionException exception)
                {
                    Log.Write(exception, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Create, base.Session.CurUser.UserID));
                    throw;
                }
                catch (Exception exception)
                {
                    Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// Kept in the header as a string produced by DateTimeHelper.ToLogDate and parsed back with
        /// LogToDate; null is stored as DBNull, and an empty header reads as null.
        /// </summary>
        public DateTime? WarrantDate
        {
            get
            {
                try
                {
                    if (base.IsHeaderValueEmpty(DocumentHeaderKey.WarrantDate))
                    {
                        return null;
                    }
                    return new DateTime?(DateTimeHelper.LogToDate(base.GetHeaderStringValue(DocumentHeaderKey.WarrantDate)));
                }
                catch (Exception exception)
                {
                    Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                    throw;
                }
            }
            set
            {
                try
                {
                    this.DemandModifyPermission();
                    this.CheckHeaderModifiable();
                    if (!value.HasValue)
                    {
                        base.SetHeaderValue(DocumentHeaderKey.WarrantDate, DBNull.Value);
                    }
                    else
                    {
                        base.SetHeaderValue(DocumentHeaderKey.WarrantDate, DateTimeHelper.ToLogDate(value.Value));
                    }
                }
                catch (PermissionException exception)
                {
                    Log.Write(exception, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Create, base.Session.CurUser.UserID));
                    throw;
                }
                catch (Exception exception)
                {
                    Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// Same rules as WarrantNumber: an empty header reads as an empty string, and writes need
        /// modify permission and a header that CheckHeaderModifiable allows.
        /// </summary>
        public string WarrantRecipient
        {
            get
            {
                try
                {
                    if (base.IsHeaderValueEmpty(DocumentHeaderKey.WarrantRecipient))
                    {
                        return "";
                    }
                    return base.GetHeaderStringValue(DocumentHeaderKey.WarrantRecipient);
                }
                catch (Exception exception)
                {
                    Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                    throw;
                }
            }
            set
            {
                try
                {
                    this.DemandModifyPermission();
                    this.CheckHeaderModifiable();
                    base.SetHeaderValue(DocumentHeaderKey.WarrantRecipient, value);
                }
                catch (PermissionException exception)
                {
                    Log.Write(exception, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Create, base.Session.CurUser.UserID));
                    throw;
                }
                catch (Exception exception)
                {
                    Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads the Summa header, defaulted to 0 by AddDefaultRequiredFields, as a decimal Money;
        /// this class has no setter for it.
        /// </summary>
        public Money Sum
        {
            get
            {
                try
                {
                    return new Money(Convert.ToDecimal(base.GetHeaderValue(DocumentHeaderKey.Summa)));
                }
                catch (Exception exception)
                {
                    Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads the SummaNDS header, also defaulted to 0, as a decimal Money.
        /// </summary>
        public Money SumVAT
        {
            get
            {
                try
                {
                    return new Money(Convert.ToDecimal(base.GetHeaderValue(DocumentHeaderKey.SummaNDS)));
                }
                catch (Exception exception)
                {
                    Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads the SummaRevised header, not Summa, as a decimal Money.
        /// </summary>
        public Money SumTotal
        {
            get
            {
                try
                {
                    return new Money(Convert.ToDecimal(base.GetHeaderValue(DocumentHeaderKey.SummaRevised)));
                }
                catch (Exception exception)
                {
                    Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads SummaNDSRevised; HasSumTotalVATDifference compares this value against
        /// ExpectedTotalSumVAT.
        /// </summary>
        public Money SumTotalVAT
        {
            get
            {
                try
                {
                    return new Money(Convert.ToDecimal(base.GetHeaderValue(DocumentHeaderKey.SummaNDSRevised)));
                }
                catch (Exception exception)
                {
                    Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// Count bound stored as text: an empty header reads 0, otherwise the text is parsed with
        /// Convert.ToInt32, which throws FormatException for non-integer text such as "1.5";
        /// failures are logged without log info and rethrown. The private setter writes the int
        /// directly.
        /// </summary>
        public int LowDifferenceBound
        {
            get
            {
                try
                {
                    if (base.IsHeaderValueEmpty(DocumentHeaderKey.RelocationDownLimit))
                    {
                        return 0;
                    }
                    return Convert.ToInt32(base.GetHeaderStringValue(DocumentHeaderKey.RelocationDownLimit));
                }
                catch (Exception exception)
                {
                    Log.Write(exception, null);
                    throw;
                }
            }
            private set
            {
                base.SetHeaderValue(DocumentHeaderKey.RelocationDownLimit, value);
            }
        }

        /// <summary>
        /// Upper counterpart of LowDifferenceBound, read from RelocationUpLimit with the same
        /// parsing and empty-header rule.
        /// </summary>
        public int HiDifferenceBound
        {
            get
            {
                try
                {
                    if (base.IsHeaderValueEmpty(DocumentHeaderKey.RelocationUpLimit))
                    {
                        return 0;
                    }
                    return Convert.ToInt32(base.GetHeaderStringValue(DocumentHeaderKey.RelocationUpLimit));
                }
                catch (Exception exception)
                {
                    Log.Write(exception, null);
                    throw;
                }
            }
            private set
            {
                base.SetHeaderValue(DocumentHeaderKey.RelocationUpLimit, value);
            }
        }

        /// <summary>
        /// Partial lower bound from RelocationPartialDownLimit, parsed the same way as
        /// LowDifferenceBound.
        /// </summary>
        public int LowPartialDifferenceBound
        {
            get
            {
                try
                {
                    if (base.IsHeaderValueEmpty(DocumentHeaderKey.RelocationPartialDownLimit))
                    {
                        return 0;
                    }
                    return Convert.ToInt32(base.GetHeaderStringValue(DocumentHeaderKey.RelocationPartialDownLimit));
                }
                catch (Exception exception)
                {
                    Log.Write(exception, null);
                    throw;
                }
            }
            private set
            {
                base.SetHeaderValue(DocumentHeaderKey.RelocationPartialDownLimit, value);
            }
        }

        /// <summary>
        /// Partial upper bound from RelocationPartialUpLimit, parsed the same way as
        /// LowDifferenceBound.
        /// </summary>
        public int HiPartialDifferenceBound
        {
            get
            {
                try
                {
                    if (base.IsHeaderValueEmpty(DocumentHeaderKey.RelocationPartialUpLimit))
                    {
                        return 0;
                    }
                    return Convert.ToInt32(base.GetHeaderStringValue(DocumentHeaderKey.RelocationPartialUpLimit));
                }
                catch (Exception exception)
                {
                    Log.Write(exception, null);
                    throw;
                }
            }
            private set
            {
                base.SetHeaderValue(DocumentHeaderKey.RelocationPartialUpLimit, value);
            }
        }

        /// <summary>
        /// Lower money bound: an empty header gives a default Money, otherwise the text is parsed
        /// as an int and wrapped. HasSumTotalVATDifference compares the shortfall of SumTotalVAT
        /// below ExpectedTotalSumVAT against it.
        /// </summary>
        public Money LowDifferenceSumTotalVATBound
        {
            get
            {
                try
                {
                    if (base.IsHeaderValueEmpty(DocumentHeaderKey.RelocationSumDownLimit))
                    {
                        return new Money();
                    }
                    return new Money(Convert.ToInt32(base.GetHeaderStringValue(DocumentHeaderKey.RelocationSumDownLimit)));
                }
                catch (Exception exception)
                {
                    Log.Write(exception, null);
                    throw;
                }
            }
            // The private setter still demands modify permission and runs CheckModifiable before
            // storing the Amount.
            private set
            {
                try
                {
                    this.DemandModifyPermission();
                    this.CheckModifiable();
                    base.SetHeaderValue(DocumentHeaderKey.RelocationSumDownLimit, value.Amount);
                }
                catch (PermissionException exception)
                {
                    Log.Write(exception, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Create, base.Session.CurUser.UserID));
                    throw;
                }
                catch (Exception exception)
                {
                    Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// Upper money bound, parsed like the lower one; HasSumTotalVATDifference compares the
        /// excess of SumTotalVAT over ExpectedTotalSumVAT against it.
        /// </summary>
        public Money HiDifferenceSumTotalVATBound
        {
            get
            {
                try
                {
                    if (base.IsHeaderValueEmpty(DocumentHeaderKey.RelocationSumUpLimit))
                    {
                        return new Money();
                    }
                    return new Money(Convert.ToInt32(base.GetHeaderStringValue(DocumentHeaderKey.RelocationSumUpLimit)));
                }
                catch (Exception exception)
                {
                    Log.Write(exception, null);
                    throw;
                }
            }
            // The private setter still demands modify permission and runs CheckModifiable before
            // storing the Amount.
            private set
            {
                try
                {
                    this.DemandModifyPermission();
                    this.CheckModifiable();
                    base.SetHeaderValue(DocumentHeaderKey.RelocationSumUpLimit, value.Amount);
                }
                catch (PermissionException exception)
                {
                    Log.Write(exception, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Create, base.Session.CurUser.UserID));
                    throw;
                }
                catch (Exception exception)
                {
                    Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// Expected total read from RelocationSumExpected and parsed like the money bounds; this
        /// class has no setter for it.
        /// </summary>
        public Money ExpectedTotalSumVAT
        {
            get
            {
                try
                {
                    if (base.IsHeaderValueEmpty(DocumentHeaderKey.RelocationSumExpected))
                    {
                        return new Money();
                    }
                    return new Money(Convert.ToInt32(base.GetHeaderStringValue(DocumentHeaderKey.RelocationSumExpected)));
                }
                catch (Exception exception)
                {
                    Log.Write(exception, null);
                    throw;
                }
            }
        }

        /// <summary>
        /// Since the constructor accepts only the refund and refund-request types, this is true
        /// only for ExpenditureRefundRequest.
        /// </summary>
        public bool CheckQuantityDifference
        {
            get
            {
                return (this.DocType != DocumentType.ExpenditureRefund);
            }
        }

        /// <summary>
        /// True when difference checking applies and at least one item reports a quantity
        /// difference; the loop stops at the first such item.
        /// </summary>
        public bool HasQuantityDifference
        {
            get
            {
                if (!this.CheckQuantityDifference)
                {
                    return false;
                }
                foreach (Domain.GoodItem item in this.DocumentItems)
                {
                    if (item.HasQuantityDifference)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Plain refunds never report a sum difference. Otherwise diff = expected minus actual, and
        /// it counts when a positive diff exceeds the low bound or a negative diff's size exceeds
        /// the high bound. Example: expected 1000, actual 950, low 30 gives 50 &gt; 30, so true;
        /// expected 950, actual 1000, high 100 gives -50, not above 30, then 50 &gt; 100 is false.
        /// </summary>
        public bool HasSumTotalVATDifference
        {
            get
            {
                if (this.DocType == DocumentType.ExpenditureRefund)
                {
                    return false;
                }
                int amount = this.ExpectedTotalSumVAT.Amount;
                amount -= this.SumTotalVAT.Amount;
                if (amount > this.LowDifferenceSumTotalVATBound.Amount)
                {
                    return true;
                }
                amount = -amount;
                return (amount > this.HiDifferenceSumTotalVATBound.Amount);
            }
        }

        /// <summary>
        /// Reads the FakSumma header, defaulted to 0, as a decimal Money.
        /// </summary>
        public Money DiscountSum
        {
            get
            {
                try
                {
                    return new Money(Convert.ToDecimal(base.GetHeaderValue(DocumentHeaderKey.FakSumma)));
                }
                catch (Exception exception)
                {
                    Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// Currency name from the Valuta header; it defaults to the session's currency and is
        /// overwritten from the invoice when the document is derived.
        /// </summary>
        public string DocCurrencyName
        {
            get
            {
                return base.GetHeaderStringValue(DocumentHeaderKey.Valuta);
            }
            private set
            {
                base.SetHeaderValue(DocumentHeaderKey.Valuta, value);
            }
        }

        /// <summary>
        /// Resolves the base document lazily: the cached field first, then null when BaseDocID is
        /// empty; otherwise the document is loaded without items and cast to Invoice, which throws
        /// InvalidCastException for another type. The result is cached.
        /// </summary>
        public Invoice Invoice
        {
            get
            {
                try
                {
                    if (this.invoice != null)
                    {
                        return this.invoice;
                    }
                    if (base.IsHeaderValueEmpty(DocumentHeaderKey.BaseDocID))
                    {
                        return null;
                    }
                    int docID = Convert.ToInt32(base.GetHeaderValue(DocumentHeaderKey.BaseDocID));
                    this.invoice = (Invoice) QuaneRen.MP2003.Documents.Domain.Document.LoadDocument(docID, false, base.Session);
                    return this.invoice;
                }
                catch (Exception exception)
                {
                    Log.Write(exception, null);
                    throw;
                }
            }
            // One-shot private setter: null is rejected, and so is a second link, tested through
            // the property so a link already stored in BaseDocID also counts. It writes BaseDocID,
            // BaseDocNum and BaseDocType together.
            private set
            {
                if (value == null)
                {
                    throw new DocumentException(CultureStrings.InvoiceIsNull);
                }
                if (this.Invoice != null)
                {
                    throw new DocumentException(CultureStrings.InvoiceSetInvalidCall);
                }
                this.invoice = value;
                base.SetHeaderValue(DocumentHeaderKey.BaseDocID, this.invoice.DocID);
                base.SetHeaderValue(DocumentHeaderKey.BaseDocNum, this.invoice.DocNumber);
                base.SetHeaderValue(DocumentHeaderKey.BaseDocType, (int) this.invoice.DocType);
            }
        }

        /// <summary>
        /// Returns the stored BaseDocNum without loading the invoice; for a copy made by
        /// CopyDocument it is an empty string.
        /// </summary>
        public string InvoiceNumber
        {
            get
            {
                try
                {
                    return base.GetHeaderStringValue(DocumentHeaderKey.BaseDocNum);
                }
                catch (Exception exception)
                {
                    Log.Write(exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, base.Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// Task import receives this document itself as its GoodDocument.
        /// </summary>
        GoodDocument ITaskProvider.Document
        {
            get
            {
                return this;
            }
        }
    }
}
