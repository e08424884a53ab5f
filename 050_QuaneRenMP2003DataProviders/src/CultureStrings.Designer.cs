#pragma warning disable 1591

namespace QuaneRen.MP2003.DataProviders {
    /// <summary>
    ///   Класс ресурсов со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените свой файл ResX и перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.MP2003.DataProviders.CultureStrings", typeof(CultureStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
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
        ///   Ищет локализованную строку, похожую на База данных не была создана..
        /// </summary>
        internal static string DBProviderNotCreated {
            get {
                return ResourceManager.GetString("DBProviderNotCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка создания провайдера данных: .
        /// </summary>
        internal static string ErrProviderCreating {
            get {
                return ResourceManager.GetString("ErrProviderCreating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не найден обязательный параметр: .
        /// </summary>
        internal static string ParamNotFound {
            get {
                return ResourceManager.GetString("ParamNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка открытия потока чтения таблицы {0}. .
        /// </summary>
        internal static string ErrOpenTableRS {
            get {
                return ResourceManager.GetString("ErrOpenTableRS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поток чтения таблицы {0} не открыт.
        /// </summary>
        internal static string ErrRSNotOpen {
            get {
                return ResourceManager.GetString("ErrRSNotOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не найден файл настроек: .
        /// </summary>
        internal static string FileSettingsNotFound {
            get {
                return ResourceManager.GetString("FileSettingsNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество колонок внешнего ключа не совпадает с количеством колонок первичного ключа.
        /// </summary>
        internal static string FKColumnsCountMismatch {
            get {
                return ResourceManager.GetString("FKColumnsCountMismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Параметр {0} отсутствует в списке.
        /// </summary>
        internal static string ParamAbsentInList {
            get {
                return ResourceManager.GetString("ParamAbsentInList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Параметр {0} уже есть в списке.
        /// </summary>
        internal static string ParamAlreadyInList {
            get {
                return ResourceManager.GetString("ParamAlreadyInList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  Поток чтения уже открыт.
        /// </summary>
        internal static string RSAlreadyOpen {
            get {
                return ResourceManager.GetString("RSAlreadyOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запись в журнал событий отключена.
        /// </summary>
        internal static string SysLogTurnedOff {
            get {
                return ResourceManager.GetString("SysLogTurnedOff", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
