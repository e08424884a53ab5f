/*
 * Represents an inventory document, which is either an inventory act statement or an inventory
 * request, over a DocumentDataSet. It keeps a cached Warehouse object in step with the
 * warehouse-ID header value and exposes the commission chairman and member headers. Load and
 * Create build the dataset and pass it to the internal constructor. CopyDocument clones the
 * document into a new active act statement, clears the commission fields and fills expected item
 * quantities through LoadRest, or zeroes them through SetZeroRest. ImportTasks pulls task data
 * into the items inside a transaction. Most public members log any exception with the session
 * user's ID and rethrow it: permission failures are logged as errors under the domain-logic event
 * code, and everything else is logged under the general DocManager code.
 */
using System;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using static QuaneRen.MP2003.Globals.UserPermission;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Domain;
using QuaneRen.MP2003.Documents.Services;
using Math = System.Math;

namespace QuaneRen.MP2003.Documents.Domain
{
	/// <summary>
	/// Summary description for Inventory.
	/// </summary>
	public sealed class Inventory : GoodDocument, ITaskProvider, ICopyProvider, IQuantityDifferenceSupport 
	{
		/// <summary>
		/// Cached warehouse object, null when the warehouse header is empty. The constructor loads
		/// it from the header, and the Warehouse setter writes the header whenever it changes the
		/// field, so the two stay in step.
		/// </summary>
		private Warehouse warehouse;
		
		#region Create/Load

