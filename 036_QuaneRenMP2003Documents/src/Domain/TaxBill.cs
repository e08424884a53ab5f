/*
 * Models a tax bill as a GoodDocument whose data lives in header key/value fields of a
 * DocumentDataSet, with a few cached objects kept beside those fields. Load rebuilds an existing
 * document. The two Create overloads build a new one from a closed Expenditure or from a BillPaid,
 * copying the number, area, company, warehouse, currency, price level, parent link and items, then
 * recomputing sums and clearing change flags. Company requisites are header strings whose edits
 * are gated by permission, modifiability and whether a parent document or company ID is set. Close
 * saves inside a transaction it owns only if none was open, and closes a BillPaid parent.
 */
using System;
using System.Data;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Globals;
using static QuaneRen.MP2003.Globals.UserPermission;

using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Documents.Gateways;

namespace QuaneRen.MP2003.Documents.Domain
{
	/// <summary>
	/// Øíðàéíåð íà íàëîã. íàêëàäíóþ
	/// </summary>
	public sealed class TaxBill: GoodDocument
	{
		/// <summary>
		/// Loaded in the constructor from the CompanyID header when that header is non-empty. The
		/// Company* properties read the header strings, not this object.
		/// </summary>
		Company company;
		/// <summary>
		/// Cached warehouse returned by PrimaryWarehouse. It is filled by the constructor from the
		/// WarehouseID header or by SetWarehouse, and stays null when the header was empty and
		/// SetWarehouse is never called.
		/// </summary>
		Warehouse warehouse;
		/// <summary>
		/// Lazy cache behind ParentDocument. It is filled on the first get from the ParentDocID
		/// header, or directly by the private setter.
		/// </summary>
		GoodDocument parentDoc;
		/// <summary>
		/// Lazy cache behind PrcLevel, loaded on first read from the PriceLevel header.
		/// </summary>
		PrcLevel prcLevel;

		internal TaxBill(DocumentDataSet inputDataSet, bool itemsLoaded, Session session)
			: base(inputDataSet, true, session)
		{
			// Rejects a dataset of any other document type, so the header keys read below and by
			// the properties match a tax bill.
			DocumentType docType = this.DocType;
			if (docType != DocumentType.TaxBill)
				throw new DocumentException(string.Format(CultureStrings.CreateTaxBill, docType));
			// Must run before the CompanyID and WarehouseID reads below. Documents stored without
			// these header fields otherwise have nothing to read, and every later getter and
			// setter relies on the keys existing.
			AddDefaultRequiredFields();

			if (!IsHeaderValueEmpty(DocumentHeaderKey.CompanyID))
				company = Company.Load(Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.CompanyID)), session);

