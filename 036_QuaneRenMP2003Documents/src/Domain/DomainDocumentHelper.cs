using System;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.Documents.Domain
{
	/// <summary>
	///  ласс-хелпер работы с доменными документами
	/// </summary>
	internal class DomainDocumentHelper
	{
		/// <summary>»дентификатор системного пользовател€</summary>
		public const int SystemUserID =-2;

		#region Загрузка документов
		//-------------------------------------------------------------------
		//загрузка документов
		//-------------------------------------------------------------------
		#region Load
		/// <summary>«агружает документ из базы данных.</summary>
		/// <param name="docID">»дентификатор документа.</param>
		/// <param name="loadItems">load items indicator</param>
		///<param name="session">—есси€</param>
		/// <returns> ласс доменного документа <see cref="Document"/></returns>
		public static Document Load(int docID, bool loadItems, Session session)
		{
			// Every public entry point checks the session first, because the gateway and each
			// typed loader need session.DataProvider and the current user.
			if (session == null)
			{
				throw new ArgumentNullException(CultureStrings.SessionIsNull);
			}	
            //получить тип документа
            DocumentGateway documentGateway = new DocumentGateway(session.DataProvider);
			// The type is read from storage before any typed loader runs, so one extra query is
			// made per load and the result decides which class is built.
			DocumentType docType = documentGateway.GetDocumentType(docID);

			// Task document types are tested before the switch, so they never reach the switch
			// cases below whatever their enum value.
			if (DocumentHelper.IsTaskDocument(docType))
			{
				return TaskDocument.Load(docID, loadItems, session);
			}
			switch (docType)
			{
				case DocumentType.Invoice:
					return Invoice.Load(docID, loadItems, session);
				// Pairs of related types share one domain class, which tells the direction or kind
				// apart by the stored type.
				case DocumentType.IncomingInventory:
				case DocumentType.OutcomingInventory:
					return Inventory.Load(docID, loadItems, session);
				case DocumentType.DiscardingCertificate:
					return DiscardingCertificate.Load(docID, loadItems, session);
				case DocumentType.Demand:
				case DocumentType.DeliveryOrder:
					return DeliveryOrder.Load(docID, loadItems, session);
				case DocumentType.BillPaid:
					return BillPaid.Load(docID, loadItems, session);
				case DocumentType.BillToPay:
					return BillToPay.Load(docID, loadItems, session);
				case DocumentType.Expenditure:
					return Expenditure.Load(docID, loadItems, session);
				case DocumentType.TaxBill:
					return TaxBill.Load(docID, loadItems, session);
				case DocumentType.InternalOutcoming:
				case DocumentType.InterstoreTransfer:
					return Relocation.Load(docID, loadItems, session);
				case DocumentType.IncomingExpRefund:
				case DocumentType.OutcomingExpRefund:
					return ExpenditureRefund.Load(docID, loadItems, session);
				// Any type without a case here, including a new enum member, fails at run time
				// rather than loading as a plain Document.
				default:
					throw new ArgumentException(string.Format(CultureStrings.DocInstanceCreate, docType.ToString()));
			}
		}

		/// <summary>
		/// «агружает документ из пол€рного набора данных. 
		/// </summary>
		/// <param name="dataSet">ѕол€рный набор данных <see cref="IDocumentDataSet"/> с данными документа.</param>
		/// <param name="itemsLoaded">—трока документа уже загружена</param>
		/// <param name="session">—есси€</param>
		/// <returns>»нициализированный класс доменного документа <see cref="Document"/></returns>
		public static Document Load(DocumentDataSet dataSet, bool itemsLoaded, Session session)
		{
			if (session == null)
			{
				throw new ArgumentNullException(CultureStrings.SessionIsNull);
			}	
			// The dataset must hold exactly one document row; both an empty dataset and a dataset
			// with several documents are rejected the same way.
			if (dataSet.LOCALDOC.Rows.Count != 1)
			{
				throw new DocumentException(CultureStrings.DocDataSetManyData);
			}
			
			// The raw column value goes through TypeConverter so that an integer outside the enum
			// is caught there instead of falling through to the default case.
			int docTypeInt = Convert.ToInt32(dataSet.LOCALDOC.Rows[0][SyncConst.LocalDoc.DocType]);
			DocumentType docType = TypeConverter.ToDocumentType(docTypeInt);

			// The order of tests and the cases match the storage-based Load above, so a document
			// gets the same class whichever source it comes from.
			if (DocumentHelper.IsTaskDocument(docType))
			{
				return new TaskDocument(dataSet, itemsLoaded, session);
			}
			switch (docType)
			{
				case DocumentType.Invoice:
					return new Invoice(dataSet, itemsLoaded, session);
				case DocumentType.IncomingInventory:
				case DocumentType.OutcomingInventory:
					return new Inventory(dataSet, itemsLoaded, session);
				case DocumentType.DiscardingCertificate:
					return new DiscardingCertificate(dataSet, itemsLoaded, session);
				case DocumentType.Demand:
				case DocumentType.DeliveryOrder:
					return new DeliveryOrder(dataSet, itemsLoaded, session);
				case DocumentType.BillPaid:
					return new BillPaid(dataSet, itemsLoaded, session);
				case DocumentType.BillToPay:
					return new BillToPay(dataSet, itemsLoaded, session);
				case DocumentType.Expenditure:
					return new Expenditure(dataSet, itemsLoaded, session);
				case DocumentType.InternalOutcoming:
				case DocumentType.InterstoreTransfer:
					return new Relocation(dataSet, itemsLoaded, session);
				case DocumentType.IncomingExpRefund:
				case DocumentType.OutcomingExpRefund:
					return new ExpenditureRefund(dataSet, itemsLoaded, session);
				case DocumentType.TaxBill:
					return new TaxBill(dataSet, itemsLoaded, session);
				default:
					throw new ArgumentException(string.Format(CultureStrings.DocInstanceCreate, docType.ToString()));
			}
		}
		#endregion
		#endregion
		//-------------------------------------------------------------------
		//загрузка задач
		//--------------------------------------------------------------------
		#region ImportTasksData
		/// <summary>
		/// ”читывает в документе загруженные задачи. ¬се позиции наход€щиес€ в задачах, добавл€ютс€ в закачиваемый документ.
		/// </summary>
		/// <remarks> 
		/// Ќа вход метода поступает документ, имеющий "ссылки" на документы, созданные другими пользовател€ми и
		/// наход€щиес€ в стадии создани€. ѕосле обработки методом входного последнего, секции задач всех наход€щихс€ в 
		/// процессе создани€ документов получают по одной секции задач, в которых указан в качестве создаваемого документа 
		/// закачиваемый документ. 
		/// Ќова€ строка документа создаетс€ дл€ кажой позиции задач, а поле "к-во" в секци задач выставл€етс€ в 0. 
		/// ≈сли позици€ в секции задач уже есть в закачиваемом документе, 
		/// то поле "к-во" в закачиваемом документе увеличиваетс€ на соответствующее поле "к-во" в секции задач.
		/// </remarks>
		/// <param name="taskProvider">«акачиваемый документ.</param>
		/// <param name="clearQuantity"> ак очещать кол-во в загружаемом документе</param>
		/// <param name="loadNewRest">«агружать новый остаток</param>
		/// <param name="session">—есси€</param>
		public static void ImportTasksData(ITaskProvider taskProvider, bool clearQuantity, bool loadNewRest, 
			Session session)
		{
			// Passing null as the price delegate leaves the price of each new line at whatever
			// CreateDocumentItem sets.
			ImportTasksData(taskProvider, clearQuantity, loadNewRest, null, session);
		}

		///<summary>
		/// метод делегат дл€ возвращени€ цены фасовки (возможо из внешнего PrcLevel)
		///</summary>
		///<param name="pack">‘асовка</param>
		///<returns>÷ена</returns>
		public delegate Money DefaultPriceDelegate(Pack pack);

		///<summary>
		/// метод делегат дл€ возвращени€ склада
		///</summary>
		public delegate Warehouse WarehouseDelegate();

		/// <summary>
		/// ”читывает в документе загруженные задачи. ¬се позиции наход€щиес€ в задачах, добавл€ютс€ в закачиваемый документ.
		/// </summary>
		/// <remarks> 
		/// Ќа вход метода поступает документ, имеющий "ссылки" на документы, созданные другими пользовател€ми и
		/// наход€щиес€ в стадии создани€. ѕосле обработки методом входного последнего, секции задач всех наход€щихс€ в 
		/// процессе создани€ документов получают по одной секции задач, в которых указан в качестве создаваемого документа 
		/// закачиваемый документ. 
		/// Ќова€ строка документа создаетс€ дл€ кажой позиции задач, а поле "к-во" в секци задач выставл€етс€ в 0. 
		/// ≈сли позици€ в секции задач уже есть в закачиваемом документе, 
		/// то поле "к-во" в закачиваемом документе увеличиваетс€ на соответствующее поле "к-во" в секции задач.
		/// </remarks>
		/// <param name="taskProvider">«акачиваемый документ.</param>
		/// <param name="clearQuantity"> ак очещать кол-во в загружаемом документе</param> 
		/// <param name="loadNewRest">«агружать новый остаток</param> 
		/// <param name="defaultPriceDelegate">ƒелегат <see cref="DefaultPriceDelegate"/> возвращани€
		/// значени€ по умолчанию дл€ цены в созаваемой строке </param>
		/// <param name="session">—есси€</param>
		public static void ImportTasksData(ITaskProvider taskProvider, bool clearQuantity, bool loadNewRest, 
			DefaultPriceDelegate defaultPriceDelegate, Session session)
		{
			if (session == null)
			{
				throw new ArgumentNullException(CultureStrings.SessionIsNull);
			}	
			GoodDocument taskAcceptedDoc = taskProvider.Document;
			// Tasks are looked up through the provider, so an empty result means nothing is
			// assigned and the document is left untouched, including its quantities.
			Task[] tasks = Task.LoadTasks(taskProvider, session);
			if (tasks.Length == 0)
			{
				return;
			}
			//провер€ем задачи:
			foreach (Task task in tasks)
			{
				// Tasks whose document is marked deleted are skipped in both the check and the
				// merge.
				if (!task.TaskDocument.MarkedDeleted)
				{
					if (task.Status == TaskStatus.Closed)
					{
						throw new DocumentException(CultureStrings.ErrImportHasClosedTask);
					}
					// After the Closed test, any status other than Opened is rejected with its own
					// message.
					if (task.Status != TaskStatus.Opened)
					{
						throw new DocumentException(CultureStrings.DocHasOpenedTask);
					}
					if (task.TaskDocument.HasUnknownDocumentItems)
					{
						throw new DocumentException(string.Format(CultureStrings.TaskDocHasUnknownDocumentItems, task.TaskCode));
					}
				}
			}
			//чистим к-во
			if (clearQuantity)
			{
				foreach (GoodItem gi in taskAcceptedDoc.DocumentItems)
				{
					// The new zero keeps each line's pack type and quantity mask so that adding
					// task quantities later uses matching units.
					gi.PackQuantity = new Quantity(0, gi.PackDType, gi.QuantMask);
				}
			}
			//загружаем задачи
			foreach (Task task in tasks)
			{
				if (!task.TaskDocument.MarkedDeleted)
				{
					//загружаем позиции с этой задачи
					TaskDocument taskDoc = task.TaskDocument;
					foreach (GoodItem taskGI in taskDoc.DocumentItems)
					{
						// This check repeats the document-level HasUnknownDocumentItems test, but
						// it fires only while merging, after earlier tasks may already have
						// changed the document.
						if (taskGI.IsUnknown)
						{
							throw new DocumentException(CultureStrings.ImportUnknownItemsProhibited);
						}
						bool founded = false;
						//поиск совпающий наименований
						for (int i = 0; i < taskAcceptedDoc.DocumentItems.Count; i++)
						{
							GoodItem taskAcceptedDocGI = taskAcceptedDoc.DocumentItems[i];
							if (taskGI.PackID == taskAcceptedDocGI.PackID)
							{
								// Quantities are added to the existing line, so without
								// clearQuantity an existing 4 plus a task's 3 becomes 7.
								taskAcceptedDocGI.PackQuantity += taskGI.PackQuantity;
								founded = true;
								break;
							}
						}
						if (!founded)
						{//такой позиции нет, добавл€ем новую позицию 
							// A line added from one task is found by the search for later tasks
							// with the same pack, so it is added to rather than duplicated.
							Pack pack = Pack.Load(taskGI.PackID, session);
							GoodItem gi = taskAcceptedDoc.CreateDocumentItem(pack);
							gi.PackQuantity = taskGI.PackQuantity;
							if (loadNewRest)
							{//обновл€ем остаток
								// The rest is looked up for the target document's sales area and
								// primary warehouse, not for the task's, and is left unset when
								// none is found.
								Rest rest = Rest.FindRest(taskAcceptedDoc.SArea, taskProvider.Document.PrimaryWarehouse, pack, session);
								if (rest != null)
								{
									gi.PackExpectedQuantity = rest.Quantity;
								}
							}
							if (defaultPriceDelegate != null)
							{//загружаем из переданного прайса
								gi.PriceVAT = defaultPriceDelegate(pack);
							}
							// The item is created through the document but appended explicitly, so
							// it becomes visible to the pack search only after this line.
							taskAcceptedDoc.DocumentItems.Add(gi);
						}
					}
				}
			}
		}

		///<summary>
		/// ‘ункци€ вызываетс€ после успешного сохранени€ сборного документа в базе данных.
		/// ”станавливает документам-задачам статус CLOSED и проставл€ет во все задачи ссылку на сборный документ.
		///</summary>
		///<param name="taskProvider">—боный документ</param>
		///<param name="session">сесси€</param>
		/// <exception cref="InvalidCastException">Ќе удалось привести к типу Document. <see cref="Document"/></exception>
		/// <exception cref="NullReferenceException">“екущий объект равен null.</exception>
		public static void ApplyTaskImport(ITaskProvider taskProvider, Session session)
		{
			if (session == null)
			{
				throw new ArgumentNullException(CultureStrings.SessionIsNull);
			}	
            // Locking the shared data provider keeps other threads using this session from
            // starting or ending a transaction while this one is open.
            lock (session.DataProvider)
            {
                bool ownTransaction = false;
                try
                {
                    // When the caller already holds a transaction, this method joins it and leaves
                    // both commit and rollback to the caller.
                    if (!session.DataProvider.InTransaction)
                    {
                        session.DataProvider.BeginTransaction();
                        ownTransaction = true;
                    }
                    // The collecting document is saved before the tasks are closed, so both
                    // changes commit or roll back together.
                    taskProvider.Document.Save();
                    // Tasks are reloaded after the save instead of reusing earlier objects, and
                    // each is closed inside the same transaction.
                    Task[] tasks = Task.LoadTasks(taskProvider, session);
                    foreach (Task task in tasks)
                    {
                        SetTaskStatus(task.TaskDocument, TaskStatus.Closed, session);
                    }
                    if (ownTransaction)
                    {
                        session.DataProvider.Commit();
                    }
                }
                catch (Exception)
                {
                    if (ownTransaction)
                    {
                        session.DataProvider.Rollback();
                    }
                    // The exception is rethrown after rollback, so the caller always sees the
                    // failure.
                    throw;
                }
            }
		}
		#endregion
		//-------------------------------------------------------------------
		//установка статуса задачи
		//--------------------------------------------------------------------
		#region TaskStatus
		/// <summary>
		/// установка статуса для задачи
		/// </summary>
		/// <param name="taskDocument">—ам документ-задача</param>
		/// <param name="taskStatus">Ќовый статус</param>
		/// <param name="session">—есси€</param>
		public static void SetTaskStatus(TaskDocument taskDocument, TaskStatus taskStatus, Session session)
		{
			if (session == null)
			{
				throw new ArgumentNullException(CultureStrings.SessionIsNull);
			}	

            // The lock and transaction pattern matches ApplyTaskImport; nested calls on the same
            // thread re-enter the lock and join the open transaction.
            lock (session.DataProvider)
            {
                bool ownTransaction = false;
                try
                {
                    if (!session.DataProvider.InTransaction)
                    {
                        session.DataProvider.BeginTransaction();
                        ownTransaction = true;
                    }

                    TaskGateway taskGateway = new TaskGateway(session.DataProvider);
                    taskGateway.SetTaskStatus(taskDocument.DocID, (int)taskStatus);

                    // Only Opened and Closed also reset the document status to Clear; other task
                    // statuses change the task row only.
                    if (taskStatus == TaskStatus.Opened || taskStatus == TaskStatus.Closed)
                    {
                        taskDocument.SaveStatus(DocumentStatus.Clear);
                    }
                    if (ownTransaction)
                    {
                        session.DataProvider.Commit();
                    }
                }
                catch (Exception)
                {
                    if (ownTransaction)
                    {
                        session.DataProvider.Rollback();
                    }
                    throw;
                }
            }
		}
		#endregion
		//-------------------------------------------------------------------
		//создание сущностей
		//--------------------------------------------------------------------
		#region CreateHeaderItem
		/// <summary>
		/// ¬спомогательный метод добавлени€ в таблицу пол€рного набора данных строки заголовка 
		/// </summary>
		/// <param name="table">“аблица пол€рного набора данных, в которую добавл€етс€ строка</param>
		/// <param name="docID">»дентификатор документа</param>
		/// <param name="key">“ип заголовка</param>
		/// <param name="value">«начение заголовка</param>
		public static void CreateHeaderItem(DocumentDataSet.LOCALDOCHEADERDataTable table, int docID,
			DocumentHeaderKey key, object value)
		{
			DocumentDataSet.LOCALDOCHEADERRow row = 
				(DocumentDataSet.LOCALDOCHEADERRow)table.NewRow();
			row.DOCID = docID;
			row.FIELDKEY = (int)key;

			// A null value becomes a database NULL rather than an empty string, while any other
			// value is stored as its ToString text.
			if (value == null)
			{
				row.SetFIELDVALUENull();
			}
			else
			{
				row.FIELDVALUE = value.ToString();
			}

			table.Rows.Add(row);
		}

		///<summary>
		/// —оздание новой записи в пол€рном наборе данных
		///</summary>
		///<param name="documentType">“ип документа, который необходимо создать</param>
		///<param name="session">—есси€</param>
		///<returns>—сылка на пол€рный набор данных с новым документом</returns>
		public static DocumentDataSet CreateNewDocument(DocumentType documentType, Session session)
		{
			if (session == null)
			{
				throw new ArgumentNullException(CultureStrings.SessionIsNull);
			}	
			//вычисл€ем идентификатор создаваемого документа
			int newDocID = GetNextID(SyncConst.LocalDoc.TableName, SyncConst.LocalDoc.DocID, session);
			DocumentDataSet ds = new DocumentDataSet();
			DocumentDataSet.LOCALDOCRow localDoc = (DocumentDataSet.LOCALDOCRow)ds.LOCALDOC.NewRow();
			localDoc.DOCID = newDocID;
			// A new document starts with no parent and no sales area; the creating user blocks it
			// and its status is Draft.
			localDoc.SetPARENTDOCIDNull();			
			localDoc.SetSAREAIDNull();
			localDoc.BLOCKSAUSERID = session.CurUser.UserID;
			// Only the date part of the current local time is kept, converted through
			// DateTimeHelper.ToLogDate.
			localDoc.DOCDATE = DateTimeHelper.ToLogDate(DateTime.Now.Date);
			localDoc.DOCTYPE = (int)documentType;
			localDoc.DOCSTATUS = (short)DocumentStatus.Draft;
			// The number starts empty and the delete flag starts at 0.
			localDoc.DOCNUM = "";
			localDoc.DELFLAG = 0;
			ds.LOCALDOC.Rows.Add(localDoc);
			// The creating user's ID and full name are also stored as header rows keyed by the
			// same new document ID.
			CreateHeaderItem(ds.LOCALDOCHEADER, newDocID, DocumentHeaderKey.SAUserID, session.CurUser.UserID);
			CreateHeaderItem(ds.LOCALDOCHEADER, newDocID, DocumentHeaderKey.SAUserDesc, session.CurUser.FullName);
			
			return ds;
		}

		///<summary>
		/// арта цен документа заполн€етс€ значени€ми из переданного уровн€ цен
		///</summary>
		///<param name="doc">ƒокумент</param>
		///<param name="prcLevel"><see cref="PrcLevel"/>Уровень цен</param>
		///<param name="defaultPrcLevel"><see cref="PrcLevel"/>Уровень цен</param>
		///<param name="session">—есси€</param>
		/// <exception cref="ArgumentNullException">‘ункци€ вызвана со значением приема null</exception>
		public static void ResetPrice(GoodDocument doc, PrcLevel prcLevel, PrcLevel defaultPrcLevel,
			Session session)
		{
			if (doc == null)
			{
				throw new ArgumentNullException("doc");
			}
			if (prcLevel == null)
			{
				throw new ArgumentNullException("prcLevel");
			}

			// Recalculation is switched on while prices are written, and the caller's setting is
			// restored in finally even if a lookup throws.
			bool isCalc = doc.IsSumRecalculateSuppressed;
			doc.IsSumRecalculateSuppressed = false;
			try
			{
				foreach (GoodItem item in doc.DocumentItems)
				{
					//если позици€ неизвестна то не трогаем
					if (item.IsUnknown)
					{
						continue;
					}
					//находим в прайсе данную позицию
					Pack pack = Pack.FindByID(item.PackID, session);
					if (pack == null)
					{
						item.PriceVAT = new Money(0);
					}
					else
					{
						// The price is looked up by prcLevel together with defaultPrcLevel;
						// defaultPrcLevel is not checked for null here.
						Money? prc = pack.LoadPackPrice(prcLevel, defaultPrcLevel);
						if (prc != null)
						{
							item.PriceVAT = prc.Value;
						}
						else
						{
							item.PriceVAT = new Money(0);
						}
					}
				}
			}
			finally
			{
				doc.IsSumRecalculateSuppressed = isCalc;
				// The sum is recalculated once at the end, even after a failure, so totals match
				// whichever prices were already written.
				doc.RecalculateSum();
			}
		}
		#endregion
		//-------------------------------------------------------------------
		//Clear DocHeaders
		//--------------------------------------------------------------------
		#region ClearHeaders
		/// <summary>
		/// ќчищает заголовочные пол€ если установлен поставщик, покупатель
		/// </summary>
		/// <param name="header">ѕол€рна€ таблица заголовков</param>
		public static void ClearFirmHeader(DocumentDataSet.LOCALDOCHEADERDataTable header)
		{
			foreach (DocumentDataSet.LOCALDOCHEADERRow headerRow in header.Rows)
			{
				// In this loop the account key is set to NULL, while the description, company,
				// contact and address keys become empty strings.
				if ((DocumentHeaderKey)headerRow.FIELDKEY == DocumentHeaderKey.AccountConID)
				{
					headerRow.SetFIELDVALUENull();
				}
				if ((DocumentHeaderKey)headerRow.FIELDKEY == DocumentHeaderKey.SupplierDesc)
				{
					headerRow.FIELDVALUE = "";
				}
				if ((DocumentHeaderKey)headerRow.FIELDKEY == DocumentHeaderKey.CompanyID)
				{
					headerRow.FIELDVALUE = "";
				}
				if ((DocumentHeaderKey)headerRow.FIELDKEY == DocumentHeaderKey.CompanyDesc)
				{
					headerRow.FIELDVALUE = "";
				}
				if ((DocumentHeaderKey)headerRow.FIELDKEY == DocumentHeaderKey.ContactDesc)
				{
					headerRow.FIELDVALUE = "";
				}
				if ((DocumentHeaderKey)headerRow.FIELDKEY == DocumentHeaderKey.CompanyAddress)
				{
					headerRow.FIELDVALUE = "";
				}
				if ((DocumentHeaderKey)headerRow.FIELDKEY == DocumentHeaderKey.ContactAddress)
				{
					headerRow.FIELDVALUE = "";
				}
			}
		}

		/// <summary>
		/// ќчищает заголовочные пол€ если установлен склад
		/// </summary>
		/// <param name="header">ѕол€рна€ таблица заголовков</param>
		public static void ClearPrimaryWarehouseHeader(DocumentDataSet.LOCALDOCHEADERDataTable header)
		{
			foreach (DocumentDataSet.LOCALDOCHEADERRow headerRow in header.Rows)
			{
				if ((DocumentHeaderKey)headerRow.FIELDKEY == DocumentHeaderKey.CurWarehouseID)
				{
					headerRow.SetFIELDVALUENull();
				}
				if ((DocumentHeaderKey)headerRow.FIELDKEY == DocumentHeaderKey.PrimaryWarehouseName)
				{
					headerRow.FIELDVALUE = "";
				}
			}
		}

		/// <summary>
		/// ќчищает заголовочные пол€ если установлен склад
		/// </summary>
		/// <param name="header">ѕол€рна€ таблица заголовков</param>
		public static void ClearSecondaryWarehouseHeader(DocumentDataSet.LOCALDOCHEADERDataTable header)
		{
			foreach (DocumentDataSet.LOCALDOCHEADERRow headerRow in header.Rows)
			{
				if ((DocumentHeaderKey)headerRow.FIELDKEY == DocumentHeaderKey.DestWarehouseId)
				{
					headerRow.SetFIELDVALUENull();
				}
				if ((DocumentHeaderKey)headerRow.FIELDKEY == DocumentHeaderKey.SecondaryWarehouseName)
				{
					headerRow.FIELDVALUE = "";
				}
			}
		}

		/// <summary>
		/// ќчищает заголовочные пол€ если установлена фирма
		/// </summary>
		/// <param name="header">ѕол€рна€ таблица заголовков</param>
		public static void ClearCompanyHeader(DocumentDataSet.LOCALDOCHEADERDataTable header)
		{
			foreach (DocumentDataSet.LOCALDOCHEADERRow headerRow in header.Rows)
			{
				if ((DocumentHeaderKey)headerRow.FIELDKEY == DocumentHeaderKey.AccountProvID)
				{
					headerRow.SetFIELDVALUENull();
				}
				if ((DocumentHeaderKey)headerRow.FIELDKEY == DocumentHeaderKey.AddressHistoryDesc)
				{
					headerRow.FIELDVALUE = "";
				}
				if ((DocumentHeaderKey)headerRow.FIELDKEY == DocumentHeaderKey.WarehouseDesc)
				{
					headerRow.FIELDVALUE = "";
				}
				if ((DocumentHeaderKey)headerRow.FIELDKEY == DocumentHeaderKey.ProvContactDesc)
				{
					headerRow.FIELDVALUE = "";
				}
				if ((DocumentHeaderKey)headerRow.FIELDKEY == DocumentHeaderKey.ProvContactAddress)
				{
					headerRow.FIELDVALUE = "";
				}
				if ((DocumentHeaderKey)headerRow.FIELDKEY == DocumentHeaderKey.AddressHistoryAddress)
				{
					headerRow.FIELDVALUE = "";
				}
				if ((DocumentHeaderKey)headerRow.FIELDKEY == DocumentHeaderKey.WarehouseAddress)
				{
					headerRow.FIELDVALUE = "";
				}
			}
		}

		/// <summary>
		/// ќчищает заголовочные пол€ если установлен уровень цен
		/// </summary>
		/// <param name="header">ѕол€рна€ таблица заголовков</param>
		public static void ClearPrcLevelHeader(DocumentDataSet.LOCALDOCHEADERDataTable header)
		{
			foreach (DocumentDataSet.LOCALDOCHEADERRow headerRow in header.Rows)
			{
				if ((DocumentHeaderKey)headerRow.FIELDKEY == DocumentHeaderKey.PriceListID)
				{
					headerRow.SetFIELDVALUENull();
				}
			}
		}
		#endregion
		//-------------------------------------------------------------------
		//создание сущностей
		//--------------------------------------------------------------------
		#region FindChild Document
		/// <summary>
		/// ѕоиск дочернего документа по типу дочернего документа, 
		/// возвращает null если документ не найден.
		/// </summary>
		/// <param name="parentDocument">–одительский документ</param>
		/// <param name="childDocType">“ип дочернего документа</param>
		/// <param name="loadItems">«аргружать строки документа</param>
		/// <param name="session">—есси€</param>
		/// <returns>ƒочерний документ с типом childDocType от родительского документа parentDocument </returns>
		public static Document FindChildDocument(Document parentDocument, DocumentType childDocType, 
			bool loadItems, Session session)
		{
			// Both catch blocks log and rethrow, so the caller still gets the original exception;
			// permission denials are logged as warnings.
			try
			{
                DocumentGateway documentGateway = new DocumentGateway(session.DataProvider);
                int[] ids = documentGateway.LoadDocIDByParentID(parentDocument.DocID, childDocType);

				if (ids.Length == 0)
				{
					return null;
				}
				// More than one child of the same type is treated as an error, not resolved by
				// picking one.
				if (ids.Length > 1)
				{
					string mess = string.Format(CultureStrings.MultipleDocByParentDoc, parentDocument.DocName,
						parentDocument.DocNumber, DocumentHelper.GetDocName(childDocType));
					throw new DocumentException(mess);
				}

                return Document.LoadDocument(ids[0], loadItems, session);
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.PermissionDeniedDoc,
					session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocFindError,
					session.CurUser.UserID));
				throw;
			}
		}
		#endregion
		//-------------------------------------------------------------------
		//ѕровер€ем заполненность пол€ фирмы
		//--------------------------------------------------------------------
		#region CheckCompany
		/// <summary>
		/// ƒанный метод провер€ет заполненность пол€ ’арактеристика, ОкпооТрасль и 
		/// „исленность данной фирмы. 
		/// ¬ случае пустого поол выбрасывает исключение
		/// </summary>
		/// <param name="company">‘ирма дл€ проверки</param>
		public static void CheckCompany(Company company)
		{
			if (company == null)
			{
				throw new ArgumentNullException("company");
			}
			// Trim runs with no null check, so these properties must not be null; text made only
			// of spaces counts as empty.
			if (company.TaxIdentNum.Trim() == "")
			{
				throw new DocumentException(string.Format(
							CultureStrings.CompanyTaxIdentNumIsEmpty, company.CompanyName));
			}

			if (company.RegistryNum.Trim() == "")
			{
				throw new DocumentException(string.Format(
					CultureStrings.CompanyRegistryNumIsEmpty, company.CompanyName));
			}
		}

		/// <summary>
		/// ≈сли все заполненое возвращает true.
		/// </summary>
        /// <param name="company">‘ирма дл€ проверки</param>
		public static bool IsCompanyComplete(Company company)
		{
			if (company == null)
			{
				throw new ArgumentNullException("company");
			}
			// Applies the same rules as CheckCompany but returns false instead of throwing.
			if (company.TaxIdentNum.Trim() == "")
			{
				return false;
			}
			if (company.RegistryNum.Trim() == "")
			{
				return false;
			}
			return true;
		}
		#endregion
        //---------------------------------------------------------------
        #region ’еповые методы
        ///<summary>получить следующий идентификатор </summary>
        public static int GetNextID(string dirName, string fieldName, Session session)
        {
            // Without an open transaction the ID comes from the caller's provider; with one it
            // comes from a separate session, so it is allocated outside the caller's transaction.
            if (!session.DataProvider.InTransaction)
            {
                return session.DataProvider.GetNextID(dirName, fieldName);
            }
            else
            {
                //выполн€ем в отдельной транзакции
                Session newSession = new Session(true, true);
                try
                {
                    return newSession.DataProvider.GetNextID(dirName, fieldName);
                }
                finally
                {
                    // The extra session is always closed, including when GetNextID throws.
                    newSession.Close();
                }
            }
        }

        ///<summary>получить нескоьлко следующих идентификаторов </summary>
        public static int[] GetNextID(string dirName, string fieldName, int count, Session session)
        {
            // Same rule as the single-ID overload, for a block of count IDs.
            if (!session.DataProvider.InTransaction)
            {
                return session.DataProvider.GetNextID(dirName, fieldName, count);
            }
            else
            {
                //выполн€ем в отдельной транзакции
                Session newSession = new Session(true, true);
                try
                {
                    return newSession.DataProvider.GetNextID(dirName, fieldName, count);
                }
                finally
                {
                    newSession.Close();
                }
            }
        }
        #endregion
		//-------------------------------------------------------------
		//проверка корректности кастовани€
		//-------------------------------------------------------------
        #region ToSystemType
		/// <summary>
		/// Converts the int value to the SystemType value
		/// </summary>
		/// <param name="value">value to convert to integer</param>
		/// <returns> the SystemType value, if possible. Otherwise raises exception.</returns>
		public static SystemType ToSystemType(int value)
		{
			// Undefined values are rejected here instead of being cast into an unnamed enum value.
			if (!Enum.IsDefined(typeof(SystemType), value))
			{
				throw new ArgumentOutOfRangeException(string.Format(CultureStrings.InvalidSystemType, value));
			}
			return (SystemType)value;
		}
        #endregion
    }
}
