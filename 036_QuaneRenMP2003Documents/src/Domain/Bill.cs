/*
 * Abstract goods document that keeps its company, warehouse, price level, currency, payment scheme
 * and money totals in header fields. The constructor first makes sure each of these header fields
 * exists with a default. It then loads the company and warehouse from their stored IDs and fills
 * or loads the items. Next it recalculates the totals, and last it clears the change flag. The
 * warehouse and company setters check permission and modifiability before they update both the
 * cached object and its header ID. The price level is loaded lazily from its header ID, and the
 * total properties convert header values to Money, logging and rethrowing any failure.
 */
using System;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Documents.Gateways;


namespace QuaneRen.MP2003.Documents.Domain
{
    public abstract class Bill : GoodDocument
    {
        /// <summary>
        /// Cached object for the WarehouseID header, kept in step by the Warehouse setter.
        /// </summary>
        private Warehouse warehouse;
        
        /// <summary>
        /// Cached object for the CompanyID header, kept in step by the Company setter.
        /// </summary>
        private Company company;
        
        /// <summary>
        /// Stays null until the PrcLevel getter first loads it or the protected setter assigns it.
        /// </summary>
        private PrcLevel prcLevel;
        
        protected Bill(DocumentDataSet inputDataSet, bool itemsLoaded, Session session) : base(inputDataSet, true, session)
        {
            // Must run before the ID lookups below, so that every header key they read already
            // exists, even when it holds only DBNull.
            this.AddDefaultRequiredFields();
            if (!this.IsHeaderValueEmpty(DocumentHeaderKey.CompanyID))
                this.company = Company.Load(Convert.ToInt32(this.GetHeaderValue(DocumentHeaderKey.CompanyID)), session);
            if (!this.IsHeaderValueEmpty(DocumentHeaderKey.WarehouseID))
                this.warehouse = Warehouse.Load(Convert.ToInt32(this.GetHeaderValue(DocumentHeaderKey.WarehouseID)), session);
            // When items came with the data set they are taken from it; otherwise they are loaded,
            // and either way the totals are recomputed.
            if (itemsLoaded)
            {
                this.SetDocumentItems(inputDataSet);
                this.RecalculateSum();
            }
            else
                this.LoadAndRecalculateSum();
            // The defaults and the recalculation above write header values, so the change flag is
            // cleared to keep a freshly built bill from counting as edited.
            this.ClearChanged();
        }
        
        /// <summary>
        /// Asks the helper for this bill's child document of the Expenditure type and casts it,
        /// with loadItems passed through to decide whether its items are loaded.
        /// </summary>
        public Expenditure FindExpenditure (bool loadItems)
        {
            return (Expenditure)DomainDocumentHelper.FindChildDocument(this, DocumentType.Expenditure, loadItems, this.Session);
        }
        
        public override Warehouse PrimaryWarehouse
        {
            get
            {
                // Goes through the virtual Warehouse property, so a subclass override of Warehouse
                // also changes the primary warehouse.
                return this.Warehouse;
            }
        }
        
        public virtual Warehouse Warehouse
        {
            get
            {
                return this.warehouse;
            }
            set
            {
                // Permission and modifiability are checked before anything is written, so a
                // refused change leaves both the field and the header unchanged.
                this.DemandModifyPermission();
                this.CheckModifiable();
                this.warehouse = value;
                // A null warehouse is stored as DBNull in the header, which
                // CheckRequiredFieldsValue later rejects.
                if (value != null)
                    this.SetHeaderValue(DocumentHeaderKey.WarehouseID, value.WarehouseID);
                else
                    this.SetHeaderValue(DocumentHeaderKey.WarehouseID, DBNull.Value);
            }
        }
        
