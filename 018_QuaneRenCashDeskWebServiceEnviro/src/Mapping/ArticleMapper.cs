/*
 * Converts a cash desk article into an ArticleInfo for the web service and returns null for a null
 * article.
 */
using System;
using CashDeskSys = QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using Dto = QuaneRen.CashDesk.WebService.Environment.Domain;

namespace QuaneRen.CashDesk.WebService.Environment.Mapping
{
    public static class ArticleMapper
    {
        public static Dto.ArticleInfo GetDto(CashDeskSys.Article article)
        {
            if (article == null)
            {
                return null;
            }

            Dto.ArticleInfo result = new Dto.ArticleInfo();
            result.ArticleName = article.ArticleName;
            result.ArticleShortName = article.ShortArticleName;
            // A flag is true only when the pack's number property equals exactly 1; 0, 2 or any
            // other value gives false.
            result.HasAntiShopliftingDevice = article.Pack.GetNumberProperty(MP2003.Globals.SyncConst.NumProperty.PropertyKey.ANTISHOPLIFTING) == 1;
            result.HasAgeRestriction = article.Pack.GetNumberProperty(MP2003.Globals.SyncConst.NumProperty.PropertyKey.ALCOHOL) == 1;

            return result;
        }
    }
}
