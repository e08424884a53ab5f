namespace QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл ResX и снова запустите ResGen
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
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WebGateSqlCore.CultureStrings", typeof(CultureStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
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
        ///   Ищет локализованную строку, похожую на Error by creating request to DB..
        /// </summary>
        internal static string CreatingPreparedQueryException {
            get {
                return ResourceManager.GetString("CreatingPreparedQueryException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error while creation response packet..
        /// </summary>
        internal static string CreatingResponsePacketError {
            get {
                return ResourceManager.GetString("CreatingResponsePacketError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на EntityBody is null..
        /// </summary>
        internal static string EntityBodyNull {
            get {
                return ResourceManager.GetString("EntityBodyNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error on loading configuration file..
        /// </summary>
        internal static string ErrLoadMerge {
            get {
                return ResourceManager.GetString("ErrLoadMerge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Group with id={0} does not exist in configuration file..
        /// </summary>
        internal static string GroupIdDoesNotExist {
            get {
                return ResourceManager.GetString("GroupIdDoesNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Multiple param &apos;{0}&apos;..
        /// </summary>
        internal static string MultipleParamException {
            get {
                return ResourceManager.GetString("MultipleParamException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Missing param &apos;{0}&apos;..
        /// </summary>
        internal static string ParamMissing {
            get {
                return ResourceManager.GetString("ParamMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error requested PluginID is &apos;{0}&apos;, should be equal to &apos;{1}&apos;.
        /// </summary>
        internal static string PluginIdIncorrect {
            get {
                return ResourceManager.GetString("PluginIdIncorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Unknown error in plugin was occurred..
        /// </summary>
        internal static string PluginUnknownError {
            get {
                return ResourceManager.GetString("PluginUnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error exexucing query &apos;{0}&apos;.
        /// </summary>
        internal static string QueryExecuteError {
            get {
                return ResourceManager.GetString("QueryExecuteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Destination function &apos;{0}&apos; is not actived..
        /// </summary>
        internal static string RequiredFunctionIsNotActive {
            get {
                return ResourceManager.GetString("RequiredFunctionIsNotActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Destination function &apos;{0}&apos; is not registered..
        /// </summary>
        internal static string RequiredFunctionIsNotRegistered {
            get {
                return ResourceManager.GetString("RequiredFunctionIsNotRegistered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Unable to connect to the &apos;{0}&apos; database {1}:{2} ({3}/{4}).
        /// </summary>
        internal static string UnableToConnectToDB {
            get {
                return ResourceManager.GetString("UnableToConnectToDB", resourceCulture);
            }
        }
    }
}
