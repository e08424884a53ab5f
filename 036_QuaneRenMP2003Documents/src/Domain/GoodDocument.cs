using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;



namespace QuaneRen.MP2003.Documents.Domain
{
	/// <summary>
	/// Документ с товарными позициями
	/// </summary>
	public abstract class GoodDocument : Document
	{
		#region Поля и свойства

		// Коллекция товарных позиций документа
		protected DocumentItemCollection<GoodItem> documentItems;

		// Флаг наличия итоговой суммы
		private bool hasSum;

		// Флаг блокировки пересчета итоговой суммы
		private bool isRecalculateSuppressed;

		/// <summary>
		/// Склад отправитель (отгрузки, акциза, излишков) или получатель (приходы, перемещения) товара
		/// </summary>
		public abstract Warehouse PrimaryWarehouse { get; }

		#endregion

		#region Конструкторы

		protected GoodDocument(DocumentDataSet inputDataSet, bool hasSum, Session session)
			: base(inputDataSet, session)
		{
			this.hasSum = hasSum;
		}

		#endregion

		#region Методы для работы с товарными позициями

		/// <summary>
		/// Создает и возвращает n-ю товарную позицию документа
		/// </summary>
		/// <param name="pack">Упаковка</param>
		/// <returns>Товарная позиция</returns>
		public GoodItem CreateDocumentItem(Pack pack)
		{
			try
			{
				// The line number comes from the next ID in the local items table, so numbers stay
				// unique across documents as well as within one.
				int docItemNum = DomainDocumentHelper.GetNextID(SyncConst.LocalDocItems.TableName, SyncConst.LocalDocItems.DocItemNum, Session);
				return new GoodItem(this, pack, docItemNum);
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocItemCreateError, Session.CurUser.UserID));
				throw;
			}
		}

		public GoodItem CreateDocumentItem(DocumentDataSet.LOCALDOCITEMSRow row)
		{
			try
			{
				return new GoodItem(this, row);
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocItemCreateError, Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Возвращает товарные позиции документа
		/// </summary>
		public DocumentItemCollection<GoodItem> DocumentItems
		{
			get
			{
				try
				{
					if (documentItems == null)
					{
						LoadDocumentItems();
					}
					return documentItems;
				}
				catch (NotFoundException e)
				{
					Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocLoadError, Session.CurUser.UserID));
					throw;
				}
				catch (PermissionException e)
				{
					Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocLoadError, Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocItemCreateError, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Если в строке документа не указан товар, то ошибки не возникает, а присваивается UnknownArtID, UnknownPackID
		/// <returns>true - если в документе есть неопознанные позиции </returns>
		public bool HasUnknownDocumentItems
		{
			get
			{
				try
				{
					// When items are not loaded, the database count is used instead, so checking
					// for unknown items does not load the whole list.
					if (documentItems == null)
					{
						return GetGateway().GetNumUnknownDocItems(DocID) > 0;
					}
					else
					{
						foreach (GoodItem item in DocumentItems)
						{
							if (item.IsUnknown)
							{
								return true;
							}
						}
						return false;
					}
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocItemCreateError, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Проверяет, содержатся ли в документе товарные позиции со ссылкой на данную упаковку
		/// </summary>
		/// <param name="packID">ID упаковки</param>
		/// <returns>true - если содержатся</returns>
		public bool HasPack(int packID)
		{
			foreach (GoodItem docItem in DocumentItems)
			{
				if (packID == docItem.PackID)
					return true;
			}
			return false;
		}

		#endregion

		#region Переопределенные методы

		/// <summary>
		/// Экспортирует в локальную базу изменения в заголовке документа и его состав
		/// </summary>
		public override void Save()
		{
			try
			{
				// Проверяем наличие прав
				Session.DemandPermission(this, UserPermission.Permission.ReadAndWrite);

				// Экспортируем
				Save(false);
			}
			catch (PermissionException e)
			{
				Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocLoadError, Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocItemCreateError, Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Удаляет документ из локальной базы
		/// </summary>
		public override void Delete()
		{
			try
			{
				GetGateway().DeleteDocument(this.DocID);
			}
			catch (NotFoundException e)
			{
				Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocLoadError, Session.CurUser.UserID));
				throw;
			}
			catch (PermissionException e)
			{
				Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocLoadError, Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocItemCreateError, Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Выполняет схлопывание товарных позиций, ссылающихся на совпадающие упаковки.
		/// Позиции с UnknownPackID не схлопываются.
		/// </summary>
		public virtual void CompressDocumentItems()
		{
			try
			{
				// Если товарные позиции выгружены не полностью, загружаем
				if (documentItems == null)
				{
					LoadDocumentItems();
				}

				// With zero or one item there is nothing to merge, and the totals are left
				// untouched.
				if (documentItems.Count <= 1)
				{
					return;
				}
				List<GoodItem> newItems = new List<GoodItem>();

				// The first item for a pack is kept and later items with the same PackID are added
				// into it, so the original order of first occurrences stays. For example, packs
				// A(2), B(1), A(3) become A(5), B(1).
				foreach (GoodItem oldItem in documentItems)
				{
					bool added = false;
					foreach (GoodItem newItem in newItems)
					{
						// Складываем количество и скидку, если упаковки совпадают и не совпадают UnknownPackID
						if (!newItem.IsUnknown
							&& oldItem.PackID == newItem.PackID)
						{
							added = true;
							newItem.PackQuantity += oldItem.PackQuantity;
							newItem.Discount += oldItem.Discount;
							break;
						}
					}
					if (!added)
					{
						newItems.Add(oldItem);
					}
				}
				documentItems.Clear();
				foreach (GoodItem item in newItems)
				{
					// Items are re-added with the same flags used when loading, and the totals are
					// rebuilt once afterwards.
					documentItems.Add(item, false, false);
				}
				RecalculateSum();
			}
			catch (PermissionException e)
			{
				Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocLoadError, Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocItemCreateError, Session.CurUser.UserID));
				throw;
			}
		}
		#endregion
        
		#region Внутренние методы

		/// <summary>
		/// Проверяет возможность добавления данной позиции в документ
		/// </summary>
		/// <param name="item">Товарная позиция</param>
		internal override void CheckInsert(DocumentItem item)
		{
			CheckItemDocument(item);
			GoodItem goodItem = (GoodItem)item;
			foreach (GoodItem goodItemInColl in DocumentItems)
			{
				// DocItemNum must be unique within the document.
				if (goodItemInColl.DocItemNum == goodItem.DocItemNum)
				{
					string message = string.Format(CultureStrings.DocItemNumAlreadyExists, goodItem.DocItemNum);
					throw new DocumentException(message);
				}
			}
		}

		/// <summary>
		/// Проверяет возможность изменения данной позиции в документе
		/// </summary>
		/// <param name="item">Товарная позиция</param>
		internal override void CheckUpdate(DocumentItem item)
		{
			CheckItemDocument(item);
			GoodItem goodItem = (GoodItem)item;
			foreach (GoodItem goodItemInColl in DocumentItems)
			{
				// The item being updated is skipped, so it does not clash with its own DocItemNum.
				if (goodItemInColl != item && goodItemInColl.DocItemNum == goodItem.DocItemNum)
				{
					string message = string.Format(CultureStrings.DocItemNumAlreadyExists, goodItem.DocItemNum);
					throw new DocumentException(message);
				}
			}
		}
		
		/// <summary>
		/// Пересчитывает итоговые суммы документа на основании его товарных позиций
		/// </summary>
		internal override void RecalculateSum()
		{
			// Если пересчет отключен или если итоговых сумм у документа нет, выходим
			if (isRecalculateSuppressed || !hasSum)
			{
				return;
			}
			try
			{
				Money sum = new Money(0);
				Money sumVAT = new Money(0);
				Money sumTotal = new Money(0);
				Money sumTotalVAT = new Money(0);
				Money discount = new Money(0);
				// Reading DocumentItems loads the items when missing. An empty document sets every
				// total to 0.
				foreach (GoodItem docItem in DocumentItems)
				{
					sum += docItem.Sum;
					sumVAT += docItem.SumVAT;
					sumTotal += docItem.SumTotal;
					sumTotalVAT += docItem.SumTotalVAT;
					discount += docItem.Discount;
				}
				// Устанавливаем новые значения итоговых сумм
				SetHeaderValue(DocumentHeaderKey.Sum, sum.DecimalAmount);
				SetHeaderValue(DocumentHeaderKey.SumVAT, sumVAT.DecimalAmount);
				SetHeaderValue(DocumentHeaderKey.SumTotal, sumTotal.DecimalAmount);
				SetHeaderValue(DocumentHeaderKey.SumTotalVAT, sumTotalVAT.DecimalAmount);
				SetHeaderValue(DocumentHeaderKey.Discount, discount.DecimalAmount);
			}
			catch (PermissionException e)
			{
				Log.Write(e, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocLoadError, Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.DocItemCreateError, Session.CurUser.UserID));
				throw;
			}
		}

        /// <summary>
        /// Флаг блокировки пересчета итоговой суммы
        /// </summary>
        internal bool IsSumRecalculateSuppressed
        {
            get { return isRecalculateSuppressed; }
            set { isRecalculateSuppressed = value; }
        }

        #endregion

        #region protected методы

        protected static DocumentDataSet LoadDocumentData(int docID, bool loadItems, Session session)
        {
            try
            {
                if (session == null)
                {
                    throw new ArgumentNullException(CultureStrings.SessionIsNull);
                }
                DocumentDataSet retValue = new DocumentDataSet();
                DocumentGateway gateway = new DocumentGateway(session.DataProvider);
                gateway.LoadDocument(docID, retValue, loadItems);

                // Проверяем, что такой документ есть
                if (retValue.LOCALDOC.Rows.Count == 0)
                {
                    throw new NotFoundException(
                        string.Format(CultureStrings.DocNotFound, docID));
                }
                return retValue;
            }
            catch (Exception ex)
            {
                Log.Write(ex, null);
                throw;
            }
        }

        protected DocumentDataSet CreateDocumentCopy()
        {
            // Пытаемся установить блокировку
            bool tryBlockSucceeded = false;
            bool transactionBegan = false;
            try
            {
                CheckRequiredFieldsValue();
                // A document that is only in memory can be copied without a lock.
                if (GetGateway().HasDocument(DocID)) // Если копируемый док-т уже в базе, требуется блокировка
                {
                    User blockingUser = BlockingUser;
                    // Если док-т заблокирован и не пользователем, копирование запрещено
                    if (blockingUser != null && blockingUser != Session.CurUser)
                    {
                        throw new DocumentException(CultureStrings.DocWasBlocked);
                    }
                    else if (blockingUser == null) // если блокировка не выполнена
                    {
                        if (TryBlock())
                        {
                            tryBlockSucceeded = true;
                        }
                        else // если попытка блокировки не удалась, значит док-т заблокирован работающим в данный момент пользователем
                        {
                            throw new DocumentException(CultureStrings.DocWasBlocked);
                        }
                    }
                }
                DocumentDataSet inputDataSet = new DocumentDataSet();
                DocumentDataSet.LOCALDOCRow locDocRow =
                    (DocumentDataSet.LOCALDOCRow)inputDataSet.LOCALDOC.NewRow();
                for (int i = 0; i < inputDataSet.LOCALDOC.Columns.Count; i++)
                {
                    locDocRow[i] = localDoc[i];
                }
                // The copy starts unlocked and without a parent document.
                locDocRow.SetBLOCKSAUSERIDNull();
                locDocRow.SetPARENTDOCIDNull();
                inputDataSet.LOCALDOC.Rows.Add(locDocRow);
                foreach (DataRow headerRow in localDocHeader.Rows)
                {
                    DocumentDataSet.LOCALDOCHEADERRow headerLocRow =
                        (DocumentDataSet.LOCALDOCHEADERRow)inputDataSet.LOCALDOCHEADER.NewRow();
                    for (int i = 0; i < localDocHeader.Columns.Count; i++)
                    {
                        headerLocRow[i] = headerRow[i];
                    }
                    // Для обобщения новой копии документа текущим сотрудником
                    // вносим его в реквизиты "Составил" и "Выдан" (если они есть)
                    if (headerLocRow.FIELDKEY == (int)DocumentHeaderKey.CreatorID)
                    {
                        headerLocRow.FIELDVALUE = Session.CurUser.UserID.ToString();
                    }
                    if (headerLocRow.FIELDKEY == (int)DocumentHeaderKey.CreatorName)
                    {
                        headerLocRow.FIELDVALUE = Session.CurUser.FullName;
                    }
                    inputDataSet.LOCALDOCHEADER.Rows.Add(headerLocRow);
                }
                // Reading DocumentItems loads the items if needed, so a copy always includes every
                // item line.
                foreach (GoodItem docItem in DocumentItems)
                {
                    DocumentDataSet.LOCALDOCITEMSRow dociLocRow =
                        (DocumentDataSet.LOCALDOCITEMSRow)inputDataSet.LOCALDOCITEMS.NewRow();
                    docItem.SetRowData(dociLocRow);
                    inputDataSet.LOCALDOCITEMS.Rows.Add(dociLocRow);
                }

                // генерируем новый ID
                int newDocID = DomainDocumentHelper.GetNextID(SyncConst.LocalDoc.TableName, SyncConst.LocalDoc.DocID, Session);
                // присваиваем всем значениям таблиц data set новый ID
                inputDataSet.LOCALDOC.Rows[0][SyncConst.LocalDoc.DocID] = newDocID;
                foreach (DocumentDataSet.LOCALDOCHEADERRow headerRow in inputDataSet.LOCALDOCHEADER.Rows)
                {
                    headerRow.DOCID = newDocID;
                }
                foreach (DocumentDataSet.LOCALDOCITEMSRow itemsRow in inputDataSet.LOCALDOCITEMS.Rows)
                {
                    // The item rows are set through the LocalDoc DocID column name, so both tables
                    // must use the same column name.
                    itemsRow[SyncConst.LocalDoc.DocID] = newDocID;
                }
                return inputDataSet;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                // Откат тр-ции (сохранились неподтвержденные изменения, которые надо отменить)
                if (transactionBegan)
                {
                    Session.Rollback();
                }
                throw;
            }
            finally
            {
                // Снимаем блокировку, если мы ее устанавливали
                if (tryBlockSucceeded)
                {
                    // Only a lock taken by this method is released. The copy is returned unsaved.
                    ReleaseBlock();
                }
            }
        }
		/// <summary>
		/// Записывает изменения в документе в локальную базу
		/// </summary>
		/// <param name="close">
		/// true - документ проводится;
		/// false - документ записывается
		/// </param>
		protected virtual void Save(bool close)
		{
            // Пытаемся установить блокировку
            bool tryBlockSucceeded = false;
            bool transactionBegan = false;
            try
            {
                // Posting an already closed document is refused, but re-saving a closed one
                // without posting is not stopped here.
                if (close && DocStatus == DocumentStatus.Closed)
                {
                    throw new DocumentException(
                        string.Format(CultureStrings.DocIsClosed, DocName, DocNumber));
                }
                // A read-only document may still pass through Save when nothing changed, so an
                // unchanged read-only document can be written or posted.
                if (IsReadonly && HasChanges)
                {
                    throw new DocumentException(
                        string.Format(CultureStrings.DocIsReadonly, DocName, DocNumber));
                }
                CheckRequiredFieldsValue();
                CheckDocItems();

                // Locking is only needed for a document that already exists in the database; a new
                // document has nothing to lock yet.
                if (GetGateway().HasDocument(DocID)) //если док-т уже в базе, требуется блокировка
                {
                    User blockingUser = BlockingUser;
                    // Если док-т заблокирован и не пользователем, сохранение запрещено
                    if (blockingUser != null && blockingUser != Session.CurUser)
                    {
                        throw new DocumentException(CultureStrings.DocWasBlocked);
                    }
                    else if (blockingUser == null) // если блокировка не выполнена
                    {
                        // tryBlockSucceeded is set only for a lock taken here, so the finally
                        // block releases only that lock and never one the caller holds.
                        if (TryBlock())
                        {
                            tryBlockSucceeded = true;
                        }
                        else // если попытка блокировки не удалась, значит док-т заблокирован работающим в данный момент пользователем
                        {
                            throw new DocumentException(CultureStrings.DocWasBlocked);
                        }
                    }
                }
                //Попытаемся записать сначала в DataSet, а потом обновить таблицу
                DocumentDataSet inputDataSet = new DocumentDataSet();
                DocumentDataSet.LOCALDOCRow locDocRow =
                    (DocumentDataSet.LOCALDOCRow)inputDataSet.LOCALDOC.NewRow();
                int i;
                // The header row is copied column by column by index, so LOCALDOC in the new data
                // set and localDoc must keep the same column order.
                for (i = 0; i < inputDataSet.LOCALDOC.Columns.Count; i++)
                {
                    locDocRow[i] = localDoc[i];
                }
                // The new status goes only into the outgoing row. localDoc itself changes only
                // after commit, so a failed save leaves the in-memory status as it was.
                if (DocStatus == DocumentStatus.Different
                    && !close)
                {
                    locDocRow[SyncConst.LocalDoc.DocStatus] = (int)DocumentStatus.Ready;
                }
                else if (close)
                {
                    locDocRow[SyncConst.LocalDoc.DocStatus] = (int)DocumentStatus.Closed;
                }
                inputDataSet.LOCALDOC.Rows.Add(locDocRow);
                foreach (DataRow headerRow in localDocHeader.Rows)
                {
                    DocumentDataSet.LOCALDOCHEADERRow headerLocRow =
                        (DocumentDataSet.LOCALDOCHEADERRow)inputDataSet.LOCALDOCHEADER.NewRow();
                    DocumentHeaderKey key = (DocumentHeaderKey)Convert.ToInt32(headerRow[SyncConst.LocalDocHeader.FieldKey]);
                    // Header fields for which NeedToSave is false are left out of the local save.
                    if (NeedToSave(key))
                    {
                        //Берем только сохраняемые поля заголовка 
                        for (i = 0; i < localDocHeader.Columns.Count; i++)
                        {
                            headerLocRow[i] = headerRow[i];
                        }
                        inputDataSet.LOCALDOCHEADER.Rows.Add(headerLocRow);
                    }
                }
                // When items were never loaded, no item rows are sent, and the stored items are
                // left to the gateway.
                if (documentItems != null)
                {
                    foreach (GoodItem docItem in documentItems)
                    {
                        DocumentDataSet.LOCALDOCITEMSRow dociLocRow =
                            (DocumentDataSet.LOCALDOCITEMSRow)inputDataSet.LOCALDOCITEMS.NewRow();
                        docItem.SetRowData(dociLocRow);
                        inputDataSet.LOCALDOCITEMS.Rows.Add(dociLocRow);
                    }
                }
                bool documentItemsWasLoaded = false;
                //Если надо проводить документ - заполняем еще и таблицы DOCHEADER, DOC, DOCITEMS
                if (close)
                {
                    // Posting needs the full item list for the DOC and DOCITEMS rows, so items are
                    // loaded here. The flag then tells SaveDocument that they came from the
                    // database and not from the caller.
                    if (documentItems == null)
                    {
                        LoadDocumentItems();
                        documentItemsWasLoaded = true;
                    }
                    int systemID = Session.EnviromentSettings.SystemID;
                    foreach (DocumentDataSet.LOCALDOCHEADERRow headerRow in localDocHeader.Rows)
                    {
                        DocumentDataSet.DOCHEADERRow docHeaderRow =
                            (DocumentDataSet.DOCHEADERRow)inputDataSet.DOCHEADER.NewRow();
                        DocumentHeaderKey key = (DocumentHeaderKey)Convert.ToInt32(headerRow[SyncConst.LocalDocHeader.FieldKey]);
                        // Only exportable header fields go to DOCHEADER. HEADERQTY below counts
                        // these filtered rows, not all header rows.
                        if (NeedToExport(key))
                        {
                            docHeaderRow.SAREAID = SArea.SAreaID;
                            docHeaderRow.SYSTEMID = systemID;
                            docHeaderRow.DOCID = DocID;
                            docHeaderRow.FIELDKEY = Convert.ToInt32(headerRow[SyncConst.LocalDocHeader.FieldKey]);
                            docHeaderRow.FIELDVALUE = headerRow[SyncConst.LocalDocHeader.FieldValue].ToString();
                            // New export rows start with DELFLAG and UPDATENUM set to 0.
                            docHeaderRow.DELFLAG = 0;
                            docHeaderRow.UPDATENUM = 0;
                            inputDataSet.DOCHEADER.Rows.Add(docHeaderRow);
                        }
                    }
                    DocumentDataSet.DOCRow docRow = (DocumentDataSet.DOCRow)inputDataSet.DOC.NewRow();
                    docRow.SAREAID = SArea.SAreaID;
                    docRow.SYSTEMID = systemID;
                    docRow.DOCID = DocID;
                    docRow.DOCDATE = QuaneRen.Globals.DateTimeHelper.ToLogDate(DocDate);
                    docRow.DOCTYPE = (int)DocType;
                    docRow.DOCNUM = DocNumber;
                    // This must run after the header loop, because it counts the DOCHEADER rows
                    // added there.
                    docRow.HEADERQTY = inputDataSet.DOCHEADER.Rows.Count;
                    // documentItems is never null here, because the close branch above loads it
                    // when missing.
                    docRow.ITEMSQTY = documentItems.Count;
                    docRow.DELFLAG = 0;
                    docRow.UPDATENUM = 0;
                    inputDataSet.DOC.Rows.Add(docRow);

                    foreach (GoodItem item in documentItems)
                    {
                        DocumentDataSet.DOCITEMSRow docItemsRow =
							(DocumentDataSet.DOCITEMSRow)inputDataSet.DOCITEMS.NewRow();

                        docItemsRow.SAREAID = item.Document.SArea.SAreaID;
                        docItemsRow.SYSTEMID = systemID;
                        docItemsRow.DOCID = item.DocID;
                        docItemsRow.DOCITEMNUM = item.DocItemNum;
                        docItemsRow.ARTID = item.ArtID;
                        docItemsRow.ARTCODE = item.ArtCode;
                        docItemsRow.PACKID = item.PackID;
                        docItemsRow.ARTNAME = item.ArtName;
                        docItemsRow.PACKNAME = item.PackName;
                        docItemsRow.PACKDTYPE = (int)item.PackDType;
                        docItemsRow.QUANTMASK = (int)item.QuantMask;
                        docItemsRow.UNITID = item.UnitID;
                        docItemsRow.UNITNAME = item.UnitName;
                        // The tax rate, quantity, money amounts and enum values are narrowed to
                        // the column types of DOCITEMS.
                        docItemsRow.TAXGRPRATE = (int)item.RealTaxGrpRate.Amount;
                        docItemsRow.QUANTITY = item.PackQuantity.Amount;
                        docItemsRow.PRICE = (decimal)item.Price.Amount;
                        docItemsRow.PRICEVAT = (decimal)item.PriceVAT.Amount;
                        docItemsRow.ITEMSUM = (decimal)item.Sum.Amount;
                        docItemsRow.ITEMSUMVAT = (decimal)item.SumVAT.Amount;
                        docItemsRow.DISCSUM = (decimal)item.Discount.Amount;
                        docItemsRow.DELFLAG = 0;
                        docItemsRow.UPDATENUM = 0;

                        inputDataSet.DOCITEMS.Rows.Add(docItemsRow);
                    }
                }
                // Начинаем транзакцию, если она не начата
                if (!Session.InTransaction)
                {
                    Session.BeginTransaction();
                    transactionBegan = true;
                }
                // если выгрузка товарных позиций выполнялась, то надо читать их до блокирования таблицы LOCALDOC
                if (documentItems != null)
                {
                    GetGateway().SaveDocument(inputDataSet, !documentItemsWasLoaded, close);
                }
                else
                {
                    GetGateway().SaveDocument(inputDataSet, false, close);
                }
                // Проверка отсутствия документов с тем же номером и типом,
                // датой и контрагентом накладной
                int[] ids = Document.FindDocuments(DocNumber,
                        Firm.FirmID, DocType, DocDate, false, Session);
                foreach (int docID in ids)
                {
                    // The document's own ID is skipped, because the row just saved is found by the
                    // same search.
                    if (docID != DocID)
                    {
                        throw new DocumentException(
                            string.Format(CultureStrings.DocNumberAlreadyExists, DocNumber));
                    }
                }
                // Фиксируем изменения (подтверждаем тр-цию, если она была начата локально)
                if (transactionBegan)
                {
                    Session.Commit();
                }
                // Проводим локальные изменения после подтверждения транзакции
                if (DocStatus == DocumentStatus.Different
                    && !close)
                {
                    localDoc.DOCSTATUS = (int)DocumentStatus.Ready;
                }
                if (close)
                {
                    localDoc.DOCSTATUS = (int)DocumentStatus.Closed;
                }
                // Сбрасываем флаг наличия изменений
                ClearChanged();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                // Откат тр-ции (сохранились неподтвержденные изменения, которые надо отменить)
                if (transactionBegan)
                {
                    // A transaction inherited from the caller is not rolled back here, so the
                    // caller keeps control of it.
                    Session.Rollback();
                }
                throw;
            }
            finally
            {
                // Снимаем блокировку, если мы ее устанавливали
                if (tryBlockSucceeded)
                {
                    ReleaseBlock();
                }
            }
		}

		/// <summary>
		/// Загружает товарные позиции документа и пересчитывает на их основании сумму документа
		/// </summary>
		protected void LoadDocumentItems()
		{
			try
			{
				// Запоминаем была ли изменена заголовочная информация, чтобы вернуть флаг изменения на место,
				// (при загрузке позиций затирается из за вычисления суммы документа)
				bool isHeaderChanged = HasChanges;
				DocumentDataSet.LOCALDOCITEMSDataTable dataTable = new DocumentDataSet.LOCALDOCITEMSDataTable();
				GetGateway().LoadDocumentItems(DocID, dataTable);
				// Создаем (если не создана) или очищаем коллекцию позиций
				if (documentItems == null)
					documentItems = new DocumentItemCollection<GoodItem>(this);
				else
					documentItems.Clear();
				// Извлекаем данные из DataSet'а и создаем товарные позиции
				foreach (DocumentDataSet.LOCALDOCITEMSRow row in dataTable.Rows)
				{
					GoodItem item = new GoodItem(this, row);
					documentItems.Add(item, false, false);
				}

				RecalculateSum();
				if (!isHeaderChanged)
				{
					ClearChanged();
				}
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);

				// В случае ошибки обнуляем ссылку, чтобы при повторном обращении к свойству
				// сделать повторную попытку загрузки
				documentItems = null;
				throw;
			}
		}

		protected void SetDocumentItems(DocumentDataSet inputDataSet)
		{
			// Получаем из DataSet'а те строки, которые относятся к данному документу
			string filter = string.Format("{0}={1}", SyncConst.LocalDocHeader.DocID, DocID);
			DocumentDataSet.LOCALDOCITEMSRow[] rows =
				(DocumentDataSet.LOCALDOCITEMSRow[])inputDataSet.LOCALDOCITEMS.Select(filter);
			if (documentItems != null)
				documentItems.Clear();
			else
				documentItems = new DocumentItemCollection<GoodItem>(this);

			// Извлекаем данные из DataSet'а и создаем товарные позиции
			foreach (DocumentDataSet.LOCALDOCITEMSRow row in rows)
			{
				GoodItem item = new GoodItem(this, row);
				documentItems.Add(item, false, false);
			}
		}

		/// <summary>
		/// Проверяет корректность товарных позиций
		/// </summary>
		protected virtual void CheckDocItems()
		{
		}

		/// <summary>
		/// Выгружает из базы данных значения полей LOCALDOCITEMS.ITEMSUM.ITEMSUMVAT,ITEMSUMVAT,TAXGRPRATE
		/// и на основании них пересчитывает сумму документа
		/// </summary>
		protected virtual void LoadAndRecalculateSum()
		{
			Money docSum = new Money(0);
			Money docSumVAT = new Money(0);
			Money docSumTotal = new Money(0);
			Money docSumTotalVAT = new Money(0);
			Money docDiscount = new Money(0);

			List<string> listFieldsName = new List<string>();
			listFieldsName.Add(SyncConst.LocalDocItems.ItemSum);
			listFieldsName.Add(SyncConst.LocalDocItems.ItemSumVAT);
			listFieldsName.Add(SyncConst.LocalDocItems.DiscountSum);
			listFieldsName.Add(SyncConst.LocalDocItems.TaxGrpRate);

			//Забираем данные по всем строкам документа с полями  
			//ITEMSUM.ITEMSUMVAT,ITEMSUMVAT,TAXGRPRATE 
			DataTable table = GetGateway().LoadDocumentItemsFields(DocID, listFieldsName.ToArray());
			//для документа, в котором не учитывается НДС, TAX - обнуляем
			Percent TAX = new Percent(0);
			foreach (DataRow row in table.Rows)
			{
				if (UseVAT)
				{
					TAX = new Percent(Convert.ToUInt32(row[SyncConst.LocalDocItems.TaxGrpRate]));
				}

				Money discount = new Money(Convert.ToDecimal(row[SyncConst.LocalDocItems.DiscountSum]));
				Money rowSum = new Money(Convert.ToDecimal(row[SyncConst.LocalDocItems.ItemSum]));
				Money rowSumVAT = new Money(Convert.ToDecimal(row[SyncConst.LocalDocItems.ItemSumVAT]));
				// The total with VAT is the VAT sum minus the discount. For example, 118.00 -
				// 10.00 gives 108.00.
				Money rowSumTotalVAT = rowSumVAT - discount;

				docSum += rowSum;
				docSumVAT += rowSumVAT;
				//На самом деле SumTotal = ((ItemSum - DiscountSum) * (100 + CalcTax) / 100)
				docSumTotal += GoodItem.CalculateSumTotal(rowSum, discount, TAX);
				docSumTotalVAT += rowSumTotalVAT;
				docDiscount += discount;
			}
			// Устанавливаем новые значения итоговых сумм
			SetHeaderValue(DocumentHeaderKey.Sum, docSum.DecimalAmount);
			SetHeaderValue(DocumentHeaderKey.SumVAT, docSumVAT.DecimalAmount);
			SetHeaderValue(DocumentHeaderKey.SumTotal, docSumTotal.DecimalAmount);
			SetHeaderValue(DocumentHeaderKey.SumTotalVAT, docSumTotalVAT.DecimalAmount);
			SetHeaderValue(DocumentHeaderKey.Discount, docDiscount.DecimalAmount);

		}

		/// <summary>
		/// Проверяет, содержатся ли в документе товарные позиции со ссылкой на данную упаковку
		/// </summary>
		/// <param name="packID">ID упаковки</param>
		/// <returns>true - если содержатся</returns>
		protected bool ContainsItem(int packID)
		{
			foreach (GoodItem docItem in DocumentItems)
			{
				if (docItem.PackID == packID)
					return true;
			}
			return false;
		}
		#endregion
	}
}
