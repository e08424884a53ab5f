/*
 * Holds the plug-in's shared constants: setting keys, numeric result codes, property value kinds
 * and defaults, plus a lookup from a result code to its description text. ResultCode carries two
 * sets of names over one number range, so several names share a value and reach the same
 * description.
 */
using System;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support
{
    public enum PluginParamKey
    {
        /// <summary>
        /// ReceiptProfileID below shares the value 1, so both names parse to the same key. ToString
        /// of 1 may give either name, and a switch cannot list both as separate cases.
        /// </summary>
        ProfileID = 1,
        ServerAddress = 2,
        ServerTimeout = 3,
        LicenceCount = 4,
        AllowCloseSession = 5,
        PeriodBeforeSessionClosing = 6,
        SessionUsageLifePeriod = 7,
        // name of the newer plug-in (128): the receipt profile is the plug-in's profile
        ReceiptProfileID = ProfileID
    }

    public enum ResultCode
    {
        /// <summary>
        /// The numbers are not contiguous: 2, 6, 9 to 12, 14 and 18 are given only to the newer
        /// names further down.
        /// </summary>
        Successful = 0,
        BadRequest = 1,
        SettingsError = 3,
        InternalError = 4,
        ConfigurationError = 5,
        OnlinePropertiesNeed = 7,
        DeniedAccess = 8,
        AuthenticationError = 13,
        BadCardCode = 15,
        NotPrivilege = 16,
        SessionAlreadyOpened = 17,
        // names of the newer plug-in (128): aliases of the codes above and its own codes
        Ok = Successful,
        Success = Successful,
        ArgumentError = BadRequest,
        AccessError = DeniedAccess,
        CashierNotFound = AuthenticationError,
        CardCodeError = BadCardCode,
        CashierOpened = SessionAlreadyOpened,
        /// <summary>
        /// Codes declared only in this second group have no case in GetResultCodeDescription, so
        /// WrongSession (6), for example, gets an empty description.
        /// </summary>
        WrongArgumentFormat = 2,
        WrongSession = 6,
        NeedPayment = 9,
        PaymentTypeError = 10,
        ExecSetPackEx = 11,
        UnsuitableDiscountCard = 12,
        WrongProfile = 14,
        LicenseTotalLimit = 18
    }

    public enum PropertyValueType
    {
        Number = 0,
        String = 1,
        Binary = 2
    }

    public class PluginConst
    {
        /// <summary>
        /// These are static readonly rather than const, so other assemblies read the values at run
        /// time instead of copying them in at compile time. They also cannot serve as case labels
        /// or attribute arguments.
        /// </summary>
        public static readonly string PluginID = @"A1B69ED3-8779-4455-840F-66E5343F9134";
        public static readonly string QueryParamSet = @"QueryParamSet";
        public static readonly string DefaultResultDataSetName = @"ResultSet";
        public static readonly string DefaultResultTableName = @"ResultTable";
        public static readonly string DefaultOnlineLocation = @"127.0.0.1";
        public static readonly string DefaultOnlinePort = @"2003";
        public static readonly int DefaultOnlineTimeout = 10;
        public static readonly int DefaultLicenceCount = 0;
        public static readonly bool DefaultAllowCloseSession = false;
        /// <summary>
        /// These evaluate to 120000 and 300000, which are two and five minutes if read as
        /// milliseconds.
        /// </summary>
        public static readonly int DefaultPeriodBeforeSessionClosing = 2 * 60 * 1000;
        public static readonly int DefaultSessionUsageLifePeriod = 5 * 60 * 1000;
        public static readonly string SessionGuidCookieName = @"SessionGuid";

        public static readonly string ServiceSectionTableName = @"ServiceSection";
        /// <summary>
        /// The text here is "ResultCode", not the member's own name "ServiceCode".
        /// </summary>
        public static readonly string ServiceCode = @"ResultCode";
        public static readonly string ServiceMessage = @"Message";

        public static string GetResultCodeDescription(ResultCode code)
        {
            // Aliases share their originals' numbers, so ResultCode.CashierNotFound (13) lands on
            // the AuthenticationError case. Any value without a case, including an out-of-range
            // integer cast to ResultCode, returns String.Empty.
            switch ((ResultCode)code)
            {
                case ResultCode.Successful:
                    return CultureStrings.SuccessfulResultCode;
                case ResultCode.BadRequest:
                    return CultureStrings.BadRequestResultCode;
                case ResultCode.SettingsError:
                    return CultureStrings.SettingsErrorResultCode;
                case ResultCode.InternalError:
                    return CultureStrings.InternalErrorResultCode;
                case ResultCode.ConfigurationError:
                    return CultureStrings.ConfigurationErrorResultCode;
                case ResultCode.OnlinePropertiesNeed:
                    return CultureStrings.OnlinePropertiesNeedResultCode;
                case ResultCode.DeniedAccess:
                    return CultureStrings.DeniedAccessResultCode;
                case ResultCode.AuthenticationError:
                    return CultureStrings.AuthenticationErrorResultCode;
                case ResultCode.BadCardCode:
                    return CultureStrings.BadCardCodeResultCode;
                case ResultCode.NotPrivilege:
                    return CultureStrings.NotPrivilegeResultCode;
                case ResultCode.SessionAlreadyOpened:
                    return CultureStrings.SessionAlreadyOpenedResultCode;
                default:
                    return String.Empty;
            }
        }
    }
}
