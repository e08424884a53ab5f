/*
 * Builds the article list of one menu group, with each article extended by its default pack and a
 * modifier flag. LoadGroupArticles sends one Get request for the group's articles and maps the
 * table to ArticleBase objects. It then calls GetStcokArticlePack once per article, serially, to
 * fetch that article's stock packs. The default pack is picked out of each article's packs, and
 * the article is marked as having modifiers when more than one pack exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.EntityBase;
using QuaneRen.MP2003.CommonUnits.Logging;
using QuaneRen.MP2003.Web.WebSupport.HttpClient;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin;
using QuaneRen.NorbeTor.MobileWebSteward.DataAccess;
using QuaneRen.NorbeTor.MobileWebSteward.Mappers;

namespace QuaneRen.NorbeTor.MobileWebSteward.Gateways
{
	public class InvoiceGateway : BaseGateway
	{
		private ArticleBaseMapper articleBaseMapper;
		private StockArticlePackMapper stockArticlePackMapper;

		public InvoiceGateway(RequestExecutor eRequestExecutor)
			: base(eRequestExecutor)
		{
			articleBaseMapper = new ArticleBaseMapper();
			stockArticlePackMapper = new StockArticlePackMapper();
		}

        public IEnumerable<ExtendedArticleBase> LoadGroupArticles(GroupPrimaryKey groupPrimaryKey)
		{
			// A null key is rejected before any request is sent.
			if(groupPrimaryKey == null)
			{
				throw new ArgumentNullException("groupPrimaryKey");
			}

			HttpClientRequest request = CreateRequest(NomenclatureConstants.MethodName, RequestType.Get);
			request.Parameters.Add(NomenclatureConstants.GroupIdParameter, groupPrimaryKey.GroupId.ToString());

			DataTable table;
			GetCommonResponseTable(request, out table);

			IEnumerable<ArticleBase> articles = articleBaseMapper.CreateFromTable(table);
			List<ExtendedArticleBase> resultArticles = new List<ExtendedArticleBase>();

			foreach (ArticleBase articleBase in articles)
			{
				// Copied into a List so the packs can be scanned and counted. This is one extra
				// request per article, so a group of 20 articles costs 21 requests in all.
				List<StockArticlePack> stockPacks = new List<StockArticlePack>(GetStcokArticlePack(articleBase.ArticlePrimaryKey));
				StockArticlePack defaultStockArticlePack = null;

				foreach (StockArticlePack sPack in stockPacks)
				{
					// Packs are matched by Equals on the pack key; the first match wins and the
					// loop stops.
					if (sPack.PackPrimaryKey.Equals(articleBase.DefaultPackPrimaryKey))
					{
						defaultStockArticlePack = sPack;
						break;
					}
				}

				// One article without its default pack aborts the whole load, and the articles
				// already collected are dropped with the exception.
				if(defaultStockArticlePack == null)
				{
					throw new InvalidOperationException("Article should have default pack!");
				}

				// Any pack besides the default counts as a modifier choice. With packs {default,
				// large} the flag is true; with only the default pack it is false.
				bool hasModificatores = stockPacks.Count > 1;

				resultArticles.Add(new ExtendedArticleBase(articleBase, defaultStockArticlePack, hasModificatores));
			}

			return resultArticles;
		}

		/// <summary>
		/// Fetches the packs of one article with a Get request carrying the article id.
		/// </summary>
		private IEnumerable<StockArticlePack> GetStcokArticlePack(ArticlePrimaryKey articlePrimaryKey)
		{
			HttpClientRequest request = CreateRequest(ArticleInfoConstants.MethodName, RequestType.Get);
			request.Parameters.Add(ArticleInfoConstants.ArticleIdParameter, articlePrimaryKey.ArticleId.ToString());

			DataTable table;
			GetCommonResponseTable(request, out table);

			return stockArticlePackMapper.CreateFromTable(table);
		}
	}
}
