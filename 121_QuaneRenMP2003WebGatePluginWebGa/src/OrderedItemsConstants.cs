/*
 * Holds the keys of the fields that describe one ordered item. These cover its id and parent link,
 * barcode, article and pack data, price, discount and cost, and status flags such as canceled,
 * saved and served. Quantities appear as an amount with a quantity type and a partial type for
 * three counts: the base count, the view count and the rest count.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class OrderedItemsConstants
    {
        public static readonly string BarCode = "BarCode"; 
        public static readonly string ArticleCode = "ArticleCode"; 
        public static readonly string PackID = "PackID"; 
        public static readonly string ArticleName = "ArticleName"; 
        public static readonly string ShortArticleName = "ShortArticleName"; 
        public static readonly string Price = "Price";
        public static readonly string UnitName = "UnitName";
        public static readonly string TotalDiscountSum = "TotalDiscountSum";
        public static readonly string TotalCost = "TotalCost";
        public static readonly string Count = "Count";
        public static readonly string IsCanceled = "IsCanceled";
        public static readonly string IsModificator = "IsModificator";
        public static readonly string IsTariffication = "IsTariffication";
        public static readonly string IsParentModificator = "IsParentModificator";
        public static readonly string ItemWasServedUp = "ItemWasServedUp";
        public static readonly string ItemID = "ItemID";
        public static readonly string QuantityPartialTypeField = "QuantityPartialType";
        /// <summary>
        /// The key string here is PackDType, which differs from the member name, so searches in the
        /// data must use the string.
        /// </summary>
        public static readonly string QuantityTypeField = "PackDType";
        public static readonly string IsSaved = "IsSaved";
        public static readonly string IsFirstSaved = "IsFirstSaved";
        /// <summary>
        /// This is the same string as AddModificatorConstants.ParentItemIdParameter.
        /// </summary>
        public static readonly string ParentItemId = "ParentItemId";
        public static readonly string ViewCountAmountField = "ViewCountAmount";
        public static readonly string ViewCountQuantityPartialTypeField = "ViewCountQuantityPartialType";
        public static readonly string ViewCountQuantityTypeField = "ViewCountQuantityType";
        public static readonly string TarifficationStatus = "TarifficationStatus";
        public static readonly string RestCountAmountField = "RestCountAmount";
        public static readonly string RestCountQuantityPartialTypeField = "RestCountQuantityPartialType";
        public static readonly string RestCountQuantityTypeField = "RestCountQuantityType";
    }
}
