namespace QuaneRen.MP2003.MobileDataServer.Devices.Drivers.DLMemor {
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
                    resourceMan = new global::System.Resources.ResourceManager("QuaneRen.MP2003.MobileDataServer.Devices.Drivers.DLMemor.CultureStrings", typeof(CultureStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Драйвер не инициализирован ..
        /// </summary>
        internal static string DriverNotInitialized {
            get { return ResourceManager.GetString("DriverNotInitialized", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Драйвер сканера уже открыт ..
        /// </summary>
        internal static string LibAlreadyOpen {
            get { return ResourceManager.GetString("LibAlreadyOpen", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Не удалось получить серийный номер устройства ..
        /// </summary>
        internal static string SerialNumberRetrieveError {
            get { return ResourceManager.GetString("SerialNumberRetrieveError", resourceCulture); }
        }
    }
}
