using System;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Collections;
using QuaneRen.MP2003.DBManager.Updater;

namespace QuaneRen.MP2003.CashDesk.Globals
{
    /// <summary>
    /// Описывает константы, используемые в кассе.
    /// </summary>
    public class Const
    {
        /// <summary>
        /// Данные в файле настроек.
        /// </summary> 
        public class FileSetting
        {
            /// <summary>
            /// Язык локализации.
            /// </summary>
            public static readonly string Culture                   = "Culture";
            /// <summary>
            /// Тип базы данных.
            /// </summary>
            public static readonly string dbTypeCashDesk            = "dbTypeCashDesk";
            /// <summary>
            /// Адрес хоста с SQL-сервером.
            /// </summary>
            public static readonly string srvLocationMSSQL          = "srvLocationMSSQL";
            /// <summary>
            /// Имя базы данных.
            /// </summary>
            public static readonly string dbNameMSSQL               = "dbNameMSSQL";
            /// <summary>
            /// Имя входа.
            /// </summary>
            public static readonly string loginMSSQL                = "loginMSSQL";
            /// <summary>
            /// Пароль для входа.
            /// </summary>
            public static readonly string pswMSSQL                  = "pswMSSQL";
            /// <summary>
            /// Адрес хоста с SQL-сервером.
            /// </summary>
            public static readonly string srvLocationFB             = "srvLocationFB";
            /// <summary>
            /// Имя базы данных.
            /// </summary>
            public static readonly string dbNameFB                  = "dbNameFB";
            /// <summary>
            /// Имя входа.
            /// </summary>
            public static readonly string loginFB                   = "loginFB";
            /// <summary>
            /// Пароль для входа.
            /// </summary>
            public static readonly string pswFB                     = "pswFB";
            /// <summary>
            /// Является ли база данных Unicode.
            /// </summary>
            public static readonly string unicodeFB                 = "unicodeFB";
            /// <summary>
            /// Адрес хоста с SQL-сервером.
            /// </summary>
            public static readonly string srvLocationOracle         = "srvLocationOracle";
            /// <summary>
            /// Имя базы данных.
            /// </summary>
            public static readonly string dbNameOracle              = "dbNameOracle";
            /// <summary>
            /// Имя входа.
            /// </summary>
            public static readonly string loginOracle               = "loginOracle";
            /// <summary>
            /// Пароль для входа.
            /// </summary>
            public static readonly string pswOracle                 = "pswOracle";
            /// <summary>
            /// Является ли база данных Unicode.
            /// </summary>
            public static readonly string unicodeOracle             = "unicodeOracle";
        }

        /// <summary>
        /// Значения по умолчанию для данных в файле настроек.
        /// </summary> 
        public class FileSettingDefault
        {
            /// <summary>
            /// Язык локализации.
            /// </summary>
            public static readonly string Culture                   = "ru-RU";
            /// <summary>
            /// Адрес хоста с SQL-сервером.
            /// </summary>
            public static readonly string srvLocationMSSQL          = "127.0.0.1";
            /// <summary>
            /// Имя базы данных.
            /// </summary>
            public static readonly string dbNameMSSQL               = "CashDesk";
            /// <summary>
            /// Имя входа.
            /// </summary>
            public static readonly string loginMSSQL                = "sa";
            /// <summary>
            /// Пароль для входа.
            /// </summary>
            public static readonly string pswMSSQL                  = "123456";
            /// <summary>
            /// Адрес хоста с SQL-сервером.
            /// </summary>
            public static readonly string srvLocationFB             = "127.0.0.1";
            /// <summary>
            /// Имя базы данных.
            /// </summary>
            public static readonly string dbNameFB                  = EnvironmentFactory.Instance()
                                                                                        .SysEnvironmentFactory.DatabasePath+ "CashDesk.fdb";
            /// <summary>
            /// Имя входа.
            /// </summary>
            public static readonly string loginFB                   = "SYSDBA";
            /// <summary>
            /// Пароль для входа.
            /// </summary>
            public static readonly string pswFB                     = "masterkey";
            /// <summary>
            /// Является ли база данных Unicode.
            /// </summary>
            public static readonly int unicodeFB                    = 1;
            /// <summary>
            /// Тип базы данных.
            /// </summary>
            public static readonly QuaneRen.MP2003.Globals.DBType dbTypeCashDesk    = QuaneRen.MP2003.Globals.DBType.Firebird;
            /// <summary>
            /// Время ожидания перед подключением.
            /// </summary>
            public static readonly string waitBeforeConnect         = "10";
        }

