namespace QuaneRen.MP2003.Globals.CashDesk
{
    /// <summary>
    /// Codes for register events, numbered from 10000 upward. Most actions come as a triple: the
    /// ...Try code for the request, the plain code when it is carried out and the ...Denied code
    /// when it is refused. Within a triple the Try, done and Denied codes run in that order on
    /// consecutive numbers. Values are explicit and are not derived from position. Appending a
    /// member therefore shifts nothing, but renumbering one changes the code any consumer of the
    /// raw number sees.
    /// </summary>
    public enum CashDeskEvents
    {
        /// <summary>
        /// Start and Finish, and Started and Finished, are plain pairs with no Try or Denied code.
        /// </summary>
        Start = 10000,
        Finish = 10001,
        Started = 10002,
        Finished = 10003,
        CashierTryLogon = 10004,
        CashierLogon = 10005,
        CashierLogonDenied = 10006,
        CashierTryRisePermissions = 10007,
        CashierRisePermissions = 10008,
        CashierRisePermissionsDenied = 10009,
        AddArticleTry = 10010,
        AddArticle = 10011,
        AddArticleDenied = 10012,
        OpenReceiptTry = 10013,
        OpenReceipt = 10014,
        OpenReceiptDenied = 10015,
        MoveSlotTry = 10016,
        MoveSlot = 10017,
        MoveSlotDenied = 10018,
        EnterReceiptBodyTry = 10019,
        EnterReceiptBody = 10020,
        EnterReceiptBodyDenied = 10021,
        CancelReceiptItemTry = 10022,
        CancelReceiptItem = 10023,
        CancelReceiptItemDenied = 10024,
        EnterReceiptPaymentModeTry = 10025,
        EnterReceiptPaymentMode = 10026,
        EnterReceiptPaymentModeDenied = 10027,
        ExitReceiptPaymentModeTry = 10028,
        ExitReceiptPaymentMode = 10029,
        ExitReceiptPaymentModeDenied = 10030,
        PaymentReceiptTry = 10031,
        PaymentReceipt = 10032,
        PaymentReceiptDenied = 10033,
        PaymentTypeChangeTry = 10034,
        PaymentTypeChange = 10035,
        PaymentTypeChangeDenied = 10036,
        PaymentQuestionTry = 10037,
        PaymentQuestion = 10038,
        PaymentQuestionDenied = 10039,
        ExitReceiptBodyTry = 10040,
        ExitReceiptBody = 10041,
        ExitReceiptBodyDenied = 10042,
        CancelPaymentReceiptTry = 10043,
        CancelPaymentReceipt = 10044,
        CancelPaymentReceiptDenied = 10045,
        CancelReceiptTry = 10046,
        CancelReceipt = 10047,
        CancelReceiptDenied = 10048,
        DecreaseQuantityTry = 10049,
        DecreaseQuantity = 10050,
        DecreaseQuantityDenied = 10051,
        IncreaseQuantityTry = 10052,
        IncreaseQuantity = 10053,
        IncreaseQuantityDenied = 10054,
        OpenSessionTry = 10055,
        OpenSession = 10056,
        OpenSessionDenied = 10057,
        /// <summary>
        /// 10058 is skipped here. No member uses it, so a cast from 10058 gives an unnamed value
        /// and Enum.IsDefined reports false for it.
        /// </summary>
        CloseWorkDayTry = 10059,
        CloseWorkDay = 10060,
        CloseWorkDayDenied = 10061,
        SetSettingsTry = 10062,
        SetSettings = 10063,
        SetSettingsDenied = 10064,
        PrintTestReceiptTry = 10065,
        PrintTestReceipt = 10066,
        PrintTestReceiptDenied = 10067,

