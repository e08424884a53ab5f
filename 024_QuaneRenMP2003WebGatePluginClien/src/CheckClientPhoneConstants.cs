/*
 * Static values for the CheckClientPhone module: its name, the "Phone" key and ClientExists set to
 * 1.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants
{
    public static class CheckClientPhoneConstants
    {
        public static string ModuleName = "CheckClientPhone";
        public static string Phone = "Phone";
        public static int ClientExists = 1;
    }
}
