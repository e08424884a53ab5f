using System;
using QuaneRen.MP2003.Globals;
using static QuaneRen.MP2003.Globals.UserPermission;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using static QuaneRen.Globals.Log;

namespace QuaneRen.MP2003.Documents.Domain
{
// <doc name="BillToPay">
// <summary type="domain">
// Класс Счет на оплату
// </summary>
// <implements type="ITaskProvider">
// <implements type="ICopyProvider">
// </doc>
	public sealed class BillToPay : Bill, ITaskProvider, ICopyProvider
	{
		/// <summary>
		/// Cached parent shipment invoice. The Expenditure getter fills it on first read from the
		/// ExpenditureID header, and the private setter fills it once when deriving.
		/// </summary>
		private Expenditure expenditure;

		/// <summary>
		/// Only rows of type BillToPay are accepted. Any other document type in the data set throws
		/// here.
		/// </summary>
		internal BillToPay(DocumentDataSet inputDataSet, bool itemsLoaded, Session session)
			: base(inputDataSet, itemsLoaded, session)
		{
			DocumentType docType = DocType;
			if (docType != DocumentType.BillToPay)
			{
				throw new DocumentException(string.Format(CultureStrings.CreateBillToPay, docType));
			}
			// Makes sure the ExpenditureID and ExpenditureNumber header fields exist, so later
			// reads and writes of them never miss a field.
			AddDefaultRequiredFields();
			// Adding those header placeholders must not leave a freshly loaded document marked as
			// changed, so the flag is cleared last.
			ClearChanged();
		}

// <method name="Load" scope="public" type="static" returns="BillToPay">
// <summary>
// Загружает счет на оплату.
// </summary>
// <param name="docID">Идентификатор загружаемого</param>
// <param name="loadItems">Если - <c>true</c>, то данные о товарных позициях загружаются обазательно, если -
// <c>false</c>, то не загружаются
// </param>
// <param name="session">сессия</param>
// <returns>Загруженный документ.</returns>
// <length>23</length>
// <seealso class="DocumentException" member="Load">
// </method>
		public static BillToPay Load(int docID, bool loadItems, Session session)
		{
			// Each branch logs and rethrows the same exception. NotFoundException and
			// PermissionException are logged as warnings and must stay ahead of the general
			// Exception branch.
			try
			{
				DocumentDataSet inputDataSet = LoadDocumentData(docID, loadItems, session);
				return new BillToPay(inputDataSet, loadItems, session);
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.PermissionAccess, session.CurUser.UserID));

				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.PermissionAccess, session.CurUser.UserID));

				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.ModifyProperties, session.CurUser.UserID));

				throw;
			}
		}

// <method name="Create" scope="public" type="static" returns="BillToPay">
// <summary>
// Создает новый Счет на оплату.
// </summary>
// <param name="session">сессия</param>
// <returns>Новый созданный документ, который не содержит ни одной товарной позиции, название фирмы
// расчета документа выбирается первое из доступных для пользователя, также выбирается первое из доступных
// для пользователя товарная зона. Валюта документа выбирается из валюты фирмы расчета, остальные редактируемые
// поля остаются не заполненными. Если в результате выполнения метода свойство <c>SArea</c> не выбралась ни
// одна товарная зона, то считается, что создать документ невозможно. В этом случае будет выброшено исключение.
// </returns>
// <exception cref="DocumentException">В случае, когда документ нельзя создать. Например, какой-либо справочник
// отсутствует в системе.
// </exception>
// <length>28</length>
// <seealso class="UserPermissionAccess" member="DemandPermission">
// </method>
		public static BillToPay Create(Session session)
		{
			try
			{
				if (session == null)
				{
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				}

				// The Create permission is demanded before any data set is built, so a user
				// without rights gets no new document.
				session.DemandPermission(PermissionObject.BillToPay, Permission.Create);
				DocumentDataSet inputDataSet = DomainDocumentHelper.CreateNewDocument(DocumentType.BillToPay, session);
				BillToPay doc = new BillToPay(inputDataSet, true, session);
				// A blank bill always starts with the by-pallet payment scheme. A bill derived
				// from an invoice copies the invoice's scheme instead.
				doc.PaymentSchemeType = PaymentSchemeType.ByPallet;

				return doc;
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.PermissionAccess, session.CurUser.UserID));

				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.PermissionAccess, session.CurUser.UserID));

				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.ModifyProperties, session.CurUser.UserID));

				throw;
			}
		}

