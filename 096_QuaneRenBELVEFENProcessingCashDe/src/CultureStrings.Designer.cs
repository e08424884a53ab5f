//------------------------------------------------------------------------------
// The strings of the processing cash desk's Globals that the controllers (091) and the login
// screen (097) read (Globals.CultureStrings.X); the part keeps no designer of its own.
//------------------------------------------------------------------------------

namespace QuaneRen.MP2003.ProcessingCashDesk.Globals {
    using System;
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CultureStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal CultureStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.MP2003.ProcessingCashDesk.Globals.CultureStrings", typeof(CultureStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Закрытие счёта....
        /// </summary>
        internal static string AccountClosing {
            get {
                return ResourceManager.GetString("AccountClosing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Закрытие чека....
        /// </summary>
        internal static string ReceiptClosing {
            get {
                return ResourceManager.GetString("ReceiptClosing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Загрузка данных чека....
        /// </summary>
        internal static string LoadingReceiptData {
            get {
                return ResourceManager.GetString("LoadingReceiptData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Введите пароль кассира.
        /// </summary>
        internal static string CashierLoginControllerDescription {
            get {
                return ResourceManager.GetString("CashierLoginControllerDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Вход кассира.
        /// </summary>
        internal static string CashierLoginControllerName {
            get {
                return ResourceManager.GetString("CashierLoginControllerName", resourceCulture);
            }
        }
    }
}
