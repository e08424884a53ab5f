namespace QuaneRen.OnlineArticleServices {
    /// <summary>
    ///   Класс ресурсов со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    internal partial class CultureStrings {
        
/// <summary>
        ///   Ищет локализованную строку, похожую на Сумма пополнения.
        /// </summary>
        internal static string AmountOfReplenishment {
            get {
                return ResourceManager.GetString("AmountOfReplenishment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на в том числе.
        /// </summary>
        internal static string IncludingTax {
            get {
                return ResourceManager.GetString("IncludingTax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Задана не корректная маска для телефона. См. файл настроек драйвера..
        /// </summary>
        internal static string IncorrectPhoneNumberMask {
            get {
                return ResourceManager.GetString("IncorrectPhoneNumberMask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Т:.
        /// </summary>
        internal static string PhoneNum {
            get {
                return ResourceManager.GetString("PhoneNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер телефона.
        /// </summary>
        internal static string PhoneNumber {
            get {
                return ResourceManager.GetString("PhoneNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контрольная комбинация цифр.
        /// </summary>
        internal static string ReFillCodeValue {
            get {
                return ResourceManager.GetString("ReFillCodeValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на За зачисление.
        /// </summary>
        internal static string ServiceComission {
            get {
                return ResourceManager.GetString("ServiceComission", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подпись.
        /// </summary>
        internal static string Signature {
            get {
                return ResourceManager.GetString("Signature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Код транзакции:.
        /// </summary>
        internal static string TransactionCode {
            get {
                return ResourceManager.GetString("TransactionCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на грн..
        /// </summary>
        internal static string UAH {
            get {
                return ResourceManager.GetString("UAH", resourceCulture);
            }
        }

    }
}
