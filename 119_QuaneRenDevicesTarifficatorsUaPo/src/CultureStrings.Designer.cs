namespace QuaneRen.Devices.Tarifficators.UaPos {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CultureStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CultureStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.Devices.Tarifficators.UaPos.CultureStrings", typeof(CultureStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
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
        ///   Ищет локализованную строку, похожую на Скорость обмена.
        /// </summary>
        internal static string BaudrateDescription {
            get {
                return ResourceManager.GetString("BaudrateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Число каналов.
        /// </summary>
        internal static string ChannelCountDescription {
            get {
                return ResourceManager.GetString("ChannelCountDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный номер канала.
        /// </summary>
        internal static string CorruptChannelName {
            get {
                return ResourceManager.GetString("CorruptChannelName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Принятый пакет имеет некорректный формат.
        /// </summary>
        internal static string CorruptPacket {
            get {
                return ResourceManager.GetString("CorruptPacket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество битов данных.
        /// </summary>
        internal static string DatabitsDescription {
            get {
                return ResourceManager.GetString("DatabitsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Устройство уже открыто.
        /// </summary>
        internal static string DeviceAlreadyOpen {
            get {
                return ResourceManager.GetString("DeviceAlreadyOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Устройство не открыто.
        /// </summary>
        internal static string DeviceNotOpen {
            get {
                return ResourceManager.GetString("DeviceNotOpen", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Тарификатор Эмуляция.
        /// </summary>
        internal static string EmuDeviceFriendlyName {
            get {
                return ResourceManager.GetString("EmuDeviceFriendlyName", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Команда не поддерживается.
        /// </summary>
        internal static string ErrorCommandNotSupport {
            get {
                return ResourceManager.GetString("ErrorCommandNotSupport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Порт канала не существует.
        /// </summary>
        internal static string ErrorCorruptParameters {
            get {
                return ResourceManager.GetString("ErrorCorruptParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет ошибки.
        /// </summary>
        internal static string ErrorOk {
            get {
                return ResourceManager.GetString("ErrorOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Управление потоком.
        /// </summary>
        internal static string FlowControlDescription {
            get {
                return ResourceManager.GetString("FlowControlDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не получен ответ от устройства.
        /// </summary>
        internal static string NoReciveFromDevice {
            get {
                return ResourceManager.GetString("NoReciveFromDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контроль четности.
        /// </summary>
        internal static string ParityDescription {
            get {
                return ResourceManager.GetString("ParityDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество стоп-битов.
        /// </summary>
        internal static string StopBitsDescription {
            get {
                return ResourceManager.GetString("StopBitsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тарификатор ЮА-Повер.
        /// </summary>
        internal static string UaPosPowerDeviceFriendlyName {
            get {
                return ResourceManager.GetString("UaPosPowerDeviceFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неизвестная ошибка.
        /// </summary>
        internal static string UnknownError {
            get {
                return ResourceManager.GetString("UnknownError", resourceCulture);
            }
        }
    }
}
