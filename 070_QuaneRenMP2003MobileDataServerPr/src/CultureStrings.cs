namespace QuaneRen.MP2003.MobileDataServer.Proxy {
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был автоматически создан генератором StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CultureStrings {
        
        /// <summary>
        /// Created lazily on first access; two threads may both create it, but they hold equivalent
        /// managers and the last one assigned wins.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null unless set, in which case lookups use the thread's CurrentUICulture.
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
                // Reference check instead of ==, so no overloaded operator is involved in the null
                // test.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The name must match the embedded .resources manifest name, namespace plus
                    // class; renaming either breaks every lookup below.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.MP2003.MobileDataServer.Proxy.CultureStrings", typeof(CultureStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   подстановки ресурса с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Setting this changes the culture for all later lookups in the process, not just the
            // current thread.
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную ClientID.
        /// </summary>
        internal static string ClientID {
            get {
                // GetString returns null when the key is absent in every culture, including the
                // neutral one.
                return ResourceManager.GetString("ClientID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Requested file {0} was not found. Please verify the directory and the file name..
        /// </summary>
        internal static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Found multiple business logic operations assigned by operation type value {0}. Operation type values should be unique..
        /// </summary>
        internal static string FoundMultipleOperations {
            get {
                // Format string with one placeholder filled by the operation value when several
                // handlers match.
                return ResourceManager.GetString("FoundMultipleOperations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Operation must be defined..
        /// </summary>
        internal static string InvalidOperation {
            get {
                return ResourceManager.GetString("InvalidOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Requested operation {0} is not defined..
        /// </summary>
        internal static string InvalidOperation2 {
            get {
                // Format string with one placeholder filled by the operation value when no handler
                // matches.
                return ResourceManager.GetString("InvalidOperation2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Invalid packet received..
        /// </summary>
        internal static string InvalidPacketOperation {
            get {
                return ResourceManager.GetString("InvalidPacketOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Invalid state: {0}..
        /// </summary>
        internal static string InvalidState {
            get {
                return ResourceManager.GetString("InvalidState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Operation: .
        /// </summary>
        internal static string Operation {
            get {
                // Used as a prefix with no separator added after it, so any trailing space must
                // live in the resource text.
                return ResourceManager.GetString("Operation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Proxy settings are not defined..
        /// </summary>
        internal static string SettingsNotDefined {
            get {
                return ResourceManager.GetString("SettingsNotDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную State: .
        /// </summary>
        internal static string State {
            get {
                // Same rule as Operation: the label and the value are joined directly.
                return ResourceManager.GetString("State", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Can&apos;t dispose the object.
        /// </summary>
        internal static string SyncDisposed {
            get {
                // Used as the message of ObjectDisposedException after SyncDispose.
                return ResourceManager.GetString("SyncDisposed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Unknown session mode {0}..
        /// </summary>
        internal static string UnknownSessionMode {
            get {
                return ResourceManager.GetString("UnknownSessionMode", resourceCulture);
            }
        }
    }
}
