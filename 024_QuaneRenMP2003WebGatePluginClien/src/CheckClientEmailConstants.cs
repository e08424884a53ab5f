/*
 * Static values for the CheckClientEmail module: its name, the "EMail" key and ClientExists set to
 * 1.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants
{
    public static class CheckClientEmailConstants
    {
        public static string ModuleName = "CheckClientEmail";
        public static string Email = "EMail";
        public static int ClientExists = 1;
    }
}