        public virtual Company Company
        {
            get
            {
                return this.company;
            }
            set
            {
                try
                {
                    DemandModifyPermission();
                    CheckModifiable();
                    if (value != null)
                    {
                        // The company is validated before the header is written, and the field is
                        // assigned last, so a failed check or write keeps the previous company.
                        DomainDocumentHelper.CheckCompany(value);
                        SetHeaderValue(DocumentHeaderKey.CompanyID, value.CompanyID);
                    }
                    else
                        SetHeaderValue(DocumentHeaderKey.CompanyID, DBNull.Value);
                    this.company = value;
                }
                catch (PermissionException ex)
                {
                    Log.Write(ex, Log.MessageType.NoPermission, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.NoPermission, Session.CurUser.UserID));
                    throw;
                }
                catch (Exception ex)
                {
                    Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error, Session.CurUser.UserID));
                    throw;
                }
            }
        }
        
        public PrcLevel PrcLevel
        {
            get
            {
                // Lazy load: once prcLevel is cached, later reads return it without looking at the
                // header again.
                if (this.prcLevel == null && !this.IsHeaderValueEmpty(DocumentHeaderKey.PrcLevelID))
                    this.prcLevel = PrcLevel.Load(Convert.ToInt32(this.GetHeaderValue(DocumentHeaderKey.PrcLevelID)), this.Session);
                return this.prcLevel;
            }
            // Unlike Warehouse and Company, this setter checks neither permission nor
            // modifiability.
            protected set
            {
                this.prcLevel = value;
                if (value != null)
                    this.SetHeaderValue(DocumentHeaderKey.PrcLevelID, value.PrcLevelID);
                else
                    this.SetHeaderValue(DocumentHeaderKey.PrcLevelID, DBNull.Value);
            }
        }
        
        public Money Sum
        {
            get
            {
                try
                {
                    // The constructor defaults this header to 0, but a DBNull value here would
                    // make Convert.ToDecimal throw, and the exception is logged and rethrown.
                    return new Money(Convert.ToDecimal(this.GetHeaderValue(DocumentHeaderKey.Sum)));
                }
                catch (Exception ex)
                {
                    Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error, Session.CurUser.UserID));
                    throw;
                }
            }
        }
        
        public Money SumVAT
        {
            get
            {
                try
                {
                    return new Money(Convert.ToDecimal(this.GetHeaderValue(DocumentHeaderKey.SumVAT)));
                }
                catch (Exception ex)
                {
                    Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error, Session.CurUser.UserID));
                    throw;
                }
            }
        }
        
        public Money SumTotal
        {
            get
            {
                try
                {
                    return new Money (Convert.ToDecimal(this.GetHeaderValue(DocumentHeaderKey.SumTotal)));
                }
                catch (Exception ex)
                {
                    Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error, Session.CurUser.UserID));
                    throw;
                }
            }
        }
        
        public Money SumTotalVAT
        {
            get
            {
                try
                {
                    return new Money (Convert.ToDecimal (this.GetHeaderValue (DocumentHeaderKey.SumTotalVAT)));
                }
                catch (Exception ex)
                {
                    Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error, Session.CurUser.UserID));
                    throw;
                }
            }
        }

        public Money DiscountSum
        {
            get
            {
                try
                {
                    return new Money (Convert.ToDecimal (this.GetHeaderValue (DocumentHeaderKey.DiscountsSum)));
                }
                catch (Exception ex)
                {
                    Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error, Session.CurUser.UserID));
                    throw;
                }
            }
        }
        
        /// <summary>
        /// The base checks run first, then warehouse, company and company validity, then price
        /// level; the first missing value throws a DocumentException.
        /// </summary>
        public override void CheckRequiredFieldsValue()
        {
            base.CheckRequiredFieldsValue();

            if (this.Warehouse == null)
                throw new DocumentException(CultureStrings.DocWarehouseIsEmpty);
            if (this.Company == null)
                throw new DocumentException(CultureStrings.DocCompanyIsEmpty);
            DomainDocumentHelper.CheckCompany(this.Company);

            // Reading PrcLevel here may load it from the database through its header ID.
            if (this.PrcLevel == null)
                throw new DocumentException(CultureStrings.DocPrcLevelIsEmpty);
        }
        
        public String DocCurrencyName
        {
            // Defaults to the session's currency name when the header is first created.
            get { return this.GetHeaderStringValue (DocumentHeaderKey.CurrencyName); }
            protected set { this.SetHeaderValue(DocumentHeaderKey.CurrencyName, value); }
        }
        
        public PaymentSchemeType PaymentSchemeType
        {
            get 
            {
                try
                {
                    // The header is read as a string and parsed to an int before the cast, so a
                    // non-numeric value throws, is logged and is rethrown.
                    return (PaymentSchemeType)Convert.ToInt32(this.GetHeaderStringValue(DocumentHeaderKey.PaymentSchemeTypeID));
                }
                catch (Exception ex)
                {
                    Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error, Session.CurUser.UserID));
                    throw;
                }
            }
            protected set 
            {
                try
                {
                    // The enum is stored as its integer value, which the getter parses back.
                    this.SetHeaderValue(DocumentHeaderKey.PaymentSchemeTypeID, (int)(value));
                }
                catch (Exception ex)
                {
                    Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DocManager.Error, Session.CurUser.UserID));
                    throw;
                }
            }
        }
        
        internal override bool UseVAT
        {
            // Bills always report that VAT is used.
            get { return true; }
        }

        #region ;
        /// <summary>
        /// Adds only missing header keys, so values already present in the input data set are never
        /// overwritten. IDs and the payment date default to DBNull, the five money totals default
        /// to 0, and the currency name is taken from the session settings.
        /// </summary>
        private void AddDefaultRequiredFields()
        {
            DocumentHeaderKey headerKey;
            
            headerKey = DocumentHeaderKey.CompanyID;
            if (!IsHeaderFieldExists(headerKey))
                this.SetHeaderValue(headerKey, DBNull.Value);
            
            headerKey = DocumentHeaderKey.PaymentDate;
            if (!IsHeaderFieldExists(headerKey))
                this.SetHeaderValue(headerKey, DBNull.Value);
            
            headerKey = DocumentHeaderKey.Sum;
            if (!IsHeaderFieldExists(headerKey))
                this.SetHeaderValue(headerKey, 0);
            
            headerKey = DocumentHeaderKey.SumVAT;
            if (!IsHeaderFieldExists(headerKey))
                this.SetHeaderValue(headerKey, 0);
            
            headerKey = DocumentHeaderKey.SumTotal;
            if (!IsHeaderFieldExists(headerKey))
                this.SetHeaderValue(headerKey, 0);
            
            headerKey = DocumentHeaderKey.SumTotalVAT;
            if (!IsHeaderFieldExists(headerKey))
                this.SetHeaderValue(headerKey, 0);
            
            headerKey = DocumentHeaderKey.DiscountsSum;
            if (!IsHeaderFieldExists(headerKey))
                this.SetHeaderValue(headerKey, 0);
            
            headerKey = DocumentHeaderKey.CurrencyName;
            if (!IsHeaderFieldExists(headerKey))
                this.SetHeaderValue(headerKey, this.Session.EnviromentSettings.CurrencyName);
            
            headerKey = DocumentHeaderKey.WarehouseID;
            if (!IsHeaderFieldExists(headerKey))
                this.SetHeaderValue(headerKey, DBNull.Value);
            
            headerKey = DocumentHeaderKey.PrcLevelID;
            if (!IsHeaderFieldExists(headerKey))
                this.SetHeaderValue(headerKey, DBNull.Value);

            headerKey = DocumentHeaderKey.PaymentSchemeTypeID;
            if (!IsHeaderFieldExists(headerKey))
                this.SetHeaderValue(headerKey, DBNull.Value);
        }
        #endregion;
    }
}
