/*
 * Creates and stores local client form results. CreateNew reserves a primary key and stamps the
 * fill time on a new LocalClientFormResult, but saves no row itself. Save writes the result's own
 * row through LocalClientFormResultDbExecutor and then each of its ResultItems through
 * LocalClientFormResultItemsGateway.
 */
using System;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.DbAccess
{
    /// <summary>
    /// Gateway for operations with form results.
    /// </summary>
    public class LocalClientFormResultGateway : BaseDbGateway, ILocalClientFormResultGateway
    {

        private LocalClientFormResultDbExecutor clientFormResultDbExecutor;
        /// <summary>
        /// Created in the constructor with this gateway's context manager and permission checker.
        /// </summary>
        private ILocalClientFormResultItemsGateway clientFormResultItemsGateway;

        public LocalClientFormResultGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
		{
            this.clientFormResultDbExecutor = new LocalClientFormResultDbExecutor(contextManager, false);
            this.clientFormResultItemsGateway = new LocalClientFormResultItemsGateway(contextManager, permissionChecker);
        }

        /// <summary>
        /// Create LocalClientFormResult object with next reserved IDLocalClntFormResult
        /// </summary>
        /// <param name="sareaID"></param>
        /// <param name="systemID"></param>
        /// <returns></returns>
        public LocalClientFormResult CreateNew(Int32 sareaID, Int32 systemID)
        {

            // ReservePK, inherited from the base gateway, is given the table and ID column names,
            // and its integer result becomes the new object's ID before any row for it is saved.
            Int32 localClntFormResultID = ReservePK(SyncConst.LocalClntFormResult.TableName, SyncConst.LocalClntFormResult.ClntFormResultID);
            LocalClientFormResult clientFormResult = new LocalClientFormResult(sareaID, systemID, localClntFormResultID);
            // DateTime.Now is local time; Save writes whatever FillTime holds when it is called.
            clientFormResult.FillTime = DateTime.Now;

            return clientFormResult;
        }

        public void Save(LocalClientFormResult clientFormResult)
        {
            // The form result row is saved before any of its item rows.
            clientFormResultDbExecutor.Save(LocalClientFormResultMapper.CreateTable(clientFormResult));

            // Items are saved one at a time while a context from ContextManager is open; the using
            // block disposes it after the last item or when a save throws.
            using (IDbAccessContext context = this.ContextManager.CreateContext())
            {
                foreach (ClientFormResultItems resultItem in clientFormResult.ResultItems)
                    clientFormResultItemsGateway.Save(resultItem);
            }
        }

    }
}
