/*
 * Provides the shared base for online article services: it keeps key/value settings in a DataTable
 * saved to an XML file, checks an entered phone number and payment sum, and splits a payment into
 * markup, partner commission and card amounts, which it stores in the transaction's ExtParameters.
 * GetTransactionInfo and RunTransaction both load the settings lazily and run the presetSettings
 * hook. They then dispatch on workMode to protected virtual methods that subclasses override. A
 * failed settings load leaves the table null, so later calls read the file again. The workMode
 * field starts as Mixed, which both dispatchers reject, so a subclass must set it.
 */
#region

using System;
using System.Data;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices;
using static QuaneRen.MP2003.Globals.SyncConst.NumProperty;
using static QuaneRen.MP2003.Globals.SyncConst.StrProperty;
using STR_ARTPACK = QuaneRen.MP2003.Globals.SyncConst.StrProperty.PropertyKey;
using NUM_ARTPACK = QuaneRen.MP2003.Globals.SyncConst.NumProperty.PropertyKey;
using QuaneRen.Globals.Units;

#endregion

namespace QuaneRen.OnlineArticleServices
{
    public abstract class OnlineArticleServicesBase : IOnlineArticleService
    {
        /// <summary>
        /// A subclass must give this a non-empty value, because the ServiceName getter throws while
        /// it still holds the empty string that the constructor assigns.
        /// </summary>
        protected string serviceName;
        /// <summary>
        /// This relative name is passed to ReadXml and WriteXml, so the file is resolved against
        /// the process's current directory.
        /// </summary>
        protected string fileSettingsName;
        /// <summary>
        /// Holds one row per setting. It is null until the file is first loaded or a table is
        /// created, and it is set back to null when reading fails, so the next access tries the
        /// file again.
        /// </summary>
        DataTable tbSettings;
        readonly string tbFieldSettingsKey;
        readonly string tbFieldSettingsValue;

        /// <summary>
        /// Digits go wherever the mask has xSymbol, and every other character must match exactly.
        /// The number's length must also equal the mask's length.
        /// </summary>
        protected string phoneMask;
        /// <summary>
        /// Only the first character is used, and an empty value falls back to 'X'.
        /// </summary>
        protected string xSymbol;
        protected string summMask;
        
        /// <summary>
        /// This field is never assigned here, so it stays Mixed (0), which both dispatchers reject,
        /// unless a subclass sets it first.
        /// </summary>
        protected WorkMode workMode;

        protected OnlineArticleServicesBase()
        {
            serviceName = "";
            fileSettingsName = "MPService.xml";
            tbFieldSettingsKey = "SettingsKey";
            tbFieldSettingsValue = "SettingsValue";

            phoneMask = "+380XX-XXXXXXX";
            xSymbol = "X";
            summMask = "X.XX";
        }

        #region IOnlineArticleService Members

        public string ServiceName
        {
            get
            {
                if (serviceName.Length == 0)
                    throw new MPCashDeskException(CultureStrings.ServiceNameIsEmpty);
                return serviceName;
            }
        }

        public abstract bool IsServiceSupportCancelTransaction(string serviceId);

        /// <summary>
        /// Settings are loaded first, so an unreadable settings file surfaces as CanNotLoadSettings
        /// before the mode is checked.
        /// </summary>
        public virtual OnlineArticleTransactionInfo GetTransactionInfo(string serviceId)
        {
            loadTableSettingsIfIsNull();
            switch (workMode)
            {
                case WorkMode.PrintReFillKey:
                    return getPrintReFillTransactionInfo(serviceId);
                case WorkMode.DirectReFillAccount:
                    return getDirectReFillTransactionInfo(serviceId);
                default:
                    throw new MPCashDeskException(CultureStrings.ModeIsNotImplemented);
            }
        }

        /// <summary>
        /// This method is empty by default, and overrides decide what gets validated.
        /// </summary>
        public virtual void CheckTransactionInfo(OnlineArticleTransactionInfo transactionInfo)
        {
        }

