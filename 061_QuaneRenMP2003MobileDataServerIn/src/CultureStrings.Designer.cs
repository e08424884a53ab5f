namespace QuaneRen.MP2003.MobileDataServer.InfoKioskMK1100 {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CultureStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal CultureStrings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("QuaneRen.MP2003.MobileDataServer.InfoKioskMK1100.CultureStrings", typeof(CultureStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Недопустимое состояние приложения.
        /// </summary>
        internal static string InvalidAppState {
            get { return ResourceManager.GetString("InvalidAppState", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Недопустимая операция бизнес-логики.
        /// </summary>
        internal static string InvalidBussinessLogicOperation {
            get { return ResourceManager.GetString("InvalidBussinessLogicOperation", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Недопустимое состояние бизнес-логики.
        /// </summary>
        internal static string InvalidBussinessLogicState {
            get { return ResourceManager.GetString("InvalidBussinessLogicState", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Библиотека устройства не загружена.
        /// </summary>
        internal static string DeviсeLibraryNotLoaded {
            get { return ResourceManager.GetString("DeviсeLibraryNotLoaded", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Идентификатор терминала.
        /// </summary>
        internal static string PDTID {
            get { return ResourceManager.GetString("PDTID", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Адрес сервера.
        /// </summary>
        internal static string SrvAddress {
            get { return ResourceManager.GetString("SrvAddress", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Порт сервера.
        /// </summary>
        internal static string SrvPort {
            get { return ResourceManager.GetString("SrvPort", resourceCulture); }
        }
    }
}
