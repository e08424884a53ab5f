namespace QuaneRen.Devices.Scales.Digi {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class CultureStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal CultureStrings() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("QuaneRen.Devices.Scales.Digi.CultureStrings", typeof(CultureStrings).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ArtCodeToMuch {
            get {
                return ResourceManager.GetString("ArtCodeToMuch", resourceCulture);
            }
        }

        internal static string BarCodeArtCodeLength {
            get {
                return ResourceManager.GetString("BarCodeArtCodeLength", resourceCulture);
            }
        }

        internal static string BarCodePrefix {
            get {
                return ResourceManager.GetString("BarCodePrefix", resourceCulture);
            }
        }

        internal static string DeleteError {
            get {
                return ResourceManager.GetString("DeleteError", resourceCulture);
            }
        }

        internal static string DeviceFriendlyName {
            get {
                return ResourceManager.GetString("DeviceFriendlyName", resourceCulture);
            }
        }

        internal static string DeviceNotOpen {
            get {
                return ResourceManager.GetString("DeviceNotOpen", resourceCulture);
            }
        }

        internal static string DeviceNotOpened {
            get {
                return ResourceManager.GetString("DeviceNotOpened", resourceCulture);
            }
        }

        internal static string DigiSM5000FriendlyName {
            get {
                return ResourceManager.GetString("DigiSM5000FriendlyName", resourceCulture);
            }
        }

        internal static string DigiScaleNativeFriendlyName {
            get {
                return ResourceManager.GetString("DigiScaleNativeFriendlyName", resourceCulture);
            }
        }

        internal static string DirNotSupported {
            get {
                return ResourceManager.GetString("DirNotSupported", resourceCulture);
            }
        }

        internal static string ETxtSize {
            get {
                return ResourceManager.GetString("ETxtSize", resourceCulture);
            }
        }

        internal static string IngridientTextLength {
            get {
                return ResourceManager.GetString("IngridientTextLength", resourceCulture);
            }
        }

        internal static string IngridientTextTotalLength {
            get {
                return ResourceManager.GetString("IngridientTextTotalLength", resourceCulture);
            }
        }

        internal static string LabelDataFileName {
            get {
                return ResourceManager.GetString("LabelDataFileName", resourceCulture);
            }
        }

        internal static string LabelNumber {
            get {
                return ResourceManager.GetString("LabelNumber", resourceCulture);
            }
        }

        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        internal static string NotConnect {
            get {
                return ResourceManager.GetString("NotConnect", resourceCulture);
            }
        }

        internal static string PacketNotRecived {
            get {
                return ResourceManager.GetString("PacketNotRecived", resourceCulture);
            }
        }

        internal static string PortDataCorrupt {
            get {
                return ResourceManager.GetString("PortDataCorrupt", resourceCulture);
            }
        }

        internal static string PortTypeCorrupt {
            get {
                return ResourceManager.GetString("PortTypeCorrupt", resourceCulture);
            }
        }

        internal static string Precision {
            get {
                return ResourceManager.GetString("Precision", resourceCulture);
            }
        }

        internal static string TextDataFileName {
            get {
                return ResourceManager.GetString("TextDataFileName", resourceCulture);
            }
        }

        internal static string UnknownError {
            get {
                return ResourceManager.GetString("UnknownError", resourceCulture);
            }
        }

        internal static string UnknownWriteError {
            get {
                return ResourceManager.GetString("UnknownWriteError", resourceCulture);
            }
        }

        internal static string UseStdLabel {
            get {
                return ResourceManager.GetString("UseStdLabel", resourceCulture);
            }
        }

        internal static string WriteError {
            get {
                return ResourceManager.GetString("WriteError", resourceCulture);
            }
        }

        internal static string WriteMemoryError {
            get {
                return ResourceManager.GetString("WriteMemoryError", resourceCulture);
            }
        }

        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
