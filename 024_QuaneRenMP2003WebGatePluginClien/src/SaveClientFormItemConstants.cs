/*
 * Readonly static strings for the SaveClientFormItem module: its name and the keys for items, form
 * id and SAreaId.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants
{
    public static class SaveClientFormItemConstants
    {
        public static readonly string ModuleName = "SaveClientFormItem";
        public static readonly string ItemsParameterName = "Items";
        public static readonly string ClientFormIDParameterName = "ClientFormID";
        public static readonly string SAreaId = "SAreaId";
    }
}