        /// <summary>
        /// This triple and every later one keep the Try, done, Denied order of consecutive codes.
        /// </summary>
        CashIOTry = 10068,
        CashIO = 10069,
        CashIODenied = 10070,
        OpenCashBoxTry = 10071,
        OpenCashBox = 10072,
        OpenCashBoxDenied = 10073,
        EnterExtendedMenuTry = 10074,
        EnterExtendedMenu = 10075,
        EnterExtendedMenuDenied = 10076,
        EnterPrinterMenuTry = 10077,
        EnterPrinterMenu = 10078,
        EnterPrinterMenuDenied = 10079,
        EnterAdminMenuTry = 10080,
        EnterAdminMenu = 10081,
        EnterAdminMenuDenied = 10082,
        EnterCashierMenuTry = 10083,
        EnterCashierMenu = 10084,
        EnterCashierMenuDenied = 10085,
        EnterReportMenuTry = 10086,
        EnterReportMenu = 10087,
        EnterReportMenuDenied = 10088,
        ReportPrintTry = 10089,
        ReportPrint = 10090,
        ReportPrintDenied = 10091,
        PrintCopyLastReceiptTry = 10092,
        PrintCopyLastReceipt = 10093,
        PrintCopyLastReceiptDenied = 10094,
        FindRefundEnterTry = 10095,
        FindRefundEnter = 10096,
        FindRefundEnterDenied = 10097,
        RefundReceiptSetCountTry = 10098,
        RefundReceiptSetCount = 10099,
        RefundReceiptSetCountDenied = 10100,
        RefundReceiptSetAllCountTry = 10101,
        RefundReceiptSetAllCount = 10102,
        RefundReceiptSetAllCountDenied = 10103,
        RefundReceiptClearAllCountTry = 10104,
        RefundReceiptClearAllCount = 10105,
        RefundReceiptClearAllCountDenied = 10106,
        RefundReasonEnterTry = 10107,
        RefundReasonEnter = 10108,
        RefundReasonEnterDenied = 10109,
        RefundReasonChangeTry = 10110,
        RefundReasonChange = 10111,
        RefundReasonChangeDenied = 10112,
        RefundBodyEnterTry = 10113,
        RefundBodyEnter = 10114,
        RefundBodyEnterDenied = 10115,
        ChooseRefundEnterTry = 10116,
        ChooseRefundEnter = 10117,
        ChooseRefundEnterDenied = 10118,
        CancelReceiptItemEnterTry = 10119,
        CancelReceiptItemEnter = 10120,
        CancelReceiptItemEnterDenied = 10121,
        AddDiscountCardTry = 10122,
        AddDiscountCard = 10123,
        AddDiscountCardDenied = 10124,
        CancelReceiptDiscountTry = 10125,
        CancelReceiptDiscount = 10126,
        CancelReceiptDiscountDenied = 10127,
        FindArticleEnterTry = 10128,
        FindArticleEnter = 10129,
        FindArticleEnterDenied = 10130,

        ExitRefundReceiptBodyTry = 10131,
        ExitRefundReceiptBody = 10132,
        ExitRefundReceiptBodyDenied = 10133,

        SynchronizationPrinterTaxTry = 10134,
        SynchronizationPrinterTax = 10135,
        SynchronizationPrinterTaxDenied = 10136,
        SynchronizationPrinterTimeTry = 10137,
        SynchronizationPrinterTime = 10138,
        SynchronizationPrinterTimeDenied = 10139,

        ReceiptManualDiscountTry = 10140,
        ReceiptManualDiscount = 10141,
        ReceiptManualDiscountDenied = 10142,
        ReceiptItemManualDiscountTry = 10143,
        ReceiptItemManualDiscount = 10144,
        ReceiptItemManualDiscountDenied = 10145,
        ReceiptManualDiscountEnterTry = 10146,
        ReceiptManualDiscountEnter = 10147,
        ReceiptManualDiscountEnterDenied = 10148,
        ReceiptItemManualDiscountEnterTry = 10149,
        ReceiptItemManualDiscountEnter = 10150,
        ReceiptItemManualDiscountEnterDenied = 10151,
        ReceiptManualDiscountInputEnterTry = 10152,
        ReceiptManualDiscountInputEnter = 10153,
        ReceiptManualDiscountInputEnterDenied = 10154,
        ReceiptItemManualDiscountInputEnterTry = 10155,
        ReceiptItemManualDiscountInputEnter = 10156,
        ReceiptItemManualDiscountInputEnterDenied = 10157,

        CancelReceiptItemManualDiscountTry = 10158,
        CancelReceiptItemManualDiscount = 10159,
        CancelReceiptItemManualDiscountDenied = 10160,

        CloseSessionTry = 10161,
        CloseSession = 10162,
        CloseSessionDenied = 10163,

        ChoiceBankTerminalEnterTry = 10164,
        ChoiceBankTerminalEnter = 10165,
        ChoiceBankTerminalEnterDenied = 10166,

        ChoiceBankTerminalTry = 10167,
        ChoiceBankTerminal = 10168,
        ChoiceBankTerminalDenied = 10169,

        BreakBankTerminalPaymentTry = 10170,
        BreakBankTerminalPayment = 10171,
        BreakBankTerminalPaymentDenied = 10172,