// <method name="Create" scope="public" type="static" returns="BillToPay">
// <summary>
// Создает новый счет на оплату основанный на расходной накладной.
// </summary>
// <param name="session">сессия</param>
// <param name="expenditure">
// Расходная накладная, на основании которой создается новый прайс-лист.
// </param>
// <returns>
// Документ, созданный на основании расходной накладной. Этот документ не сохранен в базе данных. Также
// не заданы следующие значения: <c>DocNumber</c>, <c>DocDate</c>, <c>SArea</c>,
// <c>Firm</c>, <c>SumVAT</c>. Если в результате выполнения метода свойство <c>SArea</c> не выбралась ни
// одна товарная зона, то считается, что создать документ невозможно. В этом случае будет выброшено исключение.
// </returns>
// <exception cref="ArgumentNullException">Если <c>session==null</c>
// </exception>
// <exception cref="DocumentException">В случае, когда документ нельзя создать. Например, какой-либо справочник
// отсутствует в системе или расходная накладная не закрыта, уже создан счет на оплату для данной расходной
// накладной и т.п.
// </exception>
// <exception cref="PermissionException">Если у пользователя, работающего в сессии <c>session</c> не хватает
// прав для создания документа
// </exception>
// <length>97</length>
// <seealso class="DocumentStatus">
// <seealso class="DocumentException">
// <seealso class="GoodItem">
// </method>
		public static BillToPay Create(Session session, Expenditure expenditure)
		{
			try
			{
				if (session == null)
				{
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				}

				// DeriveObject is demanded even when expenditure is null. In that case the call
				// falls through to the plain Create, which also demands Create permission.
				session.DemandPermission(PermissionObject.BillToPay, Permission.DeriveObject);
				if (expenditure == null)
				{
					return Create(session);
				}

				string errorMess;
				// Only a closed invoice can be derived from. The next checks reject an invoice
				// that already has a bill, whether through its Bill property or through
				// FindBill(false).
				if (expenditure.DocStatus != DocumentStatus.Closed)
				{
					errorMess = string.Format(CultureStrings.OpenedExpenditureCantBeDerived,
						expenditure.DocNumber);

					throw new DocumentException(errorMess);
				}

				if (expenditure.Bill != null)
				{
                    errorMess = string.Format(CultureStrings.ExpenditureCantBeDerived,
                        expenditure.DocNumber, expenditure.Bill.DocNumber);

					throw new DocumentException(errorMess);
				}

				BillToPay bill = expenditure.FindBill(false);
				if (bill != null)
				{
					errorMess = string.Format(CultureStrings.ExpenditureForBillToPayCantBeDerived,
						expenditure.DocNumber, bill.DocNumber);

					throw new DocumentException(errorMess);
				}

				// A deleted firm, goods area, supplier or price level on the invoice stops the
				// derivation, so the new bill never points at a deleted reference.
				if (expenditure.Firm.IsDeleted)
				{
					errorMess = string.Format(CultureStrings.CreateDocFirmDeleted,
						DocumentHelper.GetDocName(DocumentType.BillToPay));

					throw new DocumentException(errorMess);
				}
				if (expenditure.SArea.IsDeleted)
				{
					errorMess = string.Format(CultureStrings.CreateDocSAreaDeleted,
						DocumentHelper.GetDocName(DocumentType.BillToPay));

					throw new DocumentException(errorMess);
				}
				if (expenditure.Company.IsDeleted)
				{
					errorMess = string.Format(CultureStrings.CreateDocCompanyDeleted,
						DocumentHelper.GetDocName(DocumentType.BillToPay));

					throw new DocumentException(errorMess);
				}
				if (expenditure.PrcLevel.IsDeleted)
				{
					errorMess = string.Format(CultureStrings.CreateDocPrcLevelDeleted,
						DocumentHelper.GetDocName(DocumentType.BillToPay));

					throw new DocumentException(errorMess);
				}

				DocumentDataSet dataSet = DomainDocumentHelper.CreateNewDocument(DocumentType.BillToPay, session);
				BillToPay doc = new BillToPay(dataSet, true, session);

				// The number is generated from the invoice's firm and the new document's default
				// date.
				doc.DocNumber = CreateDocumentNumber(session, expenditure.Firm, doc.DocType, doc.DocDate);
				// Goods area, supplier and price level must be set before doc.Expenditure is
				// assigned on the later line. Once Expenditure is non-null, CheckModifiable
				// throws, and these setters would fail.
				doc.SArea = expenditure.SArea;
				doc.Company = expenditure.Company;
				doc.DocCurrencyName = expenditure.DocCurrencyName;
				doc.PrcLevel = expenditure.PrcLevel;
				doc.PaymentSchemeType = expenditure.PaymentSchemeType;

				// Any default item lines are dropped, so the bill holds exactly the invoice's
				// lines.
				doc.DocumentItems.Clear();

				// копируем все потребительские позиции
				foreach (GoodItem item in expenditure.DocumentItems)
				{
					// Each invoice line is copied into a new row that is re-keyed to the new
					// bill's DocID. The invoice's own rows are not reused.
					DocumentDataSet.LOCALDOCITEMSRow row = dataSet.LOCALDOCITEMS.NewLOCALDOCITEMSRow();
					item.SetRowData(row);
					row.DOCID = doc.DocID;
                    GoodItem newitem = doc.CreateDocumentItem(row);

					doc.DocumentItems.Add(newitem);
				}

				// From this point the bill is locked: CheckModifiable rejects changes to goods
				// area, supplier and price level.
				doc.Expenditure = expenditure;
				// Totals are recalculated from the copied lines. ClearChanged then marks the
				// unsaved document as unchanged.
				doc.RecalculateSum();
				doc.ClearChanged();

				return doc;
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.PermissionAccess, session.CurUser.UserID));

				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.PermissionAccess, session.CurUser.UserID));

				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.ModifyProperties, session.CurUser.UserID));
                
				throw;
			}
		}