        /// <summary>
        /// Имена таблиц.
        /// </summary>
        public class Tables
        {
            /// <summary>
            /// Признак удаления записи.
            /// </summary>
            public const string DelFlagName                         = "DELFLAG";
            /// <summary>
            /// Локальная таблица - список видеоустройств, используемых конкретной кассой.
            /// </summary>
            public class LocalCashDevice
            {
                public static readonly string TableName = "LOCALCASHDEVICE";
            }
            /// <summary>
            /// Локальная таблица - параметров видеоустройств, используемых конкретной кассой.
            /// </summary>
            public class LocalCashDeviceParam
            {
                public static readonly string TableName = "LOCALCASHDEVICEPARAM";
            }
            /// <summary>
            /// Локальная таблица - профиля кассового места.
            /// </summary>
            public class LocalCashProfile
            {
                public static readonly string TableName = "LOCALCASHPROFILE";
            }
            /// <summary>
            /// Локальная таблица - системных типов кассы.
            /// </summary>
            public class LocalCashSysType
            {
                public static readonly string TableName = "LOCALCASHSYSTYPE";
            }

            /// <summary>
            /// Профиль кассового места.
            /// </summary>
            public class CashProfile
            {
                public static readonly string TableName         = "CASHPROFILE";
                public static readonly string CashProfileId     = "CASHPROFILEID";
                public static readonly string SysLogProfileId   = "SYSLOGPROFILEID";
            }
            /// <summary>
            /// Профиль журнала операций системы.
            /// </summary>
            public class SysLogProfile
            {
                public static readonly string TableName         = "SYSLOGPROFILE";
                public static readonly string SysLogProfileId   = "SYSLOGPROFILEID";
            }
            /// <summary>
            /// События журнала операций системы.
            /// </summary>
            public class SysLogEvent
            {
                public static readonly string TableName         = "SYSLOGEVENT";
                public static readonly string SysLogProfileId   = "SYSLOGPROFILEID";
            }
            /// <summary>
            /// Цвета элементов кассового места.
            /// </summary>
            public class CashProfileColor
            {
                public static readonly string TableName     = "CASHPROFILECOLOR";
                public static readonly string CashProfileId = "CASHPROFILEID";
            }
            /// <summary>
            /// Доступ к присоединенным группам привилегий к кассовому месту.
            /// </summary>
            public class CashProfilePvg
            {
                public static readonly string TableName     = "CASHPROFILEPVG";
                public static readonly string CashProfileId = "CASHPROFILEID";
            }
            /// <summary>
            /// Доступ к присоединенным группам привилегий к кассовому месту.
            /// </summary>
            public class CashProfileSPvg
            {
                public static readonly string TableName     = "CASHPROFILESPVG";
                public static readonly string CashProfileId = "CASHPROFILEID";
            }
            /// <summary>
            /// Доступ к присоединенным группам привилегий к кассовому месту.
            /// </summary>
            public class CashProfileBPvg
            {
                public static readonly string TableName     = "CASHPROFILEBPVG";
                public static readonly string CashProfileId = "CASHPROFILEID";
            }
            /// <summary>
            /// Клавиатура кассы.
            /// </summary>
            public class CashProfileKey
            {
                public static readonly string TableName     = "CASHPROFILEKEY";
                public static readonly string CashProfileId = "CASHPROFILEID";
            }
            /// <summary>
            /// Торговая площадь.
            /// </summary>
            public class Sarea
            {
                public static readonly string TableName     = "SAREA";
                public static readonly string SareaId       = "SAREAID";
                public static readonly string CashProfileId = "CASHPROFILEID";
                public static readonly string PrcLevelId    = "PRCLEVELID";
            }
            /// <summary>
            /// Кассир.
            /// </summary>
            public class Cashier
            {
                public static readonly string TableName     = "CASHIER";
                public static readonly string CashierKey    = "CASHIERKEY";
                public static readonly string CashierId     = "CASHIERID";
            }
            /// <summary>
            /// Группа кассира.
            /// </summary>
            public class CashierGrp
            {
                public static readonly string TableName     = "CASHIERGRP";
                public static readonly string CashierGrpId  = "CASHIERGRPID";
            }
            /// <summary>
            /// Капсула группы привилегий кассира.
            /// </summary>
            public class CashierPvg
            {
                public static readonly string TableName     = "CASHIERPVG";
                public static readonly string CashierGrpId  = "CASHIERGRPID";
            }
            /// <summary>
            /// Капсула привилегий кассира на торговую площадь.
            /// </summary>
            public class SareaCashier
            {
                public static readonly string TableName     = "SAREACASHIER";
                public static readonly string CashierId     = "CASHIERID";
                public static readonly string SareaId       = "SAREAID";
            }
            /// <summary>
            /// Налоги.
            /// </summary>
            public class Tax
	        {
                public static readonly string TableName     = "TAX";
                public static readonly string TaxGrpId       = "TAXGRPID";
            }
            /// <summary>
            /// Группа налогов.
            /// </summary>
            public class TaxGrp
	        {
                public static readonly string TableName     = "TAXGRP";
                public static readonly string TaxGrpId       = "TAXGRPID";
            }
            /// <summary>
            /// Товар.
            /// </summary>
            public class Art
	        {
                public static readonly string TableName     = "ART";
                public static readonly string ArtId         = "ARTID";
                public static readonly string ArtCode       = "ARTCODE";
                public static readonly string GrpId         = "GRPID";
                public static readonly string ModGrpId      = "MODGRPID";
                public static readonly string ArtName       = "ARTNAME";
                public static readonly string ArtSName      = "ARTSNAME";
            }
            /// <summary>
            /// Упаковка.
            /// </summary>
            public class Pack
	        {
                public static readonly string TableName     = "PACK";
                public static readonly string PackId        = "PACKID";
                public static readonly string ArtId         = "ARTID";
                public static readonly string BarcId        = "BARCID";
                public static readonly string IsDefault     = "ISDEFAULT";
                public static readonly string PackName      = "PACKNAME";
            }
            /// <summary>
            /// Единица измерения.
            /// </summary>
            public class Unit
	        {
                public static readonly string TableName     = "UNIT";
                public static readonly string UnitId        = "UNITID";
            }
            /// <summary>
            /// Штриход.
            /// </summary>
            public class Barc
	        {
                public static readonly string TableName     = "BARC";
                public static readonly string BarcId        = "BARCID";
            }
            /// <summary>
            /// Расширенный штриход.
            /// </summary>
            public class ExBarc
	        {
                public static readonly string TableName     = "EXBARC";
                public static readonly string ExBarcBody    = "EXBARCBODY";
                public static readonly string PackId        = "PACKID";
            }
            /// <summary>
            /// Тара.
            /// </summary>
            public class Tare
	        {
                public static readonly string TableName     = "TARE";
                public static readonly string TareId        = "TAREID";
            }
            /// <summary>
            /// Цена на упаковку в конкретном уровне цен.
            /// </summary>
            public class PackPrc
	        {
                public static readonly string TableName     = "PACKPRC";
                public static readonly string PackId        = "PACKID";
                public static readonly string PrcLevelId    = "PRCLEVELID";
            }
            /// <summary>
            /// Уровень цен торговой площади.
            /// </summary>
            public class SareaPrc
            {
                public static readonly string TableName     = "SAREAPRC";
                public static readonly string SareaId       = "SAREAID";
            }
            /// <summary>
            /// Уровень цен.
            /// </summary>
            public class PrcLevel
	        {
                public static readonly string TableName     = "PRCLEVEL";
                public static readonly string PrcLevelId    = "PRCLEVELID";
            }
            /// <summary>
            /// Команда касового места.
            /// </summary>
            public class CashIO
	        {
                public static readonly string TableName     = "CASHIO";
                public static readonly string CashIOId      = "CASHIOID";
            }
            /// <summary>
            /// Z-отчет.
            /// </summary>
            public class ZRep
	        {
                public static readonly string TableName     = "ZREP";
                public static readonly string ZRepId        = "ZREPID";
            }
            /// <summary>
            /// Кассовая смена.
            /// </summary>
            public class Sess
	        {
                public static readonly string TableName     = "SESS";
                public static readonly string SessId        = "SESSID";
                public static readonly string WorkDayId     = "WORKDAYID";
            }
            /// <summary>
            /// Z-отчет. Кассовая смена.
            /// </summary>
            public class SessEnd
	        {
                public static readonly string TableName     = "SESSEND";
                public static readonly string SessId        = "SESSID";
            }
            /// <summary>
            /// Рабочий день.
            /// </summary>
            public class WorkDay
	        {
                public static readonly string TableName     = "WORKDAY";
                public static readonly string WorkDayId     = "WORKDAYID";
            }
            /// <summary>
            /// Итоговый рабочий день.
            /// </summary>
            public class WorkDayEnd
	        {
                public static readonly string TableName     = "WORKDAYEND";
                public static readonly string WorkDayId     = "WORKDAYID";
            }
            /// <summary>
            /// Продажа.
            /// </summary>
            public class Sales
	        {
                public static readonly string TableName     = "SALES";
                public static readonly string SalesNum      = "SALESNUM";
                public static readonly string SalesSum      = "SALESSUM";
                public static readonly string SessId        = "SESSID";
                public static readonly string SystemId      = "SYSTEMID";
                public static readonly string SareaId       = "SAREAID";
                public static readonly string FRecNum       = "FRECNUM";
                public static readonly string SRecNum       = "SRECNUM";
                public static readonly string SalesTime     = "SALESTIME";
                public static readonly string SalesTime2    = "SALESTIME2";
                public static readonly string SalesTag      = "SALESTAG";
                public static readonly string SalesBarc     = "SALESBARC";
                public static readonly string SalesRefund   = "SALESREFUND";
                public static readonly string SalesCanc     = "SALESCANC";
            }
            /// <summary>
            /// Продажа - дополнительные поля.
            /// </summary>
            public class SalesExt
            {
                public static readonly string TableName     = "SALESEXT";
                public static readonly string SalesNum      = "SALESNUM";
                public static readonly string SessId        = "SESSID";
                public static readonly string SystemId      = "SYSTEMID";
                public static readonly string SareaId       = "SAREAID";
            }
            /// <summary>
            /// Бонусы продаж.
            /// </summary>
            public class SalesBonus
            {
                public static readonly string TableName     = "SALESBONUS";
            }
            /// <summary>
            /// Текст печати.
            /// </summary>
            public class TxtBin
	        {
                public static readonly string TableName     = "TXTBIN";
                public static readonly string TxtBinId      = "TXTBINID";
                public static readonly string TxtBinKey     = "TXTBINKEY";
                public static readonly string TxtBinCls     = "TXTBINCLS";
                public static readonly string TxtBinText    = "TXTBINTEXT";
            }
            /// <summary>
            /// Запрос.
            /// </summary>
            public class CashReq
	        {
                public static readonly string TableName     = "CASHREQ";
                public static readonly string ReqKey        = "REQKEY";
            }
            /// <summary>
            /// Товарная группа.
            /// </summary>
            public class Grp
	        {
                public static readonly string TableName     = "GRP";
                public static readonly string GrpId         = "GRPID";
                public static readonly string ParentGrpId   = "PARENTGRPID";
            }
            /// <summary>
            /// Предложение.
            /// </summary>
            public class Offer
	        {
                    public static readonly string TableName         = "OFFER";
                    public static readonly string OfferId           = "OFFERID";
                    public static readonly string OfferAutoassign   = "OFFERAUTOASSIGN";
                    public static readonly string OfferManual       = "OFFERMANUAL";
                    public static readonly string OfferCode         = "OFFERCODE";
            }
            /// <summary>
            /// Скидка - предложение.
            /// </summary>
            public class DiscOffer
	        {
                public static readonly string TableName     = "DISCOFFER";
                public static readonly string DiscOfferId   = "DISCOFFERID";
            }
            /// <summary>
            /// Бонус - предложение.
            /// </summary>
            public class BonusOffer
	        {
                public static readonly string TableName     = "BONUSOFFER";
                public static readonly string BonusOfferId  = "BONUSOFFERID";
            }
            /// <summary>
            /// Скидочная акция - предложение.
            /// </summary>
            public class SaleOffer
	        {
                public static readonly string TableName     = "SALEOFFER";
                public static readonly string SaleOfferId  = "SALEOFFERID";
            }
            /// <summary>
            /// Доступ к торговой площади - предложения.
            /// </summary>
            public class SareaOffer
	        {
                public static readonly string TableName     = "SAREAOFFER";
                public static readonly string OfferId       = "OFFERID";
                public static readonly string SareaId       = "SAREAID";
            }
            /// <summary>
            /// Дисконтная карта.
            /// </summary>
            public class DCard
            {
                public static readonly string TableName     = "DCARD";
                public static readonly string DCardCode     = "DCARDCODE";
            }
            /// <summary>
            /// Клиент.
            /// </summary>
            public class Clnt
            {
                public static readonly string TableName     = "CLNT";
                public static readonly string ClntId     = "CLNTID";
            }
            /// <summary>
            /// Bonus Sum Effect.
            /// </summary>
            public class ClntSum
	        {
                public static readonly string TableName     = "CLNTSUM";
                public static readonly string ClntId        = "CLNTID";
                public static readonly string LoyaltyClubId = "LOYALTYCLUBID";
                public static readonly string CurrencyId    = "CURRENCYID";
            }
            /// <summary>
            /// Группа отношения клиента.
            /// </summary>
            public class ClntGrp
	        {
                public static readonly string TableName      = "CLNTGRP";
                public static readonly string ClntGrpId      = "CLNTGRPID";
                public static readonly string ClntGrpManual  = "CLNTGRPMANUAL";
            }
            /// <summary>
            /// Доступ к торговой площади - группы клиента.
            /// </summary>
            public class SareaClntGrp
	        {
                public static readonly string TableName     = "SAREACLNTGRP";
                public static readonly string ClntGrpId     = "CLNTGRPID";
                public static readonly string SareaId       = "SAREAID";
            }
            /// <summary>
            /// Скидка.
            /// </summary>
            public class Disc
	        {
                public static readonly string TableName     = "DISC";
                public static readonly string DiscId        = "DISCID";
            }
            /// <summary>
            /// Бонус.
            /// </summary>
            public class Bonus
	        {
                public static readonly string TableName     = "BONUS";
                public static readonly string BonusId       = "BONUSID";
            }
            /// <summary>
            /// Направление поиска товара.
            /// </summary>
            public class RpArtDir
	        {
                public static readonly string TableName     = "RPARTDIR";
                public static readonly string ArtKey        = "ARTKEY";
                public static readonly string ArtNum        = "ARTNUM";
            }
            /// <summary>
            /// Поиск товара.
            /// </summary>
            public class FindArt
	        {
                public static readonly string TableName     = "FINDART";
                public static readonly string ArtName       = "ARTNAME";
                public static readonly string PrcLevelId    = "PRCLEVELID";
                public static readonly string ArtCode       = "ARTCODE";
                public static readonly string PackName      = "PACKNAME";
                public static readonly string PackPrice     = "PACKPRICE";
                public static readonly string PackId        = "PACKID";
                public static readonly string IdDefault     = "ISDEFAULT";
            }
            /// <summary>
            /// Слот чековой ленты.
            /// </summary>
            public class CashSlot
            {
                public static readonly string TableName         = "CASHSLOT";
                public static readonly string CashSlotId        = "CASHSLOTID";
                public static readonly string Receipt           = "RECEIPT";
            }
            /// <summary>
            /// Слот чековой ленты ресторана.
            /// </summary>
            public class RestaurantSlot
            {
                public static readonly string TableName         = "RESTAURANTSLOT";
                public static readonly string RestaurantSlotId  = "RESTAURANTSLOTID";
                public static readonly string Receipt           = "RECEIPT";
            }
            /// <summary>
            /// Наборы быстрых кнопок.
            /// </summary>
            public class ArtHotKeySet
            {
                public static readonly string TableName         = "ARTHOTKEYSET";
                public static readonly string ArtHotKeySetId    = "ARTHOTKEYSETID";
            }
            /// <summary>
            /// Надстройка над таблицей быстрых кнопок.
            /// </summary>
            public class ArtHotKey
            {
                public static readonly string TableName = "ARTHOTKEY";
                public static readonly string ArtHotKeySetId = "ARTHOTKEYSETID";
            }
            /// <summary>
            /// Чек авансового расчета.
            /// </summary>
            public class AvansRec
            {
                public static readonly string TableName         = "AVANSREC";
            }
            /// <summary>
            /// Зал.
            /// </summary>
            public class Hall
            {
                public static readonly string TableName         = "HALL";
                public static readonly string HallSortKey       = "HALLSORTKEY";
                public static readonly string HallFastKey       = "HALLFASTKEY";
                public static readonly string SareaId           = "SAREAID";
                public static readonly string HallId            = "HALLID";
            }
            /// <summary>
            /// Ресторанное место.
            /// </summary>
            public class Place
            {
                public static readonly string TableName         = "PLACE";
                public static readonly string HallId            = "HALLID";
                public static readonly string PlaceId           = "PLACEID";
            }
            /// <summary>
            /// Доступ к группам печати.
            /// </summary>
            public class ArtPrnGrp
            {
                public static readonly string TableName         = "ARTPRNGRP";
                public static readonly string ArtId             = "ARTID";
                public static readonly string PrnGrpId          = "PRNGRPID";
            }
            /// <summary>
            /// Группа печати.
            /// </summary>
            public class PrnGrp
            {
                public static readonly string TableName         = "PRNGRP";
                public static readonly string PrnGrpId          = "PRNGRPID";
                public static readonly string SareaId           = "SAREAID";
            }
            /// <summary>
            /// Принтер.
            /// </summary>
            public class Prn
            {
                public static readonly string TableName         = "PRN";
                public static readonly string PrnId             = "PRNID";
            }
            /// <summary>
            /// Доступ к присоединеннам группам печати от принтера.
            /// </summary>
            public class PrnPrnGrp
            {
                public static readonly string TableName         = "PRNPRNGRP";
                public static readonly string PrnId             = "PRNID";
                public static readonly string PrnGrpId          = "PRNGRPID";
            }
            /// <summary>
            /// Модификатор.
            /// </summary>
            public class ModGrp
            {
                public static readonly string TableName         = "MODGRP";
                public static readonly string ModGrpId          = "MODGRPID";
            }
            /// <summary>
            /// Доступ к модификаторам.
            /// </summary>
            public class ArtModGrp
            {
                public static readonly string TableName         = "ARTMODGRP";
                public static readonly string ModGrpId          = "MODGRPID";
                public static readonly string ArtId             = "ARTID";
            }
            /// <summary>
            /// Блюда на продажу.
            /// </summary>
            public class ExtGrp
            {
                public static readonly string TableName         = "EXTGRP";
                public static readonly string ExtGrpId          = "EXTGRPID";
                public static readonly string SareaId           = "SAREAID";
                public static readonly string ParentExtGrpId    = "PARENTEXTGRPID";
            }
            /// <summary>
            /// Группы товаров, которые продаются как блюда.
            /// </summary>
            public class ArtExtGrp
            {
                public static readonly string TableName         = "ARTEXTGRP";
                public static readonly string ExtGrpId          = "EXTGRPID";
                public static readonly string ArtId             = "ARTID";
            }
            /// <summary>
            /// Текст из товарного справочника, который печатается на чеке.
            /// </summary>
            public class SareaTxtBin
            {
                public static readonly string TableName         = "SAREATXTBIN";
                public static readonly string SareaId           = "SAREAID";
                public static readonly string TxtBinId          = "TXTBINID";
            }
            /// <summary>
            /// Схема печати.
            /// </summary>
            public class PrnScheme
            {
                public static readonly string TableName         = "PRNSCHEME";
                public static readonly string PrnSchemeName     = "PRNSCHEMENAME";
                public static readonly string PrnSchemeId       = "PRNSCHEMEID";
            }
            /// <summary>
            /// Доступ к группам печати от схемы печати.
            /// </summary>
            public class PrnGrpPrnScheme
            {
                public static readonly string TableName         = "PRNGRPPRNSCHEME";
                public static readonly string PrnSchemeId       = "PRNSCHEMEID";
                public static readonly string PrnGrpId          = "PRNGRPID";
            }
            /// <summary>
            /// Тарифный план.
            /// </summary>
            public class TrfScheme
            {
                public static readonly string TableName         = "TRFSCHEME";
                public static readonly string TrfSchemePrice    = "TRFSCHEMEPRICE";
                public static readonly string TrfSchemeId       = "TRFSCHEMEID";
            }
            /// <summary>
            /// День недели тарифного плана.
            /// </summary>
            public class TrfDay
            {
                public static readonly string TableName         = "TRFDAY";
                public static readonly string TrfDayOfWeek      = "TRFDAYOFWEEK";
                public static readonly string TrfDayPrice       = "TRFDAYPRICE";
                public static readonly string TrfSchemeId       = "TRFSCHEMEID";
            }
            /// <summary>
            /// Время тарифного плана.
            /// </summary>
            public class TrfTime
            {
                public static readonly string TableName         = "TRFTIME";
                public static readonly string TrfTimeId         = "TRFTIMEID";
                public static readonly string TrfTimeName       = "TRFTIMENAME";
                public static readonly string TrfTimeBegin      = "TRFTIMEBEGIN";
                public static readonly string TrfTimeEnd        = "TRFTIMEEND";
                public static readonly string TrfTimePrice      = "TRFTIMEPRICE";
            }
            /// <summary>
            /// Доступ ко времени тарифного плана от дня недели тарифного плана.
            /// </summary>
            public class TrfDayTrfTime
            {
                public static readonly string TableName         = "TRFDAYTRFTIME";
                public static readonly string TrfTimeId         = "TRFTIMEID";
                public static readonly string TrfDayOfWeek      = "TRFDAYOFWEEK";
                public static readonly string TrfSchemeId       = "TRFSCHEMEID";
            }
        }
        /// <summary>
        /// Количество секунд для подписки клиента на ф-ю оповещения системы о дне закрытия
        /// </summary>
        public const int   MsgDayEndLic     = 10;
        /// <summary>
        /// Параметр командной строки для разблокировки.
        /// </summary>
        public const string CommandLineUnLock = "unlock";
        /// <summary>
        /// Путь к файлам отчетов Fast Report
        /// </summary>
        public static readonly string FastReportsPath = Application.StartupPath + 
                                                         Path.DirectorySeparatorChar + 
                                                         "Reports" +
                                                         Path.DirectorySeparatorChar +
                                                         "CashDesk";
        /// <summary>
        /// Расширение файлов Fast Report
        /// </summary>
        public const string FastReportsExt      = "fr3";
        /// <summary>
        /// Соединение в реестре в Fast Report
        /// </summary>
        public const string FastReportsConnectionName = "QuaneRen";
        /// <summary>
        /// Ключ реестра Fast Report
        /// </summary>
        public const string FastReportsRegistryKey = @"SOFTWARE\Fast Reports\Connections";
        /// <summary>
        /// Доступные для использования языки локализации и соответствующие им коды локализации.
        /// </summary>
        public readonly static Hashtable Culture;
        /// <summary>
        /// The static constructor runs once, before Const is first used. An exception thrown here
        /// makes every later use of Const fail with TypeInitializationException.
        /// </summary>
        static Const()
        {
            Culture = new Hashtable();
            Culture.Add("Русский", "ru-RU");
            Culture.Add("Українська", "uk-UA");
            Culture.Add("Română", "ro-RO");
            Culture.Add("Հայերեն լեզու", "hy-AM");
            // Georgian and English use neutral culture codes with no region, unlike the other
            // entries. CultureInfo accepts both forms.
            Culture.Add("ქართული ენა", "ka");
            Culture.Add("English", "en");
        }

