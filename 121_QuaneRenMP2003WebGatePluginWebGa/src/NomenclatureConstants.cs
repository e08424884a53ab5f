/*
 * Holds the Nomenclature method name and its group, article and pack id keys: GrpID, ArtID and
 * PackID.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class NomenclatureConstants
    {
        public static readonly string MethodName = "Nomenclature";
        public static readonly string GroupIdParameter = "GrpID";
        public static readonly string ArtIdParameter = "ArtID";
        public static readonly string PackIdParameter = "PackID";
    }
}
