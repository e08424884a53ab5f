namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin {
    /// <summary>
    ///   Класс ресурсов со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CultureStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CultureStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.CultureStrings", typeof(CultureStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурсов со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно загрузить данные о клиентском требовании. См. лог, строковую константу {1}.
        /// </summary>
        internal static string CannotLoadItemById {
            get {
                return ResourceManager.GetString("CannotLoadItemById", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройки подключения к локальной базе данных.
        /// </summary>
        internal static string DbSettingsDescription {
            get {
                return ResourceManager.GetString("DbSettingsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно удалить заказ на столе № {0} до окончательной выгрузки в ресторан. См. лог, строковую константу {1}.
        /// </summary>
        internal static string DeleteOrderError {
            get {
                return ResourceManager.GetString("DeleteOrderError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Переданное имя модуля не существует или относится к списку неактивных модулей.
        /// </summary>
        internal static string IncorrectModuleName {
            get {
                return ResourceManager.GetString("IncorrectModuleName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно {0} запись тарификатора номер {1}.
        ///без правильно проставленных дат, на текущем тарификаторе. См. логи, строковую константу {2}.
        /// </summary>
        internal static string InvalidTarifficationStatus {
            get {
                return ResourceManager.GetString("InvalidTarifficationStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Все лицензии кассира заняты.
        ///Попробуйте войти позже
        ///.
        /// </summary>
        internal static string LicensesDeny {
            get {
                return ResourceManager.GetString("LicensesDeny", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно открыть столов для новых сессий.
        ///Проверьте наличие лицензий.
        ///.
        /// </summary>
        internal static string LicensesNotEnought {
            get {
                return ResourceManager.GetString("LicensesNotEnought", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Входные данные содержат не все необходимые параметры.
        ///Отсутствует параметр {0} .
        /// </summary>
        internal static string MandatoryParameterAbsence {
            get {
                return ResourceManager.GetString("MandatoryParameterAbsence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В хранилище отсутствует модуль, реализующий запрошенный метод. Возможно, модуль деактивирован и/или отсутствуют необходимые права.
        ///См. логи, строковую константу {0} .
        /// </summary>
        internal static string ModuleAbsentInStorage {
            get {
                return ResourceManager.GetString("ModuleAbsentInStorage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заказы на столе № {0} выгружены в базу кухни, но заказ будет распечатан только после подтверждения. Заказ будет распечатан после входа на кассу кассира, у которого вышел интервал инкассации. Обратитесь к Администратору для предотвращения подобной ситуации. Распечатка отменена..
        /// </summary>
        internal static string NeedToPrintOrder {
            get {
                return ResourceManager.GetString("NeedToPrintOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Недостаточно прав для выполнения операции.
        /// </summary>
        internal static string NotEnoughtPermisions {
            get {
                return ResourceManager.GetString("NotEnoughtPermisions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на При  обработке входных параметров произошла ошибка. См. лог, строковую константу {0}.
        /// </summary>
        internal static string ParameterParsingError {
            get {
                return ResourceManager.GetString("ParameterParsingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Плагин внешего кассового интерфейса.
        /// </summary>
        internal static string PluginFriendlyName {
            get {
                return ResourceManager.GetString("PluginFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на При инициализации плагина внешего кассового интерфейса возникла ошибка. См. лог, строковую константу {0}.
        /// </summary>
        internal static string PluginInitializeError {
            get {
                return ResourceManager.GetString("PluginInitializeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на При печати запроса счета возникла ошибка. См. логи, строковую константу {0}.
        ///.
        /// </summary>
        internal static string PrintingError {
            get {
                return ResourceManager.GetString("PrintingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на При формировании ответа модуля от WepGate плагина произошла ошибка. См. лог, строковую константу {0}.
        /// </summary>
        internal static string ResponseCreatingError {
            get {
                return ResourceManager.GetString("ResponseCreatingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при взаимодействии с сервисом клиентского требования ресторана..
        /// </summary>
        internal static string RestaurantServiceProxyInteractError {
            get {
                return ResourceManager.GetString("RestaurantServiceProxyInteractError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сервисы плагина не запущены..
        /// </summary>
        internal static string ServicesAreNotRunning {
            get {
                return ResourceManager.GetString("ServicesAreNotRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сервисы плагина запущены уже..
        /// </summary>
        internal static string ServicesAreRunning {
            get {
                return ResourceManager.GetString("ServicesAreRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип БД, указанный в параметрах подключения к БД, не обслуживается текущей версией плагина для взаимодействия с внешним ККИ. Необходима поддержка другого типа БД. См. логи,строковую константу {0}.
        /// </summary>
        internal static string SuchDbTypeNotSupported {
            get {
                return ResourceManager.GetString("SuchDbTypeNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Объект тарификации не включен ни в одну из ценовых схем для выбранного времени начала тарификации.
        /// </summary>
        internal static string TarificationArtNotHasveDefaultPack {
            get {
                return ResourceManager.GetString("TarificationArtNotHasveDefaultPack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно загрузить локальные настройки активного профиля для взаимодействия с внешним ККИ. См. лог, строковую константу {0} .
        /// </summary>
        internal static string UnableToLoadActiveLocalProfile {
            get {
                return ResourceManager.GetString("UnableToLoadActiveLocalProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В базе данных отсутствуют данные о группе, к которой принадлежит кассир. См. лог, строковую константу {0}.
        /// </summary>
        internal static string UnableToLoadCashierPermissions {
            get {
                return ResourceManager.GetString("UnableToLoadCashierPermissions", resourceCulture);
            }
        }
    }
}
