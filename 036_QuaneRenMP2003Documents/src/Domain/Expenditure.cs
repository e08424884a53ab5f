/*
 * Models an outgoing goods document (type PAR_OUTPUT) whose header rows in a DocumentDataSet hold
 * the company, warehouse, price list, source bill, payment scheme, warrant data and sums. Load and
 * both Create overloads build instances through the internal constructor, which rejects other
 * document types, seeds missing header fields, resolves the company and warehouse, and fills and
 * totals the items before clearing the change flag. Setters demand modify permission and check
 * modifiability before writing header values, and most of them log a failure and rethrow it.
 * Creating from a bill copies the bill's header and items and links the bill last, because once a
 * bill is linked CheckModifiable rejects further edits. CopyDocument clones the document as a
 * draft, drops the bill link, and clears header references that are no longer alive.
 */
using System;
using System.Data;
using QuaneRen.MP2003.Documents.Domain;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Globals;
using static QuaneRen.MP2003.Globals.UserPermission;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Services;
using El=QuaneRen.MP2003.Globals.LogEventCodes.DocManager;

namespace QuaneRen.MP2003.Documents.Domain
{
	/// <summary>
	/// Расходная накладная.
	/// </summary>
	public sealed class Expenditure : GoodDocument, ITaskProvider, ICopyProvider
	{
		/// <summary>
		/// Cached objects for header IDs: company and warehouse are resolved in the constructor and
		/// kept in step by their setters, while prcLevel and bill are loaded lazily on first read.
		/// </summary>
		private Warehouse warehouse;
		private Company company;
		private PrcLevel prcLevel;
		private Bill bill;

		/// <summary>
		/// Конструктор объекта.
		/// </summary>
		/// <param name="inputDataSet">Входной набор данных</param>
		/// <param name="itemsLoaded">Флаг загруженности объектов.</param>
		/// <param name="session">Сессия</param>
		internal Expenditure(DocumentDataSet inputDataSet, bool itemsLoaded, Session session)
			: base(inputDataSet, true, session)
		{
			// The base constructor is always passed true; whether items come from the data set or
			// are fetched afterwards is decided further down by itemsLoaded.
			DocumentType docType = DocType;
			if (docType != DocumentType.PAR_OUTPUT)
			{
				throw new DocumentException(string.Format(CultureStrings.CreateExpenditure, docType));
			}

			// The header keys must exist before the lookups below read them; only missing keys are
			// added, so values from a loaded document are kept.
			AddDefaultRequiredFields();
			if (!IsHeaderValueEmpty(DocumentHeaderKey.CompanyID))
			{
				company = Company.Load(Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.CompanyID)), session);
			}

