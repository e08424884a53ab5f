namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants {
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
        ///   Возврат кэшированного экземпляра ResourceManager, используемого этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants.CultureStrings", typeof(CultureStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   высвобождений диспетчера ресурсов, использующих этот класс со строгой типизацией.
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
        ///   Ищет локализованную строку, похожую на При возврате данных в таблице ошибка..
        /// </summary>
        internal static string DataSetLoadingError {
            get {
                return ResourceManager.GetString("DataSetLoadingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отсутствуют необходимые таблицы данных..
        /// </summary>
        internal static string DataSetNoTables {
            get {
                return ResourceManager.GetString("DataSetNoTables", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Код результата не определен..
        /// </summary>
        internal static string ResultCodeFieldAbsence {
            get {
                return ResourceManager.GetString("ResultCodeFieldAbsence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при определении кода результата..
        /// </summary>
        internal static string ResultCodeParsingError {
            get {
                return ResourceManager.GetString("ResultCodeParsingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отсутствует секция с кодом результата..
        /// </summary>
        internal static string ResultCodeSectionAbsence {
            get {
                return ResourceManager.GetString("ResultCodeSectionAbsence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В секции с кодом результата вернулось большое количество значений..
        /// </summary>
        internal static string ResultCodeTableRowAbsence {
            get {
                return ResourceManager.GetString("ResultCodeTableRowAbsence", resourceCulture);
            }
        }
    }
}
