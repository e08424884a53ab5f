/*
 * Loads articles by id, by group or by external group id, either bare or with their packs and tax
 * group attached. Bare loads map DataTables through ArticleMapper and pass this gateway to each
 * article. The full variants then fill packs from PackGateway and the tax group from
 * TaxGroupGateway, which costs two extra lookups per article. GetPacks and GetTaxGroup expose
 * those same two lookups for a single article.
 */
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using System;

namespace QuaneRen.MP2003.DbAccess
{
    public sealed class ArticleGateway : BaseDbGateway, IArticleGateway, IArticleLoader
    {

        private ArticleDbExecutor dbExecutor;
        private PackGateway packGateway;
        private TaxGroupGateway taxGroupGateway;

        public ArticleGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
        {
            dbExecutor = new ArticleDbExecutor(contextManager, false);

            packGateway = new PackGateway(contextManager, permissionChecker);
            taxGroupGateway = new TaxGroupGateway(contextManager, permissionChecker);
        }

        /// <summary>
        /// A null group throws ArgumentNullException; otherwise the group's DbId is forwarded to
        /// the id overload.
        /// </summary>
        public Article[] LoadGroupArticles(Group group)
        {
            if (group == null) throw new ArgumentNullException("group");
            return LoadGroupArticles(group.DbId);
        }

        public Article[] LoadGroupArticles(int groupDbId)
        {
            DataTable dt = dbExecutor.LoadArticleByGroupId(groupDbId);
            return ArticleMapper.CreateFromTable(dt, this);
        }


        public IEnumerable<Article> LoadGroupFullArticle(Group group)
        {
            if (group == null) throw new ArgumentNullException("group");
            return LoadGroupFullArticle(group.DbId);
        }

        /// <summary>
        /// Loads the bare articles first, then sets packs and tax group on each one, so a group of
        /// 10 articles costs 1 + 20 database calls. The array returned is the same one that was
        /// filled in.
        /// </summary>
        public IEnumerable<Article> LoadGroupFullArticle(int groupDbId)
        {
            Article[] articles = this.LoadGroupArticles(groupDbId);
            foreach (var art in articles)
            {
                art.SetPacks(GetPacks(art));
                art.TaxGroup = taxGroupGateway.Load(art.TaxGrpId);
            }
            return articles;
        }


        /// <summary>
        /// Unlike LoadGroupFullArticle, the packs are not set on the article but wrapped beside it
        /// in a PackedArticle; a null group throws ArgumentNullException through LoadGroupArticles.
        /// </summary>
        public PackedArticle[] GetGroupPackedArticle(Group group)
        {
            var guys = new List<PackedArticle>();

            Article[] arts = this.LoadGroupArticles(group);
            foreach (Article art in arts)
            {
                Pack[] packs = packGateway.LoadByArtId(art.DbId);
                PackedArticle packedArticle = new PackedArticle(this, art, packs);
                guys.Add(packedArticle);
            }

            return guys.ToArray();
        }

   
        /// <summary>
        /// Returns null when the id has no row; otherwise the first row is mapped.
        /// </summary>
        public Article LoadArticle(int artId)
        {
            var dt = dbExecutor.LoadById(artId);
            if (dt.Rows.Count == 0) return null;
            return ArticleMapper.CreateFromRow(dt.Rows[0], this);
        }

        /// <summary>
        /// Packs and tax group are loaded only when the article exists, so a missing id yields null
        /// without any further queries.
        /// </summary>
        public Article LoadFullArticle(int artId)
        {
            Article result = LoadArticle(artId);
            if (result != null)
            {
                result.SetPacks(GetPacks(result));
                result.TaxGroup = taxGroupGateway.Load(result.TaxGrpId);
            }
            return result;
        }



        public Article[] LoadByExtGroupID(int extGroupID)
        {
            var dt = dbExecutor.LoadByExtGroupID(extGroupID);
            return ArticleMapper.CreateFromTable(dt, this);
        }

        /// <summary>
        /// Expects a non-null article; its DbId selects the packs.
        /// </summary>
        public Pack[] GetPacks(Article article)
        {
            return packGateway.LoadByArtId(article.DbId);
        }

        public TaxGroup GetTaxGroup(Article article)
        {
            return taxGroupGateway.Load(article.TaxGrpId);
        }
    }
}
