/*
 * Holds the AddTarificationItem method name and the key of its article parameter, whose string is
 * ArtId.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class AddTarificationItemConstants
    {
        public static readonly string MethodName = "AddTarificationItem";
        public static readonly string TarificationArtyIdParameter = "ArtId";
    }
}
