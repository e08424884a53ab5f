/*
 * Declares the contract for reading sales areas, product groups, articles, stock packs, discount
 * cards and images, and for estimating, saving and closing receipts. The bool-returning members
 * report success and pass results back through out parameters.
 */
using System;
using System.Collections.Generic;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataAccess {
	public interface IDataAccess {
		SalesArea GetSalesArea(int sareaID);
		List<SalesArea> GetSalesAreas();
		List<Group> GetGroups();
		List<Group> GetChildGroups(Group parentGroup);
		List<ArticleBase> GetGroupArticles(SalesArea salesArea, Group group);
		List<ExtendedArticleBase> GetExtendedArticleBases(SalesArea salesArea, List<ArticleBase> articleBases);
		List<StockArticlePack> GetStockArticlePacks(SalesArea salesArea, ArticleBase articleBase);
		/// <summary>
		/// Overload that takes a whole group instead of a single article base.
		/// </summary>
		List<StockArticlePack> GetStockArticlePacks(SalesArea salesArea, Group group);
		/// <summary>
		/// Captured packs that are not estimated are returned in notEstimatedPacks, each mapped to
		/// a string.
		/// </summary>
		bool EstimateCapturedArticles(SalesArea salesArea, List<CapturedArticlePack> capturedArticlePacks, DiscountCard discountCard, out List<EstimatedArticlePack> estimatedPacks, out Dictionary<CapturedArticlePack,String> notEstimatedPacks);
		bool TryGetCard(int cardId, out DiscountCard card);
		bool TryGetImage(ArticlePack pack, out byte[] imageData);
		/// <summary>
		/// Same lookup as the overload above, but keyed by a pack id string.
		/// </summary>
		bool TryGetImage(string packId, out byte[] imageData);
		bool SaveReceipt(SalesArea salesArea, List<CapturedArticlePack> capturedArticlePacks, string password, DiscountCard discountCard, out string result, out int resultCode);
		/// <summary>
		/// Takes the same inputs as SaveReceipt, plus a payment type and a receipt sum.
		/// </summary>
		bool CloseReceipt(SalesArea salesArea, List<CapturedArticlePack> capturedArticlePacks, string password, DiscountCard discountCard, int cashDeskPaymentType, Money receiptSum, out string result, out int resultCode);
		bool TakeUserAuthentication(SalesArea salesArea, string userName, string password, out int resultCode);
		void ClearSessionCookies();
	}
}
