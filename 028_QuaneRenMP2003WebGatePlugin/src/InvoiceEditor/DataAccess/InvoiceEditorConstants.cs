namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.DataAccess
{
    /// <summary>
    /// Contains Plugin Mp2000 global constants which define plugin in all caontexts.
    /// </summary>
    static internal class MPStateGlobalConstants
    {
        /// <summary>
        /// Parameter name of SalesArea Id. It's being used in any function.
        /// </summary>
        static public readonly string AccessIdParameterName = "AccessId";

        /// <summary>
        /// Plugins identifier. Used to get plugins dll path.
        /// </summary>
        static public readonly string PluginId = "AECA3437-EEE9-42b9-A6A5-DE45A74C41AC";

        /// <summary>
        /// Name of SalesArea id parameter. Goes to configuration file
        /// to construct SalesArea Uri so it must have that name.
        /// </summary>
        static public readonly string AreaIdParameter = "SAreaId";


    }

    /// <summary>
    /// Contains constants for sales areas.
    /// </summary>
    static internal class SalesAreasConstants
    {
        /// <summary>
        /// Plugin function name.
        /// </summary>
        static public readonly string FunctionName = "SaleAreas";

    }

    /// <summary>
    /// Contains constants for groups.
    /// </summary>
    static internal class GroupTreeConstants
    {
        /// <summary>
        /// Plugin function name.
        /// </summary>
        static public readonly string GroupsFunctionName =  "GroupTree";

        /// <summary>
        /// Name of parent group id parameter. Goes to configuration file
        /// to construct Groups Uri so it must have that name.
        /// </summary>
        static public readonly string ParentGroupIdParameter = "ParentGrpID";
    }

    /// <summary>
    /// Contains constants for StockArticle.
    /// </summary>
    static internal class NomenclatureConstants
    {
        /// <summary>
        /// Plugin function name.
        /// </summary>
        static public readonly string FunctionName =  "Nomenclature";

        /// <summary>
        /// Name of salesArea id parameter. Goes to configuration file
        /// to construct Nomenclature Uri so it must have that name.
        /// </summary>
        static public readonly string SalesAreaIdParameter = "SAreaID";

        /// <summary>
        /// Name of group id parameter. Goes to configuration file
        /// to construct Nomenclature Uri so it must have that name.
        /// </summary>
        static public readonly string GroupIdParameter = "GrpID";
    }

    /// <summary>
    /// Contains constants for ArticleInfo.
    /// </summary>
    static internal class ArticleInfoConstants
    {
        /// <summary>
        /// Plugin function name.
        /// </summary>
        static public readonly string FunctionName = "ArticleInfo";

        /// <summary>
        /// Name of saleareaId parameter. Goes to configuration file
        /// to construct ArticleInfo Uri so it must have that name.
        /// </summary>
        static public readonly string SalesAreaIdParameter = "SAreaID";

        /// <summary>
        /// Name of articleId parameter. Goes to configuration file
        /// to construct ArticleInfo Uri so it must have that name.
        /// </summary>
        static public readonly string ArticleIdParameter = "ArtID";
    }

    /// <summary>
    /// Contains constants for EstimatedArticleBase.
    /// </summary>
    static internal class DiscountSumByReceiptConstants
    {
        /// <summary>
        /// Plugin function name.
        /// </summary>
        static public readonly string FunctionName = "DiscountSumByReceipt"; // Estimated article packs

        /// <summary>
        /// Name of saleareaId parameter. Goes to configuration file
        /// to construct DiscountSumByReceipt Uri so it must have that name.
        /// </summary>
        static public readonly string SalesAreaIdParameter = "SAreaID";

        /// <summary>
        /// Name of cardId parameter. Goes to configuration file
        /// to construct DiscountSumByReceipt Uri so it must have that name.
        /// </summary>
        static public readonly string CardIdParameter = "DCardID";
    }

    /// <summary>
    /// Contains constants for DiscountCards.
    /// </summary>
    static internal class IdentificationCardConstants
    {
        /// <summary>
        /// Plugin function name.
        /// </summary>
        static public readonly string FunctionName =  "IdentificationCard";

        /// <summary>
        /// Name of cardNumber parameter. Goes to configuration file
        /// to construct IdentificationCard Uri so it must have that name.
        /// </summary>
        static public readonly string CardIdParameter = "DCardID";
    }

    /// <summary>
    /// Contains constants for PackProperty.
    /// </summary>
    static internal class PackPropertyConstants
    {
        /// <summary>
        /// Plugin function name.
        /// </summary>
        static public readonly string FunctionName = "PackProperty";

        /// <summary>
        /// Name of packId parameter. Goes to configuration file
        /// to construct PackProperty Uri so it must have that name.
        /// </summary>
        static public readonly string PackIdParameter = "PackID";

        /// <summary>
        /// Name of propertyType parameter. Goes to configuration file
        /// to construct PackProperty Uri so it must have that name.
        /// </summary>
        static public readonly string PropertyTypeParameter = "PropertyType";

        /// <summary>
        /// Name of propertyKey parameter. Goes to configuration file
        /// to construct PackProperty Uri so it must have that name.
        /// </summary>
        static public readonly string PropertyKeyParameter = "PropertyKey";
    }

    /// <summary>
    /// Contains constants for Save receipt
    /// </summary>
    static internal class SaveReceiptConstatns
    {
        /// <summary>
        /// Plugin function name.
        /// </summary>
        static public readonly string FunctionName = "PutAsideCheck";
        /// <summary>
        /// Name of saleArea id parameter. Goes to configuration file
        /// </summary>
        static public readonly string SAreaIdParameter = "SareaId";
        /// <summary>
        /// Name of password parameter. Goes to configuration file
        /// </summary>
        static public readonly string PasswordParameter = "Password";
        /// <summary>
        /// Name of DiscountCardId parameter. Goes to configuration file
        /// </summary>
        static public readonly string DiscountCardIdParameter = "DiscountCardId";

    }

}
