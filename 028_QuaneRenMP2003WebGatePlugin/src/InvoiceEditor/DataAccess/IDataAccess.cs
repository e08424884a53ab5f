using System.Collections.Generic;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.DataAccess
{
    /// <summary>
    /// Contains basic methods to access and update data.
    /// </summary>
    public interface IDataAccess
    {
        /// <summary>
        /// Get all available SalesAreas.
        /// </summary>
        /// <returns>List of sales areas.</returns>
        List<SalesArea> GetSalesAreas();

        /// <summary>
        /// Get all available Groups.
        /// </summary>
        /// <returns>List of groups.</returns>
        List<Group> GetGroups();

        /// <summary>
        /// Get child groups of group.
        /// </summary>
        /// <param name="parentGroup">Group which goups are needed.</param>
        List<Group> GetChildGroups(Group parentGroup);

        /// <summary>
        /// Get articles which are grouped by group.
        /// </summary>
        /// <param name="salesArea">SalesArea which articles are needed.</param>
        /// <param name="group">An instance of <see cref="Group"/>.</param>
        /// <returns>Article list.</returns>
        List<ArticleBase> GetGroupArticles(SalesArea salesArea, Group group);

        /// <summary>
        /// Updates articles information and returns extended list.
        /// </summary>
        /// <param name="salesArea">An instance of <see cref="SalesArea"/>, 
        /// which has to be updated.</param>
        /// <param name="articleBases">A list of <see cref="ArticleBase"/>, 
        /// which has to be updated.</param>
        /// <returns>A list of <see cref="ExtendedArticleBase"/> 
        /// contained updated information.</returns>
        List<ExtendedArticleBase> GetExtendedArticleBases(SalesArea salesArea, List<ArticleBase> articleBases);
        
        /// <summary>
        /// Get articles which are in stock.
        /// </summary>
        /// <param name="salesArea">SalesArea which articles are needed.</param>
        /// <param name="articleBase">An instance fo <see cref="ArticleBase"/>
        /// which is taken as a criteria.</param>
        /// <returns>Article list in given <paramref name="articleBase"/>.</returns>
        List<StockArticlePack> GetStockArticlePacks(SalesArea salesArea, ArticleBase articleBase);

        /// <summary>
        /// Gets <see cref="StockArticlePack"/> List from current <see cref="Group"/>. 
        /// </summary>
        /// <param name="salesArea">An instance of <see cref="SalesArea"/>,
        /// in which operation is being performed.</param>
        /// <param name="group">An instance of <see cref="Group"/>, which represents current group.</param>
        /// <returns>List of <see cref="StockArticlePack"/>.</returns>
        List<StockArticlePack> GetStockArticlePacks(SalesArea salesArea, Group group);

        /// <summary>
        /// Estimate captured articles at current <paramref name="salesArea"/> with specified <paramref name="discountCard"/>.
        /// </summary>
        /// <param name="salesArea">An instance of <see cref="SalesArea"/>.</param>
        /// <param name="capturedArticlePacks">A list of <see cref="CapturedArticlePack"/>.</param>
        /// <param name="discountCard">An instance of <see cref="DiscountCard"/></param>
        /// <param name="estimatedPacks">An output list of <see cref="EstimatedArticlePack"/> objects;
        /// contains estimated articles.</param>
        /// <param name="notEstimatedPacks">An output dictionary of <see cref="CapturedArticlePack"/> objects;
        /// contains not estimated articles.</param>
        /// <returns>True if all article estimated; False if some of articles were not estimated.</returns>
        bool EstimateCapturedArticles
        (
            SalesArea salesArea,
            List<CapturedArticlePack> capturedArticlePacks,
            DiscountCard discountCard,
            out List<EstimatedArticlePack> estimatedPacks,
            out Dictionary<CapturedArticlePack, string> notEstimatedPacks
        );

        /// <summary>
        /// Gets an instance of <see cref="DiscountCard"/> owns the <paramref name="cardId"/> number.
        /// </summary>
        /// <param name="cardId">Card number.</param>
        /// <param name="card">An instance of <see cref="DiscountCard"/>.</param>
        /// <returns>True if card found; False if card not found.</returns>
        bool TryGetCard(int cardId, out DiscountCard card);

        /// <summary>
        /// Try to get article picture.
        /// </summary>
        /// <param name="pack">Pack.</param>
        /// <param name="imageData">Image data</param>
        /// <returns>True if image found; otherwise false;</returns>
        bool TryGetImage(ArticlePack pack, out byte[] imageData);

        /// <summary>
        /// Try to get article picture.
        /// </summary>
        /// <param name="packId">Pack ID.</param>
        /// <param name="imageData">Image data</param>
        /// <returns>True if image found; otherwise false;</returns>
        bool TryGetImage(string packId, out byte[] imageData);

        /// <summary>
        /// Saves temporary receipt
        /// </summary>
        /// <param name="salesArea">Sale area</param>
        /// <param name="capturedArticlePacks">List of capturedArticlePack</param>
        /// <param name="password">Password</param>
        /// <param name="discountCard">Discount card</param>
        /// <param name="result">Faultstring or Faultcode string</param>
        /// <param name="resultCode">Return error code</param>
        /// <returns>Return True if the function completed successfully, false if failure</returns>
        bool SaveReceipt(SalesArea salesArea, List<CapturedArticlePack> capturedArticlePacks, string password, DiscountCard discountCard, out string result, out int resultCode);
    }
}