			if (!IsHeaderValueEmpty(DocumentHeaderKey.WarehouseID))
				warehouse = Warehouse.Load(Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.WarehouseID)), session);

			// When items are already in inputDataSet they are wrapped as document items and the
			// totals recomputed from them. Otherwise the base class loads the items and recomputes
			// itself.
			if (itemsLoaded)
			{
				SetDocumentItems(inputDataSet);
				RecalculateSum();
			}
			else
			{
				LoadAndRecalculateSum();
			}

			// Resets change tracking after construction, so the added default fields and the
			// recomputed totals are not reported as user changes.
			ClearChanged();
		}

		/// <summary>
		/// Çàãðóçèòü íàëîã.-íàêëàäíóþ
		/// </summary>
		/// <exception cref="NotFoundException">
		/// Çàãðóçêà èçâåù¸ííûõ îáúåêòîâ
		/// Øèðàéòåëü íå íàéäåí
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// Çàãðóçêà èçâåù¸ííûõ îáúåêòîâ
		/// Øèðàéòåëü íå íàéäåí
		/// </exception>
		/// <exception cref="PermissionException">
		/// Çàãðóçêà èçâåù¸ííûõ îáúåêòîâ
		/// Øèðàéòåëü íå íàéäåí
		/// </exception>
		public static TaxBill Load(int docID, bool loadItems, Session session)
		{
			// Every catch logs and then rethrows with a bare throw, which keeps the original stack
			// trace. The specific exception types must stay above the general Exception catch, or
			// they would never be reached.
			try
			{
				// loadItems controls both whether item rows are fetched and, through the
				// constructor, whether they are taken from the dataset or loaded afterwards.
				DocumentDataSet dataSet = LoadDocumentData(docID, loadItems, session);
				return new TaxBill(dataSet, loadItems, session);
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_NotFoundWArgs, session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_NotFoundWArgs, session.CurUser.UserID));
				throw;
			}
			catch (Exception e)
			{
				Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_ErrorWArgs, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Ñîçäàòü íàëîã.-íàêëàäíóþ
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// Session = null
		/// expenditure = null
		/// </exception>
		/// <exception cref="DocumentException">
		/// ðàñõîä îòêðûò
		/// äëÿ ðàñõîäà óæå ñîçäàí öåëåâîé íàëîã. íàêëàäíàÿ
		/// </exception>
		/// <exception cref="PermissionException">Íåäîñòàòî÷íî ïðàâ</exception>
		public static TaxBill Create(Session session, Expenditure expenditure)
		{
			// Checks run in this order: the null arguments, then the insert permission, then the
			// closed status, then the duplicate check. A caller without permission therefore fails
			// before any document state is examined.
			try
			{
				if (session == null)
					throw new ArgumentNullException(CultureStrings.SessionIsNull);
				
				if (expenditure == null)
					throw new ArgumentNullException(CultureStrings.ParentExpenditureIsNull);

				session.DemandPermission(PermissionObject.TaxBill, Permission.Insert);

				// A tax bill can be built only from an expenditure whose status is Closed. An open
				// expenditure raises a DocumentException naming its number.
				if (expenditure.DocStatus != DocumentStatus.Closed)
					throw new DocumentException(string.Format(CultureStrings.ErrTaxBillCreateExpenditureIsOpened, expenditure.DocNumber));

				// Enforces one tax bill per expenditure. If FindTaxBill returns an existing one,
				// its number is put in the error together with the expenditure's number.
				TaxBill taxBill = expenditure.FindTaxBill(false);
				if (taxBill != null)
				{
					string errorMessage = string.Format(CultureStrings.TaxBillExpenditureAlreadyInUse, expenditure.DocNumber, taxBill.DocNumber);
					throw new DocumentException(errorMessage);
				}

				// The fresh dataset is passed with itemsLoaded = true, so the constructor takes
				// its items from the dataset instead of loading them.
				DocumentDataSet inputDataSet = DomainDocumentHelper.CreateNewDocument(DocumentType.TaxBill, session);
				TaxBill newTaxBill = new TaxBill(inputDataSet, true, session);
				// The number comes from the source document's firm combined with the new
				// document's own type and date.
				newTaxBill.DocNumber = CreateDocumentNumber(session, expenditure.Firm, newTaxBill.DocType, newTaxBill.DocDate);
				newTaxBill.SArea = expenditure.SArea;
				// SetCompany is used here instead of the Company setter. This skips the
				// permission, modifiability and change checks that the public setter performs.
				newTaxBill.SetCompany(expenditure.Company);
				newTaxBill.SetWarehouse(expenditure.Warehouse);
				newTaxBill.DocCurrencyName = expenditure.DocCurrencyName;
				newTaxBill.PrcLevel = expenditure.PrcLevel;
				// The private setter throws if a parent already exists, which a freshly created
				// document does not have. Once the parent is set, ParentDocType is no longer
				// empty, so AllowChangeCompany turns false for this tax bill.
				newTaxBill.ParentDocument = expenditure;
				newTaxBill.PaymentAccountType = PaymentAccountType.CheckingAccount;

				// Payment details are taken from the expenditure's Bill when it has one. Otherwise
				// the number is blanked and the date set to null.
				if (expenditure.Bill != null)
				{
					newTaxBill.ParentPaymentDocNum = expenditure.Bill.DocNumber;
					newTaxBill.ParentPaymentDocDate = expenditure.Bill.DocDate;
				}
				else
				{
					newTaxBill.ParentPaymentDocNum = "";
					newTaxBill.ParentPaymentDocDate = null;
				}

				// Drops any items the new document may hold before the source items are copied in,
				// so the result holds exactly the source's lines.
				newTaxBill.DocumentItems.Clear();
				foreach (GoodItem gItem in expenditure.DocumentItems)
				{
					// NewLOCALDOCITEMSRow creates a row with the table's schema without adding it
					// to the table. The source item fills it, and its DOCID is then pointed at the
					// new tax bill.
					DocumentDataSet.LOCALDOCITEMSRow newRow = inputDataSet.LOCALDOCITEMS.NewLOCALDOCITEMSRow();
					gItem.SetRowData(newRow);
					newRow.DOCID = newTaxBill.DocID;

					GoodItem newGoodItem = newTaxBill.CreateDocumentItem(newRow);
					newTaxBill.DocumentItems.Add(newGoodItem);
				}

				// Totals are computed from the copied items. ClearChanged is called after all the
				// assignments above, so the new document starts with no pending changes.
				newTaxBill.RecalculateSum();
				newTaxBill.ClearChanged();
				return newTaxBill;
			}
			catch (NotFoundException ex)
			{
				// The same logging and rethrow pattern as in Load is applied to failures while
				// building the document.
				Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_NotFoundWArgs, session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_NotFoundWArgs, session.CurUser.UserID));
				throw;
			}
			catch (Exception e)
			{
				Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_ErrorWArgs, session.CurUser.UserID));
				throw;
			}
		}

		/// <summary>
		/// Ñîçäàòü íàëîã.-íàêëàäíóþ
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// Session = null
		/// billPaid = null
		/// </exception>
		/// <exception cref="DocumentException">
		/// êâèòàíöèÿ î êîíñóëüòàöèîííûõ óñëóãàõ îòêðûòà
		/// äëÿ êâèòàíöèè óæå ñîçäàí íàëîã. íàêëàäíàÿ
		/// </exception>
		/// <exception cref="PermissionException">Íåäîñòàòî÷íî ïðàâ</exception>
		public static TaxBill Create(Session session, BillPaid billPaid)
		{
			// Unlike the expenditure overload, this one does not check the source's status. Its
			// duplicate check covers two links instead of one.
			try
			{
				if (session == null)
					throw new ArgumentNullException(CultureStrings.SessionIsNull);

				if (billPaid == null)
					throw new ArgumentNullException(CultureStrings.ParentBillIsNull);

				session.DemandPermission(PermissionObject.TaxBill, Permission.Insert);

				// Refuses a bill that already has its own tax bill.
				TaxBill taxBill = billPaid.FindTaxBill(false);
				if (taxBill != null)
				{
					string errorMessage = string.Format(CultureStrings.TaxBillPaidBillAlreadyInUse, billPaid.DocNumber, taxBill.DocNumber);
					throw new DocumentException(errorMessage);
				}

				// Also refuses a bill whose expenditure already has a tax bill. A bill paid and
				// its expenditure therefore cannot each get a separate tax bill.
				Expenditure expenditure = billPaid.FindExpenditure(false);
				if (expenditure != null)
				{
					taxBill = expenditure.FindTaxBill(false);
					if (taxBill != null)
					{
						string errorMessage = string.Format(CultureStrings.TaxBillPaidBillInherited, billPaid.DocNumber, taxBill.DocNumber);
						throw new DocumentException(errorMessage);
					}
				}

				DocumentDataSet inputDataSet = DomainDocumentHelper.CreateNewDocument(DocumentType.TaxBill, session);
				// Built the same way as in the expenditure overload: a new dataset with items
				// marked as loaded, then the header values copied from the source.
				TaxBill newTaxBill = new TaxBill(inputDataSet, true, session);
				newTaxBill.DocNumber = CreateDocumentNumber(session, billPaid.Firm, newTaxBill.DocType, newTaxBill.DocDate);
				newTaxBill.SArea = billPaid.SArea;
				newTaxBill.SetCompany(billPaid.Company);
				newTaxBill.SetWarehouse(billPaid.Warehouse);
				newTaxBill.DocCurrencyName = billPaid.DocCurrencyName;
				newTaxBill.PrcLevel = billPaid.PrcLevel;
				newTaxBill.ParentDocument = billPaid;
				newTaxBill.PaymentAccountType = PaymentAccountType.CheckingAccount;
				// Here the payment details come from the bill itself, not from a linked Bill.
				newTaxBill.ParentPaymentDocNum = billPaid.DocNumber;
				newTaxBill.ParentPaymentDocDate = billPaid.DocDate;

				newTaxBill.DocumentItems.Clear();
				// Each source line is copied into a new row that carries the new document's DocID,
				// in the same way as the expenditure path.
				foreach (GoodItem gItem in billPaid.DocumentItems)
				{
					DocumentDataSet.LOCALDOCITEMSRow newRow = inputDataSet.LOCALDOCITEMS.NewLOCALDOCITEMSRow();
					gItem.SetRowData(newRow);
					newRow.DOCID = newTaxBill.DocID;

					GoodItem newGoodItem = newTaxBill.CreateDocumentItem(newRow);
					newTaxBill.DocumentItems.Add(newGoodItem);
				}

				newTaxBill.RecalculateSum();
				newTaxBill.ClearChanged();
				return newTaxBill;
			}
			catch (NotFoundException ex)
			{
				Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_NotFoundWArgs, session.CurUser.UserID));
				throw;
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_NotFoundWArgs, session.CurUser.UserID));
				throw;
			}
			catch (Exception e)
			{
				Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_ErrorWArgs, session.CurUser.UserID));
				throw;
			}
		}

		#region Ðåêâèçèòû êîìïàíèè

		/// <summary>
		/// Ðàçðåøåíî èçìåíÿòü ýêîíîìè÷åñêèé îðãàíèçàöèþ
		/// </summary>
		public bool AllowChangeCompany
		{
			// True only while the ParentDocType header is empty, that is, when no parent document
			// is linked. Both Create overloads set a parent, so the company of tax bills they
			// create cannot be changed through the Company setter.
			get { return !ParentDocType.HasValue; }
		}

		/// <summary>
		/// Ðàçðåøåíî èçìåíÿòü ðåêâèçèòû ýêîíîìè÷åñêîé îðãàíèçàöèè
		/// </summary>
		public bool AllowModifyCompanyData
		{
			// Requisites can be hand-edited only when the company is changeable and no CompanyID
			// is set. For example, with no parent and CompanyID null this returns true; with
			// CompanyID 7 it returns false, because the fields were copied from that company.
			get { return AllowChangeCompany && !CompanyID.HasValue; }
		}

		public Company Company
		{
			// Write-only. It runs the permission check, then CheckModifiable, then
			// CheckCompanyChange, and only after all three pass does SetCompany overwrite the
			// seven company headers.
			set
			{
				try
				{
					DemandModifyPermission();
					CheckModifiable();
					CheckCompanyChange();

					SetCompany(value);
				}
				catch(PermissionException ex)
				{
					Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_NotFoundWArgs, Session.CurUser.UserID));
					throw;
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_ErrorWArgs, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Î÷èñòèòü ýêîíîìè÷åñêóþ îðãàíèçàöèþ
		/// </summary>
		public void ClearCompany()
		{
			// Goes through the public setter, so the same permission and change checks apply
			// before SetCompany blanks the company fields.
			Company = null;
		}

		/// <summary>
		/// Ñèñòåìíûé ID ýêîíîìè÷åñêîé îðãàíèçàöèè - ïðîäàâöà òîâàðà.
		/// </summary>
		public int? CompanyID
		{
			get
			{
				Nullable<int> result;
				try
				{
					// An empty header yields null. Otherwise the stored value is converted with
					// Convert.ToInt32.
					result = IsHeaderValueEmpty(DocumentHeaderKey.CompanyID) ? (int?)null
						: Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.CompanyID));
				}
				catch (Exception ex)
				{
					Log.Write( ex);
					throw;
				}
				return result;
			}
		}

		/// <summary>
		/// Íàçâàíèå ôèðìû, ÎÌÑ
		/// </summary>
		public string CompanyName
		{
			// Each requisite getter reads its header string through GetCompanyParameter. Each
			// setter goes through ChangeCompanyParameter, which refuses the edit unless
			// AllowModifyCompanyData is true.
			get { return GetCompanyParameter(DocumentHeaderKey.CompanyFirmName); }
			set { ChangeCompanyParameter(DocumentHeaderKey.CompanyFirmName, value); }
		}

		/// <summary>
		/// Ñâèäåòåëüñòâî î ãîñ. ðåãèñòðàöèè ôèðìû
		/// </summary>
		public string CompanyCertificateNum
		{
			get { return GetCompanyParameter(DocumentHeaderKey.CompanyCertificateNum); }
			set { ChangeCompanyParameter(DocumentHeaderKey.CompanyCertificateNum, value); }
		}

		/// <summary>
		/// Þðèäè÷åñêèé àäðåñ
		/// </summary>
		public string CompanyJuridicalAddress
		{
			get { return GetCompanyParameter(DocumentHeaderKey.CompanyJuridicalAddress); }
			set { ChangeCompanyParameter(DocumentHeaderKey.CompanyJuridicalAddress, value); }
		}

		/// <summary>
		/// Òåëåôîíû
		/// </summary>
		public string CompanyPhones
		{
			get { return GetCompanyParameter(DocumentHeaderKey.CompanyPhones); }
			set { ChangeCompanyParameter(DocumentHeaderKey.CompanyPhones, value); }
		}

		/// <summary>
		/// Ðåãèñòðàöèîííûé íîìåð ïëàòåëüùèêà ÍÄÑ
		/// </summary>
		public string CompanyRegistryNum
		{
			get { return GetCompanyParameter(DocumentHeaderKey.CompanyRegistryNum); }
			set { ChangeCompanyParameter(DocumentHeaderKey.CompanyRegistryNum, value); }
		}

		/// <summary>
		/// ÈÍÍ ýêîíîìè÷åñêîé îðãàíèçàöèè - ïðîäàâöà òîâàðà
		/// </summary>
		public string CompanyTaxIdentNum
		{
			// CheckRequiredFieldsValue rejects a blank value for this property, for CompanyName
			// and for CompanyRegistryNum.
			get { return GetCompanyParameter(DocumentHeaderKey.CompanyTaxIdentNum); }
			set { ChangeCompanyParameter(DocumentHeaderKey.CompanyTaxIdentNum, value); }
		}

		#endregion

		#region Ñêëàä

		/// <summary>
		/// Ñêëàä íà÷àëà îáðàáîòêè òîâàðà
		/// </summary>
		public override Warehouse PrimaryWarehouse
		{
			// Returns the cached field, not a fresh read of the WarehouseID header.
			get { return warehouse; }
		}

		#endregion

		#region Ðàñõîä, îñíîâàíèå ñîçäàíèÿ íàëîã.-íàêëàäíîé

		/// <summary>
		/// Äîêóìåíò, êîòîðûé äåðæèò ññûëêó íà òåêóùèé
		/// </summary>
		public GoodDocument ParentDocument
		{
			get 
			{
				try
				{
					// The first get loads the parent from the ParentDocID header and caches it.
					// Later gets return the cache. A parent that does not load as a GoodDocument
					// makes the cast throw.
					if (parentDoc != null)
						return parentDoc;

					if (IsHeaderValueEmpty(DocumentHeaderKey.ParentDocID))
						return null;
			
					int parentDocID = Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.ParentDocID));
					parentDoc = (GoodDocument)Document.LoadDocument(parentDocID, false, Session);
					return parentDoc;
				}
				catch (Exception ex)
				{
					Log.Write(ex);
					throw;
				}
			}
			private set
			{
				// Calls the getter first, which may load the parent from the header. The parent
				// can therefore be assigned only once, and only when no ParentDocID is stored.
				if (ParentDocument != null)
					throw new DocumentException(CultureStrings.ParentExpenditureSetInvalidCall);

				parentDoc = value;
				if (value != null)
				{
					// Writes all four parent headers together, so ParentDocType, which
					// AllowChangeCompany reads, always matches the linked document.
					SetHeaderValue(DocumentHeaderKey.ParentDocID, parentDoc.DocID);
					SetHeaderValue(DocumentHeaderKey.ParentDocNumber, parentDoc.DocNumber);
					SetHeaderValue(DocumentHeaderKey.ParentDocDate, DateTimeHelper.ToLogDate(parentDoc.DocDate));
					SetHeaderValue(DocumentHeaderKey.ParentDocType, (int)parentDoc.DocType);
				}
				else
				{
					// On null the ID, type and date become DBNull and the number becomes an empty
					// string.
					SetHeaderValue(DocumentHeaderKey.ParentDocID, DBNull.Value);
					SetHeaderValue(DocumentHeaderKey.ParentDocNumber, "");
					SetHeaderValue(DocumentHeaderKey.ParentDocType, DBNull.Value);
					SetHeaderValue(DocumentHeaderKey.ParentDocDate, DBNull.Value);
				}
			}
		}

		/// <summary>
		/// Íîìåð äîêóìåíòà, êîòîðûé äåðæèò ññûëêó íà òåêóùèé
		/// </summary>
		public string ParentDocNumber
		{
			get
			{
				try
				{
					return GetHeaderStringValue(DocumentHeaderKey.ParentDocNumber);
				}
				catch (Exception e)
				{
					Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_ErrorWArgs, Session.CurUser.UserID));
					throw;
				}
			}
			private set
			{
				try
				{
					SetHeaderValue(DocumentHeaderKey.ParentDocNumber, value);
				}
				catch (Exception e)
				{
					Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_ErrorWArgs, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Äàòà äîêóìåíòà, êîòîðûé äåðæèò ññûëêó íà òåêóùèé
		/// </summary>
		public DateTime ParentDocDate
		{
			get
			{
				try
				{
					// The date is kept as a string in the format produced by
					// DateTimeHelper.ToLogDate and is parsed back here with LogToDate.
					return DateTimeHelper.LogToDate(GetHeaderStringValue(DocumentHeaderKey.ParentDocDate));
				}
				catch (Exception e)
				{
					Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_ErrorWArgs, Session.CurUser.UserID));
					throw;
				}
			}
			private set
			{
				try
				{
					SetHeaderValue(DocumentHeaderKey.ParentDocDate, DateTimeHelper.ToLogDate(value));
				}
				catch (Exception e)
				{
					Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_ErrorWArgs, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Èìÿ âàëþòû
		/// </summary>
		public string DocCurrencyName
		{
			// Defaults to the session's currency name through AddDefaultRequiredFields. Both
			// Create overloads overwrite it with the source document's currency.
			get { return GetHeaderStringValue(DocumentHeaderKey.DocCurrencyName); }
			private set { SetHeaderValue(DocumentHeaderKey.DocCurrencyName, value); }
		}

		/// <summary>
		/// Çàêðûòü äîêóìåíò
		/// </summary>
		/// <exception cref="DocumentException">
		/// Íàëîã. íàêë. ñèíõðîíèçèðîâàíà ñ ñåðâåðîì è ÍÅ ÏÐÈÍßÒÀ, êàê ÎÐÈÃÈÍÀË
		/// Îòñóòñòâóåò ïåðåäà÷à ïðàâ íà Íàëîã. íàêë.
		/// </exception>
		public void Close()
		{
			// Records whether this call opened the transaction. Commit and Rollback happen only in
			// that case; inside a caller's transaction the outcome is left to the caller.
			bool transactionStarted = false;
			try
			{
				// The permission is checked against the document's firm before any transaction is
				// opened, so a failure here needs no rollback.
				Session.DemandPermission(Firm, PermissionObject.TaxBill, Permission.CloseTaxBill);

				if (!Session.InTransaction)
				{
					Session.BeginTransaction();
					transactionStarted = true;
				}

				// Saves the tax bill and then sets the parent's status, both inside the same
				// transaction, so either both persist or a rollback undoes both.
				Save(true);

				if (ParentDocument != null)
				{
					// Only a BillPaid parent is set to Closed here. An Expenditure parent is left
					// as it is.
					if (ParentDocument is BillPaid)
						GetGateway().SetDocumentStatus(ParentDocument.DocID, (int)DocumentStatus.Closed);
				}

				if (transactionStarted)
					Session.Commit();
			}
			catch (PermissionException ex)
			{
				// Each failure is logged, then the transaction this call opened is rolled back,
				// then the exception is rethrown.
				Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_NotFoundWArgs, Session.CurUser.UserID));

				if (transactionStarted)
					Session.Rollback();

				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_ErrorWArgs, Session.CurUser.UserID));

				if (transactionStarted)
					Session.Rollback();

				throw;
			}
		}

		#endregion

		#region Ñóììû

		/// <summary>
		/// Ñóììà òîâàðîâ áåç ñêèäêè
		/// </summary>
		public Money Sum
		{
			get
			{
				try
				{
					// Each total wraps the decimal value of a header field in Money. For documents
					// that lacked these fields, AddDefaultRequiredFields starts them at 0.
					return new Money(Convert.ToDecimal(GetHeaderValue(DocumentHeaderKey.TotalSum)));
				}
				catch (Exception e)
				{
					Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_ErrorWArgs, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// ÍÄÑ îò ðàçíèöû öåí
		/// </summary>
		public Money SumVAT
		{
			get
			{
				try
				{
					return new Money(Convert.ToDecimal(GetHeaderValue(DocumentHeaderKey.TotalDiscNDSSum)));
				}
				catch (Exception e)
				{
					Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_ErrorWArgs, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Ñóììà òîâàðîâ ñ ñêèäêîé
		/// </summary>
		public Money SumTotal
		{
			get
			{
				try
				{
					return new Money(Convert.ToDecimal(GetHeaderValue(DocumentHeaderKey.TotalDiscSumForSF)));
				}
				catch (Exception e)
				{
					Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_ErrorWArgs, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// ÍÄÑ ÷èñòûé ñî ñêèäêîé
		/// </summary>
		public Money SumTotalVAT
		{
			get
			{
				try
				{
					return new Money(Convert.ToDecimal(GetHeaderValue(DocumentHeaderKey.TotalDiscNDSSumForSF)));
				}
				catch (Exception e)
				{
					Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_ErrorWArgs, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Ñîâîêóïíàÿ ñêèäêà ïî äîêóìåíòó
		/// </summary>
		public Money DiscountSum
		{
			get
			{
				try
				{
					return new Money(Convert.ToDecimal(GetHeaderValue(DocumentHeaderKey.TotalDiscSum)));
				}
				catch (Exception e)
				{
					Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_ErrorWArgs, Session.CurUser.UserID));
					throw;
				}
			}
		}

		/// <summary>
		/// Ñóììà, êîòîðàÿ áóäåò âîçâðàùåíà ïîêóïàòåëþ
		/// </summary>
		public Money RefundPackageSum
		{
			get
			{
				try
				{
					// An empty header reads as 0 instead of failing the decimal conversion.
					if (IsHeaderValueEmpty(DocumentHeaderKey.PackageRefundSum))
						return new Money(0);
					return new Money(Convert.ToDecimal(GetHeaderValue(DocumentHeaderKey.PackageRefundSum)));
				}
				catch (Exception e)
				{
					Log.Write(e, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_ErrorWArgs, Session.CurUser.UserID));
					throw;
				}
			}
			set
			{
				// The setter checks only the modify permission and then stores the decimal amount
				// of the Money value.
				DemandModifyPermission();
                SetHeaderValue(DocumentHeaderKey.PackageRefundSum, value.DecimalAmount);
			}
		}

		#endregion

		#region Ñïðàâî÷íûå äàííûå ïî ÷åêó, îñíîâàíèÿì ïëàòåæà

		/// <summary>
		/// Íîìåð ÷åêà
		/// </summary>
		public string ParentPaymentDocNum
		{
			get
			{
				// An empty header reads as an empty string. The setter stores null as an empty
				// string.
				if (IsHeaderValueEmpty(DocumentHeaderKey.ParentPaymentDocNum))
					return "";
				else
					return GetHeaderStringValue(DocumentHeaderKey.ParentPaymentDocNum);
			}
			private set
			{
				if (value == null)
					SetHeaderValue(DocumentHeaderKey.ParentPaymentDocNum, "");
				else
					SetHeaderValue(DocumentHeaderKey.ParentPaymentDocNum, value);
			}
		}

		/// <summary>
		/// Äàòà ÷åêà
		/// </summary>
		public DateTime? ParentPaymentDocDate
		{
			get
			{
				// An empty header reads as null. The setter writes DBNull for null and the
				// ToLogDate string otherwise.
				if (IsHeaderValueEmpty(DocumentHeaderKey.ParentPaymentDocDate))
					return null;
				else
					return DateTimeHelper.LogToDate(GetHeaderStringValue(DocumentHeaderKey.ParentPaymentDocDate));
			}
			private set
			{
				if (value.HasValue)
					SetHeaderValue(DocumentHeaderKey.ParentPaymentDocDate, DateTimeHelper.ToLogDate(value.Value));
				else
					SetHeaderValue(DocumentHeaderKey.ParentPaymentDocDate, DBNull.Value);
			}
		}

		/// <summary>
		/// Òèï îïëàòû
		/// </summary>
		public PaymentAccountType PaymentAccountType
		{
			// The setter stores the enum as an int. The getter reads it back as a string and
			// converts it with Enum.Parse, which accepts numeric strings and ignores case.
			get { return (PaymentAccountType)Enum.Parse(typeof(PaymentAccountType), GetHeaderStringValue(DocumentHeaderKey.PaymentAccountType), true); }
			private set { SetHeaderValue(DocumentHeaderKey.PaymentAccountType, (int)value); }
		}

		/// <summary>
		/// Ìàðêåò-öåíà
		/// </summary>
		public PrcLevel PrcLevel
		{
			get 
			{
				// Loaded lazily with LoadAlive from the PriceLevel header ID and cached. A null
				// cache with an empty header returns null.
				if (prcLevel == null && !IsHeaderValueEmpty(DocumentHeaderKey.PriceLevel))
					prcLevel = PrcLevel.LoadAlive(Convert.ToInt32(GetHeaderValue(DocumentHeaderKey.PriceLevel)), Session);

				return prcLevel;
			}
			private set
			{
				prcLevel = value;
				if (value == null)
					SetHeaderValue(DocumentHeaderKey.PriceLevel, DBNull.Value);
				else
					SetHeaderValue(DocumentHeaderKey.PriceLevel, value.PrcLevelID);
			}
		}

		#endregion

		public override void CheckRequiredFieldsValue()
		{
			// The base checks run first. Then the firm name, tax ID and registry number must each
			// be non-blank after Trim, tested in that order, so the first blank one decides which
			// error is raised.
			base.CheckRequiredFieldsValue();

			if (CompanyName.Trim() == "")
				throw new DocumentException(CultureStrings.DocCompanyIsEmpty);

			if (CompanyTaxIdentNum.Trim() == "")
				throw new DocumentException(CultureStrings.CompanyTaxIdentNumIsEmpty);

			if (CompanyRegistryNum.Trim() == "")
				throw new DocumentException(CultureStrings.CompanyRegistryNumIsEmpty);
		}

		internal override bool UseVAT
		{
			// Tax bills always report that VAT applies.
			get { return true; }
		}

		#region methods

		private void SetWarehouse(Warehouse warehouse)
		{
			// Updates the cached field and the WarehouseID header together, so PrimaryWarehouse
			// and the stored ID agree.
			this.warehouse = warehouse;
			SetHeaderValue(DocumentHeaderKey.WarehouseID, warehouse.WarehouseID);
		}

		/// <summary>
		/// Òèï (âèä) äîêóìåíòà îñíîâàíèÿ ñîçäàíèÿ øèðàéòåëÿ. 
		/// Íåèíèöèàëèçèðîâàííûé ýêçåìïëÿð - åñëè äàííûé äîêóìåíò îáîéäåòñÿ áåç îñíîâàíèÿ íàêëàäíîé.
		/// </summary>
		private Nullable<DocumentType> ParentDocType
		{
			get
			{
				Nullable<DocumentType> result;
				try
				{
					// An empty header yields null. Otherwise the string is converted to an int and
					// cast to DocumentType; for example, "3" becomes (DocumentType)3.
					result = IsHeaderValueEmpty(DocumentHeaderKey.ParentDocType) ? (DocumentType?)null
						: (DocumentType)Convert.ToInt32(GetHeaderStringValue(DocumentHeaderKey.ParentDocType));
				}
				catch (Exception ex)
				{
					Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_ErrorWArgs, Session.CurUser.UserID));
					throw;
				}
				return result;
			}
		}
		#endregion

		#region Äîáàâëåíèå äîïîëíèòåëüíûõ ðåêâèçèòîâ ê Íàèì.äîêóìåíòà

		/// <summary>
		/// Äîáàâëÿåò äëÿ îáúåêòà äîêóìåíòà íåîáõîäèìûå ïîëÿ ãîëîâû. 
		/// Íåîáõîäèìî äëÿ îáåñïå÷åíèÿ ñîâìåñòè-ìîñòè ñ äîêóìåíòàìè ñîçäàâàâøèìè äî ââåäåíèÿ ýêîíîìè÷åñêèõ îðãàíèçàöèé.
		/// Äîêóìåíòû ñîçäàâàâøèåñÿ äî çàêðûòèÿ takeTaxBillWOBill ñîäåðæàò è âñïîìîãàòåëüíûå ïîëÿ.
		/// </summary>
		private void AddDefaultRequiredFields()
		{
			// Each header key that is missing gets a default: DBNull for IDs and text, 0 for money
			// totals, and the session's currency name for the currency. Keys that already exist
			// keep their stored values.
			if (!IsHeaderFieldExists(DocumentHeaderKey.CompanyID))
				SetHeaderValue(DocumentHeaderKey.CompanyID, DBNull.Value);
			if (!IsHeaderFieldExists(DocumentHeaderKey.CompanyFirmName))
				SetHeaderValue(DocumentHeaderKey.CompanyFirmName, DBNull.Value);
			if (!IsHeaderFieldExists(DocumentHeaderKey.CompanyCertificateNum))
				SetHeaderValue(DocumentHeaderKey.CompanyCertificateNum, DBNull.Value);
			if (!IsHeaderFieldExists(DocumentHeaderKey.CompanyJuridicalAddress))
				SetHeaderValue(DocumentHeaderKey.CompanyJuridicalAddress, DBNull.Value);
			if (!IsHeaderFieldExists(DocumentHeaderKey.CompanyPhones))
				SetHeaderValue(DocumentHeaderKey.CompanyPhones, DBNull.Value);
			if (!IsHeaderFieldExists(DocumentHeaderKey.CompanyRegistryNum))
				SetHeaderValue(DocumentHeaderKey.CompanyRegistryNum, DBNull.Value);
			if (!IsHeaderFieldExists(DocumentHeaderKey.CompanyTaxIdentNum))
				SetHeaderValue(DocumentHeaderKey.CompanyTaxIdentNum, DBNull.Value);
			if (!IsHeaderFieldExists(DocumentHeaderKey.WarehouseID))
				SetHeaderValue(DocumentHeaderKey.WarehouseID, DBNull.Value);
			if (!IsHeaderFieldExists(DocumentHeaderKey.DocSubType))
				SetHeaderValue(DocumentHeaderKey.DocSubType, DBNull.Value);
			if (!IsHeaderFieldExists(DocumentHeaderKey.TotalSum))
				SetHeaderValue(DocumentHeaderKey.TotalSum, 0);
			if (!IsHeaderFieldExists(DocumentHeaderKey.TotalDiscNDSSum))
				SetHeaderValue(DocumentHeaderKey.TotalDiscNDSSum, 0);
			if (!IsHeaderFieldExists(DocumentHeaderKey.TotalDiscSumForSF))
				SetHeaderValue(DocumentHeaderKey.TotalDiscSumForSF, 0);
			if (!IsHeaderFieldExists(DocumentHeaderKey.TotalDiscNDSSumForSF))
				SetHeaderValue(DocumentHeaderKey.TotalDiscNDSSumForSF, 0);
			if (!IsHeaderFieldExists(DocumentHeaderKey.TotalDiscSum))
				SetHeaderValue(DocumentHeaderKey.TotalDiscSum, 0);
			if (!IsHeaderFieldExists(DocumentHeaderKey.DocCurrencyName))
				SetHeaderValue(DocumentHeaderKey.DocCurrencyName, Session.EnviromentSettings.CurrencyName);
			if (!IsHeaderFieldExists(DocumentHeaderKey.ParentDocID))
				SetHeaderValue(DocumentHeaderKey.ParentDocID, DBNull.Value);
			if (!IsHeaderFieldExists(DocumentHeaderKey.ParentDocNumber))
				SetHeaderValue(DocumentHeaderKey.ParentDocNumber, DBNull.Value);
			if (!IsHeaderFieldExists(DocumentHeaderKey.ParentDocType))
				SetHeaderValue(DocumentHeaderKey.ParentDocType, DBNull.Value);
			if (!IsHeaderFieldExists(DocumentHeaderKey.ParentPaymentDocNum))
				SetHeaderValue(DocumentHeaderKey.ParentPaymentDocNum, DBNull.Value);
			if (!IsHeaderFieldExists(DocumentHeaderKey.ParentPaymentDocDate))
				SetHeaderValue(DocumentHeaderKey.ParentPaymentDocDate, DBNull.Value);
			if (!IsHeaderFieldExists(DocumentHeaderKey.PackageRefundSum))
				SetHeaderValue(DocumentHeaderKey.PackageRefundSum, 0);
			if (!IsHeaderFieldExists(DocumentHeaderKey.PriceLevel))
				SetHeaderValue(DocumentHeaderKey.PriceLevel, DBNull.Value);
			if (!IsHeaderFieldExists(DocumentHeaderKey.PaymentAccountType))
				SetHeaderValue(DocumentHeaderKey.PaymentAccountType, DBNull.Value);
		}
		#endregion

		/// <summary>
		/// Ñîçäàòü ðåêâèçèò îïëàòû íàëîãîâîé íàêëàäíîé (DocHead.PaymentType.Acc) 
		/// ïî ïåðå÷íþ òèïîâ îïëàò â ÷åêå
		/// </summary>
		/// <param name="paymentTypeList">Ïåðå÷åíü òèïîâ îïëàò â ÷åêå</param>
		/// <returns>Ðàçðåøåííûé òèï îïëàòû ÍÍ</returns>
		private static PaymentAccountType CreateTaxBillPaymentType(ReceiptPaymentType[] paymentTypeList)
		{
			#region invalid args

			// Åñëè íå óêàçàíû òèïû îïëàò â ÷åêå
			if (paymentTypeList.Length == 0)
				throw new DocumentException(CultureStrings.ReceiptPaymentTypeNotSpecified);
			#endregion

			#region log
			// Builds a log string of the numeric codes, such as "PaymentTypes: '0' '2' ", and sets
			// one flag per payment kind found in the list.
			string logValue = "PaymentTypes: ";
			bool credit = false;
			bool cash = false;
			bool card = false;
			bool noFiscal = false;
			bool bonus = false;

			foreach (ReceiptPaymentType paymentType in paymentTypeList)
			{
				logValue += string.Format("'{0}' ", (int)paymentType);
				if (paymentType == ReceiptPaymentType.Bonus)
					bonus = true;
				if (paymentType == ReceiptPaymentType.Card)
					card = true;
				if (paymentType == ReceiptPaymentType.Cash)
					cash = true;
				if (paymentType == ReceiptPaymentType.Credit)
					credit = true;
				if (paymentType == ReceiptPaymentType.NoFiscal)
					noFiscal = true;
			}

			#region compiled rules

				// 1. Åñëè ïëàòåæ íåôèñêàëüíîãî òèïà òî ðàçðåøåíà òîëüêî îäíà îïëàòà
				if (noFiscal)
					throw new DocumentException(CultureStrings.TaxBillInvalidReceiptPaymentType);

				// 2. Åñëè ðàçðåøåíû íàëè÷íûå òî êðåäèòíûå ðàçðåøåíû òîëüêî ñ íàëè÷íûìè
				if (cash)
					if (card)
						throw new DocumentException(CultureStrings.TaxBillReceiptCashCardPayment);

				// 3. Åñëè ðàçðåøåíû êðåäèòíûå òî êðåäèòíûå ðàçðåøåíû òîëüêî ñ íàëè÷íûìè
				if (credit)
					if (card)
						throw new DocumentException(CultureStrings.TaxBillReceiptCreditCardPayment);

			#endregion

			// Åñëè èìåþòñÿ íàëè÷íûå ïëàòåæè, òî ôîðìèðóåòñÿ íàëè÷íûé
			if (cash)
				return PaymentAccountType.CashAccount;

			// Åñëè èìåþòñÿ ïëàòåæè ïî áåçíàëó, òî ôîðìèðóåòñÿ áåçíàëè÷íûé
			if (card)
				return PaymentAccountType.CheckingAccount;

			// Åñëè èìåþòñÿ êðåäèòíûå, òî ÍÍ ïî áåçíàëó.
			if (credit)
				return PaymentAccountType.CashAccount;

			// Bonus is accepted only as the sole entry. [Bonus] gives CashAccount, while [Bonus,
			// Bonus] or [Bonus, None] reach the error below.
			if (paymentTypeList.Length == 1)
			{
				// Åñëè èìååòñÿ îïëàòà áîíóñîì, òî ÍÍ ïî áåçíàëè÷íîìó ðàñ÷åòó
				if (bonus)
					return PaymentAccountType.CashAccount;
			}

			// The collected codes are logged before the throw, so the rejected combination can be
			// seen in the log.
			Log.Write(CultureStrings.TaxBillInvalidReceiptPaymentType + logValue, Log.MessageType.Error);

			throw new DocumentException(CultureStrings.TaxBillInvalidReceiptPaymentType);
			#endregion
		}

		#region Types
		/// <summary>
		/// The values are explicit, and these numbers are what the log string records through the
		/// int cast.
		/// </summary>
		private enum ReceiptPaymentType
		{
			None = 5,
			Cash = 0,
			Card = 1,
			Bonus = 2,
			Credit = 3,
			NoFiscal = 4,
		}
		#endregion

		private void SetCompany(Company company)
		{
			if (company == null)
			{
				// A null company blanks every requisite and clears the CompanyID, which makes
				// AllowModifyCompanyData true again whenever the company itself may change.
				SetHeaderValue(DocumentHeaderKey.CompanyID, null);
                SetHeaderValue(DocumentHeaderKey.CompanyFirmName, "");
                SetHeaderValue(DocumentHeaderKey.CompanyCertificateNum, "");
                SetHeaderValue(DocumentHeaderKey.CompanyJuridicalAddress, "");
                SetHeaderValue(DocumentHeaderKey.CompanyPhones, "");
                SetHeaderValue(DocumentHeaderKey.CompanyRegistryNum, "");
                SetHeaderValue(DocumentHeaderKey.CompanyTaxIdentNum, "");
				return;
			}

			// The company is validated before any header is written. If CheckCompany throws, the
			// document keeps its previous requisites.
			DomainDocumentHelper.CheckCompany(company);
            SetHeaderValue(DocumentHeaderKey.CompanyID, company.CompanyID);
            SetHeaderValue(DocumentHeaderKey.CompanyFirmName, company.CompanyName);
            SetHeaderValue(DocumentHeaderKey.CompanyCertificateNum, company.CertificateNum);
            SetHeaderValue(DocumentHeaderKey.CompanyJuridicalAddress, company.JuridicalAddress);
            SetHeaderValue(DocumentHeaderKey.CompanyPhones, company.Phones);
            SetHeaderValue(DocumentHeaderKey.CompanyRegistryNum, company.RegistryNum);
            SetHeaderValue(DocumentHeaderKey.CompanyTaxIdentNum, company.TaxIdentNum);
		}

		private void CheckCompanyChange()
		{
			// Throws a DocumentException naming the document kind and number when a parent
			// document is linked.
			if (AllowChangeCompany)
				return;

			string errorMessage = string.Format(CultureStrings.CompanyChangeProhibited, DocumentHelper.GetDocName(DocType), DocNumber);
			throw new DocumentException(errorMessage);
		}

		private void CheckCompanyParameterChange()
		{
			// Throws when a parent is linked or a CompanyID is set, because the requisites then
			// come from the selected company.
			if (AllowModifyCompanyData)
				return;

			string errorMessage = string.Format(CultureStrings.CompanyParameterChangeProhibited, DocumentHelper.GetDocName(DocType), DocNumber);
			throw new DocumentException(errorMessage);
		}

		private string GetCompanyParameter(DocumentHeaderKey key)
		{
			try
			{
				// Failures are logged without extra log info and then rethrown.
				return GetHeaderStringValue(key);
			}
			catch (Exception e)
			{
				Log.Write(e, null);
				throw;
			}
		}

		private void ChangeCompanyParameter(DocumentHeaderKey key, string value)
		{
			try
			{
				// Same check order as the Company setter: permission, modifiability, then whether
				// requisites may be hand-edited. Only then is the value stored.
				DemandModifyPermission();
				CheckModifiable();
				CheckCompanyParameterChange();

				SetHeaderValue(key, value);
			}
			catch (PermissionException ex)
			{
				Log.Write(ex, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_NotFoundWArgs, Session.CurUser.UserID));
				throw;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.TaxBillLoadDocument_ErrorWArgs, Session.CurUser.UserID));
				throw;
			}
		}

		protected override void CheckDocItems()
		{
			// A null item collection means the items were never loaded, so there is nothing to
			// check.
			if (documentItems == null)
				return;

			foreach (GoodItem goodItem in DocumentItems)
			{
				// Each line's SumVAT must be at least its Discount. For example, SumVAT 10 with
				// Discount 12 throws, and the error names the first such article.
				if (goodItem.SumVAT < goodItem.Discount)
					throw new DocumentException(string.Format(CultureStrings.DiscSumTooBig, goodItem.ArtName));
			}
		}
	}
}