// <method name="CopyDocument" scope="public" returns="Document">
// <summary>
// Копирует документ.
// </summary>
// <returns>
// Новый документ, который является копией текущего документа.
// </returns>
// <exception cref="PermissionException">Если у пользователя, работающего в сессии <c>Session</c> 
// не хватает прав для копирования документа
// </exception>
// <exception cref="DocumentException">Если возникла ошибка при копировании документа, например, параметры документа
// не позволяют сделать копию или в процессе копирования произошла ошибка.
// </exception>
// </method>
		public Document CopyDocument()
		{
			try
			{
				// The copy always comes out as an active BillToPay. Required fields of the source
				// are checked before the copy is made.
				Session.DemandPermission(PermissionObject.BillToPay, Permission.Create);

				CheckRequiredFieldsValue();
				DocumentDataSet dataSet = CreateDocumentCopy();
				((DocumentDataSet.LOCALDOCRow) dataSet.LOCALDOC.Rows[0])[SyncConst.LocalDoc.DocType] = (int) DocumentType.BillToPay;
				((DocumentDataSet.LOCALDOCRow) dataSet.LOCALDOC.Rows[0])[SyncConst.LocalDoc.DocStatus] = (int) DocumentStatus.Active;

				// скидываем реквизиты
				foreach (DocumentDataSet.LOCALDOCHEADERRow headerRow in dataSet.LOCALDOCHEADER.Rows)
				{
					if (headerRow.FIELDKEY == (int)DocumentHeaderKey.ParentDocID)
					{
						headerRow.SetFIELDVALUENull();
					}

					if (headerRow.FIELDKEY == (int)DocumentHeaderKey.ParentDocNumber)
					{
						headerRow.FIELDVALUE = "";
					}
				}

				DocumentDataSet.LOCALDOCRow docrow = (DocumentDataSet.LOCALDOCRow) dataSet.LOCALDOC.Rows[0];
				
				// If the goods area is no longer alive, the area is cleared along with the firm,
				// primary warehouse and price level headers that go with it.
				if (!SArea.IsAlive(docrow.SAREAID, Session))
				{
					docrow.SetSAREAIDNull();
					Domain.DomainDocumentHelper.ClearFirmHeader(dataSet.LOCALDOCHEADER);
					Domain.DomainDocumentHelper.ClearPrimaryWarehouseHeader(dataSet.LOCALDOCHEADER);
					Domain.DomainDocumentHelper.ClearPrcLevelHeader(dataSet.LOCALDOCHEADER);
				}

				// These checks read this document's header values, which the copy started with,
				// and clear the matching header in the copy when the referenced record is no
				// longer alive.
				if (!IsHeaderValueEmpty(DocumentHeaderKey.PrimaryWarehouse))
				{
					int warehouseID = Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.PrimaryWarehouse));
					if (!Warehouse.IsAlive(warehouseID, Session))
					{
						Domain.DomainDocumentHelper.ClearPrimaryWarehouseHeader(dataSet.LOCALDOCHEADER);
					}
				}

				if (!IsHeaderValueEmpty(DocumentHeaderKey.PrcLevel))
				{
					int prcLevelID = Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.PrcLevel));
					if (!PrcLevel.IsAlive(prcLevelID, Session))
					{
						Domain.DomainDocumentHelper.ClearPrcLevelHeader(dataSet.LOCALDOCHEADER);
					}
				}

				BillToPay doc = new BillToPay(dataSet, true, Session);
				// The copy is dated now. DocDate keeps only the date part.
				doc.DocDate = DateTime.Now;

                // A supplier that is no longer alive is removed from the copy rather than carried
                // over.
                if (!doc.Company.IsEntityAlive)
				{
					doc.Company = null;
				}
                // A number is generated only when a goods area survived. Otherwise the copy keeps
                // the number from the copied data.
                if (doc.SArea != null)
                {
                    doc.DocNumber = CreateDocumentNumber(Session, doc.Firm, doc.DocType, doc.DocDate);
                }
				doc.RecalculateSum();
				// The copy starts out unchanged, just like a newly created document.
				doc.ClearChanged();

				return doc;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.PermissionAccess, Session.CurUser.UserID));

				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.ModifyProperties, Session.CurUser.UserID));
                
				throw;
			}

		}

