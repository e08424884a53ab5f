/*
 * Defines, for each named cash-desk query, a static class holding its QueryName text and the other
 * names that go with it. Every value is a plain string, and almost all equal their member names,
 * so the text is what must match elsewhere, not the C# identifier. The classes are independent:
 * the same text, such as "PackID" or "SAreaID", is declared again in each class that uses it, so
 * editing one copy leaves the others unchanged.
 */
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support
{
    #region NomenclatureQuery

    /// <summary>
    /// The QueryName text "Nomenclature" drops the class name's ending; the nine remaining strings
    /// match their member names exactly.
    /// </summary>
    public static class NomenclatureQueryConst
    {
        public static readonly string QueryName = @"Nomenclature";

        public static readonly string SAreaID = @"SAreaID";
        public static readonly string GroupID = @"GroupID";
        public static readonly string ArtID = @"ArtID";
        public static readonly string PackID = @"PackID";
        public static readonly string ArtName = @"ArtName";
        public static readonly string PackName = @"PackName";
        public static readonly string PackDType = @"PackDType";
        public static readonly string QuantMask = @"QuantMask";
        public static readonly string PackPrice = @"PackPrice";
    }

    #endregion

    #region AddItemToReceiptQuery

    /// <summary>
    /// Besides the query name there are nine names. PropertyValue shares its text with
    /// PackPropertyQueryConst.PropertyValue, and CardCode shares its text with
    /// ExecutePaymentConst.CardCode, yet each is a separate field.
    /// </summary>
    public static class AddItemToReceiptConst
    {
        public static readonly string QueryName = @"AddItemToReceipt";

        public static readonly string PackID = @"PackID";
        public static readonly string Quantity = @"Quantity";
        public static readonly string CardCode = @"CardCode";
        public static readonly string Details = @"Details";
        public static readonly string PackExProperty = @"PackExProperty";
        public static readonly string PropertyID = @"PropertyID";
        public static readonly string PropertyValue = @"PropertyValue";
        public static readonly string Description = @"Description";
        public static readonly string UserControl = @"UserControl";
    }

    #endregion

    #region AddOnlineItemToReceiptQuery

    /// <summary>
    /// Like ClearReceiptConst below, this class holds only its query name.
    /// </summary>
    public static class AddOnlineItemToReceiptConst
    {
        public static readonly string QueryName = @"AddOnlineItemToReceipt";
    }

    #endregion

    #region ClearReceiptQyery

    public static class ClearReceiptConst
    {
        public static readonly string QueryName = @"ClearReceipt";
    }

    #endregion

    #region ArticleInfoQueryQuery

    /// <summary>
    /// Its two names, SAreaID and ArtID, repeat texts already declared in NomenclatureQueryConst.
    /// </summary>
    public static class ArticleInfoQueryConst
    {
        public static readonly string QueryName = @"ArticleInfo";

        public static readonly string SAreaID = @"SAreaID";
        public static readonly string ArtID = @"ArtID";
    }

    #endregion

    #region IdentificationCardQuery

    /// <summary>
    /// Seven names besides the query name, each with text equal to its member name.
    /// </summary>
    public static class IdentificationCardQueryConst
    {
        public static readonly string QueryName = @"IdentificationCard";

        public static readonly string DCardID = @"DCardID";
        public static readonly string DCardCode = @"DCardCode";
        public static readonly string DCardName = @"DCardName";
        public static readonly string ClientName = @"ClientName";
        public static readonly string ClientGroupName = @"ClientGroupName";
        public static readonly string ClientBirthday = @"ClientBirthday";
        public static readonly string ClientSum = @"ClientSum";
    }

    #endregion

    #region GroupInfoQuery

    /// <summary>
    /// GroupInfoQueryConst and GroupTreeQueryConst below both define GroupID as "GroupID"; changing
    /// one does not change the other.
    /// </summary>
    public static class GroupInfoQueryConst
    {
        public static readonly string QueryName = @"GroupInfo";

        public static readonly string GroupID = @"GroupID";
    }

    #endregion

    #region GroupTreeQuery

    public static class GroupTreeQueryConst
    {
        public static readonly string QueryName = @"GroupTree";

        public static readonly string GroupID = @"GroupID";
        public static readonly string ParentGroupID = @"ParentGroupID";
        public static readonly string GroupName = @"GroupName";
    }

    #endregion

    #region PackPropertyQuery

    public static class PackPropertyQueryConst
    {
        public static readonly string QueryName = @"PackProperty";

        public static readonly string PackID = @"PackID";
        public static readonly string PropertyType = @"PropertyType";
        public static readonly string PropertyKey = @"PropertyKey";
        public static readonly string PropertyValue = @"PropertyValue";

    }

    #endregion

    #region ReadReceiptQuery

    /// <summary>
    /// Groups names for two tables: ReceiptItemTableName with the ten names after it, and
    /// ReceiptTotalTableName with ReceiptSum.
    /// </summary>
    public static class ReadReceiptConst
    {
        public static readonly string QueryName = @"ReadReceipt";

        public static readonly string ReceiptItemTableName = @"ReceiptItem";
        public static readonly string ArticleCode = @"ArticleCode";
        public static readonly string ArticleName = @"ArticleName";
        public static readonly string ArticleShortName = @"ArticleShortName";
        public static readonly string PackID = @"PackID";
        public static readonly string UnitName = @"UnitName";
        public static readonly string PosQuantity = @"PosQuantity";
        public static readonly string QuantityType = @"QuantityType";
        public static readonly string QuantityMask = @"QuantityMask";
        public static readonly string DiscountSum = @"DiscountSum";
        public static readonly string PositionSum = @"PositionSum";

        public static readonly string ReceiptTotalTableName = @"ReceiptTotal";
        public static readonly string ReceiptSum = @"ReceiptSum";
    }

    #endregion

    #region RemoveItemFromReceiptQuery

    /// <summary>
    /// The same PackID and Quantity texts as in AddItemToReceiptConst, declared again here.
    /// </summary>
    public static class RemoveItemFromReceiptConst
    {
        public static readonly string QueryName = @"RemoveItemFromReceipt";

        public static readonly string PackID = @"PackID";
        public static readonly string Quantity = @"Quantity";
    }

    #endregion

    #region UserAuthenticationQuery

    public static class UserAuthenticationConst
    {
        public static readonly string QueryName = @"UserAuthentication";
        public static readonly string SAreaID = @"SAreaID";
        public static readonly string SlotID = @"SlotID";
        public static readonly string UserName = @"UserName";
        public static readonly string Password = @"Password";
    }

    #endregion

    #region PutAsideReceipt

    /// <summary>
    /// A table name and one further name, ReceiptBarcode.
    /// </summary>
    public static class PutAsideReceiptConst
    {
        public static readonly string QueryName = @"PutAsideReceipt";
        public static readonly string AsideReceiptTableName = @"AsideReceipt";
        public static readonly string ReceiptBarcode = @"ReceiptBarcode";
    }

    #endregion

    #region ExecutePayment

    public static class ExecutePaymentConst
    {
        public static readonly string QueryName = @"ExecutePayment";
        public static readonly string PaymentType = @"PaymentType";
        public static readonly string CardCode = @"CardCode";
        /// <summary>
        /// ReceiptTableName holds "ReceiptCaption", not "Receipt", so anything that matches on this
        /// table must use that text.
        /// </summary>
        public static readonly string ReceiptTableName = @"ReceiptCaption";
        public static readonly string SystemNumber = @"SystemNumber";

        public static readonly string SAreaID = @"SAreaID";
        public static readonly string SystemID = @"SystemID";
        public static readonly string SessionID = @"SessionID";
    }

    #endregion

    #region SaleAreasQuery

    /// <summary>
    /// SAreaID repeats the text declared in four other classes in this file.
    /// </summary>
    public static class SaleAreasQueryConst
    {
        public static readonly string QueryName = @"SaleAreas";

        public static readonly string SAreaID = @"SAreaID";
        public static readonly string SAreaName = @"SAreaName";
        public static readonly string SAreaAddress = @"SAreaAddress";
    }

    #endregion

}
