/*
 * Builds a cash-desk article from database rows. Each constructor resolves a scanned code, an
 * article code or a package id into article, package, tax, offer, group and printer data, then
 * drops its gateways so only plain values are kept and serialized. The gateways all share one
 * ArticleDataSet. Every constructor runs the same steps in order: CreateGateways, set fields, a
 * Load* path that fills art and the package list, AfterLoad, LoadExBarcodeFromPack,
 * ReleaseGateways. Later lazy work (modifiers, system code, package switches) creates gateways
 * again for the length of one call. The nested Package holds one package's price levels, unit,
 * tare and extended properties, and the article's price properties read the package chosen by
 * currentPack.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Runtime.Serialization;
using QuaneRen.Devices.Printers;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using static QuaneRen.MP2003.Globals.SyncConst;
using TaxGrp = QuaneRen.Devices.Printers.TaxGrp;
using CashProfile = QuaneRen.MP2003.CashDesk.Globals.CashProfile;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    /// <summary>
    /// Serializable with binary serialization in mind: database rows, gateways, modifiers, hall and
    /// place are NonSerialized. A deserialized instance needs InitAfterDeserialization before any
    /// call that touches gateways or domainCommon.
    /// </summary>
    [Serializable]
    public class Article  : IComparable
    {

        /// <summary>
        /// Characters used in a barcode mask (BARCMASK). The mask is "&lt;type&gt;:&lt;layout&gt;",
        /// and each layout position marks what the matching position of the scanned code holds.
        /// ParseBarc splits on BarcType and reads the ArtCode, Quantity and ExtData regions.
        /// </summary>
        struct BarcDelimiters
        {
            public const char
                        BarcType = ':',
                        ArtCode = 'A',
                        Price = 'P',
                        Quantity = 'Q',
                        Cost = 'C',
                        ExtData = 'X',
                        Control = 'K';
        }

        /// <summary>
        /// Barcode type names taken from the part of the mask before ':'. FindInBarc sends EAN13B
        /// codes to a lookup among external barcodes, and sends every other type to LoadByBarc.
        /// </summary>
        struct BarcTypes
        {
            public const string
                        EAN13 = "EAN13",
                        EAN13B = "EAN13B";
        }

        #region class Fileds

        /// <summary>
        /// Index into packages of the selected package; stays -1 until LoadPackages or LoadPackage
        /// picks one, and every price property reads packages[currentPack], so the list indexer
        /// throws while it is -1.
        /// </summary>
        int currentPack = -1;

        /// <summary>
        /// Codes gathered while the article is found: barCode is the scanned or external code
        /// (always trimmed by the BarCode setter), si the whole string that matched the profile's
        /// SiRegex, gtin and localCode the values after a "G:" or "L:" prefix in an external
        /// barcode type.
        /// </summary>
        string
            barCode = "",
            si = string.Empty,
            gtin = string.Empty,
            localCode = string.Empty;

        /// <summary>
        /// Offers collected by AfterLoad in this order: the article's own offer, then the offers of
        /// each group from the article's group up to the root, then auto-assigned offers. The
        /// package offer is not stored here; the Offers property puts it first.
        /// </summary>
        List<DiscValues> offers = new List<DiscValues>();
        string
            articleName = "";

        string
            shortArticleName = "";

        /// <summary>
        /// Set only by LoadTax from the TAXGRP row, and checked there to be a defined TaxGrp
        /// member.
        /// </summary>
        TaxGrp tax;
        /// <summary>
        /// Price level id handed to every Package constructor; a package that has no price for it
        /// in the current sales area fails in Package.SetPrices.
        /// </summary>
        int priceLevel;
        /// <summary>
        /// Raw code given by the caller (scan or typed code); ParseBarc compares its length and
        /// prefix against barcode masks and cuts the article, quantity and extra-data regions out
        /// of it.
        /// </summary>
        string articleCode;
        /// <summary>
        /// When false, LoadModificators leaves the modifier list empty; set by the internal
        /// constructor.
        /// </summary>
        bool loadModificator = true;
        Quantity count;
        /// <summary>
        /// Quantity read from a barcode mask or from the SiRegex qty group; SetCount turns it into
        /// count during AfterLoad, with zero meaning "use the type's default".
        /// </summary>
        uint tmpCount;
        /// <summary>
        /// All loaded packages; the default package is inserted at index 0, and packages that threw
        /// during loading are left out.
        /// </summary>
        List<Package> packages = new List<Package>();
        List<PrintGrpInfo> printerGroups = new List<PrintGrpInfo>();
        /// <summary>
        /// Filled lazily by the Modificators getter and cleared by the Pack setter so a package
        /// change rebuilds the list on next access.
        /// </summary>
        [NonSerialized]
        List<ArtInfo> modificators;
        /// <summary>
        /// Group ids from the article's own group upward through PARENTGRPID; ContainsGroup and
        /// GroupTree read it.
        /// </summary>
        List<int> groupTree = new List<int>();

        /// <summary>
        /// artCode and artId come from the ART row in AfterLoad; systemArticleCode is the number
        /// LoadSystemArtCode finds or creates in RPARTDIR for the article key.
        /// </summary>
        int
            systemArticleCode,
            artCode,
            artId;
        /// <summary>
        /// Modifier group of the article, null when ART.MODGRPID is null, which makes
        /// LoadModificators return an empty list.
        /// </summary>
        int?
            modGrpId;

        #region Gateways

        /// <summary>
        /// Table gateways over the shared dataSet; CreateGateways builds all of them and
        /// ReleaseGateways sets all of them to null, so methods that run after construction test
        /// one of them for null and rebuild the set.
        /// </summary>
        [NonSerialized]
        TaxGateway taxGateway;

        [NonSerialized]
        TaxGrpGateway taxGrpGateway;

        [NonSerialized]
        ArtGateway artGateway;

        [NonSerialized]
        PackGateway packGateway;

        [NonSerialized]
        UnitGateway unitGateway;

        [NonSerialized]
        BarcGateway barcGateway;

        [NonSerialized]
        ExBarcGateway exBarcGateway;

        [NonSerialized]
        TareGateway tareGateway;

        [NonSerialized]
        PackPrcGateway packPrcGateway;

        [NonSerialized]
        GrpGateway grpGateway;

        [NonSerialized]
        OfferGateway offerGateway;

        [NonSerialized]
        DiscOfferGateway diskOfferGateway;

        [NonSerialized]
        BonusOfferGateway bonusOfferGateway;

        [NonSerialized]
        SaleOfferGateway saleOfferGateway;

        [NonSerialized]
        SareaOfferGateway sareaOfferGateway;

        [NonSerialized]
        RpArtDirGateway rpArtDirGateway;

        [NonSerialized]
        PrnGateway prnGateway;

        [NonSerialized]
        PrnPrnGrpGateway prnPrnGrpGateway;

        [NonSerialized]
        PrnGrpGateway prnGrpGateway;

        [NonSerialized]
        ArtPrnGrpGateway artPrnGrpGateway;

        [NonSerialized]
        ModGrpGateway modGrpGateway;

        [NonSerialized]
        ArtModGrpGateway artModGrpGateway;

        [NonSerialized]
        PrnGrpPrnSchemeGateway prnGrpPrnSchemeGateway;

        [NonSerialized]
        PrnSchemeGateway prnSchemeGateway;

        [NonSerialized]
        PlaceGateway placeGateway;

        [NonSerialized]
        HallGateway hallGateway;

        [NonSerialized]
        SareaGateway sareaGateway;

        [NonSerialized]
        BinaryPropertyGateway binaryPropertyGateway;

        [NonSerialized]
        BinaryDataGateway binaryDataGateway;

        [NonSerialized]
        NumPropertyGateway numPropertyGateway;

        [NonSerialized]
        NumbersGateway numbersGateway;

        /// <summary>
        /// Hall and place decide the print scheme in LoadPrinterGrp; they are not serialized, so
        /// after deserialization they are null.
        /// </summary>
        [NonSerialized]
        int? hallId;

        [NonSerialized]
        int? placeId;

        /// <summary>
        /// Supplies DataHolder, the current cash profile and session info; every gateway creation
        /// depends on it, so it must be set before CreateGateways runs outside a constructor.
        /// </summary>
        [NonSerialized]
        IDomainCommon domainCommon;

        #endregion

        #region Гейтвеи

        /// <summary>
        /// Working rows valid only while gateways exist: art is set by the Load* methods and read
        /// by AfterLoad, LoadTax and LoadPrinterGrp; ReleaseGateways clears all three.
        /// </summary>
        [NonSerialized]
        ArticleDataSet.ARTRow art;

        [NonSerialized]
        ArticleDataSet.TAXGRPRow taxGrp;

        [NonSerialized]
        ArticleDataSet dataSet;

        /// <summary>
        /// Runs before field values are read from the stream, so streams written without the
        /// OptionalField members below keep these defaults, and newer streams overwrite them.
        /// </summary>
        [OnDeserializing]
        private void SetDeserializingDefault(System.Runtime.Serialization.StreamingContext sc)
        {
            taxName = string.Empty;
            taxRate = new Percent(0);
            barcExtData = null;
            shortArticleNameOriginal = string.Empty;
            shortArticleNameMaxLen = 50;
        }

        #region Версия 4.0

        /// <summary>
        /// Tax name and rate copied from the TAXGRP row by LoadTax; optional in serialization so
        /// older streams still load.
        /// </summary>
        [OptionalField]
        string taxName;

        [OptionalField]
        Percent taxRate;

        #endregion

        #region Версия 5.0

        /// <summary>
        /// Text under the ExtData ('X') region of a barcode mask; also part of Equals, so the same
        /// package with different extra data counts as a different article.
        /// </summary>
        [OptionalField]
        string barcExtData;

        /// <summary>
        /// Short name before the package or unit name is added; AfterLoad takes ARTSNAME, or
        /// ARTNAME when ARTSNAME is null or empty.
        /// </summary>
        [OptionalField]
        string shortArticleNameOriginal;

        /// <summary>
        /// Upper bound for shortArticleName, taken from the MaxLength of the ARTSNAME column;
        /// SetShortArticleName cuts longer results to it.
        /// </summary>
        [OptionalField]
        int shortArticleNameMaxLen;

        #endregion

        #endregion

        #endregion

        #region Properties
        public int[] GroupTree
        {
            // Returns a copy, so callers cannot change the stored group chain.
            get { return groupTree.ToArray(); }
        }
        /// <summary>
        /// НДС
        /// </summary>
        public TaxGrp Tax
        {
            get { return tax; }
        }

        /// <summary>
        /// Наименование НДС
        /// </summary>
        public string TaxName
        {
            get { return taxName; }
        }

        public Percent TaxRate
        {
            get { return taxRate; }
        }

        /// <summary>
        /// Наименование артикула
        /// </summary>
        public string ArticleName
        {
            get { return articleName; }
        }

        /// <summary>
        /// Сокращенное наименование арткула
        /// </summary>
        public string ShortArticleName
        {
            get { return shortArticleName; }
        }

        /// <summary>
        /// Количество у напитков в кружках и бокалах
        /// </summary>
        public Quantity Count
        { 
            get
            { 
                return count; 
            }
            set
            { 
                // Changing the quantity type through this setter is refused; the type is fixed by
                // the package, and only ResetPackData or SetCount replace count with a new type.
                if (this.count.Type != value.Type)
                    throw new MPDomainException(CashDeskSysStrings.GetString(1026));
                this.count = value; 
            }
        }

        public Money Price
        {
            // This and the following price properties read the selected package, so they reflect
            // Pack.SetPrices and any manual price set on it.
            get { return Pack.Price; }
        }

        public Money PriceAdditionalCurrency
        {
            get { return Pack.PriceAdditionalCurrency; }
        }

        public string PackName
        {
            get { return Pack.PackName; }
        }

        public Money MinPrice
        {
            get { return Pack.MinPrice;}
        }

        public Money? ExtMinPrice
        {
            get { return Pack.ExtMinPrice; }
        }

        public Money BonusMinPrice
        {
            get { return Pack.BonusMinPrice; }
        }

        public string BarcExtData
        {
            get { return barcExtData; }
        }

        public Package Pack
        {
            // Throws when no package is selected (currentPack is -1).
            get { return packages[currentPack]; }

            set 
            {
                // IndexOf uses Package.Equals, so a package matches by packId and quantity type,
                // not by reference.
                int index = packages.IndexOf(value);
                if (index == -1)
                    throw new MPDomainException(CashDeskSysStrings.GetString(1019));
                currentPack = index;
                // Forces a new read of the external barcode for the new package; codes already set
                // are kept, only empty ones are filled.
                LoadExBarcodeFromPack(true);
                // Dropping the list makes the next Modificators access rebuild it, since which
                // modifiers qualify depends on the count type.
                modificators = null;
            }
        }

        /// <summary>
        /// Сбросить значения данных которые заполнаются при подборе артикула
        /// </summary>
        internal void ResetPackData()
        {
            // Zero quantity in the current package's type, then the short name and system code are
            // rebuilt because both include package data (name, quantity type, price).
            count = new Quantity(0, Pack.QuantityType, Pack.PartialType);
            SetShortArticleName();
            LoadSystemArtCode();
        }

        public int ArticleCode
        {
            get { return artCode; }
        }

        public int ArticleId
        {
            get { return artId; }
        }

        public int SystemArticleCode
        {
            get
            {
                // Zero means no system code was assigned, so the article code is returned; for
                // example artCode 4711 with systemArticleCode 0 gives 4711.
                if (systemArticleCode == 0)
                    return artCode;
                return systemArticleCode;
            }
        }

        public string BarCode
        {
            get { return barCode; }
            private set
            {
                // Trim throws on null, so only non-null values may be assigned.
                barCode = value.Trim();
            }
        }

        public string Si
        {
            get { return si; }
            set { si = value; }
        }

        public string Gtin
        {
            get { return gtin; }
            private set { gtin = value; }
        }

        public string LocalCode
        {
            get { return localCode; }
            private set { localCode = value; }
        }


        public DiscValues[] Offers
        {
            get
            {
                // Скидка, накрутка для упаковки будет первой
                List<DiscValues> tmp = new List<DiscValues>(offers.Count + 1);
                // The package offer, when present, comes first; for example a pack offer P and
                // article offers [A, G] give [P, A, G].
                if (Pack.Offer != null)
                    tmp.Add(Pack.Offer);
                tmp.AddRange (offers);
                return tmp.ToArray();
            }
        }


        /// <summary>
        /// Упаковки
        /// </summary>
        public Package[] Packages
        {
            get { return packages.ToArray(); }
        }

        /// <summary>
        /// Группы принтеров где будет печататься 
        /// </summary>
        public PrintGrpInfo[] PrintGroups
        {
            get{ return printerGroups.ToArray(); }
        }

        /// <summary>
        /// Модификаторы блюда
        /// </summary>
        public ArtInfo[] Modificators
        {
            get 
            {
                // Lazy load; LoadModificators always assigns a list, even an empty one, so the
                // load runs once until the Pack setter clears it.
                if (modificators == null) 
                    LoadModificators();
                return modificators.ToArray(); 
            }
        }
        #endregion
  
        #region class Constructors

        /// <summary>
        /// Конструктор
        /// </summary>  
        public Article(string articleCode, int priceLevel, IDomainCommon domainCommon, int? hallId, int? placeId)
        {
            // Search by code: LoadArticle tries external barcodes, barcode masks, then the plain
            // article code, and throws MPDomainException with ArtNotFound when none matches. The
            // search may instead throw a "choose one" exception carrying candidate packages or
            // articles.
            CreateGateways(domainCommon.DataHolder);
            this.priceLevel = priceLevel;
            this.domainCommon = domainCommon;
            this.articleCode = articleCode;
            this.hallId = hallId;
            this.placeId = placeId;
            LoadArticle(articleCode);
            AfterLoad();
            LoadExBarcodeFromPack();
            ReleaseGateways();
        }

        /// <summary>
        /// Конструктор
        /// </summary> 
        internal Article(int artId, int priceLevel, IDomainCommon domainCommon, bool loadModificator, int? hallId, int? placeId)
        {
            // Loads by database article id; articleCode is rebuilt from ART.ARTCODE, then
            // LoadByArt selects the default package. loadModificator false suppresses modifiers
            // for this instance.
            CreateGateways(domainCommon.DataHolder);
            this.priceLevel = priceLevel;
            this.domainCommon = domainCommon;
            this.loadModificator = loadModificator;
            this.hallId = hallId;
            this.placeId = placeId;
            artGateway.LoadByArtId(artId);
            if (dataSet.ART.Count == 0)
                throw new MPDomainException(CashDeskSysStrings.GetString(1017)){ ArtNotFound = true };
            this.articleCode = dataSet.ART[0].ARTCODE.ToString();
            LoadByArt();
            AfterLoad();
            LoadExBarcodeFromPack();
            ReleaseGateways();
        }

        /// <summary>
        /// Конструктор
        /// </summary> 
        public Article(string articleCode, int priceLevel, int packId, IDomainCommon domainCommon, int? hallId, int? placeId)
        {
            // Loads all packages of the article owning packId with that package as default;
            // FindInExBarc uses it to build one candidate per package sharing a barcode.
            CreateGateways(domainCommon.DataHolder);
            this.priceLevel = priceLevel;
            this.domainCommon = domainCommon;
            this.articleCode = articleCode;
            this.hallId = hallId;
            this.placeId = placeId;
            LoadByPack(packId);
            AfterLoad();
            LoadExBarcodeFromPack();
            ReleaseGateways();
        }

        /// <summary>
        /// Конструктор
        /// </summary> 
        public Article(int packId, int priceLevel, IDomainCommon domainCommon, int? hallId, int? placeId)
        {
            // Loads only the given package, so Packages holds one entry; articleCode stays unset.
            CreateGateways(domainCommon.DataHolder);
            this.priceLevel = priceLevel;
            this.domainCommon = domainCommon;
            this.hallId = hallId;
            this.placeId = placeId;
            LoadByPackOne(packId);
            AfterLoad();
            LoadExBarcodeFromPack();
            ReleaseGateways();
        }


        /// <summary>
        /// Конструктор
        /// </summary> 
        public Article(string articleCode, int priceLevel, int packId, int barcId, IDomainCommon domainCommon, int? hallId, int? placeId)
        {
            // Checks that the package is bound to barcId and parses that barcode against
            // articleCode, which sets tmpCount and barcExtData before the packages load.
            CreateGateways(domainCommon.DataHolder);
            this.priceLevel = priceLevel;
            this.domainCommon = domainCommon;
            this.articleCode = articleCode;
            this.hallId = hallId;
            this.placeId = placeId;
            LoadByPackAndBarc(packId, barcId);
            AfterLoad();
            LoadExBarcodeFromPack();
            ReleaseGateways();
        }
        #endregion

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Culture-sensitive comparison by full name; a non-Article argument makes the cast
            // throw.
            return string.Compare(ArticleName, ((Article)obj).ArticleName);
        }

        #endregion

        #region Private Methods

        private void CreateGateways(DataHolder dataHolder)
        {
            // A fresh ArticleDataSet each time, so data from earlier calls is not seen; every
            // gateway reads into and writes from this one dataset, which is why Load* methods
            // check dataSet tables right after each gateway call.
            dataSet = new ArticleDataSet();
            taxGateway = new TaxGateway(dataHolder, dataSet);
            taxGrpGateway = new TaxGrpGateway(dataHolder, dataSet);
            artGateway = new ArtGateway(dataHolder, dataSet);
            packGateway = new PackGateway(dataHolder, dataSet);
            unitGateway = new UnitGateway(dataHolder, dataSet);
            barcGateway = new BarcGateway(dataHolder, dataSet);
            exBarcGateway = new ExBarcGateway(dataHolder, dataSet);
            tareGateway = new TareGateway(dataHolder, dataSet);
            packPrcGateway = new PackPrcGateway(dataHolder, dataSet);
            grpGateway = new GrpGateway(dataHolder, dataSet);
            offerGateway = new OfferGateway(dataHolder, dataSet);
            diskOfferGateway = new DiscOfferGateway(dataHolder, dataSet);
            bonusOfferGateway = new BonusOfferGateway(dataHolder, dataSet);
            saleOfferGateway = new SaleOfferGateway(dataHolder, dataSet);
            sareaOfferGateway = new SareaOfferGateway(dataHolder, dataSet);
            rpArtDirGateway = new RpArtDirGateway(dataHolder, dataSet);
            prnGateway = new PrnGateway(dataHolder, dataSet);
            prnPrnGrpGateway = new PrnPrnGrpGateway(dataHolder, dataSet);
            prnGrpGateway = new PrnGrpGateway(dataHolder, dataSet);
            artPrnGrpGateway = new ArtPrnGrpGateway(dataHolder, dataSet);
            modGrpGateway = new ModGrpGateway(dataHolder, dataSet);
            artModGrpGateway = new ArtModGrpGateway(dataHolder, dataSet);
            prnGrpPrnSchemeGateway = new PrnGrpPrnSchemeGateway(dataHolder, dataSet);
            prnSchemeGateway = new PrnSchemeGateway(dataHolder, dataSet);
            placeGateway = new PlaceGateway(dataHolder, dataSet);
            hallGateway = new HallGateway(dataHolder, dataSet);
            sareaGateway = new SareaGateway(dataHolder, dataSet);
            binaryPropertyGateway = new BinaryPropertyGateway(dataHolder, dataSet);
            binaryDataGateway = new BinaryDataGateway(dataHolder, dataSet);
            numPropertyGateway = new NumPropertyGateway(dataHolder, dataSet);
            numbersGateway = new NumbersGateway(dataHolder, dataSet);
        }

        private void ReleaseGateways()
        {
            // Drops the dataset, working rows and all gateways; values already copied into fields,
            // packages and offers remain.
            dataSet = null;
            art = null;
            taxGrp = null;

            taxGateway = null;
            taxGrpGateway = null;
            artGateway = null;
            packGateway = null;
            unitGateway = null;
            barcGateway = null;
            exBarcGateway = null;
            tareGateway = null;
            packPrcGateway = null;
            grpGateway = null;
            offerGateway = null;
            diskOfferGateway = null;
            bonusOfferGateway = null;
            saleOfferGateway = null;
            sareaOfferGateway = null;
            rpArtDirGateway = null;
            prnGateway = null;
            prnPrnGrpGateway = null;
            prnGrpGateway = null;
            artPrnGrpGateway = null;
            modGrpGateway = null;
            artModGrpGateway = null;
            prnGrpPrnSchemeGateway = null;
            prnSchemeGateway = null;
            placeGateway = null;
            hallGateway = null;
            sareaGateway = null;
            binaryPropertyGateway = null;
            binaryDataGateway = null;
            numPropertyGateway = null;
            numbersGateway = null;
        }

        internal void InitAfterDeserialization(IDomainCommon domainCommon)
        {
            // domainCommon must be set first because CreateGateways and the package's offer
            // rebinding use it. Only the selected package and the article-level offers are
            // rebound; LoadSystemArtCode then looks up or creates the system code again.
            this.domainCommon = domainCommon;
            CreateGateways(domainCommon.DataHolder);
            Pack.InitAfterDeserialization(domainCommon, this);
            foreach (DiscValues discount in offers)
                discount.InitAfterDeserialization(domainCommon);
            LoadSystemArtCode();
            ReleaseGateways();
        }

        /// <summary>
        /// Установить уровень цен
        /// </summary>
        public void SetPriceLevel(int priceLevel)
        {
            // Throws MPDomainException when the selected package has no price for that level in
            // the current sales area.
            Pack.SetPrices(priceLevel);
        }

        /// <summary>
        /// Вычислить тарификацию для упаковки
        /// </summary>
        internal TariffCalculation CalculateTariffication(TarifficationInfo tarifficationInfo)
        {
            // Delegates to the selected package; it throws when that price level has no tariff
            // scheme.
            return Pack.CalculateTariffication(tarifficationInfo);
        }

        /// <summary>
        /// Проверяет содержится ли указанная группа в списке групп товара
        /// </summary>
        /// <param name="gruopId">ИД группы</param>
        /// <returns>true - если указанная группа есть, иначе - false</returns>
        public bool ContainsGroup(int gruopId)
        {
            // Checks the whole chain, so a parent group of the article's group also matches.
            return groupTree.Contains(gruopId);
        }

        #region Load

        private void LoadExBarcodeFromPack(bool isReload = false)
        {
            // Runs at the end of every constructor while gateways exist, and from the Pack setter
            // after they were released; in the second case gateways are created here and released
            // in finally.
            bool createdGateways = false;
            try
            {
                if(exBarcGateway == null)
                {
                    CreateGateways(domainCommon.DataHolder);
                    createdGateways = true;
                }
                // First pass: on reload or when no barcode is known, external barcodes of the
                // current package are read; values are taken only when the package has exactly
                // one.
                if (isReload || string.IsNullOrEmpty(BarCode))
                {
                    this.exBarcGateway.LoadByPackId(this.Pack.PackId);
                    if (this.dataSet.EXBARC.Count == 1)
                    {
                        if (string.IsNullOrEmpty(this.BarCode))
                            this.BarCode = this.dataSet.EXBARC[0].EXBARCBODY;
                        if (string.IsNullOrEmpty(this.Gtin))
                        {
                            string exBarcType = this.dataSet.EXBARC[0].EXBARCTYPE.Trim();
                            // The type field carries a prefix: "g:0123" becomes "G:0123" after
                            // ToUpper, and the stored GTIN is "0123"; the whole value is
                            // upper-cased.
                            if (exBarcType.ToUpper().IndexOf("G:") == 0)
                            {
                                this.Gtin = exBarcType.ToUpper().Replace("G:", string.Empty);
                                // Clearing the reload flag lets the second pass run only when GTIN
                                // or local code is still empty.
                                isReload = false;
                            }
                        }
                        if (string.IsNullOrEmpty(LocalCode))
                        {
                            string exBarcType = this.dataSet.EXBARC[0].EXBARCTYPE.Trim();
                            if (exBarcType.ToUpper().IndexOf("L:") == 0)
                            {
                                this.LocalCode = exBarcType.ToUpper().Replace("L:", string.Empty);
                            }
                        }
                    }
                }
                // Second pass: fills a missing GTIN or local code from the first external barcode
                // row even when the package has several.
                if (isReload || string.IsNullOrEmpty(Gtin) || string.IsNullOrEmpty(LocalCode))
                {
                    this.exBarcGateway.LoadByPackId(this.Pack.PackId);
                    if (this.dataSet.EXBARC.Count > 0)
                    {
                        string exBarypeTmp = this.dataSet.EXBARC[0].EXBARCTYPE.Trim();
                        if (string.IsNullOrEmpty(Gtin) && exBarypeTmp.ToUpper().IndexOf("G:") == 0)
                            Gtin = exBarypeTmp.ToUpper().Replace("G:", string.Empty);
                        if (string.IsNullOrEmpty(LocalCode) && exBarypeTmp.ToUpper().IndexOf("L:") == 0)
                            LocalCode = exBarypeTmp.ToUpper().Replace("L:", string.Empty);
                    }
                }
            }
            finally
            {
                // Releases only gateways created here, so a call made during construction leaves
                // the constructor's gateways for its own ReleaseGateways.
                if (createdGateways)
                    ReleaseGateways();
            }
        }

        /// <summary>
        /// Загрузить все упаковки товара
        /// </summary>
        /// <param name="defaultPackId">УПаковка упаковка по умолчанию. Если не указан загрузится одна упаковка.</param>
        private void LoadPackages(int? defaultPackId)
        {
            // Needs art to be set; it reads every package of the article into dataSet.PACK and
            // resets the selection.
            packGateway.LoadByArtId(art.ARTID);
            packages.Clear();
            currentPack = -1;
            if (defaultPackId == null)
            {
                // Without a default, a single package becomes the default; with zero or several
                // packages the caller must choose, so MPDomainTooMuchPackException carries the
                // packages that load, or a plain exception is thrown when none load.
                if (dataSet.PACK.Count == 1)
                {
                    defaultPackId = dataSet.PACK[0].PACKID;
                }
                else
                {
                    Package[] allPacks = GetAllPackages();
                    if (allPacks.Length > 0)
                        throw new MPDomainTooMuchPackException(
                                                CashDeskSysStrings.GetString(1018) + " " + art.ARTNAME, allPacks);
                    throw new MPDomainException(CashDeskSysStrings.GetString(1018) + " " + art.ARTNAME);
                }
            }
            foreach (ArticleDataSet.PACKRow packRow in dataSet.PACK)
            {
                try
                {
                    Package pack = new Package(packRow.PACKID, priceLevel, dataSet, domainCommon, this);
                    // The default goes to index 0 and becomes current; others keep dataset order
                    // behind it.
                    if (pack.PackId == defaultPackId.Value)
                    {
                        packages.Insert(0, pack);
                        currentPack = 0;
                    }
                    else
                    {
                        packages.Add(pack);
                    }
                }
                catch (MPDomainException exc)
                {
                    // A package that fails to load is logged and skipped; only a failure of the
                    // default package stops loading, rethrown with the article name.
                    Log.Write(exc, this);
                    // Если упаковка прочитана с ошибкой - упаковка не загружается
                    if (packRow.PACKID == defaultPackId.Value)
                        throw new MPDomainException(exc.Message + " " + art.ARTNAME, exc);
                }
            }
        }

        /// <summary>
        /// Загрузить одну упаковку
        /// </summary>
        /// <param name="packId">ИД упаковки</param>
        private void LoadPackage(int packId)
        {
            // Single-package path: currentPack 0 is set before construction, so a failure is
            // always rethrown.
            packGateway.LoadByPackId(packId);
            packages.Clear();
            currentPack = 0;
            try
            {
                Package pack = new Package(packId, priceLevel, dataSet, domainCommon, this);
                packages.Add(pack);
            }
            catch (MPDomainException exc)
            {
                Log.Write(exc, this);
                // Если упаковка прочитана с ошибкой - упаковка не загружается
                throw new MPDomainException(exc.Message + " " + art.ARTNAME, exc);
            }
        }

        /// <summary>
        /// Получить все упаковки товара
        /// </summary>
        private Package[] GetAllPackages()
        {
            // Builds every package that loads without MPDomainException, for the candidate list in
            // too-many-package exceptions; reloads dataSet.PACK for the article, replacing what
            // the caller loaded.
            List<Package> tmp = new List<Package>();
            packGateway.LoadByArtId(art.ARTID);
            foreach (ArticleDataSet.PACKRow packRow in dataSet.PACK)
            {
                try
                {
                    tmp.Add(new Package(packRow.PACKID, priceLevel, dataSet, domainCommon, this));
                }
                catch (MPDomainException exc)
                {
                    Log.Write(exc, this);
                }
            }
            return tmp.ToArray();
        }

        /// <summary>
        /// Общие действия после загрузки
        /// </summary>
        private void AfterLoad()
        {
            // Requires art, packages and tax to be loaded; the steps below depend on each other:
            // the short name needs the package name, and the system code needs the short name, tax
            // and price.
            articleName = art.ARTNAME;
            artCode = art.ARTCODE;
            artId = art.ARTID;
            // Falls back to the full name when the short name is null or empty.
            if (art.IsARTSNAMENull() || art.ARTSNAME.Length == 0)
            {
                shortArticleNameOriginal = art.ARTNAME;
            }
            else
            {
                shortArticleNameOriginal = art.ARTSNAME;
            }
            // The limit comes from the dataset schema, not the database value.
            shortArticleNameMaxLen = ((ArticleDataSet.ARTDataTable)art.Table).ARTSNAMEColumn.MaxLength;
            SetShortArticleName();

            // Must follow SetShortArticleName, since the short name is part of the key and may be
            // replaced by the stored one.
            LoadSystemArtCode();
            SetCount();
            if (!art.IsOFFERIDNull())
                LoadOffer(art.OFFERID);
            // Walks up the group chain, adding each group's offer and id. For GRPID 7 with parent
            // 3 and root 3, groupTree becomes [7, 3]. The loop also ends when a parent id is
            // already in the list, so a cycle 7→3→7 stops after two groups. A missing group row
            // throws.
            int nextGrpId = art.GRPID;
            do
            {
                grpGateway.LoadByGrpId(nextGrpId);
                if (dataSet.GRP.Count == 0)
                    throw new MPDomainException(CashDeskSysStrings.GetString(1095) + " " + this.ArticleName);
                if (!dataSet.GRP[0].IsOFFERIDNull())
                    LoadOffer(dataSet.GRP[0].OFFERID);
                groupTree.Add(nextGrpId);
                // A null parent marks the root.
                if (dataSet.GRP[0].IsPARENTGRPIDNull())
                    break;
                nextGrpId = dataSet.GRP[0].PARENTGRPID;
            }
            while (!groupTree.Contains(nextGrpId));

            // Auto-assigned offers are added after group offers; each goes through the same
            // sales-area override logic.
            offerGateway.LoadAutoassignOffer();

            foreach (ArticleDataSet.OFFERRow offer in dataSet.OFFER)
                LoadDiscOffer(offer);
            
            // Needs art and, for hall and place, the constructor's hallId and placeId.
            LoadPrinterGrp();
            if(!art.IsMODGRPIDNull())
            {
                modGrpId = art.MODGRPID;
            }
        }

        private void SetShortArticleName()
        {
            // Profile flags pick the naming rule. With PackName "0.5L" and short name "Beer", rule
            // 1 gives "0.5L-Beer", or "Beer-0.5L" when PACK_UNIT_ORDER is set.
            if (domainCommon.CurrentCashProfile.Parameters[CashPvg.ARTICLE_NAME_CONVERS_1])
            {
                string fmt = "{0}-{1}";
                if(domainCommon.CurrentCashProfile.Parameters[CashPvg.PACK_UNIT_ORDER])
                {
                    fmt = "{1}-{0}";
                }
                // When either part is empty the dash is dropped, so an empty pack name gives
                // "Beer" rather than "-Beer".
                if(Pack.PackName.Length == 0 || shortArticleNameOriginal.Length == 0)
                {
                    fmt = fmt.Replace("-", string.Empty);
                }
                shortArticleName = string.Format(fmt, Pack.PackName, shortArticleNameOriginal);
                // Cut to the column length so the name fits the stored key; for example a
                // 60-character result with limit 50 keeps its first 50 characters.
                if (shortArticleName.Length > this.shortArticleNameMaxLen)
                    shortArticleName = shortArticleName.Substring(0, shortArticleNameMaxLen);
            }
            else if (domainCommon.CurrentCashProfile.Parameters[CashPvg.ARTICLE_NAME_CONVERS_2])
            {
                // Rule 2 uses the unit name and always keeps the dash, even when a part is empty.
                shortArticleName = string.Format("{0}-{1}", Pack.UnitName, shortArticleNameOriginal);
                if (shortArticleName.Length > this.shortArticleNameMaxLen)
                    shortArticleName = shortArticleName.Substring(0, shortArticleNameMaxLen);
            }
            else
            {
                shortArticleName = shortArticleNameOriginal;
            }

        }

        private void SetCount()
        {
            // tmpCount must suit the package's quantity and partial types; otherwise the article
            // is rejected with its name.
            if (!Quantity.IsCorrect(tmpCount, Pack.QuantityType, Pack.PartialType))
                throw new MPDomainException(CashDeskSysStrings.GetString(1019) + " " + this.ArticleName);

            CashProfile curCashProfile = domainCommon.CurrentCashProfile;

            switch (Pack.QuantityType)
            {
                // Weighting: when tmpCount is zero the result is 1000 if ALLOW_ZERO_WEIGHT is set
                // and 0 if not; any other value is taken as is.
                case Quantity.QuantityTypes.Weighting:
                    // Если указаное количество 0 и разрешен ввод 0-х значений, то не сбрасываем количество 
                    if (tmpCount == 0)
                    {
                        if (curCashProfile.Parameters[CashPvg.ALLOW_ZERO_WEIGHT])
                        {
                            count = new Quantity(1000, Pack.QuantityType);
                        }
                        else
                        {
                            count = new Quantity(0, Pack.QuantityType);
                        }
                    }
                    else
                    {
                        count = new Quantity(tmpCount, Pack.QuantityType);
                    }
                    break;
                case Quantity.QuantityTypes.Piece:
                    // Piece: with stock decrement allowed and a non-zero AVAILABLE property the
                    // count starts at 0; otherwise zero becomes 1, so tmpCount 0 gives 1 and 3
                    // gives 3.
                    if (curCashProfile.Parameters[CashPvg.ALLOW_DECREMENT_OF_STOCK] && 
                        Pack.GetNumberProperty(NumProperty.PropertyKey.AVAILABLE) != 0)
                    {
                        this.count = new Quantity(0, Pack.QuantityType);
                        break;
                    }
                    this.count = new Quantity(tmpCount == 0 ? 1 : tmpCount, Pack.QuantityType);
                    break;

                case Quantity.QuantityTypes.Liquid:
                    // Liquid: zero gives 0 when ALLOW_ZERO_LIQUID is set, else 1000; other values
                    // keep the partial type.
                    if (tmpCount == 0)
                    {
                        if (curCashProfile.Parameters[CashPvg.ALLOW_ZERO_LIQUID])
                        {
                            count = new Quantity(0, Pack.QuantityType, Pack.PartialType);
                        }
                        else
                        {
                            count = new Quantity(1000, Pack.QuantityType, Pack.PartialType);
                        }
                    }
                    else
                    {
                        count = new Quantity(tmpCount, Pack.QuantityType, Pack.PartialType);
                    }
                    break;
            }
        }

        /// <summary>
        /// Same rules applied to a given package and quantity; FindInExBarc calls it on each
        /// candidate article with the quantity from the SiRegex or from the barcode.
        /// </summary>
        private void SetCount(Package pack, uint tmpArtCount)
        {
            if (!Quantity.IsCorrect(tmpArtCount, pack.QuantityType, pack.PartialType))
                throw new MPDomainException(CashDeskSysStrings.GetString(1019) + " " + this.ArticleName);

            CashProfile curCashProfile = domainCommon.CurrentCashProfile;

            switch (pack.QuantityType)
            {
                case Quantity.QuantityTypes.Weighting:
                    // Если указаное количество 0 и разрешен ввод 0-х значений, то не сбрасываем количество 
                    if (tmpArtCount == 0)
                    {
                        if (curCashProfile.Parameters[CashPvg.ALLOW_ZERO_WEIGHT])
                        {
                            this.count = new Quantity(1000, pack.QuantityType);
                        }
                        else
                        {
                            this.count = new Quantity(0, pack.QuantityType);
                        }
                    }
                    else
                    {
                        this.count = new Quantity(tmpArtCount, pack.QuantityType);
                    }
                    break;
                case Quantity.QuantityTypes.Piece:
                    if (curCashProfile.Parameters[CashPvg.ALLOW_DECREMENT_OF_STOCK] && 
                        pack.GetNumberProperty(NumProperty.PropertyKey.AVAILABLE) != 0)
                    {
                        this.count = new Quantity(0, Pack.QuantityType);
                        break;
                    }
                    this.count = new Quantity(tmpArtCount == 0 ? 1 : tmpArtCount, pack.QuantityType);
                    break;

                case Quantity.QuantityTypes.Liquid:
                    if (tmpArtCount == 0)
                    {
                        if (curCashProfile.Parameters[CashPvg.ALLOW_ZERO_LIQUID])
                        {
                            this.count = new Quantity(0, pack.QuantityType, pack.PartialType);
                        }
                        else
                        {
                            this.count = new Quantity(1000, pack.QuantityType, pack.PartialType);
                        }
                    }
                    else
                    {
                        this.count = new Quantity(tmpArtCount, pack.QuantityType, pack.PartialType);
                    }
                    break;
            }
        }

        /// <summary>
        /// Распарсить штрих-код на составляющие
        /// </summary>
        /// <param name="barc">Информация о шрит-коде</param>
        /// <param name="artCode">Код артикула</param>
        /// <param name="barcType">Тип штрих-кода</param>
        /// <returns>true в случае успешного разбора штрих-кода, иначе false</returns>
        private bool ParseBarc(ArticleDataSet.BARCRow barc, out string artCode, out string barcType)
        {
            // Outputs start empty so a false return leaves no stale values; tmpCount and
            // barcExtData are written only when their regions are found.
            artCode = "";
            barcType = "";

            /* Парсим штрих-код */
            int pos1 = barc.BARCMASK.IndexOf(BarcDelimiters.BarcType);
            // A mask without ':' cannot be parsed.
            if (pos1 == -1)
                return false;

            // The text before ':' is the barcode type, compared with BarcTypes by FindInBarc.
            barcType = barc.BARCMASK.Substring(0, pos1);

            // Выделяем маску кода из маски штрих-кода
            string barcArtCodeMask = barc.BARCMASK.Substring(pos1 + 1,  barc.BARCMASK.Length - pos1 - 1);

            // Проверяем размерность кодов должны быть одинаковыми
            if (this.articleCode.Length != barcArtCodeMask.Length)
                return false;

            // Проверяем префикс - он должен быть всегда одинаков
            if (barc.PREFIXLEN >= barcArtCodeMask.Length || barc.PREFIXLEN <= 0)
                return false;

            // Префиксы у маски штрих-кода и кода артикула должны быть одинаковыми
            if (barcArtCodeMask.Substring(0, barc.PREFIXLEN) !=
                    this.articleCode.Substring(0, barc.PREFIXLEN))
                return false;
            
            // Определяем область кода артикула
            int pos = 0;
            int len = 0;
            // Finds the article-code region ('A') of the layout, searched from the prefix length.
            // Example: layout "21AAAAAQQQQQK", code "2112345006503", PREFIXLEN 2: lengths match
            // (13), prefix "21" matches, and the region gives "12345".
            if (!Const.GetContinues(barcArtCodeMask, BarcDelimiters.ArtCode, barc.PREFIXLEN, out pos, out len))
                return false;

            // Digits only; a non-numeric code region rejects this mask.
            string tmpArtCode = this.articleCode.Substring(pos, len);
            if (!Const.IsInteger(tmpArtCode))
                return false;
            artCode = tmpArtCode;
            
            // Определяем область количества
            if (Const.GetContinues(barcArtCodeMask, BarcDelimiters.Quantity, barc.PREFIXLEN, out pos, out len))
            {
                string tmpCntStr = this.articleCode.Substring(pos, len);
                if (!Const.IsInteger(tmpCntStr))
                    return false;
                // The quantity region must be numeric; the first digit run is parsed, so "00650"
                // gives 650.
                var mathDigits = Regex.Match(tmpCntStr, @"\d+");
                if (mathDigits.Success)
                    this.tmpCount = uint.Parse(mathDigits.Value);
                else
                    tmpCount = 0;
            }

            // Определяем область дополнительных данных
            if (Const.GetContinues(barcArtCodeMask, BarcDelimiters.ExtData, barc.PREFIXLEN, out pos, out len))
            {
                // Extra data is kept verbatim and later affects Equals.
                barcExtData = this.articleCode.Substring(pos, len);
            }
            return true;
        }

        /// <summary>
        /// Tries every barcode mask in table order; the first mask that parses and loads wins.
        /// </summary>
        private bool FindInBarc(string articleCode)
        {
            string tmpArtCode = "";
            string barcType = "";
            // Loads all barcode definitions; a mask that does not fit the code's length or prefix
            // is skipped by ParseBarc.
            barcGateway.LoadAllData();

            foreach (ArticleDataSet.BARCRow barc in dataSet.BARC)
            {
                if (!ParseBarc(barc, out tmpArtCode, out barcType))
                    continue;
                // EAN13B looks up the extracted code among external barcodes; a miss moves on to
                // the next mask.
                if (barcType == BarcTypes.EAN13B)
                {
                    if (!FindInExBarc(tmpArtCode))
                        continue;
                    return true;
                }
                else if (LoadByBarc(barc.BARCID, int.Parse(tmpArtCode)))
                {
                    //set full barcode
                    this.BarCode = articleCode;
                    // Set after LoadByBarc succeeds, so the stored barcode is the full scanned
                    // code, not the extracted part.
                    return true;
                }
            }
            return false;
        }

        private bool FindInExBarc(string articleCode)
        {
            // qty stays null unless the SiRegex supplies a qty group; when set, it overrides
            // tmpCount at the end.
            uint? qty = null;

            // Only when the profile defines SiRegex and it matches; the regex may name groups
            // gtin, qty and dec_place.
            if (domainCommon.CurrentCashProfile.Parameters.SiRegex?.IsMatch(articleCode) ?? false)
            {
                GroupCollection matchGrps = domainCommon.CurrentCashProfile.Parameters.SiRegex.Match(articleCode).Groups;
                // With a gtin group, the whole scanned string is kept as Si and the lookup
                // continues with the GTIN stripped of leading zeros, e.g. "04601234" becomes
                // "4601234".
                string gtin = matchGrps["gtin"]?.Value;
                if (!string.IsNullOrEmpty(gtin))
                {
                    this.Si = articleCode;
                    articleCode = gtin.TrimStart('0');
                }

                // Quantity scaled by 1000 / 10^dec_place: qty "1250" with dec_place 2 gives 1250 ×
                // 1000 / 100 = 12500; without dec_place or with 0 the number stays 1250. Parse
                // failures are logged and end the lookup with false.
                string quantityStr = matchGrps["qty"]?.Value;
                if (!string.IsNullOrEmpty(quantityStr))
                {
                    try
                    {
                        qty = uint.Parse(quantityStr);
                        if (qty != null)
                        {
                            string dp = matchGrps["dec_place"]?.Value;
                            if (!string.IsNullOrEmpty(dp))
                            {
                                uint decPlace = uint.Parse(dp);
                                if (decPlace > 0)
                                {
                                    qty = qty * 1000 / (uint)Math.Pow(10, decPlace);
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        Log.Write(exc, this);
                        return false;
                    }
                }

            }

            // Codes longer than 30 characters are not looked up.
            if (articleCode.Length > 30)
                return false;

            // Every external barcode row with this body; none means not found here.
            exBarcGateway.LoadByExBarcBody(articleCode);
            if (dataSet.EXBARC.Count == 0)
                return false;

            // Грузим только если упаковки разные 
            if (dataSet.EXBARC.Count > 1)
            {
                // Candidate articles are built only when the rows point to different packages;
                // rows that share one package fall through to the single-article path.
                int packIdTmp = dataSet.EXBARC[0].PACKID;
                bool allis = false;
                foreach (ArticleDataSet.EXBARCRow exBarc in dataSet.EXBARC)
                {
                    if (packIdTmp != exBarc.PACKID)
                    {
                        allis = true;
                        break;
                    }
                }
                if (allis)
                {
                    // One Article per package, each built through the package-id constructor;
                    // packages that fail are skipped.
                    List<Article> tmpArticle = new List<Article>();
                    foreach (ArticleDataSet.EXBARCRow exBarc in dataSet.EXBARC)
                    {
                        try
                        {
                            // Новый товар который имеет одинаковые штрих коды
                            Article tmp = new Article(articleCode, this.priceLevel, exBarc.PACKID, this.domainCommon, hallId, placeId);
                            // Each candidate gets the scanned code and its own count, since its
                            // package may use a different quantity type.
                            tmp.BarCode = articleCode;
                            if (qty != null)
                                tmp.SetCount(tmp.Pack, qty.Value);
                            else
                                tmp.SetCount(tmp.Pack, tmpCount);
                            // Contains uses Article.Equals (same package and extra data), so a
                            // package listed twice yields one candidate.
                            if (!tmpArticle.Contains(tmp))
                            {
                                // A scan that carried an Si ends the whole lookup with false if
                                // any candidate package does not require Si or Si-or-UKZ entry.
                                if (!string.IsNullOrEmpty(this.Si) && !tmp.Pack.NeedSiEnter && !tmp.Pack.NeedSiOrUkzEnter)
                                    return false;
                            
                                tmp.Si = this.Si;
                                tmpArticle.Add(tmp);
                            }
                        }
                        catch (MPDomainException) { }
                    }
                    // The caller must choose: no usable candidate means not found, otherwise
                    // MPDomainTooMuchArtException carries the list.
                    if (tmpArticle.Count == 0)
                        throw new MPDomainException(CashDeskSysStrings.GetString(1017)) {ArtNotFound = true};

                    // Здесь работа с упаковками 
                    throw new MPDomainTooMuchArtException(CashDeskSysStrings.GetString(1023), tmpArticle);
                }
            }

            // Loads from the first external barcode row; packages, tax and GTIN or local code are
            // filled there.
            LoadByExBarc();
            this.BarCode = articleCode;

            // An Si scan is only accepted for a package that requires Si or Si-or-UKZ entry; a
            // false return lets LoadArticle try barcode masks next.
            if (!string.IsNullOrEmpty(this.Si) && !this.Pack.NeedSiEnter && !this.Pack.NeedSiOrUkzEnter)
                return false;

            // Replaces any quantity from the barcode mask; AfterLoad later turns tmpCount into
            // count.
            if (qty != null)
                this.tmpCount = qty.Value;

            return true;
        }

        private bool FindInArt(string articleCode)
        {
            // Plain article codes must be numeric; LoadByArt then selects the default package.
            if (!Const.IsInteger(articleCode))
                return false;
            artGateway.LoadByArtCode(int.Parse(articleCode));
            if (dataSet.ART.Count == 0)
                return false;
            LoadByArt();
            return true;
        }

        private void LoadArticle(string articleCode)
        {
            // Lookup order with short-circuit: external barcode, barcode masks, then the article
            // code, which is skipped when DONT_FIND_ART_INCODE is set; the first success stops the
            // chain.
            if (!FindInExBarc(articleCode) && !FindInBarc(articleCode) && 
                    (domainCommon.CurrentCashProfile.Parameters[CashPvg.DONT_FIND_ART_INCODE] ||
                    !FindInArt(articleCode)))
            {
                throw new MPDomainException(CashDeskSysStrings.GetString(1017)) { ArtNotFound = true };
            }

        }

        /// <summary>
        /// Загружает системный код товара.
        /// </summary>
        private void LoadSystemArtCode()
        {
            // Uses the selected package's price, so a package must be selected.
            LoadSystemArtCode(this.Price);
        }

        /// <summary>
        /// Загружает системный код товара, с учетом указанной цены
        /// </summary>
        /// <param name="price"> - цена на товар</param>
        internal void LoadSystemArtCode(Money price)
        {
            // Can run after construction (ResetPackData, InitAfterDeserialization) when gateways
            // were released; they are then created here and released in finally.
            bool createGateways = false;
            if(rpArtDirGateway == null)
            {
                CreateGateways(domainCommon.DataHolder);
                createGateways = true;
            }
            try
            {
                
                // The key joins article code, short name, quantity-type code, tax code and price
                // rounded to a whole number. With artCode 123, name "Tea", type code 1, tax code 2
                // and price 49.60 it is "123Tea1250".
                string artKey = artCode.ToString() + shortArticleName + ((int)Pack.QuantityType).ToString() + 
                                    ((int)tax).ToString() + price.DecimalAmount.ToString("0");
                rpArtDirGateway.LoadByArtKey(artKey);
                if (dataSet.RPARTDIR.Count > 0)
                {
                    systemArticleCode = dataSet.RPARTDIR[0].ARTNUM;
                    int artCodeLen = artCode.ToString().Length;
                    // Recovers the name part of the stored key by taking away the lengths of the
                    // other parts: key "123Tea1250" has length 10, minus 3, 1, 1 and 2 gives 3, so
                    // the name is "Tea".
                    int shortArticleNameLen = dataSet.RPARTDIR[0].ARTKEY.Length - artCodeLen -
                        ((int)tax).ToString().Length - ((int)Pack.QuantityType).ToString().Length - price.DecimalAmount.ToString("0").Length;
                    shortArticleName = dataSet.RPARTDIR[0].ARTKEY.Substring(artCodeLen, shortArticleNameLen);
                }
                else
                {
                    // No entry yet: the next number after the highest ARTNUM is assigned and saved
                    // with the key, so the same key gets the same number on later loads.
                    systemArticleCode = rpArtDirGateway.MaxArtNum + 1;
                    dataSet.RPARTDIR.Clear();
                    dataSet.RPARTDIR.AddRPARTDIRRow(artKey, systemArticleCode);
                    rpArtDirGateway.Save();
                }
            }
            finally
            {
                if (createGateways)
                    ReleaseGateways();
            }
        }

        /// <summary>
        /// Загрузить по упаковке
        /// </summary>
        private void LoadByPack(int packId)
        {
            // Loads all packages of the article owning packId, with that package as default; a
            // missing package or article throws with ArtNotFound.
            packGateway.LoadByPackId(packId);
            if (dataSet.PACK.Count == 0)
                throw new MPDomainException(CashDeskSysStrings.GetString(1018)){ ArtNotFound = true };
            artGateway.LoadByArtId(dataSet.PACK[0].ARTID);
            if (dataSet.ART.Count == 0)
                throw new MPDomainException(CashDeskSysStrings.GetString(1017)){ ArtNotFound = true };
            art = dataSet.ART[0];
            LoadPackages(dataSet.PACK[0].PACKID);
            LoadTax();
        }

        /// <summary>
        /// Загрузить по упаковке
        /// </summary>
        private void LoadByPackOne(int packId)
        {
            // Like LoadByPack but keeps only the given package.
            packGateway.LoadByPackId(packId);
            if (dataSet.PACK.Count == 0)
                throw new MPDomainException(CashDeskSysStrings.GetString(1018)){ ArtNotFound = true };
            artGateway.LoadByArtId(dataSet.PACK[0].ARTID);
            if (dataSet.ART.Count == 0)
                throw new MPDomainException(CashDeskSysStrings.GetString(1017)){ ArtNotFound = true };
            art = dataSet.ART[0];
            LoadPackage(dataSet.PACK[0].PACKID);
            LoadTax();
        }

        /// <summary>
        /// Загрузить по упаковке и штрих-коду
        /// </summary>
        private void LoadByPackAndBarc(int packId, int barcId)
        {
            // Out values from ParseBarc are not used; the call is made for its check and for its
            // side effects on tmpCount and barcExtData.
            string artCode ="";
            string barcType = "";
            packGateway.LoadByPackId(packId);
            if (dataSet.PACK.Count == 0)
                throw new MPDomainException(CashDeskSysStrings.GetString(1018)){ ArtNotFound = true };
            // The package must be bound to exactly this barcode definition.
            if (dataSet.PACK[0].IsBARCIDNull() || dataSet.PACK[0].BARCID != barcId)
                throw new MPDomainException(CashDeskSysStrings.GetString(1019)){ ArtNotFound = true };
            barcGateway.LoadByBarcId(barcId);
            if (dataSet.BARC.Count == 0)
                throw new MPDomainException(CashDeskSysStrings.GetString(1019)){ ArtNotFound = true };
            // The code given to the constructor must fit the mask, otherwise the pair is rejected
            // as not found.
            if (!ParseBarc(dataSet.BARC[0], out artCode, out barcType))
                throw new MPDomainException(CashDeskSysStrings.GetString(1019)){ ArtNotFound = true };
            artGateway.LoadByArtId(dataSet.PACK[0].ARTID);
            if (dataSet.ART.Count == 0)
                throw new MPDomainException(CashDeskSysStrings.GetString(1017)){ ArtNotFound = true };
            art = dataSet.ART[0];
            LoadPackages(dataSet.PACK[0].PACKID);
            LoadTax();
        }

        /// <summary>
        /// Загрузить по штрих-коду все остальное определяется штрих-кодом
        /// </summary>
        private bool LoadByBarc(int barcId, int artCode)
        {
            // False rather than an exception lets FindInBarc try the next mask.
            artGateway.LoadByArtCode(artCode);
            if (dataSet.ART.Count == 0)
                return false;
            art = dataSet.ART[0];
            // Packages of this article bound to this barcode; several mean the caller must choose
            // among all packages of the article.
            packGateway.LoadByArtIdAndBarcId(art.ARTID, barcId);
            if (dataSet.PACK.Count == 0)
                return false;
            //Если упаковок найдено больше одной, то нужно выбирать упаковку
            if (dataSet.PACK.Count > 1)
                throw new MPDomainTooMuchPackException(CashDeskSysStrings.GetString(1022), GetAllPackages());
            LoadPackages(dataSet.PACK[0].PACKID);
            LoadTax();
            return true;
        }

        /// <summary>
        /// Загрузить по внешнему штрих-коду все остальное определяется штрих-кодом
        /// </summary>
        private void LoadByExBarc()
        {
            // Uses the EXBARC rows loaded by FindInExBarc; only the first row is used.
            if (dataSet.EXBARC.Count == 0)
                throw new MPDomainException(CashDeskSysStrings.GetString(1017)){ ArtNotFound = true };
            packGateway.LoadByPackId(dataSet.EXBARC[0].PACKID);
            if (dataSet.PACK.Count == 0)
                throw new MPDomainException(CashDeskSysStrings.GetString(1018)){ ArtNotFound = true };

            artGateway.LoadByArtId(dataSet.PACK[0].ARTID);
            if (dataSet.ART.Count == 0)
                throw new MPDomainException(CashDeskSysStrings.GetString(1017)){ ArtNotFound = true };
            art = dataSet.ART[0];
            LoadPackages(dataSet.PACK[0].PACKID);
            LoadTax();
            // A "G:" prefix fills GTIN, otherwise "L:" fills the local code; both values are
            // upper-cased.
            string exBarypeTmp = dataSet.EXBARC[0].EXBARCTYPE.Trim();
            if (exBarypeTmp.ToUpper().IndexOf("G:") == 0)
            {
                this.Gtin = exBarypeTmp.ToUpper().Replace("G:", string.Empty);
            }
            else if (exBarypeTmp.ToUpper().IndexOf("L:") == 0)
            {
                this.LocalCode = exBarypeTmp.ToUpper().Replace("L:", string.Empty);
            }
        }

        private void LoadByArt()
        {
            // Expects dataSet.ART to be loaded by the caller.
            if (dataSet.ART.Count == 0)
                throw new MPDomainException(CashDeskSysStrings.GetString(1017)){ ArtNotFound = true };
            art = dataSet.ART[0];
            // Several default packages force a choice; none leaves packId null, so LoadPackages
            // selects the only package or asks for a choice.
            packGateway.LoadDefaultPack(art.ARTID);
            // Если найдено несколько упаковок по умолчанию, то нужно выбрать упаковку
            if (dataSet.PACK.Count > 1)
                throw new MPDomainTooMuchPackException(CashDeskSysStrings.GetString(1024) + " " + art.ARTNAME, GetAllPackages());
            int? packId = null;
            if (dataSet.PACK.Count != 0)
                packId = dataSet.PACK[0].PACKID;
            LoadPackages(packId);
            LoadTax();
        }

        private void LoadTax()
        {
            // Scans for the row matching the article's tax group id; no match or an id outside
            // TaxGrp rejects the article.
            taxGrpGateway.LoadByTaxGrpId(art.TAXGRPID);
            for (int i = 0; i < dataSet.TAXGRP.Count; i++)
                if (dataSet.TAXGRP[i].TAXGRPID == art.TAXGRPID)
                    taxGrp = dataSet.TAXGRP[i];
            if (taxGrp == null)
                throw new MPDomainException(CashDeskSysStrings.GetString(1021) + " " + art.ARTNAME);

            if (!Enum.IsDefined(typeof(TaxGrp), taxGrp.TAXGRPID))
                throw new MPDomainException(CashDeskSysStrings.GetString(1021) + " " + art.ARTNAME);
            tax = (TaxGrp)taxGrp.TAXGRPID;
            
            taxName = taxGrp.IsTAXGRPNAMENull() ? string.Empty : taxGrp.TAXGRPNAME;
            // Name defaults to empty when null; the rate is cast to uint before becoming a
            // Percent.
            taxRate = new Percent((uint)(taxGrp.TAXGRPRATE));
        }

        private DiscValues LoadDiscOffer(ArticleDataSet.OFFERRow offer)
        {
            return LoadDiscOffer(offer, true);
        }

        private DiscValues LoadDiscOffer(ArticleDataSet.OFFERRow offer, bool addToOffers)
        {
            // Clearing the three offer tables first makes the Count checks below refer only to
            // this offer.
            dataSet.DISCOFFER.Clear();
            dataSet.BONUSOFFER.Clear();
            dataSet.SALEOFFER.Clear();

            // Вначале смотрим не переопределены ли скидка/накрутка для данной точки
            sareaOfferGateway.LoadByOfferIdAndSareaId(offer.OFFERID, domainCommon.SessionInfo.SareaId);
            // Если переопределены то грузим новую 
            if (dataSet.SAREAOFFER.Count > 0)
            {
                // A sales-area override replaces each part it defines; parts it leaves null come
                // from the offer itself below.
                if (!dataSet.SAREAOFFER[0].IsDISCOFFERIDNull())
                    diskOfferGateway.LoadByDiscOfferId(dataSet.SAREAOFFER[0].DISCOFFERID);
                if (!dataSet.SAREAOFFER[0].IsBONUSOFFERIDNull())
                    bonusOfferGateway.LoadByBonusOfferId(dataSet.SAREAOFFER[0].BONUSOFFERID);
                if (!dataSet.SAREAOFFER[0].IsSALEOFFERIDNull())
                    saleOfferGateway.LoadBySaleOfferId(dataSet.SAREAOFFER[0].SALEOFFERID);
            }
            // Недостающее грузим из предложения по умолчанию.
            if (dataSet.DISCOFFER.Count == 0 && !offer.IsDISCOFFERIDNull())
                diskOfferGateway.LoadByDiscOfferId(offer.DISCOFFERID);
            if (dataSet.BONUSOFFER.Count == 0 && !offer.IsBONUSOFFERIDNull())
                bonusOfferGateway.LoadByBonusOfferId(offer.BONUSOFFERID);
            if (dataSet.SALEOFFER.Count == 0 && !offer.IsSALEOFFERIDNull())
                saleOfferGateway.LoadBySaleOfferId(offer.SALEOFFERID);
            // Returns null when neither the override nor the offer has any part, so nothing is
            // added.
            if (dataSet.DISCOFFER.Count == 0 && dataSet.BONUSOFFER.Count == 0 && dataSet.SALEOFFER.Count == 0)
                return null;

            // Missing parts keep id 0 in DiscValues.
            int discOfferId = 0, bonusOfferId = 0, saleOfferId = 0;
            if(dataSet.DISCOFFER.Count > 0)
                discOfferId = dataSet.DISCOFFER[0].DISCOFFERID;
            if(dataSet.BONUSOFFER.Count > 0)
                bonusOfferId = dataSet.BONUSOFFER[0].BONUSOFFERID;
            if(dataSet.SALEOFFER.Count > 0)
                saleOfferId = dataSet.SALEOFFER[0].SALEOFFERID;
            DiscValues tmp = new DiscValues(discOfferId, bonusOfferId, saleOfferId);

            if (!offer.IsOFFERCODENull())
                tmp.offerCode = offer.OFFERCODE;
            tmp.offerName = offer.OFFERNAME;
            if (dataSet.DISCOFFER.Count > 0)
            {
                tmp.discName = dataSet.DISCOFFER[0].DISCOFFERNAME;
                tmp.discValue = dataSet.DISCOFFER[0].DISCOFFERVAL;
                if (!dataSet.DISCOFFER[0].IsDISCOFFERCONDNull())
                    tmp.discCondition = dataSet.DISCOFFER[0].DISCOFFERCOND;
                if (!dataSet.DISCOFFER[0].IsDISCOFFERTIMENull())
                    tmp.discTime = dataSet.DISCOFFER[0].DISCOFFERTIME;
                if (!dataSet.DISCOFFER[0].IsDISCOFFERDATENull())
                    tmp.discDate = dataSet.DISCOFFER[0].DISCOFFERDATE;
            }
            if (dataSet.BONUSOFFER.Count > 0)
            {
                tmp.bonusName = dataSet.BONUSOFFER[0].BONUSOFFERNAME;
                tmp.bonusValue = dataSet.BONUSOFFER[0].BONUSOFFERVAL;
                if (!dataSet.BONUSOFFER[0].IsBONUSOFFERCONDNull())
                    tmp.bonusCondition = dataSet.BONUSOFFER[0].BONUSOFFERCOND;
                if (!dataSet.BONUSOFFER[0].IsBONUSOFFERTIMENull())
                    tmp.bonusTime = dataSet.BONUSOFFER[0].BONUSOFFERTIME;
                if (!dataSet.BONUSOFFER[0].IsBONUSOFFERDATENull())
                    tmp.bonusDate = dataSet.BONUSOFFER[0].BONUSOFFERDATE;
            }
            if (dataSet.SALEOFFER.Count > 0)
            {
                tmp.saleName = dataSet.SALEOFFER[0].SALEOFFERNAME;
                tmp.saleValue = dataSet.SALEOFFER[0].SALEOFFERVAL;
                if (!dataSet.SALEOFFER[0].IsSALEOFFERCONDNull())
                    tmp.saleCondition = dataSet.SALEOFFER[0].SALEOFFERCOND;
                if (!dataSet.SALEOFFER[0].IsSALEOFFERTIMENull())
                    tmp.saleTime = dataSet.SALEOFFER[0].SALEOFFERTIME;
                if (!dataSet.SALEOFFER[0].IsSALEOFFERDATENull())
                    tmp.saleDate = dataSet.SALEOFFER[0].SALEOFFERDATE;
            }
            // Package offers pass false so they stay on the package and appear only through the
            // Offers property.
            if (addToOffers)
                offers.Add(tmp);
            return tmp;
        }

        private DiscValues LoadOffer(int offerId)
        {
            return LoadOffer(offerId, true);
        }

        private DiscValues LoadOffer(int offerId, bool addToOffers)
        {
            // Returns null when the offer id has no row.
            offerGateway.LoadByOfferId(offerId);
            if (dataSet.OFFER.Count <= 0)
                return null;
            return LoadDiscOffer(dataSet.OFFER[0], addToOffers);
        }

        private void LoadPrinterGrp()
        {
            // Print scheme is resolved by priority: place (needs both hall and place), hall, cash
            // profile, then sales area; the first non-null wins.
            int? printerScheademUsedId = null;
            if (placeId != null && hallId != null)
            {
                placeGateway.LoadByHallIdAndPlaceId((int)hallId, (int)placeId);
                if (dataSet.PLACE.Count > 0)
                    if (!dataSet.PLACE[0].IsPRNSCHEMEIDNull())
                        printerScheademUsedId = dataSet.PLACE[0].PRNSCHEMEID;
            }
            if (printerScheademUsedId == null && hallId != null)
            {
                hallGateway.LoadByHallId((int)hallId);
                if (dataSet.HALL.Count > 0)
                    if (!dataSet.HALL[0].IsPRNSCHEMEIDNull())
                        printerScheademUsedId = dataSet.HALL[0].PRNSCHEMEID;
            }
            if (printerScheademUsedId == null)
            {
                printerScheademUsedId = domainCommon.CurrentCashProfile.Parameters.PrintSchemeId; 
            }
            if (printerScheademUsedId == null)
            {
                sareaGateway.LoadBySareaId(this.domainCommon.SessionInfo.SareaId);
                if (dataSet.SAREA.Count > 0)
                    if (!dataSet.SAREA[0].IsPRNSCHEMEIDNull())
                        printerScheademUsedId = dataSet.SAREA[0].PRNSCHEMEID;
            }

            if (printerScheademUsedId != null)
            {
                // Only printer groups of the article that belong to the chosen scheme are kept;
                // with no scheme, PrintGroups stays empty.
                prnGrpPrnSchemeGateway.LoadByPrnSchemeId(printerScheademUsedId.Value);
                artPrnGrpGateway.LoadByArtId(art.ARTID);
                foreach(ArticleDataSet.ARTPRNGRPRow artPrnGrpRow in dataSet.ARTPRNGRP)
                {
                    if (dataSet.PRNGRPPRNSCHEME.FindByPRNGRPIDPRNSCHEMEID(
                                artPrnGrpRow.PRNGRPID, printerScheademUsedId.Value) != null)
                    {
                        prnGrpGateway.LoadByPrnGrpId(artPrnGrpRow.PRNGRPID);
                        foreach (ArticleDataSet.PRNGRPRow prnGrp in dataSet.PRNGRP)
                        {
                            PrintGrpInfo printGrpInfo = new PrintGrpInfo(prnGrp.PRNGRPID);
                            printGrpInfo.Name = prnGrp.PRNGRPNAME;
                            printerGroups.Add(printGrpInfo);

                            // Each group lists the printers linked to it, with server name, port
                            // and printer name.
                            prnPrnGrpGateway.LoadByPrnGrpId(prnGrp.PRNGRPID);
                            foreach (ArticleDataSet.PRNPRNGRPRow prnPrnGrpRow in dataSet.PRNPRNGRP)
                            {
                                prnGateway.LoadByPrnId(prnPrnGrpRow.PRNID);
                                foreach (ArticleDataSet.PRNRow prnRow in dataSet.PRN)
                                {
                                    printGrpInfo.Printers.Add
                                        (new PrinterInfo(prnRow.PRNSRVNAME, prnRow.PRNSRVPORT, prnRow.PRNNAME));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Загрузить модификаторы для блюда
        /// </summary>
        private void LoadModificators()
        {
            // Gateways are always rebuilt here and released in finally, since this runs lazily
            // after construction.
            CreateGateways(domainCommon.DataHolder);
            try
            {
                modificators = new List<ArtInfo>();

                // An empty list is kept when there is no modifier group, the profile disallows
                // modifiers or this instance was built with loadModificator false.
                if(modGrpId == null || !domainCommon.CurrentCashProfile.Parameters[CashPvg.ALLOW_MODIFICATORS]
                    || !loadModificator)
                    return;
                
                modGrpGateway.LoadByModGrpId(modGrpId.Value);
                if (dataSet.MODGRP.Count == 0)
                    return;
                
                artModGrpGateway.LoadByModGrpId(modGrpId.Value);
                foreach (ArticleDataSet.ARTMODGRPRow artModGrpRow in dataSet.ARTMODGRP)
                {
                    artGateway.LoadByArtId(artModGrpRow.ARTID);
                    if (dataSet.ART.Count != 0)
                    {
                        ArticleDataSet.ARTRow artModRow = dataSet.ART[0];
                        packGateway.LoadByArtId(artModRow.ARTID);
                        
                        foreach (ArticleDataSet.PACKRow pack in dataSet.PACK)
                        {
                            // Only piece packages of each modifier article are offered.
                            if (!Enum.IsDefined(typeof(Quantity.QuantityTypes), pack.PACKDTYPE) || 
                                pack.PACKDTYPE != (int)Quantity.QuantityTypes.Piece)
                                continue;
                         
                            // For a non-piece article, a modifier pack also needs a
                            // MODIFICATOR_AVAILABLE number property with a non-zero value.
                            if (Count.Type != Quantity.QuantityTypes.Piece)
                            {
                                if (pack.IsPROPERTYGRPIDNull())
                                    continue;
                                    
                                numPropertyGateway.LoadByPropertyGrpIdAndKey(
                                    pack.PROPERTYGRPID, (int)NumProperty.PropertyKey.MODIFICATOR_AVAILABLE);
                                if (dataSet.NUMPROPERTY.Count == 0)
                                    continue;
                                numbersGateway.LoadByNumberID(dataSet.NUMPROPERTY[0].NUMBERID);
                                if (dataSet.NUMBERS.Count == 0 || dataSet.NUMBERS[0].NUMBERVALUE == 0)
                                    continue;
                            }                                    
                                

                            // The entry is added before its fields are filled; the image part
                            // below may fail without removing it.
                            ArtInfo tmp = new ArtInfo(Resource.ModificatorGrpImage, 
                                    domainCommon.CurrentCashProfile.Parameters[CashPvg.ARTICLE_PICTURE_ON_POS]);
                            modificators.Add(tmp);
                            tmp.ArtCode = artModRow.ARTCODE;
                            tmp.PackId = pack.PACKID;
                            tmp.ArtName = artModRow.ARTNAME;
                            if (!artModRow.IsARTSNAMENull())
                                tmp.ArtSName = artModRow.ARTSNAME;
                            if (!pack.IsPACKNAMENull())
                                tmp.PackName = pack.PACKNAME;
                            
                            if(!pack.IsPROPERTYGRPIDNull())
                            {
                                // The image comes from the pack's IMAGE binary property; decoding
                                // errors are logged and the entry keeps no picture.
                                binaryPropertyGateway.LoadByPropertyGrpIdAndKey(pack.PROPERTYGRPID, 
                                (int)BinaryProperty.PropertyKey.IMAGE);
                                if (dataSet.BINPROPERTY.Count > 0)
                                {
                                    binaryDataGateway.LoadBinaryDataId(dataSet.BINPROPERTY[0].BINARYDATAID);

                                    try
                                    {
                                        if (dataSet.BINARYDATA.Count > 0 && !dataSet.BINARYDATA[0].IsBINARYDATAVALUENull())
                                        {
                                            MemoryStream memImg = new MemoryStream(dataSet.BINARYDATA[0].BINARYDATAVALUE);
                                            tmp.ArtImage = Image.FromStream(memImg);
                                            tmp.ArtImageArray = dataSet.BINARYDATA[0].BINARYDATAVALUE;
                                            memImg.Close();
                                        }
                                    }
                                    catch (Exception exc) 
                                    {
                                        Log.Write(exc, this);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // ReleaseGateways also clears art and taxGrp, which are already null after
                // construction.
                ReleaseGateways();
            }
        }
        #endregion

        #endregion
       
        #region class Operators
	    
        public static bool operator ==(Article a1, Article a2)
        {
            // Object.Equals handles nulls first and then calls the overridden Equals.
            return Object.Equals(a1, a2);
        }

        public static bool operator !=(Article a1, Article a2)
        {
            return !(a1 == a2);
        }

        /// <summary>
        /// Articles are equal when they have the same runtime type, equal selected packages and
        /// equal barcode extra data; names, counts and offers are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (GetType() != obj.GetType())
                return false;

            Article art = (Article) obj;

            if (!Object.Equals(Pack, art.Pack))
                return false;

            if (!Object.Equals(barcExtData, art.barcExtData))
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            // Hashes by the selected package, which hashes to its packId, in line with Equals.
            return Pack.GetHashCode();
        }

        #endregion
        
        #region class Package

        /// <summary>
        /// One package of an article, built only inside an Article while that Article's gateways
        /// and dataset exist: the constructor reads the shared dataset and calls back into
        /// article.LoadOffer. Serialized without rows or gateways; InitAfterDeserialization
        /// restores domainCommon, the owner and the offer.
        /// </summary>
        [Serializable]
        public class Package
        {

            /// <summary>
            /// Prices of one price level, with minimums clamped against the price.
            /// </summary>
            [Serializable]
            struct PriceLevel
            {
                private Money minPrice;
                private Money bonusMinPrice;
                private Money price;
                private Money? extMinPrice;
                private TarifficationScheme tarifficationScheme;
                private int prcLevelId;
                private Money priceAdditionalCurrency;

                public PriceLevel(int prcLevelId, Money price, Money minPrice, Money bonusMinPrice, Money? extMinPrice, 
                    TarifficationScheme tarifficationScheme, Money priceAdditionalCurrency)
                {
                    // minPrice and bonusMinPrice are kept within 0..price: with price 100, min 120
                    // becomes 100 and min -5 becomes 0. extMinPrice is only capped at price.
                    if (minPrice < new Money(0))
                        minPrice = new Money(0);
                    if (minPrice > price)
                        minPrice = price;

                    if (bonusMinPrice < new Money(0))
                        bonusMinPrice = new Money(0);
                    if (bonusMinPrice > price)
                        bonusMinPrice = price;

                    if (extMinPrice != null)
                       if (extMinPrice > price)
                           extMinPrice = price;

                    this.prcLevelId = prcLevelId;
                    this.price = price;
                    this.minPrice = minPrice;
                    this.bonusMinPrice = bonusMinPrice;
                    this.extMinPrice = extMinPrice;
                    this.tarifficationScheme = tarifficationScheme;
                    this.priceAdditionalCurrency = priceAdditionalCurrency;
                }

                public int PrcLevelId
                {
                    get { return prcLevelId; }
                }

                public Money MinPrice
                {
                    get { return minPrice; }
                }

                public Money BonusMinPrice
                {
                    get { return bonusMinPrice; }
                }

                public Money? ExtMinPrice
                {
                    get { return extMinPrice; }
                }

                public Money Price
                {
                    get { return price; }
                }

                public Money PriceAdditionalCurrency
                {
                    get { return priceAdditionalCurrency; }
                }

                public TarifficationScheme TarifficationScheme
                {
                    get { return tarifficationScheme; }
                }
            }

            #region Fields
            /// <summary>
            /// Rows and gateways are valid only during construction; the other fields hold copied
            /// values that survive serialization.
            /// </summary>
            int packId;
            [NonSerialized]
            IDomainCommon domainCommon;
            [NonSerialized]
            Article article;
            [NonSerialized]
            PackGateway packGateway;
            [NonSerialized]
            UnitGateway unitGateway;
            [NonSerialized]
            BarcGateway barcGateway;
            [NonSerialized]
            ExBarcGateway exBarcGateway;
            [NonSerialized]
            TareGateway tareGateway;
            [NonSerialized]
            PackPrcGateway packPrcGateway;
            [NonSerialized]
            TrfSchemeGateway trfSchemeGateway;
            [NonSerialized]
            SareaPrcGateway sareaPrcGateway;
            [NonSerialized]
            ArticleDataSet.PACKRow pack;
            [NonSerialized]
            ArticleDataSet.UNITRow unit;
            [NonSerialized]
            ArticleDataSet.TARERow tare;
            [NonSerialized]
            ArticleDataSet dataSet;
            /// <summary>
            /// Price typed by the user; when set it replaces the level price in Price and changes
            /// MinPrice.
            /// </summary>
            Money? manualPrice;
            Quantity? weightTare;
            /// <summary>
            /// The active level, chosen from priceLevels by SetPrices.
            /// </summary>
            PriceLevel priceLevel;
            Quantity.QuantityTypes quantityType;
            Quantity.PartialTypes partialType;
            int unitId;
            int packQuant;
            string unitName = "";
            string packName = "";
            DiscValues offer;
            /// <summary>
            /// One entry per price level valid in the current sales area, keyed by level id.
            /// </summary>
            Dictionary<int, PriceLevel> priceLevels = new Dictionary<int, PriceLevel>();
            Dictionary<BinaryProperty.PropertyKey, Image> images = new Dictionary<BinaryProperty.PropertyKey, Image>();
            Dictionary<BinaryProperty.PropertyKey, byte[]> imageArrays = new Dictionary<BinaryProperty.PropertyKey, byte[]>();
            /// <summary>
            /// Extended properties of the package's property group; empty when the group is missing
            /// or the article is not offered in the current sales area.
            /// </summary>
            Dictionary<NumProperty.PropertyKey, decimal> numberProperties = new Dictionary<NumProperty.PropertyKey, decimal>();
            Dictionary<StrProperty.PropertyKey, string> stringProperties = new Dictionary<StrProperty.PropertyKey, string>();
            Dictionary<BinaryProperty.PropertyKey, byte[]> binaryProperties = new Dictionary<BinaryProperty.PropertyKey, byte[]>();
            #endregion

            /// <summary>
            /// Конструктор
            /// </summary>
            internal Package(int packId, int priceLevelId, ArticleDataSet dataSet, IDomainCommon domainCommon, Article article)
            {
                // The dataset is the owning article's, so pack rows must already be loaded;
                // gateways are released after loading.
                this.domainCommon = domainCommon;
                this.packId = packId;
                this.article = article;
                CreateGateways(domainCommon.DataHolder, dataSet);
                LoadPackage(priceLevelId);
                ReleaseGateways();
            }

            #region Все что снаружи
            
            public Quantity.QuantityTypes QuantityType
            {
                get { return quantityType; }
            }

            public Quantity.PartialTypes PartialType
            {
                get { return partialType; }
            }

            public Money Price
            {
                // Manual price wins over the level price.
                get { return ManualPrice != null ? ((Money)ManualPrice) : priceLevel.Price; }
            }

            public Money PriceAdditionalCurrency
            {
                get { return priceLevel.PriceAdditionalCurrency; }
            }


            internal Money? ManualPrice
            {
                get { return manualPrice; }
                set { manualPrice = value; }
            }

            public Quantity? WeightTare
            {
                get { return weightTare; }
            }

            public bool IsAllowDiscountFromBasePrice
            {
                // A non-zero AUTHORIZE_ZERO_PRICE property enables the MinPrice rules below.
                get { return this.GetNumberProperty(NumProperty.PropertyKey.AUTHORIZE_ZERO_PRICE) != 0; }
            }

            public int PackId
            {
                get { return packId; }
            }

            /// <summary>
            /// Минимальная цена исходя из установленной торговой точки (привязанной к кассе), 
            /// с учетом указанной пользователем цены
            /// </summary>
            public Money MinPrice
            {
                // Level price 100, level minimum 80. Without the property: manual 90 gives 80,
                // manual 70 gives 70. With it: manual 90 gives 90, manual 100 or none gives 80.
                get
                {
                    /// Если ручная цена определена и дисконт запрещен 
                    /// то возвращается минимальная цена
                    if (this.ManualPrice != null && !this.IsAllowDiscountFromBasePrice)
                    {
                        if (this.ManualPrice.Value > priceLevel.MinPrice)
                            return priceLevel.MinPrice;
                        return this.ManualPrice.Value;
                    }
                    if (this.IsAllowDiscountFromBasePrice)
                    {
                        /// Если скидка нужна, и указанная цена пользователя отличается от 
                        /// базовой то выбирается указанная цена
                        if (this.ManualPrice != null)
                            if (this.ManualPrice.Value != priceLevel.Price)
                                return this.ManualPrice.Value;
                    }
                    
                    /// Если скидка нужна, и цена не определена или равна базовой цене, то 
                    /// возвращаем минимальную базовую цену 
                    return priceLevel.MinPrice;
                }
            }
            
            public Money BonusMinPrice
            {
                get { return priceLevel.BonusMinPrice; }
            }

            public Money? ExtMinPrice
            {
                get { return priceLevel.ExtMinPrice; }
            }

            public string UnitName
            {
                get { return unitName; }
            }

            public int UnitId
            {
                get { return unitId; }
            }

            public int PackQuant
            {
                get { return packQuant; }
            }

            public int PriceLevelId
            {
                get { return priceLevel.PrcLevelId; }
            }

            public string PackName
            {
                get { return packName; }
            }
            
            /// <summary>
            /// Относится ли товар к тарификации
            /// </summary>
            public bool IsTariffication
            {
                get { return this.GetNumberProperty(NumProperty.PropertyKey.IS_TARIFFICATION) != 0; }
            }

            /// <summary>
            /// Требуется ли указать номер УКЗ для данного товара
            /// </summary>
            public bool NeedUkzEnter
            {
                get 
                {
                    // UKZ entry is needed for SI_TYPE values meaning UKZ alone or Si plus UKZ; a
                    // missing property reads as 0.
                    int siTypeId = this.GetNumberProperty(NumProperty.PropertyKey.SI_TYPE);
                    return siTypeId == (int)ArtSiType.ART_REQUIRES_UKZOFFCASSA ||
                        siTypeId == (int)ArtSiType.ART_REQUIRES_SI_AND_UKZOFFCASSA;
                }
            }

            /// <summary>
            /// Требуется ли указать идентификатор ПС для данного товара
            /// </summary>
            public bool NeedSiEnter
            {
                get
                {
                    int siTypeId = this.GetNumberProperty(NumProperty.PropertyKey.SI_TYPE);
                    return siTypeId == (int)ArtSiType.ART_REQUIRES_SI ||
                        siTypeId == (int)ArtSiType.ART_REQUIRES_SI_AND_UKZOFFCASSA;
                }
            }

            /// <summary>
            /// Требуется ли указать на одном из следующих признаков для данного товара: идентификатор ПС или УКЗ
            /// </summary>
            public bool NeedSiOrUkzEnter
            {
                get
                {
                    int siTypeId = this.GetNumberProperty(NumProperty.PropertyKey.SI_TYPE);
                    // Only the "serial or UKZ" value counts here; FindInExBarc accepts an Si scan
                    // when this or NeedSiEnter is true.
                    return siTypeId == (int)ArtSiType.ART_REQUIRES_SERIAL_OR_UKZOFFCASSA;
                }
            }

            public DiscValues Offer
            {
                get { return offer; }
                private set { offer = value; }
            }
            #endregion

            #region Методы
            public int GetNumberProperty(NumProperty.PropertyKey key)
            {
                // Missing keys give 0; stored decimals are rounded by Convert.ToInt32, ties to
                // even, so 2.5 gives 2 and 3.5 gives 4.
                if (numberProperties.ContainsKey(key))
                    return Convert.ToInt32(numberProperties[key]);
                return 0;
            }

            public string GetStringProperty(StrProperty.PropertyKey key)
            {
                if (stringProperties.ContainsKey(key))
                    return stringProperties[key];
                return "";
            }

            public Image GetImage(BinaryProperty.PropertyKey key)
            {
                // A new Image is decoded from the stored bytes on each call; decoding errors are
                // logged and give null.
                if (imageArrays.ContainsKey(key))
                {
                    try
                    {
                        MemoryStream memImg = new MemoryStream(imageArrays[key]);
                        Image image = Image.FromStream(memImg);
                        memImg.Close();
                        return image;
                    }
                    catch (Exception exc)
                    {
                        Log.Write(exc, this);
                        return null;
                    }
                }
                return null;
            }

            public byte[] GetImageArray(BinaryProperty.PropertyKey key)
            {
                if (imageArrays.ContainsKey(key))
                {
                    return imageArrays[key];

                }
                return null;
            }

            public byte[] GetBinaryProperty(BinaryProperty.PropertyKey key)
            {
                // Returns the stored array itself, or null when the key is absent.
                if (binaryProperties.ContainsKey(key))
                {
                    return binaryProperties[key];
                }
                return null;
            }
            

            internal void InitAfterDeserialization(IDomainCommon domainCommon, Article article)
            {
                // Restores references cleared by serialization; the offer needs domainCommon
                // again.
                this.domainCommon = domainCommon;
                this.article = article;
                if (offer != null)
                    offer.InitAfterDeserialization(domainCommon);
            }

            internal void SetPrices(int priceLevelId)
            {
                // Levels are limited to those valid in the sales area at load time; any other id
                // throws.
                if (!priceLevels.ContainsKey(priceLevelId))
                    throw new MPDomainException(CashDeskSysStrings.GetString(1020));
                priceLevel = priceLevels[priceLevelId];
            }

            internal Money GetPrice(int priceLevelId)
            {
                // Unknown levels price at zero instead of throwing.
                if (!priceLevels.ContainsKey(priceLevelId))
                    return new Money(0);
                return priceLevels[priceLevelId].Price;
            }


            /// <summary>
            /// Расчет стоимости тарификации
            /// </summary>
            internal TariffCalculation CalculateTariffication(TarifficationInfo tarifficationInfo)
            {
                // A scheme exists only when IS_TARIFFICATION was set at load time.
                if (priceLevel.TarifficationScheme == null)
                    throw new MPDomainException(CashDeskSysStrings.GetString(1150));
                Money cost = new Money(0);
                Quantity quant = new Quantity(0, this.QuantityType, this.PartialType);
                // Cost and quantity come back from the scheme; quant starts at zero in the
                // package's own types.
                priceLevel.TarifficationScheme.GetCost(tarifficationInfo, out cost, ref quant);
                return new TariffCalculation(cost, quant);
            }
            #endregion

            #region Private Methods

            private void CreateGateways(DataHolder dataHolder, ArticleDataSet dataSet)
            {
                // Shares the owner's dataset so rows already loaded by the article are found here.
                this.dataSet = dataSet;
                packGateway = new PackGateway(dataHolder, dataSet);
                unitGateway = new UnitGateway(dataHolder, dataSet);
                barcGateway = new BarcGateway(dataHolder, dataSet);
                exBarcGateway = new ExBarcGateway(dataHolder, dataSet);
                tareGateway = new TareGateway(dataHolder, dataSet);
                packPrcGateway = new PackPrcGateway(dataHolder, dataSet);
                trfSchemeGateway = new TrfSchemeGateway(dataHolder, dataSet);
                sareaPrcGateway = new SareaPrcGateway(dataHolder, dataSet);
            }

            private void ReleaseGateways()
            {
                // Clears rows and gateways only; copied values and dictionaries stay.
                dataSet = null;
                pack = null;
                unit = null;
                tare = null;
                packGateway = null;
                unitGateway = null;
                barcGateway = null;
                exBarcGateway = null;
                tareGateway = null;
                packPrcGateway = null;
                trfSchemeGateway = null;
                sareaPrcGateway = null;
            }

            private void LoadPackage(int priceLevelId)
            {
                // The pack row must already be in the dataset, loaded by the article.
                pack = dataSet.PACK.FindByPACKID(packId);
                if (pack == null)
                    throw new MPDomainException(CashDeskSysStrings.GetString(1019));

                // Properties load first because IS_TARIFFICATION and IS_ALLOW_DISCOUNT are read in
                // the price loop below.
                LoadExtProperties();

                // Adds this package's prices to PACKPRC, which can hold rows of other packages,
                // hence the PACKID filter; SAREAPRC lists the levels allowed in the session's
                // sales area.
                packPrcGateway.AddByPackId(packId);
                sareaPrcGateway.LoadBySareaId(domainCommon.SessionInfo.SareaId);
                for (int i = 0; i < dataSet.PACKPRC.Count; i++)
                {
                    if (dataSet.PACKPRC[i].PACKID == packId)
                    {
                        // A level is kept only when the current sales area has it.
                        if (dataSet.SAREAPRC.FindBySAREAIDPRCLEVELID(
                                domainCommon.SessionInfo.SareaId, dataSet.PACKPRC[i].PRCLEVELID) != null)
                        {
                            TarifficationScheme tarifficationScheme = null;
                            Money price = new Money(dataSet.PACKPRC[i].PACKPRICE);
                            // Keeps the unconverted price; when the additional currency applies,
                            // price and minimums are converted while this stays as read.
                            Money priceAdditionalCurrency = new Money(dataSet.PACKPRC[i].PACKPRICE);
                            Money minPrice = new Money(dataSet.PACKPRC[i].PACKMINPRICE);
                            Money bonusMinPrice = new Money(dataSet.PACKPRC[i].PACKBONUSMINPRICE);
                            Money? extMinPrice = null;
                            if (!dataSet.PACKPRC[i].IsPACKEXTMINPRICENull())
                                extMinPrice = new Money(dataSet.PACKPRC[i].PACKEXTMINPRICE);

                            CashProfile profile = CashDeskDomainService.GetUniqueInstance().CurrentCashProfile;
                            // With the additional-currency flag, prices are multiplied by the rate
                            // of the currency named in the profile: price 10 and rate 2.5 give 25,
                            // provided the found currency has an Id above zero.
                            if(profile.Parameters[CashPvg.USE_ADDITIONAL_CURRENCY])
                            {
                                List<PrinterCurrency> currencies = 
                                    CashDeskDomainService.GetUniqueInstance().CurrentCashProfile.PrinterCurrency;
                                PrinterCurrency additionalCurrency = 
                                                    currencies.Find(delegate(PrinterCurrency obj) { return obj.Id == profile.Parameters.AdditionalCurrency; });
                                if(additionalCurrency.Id > 0)
                                {
                                    price = new Money(price.DecimalAmount * additionalCurrency.Rate);
                                    minPrice = new Money(minPrice.DecimalAmount * additionalCurrency.Rate);
                                    bonusMinPrice = new Money(bonusMinPrice.DecimalAmount * additionalCurrency.Rate);
                                    if(extMinPrice != null)
                                        extMinPrice = new Money(extMinPrice.Value.DecimalAmount * additionalCurrency.Rate);
                                }
                        
                            }

                            
                            // The tariff scheme takes the price after conversion and before the
                            // zeroing below; without TRFSCHEMEID it is built from the price alone.
                            if (IsTariffication)
                            {
                                if (dataSet.PACKPRC[i].IsTRFSCHEMEIDNull())
                                {
                                    tarifficationScheme = new TarifficationScheme(price);
                                }
                                else
                                {
                                    tarifficationScheme = new TarifficationScheme(domainCommon.DataHolder, 
                                                dataSet.PACKPRC[i].TRFSCHEMEID, price);
                                }
                            }
                            // A non-zero IS_ALLOW_DISCOUNT sets every price of the level to zero
                            // and drops the external minimum.
                            if (GetNumberProperty(NumProperty.PropertyKey.IS_ALLOW_DISCOUNT) != 0)
                            {
                                price = new Money(0);
                                minPrice = new Money(0);
                                bonusMinPrice = new Money(0);
                                extMinPrice = null;
                                priceAdditionalCurrency = new Money(0);
                            }
                            // Dictionary.Add throws on a repeated level id, so each level may
                            // appear once per package.
                            priceLevels.Add(dataSet.PACKPRC[i].PRCLEVELID, new PriceLevel(dataSet.PACKPRC[i].PRCLEVELID, price,
                                minPrice, bonusMinPrice, extMinPrice, tarifficationScheme, priceAdditionalCurrency));
                        }
                    }
                }
                // Selects the requested level; throws if the sales area lacks it, which rejects
                // the package.
                SetPrices(priceLevelId);

                packQuant = pack.PACKQUANT;
                // A null pack name is shown as "?".
                packName = pack.IsPACKNAMENull() ? "?" : pack.PACKNAME;

                unitGateway.AddByUnitId(pack.UNITID);
                unit = dataSet.UNIT.FindByUNITID(pack.UNITID);
                if (unit == null)
                    throw new MPDomainException(CashDeskSysStrings.GetString(1019));
                unitName = unit.UNITNAME;
                unitId = unit.UNITID;
                
                // Tare is optional; when given, its weight becomes WeightTare as a Weighting
                // quantity.
                if (!pack.IsTAREIDNull())
                {
                    tareGateway.AddByTareId(pack.TAREID);
                    tare = dataSet.TARE.FindByTAREID(pack.TAREID);
                    if (tare == null)
                        throw new MPDomainException(CashDeskSysStrings.GetString(1019));
                    weightTare = new Quantity(tare.TAREWEIGHT, Quantity.QuantityTypes.Weighting);

                }
                // Stored type codes must be defined enum members, otherwise the package is
                // rejected.
                if (!Enum.IsDefined(typeof(Quantity.QuantityTypes), pack.PACKDTYPE))
                    throw new MPDomainException(CashDeskSysStrings.GetString(1019));
                quantityType = (Quantity.QuantityTypes)pack.PACKDTYPE;
                if (!Enum.IsDefined(typeof(Quantity.PartialTypes), pack.QUANTMASK))
                    throw new MPDomainException(CashDeskSysStrings.GetString(1019));
                partialType = (Quantity.PartialTypes)pack.QUANTMASK;
                // Uses the owner's gateways and does not add the offer to the article list; it is
                // only reachable through Offer.
                if (!pack.IsOFFERIDNull())
                    Offer = article.LoadOffer(pack.OFFERID, false);
            }

            private void LoadExtProperties()
            {
                // Local gateways on the shared dataset; only the property tables are read.
                PropertyGrpGateway propertyGrpGateway =
                    new PropertyGrpGateway(domainCommon.DataHolder, dataSet);
                StrPropertyGateway strPropertyGateway =
                    new StrPropertyGateway(domainCommon.DataHolder, dataSet);
                NumPropertyGateway numPropertyGateway =
                    new NumPropertyGateway(domainCommon.DataHolder, dataSet);
                StringsGateway stringsGateway =
                    new StringsGateway(domainCommon.DataHolder, dataSet);
                NumbersGateway numbersGateway =
                    new NumbersGateway(domainCommon.DataHolder, dataSet);
                BinaryDataGateway binaryDataGateway =
                    new BinaryDataGateway(domainCommon.DataHolder, dataSet);
                BinaryPropertyGateway binaryPropertyGateway =
                    new BinaryPropertyGateway(domainCommon.DataHolder, dataSet);

                // No property group, or no row for it, leaves all property dictionaries empty.
                if (pack.IsPROPERTYGRPIDNull())
                    return;
                propertyGrpGateway.LoadByPropertyGrpId(pack.PROPERTYGRPID);
                if (dataSet.PROPERTYGRP.Count == 0)
                    return;
                
                strPropertyGateway.LoadByPropertyGrpId(pack.PROPERTYGRPID);
                // String values that are missing or null are skipped.
                foreach (ArticleDataSet.STRPROPERTYRow sp in dataSet.STRPROPERTY)
                {
                    stringsGateway.LoadByStringID(sp.STRINGID);
                    if (dataSet.STRINGS.Count == 0 || dataSet.STRINGS[0].IsSTRINGVALUENull())
                        continue;
                    stringProperties.Add((StrProperty.PropertyKey)sp.STRPROPERTYKEY, dataSet.STRINGS[0].STRINGVALUE);
                }

                // ARTICLE_PLACES lists sales area ids separated by ';'; with "3; 7" a cash desk in
                // area 7 matches, since each part is trimmed.
                if (stringProperties.ContainsKey(StrProperty.PropertyKey.ARTICLE_PLACES))
                {
                    bool sareaIsExists = false;
                    string curSareaId = domainCommon.CurrentCashProfile.SareaId.ToString("0");

                    string sareaPlacesUseStr = stringProperties[StrProperty.PropertyKey.ARTICLE_PLACES];
                    string[] sareaIds = sareaPlacesUseStr.Split(';');
                    foreach (string sareaPlaceUse in sareaIds)
                    {
                        if (sareaPlaceUse.Trim().Equals(curSareaId))
                        {
                            sareaIsExists = true;
                            break;
                        }
                    }
                    // When the current area is not listed, string properties are cleared and
                    // numeric and binary ones are never read, so every number property reads 0.
                    if (!sareaIsExists)
                    {
                        stringProperties.Clear();
                        return;
                    }
                }

                // Numbers without a value row are skipped.
                numPropertyGateway.LoadByPropertyGrpId(pack.PROPERTYGRPID);
                foreach (ArticleDataSet.NUMPROPERTYRow np in dataSet.NUMPROPERTY)
                {
                    numbersGateway.LoadByNumberID(np.NUMBERID);
                    if (dataSet.NUMBERS.Count == 0)
                        continue;
                    numberProperties.Add((NumProperty.PropertyKey)np.NUMPROPERTYKEY, dataSet.NUMBERS[0].NUMBERVALUE);
                }
                binaryPropertyGateway.LoadByPropertyGrpId(pack.PROPERTYGRPID);
                foreach (ArticleDataSet.BINPROPERTYRow sp in dataSet.BINPROPERTY)
                {
                    binaryDataGateway.LoadBinaryDataId(sp.BINARYDATAID);
                    if (dataSet.BINARYDATA.Count == 0 || dataSet.BINARYDATA[0].IsBINARYDATAVALUENull())
                        continue;
                    // IMAGE data goes to imageArrays, where a repeated key is logged by the catch;
                    // other keys go to binaryProperties.
                    if((BinaryProperty.PropertyKey)sp.BINPROPERTYKEY == BinaryProperty.PropertyKey.IMAGE)
                    {
                        try
                        {
                            imageArrays.Add((BinaryProperty.PropertyKey)sp.BINPROPERTYKEY, dataSet.BINARYDATA[0].BINARYDATAVALUE);
                        }
                        catch(Exception exc) 
                        {
                            Log.Write(exc, this);
                        }
                    }
                    else
                    {
                        binaryProperties.Add((BinaryProperty.PropertyKey)sp.BINPROPERTYKEY, dataSet.BINARYDATA[0].BINARYDATAVALUE);
                    }
                }
            }
            #endregion
           
            #region class Operators

            public static bool operator ==(Package p1, Package p2)
            {
                // Object.Equals handles nulls, then the override below.
                return Object.Equals(p1, p2);
            }

            public static bool operator !=(Package p1, Package p2)
            {
                return !(p1 == p2);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (GetType() != obj.GetType())
                    return false;

                Package p = (Package) obj;

                // Packages match on packId and quantity type only; the Article.Pack setter and
                // Article.Equals rely on this.
                if (!packId.Equals(p.packId))
                    return false;

                if (!QuantityType.Equals(p.QuantityType))
                    return false;

                return true;
            }

            public override int GetHashCode()
            {
                // The hash is the id, consistent with Equals since equal packages share packId.
                return packId;
            }
            #endregion
        }
        #endregion 
    }
}
