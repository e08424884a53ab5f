#pragma warning disable 1591

namespace QuaneRen.Devices.Scales.MassaK {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически с помощью такого класса, как StronglyTypedResourceBuilder,
    // за счет использования средства, например ResGen или Visual Studio.
    // Чтобы добавить и удалить член, измените файл ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CultureStrings {
        
        /// <summary>
        /// Filled on the first read of ResourceManager and then reused for the life of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null here makes ResourceManager look strings up for the calling thread's
        /// CurrentUICulture.
        /// </summary>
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
                // The check and the assignment are not locked, so two threads may each build a
                // manager; the last one stored wins, and both resolve the same resources.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the namespace-qualified name of the embedded
                    // .resources file, or every GetString call below fails at run time.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.Devices.Scales.MassaK.CultureStrings", typeof(CultureStrings).Assembly);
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
                // Null unless a caller sets it; while null, lookups follow the thread's UI
                // culture.
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Весы данного типа не поддерживают передачу номеров штрих-кодов..
        /// </summary>
        internal static string AnswerNotRecived {
            get {
                // The key is looked up by its exact spelling in the resource file, so renaming
                // this property must not change the string passed here.
                return ResourceManager.GetString("AnswerNotRecived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Префикс штрих-кода..
        /// </summary>
        internal static string BarCodePrefixDescription {
            get {
                return ResourceManager.GetString("BarCodePrefixDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Полученный пакет от весов поврежден..
        /// </summary>
        internal static string CorruptPacket {
            get {
                return ResourceManager.GetString("CorruptPacket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Связь с весами уже открыта..
        /// </summary>
        internal static string DeviceAlreadyOpen {
            get {
                return ResourceManager.GetString("DeviceAlreadyOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Связь с весами не открыта..
        /// </summary>
        internal static string DeviceNotOpen {
            get {
                return ResourceManager.GetString("DeviceNotOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Работа с справочником &apos;{0}&apos; не поддерживается..
        /// </summary>
        internal static string DirNotSupported {
            get {
                return ResourceManager.GetString("DirNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Весы вернули коды ошибок..
        /// </summary>
        internal static string ErrorSendCommand {
            get {
                return ResourceManager.GetString("ErrorSendCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Масса-К15: электронные весы :&quot;КАСПИЙ-АВТЕЛИ-305&quot;.
        /// </summary>
        internal static string MassaKScaleInputFriendlyName {
            get {
                return ResourceManager.GetString("MassaKScaleInputFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на МАССА-К ТВ ПВМ: прилавочные автоматические весы для печати этикеток.
        /// </summary>
        internal static string MassaKVPMDeviceFriendlyName {
            get {
                return ResourceManager.GetString("MassaKVPMDeviceFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В качестве связи с электронными весами возможно использовать только:
        /// .
        /// COM, LPT, либо TCP
        /// .
        /// Установлены неподходящие настройки порта..
        /// </summary>
        internal static string PortTypeCorrupt {
            get {
                // Shown when the selected port type cannot be used; the serial drivers and the
                // label scale both raise it.
                return ResourceManager.GetString("PortTypeCorrupt", resourceCulture);
            }
        }
    }
}
