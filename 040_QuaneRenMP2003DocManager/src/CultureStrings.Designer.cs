namespace QuaneRen.MP2003.DocManager
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class CultureStrings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal CultureStrings()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("QuaneRen.MP2003.DocManager.CultureStrings", typeof(CultureStrings).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Добавить.
        /// </summary>
        internal static string AddItem
        {
            get { return ResourceManager.GetString("AddItem", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Сохранить введённый товар?.
        /// </summary>
        internal static string AskScannedAction
        {
            get { return ResourceManager.GetString("AskScannedAction", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Несохранённые изменения настроек будут отменены. Продолжить?.
        /// </summary>
        internal static string ChangesCancelConfirm
        {
            get { return ResourceManager.GetString("ChangesCancelConfirm", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Завершить задание?.
        /// </summary>
        internal static string ConfirmFinishTask
        {
            get { return ResourceManager.GetString("ConfirmFinishTask", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Подключение к базе данных....
        /// </summary>
        internal static string DBConnecting
        {
            get { return ResourceManager.GetString("DBConnecting", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ошибка базы данных.
        /// </summary>
        internal static string DBError
        {
            get { return ResourceManager.GetString("DBError", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Версия локальной базы данных {0} меньше поддерживаемой {1}.
        /// </summary>
        internal static string DBLocalVersionLess
        {
            get { return ResourceManager.GetString("DBLocalVersionLess", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Версия локальной базы данных {0} больше поддерживаемой {1}.
        /// </summary>
        internal static string DBLocalVersionMore
        {
            get { return ResourceManager.GetString("DBLocalVersionMore", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to База данных не является базой мобильного менеджера документов.
        /// </summary>
        internal static string DBTypeInvalid
        {
            get { return ResourceManager.GetString("DBTypeInvalid", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Проверка обновлений базы данных.
        /// </summary>
        internal static string DBUpdateChecking
        {
            get { return ResourceManager.GetString("DBUpdateChecking", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to База данных обновлена с версии {0} до версии {1}.
        /// </summary>
        internal static string DBUpdated
        {
            get { return ResourceManager.GetString("DBUpdated", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Обновление базы данных....
        /// </summary>
        internal static string DBUpdateing
        {
            get { return ResourceManager.GetString("DBUpdateing", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ошибка инициализации устройств: {0}.
        /// </summary>
        internal static string DeviceInitError
        {
            get { return ResourceManager.GetString("DeviceInitError", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Не введено количество.
        /// </summary>
        internal static string EnteredQuantityIsEmpty
        {
            get { return ResourceManager.GetString("EnteredQuantityIsEmpty", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ошибка запуска программы.
        /// </summary>
        internal static string ErrParamInit
        {
            get { return ResourceManager.GetString("ErrParamInit", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Неверный код товара: {0}.
        /// </summary>
        internal static string InvalidArtCode
        {
            get { return ResourceManager.GetString("InvalidArtCode", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Адрес сервера задаётся в виде IP-адрес:порт.
        /// </summary>
        internal static string InvalisServerAddressFormat
        {
            get { return ResourceManager.GetString("InvalisServerAddressFormat", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to ID системы сервера должен быть числом.
        /// </summary>
        internal static string InvalisServerSystemID
        {
            get { return ResourceManager.GetString("InvalisServerSystemID", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to ID системы должен быть числом.
        /// </summary>
        internal static string InvalisSystemID
        {
            get { return ResourceManager.GetString("InvalisSystemID", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Мобильный менеджер документов уже запущен.
        /// </summary>
        internal static string MobileDocManagerAlreadyRunning
        {
            get { return ResourceManager.GetString("MobileDocManagerAlreadyRunning", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Изменять состав задания запрещено.
        /// </summary>
        internal static string ModifyTaskGoodsDenied
        {
            get { return ResourceManager.GetString("ModifyTaskGoodsDenied", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Данные с ТСД приняты.
        /// </summary>
        internal static string PDTDataRecived
        {
            get { return ResourceManager.GetString("PDTDataRecived", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Просканируйте штриховой код товара.
        /// </summary>
        internal static string PromptScanning
        {
            get { return ResourceManager.GetString("PromptScanning", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Количество не может стать меньше нуля.
        /// </summary>
        internal static string QuantityResultSubzero
        {
            get { return ResourceManager.GetString("QuantityResultSubzero", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to В профиле задано несколько ТСД.
        /// </summary>
        internal static string SeveralPDTInProfile
        {
            get { return ResourceManager.GetString("SeveralPDTInProfile", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Вычесть.
        /// </summary>
        internal static string SubItem
        {
            get { return ResourceManager.GetString("SubItem", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Непредвиденная ошибка.
        /// </summary>
        internal static string UnknownError
        {
            get { return ResourceManager.GetString("UnknownError", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Версия: .
        /// </summary>
        internal static string Version
        {
            get { return ResourceManager.GetString("Version", resourceCulture); }
        }
    }
}
