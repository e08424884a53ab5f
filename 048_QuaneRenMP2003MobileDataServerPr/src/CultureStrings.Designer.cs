namespace QuaneRen.MP2003.MobileDataServer.Proxy.DocServiceProxy {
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
                    resourceMan = new global::System.Resources.ResourceManager("QuaneRen.MP2003.MobileDataServer.Proxy.DocServiceProxy.CultureStrings", typeof(CultureStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Invalid state query.
        /// </summary>
        internal static string InvalidStateQuery {
            get { return ResourceManager.GetString("InvalidStateQuery", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Invalid state query result full: {0}.
        /// </summary>
        internal static string InvalidStateQueryResultFull {
            get { return ResourceManager.GetString("InvalidStateQueryResultFull", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Operation not supported: {0}.
        /// </summary>
        internal static string OperationNotSupported {
            get { return ResourceManager.GetString("OperationNotSupported", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Prepare task for pdt failed.
        /// </summary>
        internal static string PrepareTaskForPDTFailed {
            get { return ResourceManager.GetString("PrepareTaskForPDTFailed", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Task receiving denied.
        /// </summary>
        internal static string TaskReceivingDenied {
            get { return ResourceManager.GetString("TaskReceivingDenied", resourceCulture); }
        }
    }
}
