/*
 * Exposes the assembly's localized message texts as static string properties, each reading one
 * named entry from the embedded "QuaneRen.Globals.CultureStrings" resources. The ResourceManager
 * property builds the manager on first use, and every text property goes through it. Each lookup
 * passes the shared Culture value, so one assignment changes the language of all later lookups.
 * XmlIniFile and the other classes take their exception messages and captions from here, so a text
 * missing from every culture in the fallback chain comes back as null.
 */
namespace QuaneRen.Globals {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был создан автоматически с помощью класса StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CultureStrings {
        
        /// <summary>
        /// Lazily filled cache for the manager: null until ResourceManager is first read, and never
        /// reset afterwards.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every lookup. While it stays null, GetString resolves texts for the
        /// calling thread's CurrentUICulture, so two threads with different UI cultures can get
        /// different languages.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// All members are static, so the constructor does nothing; being internal, it cannot be
        /// called from outside this assembly.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CultureStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The null test is not locked: two threads reading this at the same first moment
                // can each build a manager, and whichever assignment runs last stays cached.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the namespace-qualified name of the embedded
                    // resources, and the assembly given is where the neutral texts are searched. A
                    // mismatch shows up only when a text is first read, as a
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.Globals.CultureStrings", typeof(CultureStrings).Assembly);
                    resourceMan = temp;
                }
                // Every later read returns the same cached instance.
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
                // Null unless something assigned it, which every getter below treats as "use the
                // current UI culture".
                return resourceCulture;
            }
            set {
                // Takes effect for all later reads of every property at once; strings already
                // handed out keep the language they were read in.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалить лицензию?.
        /// </summary>
        internal static string AskDeleteLicense {
            get {
                // Every getter repeats this shape. The literal key must match the resource entry
                // name exactly, and when no culture in the fallback chain has it, GetString
                // returns null rather than throwing.
                return ResourceManager.GetString("AskDeleteLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сборка уже была добавлена ранее.
        /// </summary>
        internal static string AssemblyAlredyAdded {
            get {
                // The key is written exactly as the entry is named in the resources; renaming the
                // property changes nothing about the lookup, while changing the key text alone
                // breaks it.
                return ResourceManager.GetString("AssemblyAlredyAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обнаружены измененные файлы в папке программы. Продолжение работы невозможно.
        /// </summary>
        internal static string ChangedFilesFoubd {
            get {
                // Reports that changed files were found in the program folder and that work cannot
                // go on; the getter only returns the text and takes no action itself.
                return ResourceManager.GetString("ChangedFilesFoubd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрошенное значение не существует в файле лицензий.
        /// </summary>
        internal static string CryptedValueDoesntExists {
            get {
                // Text about a requested value absent from the license file, returned unformatted
                // like most entries here.
                return ResourceManager.GetString("CryptedValueDoesntExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный формат или значение параметра.
        /// </summary>
        internal static string CurruptValue {
            get {
                // CurruptValue and ParamTypeCorrupt further down hold the same wording under two
                // keys, so translating one leaves the other as it was.
                return ResourceManager.GetString("CurruptValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка.
        /// </summary>
        internal static string ErrorCaption {
            get {
                // ErrorCaption, InfoCaption, QuestionCaption and WarningCaption are short one-word
                // titles rather than sentences.
                return ResourceManager.GetString("ErrorCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Несовместимый с текущей реализацией формат файла.
        /// </summary>
        internal static string FileIsNotCompatible {
            get {
                // XmlIniFile's stream constructor throws this when the loaded document's top
                // element is not named "root".
                return ResourceManager.GetString("FileIsNotCompatible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Папка не найдена.
        /// </summary>
        internal static string FolderNotFound {
            get {
                // Plain "folder not found" text with no slot for the folder name, so a caller
                // wanting the path in the message must append it.
                return ResourceManager.GetString("FolderNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Информация.
        /// </summary>
        internal static string InfoCaption {
            get {
                // Caption text for informational messages, fetched on each read through the cached
                // manager.
                return ResourceManager.GetString("InfoCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно преобразовать строку к формату даты [{0}].
        /// </summary>
        internal static string InvalidDateFormat {
            get {
                // This text holds a {0} slot for the string that failed to parse, so callers need
                // string.Format; read raw, the braces appear literally in the message.
                return ResourceManager.GetString("InvalidDateFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Менее одного месяца.
        /// </summary>
        internal static string Less {
            get {
                // Less and More hold the opposite phrases for a period shorter or longer than one
                // month; Unlimited further down holds the word for no limit.
                return ResourceManager.GetString("Less", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл лицензии обьявлен поврежденным.
        /// </summary>
        internal static string LicCorrupted {
            get {
                // LicCorrupted, LicExpired, LicInvalidForCurrentPC and LicNotSelected are the
                // license status texts; each is a plain sentence with no placeholders.
                return ResourceManager.GetString("LicCorrupted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Срок жизни лицензии истек.
        /// </summary>
        internal static string LicExpired {
            get {
                return ResourceManager.GetString("LicExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Лицензия не найдена или недействительна для этого компьютера..
        /// </summary>
        internal static string LicInvalidForCurrentPC {
            get {
                return ResourceManager.GetString("LicInvalidForCurrentPC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Лицензия не найдена.
        /// </summary>
        internal static string LicNotSelected {
            get {
                return ResourceManager.GetString("LicNotSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Атрибут licenseProvider не найден.
        /// </summary>
        internal static string LicProviderAttrAbsend {
            get {
                // The text names the licenseProvider attribute literally, so that identifier has
                // to survive translation unchanged.
                return ResourceManager.GetString("LicProviderAttrAbsend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Такой ключ уже был добавлен в список.
        /// </summary>
        internal static string LicProviderEntryAlreadyExists {
            get {
                // LicProviderEntryAlreadyExists and LicProviderEntryNotFound describe the two
                // opposite failures of a keyed list: a duplicate key on add and an unknown key on
                // lookup.
                return ResourceManager.GetString("LicProviderEntryAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет ключа с таким именем.
        /// </summary>
        internal static string LicProviderEntryNotFound {
            get {
                return ResourceManager.GetString("LicProviderEntryNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный тип параметра.
        /// </summary>
        internal static string LicProviderParamTypeInvalid {
            get {
                // Text for a parameter of the wrong type in the license provider, separate from
                // ParamTypeCorrupt, which speaks of a bad format or value.
                return ResourceManager.GetString("LicProviderParamTypeInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный формат xml-файла.
        /// </summary>
        internal static string LicProviderXMLInvalid {
            get {
                // Text for a malformed XML file on the license provider side, distinct from
                // WrongXmlIniFileFormat, which XmlIniFile.UpdateFile throws.
                return ResourceManager.GetString("LicProviderXMLInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Максимальные размер лога не может быть отрицательным..
        /// </summary>
        internal static string LogMaxSizeIsNegative {
            get {
                // Rejects a negative maximum log size only; the wording says nothing about zero.
                return ResourceManager.GetString("LogMaxSizeIsNegative", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Более одного месяца.
        /// </summary>
        internal static string More {
            get {
                return ResourceManager.GetString("More", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Элемент узла не содержит дочерних элементов.
        /// </summary>
        internal static string NodeElementDoesNotContainsChilds {
            get {
                // Text for a node element that has no child elements at all.
                return ResourceManager.GetString("NodeElementDoesNotContainsChilds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Значение.
        /// </summary>
        internal static string NumberLablel {
            get {
                // Label text for a value field rather than an error.
                return ResourceManager.GetString("NumberLablel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Значение параметра [MaxFractLength] не может быть равно нулю.
        /// </summary>
        internal static string NumFractMaxLenIsZero {
            get {
                // The bracketed [MaxFractLength] is part of the text, not a format slot, so no
                // argument is needed.
                return ResourceManager.GetString("NumFractMaxLenIsZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Должно быть неотрицательным дробным числом.
        /// </summary>
        internal static string NumMustBePositive {
            get {
                // NumMustBePositive and SumMustBePositive ask for a non-negative number or sum,
                // which admits zero; ZeroNumber is the text for rejecting zero.
                return ResourceManager.GetString("NumMustBePositive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Такой параметр уже существует..
        /// </summary>
        internal static string ParamAlreadyExists {
            get {
                // ParamAlreadyExists and ParamNotFound are the duplicate and missing cases for
                // parameters; SettingsParamNotFound is a separate text for the settings store.
                return ResourceManager.GetString("ParamAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Параметр не найден.
        /// </summary>
        internal static string ParamNotFound {
            get {
                return ResourceManager.GetString("ParamNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Значение выходит за пределы диапозона.
        /// </summary>
        internal static string ParamOutOfRange {
            get {
                // Generic out-of-range text with no slot for the limits or the offending value.
                return ResourceManager.GetString("ParamOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный формат или значение параметра.
        /// </summary>
        internal static string ParamTypeCorrupt {
            get {
                return ResourceManager.GetString("ParamTypeCorrupt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вопрос.
        /// </summary>
        internal static string QuestionCaption {
            get {
                return ResourceManager.GetString("QuestionCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Параметры уже были инициализированы.
        /// </summary>
        internal static string SettingsAlreadyInitialized {
            get {
                // Text for a second initialization of the settings.
                return ResourceManager.GetString("SettingsAlreadyInitialized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет параметра с таким именем.
        /// </summary>
        internal static string SettingsParamNotFound {
            get {
                return ResourceManager.GetString("SettingsParamNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невеpный фоpмат.
        /// </summary>
        internal static string SNFormatInvalid {
            get {
                return ResourceManager.GetString("SNFormatInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имена секций или ключей не могут содержать пробелы.
        /// </summary>
        internal static string SpacesNotAllowed {
            get {
                // XmlIniFile.CreateSection throws this for a section or key name containing a
                // space character; other whitespace is not tested there.
                return ResourceManager.GetString("SpacesNotAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Значение параметра предела дробной части суммы не может быть менее двух..
        /// </summary>
        internal static string SumFractMaxLenIsTwo {
            get {
                // The text says the fraction limit for sums may not be less than two, whatever the
                // key name suggests.
                return ResourceManager.GetString("SumFractMaxLenIsTwo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Должно быть неотрицательной дробной суммой.
        /// </summary>
        internal static string SumMustBePositive {
            get {
                return ResourceManager.GetString("SumMustBePositive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обнаружен подозрительный файл в папке программы. Продолжение работы невозможно.
        /// </summary>
        internal static string SuspiciousFileFound {
            get {
                // SuspiciousFileFound parallels ChangedFilesFoubd: both say work cannot continue
                // because of the program folder's contents.
                return ResourceManager.GetString("SuspiciousFileFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дочерний элемент элемента узла не содержит текстовое значение.
        /// </summary>
        internal static string TextNodeChildNotFound {
            get {
                // XmlIniFile.GetElementTextKey throws this when an element has children but none
                // of them is a text node.
                return ResourceManager.GetString("TextNodeChildNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Строка версии программы неправильной структуры..
        /// </summary>
        internal static string UnknownBuildFound {
            get {
                // UnknownBuildFound, VersionFileMalformed and WrongVersionFileFormat are three
                // distinct texts about the program version file and version string.
                return ResourceManager.GetString("UnknownBuildFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неизвестная ошибка. Обратитесь к разработчику..
        /// </summary>
        internal static string UnknownError {
            get {
                // Catch-all text asking the user to contact the developer, with no slot for
                // details.
                return ResourceManager.GetString("UnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неограничен.
        /// </summary>
        internal static string Unlimited {
            get {
                return ResourceManager.GetString("Unlimited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл версии повреждён.
        /// </summary>
        internal static string VersionFileMalformed {
            get {
                return ResourceManager.GetString("VersionFileMalformed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Предупреждение.
        /// </summary>
        internal static string WarningCaption {
            get {
                // Caption for warning messages.
                return ResourceManager.GetString("WarningCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверное имя папки.
        /// </summary>
        internal static string WrongApplicationFolder {
            get {
                // Text for an invalid folder name, separate from FolderNotFound.
                return ResourceManager.GetString("WrongApplicationFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Строка пути к элементу узла должна начинаться со знака обратной косой черты - &apos;/&apos;..
        /// </summary>
        internal static string WrongNodeName {
            get {
                // XmlIniFile.ParseRootName throws this for a section path whose first character is
                // not '/'.
                return ResourceManager.GetString("WrongNodeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный путь к костю.
        /// </summary>
        internal static string WrongRootName {
            get {
                // RootSection's setter wraps ParseRootName's ArgumentException in an
                // XmlIniFileException with this text, formatted with the rejected path, so any {0}
                // slot added here receives that path.
                return ResourceManager.GetString("WrongRootName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный формат файла версии программы..
        /// </summary>
        internal static string WrongVersionFileFormat {
            get {
                return ResourceManager.GetString("WrongVersionFileFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Эта строка не является строкой XmlIniFile.
        /// </summary>
        internal static string WrongXmlIniFileFormat {
            get {
                // XmlIniFile.UpdateFile throws this before touching the stream when the document
                // element is not named "root".
                return ResourceManager.GetString("WrongXmlIniFileFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Значение не должно быть равно нулю.
        /// </summary>
        internal static string ZeroNumber {
            get {
                // Text for a value that must not be zero.
                return ResourceManager.GetString("ZeroNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка данных чека....
        /// </summary>
        internal static string LoadingReceiptData {
            get {
                // A progress text rather than an error, read like every other entry through the
                // shared manager and culture.
                return ResourceManager.GetString("LoadingReceiptData", resourceCulture);
            }
        }
    }
}