        /// <summary>
        /// Uses the same lazy load and preset as GetTransactionInfo, then hands the transaction to
        /// the override for the current mode.
        /// </summary>
        public virtual OnlineArticleTransactionResult RunTransaction(OnlineArticleTransactionInfo transactionInfo)
        {
            loadTableSettingsIfIsNull();
            switch (workMode)
            {
                case WorkMode.DirectReFillAccount:
                    return directReFillAccaunt(transactionInfo);
                case WorkMode.PrintReFillKey:
                    return printReFill(transactionInfo);
                default:
                    throw new MPCashDeskException(CultureStrings.ModeIsNotImplemented);
            }
        }

        public abstract void CancelTransaction(OnlineArticleTransactionResult transactionResult);

        /// <summary>
        /// If the file cannot be read, this applies presetDafaultSettings and returns false instead
        /// of throwing. The table stays null, so later lazy loads read the file again.
        /// </summary>
        public bool LoadSettings()
        {
            bool isLoaded = false;

            try
            {
                loadTableSettings();
                isLoaded = true;
            }
            catch (Exception)
            {
                presetDafaultSettings();
            }
            return isLoaded;
        }

        /// <summary>
        /// Writes the rows held in memory, and creates an empty table first if none exists. After a
        /// failed load, the file is therefore overwritten with only the keys set since then.
        /// </summary>
        public void SaveSettings()
        {
            saveTableSettinfgs();
        }

        #endregion

        void createTableSttings()
        {
            tbSettings = new DataTable("tbSettings");
            tbSettings.Columns.Add(tbFieldSettingsKey, typeof(string));
            // The value column is typed object, so settings of any type share one table.
            tbSettings.Columns.Add(tbFieldSettingsValue, typeof(object));
        }

        protected virtual void presetDafaultSettings()
        {
        }

        protected virtual void presetSettings()
        {
        }

        protected void loadTableSettings()
        {
            createTableSttings();

            try
            {
                tbSettings.ReadXml(fileSettingsName);
            }
            catch (Exception ex)
            {
                // Dropping the partly built table makes getSetting and loadTableSettingsIfIsNull
                // read the file again rather than work from an empty table.
                tbSettings = null;
                throw new MPCashDeskException(CultureStrings.CanNotLoadSettings, ex);
            }            
        }

        protected void loadTableSettingsIfIsNull()
        {
            if (tbSettings == null)
                loadTableSettings();
            // Runs on every call, not only after a fresh load, so overrides must cope with being
            // called repeatedly.
            presetSettings();
        }

        protected void saveTableSettinfgs()
        {
            if (tbSettings == null)
                createTableSttings();

            try
            {
                tbSettings.WriteXml(fileSettingsName);
            }
            catch (Exception ex)
            {
                throw new MPCashDeskException(CultureStrings.CanNotSaveSettings, ex);
            }
        }

        protected object getSetting(string settingsKey)
        {
            object resSetting = null;
            
            if (tbSettings == null)
                loadTableSettings();
            // Single quotes are doubled to escape them in the filter expression, and a null key is
            // looked up as empty. A missing key yields null, and when keys repeat the first row
            // wins.
            DataRow[] resRows = tbSettings.Select(tbFieldSettingsKey + "='" + (settingsKey ?? string.Empty).Replace("'", "''") + "'");
            if (resRows.Length > 0)
                resSetting = resRows[0][tbFieldSettingsValue];

            return resSetting;
        }

        protected void setSetting(string settingsKey, object value)
        {
            // Creates an empty table without reading the file, so keys already saved on disk are
            // not merged in.
            if (tbSettings == null)
                createTableSttings();

            // Keys are compared by exact string equality. A matching row is updated in place;
            // otherwise a new row is appended.
            foreach (DataRow row in tbSettings.Rows)
                if (row[tbFieldSettingsKey].ToString() == settingsKey)
                {
                    row[tbFieldSettingsValue] = value;
                    return;
                }

            DataRow newRow = tbSettings.NewRow();
            newRow[tbFieldSettingsKey] = settingsKey;
            newRow[tbFieldSettingsValue] = value;
            tbSettings.Rows.Add(newRow);
        }