        /// <summary>
        /// Конвертирует время в строку для записи в базу данных.
        /// </summary>
        /// <param name="dateTime">Конвертируемое время.</param>
        /// <returns>String - строка, содержащая время.</returns>
        public static string DateTimeToString(DateTime dateTime)
        {
            // The format is fixed-width, most significant part first, with a 24-hour clock.
            // Strings written this way therefore sort by time, and 5 Mar 2014 14:07:09 becomes
            // "20140305140709". The same format must stay in step with StringToDateTime and
            // IsDateTime.
            string DateTimeFormat = "yyyyMMddHHmmss";
            return dateTime.ToString(DateTimeFormat);
        }

        /// <summary>
        /// Конвертирует строку в время, прочитанное из базы данных.
        /// </summary>
        /// <param name="dateTime">Строка, полученная из базы данных.</param>
        /// <returns>DateTime - полученное время.</returns>
        public static DateTime StringToDateTime(string dateTime)
        {
            string DateTimeFormat = "yyyyMMddHHmmss";
            // A null or empty value from the database becomes DateTime.MinValue rather than an
            // exception. Any other string that does not match the 14-digit format makes ParseExact
            // throw FormatException.
            if ((dateTime == null) || (dateTime == ""))
                return (new DateTime());
            // A null provider means the current culture is used. With this digits-only format, the
            // culture has no effect on the result.
            return DateTime.ParseExact(dateTime, DateTimeFormat, null);
        }

