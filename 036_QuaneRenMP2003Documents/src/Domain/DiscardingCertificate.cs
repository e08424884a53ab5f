using System;
using QuaneRen.Globals;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Domain
{
	/// <summary>
	/// Описывает документ "Акт списания"
	/// </summary>
	public sealed class DiscardingCertificate : GoodDocument, ICopyProvider
	{
		/// <summary>
		/// Cached source warehouse. It is kept in step with the WarehouseSourceID header by the
		/// Warehouse setter and is loaded once in the constructor.
		/// </summary>
		private Warehouse warehouse;

		#region Конструкторы

		/// <summary>
		/// The base constructor is always given false for item loading, so the item table is filled
		/// here only after the document type has been checked.
		/// </summary>
		internal DiscardingCertificate(DocumentDataSet inputDataSet,
			bool itemsLoaded, Session session)
			: base(inputDataSet, false, session)
		{
			DocumentType dt = DocType;
			// This rejects a data set of any other document type before any header field is
			// touched.
			if (dt != DocumentType.DiscardingCertificate)
				throw new DocumentException(String.Format(
					CultureStrings.CreateDiscardingCertificate, dt));

			// This must run before the WarehouseSourceID lookup below. It adds the WarehouseID,
			// FirmID and WarehouseSourceID header keys as DBNull when they are absent, so later
			// header reads find the key.
			AddDefaultRequiredFields();

			// An empty source warehouse leaves the field null. CheckRequiredFieldsValue then
			// rejects the document on save or copy.
			if (!IsHeaderValueEmpty(DocumentHeaderKey.WarehouseSourceID))
				warehouse = Warehouse.Load(Convert.ToInt32(
					GetHeaderValue(DocumentHeaderKey.WarehouseSourceID)), session);

			// When itemsLoaded is false the item table is never filled, so only header properties
			// are usable.
			if (itemsLoaded)
				SetDocumentItems(inputDataSet);

			// This resets change tracking so that the header fields added above and the loaded
			// items do not count as user edits.
			ClearChanged();
		}

		/// <summary>
		/// Загружает документ и загружает или создает в памяти табличную часть в 
		/// зависимости от того, в каком режиме vведен параметр loadItems, и возвращает 
		/// объект, описывающий соответстующий документ
		/// </summary>
		/// <param name="docID">Идентификатор уже существующего документа</param>
		/// <param name="loadItems">Определяет в каком режиме будет вестись работа с документом.
		/// Значение true означает, что будет вестись полная работа с документом, то есть 
		/// будет осуществлятся доступ к табличной части и метод Save будет выполнять обработку 
		/// табличной части, значение false означает, что документ будет просматриваться 
		/// в режиме быстрого доступа, то есть будут осуществляться доступ только к 
		/// свойствам заголовка и таких методов как GetHeaderValue получить доступ к 
		/// свойствам documentItems нельзя, кроме того документ не будет проверять свойства 
		/// в методах Save, CopyDocument и объект не будет реагировать на событие 
		/// ItemQuantityChanged. В общем, если вы не будете работать с табличнйо частью, 
		/// то установите этот параметр в значение false, так как это сокращает время 
		/// загрузки документа.
		/// </param>
		/// <param name="session">Экземпляр класса Session</param>
		/// <exception cref="DocumentException"></exception>
		public static DiscardingCertificate Load(int docID, bool loadItems,
			Session session)
		{
			// Not-found and permission failures are logged as warnings, and everything else is
			// logged as an error. Every exception is rethrown unchanged.
			try
			{
				DocumentDataSet inputDS = LoadDocumentData(docID, loadItems, session);
				return new DiscardingCertificate(inputDS, loadItems, session);
			}
			catch (NotFoundException exc)
			{
				Log.Write(exc, Log.MessageType.Warning,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
					session.CurUser.UserID));
				throw;
			}
			catch (PermissionException exc)
			{
				Log.Write(exc, Log.MessageType.Warning,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
					session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				Log.Write(exc, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.Error, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Создает новый документ 
		/// </summary>
		/// <param name="session">Экземпляра класса Session</param>
		/// <returns>Созданный документ</returns>
		/// <exception cref="NotFoundException">Возникает, когда требуемая запись не найдена</exception>
		/// <exception cref="DocumentException">Возникает, например, когда вы пытаетесь создать документ с неподдерживаемым типом</exception>
		/// <exception cref="ArgumentNullException">Возникает, когда какой-нибудь из аргументов метода, требующий указания объекта, получает null</exception>
		/// <exception cref="Exception">Возникает, если метод столкнулся с непредвиденной ошибкой</exception>
		public static DiscardingCertificate Create(Session session)
		{
			try
			{
				// This check sits inside the try block, so if session is null the catch handlers
				// read session.CurUser and fail with a NullReferenceException instead of the
				// intended ArgumentNullException.
				if (session == null)
					throw new ArgumentNullException(CultureStrings.SessionIsNull);

				// Creating a document needs the Add right on DiscardingCertificate. This check is
				// not bound to any branch or sales area.
				session.DemandPermission(UserPermission.PermissionObject.DiscardingCertificate,
					UserPermission.Permission.Add);

				DocumentDataSet inputDS = DomainDocumentHelper.CreateNewDocument(DocumentType.DiscardingCertificate,
					session);
				return new DiscardingCertificate(inputDS, true, session);
			}
			catch (NotFoundException exc)
			{
				Log.Write(exc, Log.MessageType.Warning,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
					session.CurUser.UserID));
				throw;
			}
			catch (PermissionException exc)
			{
				Log.Write(exc, Log.MessageType.Warning,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
					session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				Log.Write(exc, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.Error, session.CurUser.UserID));
				throw;
			}
		}

		#endregion

		#region ICopyProvider Members

		/// <summary>
		/// Создает копию документа
		/// </summary>
		/// <returns>Копию документа</returns>
		/// <exception cref="PermissionException">Возникает, когда пользователь не имеет соответствующих прав</exception>
		/// <exception cref="NotFoundException">Возникает, когда не найдена страна поставки</exception>
		/// <exception cref="DocumentException">Возникает, если какой-либо свойство документа не может быть скопированно</exception>
		/// <exception cref="Exception">Возникает, если метод столкнулся с непредвиденной ошибкой</exception>
		public Document CopyDocument()
		{
			try
			{
				// Copying needs the Add right on the general Document object, not on
				// DiscardingCertificate. The source document must also pass the required-field
				// checks before anything is copied.
				Session.DemandPermission(UserPermission.PermissionObject.Document,
					UserPermission.Permission.Add);
				CheckRequiredFieldsValue();

				#region Выполняется копирование документа

				DocumentDataSet dds = CreateDocumentCopy();

				// устанавливаем новый предопределенный тип документа
				dds.LOCALDOC.Rows[0][SyncConst.LocalDoc.DocType] =
					(int)DocumentType.DiscardingCertificate;

				// A copy always starts unconfirmed, whatever status the source had.
				dds.LOCALDOC.Rows[0][SyncConst.LocalDoc.DocStatus] =
					(int)DocumentStatus.NotConfirmed;

				DocumentDataSet.LOCALDOCRow dRow = (DocumentDataSet.LOCALDOCRow)
					dds.LOCALDOC.Rows[0];
				// If the sales area is no longer active, the copy drops it along with the branch
				// and primary warehouse headers. The user then has to choose a new sales area.
				if (!SArea.IsAlive(dRow.SAREAID, Session))
				{
					dRow.SetSAREAIDNull();
					// обнуляем заголовок документа
					// Филиал
					DomainDocumentHelper.ClearFirmHeader(dds.LOCALDOCHEADER);
					// Основной склад
					DomainDocumentHelper.ClearPrimaryWarehouseHeader(dds.LOCALDOCHEADER);
				}

				// Склад-источник
				int whID;
				// The source warehouse is read from this document, not from the copy. When that
				// warehouse is inactive, only the primary warehouse header of the copy is cleared.
				if (!IsHeaderValueEmpty(DocumentHeaderKey.WarehouseSourceID))
				{
					whID = Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.WarehouseSourceID));
					if (!Warehouse.IsAlive(whID, Session))
						DomainDocumentHelper.ClearPrimaryWarehouseHeader(dds.LOCALDOCHEADER);
				}

				#endregion

				DiscardingCertificate newDC = new DiscardingCertificate(dds, true, Session);

				// The copy gets the current date, and its number is built from that date.
				newDC.DocDate = DateTime.Now;

				// A number is issued only when a sales area survived the copy, because Firm is
				// needed to build it.
				if (newDC.SArea != null)
					newDC.DocNumber = Document.CreateDocumentNumber(Session, newDC.Firm,
						newDC.DocType, newDC.DocDate);

				// This clears change flags so that the copy starts unmodified, even after its date
				// and number were set.
				newDC.ClearChanged();

				return newDC;
			}
			catch (NotFoundException exc)
			{
				Log.Write(exc, Log.MessageType.Warning,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
					Session.CurUser.UserID));
				throw;
			}
			catch (PermissionException exc)
			{
				Log.Write(exc, Log.MessageType.Warning,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
					Session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				Log.Write(exc, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.Error, Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Возвращает тип документа, в который копируется документ
		/// </summary>
		/// <returns>Всегда возвращает DocumentType.DiscardingCertificate</returns>
		public DocumentType GetCopiedDocType()
		{
			// This returns the current document type, which the constructor has already fixed to
			// DiscardingCertificate.
			return DocType;
		}

		#endregion

		#region Реализация свойств и методов Document

		/// <summary>
		/// Сохраняет "Акт списания"
		/// </summary>
		/// <exception cref="PermissionException">Возникает, в случае когда у пользователя нет прав на изменение, или же документ закрыт</exception>
		/// <exception cref="NotFoundException">Возникает, когда не найден склад-источник</exception>
		/// <exception cref="DocumentException">Возникает, когда табличная часть документа не содержит ни одного элемента</exception>
		/// <exception cref="Exception">Возникает, если метод столкнулся с непредвиденной ошибкой</exception>
		/// <remarks>Для закрытия документа используйте метод Close</remarks>
		public override void Save()
		{
			try
			{
				// Saving needs only the modify right. The true flag used by Close is never passed
				// from here.
				DemandModifyPermission();

				Save(false);
			}
			catch (NotFoundException exc)
			{
				Log.Write(exc, Log.MessageType.Warning,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
					Session.CurUser.UserID));
				throw;
			}
			catch (PermissionException exc)
			{
				Log.Write(exc, Log.MessageType.Warning,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
					Session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				Log.Write(exc, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.Error, Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Закрывает документ
		/// </summary>
		/// <exception cref="PermissionException">Возникает, когда пользователь не имеет соответствующих прав доступа</exception>
		/// <exception cref="NotFoundException">Возникает, когда не найден склад-источник</exception>
		/// <exception cref="DocumentException">Возникает, когда табличная часть документа не содержит ни одного элемента</exception>
		/// <exception cref="Exception">Возникает, если метод столкнулся с непредвиденной ошибкой</exception>
		public void Close()
		{
			try
			{
				// Closing needs the Archive right within the document's branch. Save(true) then
				// stores and closes the document in one step.
				Session.DemandPermission(Firm, UserPermission.PermissionObject.DiscardingCertificate,
					UserPermission.Permission.Archive);

				Save(true);
			}
			catch (NotFoundException exc)
			{
				Log.Write(exc, Log.MessageType.Warning,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
					Session.CurUser.UserID));
				throw;
			}
			catch (PermissionException exc)
			{
				Log.Write(exc, Log.MessageType.Warning,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
					Session.CurUser.UserID));
				throw;
			}
			catch (Exception exc)
			{
				Log.Write(exc, MPLogInfoHolder.GetLogInfo(
					LogEventCodes.DocManager.Error, Session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Определяет SArea документа, задействованный при аутентификации 
		/// документа
		/// </summary>
		/// <exception cref="PermissionException">Возникает, в случае когда у пользователя нет прав на изменение, или же документ закрыт</exception>
		/// <exception cref="ArgumentNullException">Возникает, когда аргумент равен null</exception>
		/// <exception cref="DocumentException">Возникает, когда аргумент равен Склад SArea не ассоциирован ни с одним складом</exception>
		/// <exception cref="Exception">Возникает, если метод столкнулся с непредвиденной ошибкой</exception>
		public override SArea SArea
		{
			get{ return base.SArea; }
			set
			{
				try
				{
					// The permission and modifiability checks run before the argument checks, so a
					// closed document fails with a permission or document error even when value is
					// null.
					DemandModifyPermission();
					CheckModifiable();

					if (value == null)
						throw new ArgumentNullException(CultureStrings.SAreaArgumentIsNull);
					// The zero sales area and a sales area without a warehouse are both rejected,
					// because the source warehouse is taken from the sales area itself.
					if (value.IsZeroSArea)
						throw new DocumentException(CultureStrings.SAreaArgumentIsZerro);
					if (value.Warehouse == null)
						throw new DocumentException(CultureStrings.SAreaWarehouseIsNull);

					base.SArea = value;
					// Setting the sales area also overwrites the source warehouse with the sales
					// area's warehouse and runs the same permission checks again.
					Warehouse = value.Warehouse;
				}
				catch (NotFoundException exc)
				{
					Log.Write(exc, Log.MessageType.Warning,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
						Session.CurUser.UserID));
					throw;
				}
				catch (PermissionException exc)
				{
					Log.Write(exc, Log.MessageType.Warning,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.LoadDocument,
						Session.CurUser.UserID));
					throw;
				}
				catch (Exception exc)
				{
					Log.Write(exc, MPLogInfoHolder.GetLogInfo(
						LogEventCodes.DocManager.Error, Session.CurUser.UserID));
					throw;
				}
			}
		}

        /// <summary>
        /// Возвращает основной склад документа, определяемый 
        /// значением sarea.WAREHOUSEID
        /// </summary>
        public override Warehouse PrimaryWarehouse
        {
            // The primary warehouse is the source warehouse, so the two cannot differ in this
            // document.
            get { return Warehouse; }
        }
		
		/// <summary>
		/// Определяет склад - источник документа. Свойство Warehouse можно только получить 
		/// для документов, закрытых для модификации. Архивных и закрытых документов
		/// </summary>
		/// <exception cref="PermissionException">Возникает, в случае когда у пользователя нет прав на изменение, или когда 
		/// документ закрыт для изменения или, на чтение</exception>
		/// <exception cref="DocumentException">Возникает, если документ закрыт для изменения</exception>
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

				// The field and the header are changed together. A null value writes DBNull so the
				// header key still exists.
				warehouse = value;
				if (value != null)
					SetHeaderValue(DocumentHeaderKey.WarehouseSourceID, value.WarehouseID);
				else
					SetHeaderValue(DocumentHeaderKey.WarehouseSourceID, DBNull.Value);
			}
		}

		/// <summary>
		/// Проверяет на содержание ошибок свойства документа одинаковые во всех 
		/// типах документов
		/// </summary>
		public override void CheckRequiredFieldsValue()
		{
			base.CheckRequiredFieldsValue();

			#region Выполняется проверка на содержание ошибок

			// The source warehouse is mandatory on top of the base checks. This check blocks both
			// copying and saving.
			if (Warehouse == null)
				throw new DocumentException(CultureStrings.DocWarehouseIsEmpty);

			#endregion
		}

		/// <summary>
		/// Определяет будут ли суммы в данном документе содержать НДС
		/// </summary>
		internal override bool UseVAT
		{
			get
			{
				// Amounts in this document always include VAT.
				return true;
			}
		}

		#endregion

		/// <summary>
		/// These keys are added only when they are absent, so values already loaded are never
		/// overwritten.
		/// </summary>
		private void AddDefaultRequiredFields()
		{
			DocumentHeaderKey docHeaderKey;

			// Основной склад 
			docHeaderKey = DocumentHeaderKey.WarehouseID;
			if (!IsHeaderFieldExists(docHeaderKey))
				SetHeaderValue(docHeaderKey, DBNull.Value);

			// Филиал
			docHeaderKey = DocumentHeaderKey.FirmID;
			if (!IsHeaderFieldExists(docHeaderKey))
				SetHeaderValue(docHeaderKey, DBNull.Value);

			// Склад-источник
			docHeaderKey = DocumentHeaderKey.WarehouseSourceID;
			if (!IsHeaderFieldExists(docHeaderKey))
				SetHeaderValue(docHeaderKey, DBNull.Value);
		}
	}
}
