/*
 * Static strings for the UpdateClient module: its name and the keys for client name, blocking
 * flag, SAreaId, e-mail and phone.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants
{
    public static class UpdateClientConstants
    {
        public static string ModuleName = "UpdateClient";
        public static string ClientName = "ClientName";
        public static string BlockingFlag = "BlockingFlag";
		public static string SAreaId = "SAreaId";
        public static string EMail = "EMail";
        public static string Phone = "Phone";
    }
}
