/*
 * Holds the AddModificator method name and its ParentItemId and PackId parameter keys as readonly
 * strings.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class AddModificatorConstants
    {
        public static readonly string MethodName = "AddModificator";
        public static readonly string ParentItemIdParameter = "ParentItemId";
        public static readonly string PackIdParameter = "PackId";
    }
}
