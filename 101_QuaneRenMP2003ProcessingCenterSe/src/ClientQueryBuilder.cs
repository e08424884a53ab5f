/*
 * Builds parameterized SQL for client, client-group and discount-card lookups, and wraps each
 * query with its parameter list in a PrepQuery. Each method fills a template with table and column
 * names from SyncConst. The placeholder is QueryParam.ParamsPref followed by the key column's
 * name. Rows count only while their delete-flag field equals 0. The methods share no state and
 * build a new PrepQuery on every call.
 */
using QuaneRen.MP2003.Globals;
using System;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	/// <summary>
	/// Класс предназначен для генерации запросов к справочнику Clnt.mdb, используемых в процессинге. 
	/// Благодоря подготовленным запросам, происходит существенная экономия ресурсов.
	/// </summary>
	class ClientQueryBuilder
	{
		public static PrepQuery GetIsClientAliveQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			// Joins the client to its group and returns 1 only if the client row with the given ID
			// has delete flag 0, its group ID matches a group row, and that group row also has
			// delete flag 0. An empty result means the client is missing or deleted, or that its
			// group is.
			string queryString = String.Format(
				"select 1 from {1},{2} " +
				"where " +
					"{1}.{3}={0}{3} " +
					"and {1}.{5}=0 " +
					"and {1}.{6}={2}.{7} " +
					"and {2}.{5}=0"
				, QueryParam.ParamsPref, SyncConst.Clnt.TableName, SyncConst.ClntGrp.TableName
				, SyncConst.Clnt.ClntID, SyncConst.ClntGrp.ClntGrpID, SyncConst.DelFlagField
				, SyncConst.Clnt.ClntGrpID, SyncConst.ClntGrp.ClntGrpID);

			// The only parameter is built from the client table and ID column, the same names that
			// make up the placeholder in the where clause.
			parameters.Add(new QueryParam(SyncConst.Clnt.TableName, SyncConst.Clnt.ClntID, SyncConst.Clnt.ClntID));

			return new PrepQuery(queryString, parameters);
		}

		public static PrepQuery GetClientGrpTypeByClientIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			// Uses the same join and delete-flag checks as GetIsClientAliveQuery, but returns the
			// group's type column instead of the constant 1. A deleted group therefore yields no
			// row even when the client itself is live.
			string queryString = String.Format(
				"select {3} from {1},{2} " +
				"where " +
					"{1}.{4}={0}{4} " +
					"and {1}.{6}=0 " +
					"and {1}.{7}={2}.{8} " +
					"and {2}.{6}=0"
				, QueryParam.ParamsPref, SyncConst.Clnt.TableName, SyncConst.ClntGrp.TableName
				, SyncConst.ClntGrp.ClntGrpType, SyncConst.Clnt.ClntID, SyncConst.ClntGrp.ClntGrpID
				, SyncConst.DelFlagField, SyncConst.Clnt.ClntGrpID, SyncConst.ClntGrp.ClntGrpID);

			parameters.Add(new QueryParam(SyncConst.Clnt.TableName, SyncConst.Clnt.ClntID, SyncConst.Clnt.ClntID));

			return new PrepQuery(queryString, parameters);
		}

		public static PrepQuery GetClientGrpIDByClinetIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			// Reads the group ID from the client table alone. Unlike the two join queries above,
			// it never consults the group row or that row's delete flag.
			string queryString = String.Format(
				"select {2} from {1} where {3}={0}{3} and {4}=0"
				, QueryParam.ParamsPref, SyncConst.Clnt.TableName, SyncConst.Clnt.ClntGrpID
				, SyncConst.Clnt.ClntID, SyncConst.DelFlagField);

			parameters.Add(new QueryParam(SyncConst.Clnt.TableName, SyncConst.Clnt.ClntID, SyncConst.Clnt.ClntID));

			return new PrepQuery( queryString, parameters );
		}

		public static PrepQuery GetClientGrpIDAndIsLockedByClinetIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			// Works like GetClientGrpIDByClinetIDQuery but also returns the IsLocked column, so
			// one lookup gives both values.
			string queryString = String.Format(
				"select {2},{3} from {1} where {4}={0}{4} and {5}=0"
				, QueryParam.ParamsPref, SyncConst.Clnt.TableName, SyncConst.Clnt.ClntGrpID
				, SyncConst.Clnt.IsLocked, SyncConst.Clnt.ClntID, SyncConst.DelFlagField);

			parameters.Add(new QueryParam(SyncConst.Clnt.TableName, SyncConst.Clnt.ClntID, SyncConst.Clnt.ClntID));

			return new PrepQuery( queryString, parameters );
		}

		public static PrepQuery GetClientGrpTypeByGrpIDQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			// Keys on the group ID rather than the client ID. The parameter is therefore built
			// from the group table and its ID column.
			string queryString = String.Format(
				"select {2} from {1} where {3}={0}{3} and {4}=0"
				, QueryParam.ParamsPref, SyncConst.ClntGrp.TableName
				, SyncConst.ClntGrp.ClntGrpType, SyncConst.ClntGrp.ClntGrpID, SyncConst.DelFlagField);

			parameters.Add(new QueryParam(SyncConst.ClntGrp.TableName, SyncConst.ClntGrp.ClntGrpID, SyncConst.ClntGrp.ClntGrpID));

			return new PrepQuery( queryString, parameters );
		}

		public static PrepQuery GetDCardByCodeQuery()
		{
			QueryParamCollection parameters = new QueryParamCollection();
			// Returns every column of the non-deleted discount-card row whose code matches the
			// parameter.
			string queryString = String.Format(
				"select * from {1} where {2}={0}{2} and {3}=0"
				, QueryParam.ParamsPref, SyncConst.DCard.TableName
				, SyncConst.DCard.DCardCode, SyncConst.DelFlagField);

			parameters.Add(new QueryParam(SyncConst.DCard.TableName, SyncConst.DCard.DCardCode, SyncConst.DCard.DCardCode));

			return new PrepQuery( queryString, parameters );
		}
	}
}
