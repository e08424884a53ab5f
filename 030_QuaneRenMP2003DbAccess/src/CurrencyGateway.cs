/*
 * Reads currency records: each method asks CurrencyDbExecutor for a DataTable and turns its rows
 * into Currency objects with CurrencyMapper.
 */
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.DbExecutors;
using System.Data;
using QuaneRen.MP2003.DbMappers;
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.DbAccess
{
    public class CurrencyGateway : BaseDbGateway, ICurrencyGateway
    {
        /// <summary>
        /// Built once in the constructor from the same context manager the base gateway receives,
        /// and reused for every query.
        /// </summary>
        private CurrencyDbExecutor currencyDbExecutor;

		public CurrencyGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
		{
            currencyDbExecutor = new CurrencyDbExecutor(contextManager, false);
        }

        #region ICurrencyGateway Members

		public Currency LoadByID(int ID)
		{
			DataTable dataTable = currencyDbExecutor.LoadByID(ID);
			// No matching row gives null instead of an exception; if several rows come back, only
			// the first is mapped.
			if (dataTable.Rows.Count == 0)
				return null;
			return CurrencyMapper.CreateFromRow(dataTable.Rows[0]);
		}

		public Currency[] LoadAll()
		{
			List<Currency> result = new List<Currency>();
			foreach (DataRow row in currencyDbExecutor.LoadAll().Rows)
				result.Add(CurrencyMapper.CreateFromRow(row));
			return result.ToArray();
		}

        #endregion
    }
}
