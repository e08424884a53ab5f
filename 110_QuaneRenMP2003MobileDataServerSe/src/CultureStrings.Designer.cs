namespace QuaneRen.MP2003.MobileDataServer.Service.ReportMailer {
    /// <summary>
    ///   Строго типизированный класс ресурсов для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически с помощью StronglyTypedResourceBuilder
    // путем использования такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой VS-проект.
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.MP2003.MobileDataServer.Service.ReportMailer.CultureStrings", typeof(CultureStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгим типом.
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
        ///   Ищет локализованную строку, похожую на {0}-е число месяца.
        /// </summary>
        internal static string DayOfMonth {
            get {
                return ResourceManager.GetString("DayOfMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на пятницу.
        /// </summary>
        internal static string DayOfWeekFriday {
            get {
                return ResourceManager.GetString("DayOfWeekFriday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на понедельник.
        /// </summary>
        internal static string DayOfWeekMonday {
            get {
                return ResourceManager.GetString("DayOfWeekMonday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на суббота.
        /// </summary>
        internal static string DayOfWeekSaturday {
            get {
                return ResourceManager.GetString("DayOfWeekSaturday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на воскресенье.
        /// </summary>
        internal static string DayOfWeekSunday {
            get {
                return ResourceManager.GetString("DayOfWeekSunday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на четверг.
        /// </summary>
        internal static string DayOfWeekThursday {
            get {
                return ResourceManager.GetString("DayOfWeekThursday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на вторник.
        /// </summary>
        internal static string DayOfWeekTuesday {
            get {
                return ResourceManager.GetString("DayOfWeekTuesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на среда.
        /// </summary>
        internal static string DayOfWeekWednesday {
            get {
                return ResourceManager.GetString("DayOfWeekWednesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалить запись.
        /// </summary>
        internal static string DeleteRecord {
            get {
                return ResourceManager.GetString("DeleteRecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сбой при отправке писем по заданию {0}: код {1}, получатель {2}: {3}.
        /// </summary>
        internal static string FailedSending {
            get {
                return ResourceManager.GetString("FailedSending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на На имеющихся лицензиях невозможно отправлять сообщения.
        /// </summary>
        internal static string LicensesDeny {
            get {
                return ResourceManager.GetString("LicensesDeny", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Процесс рассылки писем уже запущен.
        /// </summary>
        internal static string MailProcessorHasRunning {
            get {
                return ResourceManager.GetString("MailProcessorHasRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на нет.
        /// </summary>
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Объект был уже удален сборщиком мусора..
        /// </summary>
        internal static string ObjectIsDisposed {
            get {
                return ResourceManager.GetString("ObjectIsDisposed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на каждый день.
        /// </summary>
        internal static string PeriodKindEveryDay {
            get {
                return ResourceManager.GetString("PeriodKindEveryDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на каждый месяц.
        /// </summary>
        internal static string PeriodKindEveryMonth {
            get {
                return ResourceManager.GetString("PeriodKindEveryMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на каждую неделю.
        /// </summary>
        internal static string PeriodKindEveryWeek {
            get {
                return ResourceManager.GetString("PeriodKindEveryWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на У плагинов {0} и {1} одинаковые лицензионные коды.
        /// </summary>
        internal static string PluginsHaveSameLicCode {
            get {
                return ResourceManager.GetString("PluginsHaveSameLicCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указан порт сервера. на этом порту слушаются соединения..
        /// </summary>
        internal static string PortNotSpecified {
            get {
                return ResourceManager.GetString("PortNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указано имя файла отчета..
        /// </summary>
        internal static string ReportFileNameIsNotSpecified {
            get {
                return ResourceManager.GetString("ReportFileNameIsNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не найден файл {0} заданного отчета..
        /// </summary>
        internal static string ReportFileNotFound {
            get {
                return ResourceManager.GetString("ReportFileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Планировщик уже запущен.
        /// </summary>
        internal static string SchedulerAlreadyRunning {
            get {
                return ResourceManager.GetString("SchedulerAlreadyRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указан отправитель рассылки..
        /// </summary>
        internal static string SenderNotSpecified {
            get {
                return ResourceManager.GetString("SenderNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при отправлении писем по заданию {0}: {1}.
        /// </summary>
        internal static string SendingError {
            get {
                return ResourceManager.GetString("SendingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указан адрес сервера. к нему устанавливаются соединения..
        /// </summary>
        internal static string ServerNotSpecified {
            get {
                return ResourceManager.GetString("ServerNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сервер рассылки запущен..
        /// </summary>
        internal static string ServerStarted {
            get {
                return ResourceManager.GetString("ServerStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сервер рассылки остановлен..
        /// </summary>
        internal static string ServerStopped {
            get {
                return ResourceManager.GetString("ServerStopped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Другая копия сервиса уже запущена..
        /// </summary>
        internal static string ServiceAlreadyRunning {
            get {
                return ResourceManager.GetString("ServiceAlreadyRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сервис отправки отчетов по электронной почте.
        /// </summary>
        internal static string ServiceFriendlyName {
            get {
                return ResourceManager.GetString("ServiceFriendlyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на да.
        /// </summary>
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
