/*
 * Keeps, per session, the article whose stock packs are being viewed and a pager over those packs,
 * 15 rows per page. The article must be set before UpdatePager, which queries the data accessor
 * with the session's sales area and that article and loads the result into the pager.
 */
using System;
using System.Collections.Generic;
using System.Web;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.Web.WebSupport.GUI;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers
{
    internal class ArticlePacksController : SessionSingleton<ArticlePacksController>
    {
        private ArticleBase articleToShow;
        private Pager<StockArticlePack> pager;

        public ArticlePacksController()
        {
            pager = new Pager<StockArticlePack>();
            pager.MaxRowsCount = 15;
        }

        public void UpdatePager()
        {
            pager.Initialize(GetArticlePacks());
        }

        /// <summary>
        /// Resolved on each use from the session's ServicesFactory, not cached here.
        /// </summary>
        private IDataAccess DataAccessor
        {
            get { return SessionSingleton<ApplicationLayer.ServicesFactory>.Instance.DataAccessor; }
        }

        public ArticleBase ArticleToShow
        {
            get { return articleToShow; }
            set { articleToShow = value; }
        }

        private List<StockArticlePack> GetArticlePacks()
        {
            if (articleToShow == null)
            {
                // Calling UpdatePager before ArticleToShow is set ends here.
                throw new InvalidOperationException("ArticleToShow is not setted!");
            }

            return DataAccessor.GetStockArticlePacks(SessionSingleton<SelectSalesAreaController>.Instance.SalesArea, articleToShow);
        }

        public Pager<StockArticlePack> Pager
        {
            get { return pager; }
        }

       
    }
}
