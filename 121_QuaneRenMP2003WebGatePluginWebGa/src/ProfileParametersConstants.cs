/*
 * Holds the keys of two profile settings, UseAlternativeGroups and EditQuantityForPartialTypes.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class ProfileParametersConstants
    {
        public static readonly string UseAlternativeGroupsField = "UseAlternativeGroups";
        public static readonly string EditQuantityForPartialTypesField = "EditQuantityForPartialTypes";
    }
}
