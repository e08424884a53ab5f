/*
 * Models an invoice document whose state lives in key/value header fields: a supplier, an
 * accounting warehouse, an optional linked delivery order, the document totals, and thresholds for
 * how far it may differ from that order. The constructor fills in any missing header keys with
 * defaults, loads the supplier and warehouse objects, and binds or loads the items. Static Load
 * and Create build instances, and one Create overload derives the invoice from a delivery order,
 * copying its items as expected quantities. Property setters check permission and editability
 * before writing headers. Close saves the invoice and closes the linked order in one transaction,
 * and each public entry point logs failures by category and rethrows them.
 */
using System;

using Convert = System.Convert;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Globals;
using static QuaneRen.MP2003.Globals.UserPermission;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Services;

namespace QuaneRen.MP2003.Documents.Domain
{
	/// <summary>
	/// Расходная
	/// </summary>
	public sealed class Invoice: GoodDocument, ITaskProvider, ICopyProvider, IQuantityDifferenceSupport
	{
		/// <summary>
		/// Склад учета
		/// </summary>
		private Warehouse warehouse;

		/// <summary>
		/// Поставщик
		/// </summary>
		private Company supplier;

		/// <summary>
		/// Cache for the linked delivery order. The DeliveryOrder getter fills it lazily from the
		/// DeliveryOrderID header, and the private setter refuses to replace it once any order is
		/// linked.
		/// </summary>
		private DeliveryOrder deliveryOrder;
		#region Конструкторы

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="inputDataSet">Исходные данные для создания объекта</param>
		/// <param name="itemsLoaded">Содержатся ли позиции в исходных данных</param>
		/// <param name="session">Текущая сессия</param>
		internal Invoice(DocumentDataSet inputDataSet, bool itemsLoaded, Session session): base(inputDataSet, true, session)
		{
			
			// The dataset must describe an Invoice; any other type throws DocumentException before
			// any header field is read.
			DocumentType docType = DocType;
			if (docType != DocumentType.Invoice)
				throw new DocumentException(String.Format(CultureStrings.CreateInvoice, docType));

			// Runs first so that every header key read below, and by the property getters such as
			// UseVAT and the bounds, exists. Missing keys get DBNull, 0, "0", "1" or the session
			// currency name.
			AddDefaultRequiredFields();

			// Supplier and warehouse objects are loaded eagerly from their ID headers; an empty
			// header leaves the field null.
			if (!IsHeaderValueEmpty(DocumentHeaderKey.SupplierID))
				supplier = Company.Load(System.Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.SupplierID)), session);

