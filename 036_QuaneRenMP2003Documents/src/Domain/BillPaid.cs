/*
 * Represents a bill document that is checked on construction to carry the BillPaid document type,
 * and turns it into a new BillToPay document through CopyDocument. Load builds the dataset with
 * LoadDocumentData and hands it to the constructor. CopyDocument works on a copied dataset: it
 * resets type and status, clears the two number headers, and drops the SArea, warehouse and price
 * level when they are no longer active. Only then does it wrap the data in a BillToPay and set the
 * date, company, number and sums. The warehouse can change only through the SArea setter, which
 * assigns both together.
 */
using System;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Documents.Gateways;

namespace QuaneRen.MP2003.Documents.Domain
{
    /// <summary>
    /// Счёт на оплату
    /// </summary>
    /// <remarks> Предоставляет инфраструктуру работы со Счётом на оплату.</remarks>
    [CLSCompliant(true)]
    public sealed class BillPaid : Bill, ICopyProvider
    {
        /// <summary>
        /// Internal, so outside code gets instances through Load; the base constructor runs first,
        /// so DocType is already read from the dataset when the check below runs.
        /// </summary>
        internal BillPaid(DocumentDataSet inputDataSet, bool itemsLoaded, Session session)
            : base(inputDataSet, itemsLoaded, session)
        {
            // A dataset of any other document type is rejected with a DocumentException formatted
            // with the type actually found.
            if (this.DocType != DocumentType.BillPaid)
            {
                throw new DocumentException(String.Format(
                    CultureStrings.CreateBillPaid, this.DocType));
            }
        }

