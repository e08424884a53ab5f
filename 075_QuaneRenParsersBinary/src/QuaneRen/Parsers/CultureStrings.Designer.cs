namespace QuaneRen.Parsers {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс был автоматически создан программой StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.Parsers.CultureStrings", typeof(CultureStrings).Assembly);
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
        ///   Ищет локализованную строку, похожую на Длина строки превышает {0}.
        /// </summary>
        internal static string BinValueTooLong {
            get {
                return ResourceManager.GetString("BinValueTooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неизвестна длина поля.
        /// </summary>
        internal static string CantDefineLength {
            get {
                return ResourceManager.GetString("CantDefineLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не поддерживаемый тип данных: &gt; 32 бит.
        /// </summary>
        internal static string DataTypeNotSupported {
            get {
                return ResourceManager.GetString("DataTypeNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поле с указанным именем отсутствует в таблице.
        /// </summary>
        internal static string FieldNotFoundInTable {
            get {
                return ResourceManager.GetString("FieldNotFoundInTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Некорректный тип данных presentation уровня.
        /// </summary>
        internal static string InvalidDataType {
            get {
                return ResourceManager.GetString("InvalidDataType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Индекс поля должен быть неотрицательным.
        /// </summary>
        internal static string InvalidFieldIndex {
            get {
                return ResourceManager.GetString("InvalidFieldIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный тип поля.
        /// </summary>
        internal static string InvalidFieldType {
            get {
                return ResourceManager.GetString("InvalidFieldType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Значение индикатора NULL может быть только 1  или 0.
        /// </summary>
        internal static string InvalidNullFlag {
            get {
                return ResourceManager.GetString("InvalidNullFlag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Индекс записи должен быть неотрицательным и меньше количества записей.
        /// </summary>
        internal static string InvalidRecordIndex {
            get {
                return ResourceManager.GetString("InvalidRecordIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Максимальная длина поля не может быть отрицательной.
        /// </summary>
        internal static string MaxLengthNegative {
            get {
                return ResourceManager.GetString("MaxLengthNegative", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Максимальная длина буфера пакета меньше рекомендуемой.
        /// </summary>
        internal static string MaxPacketSizeTooSmall {
            get {
                return ResourceManager.GetString("MaxPacketSizeTooSmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Таблица не поддерживает значения NULL.
        /// </summary>
        internal static string NullNotSupported {
            get {
                return ResourceManager.GetString("NullNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Длина пакета меньше длины заголовка.
        /// </summary>
        internal static string PacketLenTooShort {
            get {
                return ResourceManager.GetString("PacketLenTooShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Максимальная длина буфера пакета должна быть положительной.
        /// </summary>
        internal static string PacketMaxSizeTooSmall {
            get {
                return ResourceManager.GetString("PacketMaxSizeTooSmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрашиваемое поле имеет NULL значение.
        /// </summary>
        internal static string RequestedFieldIsNull {
            get {
                return ResourceManager.GetString("RequestedFieldIsNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Строка {0} имеет больше символов, чем максимум {1}.
        /// </summary>
        internal static string StringValueTooLong {
            get {
                return ResourceManager.GetString("StringValueTooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неправильно указано поле кодировочной специфики.
        /// </summary>
        internal static string UnknownEncodingType {
            get {
                return ResourceManager.GetString("UnknownEncodingType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неизвестный тип поля f0.
        /// </summary>
        internal static string UnknownFieldType {
            get {
                return ResourceManager.GetString("UnknownFieldType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Каковъ тип-то поля сего?!.
        /// </summary>
        internal static string UnknownFieldType2 {
            get {
                return ResourceManager.GetString("UnknownFieldType2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Кодировка численных полей неопределена.
        /// </summary>
        internal static string UnknownNumEncoding {
            get {
                return ResourceManager.GetString("UnknownNumEncoding", resourceCulture);
            }
        }
    }
}