// <method name="GetCopiedDocType" scope="public" returns="DocumentType">
// <summary>
// Определяет тип документа, который создается операцией копирования.
// </summary>
// <returns>
// Тип создаваемого документа
// </returns>
// </method>
		public DocumentType GetCopiedDocType()
		{
			// A copy is always of the same type as the source, which is BillToPay.
			return DocType;
		}

// <method name="Close" scope="public">
// <summary>
// Закрывает счет на оплату.
// </summary>
// <exception cref="PermissionException">Если у пользователя, работающего в сессии <c>Session</c> 
// не хватает прав для закрытия документа
// </exception>
// </method>
        public void Close()
        {
            try
            {
                // The Close permission is checked against this bill's firm, not globally.
                Session.DemandPermission(this.Firm, PermissionObject.BillToPay, Permission.Close);
                this.Save(true);
            }
            catch (PermissionException ex)
            {
                Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(
                    LogEventCodes.DocManager.PermissionAccess, Session.CurUser.UserID));

                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex, MPLogInfoHolder.GetLogInfo(
                    LogEventCodes.DocManager.ModifyProperties, Session.CurUser.UserID));

                throw;
            }
        }

// <property name="DocNumber" returns="string" readWrite="read-write">
// <getter>
// Номер счета на оплату
// </getter>
// <setter>
// <exception cref="PermissionException">Если данные документа не могут быть изменены.
// Соответствующие проверки: <c>IsReadonly==true</c>, у документа есть правила синхронизации в которых
// он является родителем, в системе есть документы, которые созданы на основе данного (проверка на наличие
// документов выполняется только для документов, фирма которых интегрирована). Также у пользователя,
// работающего в сессии <c>Session</c> не хватает прав для модификации данных документа.
// </exception>
// </setter>
// </property>
		public override string DocNumber
		{
			get
			{
				return base.DocNumber;
			}
			set
			{
				try
				{
					// The permission check and the modifiability check run before SetChanged, so a
					// rejected edit never marks the document as dirty.
					DemandModifyPermission();
					// Number and date stay locked while the bill is read-only or has documents
					// derived from it. Unlike CheckModifiable, a parent invoice does not lock
					// them.
					CheckDocNumAndDateModifiable();
					SetChanged();
					// The number is stored trimmed, so " 12 " becomes "12". A null value throws,
					// and the exception is logged and rethrown.
					localDoc.DOCNUM = value.Trim();
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.PermissionAccess, Session.CurUser.UserID));

					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.ModifyProperties, Session.CurUser.UserID));
                
					throw;
				}
			}
		}