        SavePostponedReceiptTry = 10173,
        SavePostponedReceipt = 10174,
        SavePostponedReceiptDenied = 10175,
        LoadPostponedReceiptTry = 10176,
        LoadPostponedReceipt = 10177,
        LoadPostponedReceiptDenied = 10178,
        /// <summary>
        /// The letter after "Postponed Receipt" in these three names is not a Latin E. Code that
        /// refers to them by name or parses them from a string must use the identical character.
        /// </summary>
        ChoicePostponedReceiptЕnterTry = 10179,
        ChoicePostponedReceiptЕnter = 10180,
        ChoicePostponedReceiptЕnterDenied = 10181,

        ChangeAvansModeTry = 10182,
        ChangeAvansMode = 10183,
        ChangeAvansModeDenied = 10184,
        AvansReceiptEnterTry = 10185,
        AvansReceiptEnter = 10186,
        AvansReceiptEnterDenied = 10187,
        FindAvansReceiptOkTry = 10188,
        FindAvansReceiptOk = 10189,
        FindAvansReceiptOkDenied = 10190,
        AvansReceiptBodyOkTry = 10191,
        AvansReceiptBodyOk = 10192,
        AvansReceiptBodyOkDenied = 10193,

        CloseReceiptTry = 10194,
        CloseReceipt = 10195,
        CloseReceiptDenied = 10196,

        AddCouponTry = 10197,
        AddCoupon = 10198,
        AddCouponDenied = 10199,

        ConfirmBankTerminalPaymentTry = 10200,
        ConfirmBankTerminalPayment = 10201,
        ConfirmBankTerminalPaymentDenied = 10202,

        EnterRestaurantTry = 10203,
        EnterRestaurant = 10204,
        EnterRestaurantDenied = 10205,
        ExitRestaurantReceiptBodyTry = 10206,
        ExitRestaurantReceiptBody = 10207,
        ExitRestaurantReceiptBodyDenied = 10208,
        EnterRestaurantReceiptBodyTry = 10209,
        EnterRestaurantReceiptBody = 10210,
        EnterRestaurantReceiptBodyDenied = 10211,

        ChangePlaceNumberTry = 10212,
        ChangePlaceNumber = 10213,
        ChangePlaceNumberDenied = 10214,
        ExtReportEnterTry = 10215,
        ExtReportEnter = 10216,
        ExtReportEnterDenied = 10217,
        ExtReportOkTry = 10218,
        ExtReportOk = 10219,
        ExtReportOkDenied = 10220,
        MoveOrderTry = 10221,
        MoveOrder = 10222,
        MoveOrderDenied = 10223,

        EnterOrdersTry = 10224,
        EnterOrders = 10225,
        EnterOrdersDenied = 10226,
        SaveOrderTry = 10227,
        SaveOrder = 10228,
        SaveOrderDenied = 10229,
        NewOrderTry = 10230,
        NewOrder = 10231,
        NewOrderDenied = 10232,
        PrintOrderTry = 10233,
        PrintOrder = 10234,
        PrintOrderDenied = 10235,
        ReleasePrintOrderFlagTry = 10236,
        ReleasePrintOrderFlag = 10237,
        ReleasePrintOrderFlagDenied = 10238,
        SetGuestCountTry = 10239,
        SetGuestCount = 10240,
        SetGuestCountDenied = 10241,
        SetWaiterTry = 10242,
        SetWaiter = 10243,
        SetWaiterDenied = 10244,
        JoinOrdersTry = 10245,
        JoinOrders = 10246,
        JoinOrdersDenied = 10247,
        DevideOrderTry = 10248,
        DevideOrder = 10249,
        DevideOrderDenied = 10250,
        JoinOrdersEnterTry = 10251,
        JoinOrdersEnter = 10252,
        JoinOrdersEnterDenied = 10253,
        DevideOrderEnterTry = 10254,
        DevideOrderEnter = 10255,
        DevideOrderEnterDenied = 10256,

        MoveOrderEnterTry = 10257,
        MoveOrderEnter = 10258,
        MoveOrderEnterDenied = 10259,

        ReleaseBlockingPlaceTry = 10260,
        ReleaseBlockingPlace = 10261,
        ReleaseBlockingPlaceDenied = 10262,

        CancelOnlineReceiptItemTry = 10263,
        CancelOnlineReceiptItem = 10264,
        CancelOnlineReceiptItemDenied = 10265,
        CancelOnlineReceiptTry = 10266,
        CancelOnlineReceipt = 10267,
        CancelOnlineReceiptDenied = 10268,

        PerformanceEnterTry = 10269,
        PerformanceEnter = 10270,
        PerformanceEnterDenied = 10271,
        SetCancelOrderReasonTry = 10272,
        SetCancelOrderReason = 10273,
        SetCancelOrderReasonDenied = 10274,
        SetCancelReceiptItemReasonTry = 10275,
        SetCancelReceiptItemReason = 10276,
        SetCancelReceiptItemReasonDenied = 10277,

