/*
 * Loads an ExtGroup together with its articles: the group row is mapped first, then ArticleGateway
 * supplies the articles for that group, which replace the group's article list.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.DbAccess
{
    public class ExtGroupGateway : BaseDbGateway, IExtGroupGateway
    {
        private ExtGroupDbExecutor extGroupDbExecutor;
        private ArticleGateway articleGateway;

        public ExtGroupGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
        {
            this.extGroupDbExecutor = new ExtGroupDbExecutor(contextManager, false);
            // The nested article gateway shares this gateway's context manager and permission
            // checker.
            this.articleGateway = new ArticleGateway(contextManager, permissionChecker);
        }

        #region IExtGroupGateway Members

        public ExtGroup Load(int extGroupID)
        {
            DataTable dataTable = extGroupDbExecutor.Load(extGroupID);
            if (dataTable.Rows.Count == 0)
                return null;
            ExtGroup result = ExtGroupMapper.CreateFromRow(dataTable.Rows[0]);

			// Keyed by ExtGrpID read from the mapped row rather than by the argument, and never
			// reached when the group row is missing.
			result.ReplaceAllArticles(articleGateway.LoadByExtGroupID(result.ExtGrpID));
            
			return result;
        }

        #endregion
    }
}
