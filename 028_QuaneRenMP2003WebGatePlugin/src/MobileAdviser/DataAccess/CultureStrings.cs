using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataAccess
{
    [DebuggerNonUserCode()]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class CultureStrings {
        
        private static ResourceManager resourceMan;
        
        private static CultureInfo resourceCulture;
        
        internal CultureStrings() {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    ResourceManager temp = new ResourceManager("QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataAccess.CultureStrings", typeof(CultureStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ClientPing {
            get {
                return ResourceManager.GetString("ClientPing", resourceCulture);
            }
        }
        
        internal static string ClientRegistration {
            get {
                return ResourceManager.GetString("ClientRegistration", resourceCulture);
            }
        }
        
        internal static string ClientSessionStart {
            get {
                return ResourceManager.GetString("ClientSessionStart", resourceCulture);
            }
        }
        
        internal static string CreatingClientDirectoryEventError {
            get {
                return ResourceManager.GetString("CreatingClientDirectoryEventError", resourceCulture);
            }
        }
        
        internal static string CreatingClientEventObjectError {
            get {
                return ResourceManager.GetString("CreatingClientEventObjectError", resourceCulture);
            }
        }
        
        internal static string CreatingSystemEventError {
            get {
                return ResourceManager.GetString("CreatingSystemEventError", resourceCulture);
            }
        }
        
        internal static string ErrorMessage {
            get {
                return ResourceManager.GetString("ErrorMessage", resourceCulture);
            }
        }
        
        internal static string ErrorString {
            get {
                return ResourceManager.GetString("ErrorString", resourceCulture);
            }
        }
        
        internal static string GettingResponseError {
            get {
                return ResourceManager.GetString("GettingResponseError", resourceCulture);
            }
        }
        
        internal static string GettingsResponseEnknownError {
            get {
                return ResourceManager.GetString("GettingsResponseEnknownError", resourceCulture);
            }
        }
        
        internal static string InformationMessage {
            get {
                return ResourceManager.GetString("InformationMessage", resourceCulture);
            }
        }
        
        internal static string NullEntityBody {
            get {
                return ResourceManager.GetString("NullEntityBody", resourceCulture);
            }
        }
        
        internal static string NullResponse {
            get {
                return ResourceManager.GetString("NullResponse", resourceCulture);
            }
        }
        
        internal static string ParsingResponseError {
            get {
                return ResourceManager.GetString("ParsingResponseError", resourceCulture);
            }
        }
        
        internal static string ResponseFormatError {
            get {
                return ResourceManager.GetString("ResponseFormatError", resourceCulture);
            }
        }
        
        internal static string ServerReturnErrorCode {
            get {
                return ResourceManager.GetString("ServerReturnErrorCode", resourceCulture);
            }
        }
        
        internal static string SynchronizationError {
            get {
                return ResourceManager.GetString("SynchronizationError", resourceCulture);
            }
        }

        internal static string SynchronizationFinish {
            get {
                return ResourceManager.GetString("SynchronizationFinish", resourceCulture);
            }
        }
        
        internal static string SynchronizationPacket {
            get {
                return ResourceManager.GetString("SynchronizationPacket", resourceCulture);
            }
        }
        
        internal static string SynchronizationStart {
            get {
                return ResourceManager.GetString("SynchronizationStart", resourceCulture);
            }
        }
        
        internal static string UnknownError {
            get {
                return ResourceManager.GetString("UnknownError", resourceCulture);
            }
        }
        
        internal static string UnsuccessfulStatusCode {
            get {
                return ResourceManager.GetString("UnsuccessfulStatusCode", resourceCulture);
            }
        }
        
        internal static string WarningMessage {
            get {
                return ResourceManager.GetString("WarningMessage", resourceCulture);
            }
        }
    }
}
