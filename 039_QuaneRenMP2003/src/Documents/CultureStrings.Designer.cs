namespace QuaneRen.MP2003.Documents
{
    /// <summary>
    ///   Класс с нужными локализованными строками для документов
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class CultureStrings
    {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CultureStrings()
        {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.MP2003.Documents.CultureStrings", typeof(CultureStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Печать ценника товара.
        /// </summary>
        internal static string ComposCardPrintFormName
        {
            get
            {
                return ResourceManager.GetString("ComposCardPrintFormName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Внести деньги.
        /// </summary>
        internal static string CorrectionPaymentModeType
        {
            get
            {
                return ResourceManager.GetString("CorrectionPaymentModeType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Неизвестный тип(код {0}) ключа заголовка документа на складского учета.
        /// </summary>
        internal static string DocHeaderKeyUnknown
        {
            get
            {
                return ResourceManager.GetString("DocHeaderKeyUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Оплаченные счета.
        /// </summary>
        internal static string DocNameBillPaid
        {
            get
            {
                return ResourceManager.GetString("DocNameBillPaid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Счета к оплате.
        /// </summary>
        internal static string DocNameBillToPay
        {
            get
            {
                return ResourceManager.GetString("DocNameBillToPay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Планируемый платеж.
        /// </summary>
        internal static string DocNameBillToPayTask
        {
            get
            {
                return ResourceManager.GetString("DocNameBillToPayTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Поступление денег в кассу.
        /// </summary>
        internal static string DocNameCashInOrder
        {
            get
            {
                return ResourceManager.GetString("DocNameCashInOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Расход денег из кассы.
        /// </summary>
        internal static string DocNameCashOutOrder
        {
            get
            {
                return ResourceManager.GetString("DocNameCashOutOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Приход товара.
        /// </summary>
        internal static string DocNameDeliveryOrder
        {
            get
            {
                return ResourceManager.GetString("DocNameDeliveryOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Заявка на приход.
        /// </summary>
        internal static string DocNameDeliveryOrderRequest
        {
            get
            {
                return ResourceManager.GetString("DocNameDeliveryOrderRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Акт списания.
        /// </summary>
        internal static string DocNameDiscardingCertificate
        {
            get
            {
                return ResourceManager.GetString("DocNameDiscardingCertificate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Расход товара.
        /// </summary>
        internal static string DocNameExpenditure
        {
            get
            {
                return ResourceManager.GetString("DocNameExpenditure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Возврат товара.
        /// </summary>
        internal static string DocNameExpenditureRefund
        {
            get
            {
                return ResourceManager.GetString("DocNameExpenditureRefund", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Заявка на возврат.
        /// </summary>
        internal static string DocNameExpenditureRefundRequest
        {
            get
            {
                return ResourceManager.GetString("DocNameExpenditureRefundRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Планируемый возврат.
        /// </summary>
        internal static string DocNameExpenditureRefundTask
        {
            get
            {
                return ResourceManager.GetString("DocNameExpenditureRefundTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Планируемый расход.
        /// </summary>
        internal static string DocNameExpenditureTask
        {
            get
            {
                return ResourceManager.GetString("DocNameExpenditureTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ревизия.
        /// </summary>
        internal static string DocNameInventory
        {
            get
            {
                return ResourceManager.GetString("DocNameInventory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Заявка на ревизию.
        /// </summary>
        internal static string DocNameInventoryRequest
        {
            get
            {
                return ResourceManager.GetString("DocNameInventoryRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Планируемая ревизия.
        /// </summary>
        internal static string DocNameInventoryTask
        {
            get
            {
                return ResourceManager.GetString("DocNameInventoryTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Накладная.
        /// </summary>
        internal static string DocNameInvoice
        {
            get
            {
                return ResourceManager.GetString("DocNameInvoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Планируемая накладная.
        /// </summary>
        internal static string DocNameInvoiceTask
        {
            get
            {
                return ResourceManager.GetString("DocNameInvoiceTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Кассовый чек.
        /// </summary>
        internal static string DocNameReceipt
        {
            get
            {
                return ResourceManager.GetString("DocNameReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Перемещение товара.
        /// </summary>
        internal static string DocNameRelocation
        {
            get
            {
                return ResourceManager.GetString("DocNameRelocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Новое перемещение товара.
        /// </summary>
        internal static string DocNameRelocation1
        {
            get
            {
                return ResourceManager.GetString("DocNameRelocation1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Заявка на перемещение.
        /// </summary>
        internal static string DocNameRelocationRequest
        {
            get
            {
                return ResourceManager.GetString("DocNameRelocationRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Планируемое перемещение.
        /// </summary>
        internal static string DocNameRelocationTask
        {
            get
            {
                return ResourceManager.GetString("DocNameRelocationTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Счет-фактура.
        /// </summary>
        internal static string DocNameTaxBill
        {
            get
            {
                return ResourceManager.GetString("DocNameTaxBill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Счет.
        /// </summary>
        internal static string DocPrefixBill
        {
            get
            {
                return ResourceManager.GetString("DocPrefixBill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to пл.р.
        /// </summary>
        internal static string DocPrefixBillToPayTask
        {
            get
            {
                return ResourceManager.GetString("DocPrefixBillToPayTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to П.
        /// </summary>
        internal static string DocPrefixDeliveryOrder
        {
            get
            {
                return ResourceManager.GetString("DocPrefixDeliveryOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to //.
        /// </summary>
        internal static string DocPrefixDeliveryOrderRequest
        {
            get
            {
                return ResourceManager.GetString("DocPrefixDeliveryOrderRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to С.
        /// </summary>
        internal static string DocPrefixDiscardingCertificate
        {
            get
            {
                return ResourceManager.GetString("DocPrefixDiscardingCertificate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Р.
        /// </summary>
        internal static string DocPrefixExpenditure
        {
            get
            {
                return ResourceManager.GetString("DocPrefixExpenditure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to //.
        /// </summary>
        internal static string DocPrefixExpenditureRefund
        {
            get
            {
                return ResourceManager.GetString("DocPrefixExpenditureRefund", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to //.
        /// </summary>
        internal static string DocPrefixExpenditureRefundRequest
        {
            get
            {
                return ResourceManager.GetString("DocPrefixExpenditureRefundRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to пл.р.
        /// </summary>
        internal static string DocPrefixExpenditureRefundTask
        {
            get
            {
                return ResourceManager.GetString("DocPrefixExpenditureRefundTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to пл.р.
        /// </summary>
        internal static string DocPrefixExpenditureTask
        {
            get
            {
                return ResourceManager.GetString("DocPrefixExpenditureTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Р.
        /// </summary>
        internal static string DocPrefixInventory
        {
            get
            {
                return ResourceManager.GetString("DocPrefixInventory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to //.
        /// </summary>
        internal static string DocPrefixInventoryRequest
        {
            get
            {
                return ResourceManager.GetString("DocPrefixInventoryRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to пл.р.
        /// </summary>
        internal static string DocPrefixInventoryTask
        {
            get
            {
                return ResourceManager.GetString("DocPrefixInventoryTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Н.
        /// </summary>
        internal static string DocPrefixInvoice
        {
            get
            {
                return ResourceManager.GetString("DocPrefixInvoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to пл.н.
        /// </summary>
        internal static string DocPrefixInvoiceTask
        {
            get
            {
                return ResourceManager.GetString("DocPrefixInvoiceTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ЧЕК №.
        /// </summary>
        internal static string DocPrefixReceipt
        {
            get
            {
                return ResourceManager.GetString("DocPrefixReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to П.
        /// </summary>
        internal static string DocPrefixRelocation
        {
            get
            {
                return ResourceManager.GetString("DocPrefixRelocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to //.
        /// </summary>
        internal static string DocPrefixRelocationRequest
        {
            get
            {
                return ResourceManager.GetString("DocPrefixRelocationRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to пл.п.
        /// </summary>
        internal static string DocPrefixRelocationTask
        {
            get
            {
                return ResourceManager.GetString("DocPrefixRelocationTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to СФ.
        /// </summary>
        internal static string DocPrefixTaxBill
        {
            get
            {
                return ResourceManager.GetString("DocPrefixTaxBill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Неизвестный статус(код {0}) документа.
        /// </summary>
        internal static string DocStatusUnknown
        {
            get
            {
                return ResourceManager.GetString("DocStatusUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Неизвестный тип(код {0}) документа на складского учета.
        /// </summary>
        internal static string DocTypeUnknown
        {
            get
            {
                return ResourceManager.GetString("DocTypeUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Финансовый.
        /// </summary>
        internal static string FinanceAccountingTypeName
        {
            get
            {
                return ResourceManager.GetString("FinanceAccountingTypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Общехозяйственный.
        /// </summary>
        internal static string GeneralAccountingTypeName
        {
            get
            {
                return ResourceManager.GetString("GeneralAccountingTypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Управленческий.
        /// </summary>
        internal static string ManageAccountingTypeName
        {
            get
            {
                return ResourceManager.GetString("ManageAccountingTypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Половинное.
        /// </summary>
        internal static string PartialTypeHalf
        {
            get
            {
                return ResourceManager.GetString("PartialTypeHalf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Фактическое.
        /// </summary>
        internal static string PartialTypeOne
        {
            get
            {
                return ResourceManager.GetString("PartialTypeOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Четвертое.
        /// </summary>
        internal static string PartialTypeQuarter
        {
            get
            {
                return ResourceManager.GetString("PartialTypeQuarter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Десятое.
        /// </summary>
        internal static string PartialTypeTen
        {
            get
            {
                return ResourceManager.GetString("PartialTypeTen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Неизвестный(код {0}) тип округления товара.
        /// </summary>
        internal static string PartialTypeUnknown
        {
            get
            {
                return ResourceManager.GetString("PartialTypeUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Выплатить деньги.
        /// </summary>
        internal static string PaymentPaymentModeType
        {
            get
            {
                return ResourceManager.GetString("PaymentPaymentModeType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Неизвестный(код {0}) тип цены товара.
        /// </summary>
        internal static string PriceTypeUnknown
        {
            get
            {
                return ResourceManager.GetString("PriceTypeUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Печать карточки товара.
        /// </summary>
        internal static string ProdCardPrintFormName
        {
            get
            {
                return ResourceManager.GetString("ProdCardPrintFormName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Неизвестная(код {0}) округленная единица измерения товара.
        /// </summary>
        internal static string QuantitylTypeUnknown
        {
            get
            {
                return ResourceManager.GetString("QuantitylTypeUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Целое значение.
        /// </summary>
        internal static string QuantityTypeNoWeight
        {
            get
            {
                return ResourceManager.GetString("QuantityTypeNoWeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Дробное значение.
        /// </summary>
        internal static string QuantityTypePartial
        {
            get
            {
                return ResourceManager.GetString("QuantityTypePartial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Весовой товар.
        /// </summary>
        internal static string QuantityTypeWeight
        {
            get
            {
                return ResourceManager.GetString("QuantityTypeWeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Возврат денег.
        /// </summary>
        internal static string RefundPaymentModeType
        {
            get
            {
                return ResourceManager.GetString("RefundPaymentModeType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Документ с кодом {0} невозможно привязать к плановому документу.
        /// </summary>
        internal static string TaskDocTypeNotFound
        {
            get
            {
                return ResourceManager.GetString("TaskDocTypeNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Неизвестный статус(код {0}) планируемого документа.
        /// </summary>
        internal static string TaskStatusUnknown
        {
            get
            {
                return ResourceManager.GetString("TaskStatusUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Неизвестный(код {0}) тип учетной системы документа.
        /// </summary>
        internal static string UnknownAccountingType
        {
            get
            {
                return ResourceManager.GetString("UnknownAccountingType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Неизвестная печатная форма карточки состава товаров.
        /// </summary>
        internal static string UnknownComposCardPrintType
        {
            get
            {
                return ResourceManager.GetString("UnknownComposCardPrintType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Неизвестный тип документа.
        /// </summary>
        internal static string UnknownDocType
        {
            get
            {
                return ResourceManager.GetString("UnknownDocType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Неизвестный(код {0}) тип округления товара.
        /// </summary>
        internal static string UnknownPartialType
        {
            get
            {
                return ResourceManager.GetString("UnknownPartialType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Неизвестный тип денег.
        /// </summary>
        internal static string UnknownPaymentModeType
        {
            get
            {
                return ResourceManager.GetString("UnknownPaymentModeType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Неизвестная(код {0}) единица измерения товара.
        /// </summary>
        internal static string UnknownQuantityType
        {
            get
            {
                return ResourceManager.GetString("UnknownQuantityType", resourceCulture);
            }
        }
    }
}