        /// <summary>
        /// Загрузка документа из БД
        /// </summary>
        /// <param name="docID">Идентификатор загружаемого документа</param>
        /// <param name="loadItems">Признак загрузки данных о видах</param>
        /// <param name="session">Серверная сессия</param>
        /// <returns>Загруженный документ</returns>
        public static BillPaid Load(int docID, bool loadItems, Session session)
        {
            try
            {
                DocumentDataSet loadedDataSet = LoadDocumentData(docID, loadItems, session);
                // The same loadItems flag goes to both the loader and the constructor, so the
                // object records whether item rows were actually loaded.
                return new BillPaid(loadedDataSet, loadItems, session);
            }
            catch (NotFoundException ex)
            {
                // Not-found and permission failures are logged as warnings, and anything else as
                // an unexpected failure; each is rethrown with a bare throw so the original stack
                // trace is kept.
                Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailed, session.CurUser.UserID));
                throw;
            }
            catch (PermissionException ex)
            {
                Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailed, session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailedUnexpected, session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Налоговый пакет по счёту
        /// </summary>
        public TaxBill FindTaxBill(bool loadItems)
        {
            // The helper's result is cast to TaxBill; a null result passes through the cast
            // unchanged.
            return (TaxBill)DomainDocumentHelper.FindChildDocument(this,
                DocumentType.TaxBill, loadItems, Session);
        }


        #region ICopyProvider Members

        /// <summary>
        /// Копирование документа
        /// </summary>
        /// <returns>Новый документ, полученный копированием текущего объекта</returns>
        public Document CopyDocument()
        {
            try
            {
                // The permission demand comes first, so a denied user gets a PermissionException
                // before any validation or copying happens.
                Session.DemandPermission(UserPermission.PermissionObject.DocumentCopy, UserPermission.Permission.Allow);
                // Required fields are checked on the source document, so an incomplete bill cannot
                // be copied.
                CheckRequiredFieldsValue();
                DocumentDataSet copiedDataSet = CreateDocumentCopy();
                //
                // Установка атрибутов документа
                //     Тип документа = счёт к оплате
                //     Статус = "Не проведен"
                //
                copiedDataSet.LOCALDOC[0][SyncConst.LocalDoc.DocType] = (int)DocumentType.BillToPay;
                copiedDataSet.LOCALDOC[0][SyncConst.LocalDoc.DocStatus] = (int)DocumentStatus.NotConfirmed;
                //
                // Нужно удалить реквизиты "Номер счета", "№ счета фактуры"
                //
                foreach (DocumentDataSet.LOCALDOCHEADERRow row in copiedDataSet.LOCALDOCHEADER)
                {
                    // The document number header becomes null here. When SArea survives the checks
                    // below, a new number is generated near the end of this method.
                    if (row.FIELDKEY == (int)DocumentHeaderKey.DocNumber)
                    {
                        row.SetFIELDVALUENull();
                    }
                    if (row.FIELDKEY == (int)DocumentHeaderKey.DocFactNum)
                    {
                        // The tax invoice number header is set to an empty string rather than
                        // null.
                        row.FIELDVALUE = "";
                    }
                }

                // Склад/СА - может устареть, если СА проивзоольная или его срок действия истек
                DocumentDataSet.LOCALDOCRow recordLocalDoc = (DocumentDataSet.LOCALDOCRow)copiedDataSet.LOCALDOC.Rows[0];
                // An inactive SArea is removed together with the firm, primary warehouse and price
                // level headers, since those values depend on it.
                if (!SArea.IsAlive(recordLocalDoc.SAREAID, Session))
                {
                    recordLocalDoc.SetSAREAIDNull();
                    DomainDocumentHelper.ClearFirmHeader(copiedDataSet.LOCALDOCHEADER);
                    DomainDocumentHelper.ClearPrimaryWarehouseHeader(copiedDataSet.LOCALDOCHEADER);
                    DomainDocumentHelper.ClearPrcLevelHeader(copiedDataSet.LOCALDOCHEADER);
                }

                // Удалить склад, если он не активен
                if (!this.IsHeaderValueEmpty(DocumentHeaderKey.Warehouse))
                {
                    int warehouseID = Convert.ToInt32(this.GetHeaderValue(DocumentHeaderKey.Warehouse));
                    // The type is written out in full to refer to the Warehouse domain class, not
                    // this class's Warehouse property.
                    if (!QuaneRen.MP2003.Documents.Domain.Warehouse.IsAlive(warehouseID, this.Session))
                    {
                        DomainDocumentHelper.ClearPrimaryWarehouseHeader(copiedDataSet.LOCALDOCHEADER);
                    }
                }
                // Удалить ценовой уровень, если он не активен
                if (!this.IsHeaderValueEmpty(DocumentHeaderKey.PrcLevel))
                {
                    int prcLevelID = Convert.ToInt32(this.GetHeaderValue(DocumentHeaderKey.PrcLevel));
                    if (!QuaneRen.MP2003.Documents.Domain.PrcLevel.IsAlive(prcLevelID, this.Session))
                    {
                        DomainDocumentHelper.ClearPrcLevelHeader(copiedDataSet.LOCALDOCHEADER);
                    }
                }

                // Остальные блоки перемещаем
                BillToPay copiedDocument = new BillToPay(copiedDataSet, true, this.Session);

                // Текущая дата
                copiedDocument.DocDate = DateTime.Now;

                // Если фирма не активна - сбрасываются поля "Номер счета/Рег. номер фирмы/код фирмы"
                if (!copiedDocument.Company.IsEntityAlive)
                {
                    copiedDocument.Company = null;
                }

                // Номер счета (если изначально СА известна и не была сброшена)
                if (copiedDocument.SArea != null)
                {
                    copiedDocument.DocNumber = CreateDocumentNumber(this.Session, copiedDocument.Firm, 
                        copiedDocument.DocType, copiedDocument.DocDate);
                }

                // Пересчёт сумм и объемов и метка о том, что документ не был сохранён
                copiedDocument.RecalculateSum();
                copiedDocument.ClearChanged();
                return copiedDocument;
            }
            catch (PermissionException ex)
            {
                Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailed, Session.CurUser.UserID));
                throw;
            }
            catch (Exception ex)
            {
                Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailedUnexpected, Session.CurUser.UserID));
                throw;
            }
        }

        /// <summary>
        /// Узнать тип документа, получаемого в результате копирования другого документа
        /// </summary>
        /// <returns>Тип документа,получаемого в результате копирования текущего документа</returns>
        public DocumentType GetCopiedDocType()
        {
            // Must agree with the type that CopyDocument writes into the copied dataset.
            return DocumentType.BillToPay;
        }

        #endregion


        #region Properties
        /// <summary>
        /// Свободная область
        /// </summary>
        public override SArea SArea
        {
            get { return base.SArea; }
            set
            {
                try
                {
                    // Permission and modifiability are checked before the argument, so a read-only
                    // document rejects even a valid value.
                    DemandModifyPermission();
                    CheckModifiable();
                    if (value == null)
                    {
                        throw new ArgumentNullException(CultureStrings.SAreaArgumentIsNull);
                    }
                    // A zero SArea, or one without a warehouse, is rejected because the warehouse
                    // is taken from it below.
                    if (value.IsZeroSArea)
                    {
                        throw new DocumentException(CultureStrings.SAreaArgumentIsZerro);
                    }
                    if (value.Warehouse == null)
                    {
                        throw new DocumentException(
                            CultureStrings.SAreaWarehouseIsNull);
                    }
                    // The setters are called on base so that this class's Warehouse setter, which
                    // always throws, is bypassed; the SArea is assigned before its warehouse.
                    base.SArea = value;
                    base.Warehouse = value.Warehouse;
                }
                catch (PermissionException ex)
                {
                    Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailed, Session.CurUser.UserID));
                    throw;
                }
                catch (Exception ex)
                {
                    Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error_DomainObjectLoadFailedUnexpected, Session.CurUser.UserID));
                    throw;
                }
            }
        }
        public override Warehouse Warehouse
        {
            get
            {
                return base.Warehouse;
            }
            set
            {
                // Direct assignment is rejected; the warehouse changes only as part of setting
                // SArea.
                throw new DocumentException("invalid method call");
            }
        }

        #endregion
    }
}
