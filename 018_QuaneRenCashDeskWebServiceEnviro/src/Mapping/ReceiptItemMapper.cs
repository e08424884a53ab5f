/*
 * Copies one cash desk receipt item into a ReceiptItemInfo field by field, then reads two number
 * properties from the item's article pack. Null input returns null.
 */
using System;
using CashDeskSys = QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using Dto = QuaneRen.CashDesk.WebService.Environment.Domain;

namespace QuaneRen.CashDesk.WebService.Environment.Mapping
{
    public static class ReceiptItemMapper
    {
        public static Dto.ReceiptItemInfo GetDto(CashDeskSys.Receipt.ReceiptItem receiptItem)
        {
            if (receiptItem == null)
            {
                return null;
            }

            Dto.ReceiptItemInfo result = new Dto.ReceiptItemInfo();
            result.ItemID = receiptItem.ItemId;
            result.ArticleCode = receiptItem.ArticleCode;
            result.ArticleID = receiptItem.ArticleId;
            result.ArticleName = receiptItem.ArticleName;
            result.ArticleShortName = receiptItem.ShortArticleName;
            result.Barcode = receiptItem.BarCode;
            result.Cost = receiptItem.Cost;
            // Assigning through the Count setter stores the Quantity as it is and clears the
            // pending XML flag, so later reads do no rebuild.
            result.Count = receiptItem.Count;
            result.Price = receiptItem.Price;
            result.TotalCost = receiptItem.TotalCost;
            result.UnitName = receiptItem.UnitName;
            CashDeskSys.Article article = receiptItem.GetArticle();
            // The raw property numbers are kept as ints here, whereas ArticleMapper turns the same
            // properties into bools by comparing them with 1.
            result.HasAgeRestriction = article.Pack.GetNumberProperty(MP2003.Globals.SyncConst.NumProperty.PropertyKey.ALCOHOL);
            result.HasAntiShopliftingDevice = article.Pack.GetNumberProperty(MP2003.Globals.SyncConst.NumProperty.PropertyKey.ANTISHOPLIFTING);

            return result;
        }
    }
}
