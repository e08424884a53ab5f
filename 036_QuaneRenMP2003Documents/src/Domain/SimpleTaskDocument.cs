using System;
using System.Data;

using QuaneRen.Globals;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Domain
{
	/// <summary>
	/// Документ-задание на складе, по сути-документ для чтения информации о документе-источнике
	/// </summary>
	public sealed class SimpleTaskDocument : Document
	{
		/// <summary>
		/// Конструктор для создания объекта документа из соответствующего DataSet
		/// </summary>
		/// <param name="inputDataSet">DataSet, из которого будет получен объект DatumentDict</param>
		/// <param name="session">Session, на фоне которой будет получен объект</param>
		private SimpleTaskDocument(DocumentDataSet inputDataSet, Session session) : base(inputDataSet, session)
		{
			/// Проверка:
			/// документ должен быть документом-заданием
			if (!DocumentHelper.IsTaskDocument(DocType))
			{
				throw new DocumentException(String.Format(CultureStrings.CreateTaskDocument, DocType));
			}

			/// Кэширование флага работы с НДС (ибо НДС берется от родителя)
			Document parentDoc = DomainDocumentHelper.Load(localDoc.PARENTDOCID, false, session);
			// The VAT flag is taken from the parent document at construction, so later changes to
			// the parent are not seen by this object.
			useVAT = parentDoc.UseVAT;

			// Runs after the VAT flag is set, so building the object from the DataSet does not
			// leave it marked as changed.
			ClearChanged();
		}

		/// <summary>
		/// Загрузка документа по его идентификатору.
		/// </summary>
		/// <param name="docID">Номер документа</param>
		/// <param name="session">Сессия, от имени которой документ будет открыт</param>
		/// <returns>Загруженный документ.</returns>
		public static SimpleTaskDocument Load(int docID, Session session)
		{
			try
			{
				/// Проверка входных данных
				if (session == null)
				{
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				}

				/// Загрузка данных из БД
				DocumentDataSet outputDataSet = new DocumentDataSet();
				DocumentGateway gateway = new DocumentGateway(session.DataProvider);
				gateway.LoadDocument(docID, outputDataSet, false);
				if (outputDataSet.LOCALDOC.Rows.Count == 0)
				{
					// An empty LOCALDOC table means no document with this ID exists; the
					// constructor is never reached in that case.
					throw new NotFoundException(String.Format(CultureStrings.DocNotFound, docID));
				}

				/// Создание объекта документа
				SimpleTaskDocument doc = new SimpleTaskDocument(outputDataSet, session);

				/// Проверка разрешения на доступ к документу.
				/// NOTE: Нельзя проверить разрешение в конструкторе, т.к. при вызове его из 
				/// конструктора наследника (в данном случае - в конструкторе объекта Task)
				/// сессия на фон документа еще не посажена!
				Task task = Task.Load(docID, false, session);
				// Only a user other than the task's assignee needs the ReadOther permission; the
				// assignee opens the document without that check.
				if (task.TaskUserID != session.CurUser.UserID)
				{
					session.DemandPermission(task.TaskDocument, UserPermission.Permission.ReadOther);
				}

				/// Возвращение объекта
				return doc;
			}
			catch (Exception Ex)
			{
				Log.Write(Ex);
				throw;
			}
		}

		#region методы работы с элементами в рамках задания

		/// <summary>
		/// Создание элемента-задания, соотвествующего ТМЦ по указанной упаковке.
		/// </summary>
		/// <param name="pack">Упаковка, для которой создается элемент-задание. Не может быть равна null.</param>
		/// <returns>Созданный элемент-задание.</returns>
		public GoodItem CreateDocumentItem(Pack pack)
		{
			try
			{
				// The line number is taken as the next free DocItemNum in the items table, but the
				// line is not saved here; it is written only by AddDocumentItem.
				int docItemNum = DomainDocumentHelper.GetNextID(SyncConst.LocalDocItems.TableName, SyncConst.LocalDocItems.DocItemNum, Session);
				return new GoodItem(this, pack, docItemNum);
			}
			catch (Exception Ex)
			{
				Log.Write(Ex);
				throw;
			}
		}
		#endregion методы работы с элементами в рамках задания

		#region методы обработки документвов
		/// <summary>
		/// Вызывает сохранение документа в БД.
		/// </summary>
		public override void Save()
		{ }

		/// <summary>
		/// Вызывает удаление документа из БД.
		/// </summary>
		public override void Delete()
		{ }
		#endregion методы обработки документов

		#region методы для работы в рамках задания
		/// <summary>
		/// Проверяет, содержит ли задание элемент-задание, относящийся к упаковке по заданному PackID.
		/// </summary>
		/// <param name="packID">Идентификатор упаковки, по которому выполняется поиск.</param>
		/// <returns>true, если задание содержит элемент-задание на ТМЦ, заданную указанным идентификатором упаковки; false, если нет.</returns>
		public bool HasDocumentItem(int packID)
		{
			try
			{
				DocumentDataSet.LOCALDOCITEMSDataTable dataTable = new DocumentDataSet.LOCALDOCITEMSDataTable();
				// Only the row count is used, so any number of lines for the pack gives true.
				GetGateway().LoadDocumentItemsByPackID(DocID, packID, dataTable);
				return dataTable.Rows.Count > 0;
			}
			catch (Exception Ex)
			{
				Log.Write(Ex, this);
				throw;
			}
		}

		/// <summary>
		/// Поиск элементов-заданий по идентификатору упаковки PackID.
		/// </summary>
		/// <returns>Массив найденных элементов-заданий.</returns>
		public GoodItem[] FindDocumentItems(int packID)
		{
			try
			{
				DocumentDataSet.LOCALDOCITEMSDataTable dataTable = new DocumentDataSet.LOCALDOCITEMSDataTable();
				GetGateway().LoadDocumentItemsByPackID(DocID, packID, dataTable);

				// The array has one entry per row; an empty result gives an empty array, never
				// null.
				GoodItem[] items = new GoodItem[dataTable.Rows.Count];
				for (int i = 0; i < dataTable.Count; i++)
				{
					DocumentDataSet.LOCALDOCITEMSRow row = (DocumentDataSet.LOCALDOCITEMSRow)dataTable.Rows[i];
					items[i] = new GoodItem(this, row);
				}

				return items;
			}
			catch (Exception Ex)
			{
				Log.Write(Ex, this);
				throw;
			}
		}

		/// <summary>
		/// Поиск элементов-заданий по упаковке, в рамках этого документа.
		/// Метод вернет набор элементов-заданий, относящихся к переданной указанной упаковке.
		/// </summary>
		/// <param name="pack">Упаковка, по которой ведется поиск.</param>
		/// <returns>Массив найденных элементов-заданий.</returns>
		public GoodItem[] FindDocumentItems(Pack pack)
		{
			// A null pack throws here before any lookup is done.
			return FindDocumentItems(pack.PackID);
		}

		/// <summary>
		/// Поиск элементов-задания по штрих-коду упаковки ТМЦ, в рамках документа.
		/// Метод вернет набор элемнтов-заданий, относящихся к упаковке ТМЦ с указанным штрих-кодом.
		/// </summary>
		/// <param name="barcode">Штрих-код упаковки товара, по которому выполняется поиск.</param>
		/// <returns>Массив найденных элементов-заданий.</returns>
		public GoodItem[] FindDocumentItemsByBarcode(string barcode)
		{
			try
			{
				DocumentDataSet.LOCALDOCITEMSDataTable dataTable = new DocumentDataSet.LOCALDOCITEMSDataTable();
				GetGateway().LoadDocumentItemsByBarcode(DocID, barcode, dataTable);

				// конструирование объектов
				GoodItem[] items = new GoodItem[dataTable.Rows.Count];
				for (int i = 0; i < dataTable.Count; i++)
				{
					DocumentDataSet.LOCALDOCITEMSRow row = (DocumentDataSet.LOCALDOCITEMSRow)dataTable.Rows[i];
					items[i] = new GoodItem(this, row);
				}

				// возвращение результата
				return items;
			}
			catch (Exception Ex)
			{
				Log.Write(Ex, this);
				throw;
			}
		}

		/// <summary>
		/// Поиск элемента-задания по артикулу, в рамках документа.
		/// Метод вернет набор элемнтов-заданий, относящихся к упаковке ТМЦ с указанным артикулом.
		/// </summary>
		/// <param name="artCode">Артикул, по которому выполняется поиск.</param>
		/// <returns>Массив найденных элементов-заданий.</returns>
		public GoodItem[] FindDocumentItemsByCode(string artCode)
		{
			try
			{
				DocumentDataSet.LOCALDOCITEMSDataTable dataTable = new DocumentDataSet.LOCALDOCITEMSDataTable();
				GetGateway().LoadDocumentItemsByCode(DocID, artCode, dataTable);

				// конструирование объектов
				GoodItem[] items = new GoodItem[dataTable.Rows.Count];
				for (int i = 0; i < dataTable.Count; i++)
				{
					DocumentDataSet.LOCALDOCITEMSRow row = (DocumentDataSet.LOCALDOCITEMSRow)dataTable.Rows[i];
					items[i] = new GoodItem(this, row);
				}

				// возвращение результата
				return items;
			}
			catch (Exception Ex)
			{
				Log.Write(Ex, this);
				throw;
			}
		}

		/// <summary>
		/// Добавляет в задание элемент-документ по товару.
		/// </summary>
		/// <param name="goodItem">Элемент-задание на ТМЦ.</param>
		public void AddDocumentItem(GoodItem goodItem)
		{
			try
			{
				// The permission is demanded before the modifiable state is checked, so a user
				// without rights gets a permission error even on a locked document.
				DemandModifyPermission();
				CheckModifiable();

				DocumentDataSet.LOCALDOCITEMSDataTable dataTable = new DocumentDataSet.LOCALDOCITEMSDataTable();
				DocumentDataSet.LOCALDOCITEMSRow row = (DocumentDataSet.LOCALDOCITEMSRow)dataTable.NewRow();
				// The row goes into a new standalone table, so only this one line is passed to the
				// gateway.
				goodItem.SetRowData(row);
				dataTable.Rows.Add(row);

				GetGateway().AddDocumentItems(dataTable);
			}
			catch (Exception Ex)
			{
				Log.Write(Ex, this);
				throw;
			}
		}

		/// <summary>
		/// Удаляет все элементы-документы.
		/// </summary>
		public void DeleteDocumentItems()
		{
			try
			{
				DemandModifyPermission();
				CheckModifiable();
				// Removes every line of this document by DocID, in one gateway call.
				GetGateway().DeleteDocumentItems(DocID);
			}
			catch (Exception Ex)
			{
				Log.Write(Ex, this);
				throw;
			}
		}
		#endregion методы для работы в рамках документа

		/// <summary>
		/// Разрешено ли редактировать состав заголовка (добавлять и удалять строки) в режиме связывания?
		/// </summary>
		public bool CanModifyDocGoodsList
		{
			get
			{
				try
				{
					// If the header has no such field, changing the goods list is allowed.
					if (!IsHeaderFieldExists(DocumentHeaderKey.ResultDocCanChangeTDStructure))
					{
						return true;
					}

					// The header value must be an integer string; only 1 allows changes, any other
					// number forbids them, and text that is not a number throws.
					int canChangeStructure = Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.ResultDocCanChangeTDStructure));
					return canChangeStructure == 1;
				}
				catch (Exception Ex)
				{
					Log.Write(Ex);
					throw;
				}
			}
		}

		#region Свойства
		/// <summary>
		/// Поддерживает ли документ поля по НДС.
		/// </summary>
		internal override bool UseVAT
		{
			get
			{
				return useVAT;
			}
		}
		#endregion Свойства
		private bool useVAT;
	}
}
