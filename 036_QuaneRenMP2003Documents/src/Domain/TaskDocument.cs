/*
 * Represents a task document: a GoodDocument whose type DocumentHelper must accept as a task type,
 * and which is linked to a parent document through PARENTDOCID. Create builds a new task from an
 * ITaskProvider's document. It checks create rights on the parent's type, fills the SArea, the
 * parent ID and the firm header, copies the VAT flag, and can copy the parent's goods with zeroed
 * quantities and amounts. Load rebuilds a task from stored data. The constructor checks the type,
 * adds any missing default header fields and then clears change tracking. The parent document and
 * the Task are loaded lazily, and delete permission and PrimaryWarehouse come from the parent.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Documents.Gateways;
using System.Data.SqlClient;

namespace QuaneRen.MP2003.Documents.Domain
{
    /// <summary>
    /// Класс - задание на сроки выполнения работ / оказания услуг
    /// </summary>

    public sealed class TaskDocument : GoodDocument
    {
        /// <summary>
        /// Cache for ParentDocument. Create fills it directly with the provider's document, so that
        /// object is reused instead of being loaded again by PARENTDOCID.
        /// </summary>
        GoodDocument parentDocument = null;

        /// <summary>
        /// Cache for the Task property, filled on first read or through the internal setter.
        /// </summary>
        Task task = null;
                

        #region Конструкторы

        /// <summary>
        /// Passes false for items to the base, so items are set only here, after the type check and
        /// after the default header fields are added. Example: a non-task DocType throws
        /// DocumentException before any header is touched. ClearChanged runs after the defaults and
        /// items are in place, so it covers them too.
        /// </summary>
        internal TaskDocument(DocumentDataSet inputDataSet, bool itemsLoaded, Session session)
            : base(inputDataSet, false, session)
        {
            if (!DocumentHelper.IsTaskDocument(DocType))
            {
                throw new DocumentException(
                    string.Format(CultureStrings.CreateTaskDocument, DocType));
            }

            AddDefaultRequiredFields();

            if (itemsLoaded)
            {
                SetDocumentItems(inputDataSet);
            }

            ClearChanged();
        }

        #endregion

        #region Создание пустого задания

        /// <summary>
        /// Создать пустое задание на основе родительского документа
        /// </summary>
        internal static TaskDocument Create(
            ITaskProvider taskProvider,
            bool copyItems,
            Session session)
        {
            try
            {
                if (session == null)
                {
                    throw new ArgumentNullException(
                        CultureStrings.SessionIsNull);
                }

                if (taskProvider == null)
                {
                    throw new ArgumentNullException(
                        CultureStrings.ParentDocIsNull);
                }
                
                // Create rights are checked against the permission object derived from the
                // parent's document type, not against a task type.
                session.DemandPermission(
                    DocumentHelper.ConvertToPermissionObject(
                        taskProvider.Document.DocType),
                    Globals.UserPermission.Permission.Create);

                //Создаем новое задание
                DocumentDataSet dataSet = DomainDocumentHelper.CreateNewDocument(
                    DocumentHelper.GetTaskDocType(taskProvider.Document.DocType),
                    session);

                //Заполняем основные поля
                dataSet.LOCALDOC.Rows[0][SyncConst.SArea.SAreaID] =
                    taskProvider.Document.SArea.SAreaID;
                // The parent ID links the task to its parent; ParentDocument,
                // DemandDeletePermission and CheckRequiredFieldsValue all depend on it.
                dataSet.LOCALDOC.Rows[0][SyncConst.LocalDoc.ParentDocID] =
                    taskProvider.Document.DocID;

                // The new document's ID is read back from the row the helper created and is used
                // to key the firm header item.
                int taskDocID =
                    Convert.ToInt32(
                        dataSet.LOCALDOC.Rows[0][SyncConst.LocalDoc.DocID]);

                //Заполняем поле фирма
                DomainDocumentHelper.CreateHeaderItem(
                    dataSet.LOCALDOCHEADER,
                    taskDocID,
                    DocumentHeaderKey.DocumentFirmID,
                    taskProvider.Document.Firm.FirmID);

                //загружаем задание
                TaskDocument taskDocument = new TaskDocument(dataSet, true, session);
                // Set before the VAT copy and the item loop, so any later read of ParentDocument
                // returns this same object.
                taskDocument.parentDocument = taskProvider.Document;

                //переносим из родителя НДС
                taskDocument.SetHeaderValue(DocumentHeaderKey.UseVAT, taskProvider.Document.UseVAT ? "1" : "0");

                // With copyItems, each parent goods line is copied through SetRowData, moved to
                // the task's DocID, and has its quantity, prices and sums set to 0. Example: a
                // parent line of 5 units at 100 becomes a task line for the same goods with
                // quantity 0 and price 0.
                if (copyItems)
                {
                    foreach (GoodItem itemFromParent in
                                    taskProvider.Document.DocumentItems)
                    {
                        //Создаем идентификатор заголовка строки документа
                        DocumentDataSet.LOCALDOCITEMSRow newRow =
                            dataSet.LOCALDOCITEMS.NewLOCALDOCITEMSRow();

                        itemFromParent.SetRowData(newRow);

                        // Set after SetRowData, so the new line belongs to the task rather than to
                        // the parent.
                        newRow.DOCID = taskDocument.DocID;

                        newRow.QUANTITY = 0;
                        newRow.PRICE = 0;
                        newRow.PRICEVAT = 0;
                        newRow.ITEMSUM = 0;
                        newRow.ITEMSUMVAT = 0;

                        GoodItem item =
                            taskDocument.CreateDocumentItem(newRow);

                        taskDocument.documentItems.Add(item, false, false);
                    }
                }
                return taskDocument;
            }
            catch (NotFoundException ex)
            {
                Log.Write(
                    ex,
                    Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocManagerError,
                        session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                Log.Write(
                    ex,
                    Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocManagerError,
                        session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(
                    ex,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocumentManagerGeneralError,
                        session.CurUser.UserID));
                throw;
            }
        }

        #endregion

        #region DemandDeletePermission

        /// <summary>
        /// Delete rights are checked on the parent's firm and the parent's document type. This
        /// loads the parent if it is not cached, and throws if PARENTDOCID is empty.
        /// </summary>
        internal override void DemandDeletePermission()
        {
            Session.DemandPermission(
                ParentDocument.Firm,
                DocumentHelper.ConvertToPermissionObject(
                    ParentDocument.DocType),
                Globals.UserPermission.Permission.Delete);
        }

        #endregion

        #region DemandRestorePermission

        /// <summary>
        /// Restoring a task is not supported: this always throws DocumentException.
        /// </summary>
        internal override void DemandRestorePermission()
        {
            throw new DocumentException(CultureStrings.TaskRestoreNotImplemented);
        }

        #endregion

        #region UseVAT

        internal override bool UseVAT
        {
            get
            {
                // Reads the header as a string and compares its integer value with 1. Create
                // writes "1" or "0"; any other integer reads as false, and a non-numeric string
                // makes Convert.ToInt32 throw FormatException.
                return Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.UseVAT)) == 1;
            }
        }
        
        #endregion

        #region Load

        public static TaskDocument Load(
            int docID,
            bool loadItems,
            Session session)
        {
            try
            {
                // Items are read only when loadItems is true, and the same flag tells the
                // constructor whether to set them. An ID belonging to a non-task document fails in
                // the constructor with DocumentException, which is logged under the general code.
                DocumentDataSet inputDataSet = LoadDocumentData(
                    docID,
                    loadItems,
                    session);

                TaskDocument taskDocument = new TaskDocument(
                    inputDataSet,
                    loadItems,
                    session);

                return taskDocument;
            }
            catch (NotFoundException ex)
            {
                Log.Write(
                    ex,
                    Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocManagerError,
                        session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                Log.Write(
                    ex,
                    Log.MessageType.Error,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocManagerError,
                        session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(
                    ex,
                    MPLogInfoHolder.GetLogInfo(
                        (int)LogEventCodes.DocManager.DocumentManagerGeneralError,
                        session.CurUser.UserID));
                throw;
            }
        }

        #endregion

        #region Свойства

        #region Task

        /// <summary>
        /// Работы / услуги в рамках документа
        /// </summary>
        public Task Task
        {
            get
            {
                // Loaded on first read through Task.Load with this document. The setter accepts
                // only a task whose TaskDocument has this DocID and throws ArgumentException
                // otherwise.
                if (task == null)
                {
                    task = Task.Load(this, false, Session);
                }

                return task;
            }
            internal set
            {
                if (value.TaskDocument.DocID != DocID)
                {
                    throw new ArgumentException(CultureStrings.TaskBelongsToAnotherDocument);
                }
                task = value;
            }
        }
        #endregion

        #region PrimaryWarehouse

        public override Warehouse PrimaryWarehouse
        {
            get
            {
                // Taken from the parent document, so reading it loads the parent if it is not
                // cached yet.
                return ParentDocument.PrimaryWarehouse;
            }
        }

        #endregion

        #region ParentDocument

        /// <summary>
        /// Задания на сроки выполнения работ / оказания услуг
        /// по новому формату обязательно привязываются к твердому документу,
        /// с согласования которого цикл согласования задания стартует
        /// </summary>
        public GoodDocument ParentDocument
        {
            get
            {
                try
                {
                    // Fails before any load when PARENTDOCID is empty. Otherwise the parent is
                    // loaded once without its items and cast to GoodDocument; a parent of another
                    // kind gives InvalidCastException, which is logged under the general code.
                    if (localDoc.IsPARENTDOCIDNull())
                    {
                        throw new DocumentException(
                            CultureStrings.ParentDocIdForTaskIsNull);
                    }

                    if (parentDocument == null)
                    {
                        parentDocument = (GoodDocument)
                            DomainDocumentHelper.Load(
                                localDoc.PARENTDOCID,
                                false,
                                Session);
                    }

                    return parentDocument;
                }
                catch (NotFoundException ex)
                {
                    Log.Write(
                        ex,
                        Log.MessageType.Error,
                        MPLogInfoHolder.GetLogInfo(
                            (int)LogEventCodes.DocManager.DocManagerError,
                            Session.CurUser.UserID));
                    throw;
                }
                catch (PermissionException ex)
                {
                    Log.Write(
                        ex,
                        Log.MessageType.Error,
                        MPLogInfoHolder.GetLogInfo(
                            (int)LogEventCodes.DocManager.DocManagerError,
                            Session.CurUser.UserID));
                    throw;
                }
                catch (Exception ex)
                {
                    Log.Write(
                        ex,
                        MPLogInfoHolder.GetLogInfo(
                            (int)LogEventCodes.DocManager.DocumentManagerGeneralError,
                            Session.CurUser.UserID));
                    throw;
                }
            }
        }
        #endregion

        #region CanModifyDocGoodsList

        /// <summary>
        /// Возможно ли менять список товаров документа
        /// </summary>
        public bool CanModifyDocGoodsList
        {
            get
            {                
                try
                {
                    //Для обратной совместимости равно true:
                    if (!IsHeaderFieldExists(DocumentHeaderKey.CanModifyDocGoodsList))
                    {
                        return true;
                    }

                    // The setter stores 1 or 0, and any integer other than 1 reads as false.
                    int canModify = Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.CanModifyDocGoodsList));
                    
                    return canModify == 1;
                }
                catch (Exception ex)
                {
                    // Unlike the other handlers here, this one logs with no log info before
                    // rethrowing.
                    Log.Write(ex, null);
                    throw;
                }
            }
            set
            {
                try
                {
                    // Modify rights and modifiability are both checked before the header is
                    // written, so a refused change leaves the stored value untouched.
                    DemandModifyPermission();
                    CheckModifiable();
                    SetHeaderValue(DocumentHeaderKey.CanModifyDocGoodsList, value ? 1 : 0);
                }
                catch (PermissionException ex)
                {
                    Log.Write(
                        ex,
                        Log.MessageType.Error,
                        MPLogInfoHolder.GetLogInfo(
                            (int)LogEventCodes.DocManager.DocManagerError,
                            Session.CurUser.UserID));
                    throw;
                }
                catch (Exception ex)
                {
                    Log.Write(
                        ex,
                        MPLogInfoHolder.GetLogInfo(
                            (int)LogEventCodes.DocManager.DocumentManagerGeneralError,
                            Session.CurUser.UserID));
                    throw;
                }
            }
        }
        #endregion

        #endregion

        #region Проверки на допустимость операций

        /// <summary>
        /// Проверить заполнение обязательных полей
        /// </summary>
        public override void CheckRequiredFieldsValue()
        {
            // The base checks run first, then the task rule that a parent document ID must be
            // present.
            base.CheckRequiredFieldsValue();

            if (localDoc.IsPARENTDOCIDNull())
            {
                throw new DocumentException(
                    CultureStrings.ParentDocIDIsEmpty);
            }
        }

        #endregion

        #region Закрытые методы и свойства

        #region AddDefaultRequiredFields

        /// <summary>
        /// Добавляет обязательные поля в заголовок
        /// </summary>
        private void AddDefaultRequiredFields()
        {
            // Each key is written only when it is absent, so values loaded from stored data are
            // kept. The defaults are DBNull for order requisites, 0 for both duration limits, and
            // 1 for CanModifyDocGoodsList, which matches what that getter returns for a missing
            // field.
            DocumentHeaderKey key = DocumentHeaderKey.OrderRequisites;
            if (!IsHeaderFieldExists(key))
            {
                SetHeaderValue(key, DBNull.Value);
            }

            key = DocumentHeaderKey.MaxEtapDuration;
            if (!IsHeaderFieldExists(key))
            {
                SetHeaderValue(key, 0);
            }

            key = DocumentHeaderKey.MaxMilestonesDuration;
            if (!IsHeaderFieldExists(key))
            {
                SetHeaderValue(key, 0);
            }

            key = DocumentHeaderKey.CanModifyDocGoodsList;
            if (!IsHeaderFieldExists(key))
            {
                SetHeaderValue(key, 1);
            }
        }

        #endregion

        #endregion
    }
}