			if (!IsHeaderValueEmpty(DocumentHeaderKey.WarehouseID))
				warehouse = Warehouse.Load(System.Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.WarehouseID)), session);

			// When the items came with the dataset, they are bound directly and the totals are
			// recomputed; otherwise the base class loads them and recalculates.
			if (itemsLoaded)
			{
				SetDocumentItems(inputDataSet);
				RecalculateSum();
			}
			else
			{
				LoadAndRecalculateSum();
			}

			// Runs last so the header writes made above by AddDefaultRequiredFields do not leave a
			// freshly built or loaded invoice reported as changed.
			ClearChanged();
		}
		#endregion

		/// <summary>
		/// Загрузить накладную
		/// </summary>
		/// <param name="docID">Идентификатор документа</param>
		/// <param name="loadItems">Подгружать позиции</param>
		/// <param name="session">Текущая сессия</param>
		/// <returns>В случае удачи - загруженная накладная</returns>
		public static Invoice Load(int docID, bool loadItems, Session session)
		{
			// Each failure is logged with a category: not-found and permission errors as failures
			// with the ElementGetFailed code, anything else as DocumentUnknownFailure. The
			// exception is then rethrown with a bare throw, so its stack trace is kept.
			try
			{
				DocumentDataSet docData = LoadDocumentData(docID, loadItems, session);

				// The same loadItems flag goes to the data loader and the constructor, so the
				// constructor knows whether the dataset already holds item rows.
				return new Invoice(docData, loadItems, session   );
			}
			catch(NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Failure, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ElementGetFailed, session.CurUser.UserID));
				throw;
			}
			catch(PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Failure, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ElementGetFailed, session.CurUser.UserID));
				throw;
			}
			catch(Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocumentUnknownFailure, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Создать новую накладную
		/// </summary>
		/// <param name="session">Текущая сессия</param>
		/// <returns>В случае удачи - новая накладная</returns>
		public static Invoice Create(Session session)
		{
			try
			{
				if (session == null)
					throw new ArgumentNullException(CultureStrings.SessionIsNull);

				// A plain new invoice needs the general Modify permission on documents, checked
				// before any data is created.
				session.DemandPermission(PermissionObject.Document, Permission.Modify);

				DocumentDataSet docData = DomainDocumentHelper.CreateNewDocument(DocumentType.Invoice, session);

				// A brand-new dataset counts as having its items loaded, so the constructor binds
				// items from it instead of loading them from storage.
				return new Invoice(docData, true, session);
			}
			catch(NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Failure, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ElementGetFailed, session.CurUser.UserID));
				throw;
			}
			catch(PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Failure, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ElementGetFailed, session.CurUser.UserID));
				throw;
			}
			catch(Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocumentUnknownFailure, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Создать новую накладную
		/// </summary>
		/// <param name="session">Текущая сессия</param>
		/// <returns>В случае удачи - новая накладная</returns>
		public static Invoice Create(Session session, DeliveryOrder deliveryOrder)
		{
			// Deriving from an order needs CreateFromSource. A null order falls back to the plain
			// Create, which additionally demands Modify.
			try
			{
				if (session == null)
					throw new ArgumentNullException(CultureStrings.SessionIsNull);

				session.DemandPermission(PermissionObject.Document, Permission.CreateFromSource);

				//проверим входные параметры
				if (deliveryOrder == null)
					return Create(session);

				if ((deliveryOrder.DocType != DocumentType.DeliveryOrder) && (deliveryOrder.DocStatus != DocumentStatus.Closed))
				{
					string message = String.Format(CultureStrings.OpenedDeliveryOrderForInvoiceCantBeDerived, deliveryOrder.DocNumber);
					throw new DocumentException(message);
				}
					
				// An order can back only one invoice. If an invoice is already found for it,
				// creation stops with a message naming both document numbers.
				Invoice bukaInfo = deliveryOrder.FindInvoice(false);
				if (bukaInfo != null)
				{
					string message = String.Format(CultureStrings.DeliveryOrderAlreadyInUse, deliveryOrder.DocNumber, bukaInfo.DocNumber);
					throw new DocumentException(message);
				}

				// The source order's firm, area and supplier must all be undeleted; each check
				// throws with the invoice document name in its message.
				if (deliveryOrder.Firm.IsDeleted)
				{
					string message = String.Format(CultureStrings.CreateDocFirmDeleted,
						DocumentHelper.GetDocName(DocumentType.Invoice));
					throw new DocumentException(message);

				}

				if (deliveryOrder.SArea.IsDeleted)
				{
					string message = String.Format(CultureStrings.CreateDocSAreaDeleted,
						DocumentHelper.GetDocName(DocumentType.Invoice));
					throw new DocumentException(message);
				}

				if (deliveryOrder.Supplier.IsDeleted)
				{
					string message = String.Format(CultureStrings.CreateDocCompanyDeleted,
						DocumentHelper.GetDocName(DocumentType.Invoice));
					throw new DocumentException(message);
				}

				//создание заготовки накладной
				DocumentDataSet docData = DomainDocumentHelper.CreateNewDocument(DocumentType.Invoice, session);
				// The blank invoice is built before the link to the order is set at the end.
				// Because DeliveryOrder is still null here, the SArea and Supplier setters skip
				// their mismatch checks against the order.
				Invoice bukaMain = new Invoice(docData, true, session);

				// The number is generated from the order's firm, using the new invoice's type and
				// date.
				bukaMain.DocNumber = CreateDocumentNumber(session, deliveryOrder.Firm, bukaMain.DocType, bukaMain.DocDate);
				// The SArea setter also demands that the area has a warehouse, and copies that
				// warehouse into the invoice.
				bukaMain.SArea = deliveryOrder.SArea;
				bukaMain.Supplier = deliveryOrder.Supplier;
				bukaMain.DocCurrencyName = deliveryOrder.DocCurrencyName;
				// The quantity and sum thresholds are copied from the order through private
				// setters; HasQuantityDifference and HasSumTotalVATDifference later test against
				// them.
				bukaMain.LowDifferenceBound = deliveryOrder.LowDifferenceBound;
				bukaMain.HiDifferenceBound = deliveryOrder.HiDifferenceBound;
				bukaMain.LowPartialDifferenceBound = deliveryOrder.LowPartialDifferenceBound;
				bukaMain.HiPartialDifferenceBound = deliveryOrder.HiPartialDifferenceBound;
				bukaMain.LowDifferenceSumTotalVATBound = deliveryOrder.LowDifferenceTotalSumVATBound;
				bukaMain.HiDifferenceSumTotalVATBound = deliveryOrder.HiDifferenceTotalSumVATBound;

				//удаление всех позиций, вставка заявленных позиций из заказа на доставку
				bukaMain.DocumentItems.Clear();
				DocumentDataSet.LOCALDOCITEMSRow row;
				GoodItem goodItem;
				foreach(GoodItem gItem in deliveryOrder.DocumentItems)
				{
					// The row is filled from the source item and then its DOCID is re-pointed at
					// the new invoice, so the copied rows belong to it rather than to the order.
					row = docData.LOCALDOCITEMS.NewLOCALDOCITEMSRow();
					gItem.SetRowData(row);
					row.DOCID = bukaMain.DocID;

					goodItem = bukaMain.CreateDocumentItem(row);
					// Received quantity starts at zero and the order's quantity becomes the
					// expected quantity. For example, an order item with PackQuantity 12 yields an
					// invoice item with pack quantity 0 and PackExpectedQuantity 12.
					goodItem.SetZeroPackQuantity();
					goodItem.PackExpectedQuantity = gItem.PackQuantity;

					bukaMain.DocumentItems.Add(goodItem);
				}

				// The private setter writes the order's ID, number and type into the header.
				// Totals are then recomputed from the copied items, and the change flag is cleared
				// so the new invoice is not reported as edited.
				bukaMain.DeliveryOrder = deliveryOrder;
				bukaMain.RecalculateSum();
				bukaMain.ClearChanged();

				return bukaMain;
			}
			catch(NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Failure, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ElementGetFailed, session.CurUser.UserID));
				throw;
			}
			catch(PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Failure, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ElementGetFailed, session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocumentUnknownFailure, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Looks up the child ExpenditureRefund document through the helper and casts the result; a
		/// null result passes through the cast as null.
		/// </summary>
		public ExpenditureRefund FindExpenditureRefund(bool loadItems)
		{
			return (ExpenditureRefund)DomainDocumentHelper.FindChildDocument(this, DocumentType.ExpenditureRefund, loadItems, Session);
		}

		

		#region ICopyProvider implementation

		/// <summary>
		/// Copying demands Modify and validates the required fields of this invoice first, so an
		/// invoice with no warehouse or supplier cannot be copied.
		/// </summary>
		public Document CopyDocument()
		{
			try
			{
				//Проверка прав
				Session.DemandPermission(PermissionObject.Document, Permission.Modify);

				//проверим необходимые поля
				CheckRequiredFieldsValue();

				//получаю копию
				DocumentDataSet copyDataSet = CreateDocumentCopy();

				// The copy is forced to the Invoice type and Opened status whatever the status of
				// this invoice. The loop below empties the delivery-order ID and number headers,
				// so the copy is unlinked.
				copyDataSet.LOCALDOC.Rows[0][SyncConst.LocalDoc.DocType] = (int)DocumentType.Invoice;
				copyDataSet.LOCALDOC.Rows[0][SyncConst.LocalDoc.DocStatus] = (int)DocumentStatus.Opened;

				//убираем из доп полей
				foreach (DocumentDataSet.LOCALDOCHEADERRow row in copyDataSet.LOCALDOCHEADER.Rows)
				{
					//Это ссылка на Доставку. Чистим ее полюбому
					if (row.FIELDKEY == (int)DocumentHeaderKey.DeliveryOrderID)
						row.SetFIELDVALUENull();

					//Номер доставки тоже очищаем
					if (row.FIELDKEY == (int)DocumentHeaderKey.DeliveryOrderNumber)
						row.FIELDVALUE = "";
				}

				// The copy's header row; its area ID is checked for being alive next.
				DocumentDataSet.LOCALDOCRow docRow = (DocumentDataSet.LOCALDOCRow)copyDataSet.LOCALDOC.Rows[0];

				//Проверяем подразделение
				if (!SArea.IsAlive(docRow.SAREAID, Session))
				{
					// A dead area clears the area ID, the firm header and the primary warehouse
					// header together.
					docRow.SetSAREAIDNull();
					DomainDocumentHelper.ClearFirmHeader(copyDataSet.LOCALDOCHEADER);
					DomainDocumentHelper.ClearPrimaryWarehouseHeader(copyDataSet.LOCALDOCHEADER);
				}

				//Проверяем склад
				if (!IsHeaderValueEmpty(DocumentHeaderKey.WarehouseID))
				{
					// The warehouse ID is read from this invoice's header. If that warehouse is no
					// longer alive, the copy's primary warehouse header is cleared.
					int warehouseID = Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.WarehouseID));

					if (!Warehouse.IsAlive(warehouseID, Session))
					{
						DomainDocumentHelper.ClearPrimaryWarehouseHeader(copyDataSet.LOCALDOCHEADER);
					}
				}

				//получаю накладную из копии
				Invoice invoiceDoc = new Invoice(copyDataSet, true, Session);

				//дата - текущая, номер пересоздаем, если задано подразделение
				invoiceDoc.DocDate = DateTime.Now;

				//Неактивного поставщика убираем
				if (!invoiceDoc.Supplier.IsEntityAlive)
					invoiceDoc.Supplier = null;

				// A new number is generated only when the copy still has an area; otherwise the
				// number copied from this invoice remains.
				if (invoiceDoc.SArea != null)
					invoiceDoc.DocNumber = CreateDocumentNumber(Session, invoiceDoc.Firm, invoiceDoc.DocType, invoiceDoc.DocDate);

				//Чистим остальные поля:
				invoiceDoc.SupplierDocNumber = "";
				// The supplier's document number and date are cleared because they describe the
				// original supplier paper, not the copy.
				invoiceDoc.SupplierDocDate = null;
				//Обнуление заявленного количества
				foreach (GoodItem item in invoiceDoc.DocumentItems)
				{
					// Expected quantities are zeroed because the copy has no linked order to
					// expect quantities from.
					item.SetZeroPackExpectedQuantity();
				}

				//обновляем суммы
				invoiceDoc.RecalculateSum();

				//сбросим флаг
				invoiceDoc.ClearChanged();
				// The date was reset to now, the totals were recomputed and the change flag was
				// cleared before the copy is handed back.
				return invoiceDoc;
			}
			catch (PermissionException pEx)
			{
				Log.Write(pEx, Log.MessageType.Failure, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ElementGetFailed, Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocumentUnknownFailure, Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Returns this invoice's own type; CopyDocument always produces an Invoice.
		/// </summary>
		public DocumentType GetCopiedDocType()
		{
			return DocType;
		}
		#endregion

		#region Save, Close, Delete
		/// <summary>
		/// Сохранить
		/// </summary>
		public override void Save()
		{
			// Saving needs DocDBEdit on this document. With a linked order, the save is refused if
			// another invoice already claims that order. Finding this same invoice, compared by
			// DocID, is allowed.
			try
			{
				//Проверка права
				Session.DemandPermission(this, Permission.DocDBEdit);

				//Если документ привязан к доставке, то надо проверить, не была ли она уже привязана к другой накладной
				if (this.DeliveryOrder != null)
				{
					Invoice bukaInfo = this.DeliveryOrder.FindInvoice(false);
					if ((bukaInfo != null) && (bukaInfo.DocID != this.DocID))
					{
						// Reads the field, which the DeliveryOrder getter call above has already
						// filled.
						string message = String.Format(CultureStrings.DeliveryOrderAlreadyInUse, deliveryOrder.DocNumber, bukaInfo.DocNumber);
						throw new DocumentException(message);
					}
				}

				// Close calls the same overload with true.
				Save(false);
			}
			catch(PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Failure, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ElementGetFailed, Session.CurUser.UserID));
				throw;
			}
			catch(Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocumentUnknownFailure, Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Закрыть
		/// </summary>
		public void Close()
		{
			// Records whether this method opened the transaction. Only then does it commit or roll
			// back, so a transaction opened by an outer caller stays under that caller's control.
			bool wasTransaction = false;
			try
			{
				//проверка права
				Session.DemandPermission(Firm, PermissionObject.Document, Permission.DocDBClose);
				// When quantities or the VAT total differ from the linked order beyond the
				// thresholds, closing also needs SkipArithmeticDiffOnClose on the firm.
				if (HasQuantityDifference || HasSumTotalVATDifference)
				{
					Session.DemandPermission(Firm, PermissionObject.Document, Permission.SkipArithmeticDiffOnClose);
				}

				//создание транзакции
				if (!Session.InTransaction)
				{
					Session.BeginTransaction();
					wasTransaction = true;
				}

				//сохранение
				Save(true);

				//закрытие доставки, если накладная к ней привязана
				if ((this.DeliveryOrder != null) && (this.DeliveryOrder.DocType == DocumentType.DeliveryOrder))
				{
					// The linked order is closed by a direct status write through the gateway
					// inside the same transaction as the save, so a failure here rolls back the
					// save as well.
					GetGateway().SetDocumentStatus(this.DeliveryOrder.DocID, (int)DocumentStatus.Closed);
				}

				if (wasTransaction)
					Session.Commit();
			}
			catch(PermissionException ex)
			{
				// A permission denial raised before the transaction opened leaves wasTransaction
				// false, so no rollback is attempted.
				Log.Write(ex, Log.MessageType.Failure, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ElementGetFailed, Session.CurUser.UserID));
				if (wasTransaction)
					Session.Rollback();
				throw;
			}
			catch(Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocumentUnknownFailure, Session.CurUser.UserID));
				if (wasTransaction)
					Session.Rollback();
				throw;
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Подразделение
		/// </summary>
		public override SArea SArea
		{
			// Checks run in this order: permission, editability, non-null, not the zero area, area
			// has a warehouse, and firm agrees with the linked order. Only then is the base area
			// set and the warehouse taken from it.
			set
			{
				try
				{
					//Проверка прав
					DemandModifyPermission();

					//проверка редактируемости
					CheckModifiable();

					if (value == null)
						throw new ArgumentNullException(CultureStrings.SAreaArgumentIsNull);

					if (value.IsZeroSArea)
						throw new DocumentException(CultureStrings.SAreaArgumentIsZerro);

					if (value.Warehouse == null)
						throw new DocumentException(CultureStrings.SAreaWarehouseIsNull);

					// The firm check applies only when an order is linked and this invoice already
					// has a firm. An invoice derived from an order of firm A cannot move to an
					// area of firm B.
					if ((this.DeliveryOrder != null) && (this.DeliveryOrder.Firm != value.Firm) && (this.Firm != null))
					{
						throw new DocumentException(CultureStrings.DeliveryOrderFirmForInvoiceMismatch);
					}

					base.SArea = value;

					// Every area change overwrites any warehouse chosen separately with the area's
					// own warehouse.
					this.Warehouse = value.Warehouse;
				}
				catch(PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Failure, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ElementGetFailed, Session.CurUser.UserID));
					throw;
				}
				catch(Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocumentUnknownFailure, Session.CurUser.UserID));
					throw;
				}
			}

			get
			{
				return base.SArea;
			}
		}

		/// <summary>
		/// Первичный склад
		/// </summary>
		public override Warehouse PrimaryWarehouse
		{
			// For this document the primary warehouse is the accounting warehouse.
			get
			{
				return Warehouse;
			}
		}

		
		/// <summary>
		/// Склад учета
		/// </summary>
		public Warehouse Warehouse
		{
			// Keeps the field and the WarehouseID header in step, storing null as DBNull. There is
			// no null check and no check against the area.
			set
			{
				//проверка прав
				DemandModifyPermission();

				//проверка редактируемости
				CheckModifiable();

				this.warehouse = value;
				if (value != null)
					SetHeaderValue(DocumentHeaderKey.WarehouseID, value.WarehouseID);
				else
					SetHeaderValue(DocumentHeaderKey.WarehouseID, DBNull.Value);
			}

			get
			{
				return warehouse;
			}
		}


		/// <summary>
		/// Поставщик
		/// </summary>
		public Company Supplier
		{
			set
			{
				try
				{
					//Проверка прав
					DemandModifyPermission();

					//проверка редактируемости
					CheckModifiable();

					// With a linked order, a current supplier may only be replaced by the order's
					// own supplier object, compared by reference. When the current supplier is
					// null, any value passes.
					if ((this.DeliveryOrder != null) && (this.DeliveryOrder.Supplier != value) && (Supplier != null))
					{
						throw new DocumentException(CultureStrings.InvoiceSupplierMismatch);
					}

					// UseVAT reads the PayVAT header, which is rewritten below, so its old value
					// is captured first.
					bool needReCalc = UseVAT;

					if (value != null)
					{
						DomainDocumentHelper.CheckCompany(value);

						// A non-null supplier is validated by CheckCompany before its ID and its
						// PayVAT flag are written.
						SetHeaderValue(DocumentHeaderKey.SupplierID, value.CompanyID);

						//H56: признак плательщика НДС для данной накл
						SetHeaderValue(DocumentHeaderKey.PayVAT, value.PayVAT?"1":"0");
					}
					else
					{
						// Clearing the supplier resets PayVAT to "1", the same default
						// AddDefaultRequiredFields uses.
						SetHeaderValue(DocumentHeaderKey.SupplierID, DBNull.Value);
						SetHeaderValue(DocumentHeaderKey.PayVAT, "1");
					}

					supplier = value;

					//Пересчитать суммы, если признак использования НДС поменял значение
					if (needReCalc != UseVAT)
					{
						// Items and totals are recomputed only when the VAT flag flips. For
						// example, replacing a VAT-paying supplier with one that does not pay VAT
						// turns PayVAT "1" into "0", UseVAT goes from true to false, and every
						// item sum is recalculated.
						foreach (GoodItem item in DocumentItems)
						{
							item.RecalculateItemSum(false);
						}

						RecalculateSum();
					}
				}
				catch(PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Failure, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ElementGetFailed, Session.CurUser.UserID));
					throw;
				}
				catch(Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocumentUnknownFailure, Session.CurUser.UserID));
					throw;
				}
			}
			get
			{
				return supplier;
			}
		}


		
		/// <summary>
		/// Номер накладной у поставщика
		/// </summary>
		public string SupplierDocNumber
		{
			// The supplier's number is stored as given, with no format check; CopyDocument sets it
			// to an empty string.
			set
			{
				try
				{
					//Проверка прав
					DemandModifyPermission();

					//проверка редактируемости
					CheckModifiable();

					SetHeaderValue(DocumentHeaderKey.SupplierDocNumber, value);
				}
				catch(PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Failure, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ElementGetFailed, Session.CurUser.UserID));
					throw;
				}
				catch(Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocumentUnknownFailure, Session.CurUser.UserID));
					throw;
				}
			}

			get
			{
				try
				{
					return GetHeaderStringValue(DocumentHeaderKey.SupplierDocNumber);
				}
				catch (Exception ex)
				{
					Log.Write(ex);
					throw;
				}
			}
		}


		/// <summary>
		/// Дата документа у поставщика
		/// </summary>
		public DateTime? SupplierDocDate
		{
			set
			{
				try
				{
					//Проверка прав
					DemandModifyPermission();

					//проверка редактируемости
					CheckModifiable();

					// A null date clears the header. A date is stored as a string through
					// ToLogDate, and the getter reverses it with LogToDate, returning null for an
					// empty header.
					if (!value.HasValue)
					{
						SetHeaderValue(DocumentHeaderKey.SupplierDocDate, null);
					}
					else
					{
						SetHeaderValue(DocumentHeaderKey.SupplierDocDate, QuaneRen.Globals.DateTimeHelper.ToLogDate(value.Value));
					}

				}
				catch(PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Failure, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ElementGetFailed, Session.CurUser.UserID));
					throw;
				}
				catch(Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocumentUnknownFailure, Session.CurUser.UserID));
					throw;
				}
			}

			get
			{
				try
				{
					if(IsHeaderValueEmpty(DocumentHeaderKey.SupplierDocDate))
						return null;
					else
						return DateTimeHelper.LogToDate(GetHeaderStringValue(DocumentHeaderKey.SupplierDocDate));
				}
				catch (Exception ex)
				{
					Log.Write(ex);
					throw;
				}
			}
		}


		/// <summary>
		/// Доставка
		/// </summary>
		public DeliveryOrder DeliveryOrder
		{
			// Returns the cached order if present. Otherwise it loads the order without items from
			// the DeliveryOrderID header and caches it; an empty header gives null.
			get
			{
				try
				{
					if (deliveryOrder != null)
						return deliveryOrder;

					//Проверка на null
					if (IsHeaderValueEmpty(DocumentHeaderKey.DeliveryOrderID))
						return null;

					//Чтение
					int docID = Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.DeliveryOrderID));
					deliveryOrder = DeliveryOrder.Load(docID, false, Session);

					return deliveryOrder;
				}
				catch (Exception ex)
				{
					Log.Write(ex);
					throw;
				}
			}

			// Sets the link once only. It throws on null, and also when any order is already
			// linked; the getter check also counts an ID already stored in the header. It then
			// writes ID, number and type into the header.
			private set
			{
				if (value == null)
					throw new DocumentException(CultureStrings.DeliveryOrderIsNull);

				if (this.DeliveryOrder != null)
					throw new DocumentException(CultureStrings.DeliveryOrderSetInvalidCall);

				deliveryOrder = value;
				SetHeaderValue(DocumentHeaderKey.DeliveryOrderID, deliveryOrder.DocID);
				SetHeaderValue(DocumentHeaderKey.DeliveryOrderNumber, deliveryOrder.DocNumber);
				SetHeaderValue(DocumentHeaderKey.DeliveryOrderDocType, (int)deliveryOrder.DocType);
			}
		}

		
        
		/// <summary>
		/// Номер доставки
		/// </summary>
		public string DeliveryOrderNumber
		{
			// The number is written by the DeliveryOrder setter and emptied on copy; it does not
			// reload the order.
			get
			{
				try
				{
					return GetHeaderStringValue(DocumentHeaderKey.DeliveryOrderNumber);
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocumentUnknownFailure, Session.CurUser.UserID));
					throw;
				}
			}
		}


		/// <summary>
		/// Сумма документа
		/// </summary>
		public QuaneRen.Globals.Units.Money SumTotal
		{
			// Converts the SumTotal header to decimal money; AddDefaultRequiredFields seeds it
			// with 0.
			get 
			{
				try
				{
					return new Money(Convert.ToDecimal(GetHeaderValue(DocumentHeaderKey.SumTotal)));
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocumentUnknownFailure, Session.CurUser.UserID));
					throw;
				}
			}		
		}


		/// <summary>
		/// Сумма с НДС
		/// </summary>
		public QuaneRen.Globals.Units.Money SumTotalVAT
		{
			// Same conversion as SumTotal but for the VAT total, which HasSumTotalVATDifference
			// compares against the linked order.
			get 
			{
				try
				{
					return new Money(Convert.ToDecimal(GetHeaderValue(DocumentHeaderKey.SumTotalVAT)));
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocumentUnknownFailure, Session.CurUser.UserID));
					throw;
				}
			}		
		}


		#region Пороги автоматического рассогласования

		/// <summary>
		/// Нижний порог автоматического рассогласования
		/// </summary>
		public int LowDifferenceBound
		{
			// An empty header gives 0; otherwise the header string is parsed as an int. The
			// private setter writes the value without permission checks and is used when deriving
			// from an order.
			get 
			{
				try
				{
					if (IsHeaderValueEmpty(DocumentHeaderKey.LowDifferenceBound))
						return 0;
					return System.Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.LowDifferenceBound));
				}
				catch (Exception ex)
				{
					Log.Write(ex);
					throw;
				}
			}		
			private set
			{
				SetHeaderValue(DocumentHeaderKey.LowDifferenceBound, value);
			}
		}


		/// <summary>
		/// верхний порог автоматического рассогласования
		/// </summary>
		public int HiDifferenceBound
		{
			// Same pattern as the low bound: empty header reads as 0, and the private setter only
			// copies the order's value.
			get 
			{
				try
				{
					if (IsHeaderValueEmpty(DocumentHeaderKey.HiDifferenceBound))
						return 0;
					return System.Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.HiDifferenceBound));
				}
				catch (Exception ex)
				{
					Log.Write(ex);
					throw;
				}
			}		
			private set
			{
				SetHeaderValue(DocumentHeaderKey.HiDifferenceBound, value);
			}
		}


		/// <summary>
		/// нижний порог предупреждений о поставке
		/// </summary>
		public int LowPartialDifferenceBound
		{
			// Same pattern for the partial threshold; empty reads as 0.
			get 
			{
				try
				{
					if (IsHeaderValueEmpty(DocumentHeaderKey.LowPartialDifferenceBound))
						return 0;
					return System.Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.LowPartialDifferenceBound));
				}
				catch (Exception ex)
				{
					Log.Write(ex);
					throw;
				}
			}		
			private set
			{
				SetHeaderValue(DocumentHeaderKey.LowPartialDifferenceBound, value);
			}
		}


		/// <summary>
		/// верхний порог предупреждений о поставке
		/// </summary>
		public int HiPartialDifferenceBound
		{
			// Same pattern for the upper partial threshold; empty reads as 0.
			get 
			{
				try
				{
					if (IsHeaderValueEmpty(DocumentHeaderKey.HiPartialDifferenceBound))
						return 0;
					return System.Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.HiPartialDifferenceBound));
				}
				catch (Exception ex)
				{
					Log.Write(ex);
					throw;
				}
			}		
			private set
			{
				SetHeaderValue(DocumentHeaderKey.HiPartialDifferenceBound, value);
			}
		}


		/// <summary>
		/// нижний порог для итоговой суммы
		/// </summary>
		public QuaneRen.Globals.Units.Money LowDifferenceSumTotalVATBound
		{
			get 
			{
				try
				{
					// An empty header gives an empty Money. Otherwise the header string is parsed
					// with ToInt32 and wrapped in Money.
					if (IsHeaderValueEmpty(DocumentHeaderKey.LowDifferenceSumTotalVATBound))
						return new Money();
					return new Money(System.Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.LowDifferenceSumTotalVATBound)));
				}
				catch (Exception ex)
				{
					Log.Write(ex);
					throw;
				}
			}		
			// Unlike the int bounds, this setter demands modify permission and editability before
			// storing value.Amount.
			private set
			{
				try
				{
					//Проверка прав
					DemandModifyPermission();

					//проверка редактируемости
					CheckModifiable();

					SetHeaderValue(DocumentHeaderKey.LowDifferenceSumTotalVATBound, value.Amount);
				}
				catch(PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Failure, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ElementGetFailed, Session.CurUser.UserID));
					throw;
				}
				catch(Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocumentUnknownFailure, Session.CurUser.UserID));
					throw;
				}
			}
		}


		/// <summary>
		/// верхний порог для итоговой суммы
		/// </summary>
		public QuaneRen.Globals.Units.Money HiDifferenceSumTotalVATBound
		{
			get 
			{
				try
				{
					// Same parsing as the lower sum bound; empty gives an empty Money.
					if (IsHeaderValueEmpty(DocumentHeaderKey.HiDifferenceSumTotalVATBound))
						return new Money();
					return new Money(System.Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.HiDifferenceSumTotalVATBound)));
				}
				catch (Exception ex)
				{
					Log.Write(ex);
					throw;
				}
			}		
			// Same checks as the lower sum bound setter before storing value.Amount.
			private set
			{
				try
				{
					//Проверка прав
					DemandModifyPermission();

					//проверка редактируемости
					CheckModifiable();

					SetHeaderValue(DocumentHeaderKey.HiDifferenceSumTotalVATBound, value.Amount);
				}
				catch(PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Failure, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ElementGetFailed, Session.CurUser.UserID));
					throw;
				}
				catch(Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocumentUnknownFailure, Session.CurUser.UserID));
					throw;
				}
			}
		}
		#endregion

		#region IQuantityDifferenceSupport interface

		public bool HasQuantityDifference
		{
			get
			{
				// With no linked order there is nothing to compare, so the result is false.
				// Otherwise it returns true at the first item that reports a difference.
				if (!CheckQuantityDifference)
					return false;

				foreach (GoodItem item in DocumentItems)
				{
					if (item.HasQuantityDifference)
						return true;
				}

				return false;
			}
		}

		public bool CheckQuantityDifference
		{
			get
			{
				// Quantity checks apply exactly when the invoice is linked to a delivery order.
				if (this.DeliveryOrder == null)
					return false;

				return true;
			}
		}

		public bool HasSumTotalVATDifference
		{
			get
			{
				// sumDiff is the order total minus the invoice total. A shortfall is tested
				// against the low bound, and an excess, after negation, against the high bound.
				// With order 1000, invoice 950 and low bound 30, the diff 50 exceeds 30, so the
				// result is true. With invoice 1040 and high bound 50, the diff is -40, which
				// becomes 40, not over 50, so the result is false. With both bounds at their
				// default 0, any difference counts.
				if (this.DeliveryOrder == null)
					return false;

				int sumDiff;

				Money sumDiffMoney = this.DeliveryOrder.SumTotalVAT;
				sumDiff = sumDiffMoney.Amount - SumTotalVAT.Amount;

				if (sumDiff > LowDifferenceSumTotalVATBound.Amount)
					return true;

				sumDiff = -sumDiff;
				if (sumDiff > HiDifferenceSumTotalVATBound.Amount)
					return true;

				return false;
			}
		}

		#endregion

		#endregion

		#region Methods

		/// <summary>
		/// Проверка полей документа
		/// </summary>
		public override void CheckRequiredFieldsValue()
		{
			// The base checks run first, then the warehouse is required, then a supplier is
			// required and its status is checked through CheckCompany.
			base.CheckRequiredFieldsValue ();

			//проерка склада учета
			if (this.Warehouse == null)
				throw new DocumentException(CultureStrings.DocWarehouseIsEmpty);
			
			//проверка поля Поставщик
			if (Supplier == null)
				throw new DocumentException(CultureStrings.DocSupplierIsEmpty);

			//проверка статуса поставщика
			DomainDocumentHelper.CheckCompany(Supplier);
		}

		/// <summary>
		/// Заполнить количествами по шаблону из папки
		/// </summary>
		/// <param name="clearQuantity">перед заполнением очистить заявленные количества</param>
		public void ImportTasks(bool clearQuantity)
		{
			// Permission is checked first. An empty task list returns before any transaction is
			// opened.
			try
			{
				//проверка прав
				Session.DemandPermission(Firm, PermissionObject.Document, Permission.FillInQuantityFromPattern);

				//загрузка заданий
				Task [] taskList = Task.LoadTasks(this, Session);
				if (taskList.Length == 0)
					return;

				// On failure the inner block rolls back only a transaction it opened, and reloads
				// the items from storage so in-memory changes from a partial import are dropped.
				// It then rethrows to the outer block, which logs.
				bool wasTransaction = false;

				try
				{
					if (!Session.InTransaction)
					{
						Session.BeginTransaction();
						wasTransaction = true;
					}

					// Import and apply run in the same transaction, so both take effect or neither
					// does.
					DomainDocumentHelper.ImportTasksData(this, clearQuantity, false, Session);
					DomainDocumentHelper.ApplyTaskImport(this, Session);

					if (wasTransaction)
						Session.Commit();
				}
				catch (Exception)
				{
					if (wasTransaction)
						Session.Rollback();
					LoadDocumentItems();
					throw;
				}
			}
			catch (PermissionException pEx)
			{
				Log.Write(pEx, Log.MessageType.Failure, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ElementGetFailed, Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocumentUnknownFailure, Session.CurUser.UserID));
				throw;
			}
		}
		#endregion

		#region ITaskProvider interface
		/// <summary>
		/// The task provider's document is this invoice itself.
		/// </summary>
		GoodDocument ITaskProvider.Document
		{
			get {return this;}
		}
		#endregion

		#region Custom properties
		
		/// <summary>
		/// Валюта документа
		/// </summary>
		public string DocCurrencyName
		{
			get
			{
				// The default comes from the session's currency name when the key is missing. The
				// private setter is used when deriving from an order, which copies the order's
				// currency.
				return GetHeaderStringValue(DocumentHeaderKey.DocCurrencyName);
			}
			private set
			{
				SetHeaderValue(DocumentHeaderKey.DocCurrencyName, value);
			}
		}
		
		/// <summary>
		/// Установить цены документа по цене закупки поставщика
		/// </summary>
		public void SetPurchPrcLevelPrice()
		{
			// After the permission and editability checks, an invoice with no supplier, or a
			// supplier without a purchase price level, is left unchanged.
			try
			{
				//Проверка прав
				DemandModifyPermission();

				//проверка редактируемости
				CheckModifiable();                

				if (Supplier == null || Supplier.PurchPrcLevel == null)
					return;

				// Prices are reset from the supplier's purchase price level; the third argument is
				// passed as null.
				DomainDocumentHelper.ResetPrice(this, Supplier.PurchPrcLevel, null, Session);
			}
			catch(PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Failure, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.ElementGetFailed, Session.CurUser.UserID));
				throw;
			}
			catch(Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocumentUnknownFailure, Session.CurUser.UserID));
				throw;
			}
		}

		#endregion

		#region internal members
		internal override bool UseVAT
		{
			// The PayVAT header string is parsed as an int, and only 1 means VAT is used. The
			// Supplier setter writes "1" or "0", and the default is "1".
			get {return System.Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.PayVAT)) == 1;}
		}
		#endregion

		#region private methods
		/// <summary>
		/// Добавление полей по умолчанию
		/// </summary>
		private void AddDefaultRequiredFields()
		{
			// Each key is written only when missing, so values loaded from storage are never
			// overwritten. Reference and text fields default to DBNull, codes and sums to 0,
			// thresholds to "0", PayVAT to "1" and the currency to the session's currency name.
			DocumentHeaderKey key;

			//Поставщик
			key = DocumentHeaderKey.SupplierID;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, DBNull.Value);

			//Номер документа поставщика
			key = DocumentHeaderKey.SupplierDocNumber;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, DBNull.Value);

			//Срок оплаты
			key = DocumentHeaderKey.Payment;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, DBNull.Value);

			//Причина корректировки
			key = DocumentHeaderKey.CorrectionReason;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, 0);

			//Код источника закупки
			key = DocumentHeaderKey.PurchaseSource;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, 0);

			// Defaults to 0 like the other code fields.
			key = DocumentHeaderKey.DWODocument;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, 0);
			
			//Сумма документа
			key = DocumentHeaderKey.SumTotal;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, 0);

			//Сумма НДС
			key = DocumentHeaderKey.SumTotalVAT;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, 0);

			key = DocumentHeaderKey.DocCurrencyName;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, Session.EnviromentSettings.CurrencyName);

			//Склад учета
			key = DocumentHeaderKey.WarehouseID;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, DBNull.Value);

			//Дата документа поставщика
			key = DocumentHeaderKey.SupplierDocDate;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, DBNull.Value);

			//Доставка, на основании которой создан документ
			key = DocumentHeaderKey.DeliveryOrderID;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, DBNull.Value);
			
			//Номер доставки, на основании которой создан документ
			key = DocumentHeaderKey.DeliveryOrderNumber;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, DBNull.Value);
			
			//Тип документа, на основании которого создан документ
			key = DocumentHeaderKey.DeliveryOrderDocType;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, DBNull.Value);
			
			//Флаг использования НДС, по умолчанию - истина
			key = DocumentHeaderKey.PayVAT;
			// A new invoice uses VAT until a supplier that does not pay VAT is assigned.
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, "1");

			//Настройки контроля расхождений
			key = DocumentHeaderKey.LowDifferenceBound;
			// The threshold defaults are strings, matching how the bound getters read them with
			// GetHeaderStringValue.
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, "0");

			key = DocumentHeaderKey.HiDifferenceBound;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, "0");

			key = DocumentHeaderKey.LowPartialDifferenceBound;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, "0");

			key = DocumentHeaderKey.HiPartialDifferenceBound;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, "0");

			// The sum thresholds also start at "0", so with no order data any VAT total difference
			// counts in HasSumTotalVATDifference.
			key = DocumentHeaderKey.LowDifferenceSumTotalVATBound;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, "0");

			key = DocumentHeaderKey.HiDifferenceSumTotalVATBound;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, "0");
		}
		#endregion

	}
}