        BreakOnlinePrintTry = 10278,
        BreakOnlinePrint = 10279,
        BreakOnlinePrintDenied = 10280,

        BreakSecondaryPrintTry = 10281,
        BreakSecondaryPrint = 10282,
        BreakSecondaryPrintDenied = 10283,

        AutoCloseWorkDayTry = 10284,
        AutoCloseWorkDay = 10285,
        AutoCloseWorkDayDenied = 10286,
        AutoOpenWorkDayTry = 10287,
        AutoOpenWorkDay = 10288,
        AutoOpenWorkDayDenied = 10289,
        AutoCloseSessionTry = 10290,
        AutoCloseSession = 10291,
        AutoCloseSessionDenied = 10292,
        AutoOpenSessionTry = 10293,
        AutoOpenSession = 10294,
        AutoOpenSessionDenied = 10295,

        TarifficationStartTry = 10296,
        TarifficationStart = 10297,
        TarifficationStartDenied = 10298,
        TarifficationStopTry = 10299,
        TarifficationStop = 10300,
        TarifficationStopDenied = 10301,
        TarifficationPauseTry = 10302,
        TarifficationPause = 10303,
        TarifficationPauseDenied = 10304,
        ManualTarifficationStartTry = 10305,
        ManualTarifficationStart = 10306,
        ManualTarifficationStartDenied = 10307,
        ManualTarifficationStopTry = 10308,
        ManualTarifficationStop = 10309,
        ManualTarifficationStopDenied = 10310,
        ManualTarifficationPauseTry = 10311,
        ManualTarifficationPause = 10312,
        ManualTarifficationPauseDenied = 10313,

        ExitHallChoiseTry = 10314,
        ExitHallChoise = 10315,
        ExitHallChoiseDenied = 10316,

        /// <summary>
        /// ReceiptBeginPrint, DiscountCalculated, BonusCalculated and CurrentReceiptItemChanged are
        /// single codes with no Try or Denied partner.
        /// </summary>
        ReceiptBeginPrint = 10317,
        DiscountCalculated = 10318,
        PrintReceiptItemWarrantyTry = 10319,
        PrintReceiptItemWarranty = 10320,
        PrintReceiptItemWarrantyDenied = 10321,

        PrintReceiptWarrantyTry = 10322,
        PrintReceiptWarranty = 10323,
        PrintReceiptWarrantyDenied = 10324,

        /// <summary>
        /// From here the LS codes change the order: Try, then Denied, then the done or Exit code.
        /// Some groups have no done code at all, and some end with a Specified, Saving or Specify
        /// code instead. Code that finds the Denied code by adding 2 to a Try code therefore gets
        /// the wrong member in this block.
        /// </summary>
        LSSearchClientEnterTry = 10325,
        LSSearchClientEnterDenied = 10326,
        LSSearchClientExit = 10327,
        LSClientSpecified = 10328,

        LSAccountModeEnterTry = 10329,
        LSAccountModeEnterDenied = 10330,
        LSAccountModeExit = 10331,

        /// <summary>
        /// This pair has only Try and Denied, so the next group starts right after it.
        /// </summary>
        LSSearchClientByCardTry = 10332,
        LSSearchClientByCardDenied = 10333,

        LSSearchAccountEnterTry = 10334,
        LSSearchAccountEnterDenied = 10335,
        LSSearchAccountExit = 10336,
        LSAccountSpecified = 10337,

        LSAccountOpenningTry = 10338,
        LSAccountOpenningDenied = 10339,
        LSAccountOpenning = 10340,

        LSAccountClosingTry = 10341,
        LSAccountClosingDenied = 10342,
        LSAccountClosing = 10343,

        LSAccountChargeTry = 10344,
        LSAccountChargeDenied = 10345,
        LSAccountCharge = 10346,

        LSAccountWithdrawTry = 10347,
        LSAccountWithdrawDenied = 10348,
        LSAccountWithdraw = 10349,

        LSAccountShiftingTry = 10350,
        LSAccountShiftingDenied = 10351,
        LSAccountShifting = 10352,

        LSClientModeEnterTry = 10353,
        LSClientModeEnterDenied = 10354,
        LSClientModeExit = 10355,

        LSSearchCardEnterTry = 10356,
        LSSearchCardEnterDenied = 10357,
        LSSearchCardExit = 10358,
        LSCardSpecified = 10359,

        LSFormModeEnterTry = 10360,
        LSFormModeEnterDenied = 10361,
        LSFormModeExit = 10362,