        /// <summary>
        /// Проверяет, является ли строка временем в формате, используемом при конвертации в строку, пригодную для записи базу данных.
        /// </summary>
        /// <param name="dateTime">Строка, полученная из базы данных.</param>
        /// <returns>Bool - true - является; false - не является.</returns>
        public static bool IsDateTime(string dateTime)
        {
            string DateTimeFormat = "yyyyMMddHHmmss";
            DateTime result;
            // This check uses the same format as StringToDateTime, so a true result means
            // ParseExact will succeed on the same string. Null or empty input returns false here,
            // while StringToDateTime accepts null and empty.
            return DateTime.TryParseExact(dateTime, DateTimeFormat, null, DateTimeStyles.None, out result);
        }

        /// <summary>
        /// Является ли строка целым числом.
        /// </summary>
        /// <param name="data">Проверяемая строка.</param>
        /// <returns>Bool - true - является; false - не является.</returns>
        public static bool IsInteger(string data)
        {
            int result;
            // TryParse uses the current culture and allows leading and trailing white space and a
            // sign. Values outside the Int32 range return false.
            return (Int32.TryParse(data, out result));
        }

        /// <summary>
        /// Получает кол-во повторений символа, начиная с заданной позиции.
        /// </summary>
        /// <param name="data">Проверяемая строка.</param>
        /// <param name="symbol">Проверяемый символ.</param>
        /// <param name="beginPos">Начальная позиция, с которой производится поиск.</param>
        /// <param name="pos">Возвращаемая позиция, на которой найден непрерывный повтор символа.</param>
        /// <param name="count">Кол-во непрерывных повторений.</param>
        /// <returns>Bool - true - найден непрерывный повтор; false - не найден или исключение.</returns>
        public static bool GetContinues(string data, char symbol, int beginPos, out int pos, out int count)
        {
            pos = 0;
            count = 0;

            // The scan begins at beginPos and stops at the first mismatch after a run has started,
            // so only the first run of the symbol is measured. For data "ab##c#" with symbol '#'
            // from position 0, the result is pos 2 and count 2.
            for (int num = beginPos; num < data.Length; num++)
            {
                if (symbol == data[num])
                {
                    // The position is taken at the first match of the run, so a run that starts
                    // at index 0 reports pos 0.
                    if (count == 0)
                        pos = num;
                    count++;
                }
                else if (count > 0)
                    break;
            }

            // The method returns false when the symbol does not occur at or after beginPos. A null
            // data value throws rather than returning false.
            if (count == 0)
                return false;

            return true;

        }