// <property name="DocDate" returns="DateTime" readWrite="read-write">
// <getter>
// Дата счета на оплату
// </getter>
// <setter>
// <exception cref="PermissionException">Если данные документа не могут быть изменены.
// Соответствующие проверки: <c>IsReadonly==true</c>, у документа есть правила синхронизации в которых
// он является родителем, в системе есть документы, которые созданы на основе данного (проверка на наличие
// документов выполняется только для документов, фирма которых интегрирована). Также у пользователя,
// работающего в сессии <c>Session</c> не хватает прав для модификации данных документа.
// </exception>
// </setter>
// </property>
		public override DateTime DocDate
		{
			get
			{
				return base.DocDate;
			}
			set
			{
				try
				{
					DemandModifyPermission();
					CheckDocNumAndDateModifiable();
					SetChanged();
					// The time part is dropped: 2:35 PM on a given day is stored as that day at
					// midnight.
					localDoc.DOCDATE = DateTimeHelper.ToLogDate(value.Date);
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.PermissionAccess, Session.CurUser.UserID));

					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.ModifyProperties, Session.CurUser.UserID));
                
					throw;
				}
			}
		}

// <property name="SArea" returns="SArea" readWrite="read-write">
// <getter>
// Товарная зона.
// </getter>
// <setter>
// Наследует и описывает функциональность установки соответствующего свойства из <c>Document</c>
// <exception cref="ArgumentNullException">Если выставляемая товарная зона <c>== null</c>.
// </exception>
// <exception cref="PermissionException">
// Если данные документа не могут быть изменены, у пользователя, работающего в сессии
// <c>Session</c> не хватает прав для модификации данных документа.
// </exception>
// </setter>
// </property>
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

					// The goods area must be non-null, must not be the zero area, and must have a
					// warehouse. The warehouse is copied into the document right after the area is
					// set.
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
					if (Expenditure != null && Expenditure.Firm != value.Firm && Firm != null)
					{
						throw new DocumentException(CultureStrings.DocParentFirmMismatch);
					}

					base.SArea = value;
					// The document warehouse always follows the goods area's warehouse. Setting an
					// area overwrites any warehouse chosen earlier.
					Warehouse = value.Warehouse;
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.PermissionAccess, Session.CurUser.UserID));

					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.ModifyProperties, Session.CurUser.UserID));
                
					throw;
				}
			}
		}

// <property name="Company" returns="Company" readWrite="read-write">
// <getter>
// Поставщик.
// </getter>
// <setter>
// <exception cref="PermissionException">
// Если данные документа не могут быть изменены, у пользователя, работающего в сессии
// <c>Session</c> не хватает прав для модификации данных документа.
// </exception>
// </setter>
// </property>
		public override Company Company
		{
			get
			{
				return base.Company;
			}
			set
			{
				try
				{
					DemandModifyPermission();
					CheckModifiable();
					if (Expenditure != null && Expenditure.Company != Company && Company != null)
					{
						throw new DocumentException(CultureStrings.DocParentCompanyMismatch);
					}
					base.Company = value;
				}
				catch (PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.PermissionAccess, Session.CurUser.UserID));

					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.ModifyProperties, Session.CurUser.UserID));
                
					throw;
				}
			}
		}

// <property name="Expenditure" scope="public" returns="Expenditure" readWrite="read-write">
// <getter>
// Возвращает объект, описывающий расходную накладную, на основании которой
// был создан данный счет на оплату. При этом нельзя управлять полями расходной
// накладной, т.е. она по своей сути является доступной только для чтения.
// Вы желаете, необходимо обращаться непосредственно к объекту 
// накладной расхода. Если в базе данных нет накладной расхода для данного
// сета на оплату, то возвращается значение <c>null</c>.
//
// Значение этого свойства задается один раз и через методы <c>SetSArea</c>
// и <c>SetCompany</c> зафиксировать его больше нельзя. Этот учитывается при задании товарной зоны
// или поставщика. Если счет на оплату не был сохранен в базе данных, то при вызове метода
// <c>Save</c> значения полей <c>Company</c> и <c>SArea</c> должны совпадать
// с соответствующими значениями расходной накладной, на основании которой создается документ
// </getter>
// <setter>
// <exception cref="PermissionException">Если данные документа не могут быть изменены.
// Соответствующие проверки: <c>IsReadonly==true</c>, у документа есть правила синхронизации в которых
// он является родителем, в системе есть документы, которые созданы на основе данного (проверка на наличие
// документов выполняется только для документов, фирма которых интегрирована). Также у пользователя,
// работающего в сессии <c>Session</c> не хватает прав для модификации данных документа.
// </exception>
// </setter>
// </property>
		public Expenditure Expenditure
		{
			get
			{
				try
				{
					if (expenditure != null)
					{
						return expenditure;
					}

					// An empty ExpenditureID header means the bill has no parent, so null is
					// returned and nothing is loaded.
					if (IsHeaderValueEmpty(DocumentHeaderKey.ExpenditureID))
					{
						return null;
					}

					int expenditureID = Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.ExpenditureID));
					// The invoice is loaded without its items and cached, so later reads make no
					// database call.
					expenditure = Expenditure.Load(expenditureID, false, Session);

					return expenditure;
				}
				catch (Exception ex)
				{
					Log.Write(ex);

					throw;
				}
			}
			private set
			{
				// The parent can be set only once and never to null. The getter is consulted
				// first, so a parent already recorded in the header also blocks a second
				// assignment.
				if (value == null)
				{
					throw new DocumentException(CultureStrings.ExpenditureIsNull);
				}
				if (Expenditure != null)
				{
					throw new DocumentException(CultureStrings.ParentExpenditureSetInvalidCall);
				}

				expenditure = value;
				// Both the ID and the number are written to the header. ExpenditureNumber can then
				// be read without loading the invoice.
				SetHeaderValue(DocumentHeaderKey.ExpenditureID, expenditure.DocID);
				SetHeaderValue(DocumentHeaderKey.ExpenditureNumber, expenditure.DocNumber);
			}
		}