        /// <summary>
        /// This group has four codes: Try, Denied, a Saving code and an Exit code.
        /// </summary>
        LSClientFormEditTry = 10363,
        LSClientFormEditDenied = 10364,
        LSClientFormSaving = 10365,
        LSClientFormEditExit = 10366,

        LSClientCreateTry = 10367,
        LSClientCreateDenied = 10368,
        LSClientSaving = 10369,
        /// <summary>
        /// Client and card editing have only Try and Denied. Saving goes through the matching
        /// create group's Saving code.
        /// </summary>
        LSClientEditTry = 10370,
        LSClientEditDenied = 10371,

        LSCardCreateTry = 10372,
        LSCardCreateDenied = 10373,
        LSCardSaving = 10374,

        LSCardEditTry = 10375,
        LSCardEditDenied = 10376,

        LSCLModeEnterTry = 10377,
        LSCLModeEnterDenied = 10378,
        LSCLModeExit = 10379,

        LSCLAccountOpenningTry = 10380,
        LSCLAccountOpenningDenied = 10381,
        LSCLAccountOpenning = 10382,

        LSCLAccountClosingTry = 10383,
        LSCLAccountClosingDenied = 10384,
        LSCLAccountClosing = 10385,

        LSCLAccountChargeTry = 10386,
        LSCLAccountChargeDenied = 10387,
        LSCLAccountCharge = 10388,

        LSCLAddServiceEnterTry = 10389,
        LSCLAddServiceEnterDenied = 10390,
        LSCLAddServiceSpecify = 10391,

        LSCLInvoicesEnterTry = 10392,
        LSCLInvoicesEnterDenied = 10393,

        LSCLRefundPositionTry = 10394,
        LSCLRefundPositionDenied = 10395,
        LSCLRefundPositionSpecify = 10396,

        LSCLPrintInvoiceTry = 10397,
        LSCLPrintInvoiceDenied = 10398,
        LSCLPrintInvoice = 10399,

        LSCLPrintInvoiceToScreenTry = 10400,
        LSCLPrintInvoiceToScreenDenied = 10401,
        LSCLPrintInvoiceToScreen = 10402,

        /// <summary>
        /// From here the order is back to Try, done, Denied.
        /// </summary>
        BonusCalculated = 10403,
        DecreaseSavedCountTry = 10404,
        DecreaseSavedCount = 10405,
        DecreaseSavedCountDenied = 10406,
        MarkOrderAsMainTry = 10407,
        MarkOrderAsMain = 10408,
        MarkOrderAsMainDenied = 10409,

        ShowClientAccountsInfoTry = 10410,
        ShowClientAccountsInfo = 10411,
        ShowClientAccountsInfoDenied = 10412,

        FindArticleExtExitTry = 10413,
        FindArticleExtExit = 10414,
        FindArticleExtExitDenied = 10415,
        FindArticleExtEnterTry = 10416,
        FindArticleExtEnter = 10417,
        FindArticleExtEnterDenied = 10418,
        PrintAvansOutTry = 10419,
        PrintAvansOut = 10420,
        PrintAvansOutDenied = 10421,

        FindArtExtTry = 10422,
        FindArtExt = 10423,
        FindArtExtDenied = 10424,

        FindDiscountExtTry = 10425,
        FindDiscountExt = 10426,
        FindDiscountExtDenied = 10427,
        FindCouponExtTry = 10428,
        FindCouponExt = 10429,
        FindCouponExtDenied = 10430,
        ShowUserPrinterReportTry = 10431,
        ShowUserPrinterReport = 10432,
        ShowUserPrinterReportDenied = 10433,
        /// <summary>
        /// These four form events and CurrentReceiptItemChanged are single codes with no Try or
        /// Denied variants.
        /// </summary>
        ShowMessageForm = 10434,
        HideMessageForm = 10435,
        ShowForm = 10436,
        HideForm = 10437,
        CurrentReceiptItemChanged = 10438,

        ReceiptItemPackEnterTry = 10439,
        ReceiptItemPackEnter = 10440,
        ReceiptItemPackEnterDenied = 10441,

        ConfirmPackIntoPackChooseTry = 10442,
        ConfirmPackIntoPackChoose = 10443,
        ConfirmPackIntoPackChooseDenied = 10444,

        ShowBankTerminalUserFormTry = 10445,
        ShowBankTerminalUserForm = 10446,
        ShowBankTerminalUserFormDenied = 10447,

        ChooseArticleOKTry = 10448,
        ChooseArticleOK = 10449,
        ChooseArticleOKDenied = 10450,
        ChooseArticleCancelTry = 10451,
        ChooseArticleCancel = 10452,
        ChooseArticleCancelDenied = 10453,
    }
}