        /// <summary>
        /// Минимальная версия базы данных для данного кассового приложения.
        /// </summary>
        public static BaseVersion LocalDBMinVersion
        {
            get
            {
                // A new BaseVersion object is built on every call; the values are major 4 and
                // minor 26.
                return new BaseVersion((ushort)4, (ushort)26);
            }
        }

        /// <summary>
        /// Описание параметра устройства с именем принтера (ключ 1).
        /// </summary>
        public static readonly string DeviceDefaultName = "Имя принтера";

        /// <summary>
        /// Подсистемы касового аппарата.
        /// </summary>
        public enum Subsystems
        {
            /// <summary>
            /// Авторизация.
            /// </summary>
            Autorization = 0,
            /// <summary>
            /// Поиск товара (штриход).
            /// </summary>
            Article,
            /// <summary>
            /// Весы для взвешивания товара.
            /// </summary>
            Scale,
            /// <summary>
            /// Банковский терминал.
            /// </summary>
            BankTerminal,
            /// <summary>
            /// Принятие суммы продажи от покупателя.
            /// </summary>
            SumEnter,
            /// <summary>
            /// Дисконт.
            /// </summary>
            Discount,
            /// <summary>
            /// Печать чека.
            /// </summary>
            PrimaryPrinter,
            /// <summary>
            /// Печать наименования.
            /// </summary>
            SecondaryPrinter,
            /// <summary>
            /// Печать уведомлеия.
            /// </summary>
            OrderPrinter,
            /// <summary>
            /// Печать отчета.
            /// </summary>
            ReportPrinter,
            /// <summary>
            /// Поток вывода.
            /// </summary>
            DataOutput,
            /// <summary>
            /// Печать бланков строгой отчетности.
            /// </summary>
            TicketPrinter,
            /// <summary>
            /// Печать уведомлеия.
            /// </summary>
            MessagePrinter,
            /// <summary>
            /// Устройства ввода кодов (сканер как устройство ввода).
            /// </summary>
            Input,
            /// <summary>
            /// Устройства вывода информации о клиенте.
            /// </summary>
            ClientInfo,
            // Имена тех же подсистем, под которыми их зовёт DeviceManager.
            Discounts = Discount,
            SecondaryPrinterMessagePrint = MessagePrinter
        }
    }
}
