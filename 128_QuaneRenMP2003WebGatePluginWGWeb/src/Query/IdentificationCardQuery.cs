/*
 * Finds a DCard row by its code and returns the card's id, code and name. With them come the
 * client's name and birthday, the client group's name and a value from the client sum table, under
 * alias names from IdentificationCardQueryConst. The code is taken as a string, must be non-empty,
 * and is bound through a PrepQuery parameter. Iniialize builds the join SQL once and must run
 * before ExecuteQuery. Unlike the other queries in this folder, this one is marked as needing
 * authentication.
 */
using System.Collections.Specialized;
using System.Data;
using System.Text;

using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.WebGate;

using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Query
{
	/// <summary>
	/// Получение информации о дисконтной карте по её штриход-коду.
	/// </summary>
	public class IdentificationCardQuery : QueryBase
	{
		public IdentificationCardQuery() : base()
		{
			this.queryID = "BCA1F12C-CBF6-45ba-8091-762B741EFD39";
			this.name = IdentificationCardQueryConst.QueryName;
			this.description = CultureStrings.IdentificationCardDesc;
			// This is the only query in this folder that sets needAuthentication to true.
			this.needAuthentication = true;
		}

		#region Implementation of QueryBase

		/// <summary>
		/// Инициализирует запрос.
		/// </summary>
		public override void Iniialize() 
		{
			// Repeated initialization throws, and the message carries this query's identifier.
			if (this.isInitialized) 
			{
				throw new MPException(string.Format(CultureStrings.QueryAlreadyInitialized, queryID));
			}

			CreateQueryText();

			this.isInitialized = true;
		}

		public override DataSet ExecuteQuery(NameValueCollection queryParams, DataProvider dataProvider, byte[] body, Encoding encoding) 
		{
			if (!IsInitialized) 
			{
				throw new MPException(CultureStrings.QueryNotInitialized);
			}
			string dCardCode = queryParams[IdentificationCardQueryConst.DCardCode];

			// Both a missing parameter (null) and an empty string are rejected. Any other text,
			// including whitespace, is passed on to the query.
			if (string.IsNullOrEmpty(dCardCode)) 
			{
				throw new WebGateBadRequestException(string.Format(CultureStrings.ArgumentError, IdentificationCardQueryConst.DCardCode));
			}

			QueryParamCollection arguments = new QueryParamCollection();
			// Ties the {0}{22} placeholder to the DCard code column of the DCard table.
			arguments.Add(new QueryParam(SyncConst.DCard.TableName, SyncConst.DCard.DCardCode, IdentificationCardQueryConst.DCardCode));
			PrepQuery prepQuery = new PrepQuery(this.BaseQueryText, arguments);	
			
			// The code is bound as the raw request string, with no trimming or conversion.
			prepQuery.Parameters.SetValue(IdentificationCardQueryConst.DCardCode, dCardCode);

			return GetResultDataset(prepQuery, dataProvider);
		}

		public override bool IsNeedExclusiveConnection(NameValueCollection queryParams) 
		{			
			// Returns false for any parameters.
			return false;
		}

		#endregion

		#region Private

		/// <summary>
		/// Создаёт текст запроса.
		/// </summary>
		private void CreateQueryText() 
		{
			// The INNER JOIN to the client table drops any card that has no client row with a zero
			// deletion flag. The client group and sum tables are LEFT OUTER joins with their
			// deletion-flag tests inside the ON clause. As a result, a client with no live group
			// or sum row still produces a row, with nulls in those columns. Moving those tests
			// into WHERE would drop such clients.
			BaseQueryText =  string.Format(
				" SELECT {2}.{3}, {2}.{4}, {2}.{5}, {6}.{7} as {8}, {9}.{10} as {11}, " +
				" {6}.{12} as {13}, {14}.{15} as {16} " +
				" FROM {2} INNER JOIN {6} ON {2}.{17} = {6}.{18} LEFT OUTER JOIN {9} " +
				"   ON {6}.{19} = {9}.{20} AND {9}.{1} = 0 LEFT OUTER JOIN {14} " +
				"     ON {14}.{21} = {6}.{18} AND {14}.{1} = 0 " +
				" WHERE {2}.{1} = 0 AND {6}.{1} = 0 AND {2}.{4} = {0}{22} ",					
				QueryParam.ParamsPref,
				SyncConst.DelFlagField,
				SyncConst.DCard.TableName,
				SyncConst.DCard.DCardID,
				SyncConst.DCard.DCardCode,
				SyncConst.DCard.DCardName,
				SyncConst.Clnt.TableName,
				SyncConst.Clnt.ClntName,
				IdentificationCardQueryConst.ClientName,
				SyncConst.ClntGrp.TableName,
				SyncConst.ClntGrp.ClntGrpName,
				IdentificationCardQueryConst.ClientGroupName,
				SyncConst.Clnt.ClntBirthday,
				IdentificationCardQueryConst.ClientBirthday,
				SyncConst.ClntSum.TableName,
				SyncConst.ClntSum.Sum,
				IdentificationCardQueryConst.ClientSum,
				SyncConst.DCard.ClntID,
				SyncConst.Clnt.ClntID,
				SyncConst.Clnt.ClntGrpID,
				SyncConst.ClntGrp.ClntGrpID,
				SyncConst.ClntSum.ClntID,
				IdentificationCardQueryConst.DCardCode
				
				);

		}

		#endregion
	}
}