		/// <summary>
		/// Rejects any document type other than the act statement and the request with a
		/// DocumentException. The base constructor is always told items are not loaded; this
		/// constructor sets the items itself after the header defaults exist.
		/// </summary>
		internal Inventory(DocumentDataSet inputDataSet, bool itemsLoaded,Session session) : base(inputDataSet,false,session)
		{
			DocumentType docType = DocType;
			if (docType != DocumentType.InventoryActStatement && docType != DocumentType.InventoryRequest)
				throw new DocumentException(string.Format(CultureStrings.CreateInventory,docType));
			// Runs before the warehouse header is read, so every header key this class reads is
			// present, holding DBNull or 0, even when the stored dataset lacks it.
			AddDefaultRequiredFields();
			if (IsHeaderValueEmpty(DocumentHeaderKey.DocHeaderWarehouseID) == false)
				warehouse = Warehouse.Load(Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.DocHeaderWarehouseID)),session);
			// When itemsLoaded is false the document starts without items.
			if (itemsLoaded) SetDocumentItems(inputDataSet);
			// Called last, after the header defaults and loaded items are in place.
			ClearChanged();
		}

		/// <summary>
		/// Loads the stored dataset and wraps it; a stored document of another type fails in the
		/// constructor and is logged through the general branch. With loadItems false, no items are
		/// set.
		/// </summary>
		public static Inventory Load(int docID,bool loadItems, Session session)
		{
			try
			{
				DocumentDataSet inputDataSet = LoadDocumentData(docID,loadItems, session);
				return new Inventory(inputDataSet,loadItems,session);
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex,Log.MessageType.Error,MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.DocManagerDomainLogic,session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex,Log.MessageType.Error,MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.DocManagerDomainLogic,session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex,MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.DocManager,session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Always creates an act statement, never a request, and requires full permission on
		/// department good documents.
		/// </summary>
		public static Inventory Create(Session session)
		{
			try
			{
				if (session == null)
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				session.DemandPermission(PermissionObject.PermSecDepGoodDocs,Permission.FullPermission);
				DocumentDataSet inputDataSet = DomainDocumentHelper.CreateNewDocument(DocumentType.InventoryActStatement,session);
				return new Inventory(inputDataSet,true,session);
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex,Log.MessageType.Error,MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.DocManagerDomainLogic,session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex,Log.MessageType.Error,MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.DocManagerDomainLogic,session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex,MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.DocManager,session.CurUser.UserID));
				throw;
			}		
		}

		#endregion

		#region Copy document

		/// <summary>
		/// Requires full permission on good documents and that the source passes
		/// CheckRequiredFieldsValue, which includes a non-null Warehouse. The copy is always an
		/// active act statement, even when the source is a request.
		/// </summary>
		public Document CopyDocument()
		{
			try
			{
				Session.DemandPermission(PermissionObject.PermSecGoodDocs,Permission.FullPermission);
				CheckRequiredFieldsValue();

				DocumentDataSet inputDataSet = CreateDocumentCopy();

				// Соответствующие настройки нового документа
				inputDataSet.LOCALDOC.Rows[0][SyncConst.LocalDoc.DocType] = (int)DocumentType.InventoryActStatement;
				inputDataSet.LOCALDOC.Rows[0][SyncConst.LocalDoc.DocStatus] = (int)DocumentStatus.Active;

				DocumentDataSet.LOCALDOCRow row = (DocumentDataSet.LOCALDOCRow)inputDataSet.LOCALDOC.Rows[0];
				// Обнуляем SAREAID если она была удалена
				if (SArea.IsAlive(row.SAREAID,Session) == false)
				{
					row.SetSAREAIDNull();
					DomainDocumentHelper.ClearFirmHeader(inputDataSet.LOCALDOCHEADER);
					DomainDocumentHelper.ClearPrimaryWarehouseHeader(inputDataSet.LOCALDOCHEADER);
				}

				// This checks the source document's warehouse. If that warehouse is gone, only the
				// copy's header is cleared, so the new Inventory's constructor leaves its
				// warehouse field null.
				if (IsHeaderValueEmpty(DocumentHeaderKey.DocHeaderWarehouseID) == false)
				{
					int warehouseID = Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.DocHeaderWarehouseID));
					if (Warehouse.IsAlive(warehouseID,Session) == false)
						DomainDocumentHelper.ClearPrimaryWarehouseHeader(inputDataSet.LOCALDOCHEADER);
				}

				// The copy is an act statement, so the request-only guard in the DocDate setter
				// lets the date be set. All four commission IDs are set to null and their names to
				// empty strings.
				Inventory doc = new Inventory(inputDataSet,true,Session);
				doc.DocDate = DateTime.Now;
				doc.SetHeaderValue(DocumentHeaderKey.DocHeaderChairmanID,null);
				doc.SetHeaderValue(DocumentHeaderKey.DocHeaderChairmanFullName,"");				
				doc.SetHeaderValue(DocumentHeaderKey.DocHeaderFirstMemberID,null);
				doc.SetHeaderValue(DocumentHeaderKey.DocHeaderFirstMemberFullName,"");		
				doc.SetHeaderValue(DocumentHeaderKey.DocHeaderSecondMemberID,null);
				doc.SetHeaderValue(DocumentHeaderKey.DocHeaderSecondMemberFullName,"");		
				doc.SetHeaderValue(DocumentHeaderKey.DocHeaderThirdMemberID,null);
				doc.SetHeaderValue(DocumentHeaderKey.DocHeaderThirdMemberFullName,"");
				// A surviving sales area gets a fresh number built from firm, type and date, and
				// then real expected quantities. Without one, every item's expected quantity is
				// zeroed.
				if (doc.SArea != null)
				{
					doc.DocNumber = Document.CreateDocumentNumber(Session,doc.Firm,doc.DocType,doc.DocDate);
					doc.LoadRest();
				}
				else
					doc.SetZeroRest();
				// Leaves the fresh copy, with its new number, date and cleared commission fields,
				// in the same state a freshly loaded document has after construction.
				doc.ClearChanged();

				return doc;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex,Log.MessageType.Error,MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.DocManagerDomainLogic,Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex,MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Returns this document's own type. For a request this is not the act statement type that
		/// CopyDocument produces.
		/// </summary>
		public DocumentType GetCopiedDocType()
		{
			return DocType;
		}

		#endregion

		#region public methods
	
		/// <summary>
		/// Demands commit permission on the document's firm before calling Save(true).
		/// </summary>
		public void Close()
		{
			try
			{
				Session.DemandPermission(Firm,PermissionObject.PermSecDepGoodDocs,Permission.Commit);
				Save(true);
			}
			catch (PermissionException ex)
			{
				Log.Write(ex,Log.MessageType.Error,MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.DocManagerDomainLogic,Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex,MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
				throw;
			}
		}
		#endregion

		/// <summary>
		/// Only the setter is guarded. On a request document it logs and throws a
		/// DocumentException, and the base number is left unchanged.
		/// </summary>
		public override string DocNumber
		{
			get
			{
				return base.DocNumber;
			}
			set
			{
				// только в накладной-акте инвентаризации
				if (DocumentHelper.IsRequestDocument(DocType))
				{
					string msg = string.Format(CultureStrings.InventoryRequestDocNumberEditDenied);
					DocumentException ex = new DocumentException(msg);
					Log.Write(ex,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
					throw ex;
				}
				base.DocNumber = value;
			}
		}

		/// <summary>
		/// Same request-only guard as DocNumber: a request's date cannot be set and the attempt is
		/// logged and thrown.
		/// </summary>
		public override System.DateTime DocDate
		{
			get
			{
				return base.DocDate;
			}
			set
			{
				// только в накладной-акте инвентаризации
				if (DocumentHelper.IsRequestDocument(DocType))
				{
					string msg = string.Format(CultureStrings.InventoryRequestDocDateEditDenied);
					DocumentException ex = new DocumentException(msg);
					Log.Write(ex,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
					throw ex;
				}
				base.DocDate = value;
			}
		}

		/// <summary>
		/// Checks run in this order: permission, modifiable state, null, zero area, an area without
		/// a warehouse, and a request document. Only after all of them pass is the area stored. The
		/// document's warehouse is then replaced by the area's warehouse through the Warehouse
		/// setter, which demands the permission and modifiable checks again.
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
					DemandModifyPermission();
					CheckModifiable();

					if (value == null)
						throw new ArgumentNullException(CultureStrings.SAreaArgumentIsNull);
					if (value.IsZeroSArea)
						throw new DocumentException(CultureStrings.SAreaArgumentIsZerro);
					if (value.Warehouse == null)
						throw new DocumentException(CultureStrings.SAreaWarehouseIsNull);
					// только в накладной-акте инвентаризации
					if (DocumentHelper.IsRequestDocument(DocType))
					{
						string msg = string.Format(CultureStrings.InventoryRequestDocSAreaEditDenied);
						throw new DocumentException(msg);
					}
					base.SArea = value;
					this.Warehouse = value.Warehouse;
				}
				catch (PermissionException ex)
				{
					Log.Write(ex,Log.MessageType.Error,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManagerDomainLogic,Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Returns the cached warehouse, which may be null.
		/// </summary>
		public override Warehouse PrimaryWarehouse
		{
			get
			{
				return Warehouse;
			}
		}

		/// <summary>
		/// The setter is not wrapped in the logging try/catch. A null value writes DBNull to the
		/// header, and a non-null value writes its WarehouseID.
		/// </summary>
		public Warehouse Warehouse
		{
			get
			{
				return warehouse;
			}
			set
			{
				DemandModifyPermission();
				CheckModifiable();
				warehouse = value;
				if (value != null)
					SetHeaderValue(DocumentHeaderKey.DocHeaderWarehouseID,value.WarehouseID);
				else
					SetHeaderValue(DocumentHeaderKey.DocHeaderWarehouseID,DBNull.Value);
			}			
		}

		/// <summary>
		/// Adds to the base checks that a warehouse must be set. CopyDocument relies on this before
		/// copying.
		/// </summary>
		public override void CheckRequiredFieldsValue()
		{
			base.CheckRequiredFieldsValue();
			if (Warehouse == null)
				throw new DocumentException(CultureStrings.DocWarehouseIsEmpty);
		}

		/// <summary>
		/// The getter reads the header as a string and converts it, and returns null when the
		/// header is empty. In the setter, null clears both the ID and the full name, while a value
		/// sets only the ID and leaves the stored name as it is. This setter demands permission
		/// but, unlike the member setters, does not call CheckModifiable.
		/// </summary>
		public int? ChairmanID
		{
			get
			{
				try
				{
					return IsHeaderValueEmpty(DocumentHeaderKey.DocHeaderChairmanID) ? null : new int?(Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.DocHeaderChairmanID)));
				}
				catch (Exception ex)
				{
					Log.Write(ex,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
					throw;
				}
			}
			set
			{
				try
				{
					DemandModifyPermission();
					if (value == null)
					{											 
						SetHeaderValue(DocumentHeaderKey.DocHeaderChairmanID,DBNull.Value);
						SetHeaderValue(DocumentHeaderKey.DocHeaderChairmanFullName,DBNull.Value);
					}
					else
						SetHeaderValue(DocumentHeaderKey.DocHeaderChairmanID,value.Value);
				}
				catch (PermissionException ex)
				{
					Log.Write(ex,Log.MessageType.Error,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManagerDomainLogic,Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// The setter writes the name as given and demands only the modify permission;
		/// CheckModifiable is not called here.
		/// </summary>
		public string ChairmanFullName
		{
			get
			{
				try
				{
					return GetHeaderStringValue(DocumentHeaderKey.DocHeaderChairmanFullName);
				}
				catch (Exception ex)
				{
					Log.Write(ex,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
					throw;
				}
			}
			set
			{
				try
				{
					DemandModifyPermission();
					SetHeaderValue(DocumentHeaderKey.DocHeaderChairmanFullName,value);
				}
				catch (PermissionException ex)
				{
					Log.Write(ex,Log.MessageType.Error,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManagerDomainLogic,Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Same rules as ChairmanID, except that the setter also calls CheckModifiable. Clearing
		/// the ID also clears the first member's full name.
		/// </summary>
		public int? FirstMemeberID
		{
			get
			{
				try
				{
					return IsHeaderValueEmpty(DocumentHeaderKey.DocHeaderFirstMemberID) ? null : new int?(Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.DocHeaderFirstMemberID)));
				}
				catch (Exception ex)
				{
					Log.Write(ex,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
					throw;
				}
			}
			set
			{
				try
				{
					DemandModifyPermission();
					CheckModifiable();
					if (value == null)
					{
						SetHeaderValue(DocumentHeaderKey.DocHeaderFirstMemberID,DBNull.Value);
						SetHeaderValue(DocumentHeaderKey.DocHeaderFirstMemberFullName,DBNull.Value);
					}
					else
						SetHeaderValue(DocumentHeaderKey.DocHeaderFirstMemberID,value.Value);
				}
				catch (PermissionException ex)
				{
					Log.Write(ex,Log.MessageType.Error,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManagerDomainLogic,Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// The setter demands permission and checks that the document is modifiable, then writes
		/// the name without touching the ID.
		/// </summary>
		public string FirstMemeberFullName
		{
			get
			{
				try
				{
					return GetHeaderStringValue(DocumentHeaderKey.DocHeaderFirstMemberFullName);
				}
				catch (Exception ex)
				{
					Log.Write(ex,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
					throw;
				}
			}
			set
			{
				try
				{
					DemandModifyPermission();
					CheckModifiable();
					SetHeaderValue(DocumentHeaderKey.DocHeaderFirstMemberFullName,value);
				}
				catch (PermissionException ex)
				{
					Log.Write(ex,Log.MessageType.Error,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManagerDomainLogic,Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Same pattern as FirstMemeberID for the second commission member; a null value clears
		/// both ID and name.
		/// </summary>
		public int? SecondMemeberID
		{
			get
			{
				try
				{
					return IsHeaderValueEmpty(DocumentHeaderKey.DocHeaderSecondMemberID) ? null : new int?(Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.DocHeaderSecondMemberID)));
				}
				catch (Exception ex)
				{
					Log.Write(ex,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
					throw;
				}
			}
			set
			{
				try
				{
					DemandModifyPermission();
					CheckModifiable();
					if (value == null)
					{
						SetHeaderValue(DocumentHeaderKey.DocHeaderSecondMemberID,DBNull.Value);
						SetHeaderValue(DocumentHeaderKey.DocHeaderSecondMemberFullName,DBNull.Value);
					}
					else
						SetHeaderValue(DocumentHeaderKey.DocHeaderSecondMemberID,value.Value);
				}
				catch (PermissionException ex)
				{
					Log.Write(ex,Log.MessageType.Error,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManagerDomainLogic,Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// The setter demands permission, checks modifiability and writes only the name header.
		/// </summary>
		public string SecondMemeberFullName
		{
			get
			{
				try
				{
					return GetHeaderStringValue(DocumentHeaderKey.DocHeaderSecondMemberFullName);
				}
				catch (Exception ex)
				{
					Log.Write(ex,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
					throw;
				}
			}
			set
			{
				try
				{
					DemandModifyPermission();
					CheckModifiable();
					SetHeaderValue(DocumentHeaderKey.DocHeaderSecondMemberFullName,value);
				}
				catch (PermissionException ex)
				{
					Log.Write(ex,Log.MessageType.Error,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManagerDomainLogic,Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Same pattern as FirstMemeberID for the third commission member; a null value clears both
		/// ID and name.
		/// </summary>
		public int? ThirdMemeberID
		{
			get
			{
				try
				{
					return IsHeaderValueEmpty(DocumentHeaderKey.DocHeaderThirdMemberID) ? null : new int?(Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.DocHeaderThirdMemberID)));
				}
				catch (Exception ex)
				{
					Log.Write(ex,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
					throw;
				}
			}
			set
			{
				try
				{
					DemandModifyPermission();
					CheckModifiable();
					if (value == null)
					{
						SetHeaderValue(DocumentHeaderKey.DocHeaderThirdMemberID,DBNull.Value);
						SetHeaderValue(DocumentHeaderKey.DocHeaderThirdMemberFullName,DBNull.Value);
					}
					else
						SetHeaderValue(DocumentHeaderKey.DocHeaderThirdMemberID,value.Value);
				}
				catch (PermissionException ex)
				{
					Log.Write(ex,Log.MessageType.Error,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManagerDomainLogic,Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// The setter demands permission, checks modifiability and writes only the name header.
		/// </summary>
		public string ThirdMemeberFullName
		{
			get
			{
				try
				{
					return GetHeaderStringValue(DocumentHeaderKey.DocHeaderThirdMemberFullName);
				}
				catch (Exception ex)
				{
					Log.Write(ex,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
					throw;
				}
			}
			set
			{
				try
				{
					DemandModifyPermission();
					CheckModifiable();
					SetHeaderValue(DocumentHeaderKey.DocHeaderThirdMemberFullName,value);
				}
				catch (PermissionException ex)
				{
					Log.Write(ex,Log.MessageType.Error,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManagerDomainLogic,Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex,MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
					throw;
				}
			}
		}
		
		/// <summary>
		/// Requires inserting permission on the firm. When no tasks are found it returns without
		/// touching items or transactions. clearQuantity is passed straight through to the helper.
		/// </summary>
		public void ImportTasks(bool clearQuantity)
		{
			try
			{
				Session.DemandPermission(Firm,PermissionObject.PermSecDepGoodDocs,Permission.Inserting);
				Task[] foundTasks = Task.LoadTasks(this,Session);
				if (foundTasks.Length == 0)
					return;
				bool transactionStarted = false;
				try
				{
					// Joins a transaction the caller already opened. Commit and rollback happen
					// here only when this method started the transaction, so an outer transaction
					// stays under the caller's control.
					if (Session.InTransaction == false)
					{
						Session.BeginTransaction();
						transactionStarted = true;
					}
					// Requests import with addToQuantity false, and act statements with true.
					bool addToQuantity = !(DocType == DocumentType.InventoryRequest);
					DomainDocumentHelper.ImportTasksData(this,clearQuantity,addToQuantity,Session);
					DomainDocumentHelper.ApplyTaskImport(this,Session);
					if (transactionStarted)
						Session.Commit();
				}
				catch (Exception)
				{
					if (transactionStarted)
						Session.Rollback();
					// After a failure the items are reloaded, so the in-memory list does not keep
					// the partly imported data. The exception is then rethrown to the outer catch,
					// which logs it.
					LoadDocumentItems();
					throw;
				}
			}
			catch (PermissionException ex)
			{
				Log.Write(ex,Log.MessageType.Error,MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.DocManagerDomainLogic,Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex,MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Hands the task API this same document instance.
		/// </summary>
		GoodDocument ITaskProvider.Document
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Sets each item's expected quantity from the stock rest found for the document's sales
		/// area, its warehouse and the item's pack. For example, a pack with a rest of 12 gives
		/// that item an expected quantity of 12. An item whose pack cannot be found, or that has no
		/// rest, gets zero. Without a sales area every item is zeroed.
		/// </summary>
		public void LoadRest()
		{
			try
			{
				// документ не привязан к РО - обнуление всех остатков по каждой позиции
				if (SArea == null)
				{
					SetZeroRest();
					return;
				}
				Pack pack;
				Rest rest;
				foreach (GoodItem item in DocumentItems)
				{
					pack = Pack.FindByID(item.PackID,Session);
					// позиция не содержит указателя на упаковку - обнулить строку
					if (pack == null)
					{
						item.SetZeroPackExpectedQuantity();
						continue;
					}
					rest = Rest.FindRest(SArea,Warehouse,pack,Session);	
					// остаток отсутствует - обнулить строку позиции
					if (rest == null)
						item.SetZeroPackExpectedQuantity();
					else
						item.PackExpectedQuantity = rest.Quantity;
				}
			}
			catch (PermissionException ex)
			{
				Log.Write(ex,Log.MessageType.Error,MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.DocManagerDomainLogic,Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex,MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.DocManager,Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Always true for inventory documents.
		/// </summary>
		internal override bool UseVAT
		{
			get
			{
				return true;
			}
		}

		#region Private methods

		/// <summary>
		/// Only adds keys that are missing, so values already stored in a loaded document are kept.
		/// Currency, price list and VAT price list default to 0; client, warehouse and all
		/// commission fields default to DBNull. These defaults give later reads, such as the
		/// warehouse lookup in the constructor and the commission getters, a key to find.
		/// </summary>
		private void AddDefaultRequiredFields()
		{
			// реквизиты необходимые только для
			// документа - инвентаризационной акт заполнения

			//id клиента
			DocumentHeaderKey keyField = DocumentHeaderKey.DocHeaderClientID;
			if (!IsHeaderFieldExists(keyField))
				SetHeaderValue(keyField,DBNull.Value);

			// id валюты документа
			keyField = DocumentHeaderKey.DocHeaderCurrencyID;
			if (!IsHeaderFieldExists(keyField))
				SetHeaderValue(keyField,0);				

			// id прейскуранта
			keyField = DocumentHeaderKey.DocHeaderPriceID;
			if (!IsHeaderFieldExists(keyField))
				SetHeaderValue(keyField,0);

			// id прейскуранта в котором цены проставленны без НДС
			keyField = DocumentHeaderKey.DocHeaderVATPriceID;
			if (!IsHeaderFieldExists(keyField))
				SetHeaderValue(keyField,0);			

			// id склада на котором формируется документ
			keyField = DocumentHeaderKey.DocHeaderWarehouseID;
			if (!IsHeaderFieldExists(keyField))
				SetHeaderValue(keyField,DBNull.Value);

			// id председателя инвентаризационной комиссии
			keyField = DocumentHeaderKey.DocHeaderChairmanID;
			if (!IsHeaderFieldExists(keyField))
				SetHeaderValue(keyField,DBNull.Value);

			// полное имя председателя инвентаризационной комиссии
			keyField = DocumentHeaderKey.DocHeaderChairmanFullName;
			if (!IsHeaderFieldExists(keyField))
				SetHeaderValue(keyField,DBNull.Value);

			// id 1-го члена инвентаризационной комиссии
			keyField = DocumentHeaderKey.DocHeaderFirstMemberID;
			if (!IsHeaderFieldExists(keyField))
				SetHeaderValue(keyField,DBNull.Value);

			// полное имя 1-го члена инвентаризационной комиссии
			keyField = DocumentHeaderKey.DocHeaderFirstMemberFullName;
			if (!IsHeaderFieldExists(keyField))
				SetHeaderValue(keyField,DBNull.Value);

			// id 2-го члена инвентаризационной комиссии
			keyField = DocumentHeaderKey.DocHeaderSecondMemberID;
			if (!IsHeaderFieldExists(keyField))
				SetHeaderValue(keyField,DBNull.Value);

			// полное имя 2-го члена инвентаризационной комиссии
			keyField = DocumentHeaderKey.DocHeaderSecondMemberFullName;
			if (!IsHeaderFieldExists(keyField))
				SetHeaderValue(keyField,DBNull.Value);

			// id 3-го члена инвентаризационной комиссии
			keyField = DocumentHeaderKey.DocHeaderThirdMemberID;
			if (!IsHeaderFieldExists(keyField))
				SetHeaderValue(keyField,DBNull.Value);

			// полное имя 3-го члена инвентаризационной комиссии
			keyField = DocumentHeaderKey.DocHeaderThirdMemberFullName;
			if (!IsHeaderFieldExists(keyField))
				SetHeaderValue(keyField,DBNull.Value);
		}

		/// <summary>
		/// Used when there is no sales area to take rests from, both directly by CopyDocument and
		/// through LoadRest.
		/// </summary>
		private void SetZeroRest()
		{
			foreach (GoodItem item in DocumentItems)
				item.SetZeroPackExpectedQuantity();
		}

		#endregion

		#region IQuantityDifferenceSupport Members

		/// <summary>
		/// All four difference bounds return 0, and CheckQuantityDifference returns true, for every
		/// inventory document regardless of type.
		/// </summary>
		public int LowDifferenceBound
		{
			get
			{
				return 0;
			}
		}

		public int HiDifferenceBound
		{
			get
			{
				return 0;
			}
		}

		public int LowPartialDifferenceBound
		{
			get
			{
				return 0;
			}
		}

		public int HiPartialDifferenceBound
		{
			get
			{
				return 0;
			}
		}

		public bool CheckQuantityDifference
		{
			get
			{
				return true;
			}
		}

		#endregion

	}
}
