/*
 * Reads single configuration values from two key/value tables, each by an integer key. Both
 * queries select only the value column for the given key. The set-parameter-then-GetScalar step
 * runs under a lock on the data provider because the query objects are shared by all calls on the
 * instance.
 */
using System;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Gateways
{
	public class EnviromentGateway : Gateway
	{
		private PrepQuery getMDSSettingsQuery = GetMDSSettingsQuery();
		private PrepQuery getMDSDocManagerSettingsQuery = GetMDSDocManagerSettingsQuery();


		public EnviromentGateway(DataProvider dataProvider) :	base(dataProvider)
		{


		}

		#region Public methods

		public object GetMDSParameter(int key)
		{
			lock (dataProvider)
			{
				getMDSSettingsQuery.Parameters.SetValue(SyncConst.MDSCfg.CfgKey, key);
				// Returns whatever GetScalar yields as an untyped object, so the caller converts
				// it to the type stored under that key.
				return dataProvider.GetScalar(getMDSSettingsQuery);
			}
		}
		
		public object GetMDSDocManagerParameter(int key)
		{
			lock (dataProvider)
			{
				getMDSDocManagerSettingsQuery.Parameters.SetValue(SyncConst.MDSDocManagerCfg.Key, key);
				return dataProvider.GetScalar(getMDSDocManagerSettingsQuery);
			}
		}

		#endregion

		#region Private methods

		private static PrepQuery GetMDSSettingsQuery()
		{
			QueryParamCollection queryParams = new QueryParamCollection();
			string query = "";

			// Format argument 3 is the value column and argument 2 is the key column, so the query
			// reads the value where the key equals the prefixed key parameter.
			query = String.Format("select {3} from {1} where {2}={0}{2}", 
				QueryParam.ParamsPref, 
				SyncConst.MDSCfg.TableName,
				SyncConst.MDSCfg.CfgKey,
				SyncConst.MDSCfg.CfgValue
			);

			queryParams.Add(
				new QueryParam(
				SyncConst.MDSCfg.TableName,
				SyncConst.MDSCfg.CfgKey,
				SyncConst.MDSCfg.CfgKey)
			);

			PrepQuery getMDSSettingsQuery = new PrepQuery(query, queryParams);

			return getMDSSettingsQuery;
		}
		private static PrepQuery GetMDSDocManagerSettingsQuery()
		{
			QueryParamCollection queryParams = new QueryParamCollection();
			string query = "";

			// Same shape as the settings query, run against the document-manager table and its Key
			// and Value columns.
			query = String.Format("select {3} from {1} where {2}={0}{2}", 
				QueryParam.ParamsPref, 
				SyncConst.MDSDocManagerCfg.TableName,
				SyncConst.MDSDocManagerCfg.Key,
				SyncConst.MDSDocManagerCfg.Value
				);

			queryParams.Add(
				new QueryParam(
				SyncConst.MDSDocManagerCfg.TableName,
				SyncConst.MDSDocManagerCfg.Key,
				SyncConst.MDSDocManagerCfg.Key)
				);

			PrepQuery getMDSDocManagerParameterQuery = new PrepQuery(query, queryParams);

			return getMDSDocManagerParameterQuery;
		}

		#endregion
	}
}