// <property name="ExpenditureNumber" returns="string">
// <getter>
// Данный метод позволяет делать fast check о наличии расх. накладной.
// </getter>
// </property>
		public string ExpenditureNumber
		{
			get
			{
				try
				{
					// Reads only the stored number header. This never loads the invoice.
					return GetHeaderStringValue(DocumentHeaderKey.ExpenditureNumber);
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.ModifyProperties, Session.CurUser.UserID));
                
					throw;
				}
			}
		}

// <method name="SetPrcLevel" scope="public">
// <summary>
// Устанавливает в документ заданный ценовой уровень и при необходимости сбрасывает
// цены позиций документа.
// </summary>
// <param name="newPrcLevel">
// Выставляемый ценовой уровень.
// </param>
// <param name="resetPrice">
// Признак необходимости сбрасывать цены позиций документа при установке
// заданного ценового уровня. Если данное значение равно <c>true</c>, то при
// установке заданного ценового уровня, цены позиций в документе будут сброшены
// в соответствии с правилами, описанными в функциональной спецификации.
// </param>
// <exception cref="ArgumentNullException">Если выставляемый ценовой уровень <c>== null</c>.
// </exception>
// <exception cref="PermissionException">
// Если данные документа не могут быть изменены, у пользователя, работающего в сессии
// <c>Session</c> не хватает прав для модификации данных документа.
// </exception>
// </method>
		public void SetPrcLevel(PrcLevel newPrcLevel, bool resetPrice)
		{
			try
			{
				// The argument is checked before permissions, so a null level throws
				// ArgumentNullException even for a user without rights.
				if (newPrcLevel == null)
				{
					throw new ArgumentNullException("newPrcLevel");
				}

				DemandModifyPermission();
				CheckModifiable();
				if (Expenditure != null && Expenditure.PrcLevel != newPrcLevel && newPrcLevel != null)
				{
					throw new DocumentException(CultureStrings.DocParentPrcLevelMismatch);
				}

				PrcLevel = newPrcLevel;
				if (resetPrice)
				{
					// Item prices are reset from the new level, with the goods area's default
					// alive level as the fallback. This runs only when resetPrice is true.
					DomainDocumentHelper.ResetPrice(this, newPrcLevel, SArea.DefaultAlivePrcLevel, Session);
				}
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.PermissionAccess, Session.CurUser.UserID));

				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.ModifyProperties, Session.CurUser.UserID));
                
				throw;
			}
		}

