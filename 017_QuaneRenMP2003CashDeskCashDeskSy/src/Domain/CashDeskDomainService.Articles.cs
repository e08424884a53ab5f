/*
 * Builds the cash desk's browsing view of the article catalog: the groups under the currently
 * chosen group, and the articles in that group, returned as sorted GrpInfo, ArtInfo or
 * ArtFullScoInfo arrays. Each gateway call loads rows into the shared articleDataSet, or into
 * findArtDataSet for the sale area, and the code reads those tables right after each load, so the
 * order of calls decides which pack, property or price a row belongs to. CurrentGroups and
 * CurrentArticles pick which rows to load from the profile parameters and CurrentChooseArtGroup,
 * then pass the work to the builder methods. GoParentGrp moves the selection one level up,
 * OnChooseArtGrpTreeChanged reports a changed selection through an event, and EnterSelfServiceMode
 * opens the configured self-service hall.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.IO;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;

using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using static QuaneRen.MP2003.Globals.SyncConst;

using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using CashProfile = QuaneRen.MP2003.CashDesk.Globals.CashProfile;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain {
    /// <summary>
    ///  ласс описывающий функции доменного уровн€
    /// </summary>
    public sealed partial class CashDeskDomainService : IDomainCommon, ICashDeskRemoteControl, IRestaurantReceiptService {

        /// <summary>
        /// Reading this property has side effects: each read queries the gateways again, refills
        /// the tables that CreateGroups reads and returns a new array. With UseExartGrp set,
        /// extended groups (EXTGRP) are listed; otherwise plain groups (GRP) are listed.
        /// </summary>
        public GrpInfo[] CurrentGroups {
            get {
                Globals.CashProfile profile = this.CurrentCashProfile;

                // No chosen group means the top level. When the profile names a group in ExtGrpId,
                // that group stands in for the catalog root. Otherwise the real root is loaded,
                // and for extended groups it is limited to the profile's sale area.
                if (this.CurrentChooseArtGroup == null) {
                    if (profile.Parameters[CashPvg.UseExartGrp]) {
                        if (profile.Parameters.ExtGrpId.HasValue) {
                            this.extGrpGateway.LoadRootGrp(profile.Parameters.ExtGrpId.Value);
                            // Sets the parent id to null on every row now in EXTGRP. These
                            // in-memory rows are what CreateGroups reads next, so the top-level
                            // GrpInfo objects are built from rows without a parent id.
                            foreach (ArticleDataSet.EXTGRPRow extGrpRow in this.articleDataSet.EXTGRP) {
                                extGrpRow.SetPARENTEXTGRPIDNull();
                            }
                        } else {
                            this.extGrpGateway.LoadRootGrpBySareaId(profile.SareaId);
                        }
                    } else {
                        if (profile.Parameters.ExtGrpId.HasValue) {
                            this.grpGateway.LoadByParentGrpId(profile.Parameters.ExtGrpId.Value);
                            // Same step for plain groups: the children of the configured group are
                            // loaded, and their parent id is set to null in the data set before
                            // CreateGroups reads them.
                            foreach (ArticleDataSet.GRPRow grpRow in this.articleDataSet.GRP) {
                                grpRow.SetPARENTGRPIDNull();
                            }
                        } else {
                            this.grpGateway.LoadRootGrp();
                        }
                    }
                } else if (profile.Parameters[CashPvg.UseExartGrp]) {
                    if (profile.Parameters.ExtGrpId.HasValue) {
                        this.extGrpGateway.LoadByParentExtGrpId(this.CurrentChooseArtGroup.GrpId);
                    } else {
                        this.extGrpGateway.LoadByParentExtGrpId(
                            this.CurrentChooseArtGroup.GrpId, profile.SareaId);
                    }
                } else {
                    this.grpGateway.LoadByParentGrpId(this.CurrentChooseArtGroup.GrpId);
                }

                // CreateGroups picks its source table by the same UseExartGrp flag, so it reads
                // whichever table the branch above filled.
                return this.CreateGroups();
            }
        }

        /// <summary>
        /// Each read reloads the articles of the current group into the ART table and builds them
        /// with CreateFullArticlesFromCashDesck, which is asked to decode images. With no group
        /// chosen, the configured ExtGrpId group is used instead. Example: ExtGrpId = 5 and nothing
        /// chosen gives the articles of group 5.
        /// </summary>
        public ArtFullScoInfo[] CurrentArticles {
            get {
                Globals.CashProfile profile = this.CurrentCashProfile;

                int selectedGrpId;
                if (this.CurrentChooseArtGroup == null) {
                    if (profile.Parameters.ExtGrpId.HasValue) {
                        selectedGrpId = profile.Parameters.ExtGrpId.Value;
                    } else {
                        // Without a chosen group and without a configured root group there is
                        // nothing to list, so an empty array is returned and no gateway is called.
                        return new ArtFullScoInfo[0];
                    }
                } else {
                    selectedGrpId = this.CurrentChooseArtGroup.GrpId;
                }

                if (profile.Parameters[CashPvg.UseExartGrp]) {
                    // Extended groups reach their articles through ARTEXTGRP link rows, so
                    // articles are added one ArtId per link row. Clearing ART first means these
                    // AddByArtId calls start from an empty table and do not mix with rows from an
                    // earlier read.
                    this.articleDataSet.ART.Clear();
                    this.artExtGrpGateway.LoadByExtGrpId(selectedGrpId);

                    foreach (ArticleDataSet.ARTEXTGRPRow artExtGrpRow in this.articleDataSet.ARTEXTGRP) {
                        this.artGateway.AddByArtId(artExtGrpRow.ARTID);
                    }
                } else {
                    // Plain groups carry their articles directly, so one load by group id fills
                    // ART.
                    this.artGateway.LoadByGrpId(selectedGrpId);
                }

                // The builder walks ART as filled above. Passing true makes it decode pictures
                // into Image objects as well as keeping their bytes.
                return CreateFullArticlesFromCashDesck(true);
            }
        }

        /// <summary>
        /// —оздает массив групп 
        /// </summary>
        private GrpInfo[] CreateGroups() {
            // Builds GrpInfo objects from whichever table the UseExartGrp setting says
            // CurrentGroups filled; an empty table gives an empty array. The list capacity is only
            // a sizing hint and is taken from GRP even in the extended case.
            CashProfile profile = this.CurrentCashProfile;
            List<GrpInfo> groups = new List<GrpInfo>(this.articleDataSet.GRP.Count + 1);

            if (profile.Parameters[CashPvg.UseExartGrp]) {
                foreach (ArticleDataSet.EXTGRPRow extGrpRow in this.articleDataSet.EXTGRP) {
                    groups.Add(new GrpInfo(extGrpRow));
                }
            } else {
                foreach (ArticleDataSet.GRPRow grpRow in this.articleDataSet.GRP) {
                    groups.Add(new GrpInfo(grpRow));
                }
            }

            // List.Sort uses GrpInfo's default comparer, so the order on screen comes from that
            // type and not from the database.
            groups.Sort();
            return groups.ToArray();
        }

        /// <summary>
        /// Builds one ArtInfo per pack of each article in ART, with names, codes and the pack's
        /// picture, but no price, quantity type or barcode. isLoadIamge only controls decoding into
        /// an Image; the raw bytes are stored whenever they are found.
        /// </summary>
        private ArtInfo[] CreateArticles(bool isLoadIamge = true) {
            Globals.CashProfile profile = this.CurrentCashProfile;
            List<ArtInfo> articles = new List<ArtInfo>();

            foreach (ArticleDataSet.ARTRow artRow in this.articleDataSet.ART) {
                // The inner loop walks PACK right after this load, so the packs read are the ones
                // loaded for this article.
                this.packGateway.LoadByArtId(artRow.ARTID);
                foreach (ArticleDataSet.PACKRow packRow in this.articleDataSet.PACK) {
                    // With UseSingleQTMaskPack set, only a pack with ISDEFAULT == 1 yields an
                    // entry, and an article with no such pack yields none. Example: packs with
                    // ISDEFAULT 0, 1, 0 give a single entry.
                    if (profile.Parameters[CashPvg.UseSingleQTMaskPack] && packRow.ISDEFAULT != 1) {
                        continue;
                    }

                    // Fallback picture: none when DisableArtImages is set. Otherwise the generic
                    // dish image is used, or the chosen group's own image when that group is not
                    // marked as using the default one.
                    Image image = null;
                    if (!profile.Parameters[CashPvg.DisableArtImages]) {
                        image = Resource.DishImage;
                        if (this.CurrentChooseArtGroup != null && !this.CurrentChooseArtGroup.IsDefaulImage) {
                            image = this.CurrentChooseArtGroup.GrpImage;
                        }
                    }

                    // The constructor also receives the profile's Restaurant flag.
                    ArtInfo artInfo = new ArtInfo(image, CurrentCashProfile.Parameters[CashPvg.Restaurant]);
                    // The entry is added before its fields are filled. The list holds a reference,
                    // so the assignments below still show in the returned array.
                    articles.Add(artInfo);
                    artInfo.ArtCode = artRow.ARTCODE;
                    artInfo.PackId = packRow.PACKID;
                    artInfo.GrpId = artRow.GRPID;
                    artInfo.ArtName = artRow.ARTNAME;

                    if (!artRow.IsARTSNAMENull()) {
                        artInfo.ArtSName = artRow.ARTSNAME;
                    }

                    if (!packRow.IsPACKNAMENull()) {
                        artInfo.PackName = packRow.PACKNAME;
                    }

                    // The picture lookup goes from the pack to its property group, then to the
                    // binary property with the Image key, then to the binary data row. Only the
                    // first row at each step is used, and a missing row at any step stops the
                    // lookup.
                    if (!packRow.IsPROPERTYGRPIDNull()) {
                        //  артинка товара

                        this.binaryPropertyGateway.LoadByPropertyGrpIdAndKey(
                            packRow.PROPERTYGRPID, (int)NumProperty.PropertyKey.Image);

                        if (this.articleDataSet.BINPROPERTY.Count > 0) {
                            this.binaryDataGateway.LoadBinaryDataId(
                                this.articleDataSet.BINPROPERTY[0].BINARYDATAID);

                            if ((this.articleDataSet.BINARYDATA.Count > 0)
                                && (!this.articleDataSet.BINARYDATA[0].IsBINARYDATAVALUENull())) {
                                // A decode failure is logged and skipped so that one bad picture
                                // does not stop the whole list. Execution then continues, and
                                // ArtImageArray still receives the bytes.
                                try {
                                    if (isLoadIamge) {
                                        MemoryStream memStream = new MemoryStream(
                                            this.articleDataSet.BINARYDATA[0].BINARYDATAVALUE);
                                        artInfo.ArtImage = Image.FromStream(memStream);
                                        memStream.Close();
                                    }
                                } catch (Exception exc) {
                                    Log.Write(exc, this);
                                }

                                artInfo.ArtImageArray = this.articleDataSet.BINARYDATA[0].BINARYDATAVALUE;
                            }
                        }
                    }
                }
            }

            // The order comes from ArtInfo's default comparer.
            articles.Sort();
            return articles.ToArray();
        }

        /// <summary>
        /// Builds full ArtFullScoInfo entries for each pack of each article in ART. Each entry gets
        /// quantity and partial type, tare weight, picture, numeric and string properties, the
        /// price at the sale area's price level, and a barcode. isLoadImage defaults to false, so
        /// only raw picture bytes are kept unless the caller asks for decoding.
        /// </summary>
        private ArtFullScoInfo[] CreateFullArticles(bool isLoadImage = false) {
            Globals.CashProfile profile = this.CurrentCashProfile;
            List<ArtFullScoInfo> articles = new List<ArtFullScoInfo>();

            // Reads the sale area to learn its price level and keeps it in the prcLevelId field,
            // which the price loop below filters on. If the sale area is not found, prcLevelId
            // keeps the value it already had.
            this.sareaGateway.LoadBySareaId(profile.SareaId);
            if (this.findArtDataSet.SAREA.Count > 0) {
                this.prcLevelId = this.findArtDataSet.SAREA[0].PRCLEVELID;
            }
            DateTime now = DateTime.Now;
            List<double> test = new List<double>();

            foreach (ArticleDataSet.ARTRow artRow in this.articleDataSet.ART) {
                this.packGateway.LoadByArtId(artRow.ARTID);
                foreach (ArticleDataSet.PACKRow packRow in this.articleDataSet.PACK) {
                    if (profile.Parameters[CashPvg.UseSingleQTMaskPack] && packRow.ISDEFAULT != 1) {
                        continue;
                    }
                    Image image = null;
                    if (!profile.Parameters[CashPvg.DisableArtImages]) {
                        image = Resource.DishImage;
                        if (this.CurrentChooseArtGroup != null && !this.CurrentChooseArtGroup.IsDefaulImage) {
                            image = this.CurrentChooseArtGroup.GrpImage;
                        }
                    }

                    ArtFullScoInfo artInfo = new ArtFullScoInfo(image, CurrentCashProfile.Parameters[CashPvg.Restaurant]);
                    artInfo.ArtCode = artRow.ARTCODE;
                    artInfo.PackId = packRow.PACKID;
                    artInfo.GrpId = artRow.GRPID;
                    artInfo.ArtName = artRow.ARTNAME;
                    if (!artRow.IsARTSNAMENull()) {
                        artInfo.ArtSName = artRow.ARTSNAME;
                   }
                    if (!packRow.IsPACKNAMENull()) {
                        artInfo.PackName = packRow.PACKNAME;
                    }

                    articles.Add(artInfo);

                    // The entry is already in the list. If PACKDTYPE is not a defined
                    // QuantityTypes value, or QUANTMASK is not a defined PartialTypes value, the
                    // entry stays without tare, properties, price or barcode.
                    if (Enum.IsDefined(typeof(Quantity.QuantityTypes), packRow.PACKDTYPE)) {
                        artInfo.QuantityType = (Quantity.QuantityTypes)packRow.PACKDTYPE;
                        if (Enum.IsDefined(typeof(Quantity.PartialTypes), packRow.QUANTMASK)) {
                            artInfo.PartialType = (Quantity.PartialTypes)packRow.QUANTMASK;

                            // The tare row is added by id and then looked up by key in TARE. If it
                            // is still not found, continue moves on to the next pack, and this
                            // entry gets no properties, price or barcode. The tare weight is taken
                            // as kilograms.
                            if (!packRow.IsTAREIDNull()) {
                                this.tareGateway.AddByTareId(packRow.TAREID);
                                ArticleDataSet.TARERow tareRow = this.articleDataSet.TARE.FindByTAREID(packRow.TAREID);
                                if (tareRow == null) continue;
                                artInfo.WeightTare = new Quantity(tareRow.TAREWEIGHT, Quantity.QuantityTypes.kg);
                            }

                            if (!packRow.IsPROPERTYGRPIDNull()) {
                                //  артинка товара

                                this.binaryPropertyGateway.LoadByPropertyGrpIdAndKey(
                                    packRow.PROPERTYGRPID, (int)NumProperty.PropertyKey.Image);

                                if (this.articleDataSet.BINPROPERTY.Count > 0) {
                                    this.binaryDataGateway.LoadBinaryDataId(
                                        this.articleDataSet.BINPROPERTY[0].BINARYDATAID);

                                    if ((this.articleDataSet.BINARYDATA.Count > 0)
                                        && (!this.articleDataSet.BINARYDATA[0].IsBINARYDATAVALUENull())) {
                                        try {
                                            if (isLoadImage) {
                                                MemoryStream memStream = new MemoryStream(
                                                    this.articleDataSet.BINARYDATA[0].BINARYDATAVALUE);
                                                artInfo.ArtImage = Image.FromStream(memStream);
                                                memStream.Close();
                                            }
                                        } catch (Exception exc) {
                                            Log.Write(exc, this);
                                        }

                                        artInfo.ArtImageArray = this.articleDataSet.BINARYDATA[0].BINARYDATAVALUE;
                                    }
                                }
                               
                                //  числовые свойства
                                this.numPropertyGateway.LoadByPropertyGrpId(packRow.PROPERTYGRPID);
                                // Each NUMPROPERTY row points to a NUMBERS row loaded by id, and
                                // the first loaded value is stored under the property key; a
                                // missing number is skipped. These properties must be loaded
                                // before the price step, because the ConfirmPrice check reads
                                // them.
                                foreach (ArticleDataSet.NUMPROPERTYRow numPropRow in this.articleDataSet.NUMPROPERTY) {
                                    this.numbersGateway.LoadByNumberID(numPropRow.NUMBERID);
                                    if (this.articleDataSet.NUMBERS.Count != 0) {
                                        artInfo.NumberProperties.Add((NumProperty.PropertyKey)numPropRow.NUMPROPERTYKEY, this.articleDataSet.NUMBERS[0].NUMBERVALUE);
                                    }
                                }

                                //  строковые свойства
                                this.strPropertyGateway.LoadByPropertyGrpId(packRow.PROPERTYGRPID);
                                // String properties follow the same pattern, going through STRINGS
                                // by string id.
                                foreach (ArticleDataSet.STRPROPERTYRow strPropRow in this.articleDataSet.STRPROPERTY.Rows) {
                                    this.stringsGateway.LoadByStringID(strPropRow.STRINGID);
                                    if (this.articleDataSet.STRINGS.Count != 0) {
                                        artInfo.StringProperties.Add((StrProperty.PropertyKey)strPropRow.STRPROPERTYKEY, this.articleDataSet.STRINGS[0].STRINGVALUE);
                                    }
                                }
                            }

                            // Clearing PACKPRC before AddByPackId means the table holds only rows
                            // added for this pack. The loop still checks PACKID as well as the
                            // price level and stops at the first match. If no row matches
                            // prcLevelId, Price keeps whatever the constructor set.
                            this.articleDataSet.PACKPRC.Clear();
                            this.packPrcGateway.AddByPackId(packRow.PACKID);
                            for (int i = 0; i < this.articleDataSet.PACKPRC.Count; i++) {
                                if (this.articleDataSet.PACKPRC[i].PRCLEVELID == this.prcLevelId && this.articleDataSet.PACKPRC[i].PACKID == packRow.PACKID) {
                                    Money price = new Money(this.articleDataSet.PACKPRC[i].PACKPRICE);

                                    // With UseAdditionalCurrency set, the price is converted using
                                    // the printer currency whose Id equals the profile's
                                    // AdditionalCurrency, and only when that Id is above zero.
                                    // Example: PACKPRICE 120 with Rate 0.5 gives a price of 60.
                                    if (profile.Parameters[CashPvg.UseAdditionalCurrency]) {
                                        var printerCurrencies = GetUniqueInstance().CurrentCashProfile.PrinterCurrency;
                                        Devices.Printers.PrinterCurrency printerCurrency = printerCurrencies.Find(obj => obj.Id == profile.Parameters.AdditionalCurrency);
                                        if (printerCurrency.Id > 0) {
                                            price = new Money((price.DecimalAmount * printerCurrency.Rate));
                                        }
                                    }
                                    // A nonzero ConfirmPrice numeric property sets the price to 0,
                                    // after any currency conversion.
                                    if (artInfo.GetNumberProperty(NumProperty.PropertyKey.ConfirmPrice) != 0) {
                                        price = new Money(0);
                                    }
                                    artInfo.Price = price;
                                    break;
                                }
                            }

                            // The barcode is the first extra barcode row for the pack, or else the
                            // article code as text. Example: ARTCODE 1024 with no EXBARC rows
                            // gives "1024".
                            this.exBarcGateway.LoadByPackId(packRow.PACKID);
                            if (this.articleDataSet.EXBARC.Count > 0) {
                                artInfo.BarCode = this.articleDataSet.EXBARC[0].EXBARCBODY;
                            } else {
                                artInfo.BarCode = artRow.ARTCODE.ToString();
                            }
                        }
                    }
                }
            }

            articles.Sort();
            return articles.ToArray();
        }

        /// <summary>
        /// Variant driven by a list of ArtCode and PackId pairs. Each ART row is matched to the
        /// first ArtIdInfo with the same ArtCode, and only that pack is loaded by PackId. ART rows
        /// with no match yield nothing. The UseSingleQTMaskPack filter is not applied, because the
        /// caller chooses the pack.
        /// </summary>
        private ArtFullScoInfo[] CreateFullArticles(List<ArtIdInfo> arts, bool isLoadImage = false) {
            Globals.CashProfile profile = this.CurrentCashProfile;
            List<ArtFullScoInfo> articles = new List<ArtFullScoInfo>();

            this.sareaGateway.LoadBySareaId(profile.SareaId);
            if (this.findArtDataSet.SAREA.Count > 0) {
                this.prcLevelId = this.findArtDataSet.SAREA[0].PRCLEVELID;
            }
            DateTime now = DateTime.Now;
            List<double> test = new List<double>();

            foreach (ArticleDataSet.ARTRow artRow in this.articleDataSet.ART) {
                // List.Find returns null when no element matches, which the check below relies on.
                // If arts holds the same ArtCode twice, only the first pair's pack is used.
                ArtIdInfo artInf = arts.Find(a => a.ArtCode == artRow.ARTCODE);
                if (artInf != null) {
                    this.packGateway.LoadByPackId(artInf.PackId);
                    foreach (ArticleDataSet.PACKRow packRow in this.articleDataSet.PACK) {
                        Image image = null;
                        if (!profile.Parameters[CashPvg.DisableArtImages]) {
                            image = Resource.DishImage;
                            if (this.CurrentChooseArtGroup != null && !this.CurrentChooseArtGroup.IsDefaulImage) {
                                image = this.CurrentChooseArtGroup.GrpImage;
                            }
                        }

                        ArtFullScoInfo artInfo = new ArtFullScoInfo(image, CurrentCashProfile.Parameters[CashPvg.Restaurant]);
                        artInfo.ArtCode = artRow.ARTCODE;
                        artInfo.PackId = packRow.PACKID;
                        artInfo.GrpId = artRow.GRPID;
                        artInfo.ArtName = artRow.ARTNAME;
                        if (!artRow.IsARTSNAMENull()) {
                            artInfo.ArtSName = artRow.ARTSNAME;
                        }
                        if (!packRow.IsPACKNAMENull()) {
                            artInfo.PackName = packRow.PACKNAME;
                        }

                        articles.Add(artInfo);

                        if (Enum.IsDefined(typeof(Quantity.QuantityTypes), packRow.PACKDTYPE)) {
                            artInfo.QuantityType = (Quantity.QuantityTypes)packRow.PACKDTYPE;
                            if (Enum.IsDefined(typeof(Quantity.PartialTypes), packRow.QUANTMASK)) {
                                artInfo.PartialType = (Quantity.PartialTypes)packRow.QUANTMASK;

                                if (!packRow.IsTAREIDNull()) {
                                    this.tareGateway.AddByTareId(packRow.TAREID);
                                    ArticleDataSet.TARERow tareRow = this.articleDataSet.TARE.FindByTAREID(packRow.TAREID);
                                    // As in the other overload, a missing tare row skips the rest
                                    // of this pack's steps after the entry has been added.
                                    if (tareRow == null) continue;
                                    artInfo.WeightTare = new Quantity(tareRow.TAREWEIGHT, Quantity.QuantityTypes.kg);
                                }

                                if (!packRow.IsPROPERTYGRPIDNull()) {
                                    //  артинка товара

                                    this.binaryPropertyGateway.LoadByPropertyGrpIdAndKey(
                                        packRow.PROPERTYGRPID, (int)NumProperty.PropertyKey.Image);

                                    if (this.articleDataSet.BINPROPERTY.Count > 0) {
                                        this.binaryDataGateway.LoadBinaryDataId(
                                            this.articleDataSet.BINPROPERTY[0].BINARYDATAID);

                                        if ((this.articleDataSet.BINARYDATA.Count > 0)
                                            && (!this.articleDataSet.BINARYDATA[0].IsBINARYDATAVALUENull())) {
                                            try {
                                                if (isLoadImage) {
                                                    MemoryStream memStream = new MemoryStream(
                                                        this.articleDataSet.BINARYDATA[0].BINARYDATAVALUE);
                                                    artInfo.ArtImage = Image.FromStream(memStream);
                                                    memStream.Close();
                                                }
                                            } catch (Exception exc) {
                                                Log.Write(exc, this);
                                            }

                                            artInfo.ArtImageArray = this.articleDataSet.BINARYDATA[0].BINARYDATAVALUE;
                                        }
                                    }

                                    //  числовые свойства
                                    this.numPropertyGateway.LoadByPropertyGrpId(packRow.PROPERTYGRPID);
                                    foreach (ArticleDataSet.NUMPROPERTYRow numPropRow in this.articleDataSet.NUMPROPERTY) {
                                        this.numbersGateway.LoadByNumberID(numPropRow.NUMBERID);
                                        if (this.articleDataSet.NUMBERS.Count != 0) {
                                            artInfo.NumberProperties.Add((NumProperty.PropertyKey)numPropRow.NUMPROPERTYKEY, this.articleDataSet.NUMBERS[0].NUMBERVALUE);
                                        }
                                    }

                                    //  строковые свойства
                                    this.strPropertyGateway.LoadByPropertyGrpId(packRow.PROPERTYGRPID);
                                    foreach (ArticleDataSet.STRPROPERTYRow strPropRow in this.articleDataSet.STRPROPERTY.Rows) {
                                        this.stringsGateway.LoadByStringID(strPropRow.STRINGID);
                                        if (this.articleDataSet.STRINGS.Count != 0) {
                                            artInfo.StringProperties.Add((StrProperty.PropertyKey)strPropRow.STRPROPERTYKEY, this.articleDataSet.STRINGS[0].STRINGVALUE);
                                        }
                                    }
                                }

                                // Price selection matches the other overload: the first PACKPRC
                                // row with this pack and the current prcLevelId, then optional
                                // currency conversion and the ConfirmPrice override.
                                this.articleDataSet.PACKPRC.Clear();
                                this.packPrcGateway.AddByPackId(packRow.PACKID);
                                for (int i = 0; i < this.articleDataSet.PACKPRC.Count; i++) {
                                    if (this.articleDataSet.PACKPRC[i].PRCLEVELID == this.prcLevelId && this.articleDataSet.PACKPRC[i].PACKID == packRow.PACKID) {
                                        Money price = new Money(this.articleDataSet.PACKPRC[i].PACKPRICE);

                                        if (profile.Parameters[CashPvg.UseAdditionalCurrency]) {
                                            var printerCurrencies = GetUniqueInstance().CurrentCashProfile.PrinterCurrency;
                                            Devices.Printers.PrinterCurrency printerCurrency = printerCurrencies.Find(obj => obj.Id == profile.Parameters.AdditionalCurrency);
                                            if (printerCurrency.Id > 0) {
                                                price = new Money((price.DecimalAmount * printerCurrency.Rate));
                                            }
                                        }
                                        if (artInfo.GetNumberProperty(NumProperty.PropertyKey.ConfirmPrice) != 0) {
                                            price = new Money(0);
                                        }
                                        artInfo.Price = price;
                                        break;
                                    }
                                }

                                this.exBarcGateway.LoadByPackId(packRow.PACKID);
                                if (this.articleDataSet.EXBARC.Count > 0) {
                                    artInfo.BarCode = this.articleDataSet.EXBARC[0].EXBARCBODY;
                                } else {
                                    artInfo.BarCode = artRow.ARTCODE.ToString();
                                }
                            }
                        }
                    }
                }
            }

            articles.Sort();
            return articles.ToArray();
        }

        /// <summary>
        /// Lighter builder used by CurrentArticles. It keeps the pack filter, fallback image,
        /// quantity checks, picture and price of CreateFullArticles, but reads no tare weight, no
        /// numeric or string properties and no barcode.
        /// </summary>
        private ArtFullScoInfo[] CreateFullArticlesFromCashDesck(bool isLoadImage = false) {
            Globals.CashProfile profile = this.CurrentCashProfile;
            List<ArtFullScoInfo> articles = new List<ArtFullScoInfo>();

            this.sareaGateway.LoadBySareaId(profile.SareaId);
            if (this.findArtDataSet.SAREA.Count > 0) {
                this.prcLevelId = this.findArtDataSet.SAREA[0].PRCLEVELID;
            }

            List<double> test = new List<double>();
            foreach (ArticleDataSet.ARTRow artRow in this.articleDataSet.ART) {
                this.packGateway.LoadByArtId(artRow.ARTID);
                foreach (ArticleDataSet.PACKRow packRow in this.articleDataSet.PACK) {
                    if (profile.Parameters[CashPvg.UseSingleQTMaskPack] && packRow.ISDEFAULT != 1) {
                        continue;
                    }
                    Image image = null;
                    if (!profile.Parameters[CashPvg.DisableArtImages]) {
                        image = Resource.DishImage;
                        if (this.CurrentChooseArtGroup!=null && !this.CurrentChooseArtGroup.IsDefaulImage){
                            image = this.CurrentChooseArtGroup.GrpImage;
                        }
                    }

                    ArtFullScoInfo artInfo = new ArtFullScoInfo(image, CurrentCashProfile.Parameters[CashPvg.Restaurant]);
                    articles.Add(artInfo);
                    artInfo.ArtCode = artRow.ARTCODE;
                    artInfo.PackId = packRow.PACKID;
                    artInfo.GrpId = artRow.GRPID;
                    artInfo.ArtName = artRow.ARTNAME;
                    if (!artRow.IsARTSNAMENull()) {
                        artInfo.ArtSName = artRow.ARTSNAME;
                    }
                    if (!packRow.IsPACKNAMENull()) {
                        artInfo.PackName = packRow.PACKNAME;
                    }

                    if (Enum.IsDefined(typeof(Quantity.QuantityTypes), packRow.PACKDTYPE)) {
                        artInfo.QuantityType = (Quantity.QuantityTypes)packRow.PACKDTYPE;
                        if (Enum.IsDefined(typeof(Quantity.PartialTypes), packRow.QUANTMASK)) {
                            artInfo.PartialType = (Quantity.PartialTypes)packRow.QUANTMASK;

                            // Only the picture is read from the property group here; numeric and
                            // string properties are not loaded.
                            if (!packRow.IsPROPERTYGRPIDNull()) {
                                //  артинка товара

                                this.binaryPropertyGateway.LoadByPropertyGrpIdAndKey(
                                    packRow.PROPERTYGRPID, (int)NumProperty.PropertyKey.Image);

                                if (this.articleDataSet.BINPROPERTY.Count > 0) {
                                    this.binaryDataGateway.LoadBinaryDataId(
                                        this.articleDataSet.BINPROPERTY[0].BINARYDATAID);

                                    if ((this.articleDataSet.BINARYDATA.Count > 0)
                                        && (!this.articleDataSet.BINARYDATA[0].IsBINARYDATAVALUENull())) {
                                        try {
                                            if (isLoadImage) {
                                                MemoryStream memStream = new MemoryStream(
                                                    this.articleDataSet.BINARYDATA[0].BINARYDATAVALUE);
                                                artInfo.ArtImage = Image.FromStream(memStream);
                                                memStream.Close();
                                            }
                                        } catch (Exception exc) {
                                            Log.Write(exc, this);
                                        }

                                        artInfo.ArtImageArray = this.articleDataSet.BINARYDATA[0].BINARYDATAVALUE;
                                    }
                                }
                            }

                            this.articleDataSet.PACKPRC.Clear();
                            this.packPrcGateway.AddByPackId(packRow.PACKID);
                            for (int i = 0; i < this.articleDataSet.PACKPRC.Count; i++) {
                                if (this.articleDataSet.PACKPRC[i].PRCLEVELID == this.prcLevelId && this.articleDataSet.PACKPRC[i].PACKID == packRow.PACKID) {
                                    Money price = new Money(this.articleDataSet.PACKPRC[i].PACKPRICE);

                                    if (profile.Parameters[CashPvg.UseAdditionalCurrency]) {
                                        var printerCurrencies = GetUniqueInstance().CurrentCashProfile.PrinterCurrency;
                                        Devices.Printers.PrinterCurrency printerCurrency = printerCurrencies.Find(obj => obj.Id == profile.Parameters.AdditionalCurrency);
                                        if (printerCurrency.Id > 0) {
                                            price = new Money((price.DecimalAmount*printerCurrency.Rate));
                                        }
                                    }
                                    // No numeric properties are loaded in this method, so this
                                    // check sees only what the ArtFullScoInfo holds after
                                    // construction.
                                    if (artInfo.GetNumberProperty(NumProperty.PropertyKey.ConfirmPrice) != 0) {
                                        price = new Money(0);
                                    }
                                    artInfo.Price = price;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            articles.Sort();
            return articles.ToArray();
        }

        /// <summary>
        /// ƒает команду перейти на уровень выше, от текускей выбранной
        /// </summary>
        public void GoParentGrp() {
            // Moves CurrentChooseArtGroup to its parent by loading the group whose id is the
            // current group's ParentId. When nothing is found, the selection becomes null, which
            // CurrentGroups and CurrentArticles treat as the top level. The method does nothing
            // when no group is chosen, and it does not raise ChooseArtGrpTreeChanged itself.
            Globals.CashProfile profile = this.CurrentCashProfile;

            if (this.CurrentChooseArtGroup == null) {
                return;
            }

            // Extended groups are looked up by the parent id, limited to the sale area only when
            // no ExtGrpId is configured, as in CurrentGroups.
            if (profile.Parameters[CashPvg.UseExartGrp]) {
                if (profile.Parameters.ExtGrpId.HasValue) {
                    this.extGrpGateway.LoadByExtGrpId(this.CurrentChooseArtGroup.ParentId);
                } else {
                    this.extGrpGateway.LoadByExtGrpId(
                        this.CurrentChooseArtGroup.ParentId, profile.SareaId);
                }

                if (this.articleDataSet.EXTGRP.Count > 0) {
                    this.CurrentChooseArtGroup = new GrpInfo(this.articleDataSet.EXTGRP[0]);
                } else {
                    this.CurrentChooseArtGroup = null;
                }
            } else {
                this.grpGateway.LoadByGrpId(this.CurrentChooseArtGroup.ParentId);
                if (this.articleDataSet.GRP.Count > 0) {
                    this.CurrentChooseArtGroup = new GrpInfo(this.articleDataSet.GRP[0]);
                } else {
                    this.CurrentChooseArtGroup = null;
                }
            }
        }

        /// <summary>
        /// Raised through OnChooseArtGrpTreeChanged when the selected group differs from the one
        /// last reported.
        /// </summary>
        public event ChooseArtGrpTreeChangedEventHandler ChooseArtGrpTreeChanged;

        /// <summary>
        /// Compares the selection with currentGUIGrpInfo using ==. On a difference it stores the
        /// new selection first and then raises the event, so repeated calls with the same selection
        /// raise nothing.
        /// </summary>
        private void OnChooseArtGrpTreeChanged() {
            if (this.currentGUIGrpInfo == this.CurrentChooseArtGroup) return;
            
            this.currentGUIGrpInfo = this.CurrentChooseArtGroup;
            if (this.ChooseArtGrpTreeChanged != null) {
                this.ChooseArtGrpTreeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// ¬ход в режим самообслуживани€
        /// </summary>
        private void EnterSelfServiceMode() {
            // Looks up the self-service hall whose id the profile gives in SelfServiceHallId.
            Globals.CashProfile.Hall hall = this.CurrentCashProfile.HallProfile.GetHall(
                this.CurrentCashProfile.SelfServiceHallId);
            
            // If no hall is found, the same text is shown as a warning and written to the log at
            // debug level, and the method stops.
            if (hall == null) {
                this.ShowDomainMessage(MessageType.Warning,
                        CashDeskSysStrings.GetString(98));
                Log.Write(CashDeskSysStrings.GetString(98),
                            Log.MessageType.Debug, this);
                return;
            }

            try {
                // The session check must pass before the hall is shown. A false result stops
                // quietly, and an MPDomainException is shown to the user as an error message
                // before stopping.
                if (!this.CheckOpenSession()) return;
            } catch (MPDomainException exc) {
                this.OnShowMessage(MessageType.Error, exc.Message);
                return;
            }

            // Reached only with a found hall and a passed session check.
            this.ShowHall(hall);
        }
    }
}
