/*
 * Holds one loyalty customer for the cash desk, built either from a scanned discount card code or
 * from a client id. Each loading entry point creates a set of gateways that all fill one shared
 * ClientDataSet, then runs a fixed chain: card, then client, then accumulated sums, then group,
 * then discount and bonus, then external string properties. Each step copies the values it needs
 * into plain fields, and ReleaseGateways then drops the gateways and the dataset, so only those
 * copies stay in memory and get serialized. After deserialization, InitAfterDeserialization must
 * be called to restore domainCommon before any member that reads the current cash profile is used.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    /// <summary>
    /// Only the value fields below are serialized; the gateway, dataset and domainCommon fields are
    /// marked NonSerialized and are null after deserialization.
    /// </summary>
    [Serializable]
	public class Client
	{
		#region DB gateways
		/// <summary>
		/// The gateways are non-null only between CreateGateways and ReleaseGateways, so the Load
		/// methods can run only inside that window.
		/// </summary>
		[NonSerialized] private DCardGateway		dCardGateway;
		[NonSerialized] private ClntGateway			clntGateway;
		[NonSerialized] private ClntSumGateway		clntSumGateway;
		[NonSerialized] private ClntGrpGateway		clntGrpGateway;
		[NonSerialized] private DiscGateway			discGateway;
		[NonSerialized] private BonusGateway		bonusGateway;
		[NonSerialized] private SareaClntGrpGateway	sareaClntGrpGateway;
		[NonSerialized] private CurrencyGateway		currencyGateway;
        [NonSerialized] private PropertyGrpGateway  propertyGrpGateway;
        [NonSerialized] private StrPropertyGateway  strPropertyGateway;
        [NonSerialized] private StringsGateway      stringsGateway;
        [NonSerialized] private IDomainCommon       domainCommon;

        /// <summary>
        /// Every gateway loads into this one dataset, so rows loaded by one step are visible to the
        /// following steps; the code reads only row 0 of each table after a load.
        /// </summary>
        [NonSerialized] private ClientDataSet    dataSet;

		/// <summary>
		/// Creates a new dataset on each call, so every load starts from empty tables; this must
		/// run before LoadData, LoadDataFromGrpId or LoadExtProperties.
		/// </summary>
		void CreateGateways(DataHolder dataHolder)
		{
			dataSet					= new ClientDataSet();

            dCardGateway			= new DCardGateway(dataHolder, dataSet);
			clntGateway				= new ClntGateway(dataHolder, dataSet);
			clntSumGateway			= new ClntSumGateway(dataHolder, dataSet);
			clntGrpGateway			= new ClntGrpGateway(dataHolder, dataSet);
			discGateway				= new DiscGateway(dataHolder, dataSet);
			bonusGateway			= new BonusGateway(dataHolder, dataSet);
			sareaClntGrpGateway		= new SareaClntGrpGateway(dataHolder, dataSet);
			currencyGateway			= new CurrencyGateway(dataHolder, dataSet);
            propertyGrpGateway      = new PropertyGrpGateway(dataHolder, dataSet);
            strPropertyGateway      = new StrPropertyGateway(dataHolder, dataSet);
            stringsGateway          = new StringsGateway(dataHolder, dataSet);
		}

		/// <summary>
		/// Clears the gateways and the dataset but keeps domainCommon, which
		/// ClientBonusSummaInAdditionalCur still needs later.
		/// </summary>
		void ReleaseGateways()
		{
			dataSet					= null;

            dCardGateway            = null;
			clntGateway				= null;
			clntSumGateway			= null;
			clntGrpGateway			= null;
			discGateway				= null;
			bonusGateway			= null;
			sareaClntGrpGateway		= null;
			currencyGateway			= null;
            propertyGrpGateway      = null;
            strPropertyGateway      = null;
            stringsGateway          = null;
		}

		#endregion

		/// <summary>
		/// The string fields default to empty so they read as "" when the database column is null
		/// or when the client was built with the parameterless constructor.
		/// </summary>
		private	string			dCardName	= "";
		private	string			dCardCode	= "";
		private	string			clntName	= "";
        private	string			clntPhone   = "";
        private	string			clntEmail   = "";
        private	string			clntGrpName	= "";
		private	string			dCardID		= "";
		/// <summary>
		/// The sums stay at zero when SetClientSum returns early because the profile has no loyalty
		/// club or no currency.
		/// </summary>
		private	Money			clntSumma	= new Money(0);
		private	Money			clntBonusSumma	= new Money(0);

        private DiscValues      discountValue = null;
        private DateTime?       clntBirthday  = null;

        private int             clntGrpId   = 0;
        private int             clntId      = 0;

		/// <summary>
		/// The two reload flags and extDiscountId are never set by the loading code; they change
		/// only through their public properties.
		/// </summary>
		private	bool		    dCardIsPayment = false;
        private bool            isReloadClient = false;
        private bool            isReloadGroup  = false;

        private string              extDiscountId = "";
        private DateTime?			clntSummaUpdateTime = null;
        /// <summary>
        /// Streams written before this field existed can still be read; in that case the
        /// initializer does not run, and SetDeserializingDefault supplies the empty dictionary
        /// instead.
        /// </summary>
        [OptionalField]
        private Dictionary<SyncConst.StrProperty.PropertyKey, string> stringProperties = new Dictionary<SyncConst.StrProperty.PropertyKey, string>();


        /// <summary>Вызывается при десериализации объекта. 
        /// Выделенный непосредственно при десериализации объект не инициализируется его конструктором.
        /// Этот метод вызывается перед тем, как будут десериализованы все объекты графа. 
        /// При таком порядке работы невозможно через этот метод вызывать методы десериализованных объектов, 
        /// т.к. набор дочерних объектов частично заполнен и порядок десериализации не определён.</summary>
        [OnDeserializing]
        private void SetDeserializingDefault(StreamingContext sc)
        {
            // Without this, an old stream would leave the dictionary null and GetStringProperty
            // would throw; when the stream does contain the field, the stored value overwrites
            // this empty one.
            stringProperties = new Dictionary<SyncConst.StrProperty.PropertyKey, string>();
        }

        /// <summary>
        /// Gives an empty client with zero discount and bonus ids; no gateways or domainCommon are
        /// set, so nothing here can load data.
        /// </summary>
        public Client()
        {
            this.discountValue = new DiscValues(0, 0, 0);
            // The DiscValues object keeps a back-reference to its owning client, and every place
            // that creates one sets it.
            this.discountValue.client = this;
        }

		/// <summary>
		/// Loads by card code; if LoadData throws an MPDomainException, the exception leaves the
		/// constructor before ReleaseGateways runs.
		/// </summary>
		internal Client(string discountCardCode, IDomainCommon domainCommon)
		{
            this.domainCommon   = domainCommon;
            CreateGateways(domainCommon.DataHolder);
            LoadData(discountCardCode, null);
            ReleaseGateways();
		}

        /// <summary>
        /// Loads by client id, which skips the card lookup, so the card name, code, id and payment
        /// flag keep their defaults.
        /// </summary>
        internal Client(Int32 clientId, IDomainCommon domainCommon)
		{
            this.domainCommon   = domainCommon;
            CreateGateways(domainCommon.DataHolder);
            LoadData(null, clientId);
            ReleaseGateways();
		}

		// используется только на старте программы для пролоада ГПД
        internal void LoadGrp(IDomainCommon domainCommon)
		{
            // Relies on clntGrpId already holding a group id, either from an earlier load or from
            // the ClientGroupId setter, and replaces discountValue with the group's current
            // discount and bonus.
            this.domainCommon   = domainCommon;
            CreateGateways(domainCommon.DataHolder);
            LoadDataFromGrpId();
            ReleaseGateways();
		}

        /// <summary>Устанавливается при десериализации из файла.</summary>
        internal void InitAfterDeserialization(IDomainCommon domainCommon)
        {
            // Only domainCommon is restored; the gateways stay null, so a deserialized client
            // cannot reload data without going through a Load method.
            this.domainCommon = domainCommon;
        }

        /// <summary>
        /// Extracts the real card code from a scanned string using the profile mask; both strings
        /// must have equal length, the first shiftLen characters must match exactly, and shiftLen
        /// must lie between 1 and mask length minus 1. The start and length that Const.GetContinues
        /// returns for the 'D' run, searched from shiftLen, are cut out of the input: for example,
        /// with mask "12DDDDKK", input "12345678" and a result of shift 2 and len 4, the card code
        /// is "3456".
        /// </summary>
        private bool ParseDiscountMask(string discountCardCode, string mask, out string dCardCode)
        {
            int shiftLen = this.domainCommon.CurrentCashProfile.Parameters.DiscountMaskPrefixCount;
            //считыватель пробегает значения по маске как звуковой пучок по кардиограмме
            dCardCode = "";
            if (string.IsNullOrEmpty(mask)||discountCardCode.Length != mask.Length)
                return false;
            if (shiftLen >= mask.Length || shiftLen <= 0)
                return false;
            if (discountCardCode.Substring(0, shiftLen) != mask.Substring(0, shiftLen))
                return false;
            //пройти по маске, определить отрезки D и вытащить из входных данных, обрезав с помощью константы сдвига столько же символов
            int shift, len;
            // Any failure here returns false with dCardCode left as "", and the caller turns that
            // into message 1074.
            if (!Const.GetContinues(mask, MaskDelimiters.DCardId, shiftLen, out shift, out len))
                return false;
            dCardCode = discountCardCode.Substring(shift, len);
            return true;
        }

		/// <summary>
		/// Exactly one of the two arguments is used: a null clientId means a card lookup. Each
		/// failed check throws an MPDomainException with its own message id and stops the chain, so
		/// fields assigned before the failure keep their new values.
		/// </summary>
		void LoadData(string discountCardCode, Int32? clientId)
		{
            CashProfile profile = domainCommon.CurrentCashProfile;

			if(clientId == null)
			{
				// The exact code is tried first; the mask is parsed only when no card matches, and
				// both failure paths raise the same message 1074.
				dCardGateway.LoadByDCardCode(discountCardCode);
				if(dataSet.DCARD.Count == 0)
				{
                    string tmpDCardCode;
                    if (!ParseDiscountMask(discountCardCode, domainCommon.CurrentCashProfile.Parameters.DiscountMask, out tmpDCardCode))
                        throw new MPDomainException(CashDeskSysStrings.GetString(1074));
                    dCardGateway.LoadByDCardCode(tmpDCardCode);
                    if (dataSet.DCARD.Count == 0)
                        throw new MPDomainException(CashDeskSysStrings.GetString(1074));
				}

				// A code that matches several cards is rejected rather than picking one, and a
				// card whose LOCKED value is non-zero is refused with message 1181.
				if(dataSet.DCARD.Count > 1)
				{
					throw new MPDomainException(CashDeskSysStrings.GetString(1112));
				}

				if(dataSet.DCARD[0].LOCKED != 0)
				{
					throw new MPDomainException(CashDeskSysStrings.GetString(1181));
				}

                this.dCardName      = dataSet.DCARD[0].IsDCARDNAMENull() ? "" : dataSet.DCARD[0].DCARDNAME;
                this.dCardCode      = dataSet.DCARD[0].DCARDCODE;
                this.dCardID        = dataSet.DCARD[0].DCARDID;
                this.dCardIsPayment = dataSet.DCARD[0].ISPAYMENT != 0;
				// The client is looked up through the CLNTID stored on the card row, so both entry
				// paths meet at the same CLNT checks below.
				clntGateway.LoadByClntId(dataSet.DCARD[0].CLNTID);
			}
			else
			{
				clntGateway.LoadByClntId(clientId.Value);
			}

			if(dataSet.CLNT.Count == 0)
			{
				throw new MPDomainException(CashDeskSysStrings.GetString(1075));
			}

			// A client whose LOCKED value is non-zero is refused even if its card is not locked.
			if(dataSet.CLNT[0].LOCKED != 0)
			{
				throw new MPDomainException(CashDeskSysStrings.GetString(1182));
			}

            this.clntPhone = dataSet.CLNT[0].IsPRIMARYPHONENull() ? "" : dataSet.CLNT[0].PRIMARYPHONE;
            this.clntEmail = dataSet.CLNT[0].IsPRIMARYEMAILNull() ? "" : dataSet.CLNT[0].PRIMARYEMAIL;
            this.clntName  = dataSet.CLNT[0].CLNTNAME;
            clntId         = dataSet.CLNT[0].CLNTID;
            clntGrpId      = dataSet.CLNT[0].CLNTGRPID;

            // The birthday is set only when the stored string parses as a date; otherwise it stays
            // null and no error is raised.
            if (!dataSet.CLNT[0].IsCLNTBIRTHDAYNull() && Const.IsDateTime(dataSet.CLNT[0].CLNTBIRTHDAY))
                this.clntBirthday = Const.StringToDateTime(dataSet.CLNT[0].CLNTBIRTHDAY);

            // The sums are read before the group is checked, so a client with a missing group
            // still gets its sums assigned before message 1076 is thrown.
            SetClientSum(dataSet.CLNT[0].CLNTID);

			clntGrpGateway.LoadByClntGrpId(dataSet.CLNT[0].CLNTGRPID);
			if(dataSet.CLNTGRP.Count == 0)
			{
				throw new MPDomainException(CashDeskSysStrings.GetString(1076));
			}

			clntGrpName = dataSet.CLNTGRP[0].CLNTGRPNAME;

			// перегрузим с проверкой на м-ф
			sareaClntGrpGateway.LoadByClntGrpIdAndSareaId(dataSet.CLNTGRP[0].CLNTGRPID, domainCommon.SessionInfo.SareaId);
			// A sales-area link for this group and the session's SareaId takes precedence; the
			// group's own DISCID and BONUSID only fill whichever table is still empty. For
			// example, if the area link has a DISCID but no BONUSID and the group has both, the
			// discount comes from the area and the bonus from the group.
			if(dataSet.SAREACLNTGRP.Count != 0)
			{
				if(!dataSet.SAREACLNTGRP[0].IsDISCIDNull())
				{
					discGateway.LoadByDiscId(dataSet.SAREACLNTGRP[0].DISCID);
				}
				
				if(!dataSet.SAREACLNTGRP[0].IsBONUSIDNull())
				{
					bonusGateway.LoadByBonusId(dataSet.SAREACLNTGRP[0].BONUSID);
				}
			}

			// определим принадлежность определенной скидки или бонуса
			if(dataSet.DISC.Count == 0 && !dataSet.CLNTGRP[0].IsDISCIDNull())
			{
				discGateway.LoadByDiscId(dataSet.CLNTGRP[0].DISCID);
			}

			if(dataSet.BONUS.Count == 0 && !dataSet.CLNTGRP[0].IsBONUSIDNull())
			{
				bonusGateway.LoadByBonusId(dataSet.CLNTGRP[0].BONUSID);
			}

			// The client must end up with at least a discount or a bonus; having only one of them
			// is allowed.
			if(dataSet.DISC.Count == 0 && dataSet.BONUS.Count == 0)
				throw new MPDomainException(CashDeskSysStrings.GetString(1077));

            // A zero id stands for "no discount" or "no bonus" in DiscValues.
            Int32 discId  = dataSet.DISC.Count  > 0 ? dataSet.DISC[0].DISCID : 0;
            Int32 bonusId = dataSet.BONUS.Count > 0 ? dataSet.BONUS[0].BONUSID : 0;

            this.discountValue = new DiscValues(discId, bonusId, 0); // 0 - начальное значение в сумму внесенных средств
            this.discountValue.client = this;

            // Optional columns that are null leave the DiscValues defaults untouched.
            if (dataSet.DISC.Count > 0)
            {
                this.discountValue.discName = dataSet.DISC[0].DISCNAME;
                this.discountValue.discValue = dataSet.DISC[0].DISCVAL;

                if (!dataSet.DISC[0].IsDISCCONDNull())
                    this.discountValue.discCondition = dataSet.DISC[0].DISCCOND;

                if (!dataSet.DISC[0].IsDISCTIMENull())
                    this.discountValue.discTime = dataSet.DISC[0].DISCTIME;

                if (!dataSet.DISC[0].IsDISCDATENull())
                    this.discountValue.discDate = dataSet.DISC[0].DISCDATE;
            }

            if (dataSet.BONUS.Count > 0)
            {
                this.discountValue.bonusName = dataSet.BONUS[0].BONUSNAME;
                this.discountValue.bonusValue = dataSet.BONUS[0].BONUSVAL;

                if (!dataSet.BONUS[0].IsBONUSCONDNull())
                    this.discountValue.bonusCondition = dataSet.BONUS[0].BONUSCOND;

                if (!dataSet.BONUS[0].IsBONUSTIMENull())
                    this.discountValue.bonusTime = dataSet.BONUS[0].BONUSTIME;

                if (!dataSet.BONUS[0].IsBONUSDATENull())
                    this.discountValue.bonusDate = dataSet.BONUS[0].BONUSDATE;
            }

            // грузим внешние свойства
            if (!dataSet.CLNT[0].IsPROPERTYGRPIDNull())
                LoadExtProperties(dataSet.CLNT[0].PROPERTYGRPID);
		}

        /// <summary>
        /// Repeats the group, sales-area, discount and bonus steps of LoadData, but starts from the
        /// stored clntGrpId and does not touch the card, the client, the sums or the external
        /// properties.
        /// </summary>
        void LoadDataFromGrpId()
        {
            clntGrpGateway.LoadByClntGrpId(clntGrpId);
            if (dataSet.CLNTGRP.Count == 0)
            {
                throw new MPDomainException(CashDeskSysStrings.GetString(1076));
            }

            clntGrpName = dataSet.CLNTGRP[0].CLNTGRPNAME;

            // перегрузим с проверкой на м-ф
            sareaClntGrpGateway.LoadByClntGrpIdAndSareaId(dataSet.CLNTGRP[0].CLNTGRPID, domainCommon.SessionInfo.SareaId);
            if (dataSet.SAREACLNTGRP.Count != 0)
            {
                if (!dataSet.SAREACLNTGRP[0].IsDISCIDNull())
                {
                    discGateway.LoadByDiscId(dataSet.SAREACLNTGRP[0].DISCID);
                }

                if (!dataSet.SAREACLNTGRP[0].IsBONUSIDNull())
                {
                    bonusGateway.LoadByBonusId(dataSet.SAREACLNTGRP[0].BONUSID);
                }
            }

            // определим принадлежность определенной скидки или бонуса
            if (dataSet.DISC.Count == 0 && !dataSet.CLNTGRP[0].IsDISCIDNull())
            {
                discGateway.LoadByDiscId(dataSet.CLNTGRP[0].DISCID);
            }

            if (dataSet.BONUS.Count == 0 && !dataSet.CLNTGRP[0].IsBONUSIDNull())
            {
                bonusGateway.LoadByBonusId(dataSet.CLNTGRP[0].BONUSID);
            }

            if (dataSet.DISC.Count == 0 && dataSet.BONUS.Count == 0)
                throw new MPDomainException(CashDeskSysStrings.GetString(1077));

            Int32 discId    = dataSet.DISC.Count  > 0 ? dataSet.DISC[0].DISCID : 0;
            Int32 bonusId   = dataSet.BONUS.Count > 0 ? dataSet.BONUS[0].BONUSID : 0;

            this.discountValue = new DiscValues(discId, bonusId, 0); // 0 - начальное значение в сумму внесенных средств
            this.discountValue.client = this;

            if (dataSet.DISC.Count > 0)
            {
                this.discountValue.discName = dataSet.DISC[0].DISCNAME;
                this.discountValue.discValue = dataSet.DISC[0].DISCVAL;

                if (!dataSet.DISC[0].IsDISCCONDNull())
                    this.discountValue.discCondition = dataSet.DISC[0].DISCCOND;

                if (!dataSet.DISC[0].IsDISCTIMENull())
                    this.discountValue.discTime = dataSet.DISC[0].DISCTIME;

                if (!dataSet.DISC[0].IsDISCDATENull())
                    this.discountValue.discDate = dataSet.DISC[0].DISCDATE;
            }

            if (dataSet.BONUS.Count > 0)
            {
                this.discountValue.bonusName = dataSet.BONUS[0].BONUSNAME;
                this.discountValue.bonusValue = dataSet.BONUS[0].BONUSVAL;

                if (!dataSet.BONUS[0].IsBONUSCONDNull())
                    this.discountValue.bonusCondition = dataSet.BONUS[0].BONUSCOND;

                if (!dataSet.BONUS[0].IsBONUSTIMENull())
                    this.discountValue.bonusTime = dataSet.BONUS[0].BONUSTIME;

                if (!dataSet.BONUS[0].IsBONUSDATENull())
                    this.discountValue.bonusDate = dataSet.BONUS[0].BONUSDATE;
            }
        }

        /// <summary>
        /// Fills stringProperties from the property group. It returns with nothing added when the
        /// group row is missing, and it skips entries whose string row is missing or whose value is
        /// null. Dictionary.Add throws if two STRPROPERTY rows carry the same key, or if the
        /// dictionary already holds that key.
        /// </summary>
        private void LoadExtProperties(int grpId)
        {
            propertyGrpGateway.LoadByPropertyGrpId(grpId);
            if (dataSet.PROPERTYGRP.Count == 0)
                return;

            strPropertyGateway.LoadByPropertyGrpId(grpId);
            foreach(ClientDataSet.STRPROPERTYRow strRow in  dataSet.STRPROPERTY)
            {
                // One string lookup is made per property row, and only the first STRINGS row of
                // each lookup is used.
                stringsGateway.LoadByStringID(strRow.STRINGID);
                if (dataSet.STRINGS.Count != 0 && !dataSet.STRINGS[0].IsSTRINGVALUENull())
                    this.stringProperties.Add((SyncConst.StrProperty.PropertyKey)strRow.STRPROPERTYKEY, dataSet.STRINGS[0].STRINGVALUE);
            }

        }

        /// <summary>Получает сумму накоплений на клиенте.</summary>
        void SetClientSum(int clntId)
        {
            CashProfile profile = domainCommon.CurrentCashProfile;
            if (!profile.LoyaltyClubId.HasValue || !profile.CurrencyId.HasValue)
                return;

            decimal summInOtherCurr = 0m;
            decimal bonusInOtherCurr = 0m;

            clntSumGateway.LoadByClntIdAndLoyaltyClubId(clntId, profile.LoyaltyClubId.Value);
            foreach (ClientDataSet.CLNTSUMRow row in dataSet.CLNTSUM)
            {
                // The amount is assigned rather than added, so if several rows are in the profile
                // currency, the last one wins.
                if (row.CURRENCYID == profile.CurrencyId.Value) // сумма на дисконтной карте указана в Доп. валюте профиля 
                {
                    this.clntSumma = new Money(row.CLNTSUM);
                    if (Const.IsDateTime(row.UPDATETIME))
                    {
                        DateTime currDatetime = Const.StringToDateTime(row.UPDATETIME);
                        if (!this.clntSummaUpdateTime.HasValue || currDatetime > this.clntSummaUpdateTime)
                            this.clntSummaUpdateTime = Const.StringToDateTime(row.UPDATETIME);
                    }
                    this.clntBonusSumma = new Money(row.CLNTBONUS);
                }
                // если не в доп. валюте, конвертируем в национальную
                else if(profile.Parameters[CashPvg.ConvertClientSumFromOtherCurrencies])
                {
                    this.currencyGateway.LoadByCurrencyId(row.CURRENCYID);

                    // A row is skipped when its amount is not positive or its currency has no rate
                    // row; the bonus is checked separately, so a row can add bonus without adding
                    // to the sum.
                    if (row.CLNTSUM > 0 && this.dataSet.CURRENCY.Rows.Count > 0)
                    {
                        if (Const.IsDateTime(row.UPDATETIME))
                        {
                            DateTime currDatetime = Const.StringToDateTime(row.UPDATETIME);
                            if (!this.clntSummaUpdateTime.HasValue || currDatetime > this.clntSummaUpdateTime)
                                this.clntSummaUpdateTime = Const.StringToDateTime(row.UPDATETIME);
                        }

                        summInOtherCurr = summInOtherCurr + row.CLNTSUM * dataSet.CURRENCY[0].CURRENCYRATE;
                    }
                    if (row.CLNTBONUS > 0 && this.dataSet.CURRENCY.Rows.Count > 0)
                        bonusInOtherCurr = bonusInOtherCurr + row.CLNTBONUS * this.dataSet.CURRENCY[0].CURRENCYRATE;
                }
            }

            // переводим в расчетную валюту
            if (summInOtherCurr > 0)
            {
                // Both conversions divide by the profile currency rate, and nothing is added when
                // that currency has no rate row.
                currencyGateway.LoadByCurrencyId(profile.CurrencyId.Value);
                if (this.dataSet.CURRENCY.Rows.Count > 0)
                    this.clntSumma = clntSumma + new Money(summInOtherCurr / this.dataSet.CURRENCY[0].CURRENCYRATE);
            }

            if (bonusInOtherCurr > 0)
            {
                currencyGateway.LoadByCurrencyId(profile.CurrencyId.Value);
                if (this.dataSet.CURRENCY.Rows.Count > 0)
                    this.clntBonusSumma = clntBonusSumma + new Money(bonusInOtherCurr / this.dataSet.CURRENCY[0].CURRENCYRATE);
            }

            // This runs last, so when the additional-currency mode applies it overrides the sum
            // computed above.
            RecalculateClntSummaIfSetParameter(profile, this.clntSumma);
        }

        /// <summary>Пересчитывает сумму накоплений из нац. валюты в валюту, указанную в параметре «Дополнительная валюта». 
        /// Делает перерасчет, только если включен параметр «Работать в дополнительной валюте» и 
        /// в карточке клиента есть сумма накоплений в этой валюте.
        /// <para>Срабатывает после загрузки всех суммы, т.к. срабатывает в конце SetClientSum</para></summary>
        private void RecalculateClntSummaIfSetParameter(CashProfile profile, Money oldSum)
        {
            if(profile.Parameters[CashPvg.WorkInAdditionalCurrency])
            {
                List<QuaneRen.Devices.Printers.PrinterCurrency> printerCurrencies = profile.PrinterCurrency;
                QuaneRen.Devices.Printers.PrinterCurrency additional = printerCurrencies.Find(delegate(QuaneRen.Devices.Printers.PrinterCurrency obj) { return obj.Id == profile.Parameters.AdditionalCurrency; });

                foreach (ClientDataSet.CLNTSUMRow row in dataSet.CLNTSUM)
                {
                    if (row.CURRENCYID == profile.Parameters.AdditionalCurrency)
                    {
                        this.clntSumma = new Money(row.CLNTSUM);
                        if (Const.IsDateTime(row.UPDATETIME))
                            this.clntSummaUpdateTime = Const.StringToDateTime(row.UPDATETIME);

                        return;
                    }
                }
            }
        }

		/// <summary>
		/// Holds the discount and bonus settings chosen by the last load; it is never null once a
		/// constructor has run.
		/// </summary>
		public DiscValues DiscountValue
        {
            get { return this.discountValue; }
        }

        /// <summary>Наименование карты.</summary>
        public string CardName
        {
            get { return this.dCardName; }
            set { this.dCardName = value; }
        }

        /// <summary>Номер карты.</summary>
        public string CardCode
        {
            get { return this.dCardCode; }
            set { this.dCardCode = value; }
        }

        /// <summary>Имя клиента.</summary>
        public string ClientName
        {
            get { return this.clntName; }
            set { this.clntName = value; }
        }

        /// <summary>Первый телефон клиента.</summary>
        public string ClntPhone
        {
            get { return this.clntPhone; }
            set { this.clntPhone = value; }
        }

        /// <summary>E-mail клиента.</summary>
        public string ClntEmail
        {
            get { return this.clntEmail; }
            set { this.clntEmail = value; }
        }
        
        /// <summary>Название группы.</summary>
        public string ClientGroupName
        {
            get { return this.clntGrpName; }
            set { this.clntGrpName = value; }
        }

        /// <summary>Сумма накоплений клиента в валюте пос-центра.</summary>
        public Money ClientSumma
        {
            // Depending on the profile, this holds either the profile-currency total, possibly
            // including converted amounts, or the raw additional-currency amount set by
            // RecalculateClntSummaIfSetParameter.
            get { return this.clntSumma; }
            set { this.clntSumma = value; }
        }
		
        /// <summary>Время последнего обновления суммы накоплений клиента.</summary>
        public DateTime? ClntSummaUpdateTime
        {
            get { return this.clntSummaUpdateTime; }
            set { this.clntSummaUpdateTime = value; }
        }

		/// <summary>Бонусная сумма на карте в валюте пос-центра.</summary>
		public Money ClientBonusSumma
		{
			get { return this.clntBonusSumma; }
            set { this.clntBonusSumma = value; }
		}

		/// <summary>Бонусная сумма на карте в доп. валюте.</summary>
		public Money ClientBonusSummaInAdditionalCur
		{
			// Computed on every read from the current profile, so it needs domainCommon and fails
			// on a deserialized client until InitAfterDeserialization has been called.
			get { return GetBonusSum(domainCommon.CurrentCashProfile, clntBonusSumma); }
		}

        /// <summary>При необходимости пресчитывает сумму накоплений в доп. валюту из национальной.</summary>
        private Money GetBonusSum(CashProfile profile, Money oldBonus)
        {
            if (profile.Parameters[CashPvg.WorkInAdditionalCurrency])
            {
                List<QuaneRen.Devices.Printers.PrinterCurrency> printerCurrencies = profile.PrinterCurrency;
                QuaneRen.Devices.Printers.PrinterCurrency additional = printerCurrencies.Find(delegate(QuaneRen.Devices.Printers.PrinterCurrency obj) { return obj.Id == profile.Parameters.AdditionalCurrency; });
                QuaneRen.Devices.Printers.PrinterCurrency national = printerCurrencies.Find(delegate(QuaneRen.Devices.Printers.PrinterCurrency obj) { return obj.Id == profile.CurrencyId; });

                if (additional.Id <= 0 || additional.Id == profile.CurrencyId)
                {
                    return oldBonus;
                }
                else
                {
                    return new Money(oldBonus.DecimalAmount * national.Rate / additional.Rate);
                }
            }
            else
            {
                return oldBonus;
            }
        }

        /// <summary>Идентификатор группы клиентов.</summary>
        public Int32 ClientGroupId
        {
            get { return this.clntGrpId; }
            set { this.clntGrpId = value; }
        }
        
        /// <summary>Идентификатор клиента.</summary>
        public Int32 ClientId
        {
            get { return this.clntId; }
            set { this.clntId = value; }
        }

        /// <summary>Уникальный идентификатор карты.</summary>
        public string CardID
        {
            get { return this.dCardID; }
            set { this.dCardID = value; }
        }

        /// <summary>Отмечена ли карта для оплаты.</summary>
        public bool DCardIsPayment
        {
            get { return this.dCardIsPayment; }
            set { this.dCardIsPayment = value; }
        }

        /// <summary>День рождения клиента.</summary>
        public DateTime? ClientBirthday
        {
            get { return this.clntBirthday; }
            set { this.clntBirthday = value; }
        }

        /// <summary>Код внешней скидки карты.</summary>
        public string ExtDiscountId
        {
            get { return this.extDiscountId; }
            set { this.extDiscountId = value; }
        }

        /// <summary>Возвращает строковое значение внешнего свойства.</summary>
        /// <param name="key">ключ.</param>
        /// <returns>Возвращает строковое значение внешнего свойства или null, если свойства с такими ключом нет.</returns>
        public string GetStringProperty(SyncConst.StrProperty.PropertyKey key)
        {
            // Returns null for a key that is missing, including on clients with no external
            // property group.
            if (this.stringProperties.ContainsKey(key))
                return this.stringProperties[key];
            return null;
        }

        public bool IsReloadClient
        {
            get { return this.isReloadClient; }
            set { this.isReloadClient = value; }
        }

        public bool IsReloadGroup
        {
            get { return this.isReloadGroup; }
            set { this.isReloadGroup = value; }
        }

        /// <summary>
        /// In the discount mask, 'D' marks the positions that hold the card code, which
        /// ParseDiscountMask cuts out.
        /// </summary>
        private struct MaskDelimiters
        {
            public const char DCardId   = 'D';
            public const char DCardCode = 'C';
            public const char Control   = 'K';
        }
	}
}