// <method name="ImportTasks" scope="public">
// <summary>
// Импортирует задания в счет на оплату в формате обычной загрузки.
// </summary>
// <param name="clearQuantity">
// Признак необходимости установить количество всех позиций импортируемых заданий равным нулю. 
// Если = <c>true</c>, то в этом случае количество всех позиций в результате выполнения метода
// будет равно нулю, а установка количества позиций устанавливаемых заданий игнорируется.
// Если = <c>false</c>, то в этом случае результирующее количество позиций равно
// сумме текущего количества и количества позиций, которые получаются из заданий.
// </param>
// <exception cref="PermissionException">Если у пользователя, работающего в сессии <c>Session</c> 
// не хватает прав для импорта заданий в счет на оплату
// </exception>
// </method>
		public void ImportTasks(bool clearQuantity)
		{
			try
			{
				Session.DemandPermission(Firm, PermissionObject.BillToPay, Permission.Modify);

				// With no tasks, the method returns before any transaction starts.
				Task[] tasks = Task.LoadTasks(this, Session);
				if (tasks.Length == 0)
				{
					return;
				}

				bool transaction = false;
				try
				{
                    DomainDocumentHelper.DefaultPriceDelegate priceDelegate =
                        new DomainDocumentHelper.DefaultPriceDelegate(GetDefaultPrice);

					// The method commits or rolls back only a transaction it began itself. An
					// outer transaction stays under the caller's control.
					if (!Session.InTransaction)
					{
						Session.BeginTransaction();
						transaction = true;
					}

					DomainDocumentHelper.ImportTasksData(this, clearQuantity, false, priceDelegate, Session);
					DomainDocumentHelper.ApplyTaskImport(this, Session);
					if (transaction)
					{
						Session.Commit();
					}
				}
				catch (Exception)
				{
					if (transaction)
					{
						Session.Rollback();
					}
					// Items are reloaded after a failure, because the in-memory lines may hold
					// partial import changes that the database no longer has.
					LoadDocumentItems(); // полезно делать после отката транзакции

					throw;
				}
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.PermissionAccess, Session.CurUser.UserID));

				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.ModifyProperties, Session.CurUser.UserID));

				throw;
			}
		}

// implements ITaskProvider
		#region implements ITaskProvider

		GoodDocument ITaskProvider.Document
		{
			get
			{
				return this;
			}
		}

		#endregion implements ITaskProvider

// Helper methods

		private void AddDefaultRequiredFields()
		{
			DocumentHeaderKey headerKey = DocumentHeaderKey.ExpenditureID;
			if (!IsHeaderFieldExists(headerKey))
			{
				SetHeaderValue(headerKey, DBNull.Value);
			}

			headerKey = DocumentHeaderKey.ExpenditureNumber;
			if (!IsHeaderFieldExists(headerKey))
			{
				SetHeaderValue(headerKey, DBNull.Value);
			}
		}

		private void CheckDocNumAndDateModifiable()
		{
			// A bill that other documents were derived from counts as not modifiable, even when it
			// is not read-only.
			if (IsReadonly || GetGateway().LoadDocIDByParentID(DocID).Length > 0)
			{
				throw new DocumentException(string.Format(CultureStrings.DocDataIsNotModifiable,
					DocName, DocNumber));
			}
		}

        /// <summary>
        /// The price comes from the document's price level. If that level has no price for the
        /// pack, the goods area's default alive level is tried. If neither has one, or no level is
        /// set, the price is 0.
        /// </summary>
        private Money GetDefaultPrice(Pack pack)
        {
            Money? price = new Money(0);
            if (PrcLevel != null)
            {
                price = pack.LoadPackPrice(PrcLevel);
                if (!price.HasValue && SArea != null && SArea.DefaultAlivePrcLevel != null)
                {
                    price = pack.LoadPackPrice(SArea.DefaultAlivePrcLevel);
                }
            }
            if (!price.HasValue)
            {
                price = new Money(0);
            }
            return price.Value;
        }

        internal override void CheckModifiable()
        {
            // Having a parent invoice blocks every edit guarded here. Fields copied from the
            // invoice must therefore be set before the parent is assigned.
            if (IsReadonly || GetGateway().LoadDocIDByParentID(DocID).Length > 0 ||
                Expenditure != null)
            {
                throw new DocumentException(string.Format(CultureStrings.DocDataIsNotModifiable,
                    DocName, DocNumber));
            }
        }

        /// <summary>
        /// Проверяет, что у документа скидка на позиции не превышает сумму позиции.
        /// </summary>
        protected override void CheckDocItems()
        {
            // If the items were never loaded, nothing is checked, which avoids loading them just
            // to validate.
            if (documentItems == null)
            {
                return;
            }

            foreach (GoodItem item in DocumentItems)
            {
                // A line whose discount exceeds its sum with VAT is rejected. For example, a sum
                // of 100 with a discount of 120 throws.
                if (item.SumVAT < item.Discount)
                {
                    throw new DocumentException(string.Format(CultureStrings.DiscSumTooBig, item.ArtName));
                }
            }
        }
    }
}