			if (!IsHeaderValueEmpty(DocumentHeaderKey.WarehouseID))
			{
				warehouse = Warehouse.Load(Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.WarehouseID)), session);
			}

			// With items supplied, the rows already in the data set become the items; otherwise
			// LoadAndRecalculateSum fetches them. Both branches leave the header sums recomputed.
			if(itemsLoaded)
			{
				SetDocumentItems(inputDataSet);
				RecalculateSum();
			}
			else
				LoadAndRecalculateSum();

			// Called last so that the seeded defaults and recalculated sums do not mark a freshly
			// built document as changed.
			ClearChanged();
		}

		/// <summary>
		/// Загружает объект Расходная по id документа.
		/// </summary>
		/// <param name="docID">Id документа</param>
		/// <param name="loadItems">Загружать строки документа</param>
		/// <param name="session">Сессия</param>
		public static Expenditure Load(int docID, bool loadItems, Session session)
		{
			// NotFound and permission failures are logged as warnings under DOCLoadFailed, and
			// anything else is logged as critical; every exception is rethrown unchanged.
			try
			{
				DocumentDataSet inputDataSet = LoadDocumentData(docID, loadItems, session);
				return new Expenditure(inputDataSet, loadItems, session);
			}		
			catch (NotFoundException ex)
			{
				QuaneRen.Globals.Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(El.DOCLoadFailed, session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				QuaneRen.Globals.Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(El.DOCLoadFailed, session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Создает объект Расходная.
		/// </summary>
		public static Expenditure Create(Session session)
		{
			try
			{
				if(session == null)
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				// A blank document needs Add permission on TabDocOut; the new data set is wrapped
				// with itemsLoaded true, so no item fetch is attempted.
				session.DemandPermission(PermissionObject.TabDocOut, Permission.Add);
				DocumentDataSet dataSet = DomainDocumentHelper.CreateNewDocument(DocumentType.PAR_OUTPUT, session);
				Expenditure doc = new Expenditure(dataSet, true, session);
				// New blank documents start as Cash, overriding the NotCash default from
				// AddDefaultRequiredFields, and ClearChanged runs again so this default does not
				// count as an edit.
				doc.PaymentSchemeType = PaymentSchemeType.Cash;
				doc.ClearChanged();
				return doc;
			
			}
			catch (NotFoundException ex)
			{
				QuaneRen.Globals.Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(El.DOCLoadFailed, session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				QuaneRen.Globals.Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(El.DOCLoadFailed, session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Создает Расходной на основании Счета.
		/// </summary>
		public static Expenditure Create(Session session, Bill bill)
		{
			try
			{
				if(session == null)
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				// AddFromBill is demanded before the null check, so even a null bill needs it; the
				// fallback to Create(session) then also demands Add.
				session.DemandPermission(PermissionObject.TabDocOut, Permission.AddFromBill);

				if (bill == null)
				{
					return Create(session);
				}

				// An SC_OUTPUT bill must already be Closed; bills of other types are not
				// status-checked here.
				if (bill.DocType == DocumentType.SC_OUTPUT && bill.DocStatus != DocumentStatus.Closed)
					throw new DocumentException(string.Format(CultureStrings.ErrExpenditureCreateBillToPayIsOpened, bill.DocNumber));

				// A bill can feed only one expenditure: if FindExpenditure returns a document, the
				// bill is reported as already in use.
				Expenditure expenditure = bill.FindExpenditure(false);

				if (expenditure != null)
				{
					string s = string.Format(CultureStrings.BillAlreadyInUse, bill.DocNumber, expenditure.DocNumber);
					throw new DocumentException(s);
				}

			   
			    DocumentDataSet dataSet = DomainDocumentHelper.CreateNewDocument(DocumentType.PAR_OUTPUT, session);
				Expenditure doc = new Expenditure(dataSet, true, session);
				// The number is generated from the bill's firm and the new document's type and
				// date, before the document's own SArea is assigned.
				doc.DocNumber = Document.CreateDocumentNumber(session, bill.Firm, doc.DocType, doc.DocDate);
				// These public setters each run CheckModifiable, which throws once Bill is
				// non-null, so they must run before doc.Bill is assigned. Setting SArea also
				// replaces the warehouse with that area's warehouse.
				doc.SArea = bill.SArea;
				doc.Company = bill.Company;
				doc.DocCurrencyName = bill.DocCurrencyName;
				// The private PrcLevel setter runs no permission or modifiability checks and
				// writes the header directly.
				doc.PrcLevel = bill.PrcLevel;

				// An SC_OUTPUT bill maps to Cash; any other bill type maps to NotCash.
				if (bill.DocType == DocumentType.SC_OUTPUT)
				{
					doc.PaymentSchemeType = PaymentSchemeType.Cash;
				}
				else
				{
					doc.PaymentSchemeType = PaymentSchemeType.NotCash;
				}
			    
				// Each bill item's row data is copied into a new LOCALDOCITEMS row, which is
				// re-pointed at this document's ID before it becomes an item.
				doc.DocumentItems.Clear();
				foreach(GoodItem item in bill.DocumentItems)
				{
					DocumentDataSet.LOCALDOCITEMSRow row = dataSet.LOCALDOCITEMS.NewLOCALDOCITEMSRow();
					item.SetRowData(row);
					row.DOCID = doc.DocID;
					GoodItem newDocItem = doc.CreateDocumentItem(row);
					
					doc.DocumentItems.Add(newDocItem);
				}
				// Linking writes the BillID, BillNumber and BillDocType headers and from then on
				// makes CheckModifiable fail, so it follows all header and item setup.
				doc.Bill = bill;
				doc.RecalculateSum();		
				doc.ClearChanged();
				return doc;
			
			}
			catch (NotFoundException ex)
			{
				QuaneRen.Globals.Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(El.DOCLoadFailed, session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				QuaneRen.Globals.Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(El.DOCLoadFailed, session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Возвращает Счет к оплате или Оплаченный счет, если они есть, или null - если их нет
		/// </summary>
		public BillToPay FindBill(bool loadItems)
		{
			// Returns null when no child of type SC_OUTPUT is found, because the explicit cast
			// lets null pass through.
			return (BillToPay)DomainDocumentHelper.FindChildDocument(this, DocumentType.SC_OUTPUT, loadItems, Session);
		}

		/// <summary>
		/// Возвращает налоговую накладную, если она есть, или null - если ее нет
		/// </summary>
		public TaxBill FindTaxBill(bool loadItems)
		{
			return (TaxBill)DomainDocumentHelper.FindChildDocument(this, DocumentType.CN, loadItems, Session);
		}

		/// <summary>
		/// Номер документа.
		/// </summary>
		public override string DocNumber
		{
			get { return base.DocNumber;}
			set 
			{
				try
				{
					// Uses CheckDocNumAndDateModifiable instead of CheckModifiable, so the number
					// stays editable on a bill-linked document as long as it is not read-only and
					// has no child documents.
					DemandModifyPermission();
					CheckDocNumAndDateModifiable();
					SetChanged();
					// Trim is applied to the stored value; a null value throws here, and the
					// exception is logged as critical and rethrown.
					localDoc.DOCNUM = value.Trim();
				}
				catch (PermissionException ex)
				{
					QuaneRen.Globals.Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(El.DOCLoadFailed, Session.CurUser.UserID));
					throw;
				}
				catch (Exception exc)
				{
					QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Дата документа.
		/// </summary>
		public override DateTime DocDate
		{
			get { return base.DocDate;}
			set 
			{
				try
				{
					DemandModifyPermission();
					CheckDocNumAndDateModifiable();
					SetChanged();
					// Only the date part is kept, so any time of day in the value is dropped
					// before conversion with ToLogDate.
					localDoc.DOCDATE = DateTimeHelper.ToLogDate(value.Date);
				}
				catch (PermissionException ex)
				{
					QuaneRen.Globals.Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(El.DOCLoadFailed, Session.CurUser.UserID));
					throw;
				}
				catch (Exception exc)
				{
					QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Прайс-лист.
		/// </summary>
		public PrcLevel PrcLevel
		{
			get 
			{
				// Loaded once with LoadAlive from the header ID and then cached; while the header
				// is empty the getter returns null and checks the header again on every read.
				if (prcLevel == null && !IsHeaderValueEmpty(DocumentHeaderKey.PrcLevelID))
					prcLevel = PrcLevel.LoadAlive(Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.PrcLevelID)), Session);
				return prcLevel;
			}
			private set 
			{
				// This setter does no checking of its own; SetPrcLevel and the Create path call it
				// after doing their own checks.
				prcLevel = value;
				if (value != null)
					SetHeaderValue(DocumentHeaderKey.PrcLevelID, value.PrcLevelID);
				else
					SetHeaderValue(DocumentHeaderKey.PrcLevelID, DBNull.Value);
			}
		}

		/// <summary>
		/// Устанавливает прайс-лист.
		/// </summary>
		/// <param name="newPrcLevel">Прайс-лист.</param>
		/// <param name="resetPrice">Сброс цен</param>
		public void SetPrcLevel(PrcLevel newPrcLevel, bool resetPrice)
		{
			try
			{
				// The null argument is rejected with ArgumentNullException, which falls through to
				// the general catch and is logged as critical.
				if(newPrcLevel == null)
					throw new ArgumentNullException("newPrcLevel");
				DemandModifyPermission();
				CheckModifiable();
				// Once a bill is linked, the check compares the bill's price list with the new
				// one and refuses a mismatching one.
				if(Bill	!= null && Bill.PrcLevel != newPrcLevel && newPrcLevel != null)
				{
					throw new DocumentException(CultureStrings.DocParentPrcLevelMismatch);
				}
				PrcLevel = newPrcLevel;
				// With resetPrice set, item prices are reset from the new list, with the area's
				// default alive list passed as well, so SArea is expected to be set at this point.
				if (resetPrice)
				{
					DomainDocumentHelper.ResetPrice(this, newPrcLevel, this.SArea.DefaultAlivePrcLevel, Session);
				}
			}
			catch (PermissionException ex)
			{
				QuaneRen.Globals.Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(El.DOCLoadFailed, Session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Компания.
		/// </summary>
		public Company Company
		{
			get { return company; }
			set 
			{
				try
				{
					DemandModifyPermission();
					CheckModifiable();
					if(Bill	!= null && Bill.Company		!= Company && Company!= null)
					{
						throw new DocumentException(CultureStrings.DocParentCompanyMismatch);
					}
					// A non-null company must pass DomainDocumentHelper.CheckCompany before its ID
					// is stored, and null clears the header. The cached field changes only after
					// the header write succeeds.
					if(value != null)
					{
						DomainDocumentHelper.CheckCompany(value);
						SetHeaderValue(DocumentHeaderKey.CompanyID, value.CompanyID);
					}
					else
					{
						SetHeaderValue(DocumentHeaderKey.CompanyID, DBNull.Value);
					}
					company = value;
				}
				catch (PermissionException ex)
				{
					QuaneRen.Globals.Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(El.DOCLoadFailed, Session.CurUser.UserID));
					throw;
				}
				catch (Exception exc)
				{
					QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
					throw;
				}
			}
		}
    
		/// <summary>
		/// The primary warehouse of this document type is simply its Warehouse property.
		/// </summary>
		public override Warehouse PrimaryWarehouse
		{
			get { return Warehouse; }
		}

		public Warehouse Warehouse
		{
			get { return warehouse; }
			set 
			{
				// This setter has no try/catch, so permission and modifiability failures propagate
				// without being logged here.
				DemandModifyPermission();
				CheckModifiable();
				warehouse = value;
				if(value != null)
					SetHeaderValue(DocumentHeaderKey.WarehouseID, value.WarehouseID);
				else
					SetHeaderValue(DocumentHeaderKey.WarehouseID, DBNull.Value);
			}
		}
		/// <summary>
		/// Подразделение.
		/// </summary>
		public override SArea SArea
		{
			get { return base.SArea; }
			set 
			{
				try
				{
				// The area must be non-null, must not be the zero area, and must have a warehouse;
				// otherwise a distinct exception is raised for each case.
				DemandModifyPermission();
				CheckModifiable();
				if(value == null)
					throw new ArgumentNullException(CultureStrings.SAreaArgumentIsNull);
				if(value.IsZeroSArea == true) 
					throw new DocumentException(CultureStrings.SAreaArgumentIsZerro);
				if(value.Warehouse == null)
					throw new DocumentException(CultureStrings.SAreaWarehouseIsNull);
				if(Bill				!= null && Bill.Firm		!= value.Firm && Firm				!= null)
				{
					throw new DocumentException(CultureStrings.DocParentFirmMismatch);
				}
				base.SArea = value;
				// Assigning an SArea always overwrites Warehouse with the area's warehouse, so a
				// different warehouse has to be set after the area.
				Warehouse = value.Warehouse;
				}
				catch (PermissionException ex)
				{
					QuaneRen.Globals.Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(El.DOCLoadFailed, Session.CurUser.UserID));
					throw;
				}
				catch (Exception exc)
				{
					QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Форма оплаты.
		/// </summary>
		public PaymentSchemeType PaymentSchemeType
		{
			get 
			{
				try
				{
					// The scheme is stored as the enum's integer in the header and read back with
					// Convert.ToInt32.
					return (PaymentSchemeType)Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.PaymentSchemeType));
				}
				catch(Exception exc)
				{
					QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
					throw;
				}
			}
			// Private: only Create writes it, so callers cannot change the payment form of an
			// existing document.
			private set
			{
				try
				{
					SetHeaderValue(DocumentHeaderKey.PaymentSchemeType, (int)value);
				}
				catch(Exception exc)
				{
					QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Номер доверенности.
		/// </summary>
		public string WarrantNumber
		{
			get 
			{
				try
				{
					// An empty header reads as an empty string, never null.
					if (IsHeaderValueEmpty(DocumentHeaderKey.WarrantNumber))
						return "";
					return GetHeaderStringValue(DocumentHeaderKey.WarrantNumber);
				}
				catch(Exception exc)
				{
					QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
					throw;
				}
			}
			set 
			{
				try
				{
					DemandModifyPermission();
					// Warrant fields use CheckHeaderModifiable, which ignores the bill link, so
					// they stay editable on a bill-linked document that has no children and is not
					// read-only.
					CheckHeaderModifiable();
					SetHeaderValue(DocumentHeaderKey.WarrantNumber, value);
				}
				catch (PermissionException ex)
				{
					QuaneRen.Globals.Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(El.DOCLoadFailed, Session.CurUser.UserID));
					throw;
				}
				catch (Exception exc)
				{
					QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Дата выдачи доверенности.
		/// </summary>
		public DateTime? WarrantDate
		{
			get 
			{
				try
				{
					if (IsHeaderValueEmpty(DocumentHeaderKey.WarrantDate))
						return null;
					// The date is stored as a log-date string via ToLogDate and converted back
					// with LogToDate; a null value writes DBNull, and an empty header reads as
					// null.
					return DateTimeHelper.LogToDate(GetHeaderStringValue(DocumentHeaderKey.WarrantDate));
				}
				catch(Exception exc)
				{
					QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
					throw;
				}
			}
			set 
			{
				try
				{
					DemandModifyPermission();
					CheckHeaderModifiable();
					if (value == null)
						SetHeaderValue(DocumentHeaderKey.WarrantDate, DBNull.Value);
					else
						SetHeaderValue(DocumentHeaderKey.WarrantDate, DateTimeHelper.ToLogDate((DateTime)value));
				}
				catch (PermissionException ex)
				{
					QuaneRen.Globals.Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(El.DOCLoadFailed, Session.CurUser.UserID));
					throw;
				}
				catch (Exception exc)
				{
					QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Лицо, получившее по доверенности.
		/// </summary>
		public string WarrantRecipient
		{
			get 
			{
				try
				{
					if (IsHeaderValueEmpty(DocumentHeaderKey.WarrantRecipient))
						return "";
					return GetHeaderStringValue(DocumentHeaderKey.WarrantRecipient);
				}
				catch(Exception exc)
				{
					QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
					throw;
				}
			}
			set 
			{
				try
				{
					DemandModifyPermission();
					CheckHeaderModifiable();
					SetHeaderValue(DocumentHeaderKey.WarrantRecipient, value);
				}
				catch (PermissionException ex)
				{
					QuaneRen.Globals.Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(El.DOCLoadFailed, Session.CurUser.UserID));
					throw;
				}
				catch (Exception exc)
				{
					QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Сумма документа.
		/// </summary>
		public Money Sum
		{
			get 
			{
				try
				{
					// Each sum getter converts its header value with Convert.ToDecimal and wraps
					// it in Money. AddDefaultRequiredFields seeds Sum, SumVAT and DiscountSum with
					// 0.
					return new Money(Convert.ToDecimal(GetHeaderValue(DocumentHeaderKey.Sum)));
				}
				catch(Exception exc)
				{
					QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Сумма НДС документа.
		/// </summary>
		public Money SumVAT
		{
			get 
			{
				try
				{
					return new Money(Convert.ToDecimal(GetHeaderValue(DocumentHeaderKey.SumVAT)));
				}
				catch(Exception exc)
				{
					QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Сумма документа с учетом НДС
		/// </summary>
		public Money SumTotal
		{
			get 
			{
				try
				{
					return new Money(Convert.ToDecimal(GetHeaderValue(DocumentHeaderKey.SumTotal)));
				}
				catch(Exception exc)
				{
					QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
					throw;
				}
			}
		}
		/// <summary>
		/// Сумма документа с учетом НДС
		/// </summary>
		public Money SumTotalVAT
		{
			get 
			{
				try
				{
					return new Money(Convert.ToDecimal(GetHeaderValue(DocumentHeaderKey.SumTotalVAT)));
				}
				catch(Exception exc)
				{
					QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Сумма скидки документа.
		/// </summary>
		public Money DiscountSum
		{
			get 
			{
				try
				{
					return new Money(Convert.ToDecimal(GetHeaderValue(DocumentHeaderKey.DiscountSum)));
				}
				catch(Exception exc)
				{
					QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Валюта документа
		/// </summary>
		public string DocCurrencyName
		{
			// Defaults to the session's currency name through AddDefaultRequiredFields; Create
			// copies it from the source bill.
			get
			{ return GetHeaderStringValue(DocumentHeaderKey.DocCurrencyName); }
			private set
			{ SetHeaderValue(DocumentHeaderKey.DocCurrencyName, value); }
		}

		/// <summary>
		/// Импортирует список строк с заявки
		/// </summary>
		/// <param name="clearQuantity"></param>
		public void ImportTasks(bool clearQuantity)
		{
			try
			{
				// Requires CopyToDocument permission for the document's firm. When there are no
				// tasks the method returns before any transaction is opened.
				Session.DemandPermission(Firm,PermissionObject.TabDocOut,Permission.CopyToDocument);
				Task[] tasks = Task.LoadTasks(this, Session);
			
				if(tasks.Length == 0)
					return;
				bool newTrans = false;
				try
				{
					// GetDefaultPrice is passed as the delegate that prices imported lines.
					DomainDocumentHelper.DefaultPriceDelegate dp = new DomainDocumentHelper.DefaultPriceDelegate(GetDefaultPrice);
					// A transaction is opened only if none is active, and only one opened here is
					// committed or rolled back, so a caller's outer transaction stays under the
					// caller's control.
					if (!Session.InTransaction)
					{
						Session.BeginTransaction();
						newTrans = true;
					}
                    
					DomainDocumentHelper.ImportTasksData(this,  clearQuantity, false, dp, Session);
					DomainDocumentHelper.ApplyTaskImport(this, Session);
					if (newTrans) Session.Commit();
				}
				catch (Exception)
				{
					if (newTrans) Session.Rollback();
					// After a failure the items are reloaded so that the in-memory list matches
					// the stored rows rather than a half-applied import.
					LoadDocumentItems();
					throw;
				}
			}
			catch (PermissionException ex)
			{
				QuaneRen.Globals.Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(El.DOCLoadFailed, Session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Документ-источник. Счет, по которому получили товар. 
		/// Или документ этого типа, если он есть, null - если его нет
		/// </summary>
		public Bill Bill
		{
			get
			{
				// Once loaded, the bill is cached and returned on later reads. An empty BillID
				// yields null. Errors are logged without log info and rethrown.
				try
				{
					// Если уже загружен - вернуть его
					if (bill != null)
						return bill;

					if (IsHeaderValueEmpty(DocumentHeaderKey.BillID))
						return null;

					int id = Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.BillID));
					// The bill is loaded without its items.
					bill = (Bill)LoadDocument(id, false, Session);
					return bill;
				}
				catch(Exception ex)
				{
					QuaneRen.Globals.Log.Write(ex, null);
					throw;
				}
			}
			private set
			{
				// One-shot link: a null bill or a second assignment throws. It writes the bill's
				// ID, number and type into the header.
				if (value == null)
					throw new DocumentException(CultureStrings.BillIsNull);
				if(this.Bill != null) 
					throw new DocumentException(CultureStrings.BillSetInvalidCall);
				bill = value;
				SetHeaderValue(DocumentHeaderKey.BillID, bill.DocID);
				SetHeaderValue(DocumentHeaderKey.BillNumber, bill.DocNumber);
				SetHeaderValue(DocumentHeaderKey.BillDocType, (int)bill.DocType);
			}
		}

		/// <summary>
		/// Номер счет-источника
		/// </summary>
		public string BillNumber
		{
			get 
			{
				try
				{
					return GetHeaderStringValue(DocumentHeaderKey.BillNumber);
				}
				catch(Exception exc)
				{
					QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
					throw;
				}
			}
		}

		#region ITaskProvider Members

		/// <summary>
		/// Task import sees this same object as its document.
		/// </summary>
		GoodDocument ITaskProvider.Document
		{
			get { return this; }
		}
	
		#endregion

		#region ICopyProvider Members

		/// <summary>
		/// Создает копию данного документа
		/// </summary>
		/// <returns> Документ-копия</returns>
		public Document CopyDocument()
		{
			try
			{
				// Requires Add permission, and the source must pass CheckRequiredFieldsValue
				// before anything is copied.
				Session.DemandPermission(PermissionObject.TabDocOut, Permission.Add);
				CheckRequiredFieldsValue();			 
				DocumentDataSet dataSet = CreateDocumentCopy();

				// The copy always starts as Draft, whatever the source's status.
				dataSet.LOCALDOC.Rows[0][SyncConst.LocalDoc.DocStatus]= (int) DocumentStatus.Draft;

				// Drops the bill link in the copy: BillID is nulled and BillNumber set to an empty
				// string.
				foreach (DocumentDataSet.LOCALDOCHEADERRow hr in dataSet.LOCALDOCHEADER.Rows)
				{
					if (hr.FIELDKEY  == (int)DocumentHeaderKey.BillID)
						hr.SetFIELDVALUENull();
					if (hr.FIELDKEY == (int)DocumentHeaderKey.BillNumber)
						hr.FIELDVALUE = "";
				}

				DocumentDataSet.LOCALDOCRow dr = (DocumentDataSet.LOCALDOCRow) dataSet.LOCALDOC.Rows[0];

				// If the source's area is no longer alive, the copy loses its SArea along with the
				// firm, warehouse and price list headers.
				if (!SArea.IsAlive(dr.SAREAID, Session))
				{
					dr.SetSAREAIDNull();
					DomainDocumentHelper.ClearFirmHeader(dataSet.LOCALDOCHEADER);
					DomainDocumentHelper.ClearPrimaryWarehouseHeader(dataSet.LOCALDOCHEADER);
					DomainDocumentHelper.ClearPrcLevelHeader(dataSet.LOCALDOCHEADER);
				}

				// Warehouse and price list liveness is checked against the source document's IDs,
				// and an entry that is no longer alive is cleared in the copy.
				if (!IsHeaderValueEmpty(DocumentHeaderKey.WarehouseID))
				{
					int wid = Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.WarehouseID));
					if (!Warehouse.IsAlive(wid, Session))
					{
						DomainDocumentHelper.ClearPrimaryWarehouseHeader(dataSet.LOCALDOCHEADER);
					}
				}
				if (!IsHeaderValueEmpty(DocumentHeaderKey.PrcLevelID))
				{
					int pid = Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.PrcLevelID));
					if (!PrcLevel.IsAlive(pid, Session))
					{
						DomainDocumentHelper.ClearPrcLevelHeader(dataSet.LOCALDOCHEADER);
					}
				}

				// The copy's date goes through the DocDate setter, so modify permission and the
				// number/date checks apply to the new document.
				Expenditure doc = new Expenditure(dataSet, true, Session);
				doc.DocDate = DateTime.Now;

				// A company that is no longer alive is removed through the Company setter, which
				// also runs the modify checks.
				if (!doc.Company.IsEntityAlive)
				{
					doc.Company = null;
				}
                
				// A new number is generated only when an area survived, because the number is
				// built from the firm.
				if (doc.SArea != null)
					doc.DocNumber = Document.CreateDocumentNumber(Session, doc.Firm, doc.DocType, doc.DocDate);
				doc.RecalculateSum();
				doc.ClearChanged();
				return doc;
			}
			catch (PermissionException ex)
			{
				QuaneRen.Globals.Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(El.DOCLoadFailed, Session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Возвращает тип копии документа
		/// </summary>
		/// <returns></returns>
		public DocumentType GetCopiedDocType()
		{
			// A copy always has the same type as its source.
			return DocType;
		}  

		/// <summary>
		/// Runs the base checks and then requires a warehouse, a company that passes CheckCompany,
		/// and a price list; reading PrcLevel may trigger its lazy load.
		/// </summary>
		public override void CheckRequiredFieldsValue()
		{
			base.CheckRequiredFieldsValue();
			if (Warehouse == null)
				throw new DocumentException(CultureStrings.DocWarehouseIsEmpty);
			if (Company == null)
				throw new DocumentException(CultureStrings.DocCompanyIsEmpty);
			DomainDocumentHelper.CheckCompany(Company);
			if (PrcLevel == null)
				throw new DocumentException(CultureStrings.DocPrcLevelIsEmpty);
		}
		#endregion

		/// <summary>
		/// Закрывает документ.
		/// </summary>
		public void Close()
		{
			// Saving and closing the source bill share one transaction, opened here only if none
			// exists and rolled back on any failure.
			bool newTrans = false;
			try
			{
				Session.DemandPermission(Firm,PermissionObject.TabDocOut, Permission.Close);
				if(!Session.InTransaction)
				{
					Session.BeginTransaction();
					newTrans = true;
				}
				Save(true);
				if(Bill != null && Bill is BillPaid)
				{
					// Only a BillPaid source is closed together with this document; an SC_OUTPUT
					// source must already be closed for Create to accept it.
					GetGateway().SetDocumentStatus(Bill.DocID, (int)DocumentStatus.Closed);
				}
				if(newTrans)
					Session.Commit();
			}
			catch (PermissionException ex)
			{
				QuaneRen.Globals.Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(El.DOCLoadFailed, Session.CurUser.UserID));
				if(newTrans)
					Session.Rollback();
				throw;
			}
			catch (Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(El.DOCLoadCriticalFailed, Session.CurUser.UserID));
				if(newTrans)
					Session.Rollback();
				throw;
			}
		}

		internal override void CheckModifiable()
		{
			// The document is locked if it is read-only, if it has any child document, or if a
			// bill is linked. For example, a draft with one child ID is refused.
			if (IsReadonly || GetGateway().LoadDocIDByParentID(DocID).Length > 0 || Bill != null)
				throw new DocumentException(String.Format(CultureStrings.DocDataIsNotModifiable, DocName, DocNumber));
		}

		/// <summary>
		/// Always true for this type, so VAT is always applied.
		/// </summary>
		internal override bool UseVAT
		{
			get { return true; }
		}
    
		/// <summary>
		/// Only missing keys are written, so values already present are left as they are.
		/// </summary>
		private void AddDefaultRequiredFields()
		{
			// Компания
			DocumentHeaderKey key = DocumentHeaderKey.CompanyID;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, DBNull.Value);

			key = DocumentHeaderKey.DiscountPercent;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, DBNull.Value);

			key = DocumentHeaderKey.Sum;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, 0);

			key = DocumentHeaderKey.SumVAT;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, 0);

			key = DocumentHeaderKey.DiscountSum;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, 0);

			// Валюта документа
			key = DocumentHeaderKey.DocCurrencyName;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, Session.EnviromentSettings.CurrencyName);

			// Склад
			key = DocumentHeaderKey.WarehouseID;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, DBNull.Value);

			// Прейскурант
			key = DocumentHeaderKey.PrcLevelID;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, DBNull.Value);

			// ID Счета,
			key = DocumentHeaderKey.BillID;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, DBNull.Value);

			// Номер Счета,
			key = DocumentHeaderKey.BillNumber;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, DBNull.Value);

			// Тип источника документа
			key = DocumentHeaderKey.BillDocType;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, DBNull.Value);
			// Форма оплаты
			key = DocumentHeaderKey.PaymentSchemeType;
			// NotCash is the stored default; Create(session) switches new blank documents to Cash.
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, (int)PaymentSchemeType.NotCash);

			// Номер доверенности
			key = DocumentHeaderKey.WarrantNumber;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, DBNull.Value);

			// Дата выдачи доверенности
			key = DocumentHeaderKey.WarrantDate;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, DBNull.Value);

			// Лицо, получившее по доверенности
			key = DocumentHeaderKey.WarrantRecipient;
			if (!IsHeaderFieldExists(key))
				SetHeaderValue(key, DBNull.Value);

		}

		/// <summary>
		/// Same rule as CheckHeaderModifiable: it refuses read-only documents and documents with
		/// children, but does not check the bill link.
		/// </summary>
		private void CheckDocNumAndDateModifiable()
		{
			if (IsReadonly || GetGateway().LoadDocIDByParentID(DocID).Length > 0)
				throw new DocumentException(String.Format(CultureStrings.DocDataIsNotModifiable, DocName, DocNumber));
		}

		/// <summary>
		/// Tries the document's price list first and then the area's default alive list, falling
		/// back to 0. For example, with no price list set the price is 0; if the pack has no price
		/// in the main list but has 12.50 in the default list, 12.50 is returned.
		/// </summary>
		private Money GetDefaultPrice(Pack pack)
		{
			Money? defPrice = new Money(0);
			if(PrcLevel != null )
			{
				defPrice = pack.LoadPackPrice(PrcLevel);
				if (defPrice == null && SArea != null && SArea.DefaultAlivePrcLevel != null)
				{
					defPrice = pack.LoadPackPrice(SArea.DefaultAlivePrcLevel);
				}
			}
			if(defPrice == null)
				defPrice = new Money(0);
			return (Money)defPrice;
		}
		/// <summary>
		/// Проверяет возможность модификации заголовка документа. Используется в сеттерах заголовка.
		/// </summary>
		private void CheckHeaderModifiable()
		{
			if (IsReadonly || GetGateway().LoadDocIDByParentID(DocID).Length > 0)
				throw new DocumentException(String.Format(CultureStrings.DocDataIsNotModifiable, DocName, DocNumber));
		}
		protected override void CheckDocItems()
		{
			// When items were never materialised, the check is skipped. Each item's SumVAT must be
			// at least its Discount; for example SumVAT 100 with Discount 120 throws DiscSumTooBig
			// naming that item.
			if (documentItems==null) return;
			foreach (GoodItem di in DocumentItems)
			{
				if (di.SumVAT<di.Discount)
				{
					throw new DocumentException(String.Format(CultureStrings.DiscSumTooBig, di.ArtName));
				}
			}
		}
	}
}
