namespace QuaneRen.MP2003.DocManager.Enviroment {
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
                    resourceMan = new global::System.Resources.ResourceManager("QuaneRen.MP2003.DocManager.Enviroment.CultureStrings", typeof(CultureStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Библиотека устройства не загружена..
        /// </summary>
        internal static string DeviсeLibraryNotLoaded {
            get { return ResourceManager.GetString("DeviсeLibraryNotLoaded", resourceCulture); }
        }
    }
}
