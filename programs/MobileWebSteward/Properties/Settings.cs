// The site's settings (web.config, applicationSettings section QuaneRen.NorbeTor.MobileWebSteward.Properties.Settings):
// the waiter back end (120) in WebGate at PluginAddress:PluginPort, the sales area and cash profile of the waiters,
// and the columns of each mode's table of buttons.
namespace QuaneRen.NorbeTor.MobileWebSteward.Properties {
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string PluginAddress {
            get {
                return ((string)(this["PluginAddress"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8091")]
        public int PluginPort {
            get {
                return ((int)(this["PluginPort"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30000")]
        public int PluginTimeout {
            get {
                return ((int)(this["PluginTimeout"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int SAreaId {
            get {
                return ((int)(this["SAreaId"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ProfileId {
            get {
                return ((int)(this["ProfileId"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int ColumnsCountHallSelect {
            get {
                return ((int)(this["ColumnsCountHallSelect"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int ColumnsCountTableSelect {
            get {
                return ((int)(this["ColumnsCountTableSelect"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int ColumnsCountOrderSelect {
            get {
                return ((int)(this["ColumnsCountOrderSelect"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int ColumnsCountOrderView {
            get {
                return ((int)(this["ColumnsCountOrderView"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int ColumnsCountInvoiceSelect {
            get {
                return ((int)(this["ColumnsCountInvoiceSelect"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int ColumnsCountModificatorsView {
            get {
                return ((int)(this["ColumnsCountModificatorsView"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int ColumnsCountQuantityEdit {
            get {
                return ((int)(this["ColumnsCountQuantityEdit"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int ColumnsCountDeleteOrders {
            get {
                return ((int)(this["ColumnsCountDeleteOrders"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int ColumnsCountDeleteOrderItems {
            get {
                return ((int)(this["ColumnsCountDeleteOrderItems"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowApplyButtonInInvoiceSelector {
            get {
                return ((bool)(this["ShowApplyButtonInInvoiceSelector"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReturnToHallViewModeAfterEditing {
            get {
                return ((bool)(this["ReturnToHallViewModeAfterEditing"]));
            }
        }
    }
}
