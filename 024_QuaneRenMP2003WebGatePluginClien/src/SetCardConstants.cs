/*
 * Readonly static strings for the SetCard module: its name, the keys for card id, card name,
 * payment flag and locked flag, and an SAreaId key.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants
{
    public static class SetCardConstants
    {

        public static readonly string ModuleName = "SetCard";
        public readonly static string CardIdParameterName = "CardId";
        public readonly static string CardNameParameterName = "CardName";
        public readonly static string IsPaymentParameterName = "IsPayment";
        public readonly static string IsLockedParameterName = "IsLocked";

        public readonly static string SAreaId = "SAreaId";
    }
}
