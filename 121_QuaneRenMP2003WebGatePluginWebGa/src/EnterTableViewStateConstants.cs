/*
 * Holds the EnterTableViewState method name and its HallId and TableId parameter keys.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class EnterTableViewStateConstants
    {
        public static readonly string MethodName = "EnterTableViewState";
        public static readonly string HallIdParameter = "HallId";
        public static readonly string TableIdParameter = "TableId";
    }
}
