/*
 * Holds the ArticleInfo method name and its ArtID parameter key, the same string as
 * NomenclatureConstants.ArtIdParameter.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class ArticleInfoConstants
    {
        public static readonly string MethodName = "ArticleInfo";
        public static readonly string ArticleIdParameter = "ArtID";
    }
}
