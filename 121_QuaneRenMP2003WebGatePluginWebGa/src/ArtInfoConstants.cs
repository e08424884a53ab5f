/*
 * Holds the field keys ArtCode, ArtName, GroupId and PackId used for article info data.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class ArtInfoConstants
    {
        public static readonly string ArtCodeField = "ArtCode";
        public static readonly string ArtNameField = "ArtName";
        public static readonly string GroupIdField = "GroupId";
        public static readonly string PackIdField = "PackId";
    }
}
