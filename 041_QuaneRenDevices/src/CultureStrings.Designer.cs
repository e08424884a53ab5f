namespace QuaneRen.Devices {
    /// <summary>
    ///    Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс был автоматически создан системой StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen or Visual Studio.
    // Для добавления или удаления члена измените файл ResX, а затем снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CultureStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CultureStrings() {
        }
        
        /// <summary>
        ///    Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.Devices.CultureStrings", typeof(CultureStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///    Переопределяет свойство CurrentUICulture текущего потока для всех
        ///    обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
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
        ///    Ищет локализованную строку, похожую на Банковские терминалы.
        /// </summary>
        internal static string BankTerminals {
            get {
                return ResourceManager.GetString("BankTerminals", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Бонусная программа.
        /// </summary>
        internal static string BankTerminalTransactionModeBonus {
            get {
                return ResourceManager.GetString("BankTerminalTransactionModeBonus", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Расход.
        /// </summary>
        internal static string BankTerminalTransactionModeClosedLoop {
            get {
                return ResourceManager.GetString("BankTerminalTransactionModeClosedLoop", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Повтор авторизации.
        /// </summary>
        internal static string BankTerminalTransactionModeExt1 {
            get {
                return ResourceManager.GetString("BankTerminalTransactionModeExt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Активация.
        /// </summary>
        internal static string BankTerminalTransactionModeExt2 {
            get {
                return ResourceManager.GetString("BankTerminalTransactionModeExt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Денежные операции.
        /// </summary>
        internal static string BankTerminalTransactionModeExt3 {
            get {
                return ResourceManager.GetString("BankTerminalTransactionModeExt3", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Чек.
        /// </summary>
        internal static string BankTerminalTransactionModeSales {
            get {
                return ResourceManager.GetString("BankTerminalTransactionModeSales", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Сканеры штрихкода.
        /// </summary>
        internal static string BarCodeScaners {
            get {
                return ResourceManager.GetString("BarCodeScaners", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Считыватели магнитных карт.
        /// </summary>
        internal static string CardReaders {
            get {
                return ResourceManager.GetString("CardReaders", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Композитное устройство.
        /// </summary>
        internal static string CompositeDevice {
            get {
                return ResourceManager.GetString("CompositeDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Устройство ДСОП.
        /// </summary>
        internal static string DataTerminal {
            get {
                return ResourceManager.GetString("DataTerminal", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Драйвер {0} для устройства {1} не найден.
        /// </summary>
        internal static string DriverNotFound {
            get {
                return ResourceManager.GetString("DriverNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Фискальные принтеры.
        /// </summary>
        internal static string FiscalPrinters {
            get {
                return ResourceManager.GetString("FiscalPrinters", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Шлагбаум.
        /// </summary>
        internal static string GateDevice {
            get {
                return ResourceManager.GetString("GateDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Табло купонов.
        /// </summary>
        internal static string Indicator {
            get {
                return ResourceManager.GetString("Indicator", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Входные весы.
        /// </summary>
        internal static string InputScales {
            get {
                return ResourceManager.GetString("InputScales", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Клавиатура.
        /// </summary>
        internal static string Keyboard {
            get {
                return ResourceManager.GetString("Keyboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Клавиатуры.
        /// </summary>
        internal static string Keyboards {
            get {
                return ResourceManager.GetString("Keyboards", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Сервер ПОС-терминалов.
        /// </summary>
        internal static string KioskServer {
            get {
                return ResourceManager.GetString("KioskServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Печатные весы.
        /// </summary>
        internal static string LabelPrintScales {
            get {
                return ResourceManager.GetString("LabelPrintScales", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Порт {0} не инициализирован.
        /// </summary>
        internal static string PortNotInit {
            get {
                return ResourceManager.GetString("PortNotInit", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Тип порта {0} не поддерживается данным драйвером.
        /// </summary>
        internal static string PortTypeNotSupport {
            get {
                return ResourceManager.GetString("PortTypeNotSupport", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Считыватели бесконтактных карт.
        /// </summary>
        internal static string ProximityReaders {
            get {
                return ResourceManager.GetString("ProximityReaders", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Пульт дистанционного управления.
        /// </summary>
        internal static string RemouteDevice {
            get {
                return ResourceManager.GetString("RemouteDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Тарификатор.
        /// </summary>
        internal static string Tarifficator {
            get {
                return ResourceManager.GetString("Tarifficator", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Считыватели телемеханических ключей.
        /// </summary>
        internal static string TMReaders {
            get {
                return ResourceManager.GetString("TMReaders", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ищет локализованную строку, похожую на Виртуальный порт.
        /// </summary>
        internal static string VirtualPort {
            get {
                return ResourceManager.GetString("VirtualPort", resourceCulture);
            }
        }
    }
}
