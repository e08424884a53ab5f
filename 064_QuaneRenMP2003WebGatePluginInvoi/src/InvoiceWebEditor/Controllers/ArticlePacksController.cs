/*
 * Keeps, per session, the article whose packs are listed and a pager over those packs. The caller
 * sets ArticleToShow and then calls UpdatePager, which fetches the stock packs of that article for
 * the session's selected sales area and loads them into the pager.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.ApplicationLayer;
using QuaneRen.MP2003.Web.WebSupport.GUI;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controllers
{
    class ArticlePacksController : SessionSingleton<ArticlePacksController>
    {
        ArticleBase articleToShow;
		Pager<StockArticlePack> pager;

		public ArticlePacksController()
		{
			pager = new Pager<StockArticlePack>();
			// Each page of the pager holds at most 15 packs.
			pager.MaxRowsCount = 15;
		}

		public void UpdatePager()
		{
			// Replaces the pager's content with a fresh server query; changing ArticleToShow alone
			// does not refresh it.
			pager.Initialize(GetArticlePacks());
		}

        private IDataAccess DataAccessor
        {
            get
            {
                return ServicesFactory.Instance.DataAccessor;
            }
        }

        public ArticleBase ArticleToShow
        {
            get
            {
                return articleToShow;
            }
            set
            {
                articleToShow = value;
            }
        }

        private List<StockArticlePack> GetArticlePacks()
        {
            // UpdatePager cannot run until an article is set.
            if (articleToShow == null)
                throw new InvalidOperationException("ArticleToShow is not setted!");

            return DataAccessor.GetStockArticlePacks(SessionSingleton<SelectSalesAreaController>.Instance.SalesArea, articleToShow);
        }

		public Pager<StockArticlePack> Pager
		{
			get
			{
				return pager;
			}
		}
    }
}
