/*
 * Models a transfer of goods between two warehouses as a header-and-items document built on
 * GoodDocument. The static Load and Create methods produce a DocumentDataSet and hand it to the
 * internal constructor. The constructor accepts only the Transfer and CopyTransfer types, adds any
 * missing header keys with defaults and resolves the source and target warehouses from their
 * header IDs. Properties read and write header values by key, mostly after permission and
 * modifiability checks, and keep the cached warehouse and invoice objects in step with their IDs.
 * Copying, task import, tolerance checks and Close build on these pieces, and most members log an
 * exception before rethrowing it.
 */
using System;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Globals;
using UP = QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.Documents.Domain
{	
    /// <summary>
	/// Класс представляет документ перемещения.
	/// </summary>
	public sealed class Relocation : GoodDocument, ITaskProvider, ICopyProvider, IQuantityDifferenceSupport
	{
		#region Fields
        /// <summary>
        /// Cached source warehouse. The constructor loads it from the SourceWarehouseID header, and
        /// the SArea and SourceWarehouse setters update this field and that header together. Null
        /// means no source warehouse is set yet, which CheckRequiredFieldsValue rejects.
        /// </summary>
        private Warehouse sourceWarehouse = null;
 
        /// <summary>
        /// Cached target warehouse. It is loaded from the DestWarehouseId header in the constructor
        /// and updated together with that header by the TargetWarehouse setter.
        /// </summary>
        private Warehouse targetWarehouse = null;

		/// <summary>
		/// Lazy cache for the linked invoice. The Invoice getter fills it on first read from the
		/// InvoiceID header, or the private setter fills it when the document is formed from an
		/// invoice. It stays null when no invoice is linked.
		/// </summary>
		private Invoice invoice = null;

		#endregion
		
		#region Constructors
            /// <summary>
            /// Builds the domain object from a data set that is already filled. Any document type
            /// other than Transfer or CopyTransfer throws DocumentException. itemsLoaded says
            /// whether the set already holds the item rows. When it is false, the items and totals
            /// come from LoadAndRecalculateSum instead of the set.
            /// </summary>
            internal Relocation(DocumentDataSet inputDataSet, bool itemsLoaded, Session session) : 
                base(inputDataSet, true, session)
		{
			DocumentType docType = this.DocType;
			switch(docType) 
			{
				case DocumentType.Transfer:
				case DocumentType.CopyTransfer:
					// Runs before any header is read, so every key that the properties below rely
					// on exists. Keys already present in loaded data keep their stored values.
					AddDefaultRequiredFields();
					// A warehouse is loaded only when its header holds a value. Otherwise the
					// cached field stays null until a setter assigns one.
					if (!IsHeaderValueEmpty(DocumentHeaderKey.SourceWarehouseID))
					{
						this.sourceWarehouse = Warehouse.Load(Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.SourceWarehouseID)), session);
					}
					if (!IsHeaderValueEmpty(DocumentHeaderKey.DestWarehouseId))
					{
						this.targetWarehouse = Warehouse.Load(Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.DestWarehouseId)), session);
					}

					// If the items came with the data set, they are taken from it and the totals
					// are recomputed from them. Otherwise they are loaded together with the sum.
					if (itemsLoaded) 
					{
						SetDocumentItems(inputDataSet);
						RecalculateSum();
					}
					else
					{
						LoadAndRecalculateSum();
					}

					// Change tracking is reset last, so the defaults and recalculated totals
					// written during construction are not reported as changes of the document.
					ClearChanged();
					break;

                default:
					// The message is formatted with the rejected type. Loading a document of any
					// other type through this class therefore fails here.
					throw new DocumentException(String.Format(CultureStrings.CreateRelocation,docType));
			}
        }

        /// <summary>
		/// Загружает документ перемещения по идентификатору документа.
		/// </summary>
		/// <param name="docID">Идентификатор документа.</param>
		/// <param name="loadItems">Флаг, нужна ли загрузка позиций.</param>
		/// <returns>Созданный экземпляр документа перемещения.</returns>
		/// <exception cref="NotFoundException">Документ не найден.</exception>
		/// <exception cref="DocumentException">Общая ошибка при работе с документом.</exception>
		/// <exception cref="ArgumentNullException">Аргумент равен null.</exception>
		/// <exception cref="PermissionException">Нет прав доступа к действию.</exception>
		public static Relocation Load(int docID, bool loadItems, Session session)
		{
			// Reads the document data by ID, with or without item rows, and wraps it. Each catch
			// below logs and rethrows with the original stack. Not-found and permission errors are
			// logged with the Error message type under the Load event code, and anything else
			// under CommonSavingError.
			try 
			{
                DocumentDataSet inputDataSet = GoodDocument.LoadDocumentData(docID, loadItems, session);
                return new Relocation(inputDataSet, loadItems, session);
            }
			catch (NotFoundException e)
			{
				Log.Write(e, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, session.CurUser.UserID));
				throw;
			}
			catch (PermissionException e)
			{
				Log.Write(e, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, session.CurUser.UserID));
				throw;
			}
			catch (Exception e)
			{
				// Any other failure ends up here, including the DocumentException the constructor
				// throws for a wrong document type.
				Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, session.CurUser.UserID));
				throw;
			}
		}

        /// <summary>
		/// Создает новый документ перемещения.
		/// </summary>
		/// <param name="session">Сессия.</param>
		/// <returns>Созданный экземпляр документа перемещения.</returns>
		/// <exception cref="NotFoundException">Документ не найден.</exception>
		/// <exception cref="DocumentException">Общая ошибка при работе с документом.</exception>
		/// <exception cref="ArgumentNullException">Сессия пользователя не установлена.</exception>
		/// <exception cref="PermissionException">Нет прав доступа к действию.</exception>
		public static Relocation Create(Session session)
		{
			// This is checked before the try block because every catch handler reads
			// session.CurUser for its log entry.
			if (session == null)
			{
				throw new ArgumentNullException(CultureStrings.SessionIsNull);
			}

			try 
			{
                // Requires the Add right on relocations. A refusal raises PermissionException,
                // which the matching handler logs and rethrows.
                session.DemandPermission(UP.PermissionObject.Relocation, UP.Permission.Add);
				
				// The new data set has type Transfer and is passed with itemsLoaded true, so the
				// constructor takes the items from the set instead of querying for them.
				DocumentDataSet inputDataSet = DomainDocumentHelper.CreateNewDocument(DocumentType.Transfer, session);

                return new Relocation(inputDataSet, true, session);
			}
			catch (NotFoundException e)
			{
				Log.Write(e, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, session.CurUser.UserID));
				throw;
			}
			catch (PermissionException e)
			{
				Log.Write(e, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, session.CurUser.UserID));
				throw;
			}
			catch (Exception e)
			{
				Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, session.CurUser.UserID));
				throw;
			}
		}

        /// <summary>
        /// Создает новый документ перемещения из накладной.
        /// </summary>
        /// <param name="session">Сессия.</param>
        /// <param name="invoice">Накладная.</param>
        /// <returns>Документ перемещения.</returns>
        /// <exception cref="System.ArgumentNullException">Аргумент <i>session</i> равен <b>null</b>.</exception>
        /// <exception cref="DocumentException">Если фирма или складская зона, относящиеся к документу, удалены.</exception>
        /// <exception cref="PermissionException">Если у пользователя нет прав для выполнения операции.</exception>
        public static Relocation Create(Session session, Invoice invoice)
        {
            // Checked outside the try block for the same reason as in Create(session): the
            // handlers dereference session to log.
            if (session == null)
            {
                throw new ArgumentNullException(CultureStrings.SessionIsNull);
            }

            try
            {
                // Forming a relocation from another document needs FormFromDocument. With a null
                // invoice the call falls through to Create(session), which also demands the Add
                // right, so a plain empty relocation results.
                session.DemandPermission(UP.PermissionObject.Relocation, 
                    UP.Permission.FormFromDocument);

                if (invoice == null)
                {
                    return Relocation.Create(session);
                }
				
                // A deleted firm or storage area on the invoice stops the creation before any
                // document is built. The message names the Transfer document type.
                if (invoice.Firm.IsDeleted)
                {
                    string message = String.Format(CultureStrings.CreateDocFirmDeleted,
                        DocumentHelper.GetDocName(DocumentType.Transfer));
                    throw new DocumentException(message);
                }

                if (invoice.SArea.IsDeleted)
                {
                    string message = String.Format(CultureStrings.CreateDocSAreaDeleted,
                        DocumentHelper.GetDocName(DocumentType.Transfer));
                    throw new DocumentException(message);
                }

                DocumentDataSet inputDataSet = DomainDocumentHelper.CreateNewDocument(DocumentType.Transfer, session);
                Relocation doc = new Relocation(inputDataSet, true, session);

                // Фирму и тип документа мы не можем изменить, поле не доступно для изменения.
                doc.DocNumber = Document.CreateDocumentNumber(session, invoice.Firm, doc.DocType, doc.DocDate);
                // The number is generated first from the invoice's firm. The SArea setter then
                // validates the area and copies the area's warehouse into the source warehouse
                // field and header. The invoice is linked only further down, after this
                // assignment.
                doc.SArea = invoice.SArea;
                doc.DocCurrencyName = invoice.DocCurrencyName;
                // Overwrites the warehouse that the SArea setter just took from the area, so the
                // source becomes the invoice's own warehouse. If these two lines were swapped, the
                // area's warehouse would remain instead.
                doc.SourceWarehouse = invoice.Warehouse;

                //перемещаем документные позиции
                doc.DocumentItems.Clear();
                // Each invoice item is copied into a fresh row of this document's data set and
                // re-pointed at the new DocID. The list was cleared first, so only the invoice
                // items remain. An invoice without items yields a relocation with no items.
                foreach (GoodItem item in invoice.DocumentItems)
                {
                    DocumentDataSet.LOCALDOCITEMSRow row = inputDataSet.LOCALDOCITEMS.NewLOCALDOCITEMSRow();
                    item.SetRowData(row);
                    row.DOCID = doc.DocID;
                    GoodItem newItem = doc.CreateDocumentItem(row);
                    doc.DocumentItems.Add(newItem);
                }

                // The invoice is linked after the items. The private setter allows only one link
                // and writes the InvoiceID, InvoiceNumber and InvoiceRoute headers. Totals are
                // then recomputed from the copied items, and change tracking is reset so the new
                // document reports no edits.
                doc.Invoice = invoice;
                doc.RecalculateSum();
                doc.ClearChanged();


                return doc;
            }
            catch (NotFoundException e)
            {
                Log.Write(e, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException e)
            {
                Log.Write(e, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, session.CurUser.UserID));
                throw;
            }
        }
        #endregion Constructors
		
		#region Methods

        /// <summary>
		/// Создает копию документа.
		/// </summary>
		/// <returns>Документ.</returns>
		/// <exception cref="DocumentException">Общая ошибка при работе с документом.</exception>
		/// <exception cref="PermissionException">Нет прав доступа к действию.</exception>
		public Document CopyDocument()
		{
			try
			{
                // Copying yields a new relocation, so the general Add right on relocations is
                // demanded instead of a right on this document.
                Session.DemandPermission(UP.PermissionObject.Relocation, UP.Permission.Add);

                // Required fields are validated before copying. A source lacking either warehouse,
                // having both warehouses equal, or lacking the responsible users when it is not a
                // CopyTransfer cannot be copied.
                CheckRequiredFieldsValue();

                DocumentDataSet inputDataSet = this.CreateDocumentCopy();

                // Устанавливаем тип и статус документа
                inputDataSet.LOCALDOC.Rows[0][SyncConst.LocalDoc.DocType] = (int)DocumentType.Transfer;
                // The copy is forced to type Transfer and status Added, whatever the source's type
                // and status are.
                inputDataSet.LOCALDOC.Rows[0][SyncConst.LocalDoc.DocStatus] = (int)DocumentStatus.Added;

                // Очищаем ссылку на накладную
                foreach (DocumentDataSet.LOCALDOCHEADERRow h in inputDataSet.LOCALDOCHEADER.Rows)
                {
                    // The invoice link is dropped: the ID is set to null and the number is
                    // blanked. As a result the copy's Invoice getter returns null, and its
                    // InvoiceNumber reads as an empty string.
                    if (h.FIELDKEY == ((int)DocumentHeaderKey.InvoiceID))
                    {
                        h.SetFIELDVALUENull();
			        }
                    if (h.FIELDKEY == ((int)DocumentHeaderKey.InvoiceNumber))
                    {
                        h.FIELDVALUE = "";
                    }
                }

                // The first LOCALDOC row holds the copy's document fields, typed here so its
                // SAREAID can be checked and cleared.
                DocumentDataSet.LOCALDOCRow localDocRow = (DocumentDataSet.LOCALDOCRow)inputDataSet.LOCALDOC.Rows[0];

                // проверим SAREAID - может у нас нет такой 
                if (!SArea.IsAlive(localDocRow.SAREAID, Session))
                {
                    // When the storage area no longer exists, the area reference, the firm header
                    // and both warehouse headers are cleared together. The copy then starts
                    // without an area, and its number is not regenerated below.
                    localDocRow.SetSAREAIDNull();
                    DomainDocumentHelper.ClearFirmHeader(inputDataSet.LOCALDOCHEADER);
                    DomainDocumentHelper.ClearSecondaryWarehouseHeader(inputDataSet.LOCALDOCHEADER);
                    DomainDocumentHelper.ClearPrimaryWarehouseHeader(inputDataSet.LOCALDOCHEADER);
                }

                // The warehouse IDs are read from this document's headers, not the copy's. A
                // warehouse that is no longer alive is cleared in the copy's header only. The
                // other warehouse is kept.
                if (!IsHeaderValueEmpty(DocumentHeaderKey.DestWarehouseId))
                {
                    int wid2 = Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.DestWarehouseId));
                    if (!QuaneRen.MP2003.Documents.Domain.Warehouse.IsAlive(wid2, Session))
                    {
                        DomainDocumentHelper.ClearSecondaryWarehouseHeader(inputDataSet.LOCALDOCHEADER);
                    }
                }

                if (!IsHeaderValueEmpty(DocumentHeaderKey.SourceWarehouseID))
                {
                    int wid1 = Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.SourceWarehouseID));
                    if (!QuaneRen.MP2003.Documents.Domain.Warehouse.IsAlive(wid1, Session))
                    {
                        DomainDocumentHelper.ClearPrimaryWarehouseHeader(inputDataSet.LOCALDOCHEADER);
                    }
                }
            
                // Constructing from the adjusted data set loads whichever warehouse IDs survived
                // into the new object's cached fields.
                Relocation newDoc = new Relocation(inputDataSet, true, Session);
                // The copy is dated now. It gets a fresh number only if it kept a storage area,
                // because the number is built from the firm, type and date.
                newDoc.DocDate = System.DateTime.Now;
                if (newDoc.SArea != null)
                {
                    newDoc.DocNumber = Document.CreateDocumentNumber(Session, newDoc.Firm, newDoc.DocType, newDoc.DocDate);
                }

                // очищаем претензии
                newDoc.SourceUserID = null;
                // Setting SourceUserID to null on the line above already nulls the full-name
                // header, and this line then writes an empty string over it. The same pair of
                // steps follows for the target user.
                newDoc.SourceUserFullName = "";

                newDoc.TargetUserID = null;
                newDoc.TargetUserFullName = "";

                // Обнуляем ожидаемое количество упаковок в документе
                foreach (GoodItem item in newDoc.DocumentItems)
                {
                    // Expected pack quantities are zeroed on every item, so the copy starts
                    // without any expectation carried over from the source.
                    item.SetZeroPackExpectedQuantity();
                }

                // Totals are recomputed after the item changes, and tracking is cleared so the
                // copy is returned as an unedited new document.
                newDoc.RecalculateSum();
                newDoc.ClearChanged();

                return newDoc;
			}
			catch (PermissionException e)
			{
				Log.Write(e, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, Session.CurUser.UserID));
				throw;
			}
			catch (Exception e)
			{
				Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Возвращает тип документа, который будет создан при копировании.
		/// </summary>
		/// <returns>Тип документа, который будет создан при копировании.</returns>
		public DocumentType GetCopiedDocType()
		{
			// Returns the current document's own type, as it is.
			return DocType;
		}

		#endregion Methods

		#region Properties

        /// <summary>
		/// Возвращает или устанавливает складскую зону в документе.
		/// </summary>
		/// <remarks>Устанавливает склад для каждой передаваемой складской зоны.</remarks>
		/// <exception cref="ArgumentNullException">Передаваемая складская зона является <see langword="null"/>.</exception>
		/// <exception cref="DocumentException">Складская зона равна нулевой.</exception>
		/// <exception cref="DocumentException">Склад не указан для складской зоны.</exception>
		/// <exception cref="PermissionException">У пользователя нет прав для установки складской зоны в документе.</exception>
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
					// The checks run in a fixed order: modify right, modifiability, then null,
					// zero area, area without a warehouse and invoice firm mismatch. Each failure
					// throws before anything is written.
					DemandModifyPermission();
					CheckModifiable();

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

                    // The firm check applies only when an invoice is linked and the document
                    // already has a firm. Reading Invoice here may load it from the InvoiceID
                    // header. For example, on a document with no firm yet, any area with a
                    // warehouse is accepted.
                    if (Invoice != null && Invoice.Firm != value.Firm && this.Firm != null )
                    {
                        throw new DocumentException(CultureStrings.InvoiceFirmForRelocationMismatch);
                    }

                    // The base class stores the area first. Then the source warehouse field and
                    // its header are both set from the area's warehouse, replacing any source
                    // warehouse set earlier.
                    base.SArea = value;
                    this.sourceWarehouse = value.Warehouse;
                    SetHeaderValue(DocumentHeaderKey.SourceWarehouseID,value.Warehouse.WarehouseID);
				}
				catch (PermissionException e)
				{
					Log.Write(e, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, Session.CurUser.UserID));
					throw;
				}
				catch (Exception e) 
				{
					Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Возвращает склад в документе (совпадает со складом первичной складской зоны).
		/// </summary>
		public override Warehouse PrimaryWarehouse
		{
			// The primary warehouse is the source warehouse, the one the goods leave from.
			get { return SourceWarehouse; }
		}

    	/// <summary>
		/// Возвращает или устанавливает склад в документе, с которого передаются позиции.
		/// </summary>
		/// <exception cref="PermissionException">У пользователя нет прав для установки склада в документе.</exception>
		public Warehouse SourceWarehouse
		{
			get { return sourceWarehouse; }
			set
			{
				DemandModifyPermission();
				CheckModifiable();

				// The object is cached and its ID is written to the header, or DBNull for null, so
				// after this setter the field and header agree.
				this.sourceWarehouse = value;
				if( value != null )
				{
					SetHeaderValue(DocumentHeaderKey.SourceWarehouseID,value.WarehouseID);
				}
				else
				{
					SetHeaderValue(DocumentHeaderKey.SourceWarehouseID,DBNull.Value);
				}
            }
        }

        /// <summary>
		/// Возвращает или устанавливает склад в документе, на который передаются позиции.
		/// </summary>
		/// <exception cref="PermissionException">У пользователя нет прав для установки склада в документе.</exception>
		public Warehouse TargetWarehouse
		{
			get { return targetWarehouse; }
			set
			{
				DemandModifyPermission();
				CheckModifiable();

				// Works like SourceWarehouse but for the destination: null writes DBNull into
				// DestWarehouseId.
				this.targetWarehouse = value;
				if( value != null )
				{
					SetHeaderValue(DocumentHeaderKey.DestWarehouseId,value.WarehouseID);
				}
				else
				{
					SetHeaderValue(DocumentHeaderKey.DestWarehouseId,DBNull.Value);
				}
            }
        }

        /// <summary>
        /// получает или задает претензию к ответственному на складе отправке
        /// </summary>
        public Int32? SourceUserID
        {
            get
            {
                try
                {
                    // An empty header gives null. Otherwise the stored string is parsed as an
                    // integer, so a non-numeric value throws, and the exception is logged and
                    // rethrown.
                    return IsHeaderValueEmpty(DocumentHeaderKey.SourceUserID) ? new Nullable<Int32>() : Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.SourceUserID));
                }
                catch (Exception e)
                {
                    Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, Session.CurUser.UserID));
                    throw;
                }
            }
            set
            {
                try
                {
                    DemandModifyPermission();
                    CheckModifiable();
                    // A null ID clears both the ID header and the full-name header. A non-null ID
                    // leaves the full name untouched, so callers set SourceUserFullName
                    // separately.
                    if( value == null )
                    {
                        SetHeaderValue(DocumentHeaderKey.SourceUserID,DBNull.Value);
                        SetHeaderValue(DocumentHeaderKey.SourceUserFullName,DBNull.Value);
                    }
                    else
                    {
                        SetHeaderValue(DocumentHeaderKey.SourceUserID,value.Value);    
                    }
                }					
                catch (PermissionException e)
                {
                    Log.Write(e, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, Session.CurUser.UserID));
                    throw;
                }
                catch (Exception e)
                {
                    Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// ФИО пользователя
        /// </summary>
        public string SourceUserFullName
        {
            get
            {
                try
                {
                    // Returns the stored header text, independent of whether SourceUserID is set.
                    return GetHeaderStringValue(DocumentHeaderKey.SourceUserFullName);
                }
                catch (Exception e)
                {
                    Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, Session.CurUser.UserID));
                    throw;
                }
            }
            set 
            {
                try
                {
                    DemandModifyPermission();
                    CheckModifiable();
                    // The name is written as given and is not checked against SourceUserID.
                    SetHeaderValue(DocumentHeaderKey.SourceUserFullName, value);
                }
                catch (PermissionException e)
                {
                    Log.Write(e, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, Session.CurUser.UserID));
                    throw;
                }
                catch (Exception e)
                {
                    Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, Session.CurUser.UserID));
                    throw;
                }
            }
        }

		/// <summary>
        /// получает или задает претензию к ответственному на складе назначении
        /// </summary>
        public Int32? TargetUserID
        {
            get
            {
                try
                {
                    // Parsed the same way as SourceUserID: an empty header gives null.
                    return IsHeaderValueEmpty(DocumentHeaderKey.TargetUserID) ? new Nullable<Int32>() : Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.TargetUserID));
                }
                catch (Exception e)
                {
                    Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, Session.CurUser.UserID));
                    throw;
                }
            }
            set
            {
                try
                {
                    DemandModifyPermission();
                    CheckModifiable();
                    // As with the source user, a null ID also wipes TargetUserFullName.
                    if( value == null )
                    {
                        SetHeaderValue(DocumentHeaderKey.TargetUserID,DBNull.Value);
                        SetHeaderValue(DocumentHeaderKey.TargetUserFullName,DBNull.Value);
                    }
                    else
                    {
                        SetHeaderValue(DocumentHeaderKey.TargetUserID,value.Value);    
                    }
                }					
                catch (PermissionException e)
                {
                    Log.Write(e, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, Session.CurUser.UserID));
                    throw;
                }
                catch (Exception e)
                {
                    Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, Session.CurUser.UserID));
                    throw;
                }
            }
        }

		/// <summary>
		/// ФИО пользователя
		/// </summary>
		public string TargetUserFullName
		{
			get
			{
				try
				{
					// Returns the stored header text for the target user.
					return GetHeaderStringValue(DocumentHeaderKey.TargetUserFullName);
				}
				catch (Exception e)
				{
                    Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, Session.CurUser.UserID));
					throw;
				}
			}
			set 
			{
				try
				{
					DemandModifyPermission();
					CheckModifiable();
					// Written as given, independent of TargetUserID.
					SetHeaderValue(DocumentHeaderKey.TargetUserFullName, value);
				}
				catch (PermissionException e)
				{
                    Log.Write(e, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, Session.CurUser.UserID));
					throw;
				}
				catch (Exception e)
				{
                    Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, Session.CurUser.UserID));
					throw;
				}
			}
		}

        /// <summary>
        /// Получает или устанавливает накладную к данному перемещению
        /// </summary>
        public Invoice Invoice
        {
            get
            {
                try
                {
                    // Returns the cached object when there is one. Otherwise it loads the invoice
                    // by the InvoiceID header, without items, and caches it so later reads skip
                    // the load. An empty header returns null and caches nothing.
                    if (this.invoice != null)
                    {
                        return invoice;
                    }

                    if(IsHeaderValueEmpty(DocumentHeaderKey.InvoiceID))
                    {
                        return null;
                    }

                    int invoiceID = Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.InvoiceID));
                    invoice = Invoice.Load(invoiceID, false, Session);

                    return invoice;

                }
                catch (Exception e)
                {
                    // Logged without an event code, unlike most members of this class.
                    Log.Write(e);
                    throw;
                }
            }
            private set
            {
                // The invoice may be linked only once. A null value throws, and so does a second
                // call once Invoice resolves to a value, whether that value is cached or loadable
                // from the header.
                if(value == null)
                {
                    throw new DocumentException(CultureStrings.InvoiceIsNull);
                }

                if(this.Invoice != null)
                {
                    throw new DocumentException(CultureStrings.InvoiceSetInvalidCall);
                }

                invoice = value;

                // InvoiceRoute stores the invoice's document type as an integer, next to its ID
                // and number.
                SetHeaderValue(DocumentHeaderKey.InvoiceID, invoice.DocID);
                SetHeaderValue(DocumentHeaderKey.InvoiceNumber, invoice.DocNumber);
                SetHeaderValue(DocumentHeaderKey.InvoiceRoute, (int)invoice.DocType);

            }
        }

        /// <summary>
        /// Получает или устанавливает номер накладной
        /// </summary>
        public string InvoiceNumber
        {
            get
            {
                try
                {
                    // Reads the header written by the Invoice setter and blanked by CopyDocument.
                    return GetHeaderStringValue(DocumentHeaderKey.InvoiceNumber);
                }
                catch (Exception e)
                {
                    Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// Получает фактическую сумму общую.
        /// </summary>
        public Money SumTotal
        {
            get
            {
                try
                {
                    // Reads the Total header as a decimal. AddDefaultRequiredFields seeds it with
                    // 0 when the key is absent.
                    return new Money(Convert.ToDecimal(GetHeaderValue(DocumentHeaderKey.Total)));
                }
                catch (Exception e)
                {
                    Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// Получает фактическую сумму c учетом ндс
        /// </summary>
        public Money SumTotalVAT
        {
            get
            {
                try
                {
                    // Reads the TotalVAT header the same way. HasSumTotalVATDifference compares
                    // this value against the expected VAT.
                    return new Money(Convert.ToDecimal(GetHeaderValue(DocumentHeaderKey.TotalVAT)));
                }
                catch (Exception e)
                {
                    Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary>
        /// Получает или устанавливает граничную нижнюю ошибку перемещения
        /// </summary>
        public int LowDifferenceBound
        {
            get
            {
                try
                {
                    // An empty header means a zero bound. The value is stored as text (the
                    // defaults are "0") and parsed here, so it must hold a whole number.
                    if (IsHeaderValueEmpty(DocumentHeaderKey.LowDifferenceBound))
                    {
                        return 0;
                    }

                    return Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.LowDifferenceBound));
                }
                catch (Exception e)
                {
                    Log.Write(e);
                    throw;
                }
            }
            private set 
            {
                SetHeaderValue(DocumentHeaderKey.LowDifferenceBound, value);
            }
        }

        /// <summary>
        /// Получает или устанавливает границу верхней допустимой ошибки
        /// </summary>
        public int HiDifferenceBound
        {
            get
            {
                try
                {
                    // Same rule as LowDifferenceBound: an empty header gives 0, and otherwise the
                    // text is parsed as an integer.
                    if (IsHeaderValueEmpty(DocumentHeaderKey.HiDifferenceBound))
                    {
                        return 0;
                    }

                    return Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.HiDifferenceBound));
                }
                catch (Exception e)
                {
                    Log.Write(e);
                    throw;
                }
            }
            private set 
            {
                SetHeaderValue(DocumentHeaderKey.HiDifferenceBound, value);
            }
        }

        /// <summary>
        /// Получает или устанавливает границу нижней частичной ошибки
        /// </summary>
        public int LowPartialDifferenceBound
        {
            get
            {
                try
                {
                    // Reads the LowPartialDifference key. An empty header gives 0.
                    if (IsHeaderValueEmpty(DocumentHeaderKey.LowPartialDifference))
                    {
                        return 0;
                    }

                    return Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.LowPartialDifference));
                }
                catch (Exception e)
                {
                    Log.Write(e);
                    throw;
                }
            }
            private set 
            {
                SetHeaderValue(DocumentHeaderKey.LowPartialDifference, value);
            }
        }

        /// <summary>
        /// Получает или устанавливает границу верхней частичной ошибки
        /// </summary>
        public int HiPartialDifferenceBound
        {
            get
            {
                try
                {
                    // Reads the HiPartialDifference key. An empty header gives 0.
                    if (IsHeaderValueEmpty(DocumentHeaderKey.HiPartialDifference))
                    {
                        return 0;
                    }

                    return Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.HiPartialDifference));
                }
                catch (Exception e)
                {
                    Log.Write(e);
                    throw;
                }
            }
            private set 
            {
                SetHeaderValue(DocumentHeaderKey.HiPartialDifference, value);
            }
        }

        /// <summary> Получает или устанавливает нижнюю границу допустимой разности итогового НДС</summary>
        public Money LowDifferenceSumTotalVATBound
        {
            get
            {
                try
                {
                    // An empty header gives a default Money. Otherwise the stored text is parsed
                    // with Convert.ToInt32 into the amount, so it must be a whole number or the
                    // parse throws.
                    if (IsHeaderValueEmpty(DocumentHeaderKey.LowDifferenceSumTotalVATBound))
                    {
                        return new Money();
                    }

                    return new Money(Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.LowDifferenceSumTotalVATBound)));
                }
                catch (Exception e)
                {
                    Log.Write(e);
                    throw;
                }
            }
            private set
            {
                try
                {
                    // Permission and modifiability are checked here even though the setter is
                    // private, the same as in the public setters.
                    DemandModifyPermission();
                    CheckModifiable();
                    SetHeaderValue(DocumentHeaderKey.LowDifferenceSumTotalVATBound, value.Amount);
                }
                catch (PermissionException e)
                {
                    Log.Write(e, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, Session.CurUser.UserID));
                    throw;
                }
                catch (Exception e)
                {
                    Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary> Получает или устанавливает верхнюю границу допустимой разности итогового НДС</summary>
        public Money HiDifferenceSumTotalVATBound
        {
            get
            {
                try
                {
                    if (IsHeaderValueEmpty(DocumentHeaderKey.HiDifferenceSumTotalVATBound))
                    {
                        return new Money();
                    }

                    // Parsed like the low bound. HasSumTotalVATDifference tests this bound when
                    // the actual VAT exceeds the expected VAT.
                    return new Money(Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.HiDifferenceSumTotalVATBound)));
                }
                catch (Exception e)
                {
                    Log.Write(e);
                    throw;
                }
            }
            private set 
            {
                try
                {
                    DemandModifyPermission();
                    CheckModifiable();
                    SetHeaderValue(DocumentHeaderKey.HiDifferenceSumTotalVATBound, value.Amount);
                }
                catch (PermissionException e)
                {
                    Log.Write(e, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, Session.CurUser.UserID));
                    throw;
                }
                catch (Exception e)
                {
                    Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, Session.CurUser.UserID));
                    throw;
                }
            }
        }

        /// <summary> Возвращает вычисленную ожидаемую сумму ндс</summary>
        public Money ExpectedTotalSumVAT
        {
            get
            {
                try
                {
                    // An empty header gives a default Money. Otherwise the stored whole-number
                    // text becomes the amount compared with SumTotalVAT.
                    if (IsHeaderValueEmpty(DocumentHeaderKey.ExpectedTotalSumVAT))
                    {
                        return new Money();
                    }

                    return new Money(Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.ExpectedTotalSumVAT)));
                }
                catch (Exception e)
                {
                    Log.Write(e);
                    throw;
                }
            }
        }

        #endregion Properties

		#region Methods

        /// <summary>Проверяет не превышает ли разница между ожидаемым и фактическим НДС нижнюю или верхнюю границу</summary>
        public bool HasSumTotalVATDifference
        {
            get
            {
                // Transfer documents never report a VAT difference. Since the constructor admits
                // only Transfer and CopyTransfer, the check below runs only for CopyTransfer.
                if (this.DocType == DocumentType.Transfer)
                {
                    return false;
                }

                int amount = 0;

                // amount is expected minus actual. For example, expected 100 and actual 90 give
                // 10, which exceeds a low bound of 5, so the result is true. Expected 100 and
                // actual 110 give -10, which passes the first test.
                amount = this.ExpectedTotalSumVAT.Amount - this.SumTotalVAT.Amount;
                if (amount > this.LowDifferenceSumTotalVATBound.Amount)
                {
                    return true;
                }

                // Negating turns an excess of actual over expected into a positive value. In the
                // example, -10 becomes 10, which exceeds a high bound of 5, so the result is true.
                amount = -amount;
                if (amount > this.HiDifferenceSumTotalVATBound.Amount)
                {
                    return true;
                }

                return false;
            }
	    }

        /// <summary>Проверяет есть ли в документе позиции чья разница между фактическим и ожидаемым количеством не проходит по нижней или верхней граници</summary>
        public bool HasQuantityDifference
        {
            get
            {
                // Transfer documents skip the scan entirely. For other types, the result is true
                // as soon as one item reports a difference, and false when there are no items.
                if( !CheckQuantityDifference )
                {
                    return false;
                }

                foreach (GoodItem item in this.DocumentItems)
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
        /// Получает признак необходимости проверки расхождения количества для типа документа.
        /// </summary>
        public bool CheckQuantityDifference
        {
            get
            {
                // Only Transfer is exempt. Every other type requires the check, which among the
                // types the constructor admits leaves CopyTransfer.
                switch (this.DocType)
                {
                    case DocumentType.Transfer:
                        return false;
                    default:
                        break;
                }

                return true;
            }
        }

        /// <summary>
        /// Загружает в документ данные из заданий на отгрузку для заданной фирмы.
        /// </summary>
        /// <param name="clearQuantity">
        /// Указание на необходимость очистки загружаемых
        /// позиций документа от фактического количества.
        /// </param>
        /// <exception cref="DocumentException">Общая ошибка при работе с документом.</exception>
        /// <exception cref="PermissionException">Нет прав доступа к действию.</exception>
        public void ImportTasks(bool clearQuantity)
        {
            try
            {
                // The ImportTask right is checked against this document's firm, not globally.
                Session.DemandPermission(Firm, UP.PermissionObject.Relocation, UP.Permission.ImportTask);

                // Tasks are looked up for this document. When there are none, the method returns
                // without opening a transaction or touching the items.
                Task[] tasks = Task.LoadTasks(this, this.Session);
                if (tasks.Length == 0)
                {
                    return;
                }

                bool isContinueTransaction = false;
                try
                {
                    // Joins an outer transaction if one is already open. Only a transaction begun
                    // here is committed or rolled back here, and an outer one is left to its
                    // owner.
                    if (!Session.InTransaction)
                    {
                        Session.BeginTransaction();
                        isContinueTransaction = true;
                    }

                    // The task data is imported and then applied, both inside the same
                    // transaction, so a failure in either step reaches the rollback below.
                    DomainDocumentHelper.ImportTasksData(this, clearQuantity, false, Session);

                    DomainDocumentHelper.ApplyTaskImport(this, Session);

                    if (isContinueTransaction)
                    {
                        Session.Commit();
                    }
                }
                catch
                {
                    if (isContinueTransaction)
                    {
                        Session.Rollback();
                    }
                    // After any rollback, LoadDocumentItems is called before the exception is
                    // rethrown. It is called even when an outer transaction remains open.
                    LoadDocumentItems();
                    throw;
                }
            }
            catch (PermissionException e)
            {
                Log.Write(e, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, Session.CurUser.UserID));
                throw;
            }
            catch (Exception e)
            {
                Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, Session.CurUser.UserID));
                throw;
            }
        }

        GoodDocument ITaskProvider.Document
        {
            // Exposes this relocation through ITaskProvider as its GoodDocument for task handling.
            get { return this; }
        }

        /// <summary>
        /// Получает код валюты
        /// </summary>
        public string DocCurrencyName
        {
            // Currency name header. AddDefaultRequiredFields seeds it from the environment
            // settings, and Create copies it from the invoice.
            get { return GetHeaderStringValue(DocumentHeaderKey.DocCurrName); }
            private set { SetHeaderValue(DocumentHeaderKey.DocCurrName, value); }
        }

        #endregion Methods

        #region Overrides

        public override void Save()
        {
		    try
		    {
                // Saving demands Edit on this document and then calls Save(false), while Close
                // calls Save(true) after its own checks.
                Session.DemandPermission(this, UP.Permission.Edit);
                Save(false);
		    }
		    catch (PermissionException e)
		    {
			    Log.Write(e, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, Session.CurUser.UserID));
			    throw;
		    }
		    catch (Exception e)
		    {
			    Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, Session.CurUser.UserID));
			    throw;
		    }
        }

        /// <summary>
        /// Закрывает документ
        /// </summary>
        /// <exception cref="DocumentException">Если этот документ нельзя закрыть</exception>
        public void Close()
        {
		    try
		    {
                // Closing needs CloseDoc on the firm. When quantities or VAT fall outside their
                // bounds, it also needs CloseBelowBound. Both difference checks are false for
                // Transfer, so only a CopyTransfer can require the second right.
                Session.DemandPermission(this.Firm, UP.PermissionObject.Relocation, UP.Permission.CloseDoc);

                if (HasQuantityDifference || HasSumTotalVATDifference)
                {
                    Session.DemandPermission(this.Firm, UP.PermissionObject.Relocation, UP.Permission.CloseBelowBound);
                }

                Save(true);
            }
		    catch (PermissionException e)
		    {
			    Log.Write(e, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Load, Session.CurUser.UserID));
			    throw;
		    }
		    catch (Exception e)
		    {
			    Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.CommonSavingError, Session.CurUser.UserID));
			    throw;
		    }
        }

        /// <summary>
        /// Проверяет, заполнены ли обязательные значения документа.
        /// </summary>
        /// <exception cref="DocumentException">Если условия в осномной проверки выполнены, а складская зона не указана.</exception>
        public override void CheckRequiredFieldsValue()
        {
            // The base checks run first. Then the source warehouse, the target warehouse, their
            // distinctness and, except for CopyTransfer, both responsible users are checked, each
            // failure raising its own DocumentException.
            base.CheckRequiredFieldsValue();

            if (SourceWarehouse == null)
            {
                throw new DocumentException(CultureStrings.RelocationSourceWarehouseIsEmpty);
            }

			if (TargetWarehouse == null)
			{
				throw new DocumentException(CultureStrings.RelocationTargetWarehouseIsEmpty);
			}

			// Warehouses are compared by WarehouseID, so two loaded objects for the same warehouse
			// count as the same and are rejected.
			if (TargetWarehouse.WarehouseID == SourceWarehouse.WarehouseID)
			{
				throw new QuaneRen.MP2003.Globals.DocumentException(CultureStrings.RelocationSourceAndTargetWarehouseAreTheSame);
			}

            // CopyTransfer documents are exempt from both user requirements. Transfer documents
            // need both IDs set.
            if (this.SourceUserID == null && this.DocType != DocumentType.CopyTransfer)
            {
                throw new DocumentException(CultureStrings.RelocationSourceUserIsEmpty);
			}

			if (this.TargetUserID == null && this.DocType != DocumentType.CopyTransfer)
			{
				throw new DocumentException(CultureStrings.RelocationTargetUserIsEmpty);
			}
        }

        internal override bool UseVAT
        {
            // Relocations always report that VAT is used.
            get { return true; }
        }

        /// <summary>Добавляет поля по умолчанию в документ</summary>
        private void AddDefaultRequiredFields()
        {
            // Adds each listed header key only when it is absent, so loaded values survive. IDs,
            // names and the invoice link default to DBNull, and the sums default to numeric 0. The
            // bounds and expected VAT default to the string "0", and the currency defaults to the
            // session's environment currency.
            DocumentHeaderKey headerKey;

            headerKey = DocumentHeaderKey.DestAgentID;
            if (!IsHeaderFieldExists(headerKey))
            {
                SetHeaderValue(headerKey, DBNull.Value);
            }

            headerKey = DocumentHeaderKey.ItemsSum;
            if (!IsHeaderFieldExists(headerKey))
            {
                SetHeaderValue(headerKey, 0);
            }

            headerKey = DocumentHeaderKey.ItemsSumPurchase;
            if (!IsHeaderFieldExists(headerKey))
            {
                SetHeaderValue(headerKey, 0);
            }

            headerKey = DocumentHeaderKey.Total;
            if (!IsHeaderFieldExists(headerKey))
            {
                SetHeaderValue(headerKey, 0);
            }

            headerKey = DocumentHeaderKey.TotalVAT; 
            if (!IsHeaderFieldExists(headerKey))
            {
                SetHeaderValue(headerKey, 0);
            }

            headerKey = DocumentHeaderKey.DocCurrName;
            if (!IsHeaderFieldExists(headerKey))
            {
                // A new document takes the currency configured in the session environment. Create
                // later replaces it with the invoice's currency.
                SetHeaderValue(headerKey, this.Session.EnviromentSettings.CurrencyName);
            }

            headerKey = DocumentHeaderKey.DestWarehouseId;
            if (!IsHeaderFieldExists(headerKey))
            {
                // The warehouse keys are created empty, so the constructor's emptiness checks skip
                // loading and the cached fields stay null.
                SetHeaderValue(headerKey, DBNull.Value);
            }

            headerKey = DocumentHeaderKey.SourceWarehouseID;
            if (!IsHeaderFieldExists(headerKey))
            {
                SetHeaderValue(headerKey, DBNull.Value);
            }

            headerKey = DocumentHeaderKey.InvoiceID;
            if (!IsHeaderFieldExists(headerKey))
            {
                // The invoice link keys start as DBNull, so the Invoice getter returns null until
                // the private setter links an invoice.
                SetHeaderValue(headerKey, DBNull.Value);
            }

            headerKey = DocumentHeaderKey.InvoiceNumber;
            if (!IsHeaderFieldExists(headerKey))
            {
                SetHeaderValue(headerKey, DBNull.Value);
            }

            headerKey = DocumentHeaderKey.InvoiceRoute;
            if (!IsHeaderFieldExists(headerKey))
            {
                SetHeaderValue(headerKey, DBNull.Value);
            }

            headerKey = DocumentHeaderKey.SourceUserID;
            if (!IsHeaderFieldExists(headerKey))
            {
                // The user keys start empty. CheckRequiredFieldsValue rejects a Transfer until
                // both user IDs are set.
                SetHeaderValue(headerKey, DBNull.Value);
            }

            headerKey = DocumentHeaderKey.SourceUserFullName;
            if (!IsHeaderFieldExists(headerKey))
            {
                SetHeaderValue(headerKey, DBNull.Value);
            }

            headerKey = DocumentHeaderKey.TargetUserID;
            if (!IsHeaderFieldExists(headerKey))
            {
                SetHeaderValue(headerKey, DBNull.Value);
            }

            headerKey = DocumentHeaderKey.TargetUserFullName;
            if (!IsHeaderFieldExists(headerKey))
            {
                SetHeaderValue(headerKey, DBNull.Value);
            }

            headerKey = DocumentHeaderKey.LowDifferenceBound;
            if (!IsHeaderFieldExists(headerKey))
            {
                // The tolerance bounds are stored as text, matching the getters, which parse them
                // from the header string.
                SetHeaderValue(headerKey, "0");
            }

            headerKey = DocumentHeaderKey.HiDifferenceBound;
            if (!IsHeaderFieldExists(headerKey))
            {
                SetHeaderValue(headerKey, "0");
            }

            headerKey = DocumentHeaderKey.LowPartialDifference;
            if (!IsHeaderFieldExists(headerKey))
            {
                SetHeaderValue(headerKey, "0");
            }

            headerKey = DocumentHeaderKey.HiPartialDifference;
            if (!IsHeaderFieldExists(headerKey))
            {
                SetHeaderValue(headerKey, "0");
            }

            headerKey = DocumentHeaderKey.LowDifferenceSumTotalVATBound;
            if (!IsHeaderFieldExists(headerKey))
            {
                SetHeaderValue(headerKey, "0");
            }

            headerKey = DocumentHeaderKey.HiDifferenceSumTotalVATBound;
            if (!IsHeaderFieldExists(headerKey))
            {
                SetHeaderValue(headerKey, "0");
            }

            headerKey = DocumentHeaderKey.ExpectedTotalSumVAT;
            if (!IsHeaderFieldExists(headerKey))
            {
                // The expected VAT also defaults to "0", so on a new document
                // HasSumTotalVATDifference compares the actual VAT against zero.
                SetHeaderValue(headerKey, "0");
            }    
        }
        #endregion Overrides
	}
}
