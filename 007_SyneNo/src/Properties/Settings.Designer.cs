namespace SyneNo.Properties {
    /// <summary>
    /// Provides strongly typed application settings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings) (global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Наличные")]
        public string PaymentTypeCashName {
            get {
                return ((string)(this["PaymentTypeCashName"]));
            }
            set {
                this["PaymentTypeCashName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("По карточке")]
        public string PaymentTypeCardName {
            get {
                return ((string)(this["PaymentTypeCardName"]));
            }
            set {
                this["PaymentTypeCardName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Кредит3")]
        public string PaymentTypeExt1Name {
            get {
                return ((string)(this["PaymentTypeExt1Name"]));
            }
            set {
                this["PaymentTypeExt1Name"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("По кредиту")]
        public string PaymentTypeCreditName {
            get {
                return ((string)(this["PaymentTypeCreditName"]));
            }
            set {
                this["PaymentTypeCreditName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Кредит4")]
        public string PaymentTypeExt2Name {
            get {
                return ((string)(this["PaymentTypeExt2Name"]));
            }
            set {
                this["PaymentTypeExt2Name"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Кредит5")]
        public string PaymentTypeExt3Name {
            get {
                return ((string)(this["PaymentTypeExt3Name"]));
            }
            set {
                this["PaymentTypeExt3Name"] = value;
            }
        }
    }
}