        protected void checkPhoneNumber(string phoneNumber)
        {
            // With the default mask '+380XX-XXXXXXX' (14 characters), '+38050-1234567' passes,
            // '+38150-1234567' fails at the fourth character, and any 13-character input fails
            // here.
            if (phoneNumber.Length != phoneMask.Length)
                throw new MPCashDeskException(CultureStrings.IncorrectSetPhoneNumber);
            char symX = 'X';
            if (xSymbol.Length > 0)
                symX = xSymbol[0];
            for (int i = 0, phoneLen = phoneMask.Length; i < phoneLen; i++)
                if (phoneMask[i] != symX)
                {
                    if (phoneNumber[i] != phoneMask[i])
                        throw new MPCashDeskException(
                            CultureStrings.IncorrectSetPhoneNumber);
                }
                else
                {
                    try
                    {
                        // Parsing a single character succeeds only for a digit. The result is
                        // discarded, and any failure becomes IncorrectSetPhoneNumber.
                        Convert.ToInt32(phoneNumber[i].ToString());
                    }
                    catch (Exception)
                    {
                        throw new MPCashDeskException(
                            CultureStrings.IncorrectSetPhoneNumber);
                    }
                }
        }

        /// <summary>
        /// Returns the sum in kopecks, which must be a whole multiple of the article's price. The
        /// article must be stored in ExtParameters under ArtObject.
        /// </summary>
        protected int checkPaymentSum(string paymentSum, OnlineArticleTransactionInfo transactionInfo)
        {
            if (paymentSum == null)
                throw new MPCashDeskException(CultureStrings.CanNotSetPaymentSum);
            string strPaySum = paymentSum.Trim();
            if (strPaySum == string.Empty)
                throw new MPCashDeskException(CultureStrings.CanNotSetPaymentSum);
            // Commas become dots and the sum is parsed with the invariant culture, so either
            // separator is read as the decimal point whatever the current culture.
            strPaySum = strPaySum.Replace(",", ".");
            // After scaling by 100, any fraction of a kopeck is rounded to the nearest whole with
            // ties to even, so '0.125' yields 12.
            decimal pSum;

            try
            {
                pSum = Convert.ToDecimal(strPaySum, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                throw new MPCashDeskException(CultureStrings.IncorrectSetPaymentSum);
            }

            //Перевод в копейки
            //1.00 грн = 100 копеек
            pSum = Math.Round(pSum*100);
            
            object param;
            Article article;
            if (transactionInfo.ExtParameters.TryGetValue(ExtParameterKey.ArtObject, out param))
                article = (Article) param;
            else
                throw new MPCashDeskException(CultureStrings.CanNotGetArtObject);

            // For example, input '25,50' becomes 2550. With a price DecimalAmount of 50 the
            // quotient is 51 and 2550 is returned. With a price of 100 the quotient is 25.5, so
            // the sum is rejected and the message shows the price divided by 100.
            decimal resNumArt = pSum/article.Price.DecimalAmount;

            if (decimal.Subtract(resNumArt,decimal.Floor(resNumArt)) != 0)
                throw new MPCashDeskException(
                    string.Format(CultureStrings.PaySumMustBeDivisibleArtPrice,
                                  (article.Price.DecimalAmount/100)));

            return Convert.ToInt32(pSum);
        }

        /// <summary>
        /// Splits a payment into supplier, partner and card parts and writes each one into
        /// ExtParameters as Money, in integers on the same scale as Price.Amount. When
        /// amountAsPrice is set, the amount passed in is replaced by the article's price.
        /// </summary>
        protected void calcAllPaymentSum(int amountOfReplenishment, OnlineArticleTransactionInfo transactionInfo, bool amountAsPrice)
        {
            object param;
            Article article;
            if (transactionInfo.ExtParameters.TryGetValue(ExtParameterKey.ArtObject, out param))
                article = (Article)param;
            else
                throw new MPCashDeskException(CultureStrings.CanNotGetArtObject);

            if (amountAsPrice)
                amountOfReplenishment = article.Price.Amount;

            int amountToSupplier = 0;
            // A formula is '$' plus a fixed amount, or '%' plus a rate in hundredths of a percent,
            // and an empty string means no markup. For example, '%250' on 10000 gives 250 (2.5%,
            // rounded half to even), and '$200' gives 200.
            string markupFormula = article.Pack.GetStringProperty(STR_ARTPACK.MarkupAmount);
            if (markupFormula.Length > 0)
            {
                try
                {
                    switch (markupFormula.Substring(0, 1))
                    {
                        case "$":
                            amountToSupplier = Convert.ToInt32(markupFormula.Substring(1));
                            break;
                        case "%":
                            int persentOfPrice = Convert.ToInt32(markupFormula.Substring(1));
                            amountToSupplier =
                                Convert.ToInt32(Decimal.Round((amountOfReplenishment*persentOfPrice)/(decimal) 10000, 0));
                            break;
                        default:
                            throw new Exception(CultureStrings.IncorrectArticleMarkupFormula);
                    }
                }
                catch (Exception)
                {
                    throw new Exception(
                        string.Format(CultureStrings.IncorrectSetMarkupSum, markupFormula));
                }
            }
            // Each key is replaced if present and added otherwise, so calling this again on the
            // same transaction updates the values instead of failing on a duplicate key.
            if (transactionInfo.ExtParameters.TryGetValue(ExtParameterKey.AmountToSupplier, out param))
                transactionInfo.ExtParameters[ExtParameterKey.AmountToSupplier] = new Money(amountToSupplier);
            else
                transactionInfo.ExtParameters.Add(ExtParameterKey.AmountToSupplier, new Money(amountToSupplier));
            // AmountToService receives the same markup value as AmountToSupplier.
            if (transactionInfo.ExtParameters.TryGetValue(ExtParameterKey.AmountToService, out param))
                transactionInfo.ExtParameters[ExtParameterKey.AmountToService] = new Money(amountToSupplier);
            else
                transactionInfo.ExtParameters.Add(ExtParameterKey.AmountToService, new Money(amountToSupplier));

            int variablePayOffRate;
            int partnerPayOffRate;
            int partnerCommissionAmount = 0;
            int totalAmountToCardAcoount;

            totalAmountToCardAcoount = amountOfReplenishment;
            variablePayOffRate = article.Pack.GetNumberProperty(NUM_ARTPACK.PartnerCommissionRate);
            // The Dia commission applies only when this rate is nonzero. When the rate is zero,
            // PayOffAmount is written as 0 and VariablePayOffRate keeps any earlier value.
            if (variablePayOffRate != 0)
            {
                if (transactionInfo.ExtParameters.TryGetValue(ExtParameterKey.VariablePayOffRate, out param))
                    transactionInfo.ExtParameters[ExtParameterKey.VariablePayOffRate] = variablePayOffRate;
                else
                    transactionInfo.ExtParameters.Add(ExtParameterKey.VariablePayOffRate, variablePayOffRate);
                // Uses the same '$'/'%' syntax as the markup, applied to the original amount, and
                // subtracts the result from the card total. For example, '%100' on 10000 takes 100
                // and leaves 9900.
                string partnerCommission = article.Pack.GetStringProperty(STR_ARTPACK.Dia);
                if (partnerCommission.Length > 0)
                {
                    try
                    {
                        switch (partnerCommission.Substring(0, 1))
                        {
                            case "$":
                                partnerCommissionAmount = Convert.ToInt32(partnerCommission.Substring(1));
                                break;
                            case "%":
                                int persentOfPartnerCommission = Convert.ToInt32(partnerCommission.Substring(1));
                                partnerCommissionAmount =
                                    Convert.ToInt32(
                                        Decimal.Round(
                                            (amountOfReplenishment * persentOfPartnerCommission) / (decimal)10000, 0));
                                break;
                            default:
                                throw new Exception(CultureStrings.IncorrectSetMarkupSum);
                        }
                        totalAmountToCardAcoount -= partnerCommissionAmount;
                    }
                    catch (Exception)
                    {
                        throw new MPCashDeskException(
                            string.Format(CultureStrings.IncorrectSetMarkupSum, partnerCommission));
                    }
                }
            }
            if (transactionInfo.ExtParameters.TryGetValue(ExtParameterKey.PayOffAmount, out param))
                transactionInfo.ExtParameters[ExtParameterKey.PayOffAmount] = new Money(partnerCommissionAmount);
            else
                transactionInfo.ExtParameters.Add(ExtParameterKey.PayOffAmount,
                                                  new Money(partnerCommissionAmount));
            partnerPayOffRate = article.Pack.GetNumberProperty(NUM_ARTPACK.PartnerFixedCommissionRate);
            // With a fixed partner rate, the card gets the amount minus the commission; without
            // one, it gets the amount plus the markup. For example, 10000 with markup '$200' and
            // no partner rates gives a CardAmount of 10200.
            if (partnerPayOffRate != 0)
            {
                if (transactionInfo.ExtParameters.TryGetValue(ExtParameterKey.FixedPayOffRate, out param))
                    transactionInfo.ExtParameters[ExtParameterKey.FixedPayOffRate] = partnerPayOffRate;
                else
                    transactionInfo.ExtParameters.Add(ExtParameterKey.FixedPayOffRate, partnerPayOffRate);
                if (transactionInfo.ExtParameters.TryGetValue(ExtParameterKey.CardAmount, out param))
                    transactionInfo.ExtParameters[ExtParameterKey.CardAmount] = new Money(totalAmountToCardAcoount);
                else
                    transactionInfo.ExtParameters.Add(ExtParameterKey.CardAmount, new Money(totalAmountToCardAcoount));
            }
            else
            {
                if (transactionInfo.ExtParameters.TryGetValue(ExtParameterKey.CardAmount, out param))
                    transactionInfo.ExtParameters[ExtParameterKey.CardAmount] =
                        new Money(totalAmountToCardAcoount + amountToSupplier);
                else
                    transactionInfo.ExtParameters.Add(ExtParameterKey.CardAmount,
                                                      new Money(totalAmountToCardAcoount + amountToSupplier));
            }
        }

        protected virtual OnlineArticleTransactionInfo getDirectReFillTransactionInfo(string serviceId)
        {
            // Requests two inputs: the phone number, presented with phoneMask, and the payment
            // sum, each identified by a RequestParametersIds value.
            var trPars = new[] 
			{
				new OnlineArticleTransactionParameter((int)RequestParametersIds.IdPhoneNumber, phoneMask, true),
				new OnlineArticleTransactionParameter((int)RequestParametersIds.IdPaymentSym, CultureStrings.AmountOfRep, false)
			};
            return new OnlineArticleTransactionInfo(serviceId, trPars);
        }

        protected virtual OnlineArticleTransactionInfo getPrintReFillTransactionInfo(string serviceId)
        {
            // This mode asks for no input, so the parameter list is empty.
            var trPars = new OnlineArticleTransactionParameter[0];
            return new OnlineArticleTransactionInfo(serviceId, trPars);
        }

        /// <summary>
        /// Throws until a subclass overrides it, and RunTransaction reaches it in
        /// DirectReFillAccount mode; printReFill below behaves the same way for PrintReFillKey.
        /// </summary>
        protected virtual OnlineArticleTransactionResult directReFillAccaunt(OnlineArticleTransactionInfo transactionInfo)
        {
            throw new MPCashDeskException(CultureStrings.ModeIsNotImplemented);
        }

        protected virtual OnlineArticleTransactionResult printReFill(OnlineArticleTransactionInfo transactionInfo)
        {
            throw new MPCashDeskException(CultureStrings.ModeIsNotImplemented);
        }

        /// <summary>
        /// Reading while no table is loaded triggers a file load, which throws if the file cannot
        /// be read.
        /// </summary>
        public object GetSetting(string settingsKey)
        {
            return getSetting(settingsKey);
        }

        public void SetSetting(string settingsKey, object value)
        {
            // Changes stay in memory until SaveSettings writes them.
            setSetting(settingsKey, value);
        }
    }

    #region Subclasses

    public enum RequestParametersIds
    {
        IdPhoneNumber = 1,
        IdPaymentSym = 2
    };

    public enum WorkMode
    {
        /// <summary>
        /// This is the field's default value, and both dispatchers throw ModeIsNotImplemented for
        /// it.
        /// </summary>
        Mixed = 0,
        PrintReFillKey = 1,
        DirectReFillAccount = 2,
        // names of 033's demo driver: the key at the article's price, no input (printed refill key);
        // phone and sum entered at the cash desk (refill of the account)
        BaseCheck = PrintReFillKey,
        ReFillFromSMarket = DirectReFillAccount
    };

    #endregion Subclasses
}
