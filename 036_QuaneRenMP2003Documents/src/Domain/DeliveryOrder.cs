/*
 * Models a delivery order document on top of GoodDocument. It keeps its supplier, warehouse,
 * delivery date, difference bounds and VAT mode as header key values, and caches the loaded
 * Company and Warehouse objects in fields. Load, Create and CopyDocument all build instances
 * through the internal constructor. That constructor checks the type, fills in missing header
 * keys, resolves the supplier and warehouse, and recalculates sums before clearing change
 * tracking. Setters share one pattern: demand modify permission, check the document is modifiable,
 * write the header, and log and rethrow on failure. Closing goes through Save(true), which blocks
 * the document and wraps the base save and status change in a transaction when none is open.
 */
using System;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Services;
using static QuaneRen.MP2003.Globals.UserPermission;
using QuaneRen.Globals.Units;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.Documents.Domain
{
	/// <summary>
	/// Also acts as an ICopyProvider, so a caller can get a fresh editable delivery order from an
	/// existing one through CopyDocument.
	/// </summary>
	public sealed class DeliveryOrder : GoodDocument, ICopyProvider
	{
		/// <summary>
		/// Cached object for the WarehouseID header value; the Warehouse setter keeps the two in
		/// step, and the constructor fills it from the header.
		/// </summary>
		private Warehouse warehouse;
		/// <summary>
		/// Cached object for the SupplierID header value, kept in step by the Supplier setter.
		/// </summary>
		private Company supplier;

		internal DeliveryOrder(
			DocumentDataSet inputDataSet,
			bool itemsLoaded,
			QuaneRen.MP2003.Documents.Services.Session session) : base(inputDataSet, true, session)
		{
			// Only DeliveryOrder or Undef data is accepted; any other type throws with the type
			// formatted into the message.
			DocumentType type = DocType;
			if (type != DocumentType.DeliveryOrder && type != DocumentType.Undef)
				throw new DocumentException
					(String.Format(CultureStrings.CreateDeliveryOrder, type));

			// Runs before the header reads below so every key they touch exists; a missing
			// SupplierID or WarehouseID becomes DBNull, and its lookup is then skipped.
			AddDefaultRequiredFields();

			// The header holds the id as a value that Convert.ToInt32 turns into the key passed to
			// Company.Load.
			if (!IsHeaderValueEmpty(DocumentHeaderKey.SupplierID))
				supplier = Company.Load(
					Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.SupplierID)),
					session);

			if (!IsHeaderValueEmpty(DocumentHeaderKey.WarehouseID))
				warehouse = QuaneRen.MP2003.Documents.Domain.Warehouse.Load(
					Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.WarehouseID)),
					session);

			// When itemsLoaded is true the dataset already carries the item rows, so only the sum
			// is recalculated; otherwise the items are fetched first.
			if (itemsLoaded)
			{
				SetDocumentItems(inputDataSet);
				RecalculateSum();
			}
			else
				LoadAndRecalculateSum();

			// Resets tracking so default header writes and recalculated sums from construction do
			// not count as edits.
			ClearChanged();
		}

		/// <summary>
		/// Hides the base Load. NotFound and permission failures are logged as AccessError,
		/// anything else as UnexpectedError, and each is rethrown with its original stack.
		/// </summary>
		public static new DeliveryOrder Load(int docID, bool loadItems,
			QuaneRen.MP2003.Documents.Services.Session session)
		{
			try
			{
				DocumentDataSet inputDataSet = LoadDocumentData(docID, loadItems, session);
				return new DeliveryOrder(inputDataSet, loadItems, session);
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.AccessError,
							session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.AccessError,
							session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.UnexpectedError,
							session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// The create permission is demanded before any dataset is built. The new dataset is passed
		/// as items already loaded, so the constructor only recalculates the sum.
		/// </summary>
		public static DeliveryOrder Create(
			QuaneRen.MP2003.Documents.Services.Session session)
		{
			try
			{
				if (session == null)
					throw new ArgumentNullException(CultureStrings.SessionIsNull);

				session.DemandPermission(
					PermissionObject.MPDeliveryOrdersProc,
					Permission.Create_value);
				DocumentDataSet dataSet =
					DomainDocumentHelper.CreateNewDocument(DocumentType.DeliveryOrder,
					session);

				return new DeliveryOrder(dataSet, true, session);
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(
							LogEventCodes.DocManager.AccessError,
							session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(
							LogEventCodes.DocManager.AccessError,
							session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(
							LogEventCodes.DocManager.UnexpectedError,
							session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Returns a new unsaved delivery order built from this one's data with type forced to
		/// DeliveryOrder, status Editing, today's date, no delivery date, and any references that
		/// are no longer alive cleared.
		/// </summary>
		public Document CopyDocument()
		{
			try
			{
				Session.DemandPermission(PermissionObject.MPDeliveryOrdersProc,
					Permission.Create_value);

				// The source must have a supplier and a warehouse before it can be copied;
				// otherwise a DocumentException stops the copy.
				CheckRequiredFieldsValue();

				DocumentDataSet newDataSet = CreateDocumentCopy();
				newDataSet.LOCALDOC[0][SyncConst.LocalDoc.DocType] = (int)DocumentType.DeliveryOrder;
				newDataSet.LOCALDOC[0][SyncConst.LocalDoc.DocStatus] = (int)DocumentStatus.Editing;
				DocumentDataSet.LOCALDOCRow newRow = (DocumentDataSet.LOCALDOCRow)newDataSet.LOCALDOC.Rows[0];

				// When the copied area is no longer alive, the area id, firm and primary warehouse
				// headers are all cleared together, so the copy carries no stale area.
				if (!SArea.IsAlive(newRow.SAREAID, Session))
				{
					newRow.SetSAREAIDNull();
					DomainDocumentHelper.ClearFirmHeader(newDataSet.LOCALDOCHEADER);
					DomainDocumentHelper.ClearPrimaryWarehouseHeader(newDataSet.LOCALDOCHEADER);
				}

				// The warehouse is checked separately, so a live area with a dead warehouse still
				// loses only the warehouse header.
				if (!IsHeaderValueEmpty(DocumentHeaderKey.WarehouseID))
				{
					int warehouseID = Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.WarehouseID));

					if (!Warehouse.IsAlive(warehouseID, Session))
						DomainDocumentHelper.ClearPrimaryWarehouseHeader(newDataSet.LOCALDOCHEADER);
				}

				// The constructor reloads supplier and warehouse from the copied headers, so the
				// clearing above is reflected in the new object's cached fields.
				DeliveryOrder newInvoice = new DeliveryOrder(newDataSet, true, Session);

				newInvoice.DocDate = DateTime.Now;
				// A supplier that is no longer alive is dropped through the setter, which also
				// resets PayVAT to 1 and may recalculate items.
				if (!newInvoice.Supplier.IsEntityAlive)
					newInvoice.Supplier = null;

				// A number is generated only when an area survived. It comes from the firm, the
				// type and the new date, so a copy without an area keeps whatever number was
				// copied.
				if (newInvoice.SArea != null)
					newInvoice.DocNumber = CreateDocumentNumber(Session,
						newInvoice.Firm, newInvoice.DocType, newInvoice.DocDate);

				newInvoice.DeliveryDate = null;
				// Sums are recalculated after all header changes, then tracking is cleared so the
				// copy starts with no pending edits.
				newInvoice.RecalculateSum();
				newInvoice.ClearChanged();

				return newInvoice;
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.AccessError,
							Session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.AccessError,
							Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.UnexpectedError,
							Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Returns the current DocType, the same type CopyDocument writes into its copy.
		/// </summary>
		public DocumentType GetCopiedDocType()
		{
			return DocType;
		}

		/// <summary>
		/// Read-only when Closed, when Saved, or when any document lists this one as parent.
		/// Because of short-circuiting, the gateway is queried only when the status is neither
		/// Closed nor Saved.
		/// </summary>
		public override bool IsReadonly
		{
			get
			{
				try
				{
					if (DocStatus == DocumentStatus.Closed ||
						DocStatus == DocumentStatus.Saved ||
						GetGateway().LoadDocIDByParentID(DocID).Length > 0)
						return true;
					return false;
				}
				catch (Exception ex)
				{
					Log.Write(ex, (object)null);
					throw;
				}
			}
		}

		public void Close()
		{
			try
			{
				// Closing demands the close permission on the firm for the delivery order
				// permission object, the same one used by Create and CopyDocument.
				Session.DemandPermission(this.Firm,
					PermissionObject.MPDeliveryOrdersProc,
					Permission.Close_value);

				// Save(true) takes the closing path: it blocks the document, saves, marks it
				// Closed and releases the block.
				Save(true);
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.AccessError,
							Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.UnexpectedError,
							Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Delegates the child search for an Invoice to the helper and casts the result to Invoice.
		/// </summary>
		public Invoice FindInvoice(bool loadItems)
		{
			return (Invoice)DomainDocumentHelper.FindChildDocument(this, DocumentType.Invoice,
				loadItems, Session);
		}

		#region Document members

		/// <summary>
		/// Validation runs in order: permission, modifiable, non-null, not the zero area, area has
		/// a warehouse. Only then is the area stored, and the document's warehouse is replaced by
		/// the area's warehouse through the Warehouse setter.
		/// </summary>
		public override SArea SArea
		{
			get { return base.SArea; }
			set
			{
				try
				{
					DemandModifyPermission();
					CheckModifiable();

					if (value == null)
						throw new ArgumentNullException(CultureStrings.SAreaArgumentIsNull);

					if (value.IsZeroSArea)
						throw new DocumentException(CultureStrings.SAreaArgumentIsZerro);

					if (value.Warehouse == null)
						throw new DocumentException(CultureStrings.SAreaWarehouseIsNull);

					base.SArea = value;
					this.Warehouse = value.Warehouse;
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo
								(LogEventCodes.DocManager.AccessError,
								Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo
								(LogEventCodes.DocManager.UnexpectedError,
								Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// The primary warehouse is this document's own Warehouse.
		/// </summary>
		public override Warehouse PrimaryWarehouse
		{
			get { return Warehouse; }
		}

		#endregion

		/// <summary>
		/// A null value clears the cached field and writes DBNull to WarehouseID. No liveness check
		/// is done here.
		/// </summary>
		public Warehouse Warehouse
		{
			get { return warehouse; }
			set
			{
				DemandModifyPermission();
				CheckModifiable();

				warehouse = value;

				if (value != null)
					SetHeaderValue(DocumentHeaderKey.WarehouseID, value.WarehouseID);
				else
					SetHeaderValue(DocumentHeaderKey.WarehouseID, DBNull.Value);
			}
		}

		/// <summary>
		/// Setting a supplier copies its VAT flag into PayVAT as "1" or "0"; clearing the supplier
		/// resets PayVAT to "1". For example, replacing a VAT-paying supplier with one that doesn't
		/// pay VAT flips UseVAT from true to false, which triggers item recalculation.
		/// </summary>
		public Company Supplier
		{
			get { return supplier; }
			set
			{
				try
				{
					DemandModifyPermission();
					CheckModifiable();

					// Captured before the header writes so the VAT mode comparison below sees the
					// old value.
					bool hasVatBeforeChange = this.UseVAT;

					if (value != null)
					{
						// The company is validated before anything is written, so a rejected
						// supplier leaves the headers untouched.
						DomainDocumentHelper.CheckCompany(value);
						SetHeaderValue(DocumentHeaderKey.SupplierID, value.CompanyID);
						SetHeaderValue(DocumentHeaderKey.PayVAT, value.PayVAT ? "1" : "0");
					}
					else
					{
						SetHeaderValue(DocumentHeaderKey.SupplierID, DBNull.Value);
						SetHeaderValue(DocumentHeaderKey.PayVAT, "1");
					}

					supplier = value;

					// Если между после выбора поставщика изменился
					// режим VAT для документа, то пересчитаем все позиции документа
					if (hasVatBeforeChange != this.UseVAT)
					{
						//пересчитаем цены в позициях документа
						foreach (GoodItem goodItem in DocumentItems)
							goodItem.RecalculateItemSum(false);

						//и пересчитаем сумму документа
						RecalculateSum();
					}
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.AccessError,
							Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.UnexpectedError,
							Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Stored as a string produced by DateTimeHelper.ToLogDate; an empty header reads back as
		/// null.
		/// </summary>
		public DateTime? DeliveryDate
		{
			get
			{
				try
				{
					if (IsHeaderValueEmpty(DocumentHeaderKey.DeliveryDate))
						return null;
						
					return DateTimeHelper.LogToDate(GetHeaderStringValue(DocumentHeaderKey.DeliveryDate));
				}
				catch (Exception ex)
				{
					Log.Write(ex, (object)null);
					throw;
				}
			}
			set
			{
				try
				{
					DemandModifyPermission();
					CheckModifiable();

					// A null date writes null rather than DBNull, unlike the id setters.
					if (!value.HasValue)
						SetHeaderValue(DocumentHeaderKey.DeliveryDate, null);
					else
						SetHeaderValue(DocumentHeaderKey.DeliveryDate, DateTimeHelper.ToLogDate(value.Value));
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.AccessError,
							Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.UnexpectedError,
							Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Empty header reads as 0. The setter rejects negatives before writing, so a stored value
		/// set through it is 0 or more.
		/// </summary>
		public int LowDifferenceBound
		{
			get
			{
				try
				{
					if (IsHeaderValueEmpty(DocumentHeaderKey.DifferenceBound1))
						return 0;

					return Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.DifferenceBound1));
				}
				catch (Exception ex)
				{
					Log.Write(ex, (object)null);
					throw;
				}
			}
			set
			{
				try
				{
					DemandModifyPermission();
					CheckModifiable();

					if (value < 0)
						throw new ArgumentOutOfRangeException("value is negative");

					SetHeaderValue(DocumentHeaderKey.DifferenceBound1, value);
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.AccessError,
							Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.UnexpectedError,
							Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Same rules as LowDifferenceBound, backed by DifferenceBound2.
		/// </summary>
		public int HiDifferenceBound
		{
			get
			{
				try
				{
					if (IsHeaderValueEmpty(DocumentHeaderKey.DifferenceBound2))
						return 0;

					return Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.DifferenceBound2));
				}
				catch (Exception ex)
				{
					Log.Write(ex, (object)null);
					throw;
				}
			}
			set
			{
				try
				{
					DemandModifyPermission();
					CheckModifiable();

					if (value < 0)
						throw new ArgumentOutOfRangeException("value is negative");

					SetHeaderValue(DocumentHeaderKey.DifferenceBound2, value);
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.AccessError,
							Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.UnexpectedError,
							Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Same rules as LowDifferenceBound, backed by PartialDifferenceBound1.
		/// </summary>
		public int LowPartialDifferenceBound
		{
			get
			{
				try
				{
					if (IsHeaderValueEmpty(DocumentHeaderKey.PartialDifferenceBound1))
						return 0;

					return Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.PartialDifferenceBound1));
				}
				catch (Exception ex)
				{
					Log.Write(ex, (object)null);
					throw;
				}
			}
			set
			{
				try
				{
					DemandModifyPermission();
					CheckModifiable();

					if (value < 0)
						throw new ArgumentOutOfRangeException("value is negative");

					SetHeaderValue(DocumentHeaderKey.PartialDifferenceBound1, value);
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.AccessError,
							Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.UnexpectedError,
							Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Same rules as LowDifferenceBound, backed by PartialDifferenceBound2.
		/// </summary>
		public int HiPartialDifferenceBound
		{
			get
			{
				try
				{
					if (IsHeaderValueEmpty(DocumentHeaderKey.PartialDifferenceBound2))
						return 0;

					return Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.PartialDifferenceBound2));
				}
				catch (Exception ex)
				{
					Log.Write(ex, (object)null);
					throw;
				}
			}
			set
			{
				try
				{
					DemandModifyPermission();
					CheckModifiable();

					if (value < 0)
						throw new ArgumentOutOfRangeException("value is negative");

					SetHeaderValue(DocumentHeaderKey.PartialDifferenceBound2, value);
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.AccessError,
							Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.UnexpectedError,
							Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Empty header reads as a default Money. Unlike the integer bounds, the setter has no sign
		/// check and stores value.Amount directly.
		/// </summary>
		public Money LowDifferenceTotalSumVATBound
		{
			get
			{
				try
				{
					if (IsHeaderValueEmpty(DocumentHeaderKey.DifferenceTotalSumVATBound1))
						return new Money();
							
					decimal val = Convert.ToDecimal(GetHeaderStringValue(DocumentHeaderKey.DifferenceTotalSumVATBound1));
					return new Money(val);
				}
				catch (Exception ex)
				{
					Log.Write(ex, (object)null);
					throw;
				}
			}
			set
			{
				try
				{
					DemandModifyPermission();
					CheckModifiable();

					SetHeaderValue(DocumentHeaderKey.DifferenceTotalSumVATBound1, value.Amount);
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.AccessError,
							Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.UnexpectedError,
							Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Same rules as LowDifferenceTotalSumVATBound, backed by DifferenceTotalSumVATBound2.
		/// </summary>
		public Money HiDifferenceTotalSumVATBound
		{
			get
			{
				try
				{
					if (IsHeaderValueEmpty(DocumentHeaderKey.DifferenceTotalSumVATBound2))
						return new Money();
							
					decimal val = Convert.ToDecimal(GetHeaderStringValue(DocumentHeaderKey.DifferenceTotalSumVATBound2));
					return new Money(val);
				}
				catch (Exception ex)
				{
					Log.Write(ex, (object)null);
					throw;
				}
			}
			set
			{
				try
				{
					DemandModifyPermission();
					CheckModifiable();

					SetHeaderValue(DocumentHeaderKey.DifferenceTotalSumVATBound2, value.Amount);
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.AccessError,
							Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.UnexpectedError,
							Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Reads the SumTotalNV header as a decimal and wraps it in Money. Any conversion failure
		/// is logged as UnexpectedError and rethrown.
		/// </summary>
		public Money SumTotal
		{
			get
			{
				try
				{
					return new Money(Convert.ToDecimal(GetHeaderValue(DocumentHeaderKey.SumTotalNV)));
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.UnexpectedError,
							Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Same as SumTotal but reads the SumTotalVAT header.
		/// </summary>
		public Money SumTotalVAT
		{
			get
			{
				try
				{
					return new Money(Convert.ToDecimal(GetHeaderValue(DocumentHeaderKey.SumTotalVAT)));
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.UnexpectedError,
							Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Base checks run first, then supplier and warehouse must be set, and finally the supplier
		/// is validated by the helper.
		/// </summary>
		public override void CheckRequiredFieldsValue()
		{
			base.CheckRequiredFieldsValue();

			if (Supplier == null)
				throw new DocumentException(CultureStrings.DocSupplierIsEmpty);

			if (Warehouse == null)
				throw new DocumentException(CultureStrings.DocWarehouseIsEmpty);

			DomainDocumentHelper.CheckCompany(Supplier);
		}

		/// <summary>
		/// FixCurName is filled with the session's currency name only when the key was missing at
		/// construction, so an existing value is kept as stored.
		/// </summary>
		public string DocCurrencyName
		{
			get { return GetHeaderStringValue(DocumentHeaderKey.FixCurName); }
		}

		/// <summary>
		/// Does nothing when the supplier has no purchase price level. Otherwise item prices are
		/// reset from that level through the helper.
		/// </summary>
		public void SetPurchPrcLevelPrice()
		{
			try
			{
				DemandModifyPermission();
				CheckModifiable();

				if (Supplier.PurchPrcLevel == null)
					return;

				DomainDocumentHelper.ResetPrice(this, Supplier.PurchPrcLevel, null, Session);
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.AccessError,
							Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo
							(LogEventCodes.DocManager.UnexpectedError,
							Session.CurUser.UserID));
				throw;
			}
		}

		//Режим работы НДС
		internal override bool UseVAT
		{
			// PayVAT "1" means VAT is on; any other integer means off, and a non-numeric value
			// makes Convert.ToInt32 throw.
			get { return Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.PayVAT)) == 1; }
		}

		#region MDocument Members

		/// <summary>
		/// A plain save skips blocking and transactions and defers entirely to the base save; only
		/// close == true takes the path below.
		/// </summary>
		protected override void Save(bool close)
		{
			if (close == false)
			{
				base.Save(false);
				return;
			}

			//Блокируем документ, если необходимо
			bool needUnlock = false;
			bool needRollback = false;

			try
			{
				// A document already Closed cannot be closed again.
				if (close && DocStatus == DocumentStatus.Closed)
					throw new DocumentException(String.Format(CultureStrings.DocIsClosed,
						DocName, DocNumber));

				// Blocking applies only to documents already stored; a new, unsaved document goes
				// straight to the transaction.
				if (GetGateway().HasDocument(DocID))
				{
					//Блокируем документ, если необходимо
					User blockingUser = BlockingUser;

					//Если уже кем-то заблокирован 
					if (blockingUser != null && blockingUser != Session.CurUser)
						throw new DocumentException(CultureStrings.DocWasBlocked);

					//Если не заблокирован, то пробуем заблокировать
					if (blockingUser == null)
					{
						// needUnlock is set only when this call took the block, so the finally
						// releases only a block it acquired, not one the current user already
						// held.
						if (TryBlock() == false)
							throw new DocumentException(CultureStrings.DocWasBlocked);

						needUnlock = true;
					}
				}

				// A transaction is opened only when none is running; needRollback then marks that
				// this call owns it and must commit or roll it back.
				if (Session.InTransaction == false)
				{
					Session.BeginTransaction();
					needRollback = true;
				}

				// The base save and the stored status change share one transaction, so on failure
				// neither persists when this call owns the transaction.
				base.Save(false);
				GetGateway().SetDocumentStatus(DocID, (int)DocumentStatus.Closed);

				if (needRollback)
					Session.Commit();

				if (DocStatus == DocumentStatus.Editing && close == false)
					localDoc.DOCSTATUS = (int)DocumentStatus.New;

				// The local row is marked Closed only after commit, keeping in-memory status in
				// line with storage.
				if (close)
					localDoc.DOCSTATUS = (int)DocumentStatus.Closed;

				ClearChanged();

			}
			catch (Exception ex)
			{
				// Logged with the document as context; the rollback runs only for a transaction
				// this call began.
				Log.Write(ex, this);
				if (needRollback)
					Session.Rollback();
				throw;
			}
			finally
			{
				// The release runs on success and failure alike, so a block taken above is never
				// left behind.
				if (needUnlock)
					ReleaseBlock();
			}
		}

		/// <summary>
		/// Only missing keys are added; existing values, even empty ones, are kept. Ids, account
		/// number and delivery date default to DBNull, the currency to the session's name, PayVAT
		/// to "1", and every bound to "0".
		/// </summary>
		private void AddDefaultRequiredFields()
		{
			DocumentHeaderKey key = DocumentHeaderKey.SupplierID;
			if (IsHeaderFieldExists(key) == false)
				SetHeaderValue(key, DBNull.Value);

			key = DocumentHeaderKey.WarehouseID;
			if (IsHeaderFieldExists(key) == false)
				SetHeaderValue(key, DBNull.Value);

			key = DocumentHeaderKey.AccNumber;
			if (IsHeaderFieldExists(key) == false)
				SetHeaderValue(key, DBNull.Value);

			key = DocumentHeaderKey.DeliveryDate;
			if (IsHeaderFieldExists(key) == false)
				SetHeaderValue(key, DBNull.Value);

			key = DocumentHeaderKey.FixCurName;
			if (IsHeaderFieldExists(key) == false)
				SetHeaderValue(key, Session.EnviromentSettings.CurrencyName);

			key = DocumentHeaderKey.PayVAT;
			if (IsHeaderFieldExists(key) == false)
				SetHeaderValue(key, "1");

			key = DocumentHeaderKey.DifferenceBound1;
			if (IsHeaderFieldExists(key) == false)
				SetHeaderValue(key, "0");

			key = DocumentHeaderKey.DifferenceBound2;
			if (IsHeaderFieldExists(key) == false)
				SetHeaderValue(key, "0");

			key = DocumentHeaderKey.PartialDifferenceBound1;
			if (IsHeaderFieldExists(key) == false)
				SetHeaderValue(key, "0");

			key = DocumentHeaderKey.PartialDifferenceBound2;
			if (IsHeaderFieldExists(key) == false)
				SetHeaderValue(key, "0");

			key = DocumentHeaderKey.DifferenceTotalSumVATBound1;
			if (IsHeaderFieldExists(key) == false)
				SetHeaderValue(key, "0");

			key = DocumentHeaderKey.DifferenceTotalSumVATBound2;
			if (IsHeaderFieldExists(key) == false)
				SetHeaderValue(key, "0");
		}

		#endregion //MDocument Members
	}
}
