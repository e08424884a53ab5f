namespace QuaneRen.MP2003.MobileDataServer.Service.iCheck {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.MP2003.MobileDataServer.Service.iCheck.CultureStrings", typeof(CultureStrings).Assembly);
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
        
        internal static string BonusLabel {
            get {
                return ResourceManager.GetString("BonusLabel", resourceCulture);
            }
        }
        
        internal static string CashProfileNotSelected {
            get {
                return ResourceManager.GetString("CashProfileNotSelected", resourceCulture);
            }
        }
        
        internal static string DeviceIsAbsent {
            get {
                return ResourceManager.GetString("DeviceIsAbsent", resourceCulture);
            }
        }
        
        internal static string DeviceSAreaIsZero {
            get {
                return ResourceManager.GetString("DeviceSAreaIsZero", resourceCulture);
            }
        }
        
        internal static string DiscFindError {
            get {
                return ResourceManager.GetString("DiscFindError", resourceCulture);
            }
        }
        
        internal static string DriverNotFound {
            get {
                return ResourceManager.GetString("DriverNotFound", resourceCulture);
            }
        }
        
        internal static string FoundSeveralPacks {
            get {
                return ResourceManager.GetString("FoundSeveralPacks", resourceCulture);
            }
        }
        
        internal static string GoodFindError {
            get {
                return ResourceManager.GetString("GoodFindError", resourceCulture);
            }
        }
        
        internal static string InfoNotFound {
            get {
                return ResourceManager.GetString("InfoNotFound", resourceCulture);
            }
        }
        
        internal static string InvaidServerPortNum {
            get {
                return ResourceManager.GetString("InvaidServerPortNum", resourceCulture);
            }
        }
        
        internal static string KioskConnected {
            get {
                return ResourceManager.GetString("KioskConnected", resourceCulture);
            }
        }
        
        internal static string KioskDisconnected {
            get {
                return ResourceManager.GetString("KioskDisconnected", resourceCulture);
            }
        }
        
        internal static string OutOfService {
            get {
                return ResourceManager.GetString("OutOfService", resourceCulture);
            }
        }
        
        internal static string PriceDetailedRespondLabel {
            get {
                return ResourceManager.GetString("PriceDetailedRespondLabel", resourceCulture);
            }
        }
        
        internal static string PriceNotFound {
            get {
                return ResourceManager.GetString("PriceNotFound", resourceCulture);
            }
        }
        
        internal static string PriceRespondLabel {
            get {
                return ResourceManager.GetString("PriceRespondLabel", resourceCulture);
            }
        }
        
        internal static string ProfileIsNotSelected {
            get {
                return ResourceManager.GetString("ProfileIsNotSelected", resourceCulture);
            }
        }
        
        internal static string ProfileListIsEmpty {
            get {
                return ResourceManager.GetString("ProfileListIsEmpty", resourceCulture);
            }
        }
        
        internal static string ProfileNotFound {
            get {
                return ResourceManager.GetString("ProfileNotFound", resourceCulture);
            }
        }
        
        internal static string SAreaNotFound {
            get {
                return ResourceManager.GetString("SAreaNotFound", resourceCulture);
            }
        }
        
        internal static string SAreaNotInLoyaltyClub {
            get {
                return ResourceManager.GetString("SAreaNotInLoyaltyClub", resourceCulture);
            }
        }
        
        internal static string ServerErrorShutdown {
            get {
                return ResourceManager.GetString("ServerErrorShutdown", resourceCulture);
            }
        }
        
        internal static string ServerErrorShutdownUnknown {
            get {
                return ResourceManager.GetString("ServerErrorShutdownUnknown", resourceCulture);
            }
        }
        
        internal static string ServerStarted {
            get {
                return ResourceManager.GetString("ServerStarted", resourceCulture);
            }
        }
        
        internal static string ServerStopped {
            get {
                return ResourceManager.GetString("ServerStopped", resourceCulture);
            }
        }
        
        internal static string ServiceAlreadyRunning {
            get {
                return ResourceManager.GetString("ServiceAlreadyRunning", resourceCulture);
            }
        }
        
        internal static string ServiceErrorResponse {
            get {
                return ResourceManager.GetString("ServiceErrorResponse", resourceCulture);
            }
        }
        
        internal static string ServiceFriendlyName {
            get {
                return ResourceManager.GetString("ServiceFriendlyName", resourceCulture);
            }
        }
        
        internal static string SumRespondLabel {
            get {
                return ResourceManager.GetString("SumRespondLabel", resourceCulture);
            }
        }
        
        internal static string TurnoverLabel {
            get {
                return ResourceManager.GetString("TurnoverLabel", resourceCulture);
            }
        }
        
        internal static string UnknownParamType {
            get {
                return ResourceManager.GetString("UnknownParamType", resourceCulture);
            }
        }
    }
}
