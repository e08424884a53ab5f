namespace QuaneRen.MP2003.MobileDataServer.Service.Restaurant {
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
                    resourceMan = new global::System.Resources.ResourceManager("QuaneRen.MP2003.MobileDataServer.Service.Restaurant.CultureStrings", typeof(CultureStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ресторанный сервис.
        /// </summary>
        internal static string ServiceFriendlyName {
            get { return ResourceManager.GetString("ServiceFriendlyName", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Стол занят кассой {0}.
        /// </summary>
        internal static string RSPlaceBlocked {
            get { return ResourceManager.GetString("RSPlaceBlocked", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ресторанный сервис не запущен.
        /// </summary>
        internal static string OnlineServiceNotRunning {
            get { return ResourceManager.GetString("OnlineServiceNotRunning", resourceCulture); }
        }
    }
}
