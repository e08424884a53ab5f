/*
 * Holds the LoadGroups method name and its GroupId and ParentGroupId parameter keys.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class LoadGroupsConstants
    {
        public static readonly string MethodName = "LoadGroups";
        public static readonly string GroupIdParameter = "GroupId";
        public static readonly string ParentGroupIdParameter = "ParentGroupId";
    }
}
