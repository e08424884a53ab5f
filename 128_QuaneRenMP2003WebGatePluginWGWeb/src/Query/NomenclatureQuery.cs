/*
 * Lists ART rows with their PACK, the price from PACKPRC and the group id for one required SArea.
 * The price row is matched to the SArea through PRCLEVELID. An optional group id and an optional
 * ArtID narrow the list. An explicit pack id selects that pack; otherwise only packs flagged as
 * default are returned. ExecuteQuery appends each filter as an AND clause onto a copy of the base
 * text built once by Iniialize, adds the matching QueryParam, then binds the values. An exclusive
 * connection is requested unless an ArtID is given.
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
	/// Запрос номенклатурных позиций.
	/// </summary>
	public class NomenclatureQuery : QueryBase
	{
		public NomenclatureQuery() : base()
		{
			this.queryID = "773C9908-5E9A-4c8b-A23C-69003843EACB";
			this.name = NomenclatureQueryConst.QueryName;
			this.description = CultureStrings.NomenclatureDesc;
			this.needAuthentication = false;
		}

		#region Implementation of QueryBase

		/// <summary>
		/// Инициализирует запрос.
		/// </summary>
		public override void Iniialize() 
		{
			// Throws rather than rebuilding the text on a second call.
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
			// The SArea id is mandatory. Without a convertible value, the request fails as a bad
			// request before any SQL is assembled.
			int? sAreaID = ConvertToInt32(queryParams[NomenclatureQueryConst.SAreaID]);

			if (!sAreaID.HasValue) 
			{
				throw new WebGateBadRequestException(string.Format(CultureStrings.ArgumentError, NomenclatureQueryConst.SAreaID));
			}

			string queryText = BaseQueryText;
			QueryParamCollection arguments = new QueryParamCollection();
			// The SArea argument is always added first, matching the {0}{1} placeholder that is
			// already in the base text.
			arguments.Add(new QueryParam(SyncConst.SArea.TableName, SyncConst.SArea.SAreaID, NomenclatureQueryConst.SAreaID));

			int? groupID = ConvertToInt32(queryParams[NomenclatureQueryConst.GroupID]);

			// The group filter compares ART's group column, qualified by the ART table name, with
			// the group id parameter.
			if (groupID.HasValue)
			{
				queryText += string.Format(" AND {1}.{2} = {0}{3} ",
					QueryParam.ParamsPref,
					SyncConst.ART.TableName,
					SyncConst.ART.GrpID,
					NomenclatureQueryConst.GroupID);
					
				arguments.Add(new QueryParam(SyncConst.ART.TableName, SyncConst.ART.GrpID, NomenclatureQueryConst.GroupID));
			}

			int? artID = ConvertToInt32(queryParams[NomenclatureQueryConst.ArtID]);

			// The ArtID filter works the same way and can be combined with the group filter. Both
			// must then match.
			if (artID.HasValue)
			{
				queryText += string.Format(" AND {1}.{2} = {0}{3} ",
					QueryParam.ParamsPref,
					SyncConst.ART.TableName,
					SyncConst.ART.ArtID,
					NomenclatureQueryConst.ArtID);

				arguments.Add(new QueryParam(SyncConst.ART.TableName, SyncConst.ART.ArtID, NomenclatureQueryConst.ArtID));
			}

			int? packID = ConvertToInt32(queryParams[NomenclatureQueryConst.PackID]);

			// The pack filter always adds exactly one clause. With a pack id, only that pack
			// matches. Without one, only packs whose IsDefault column is 1 are kept. For example,
			// a request with an SArea and an ArtID but no pack id adds the ArtID clause and then
			// the IsDefault = 1 clause.
			if (packID.HasValue) 
			{
				queryText += string.Format(" AND {1}.{2} = {0}{3} ",
					QueryParam.ParamsPref,
					SyncConst.Pack.TableName,
					SyncConst.Pack.PackID,
					NomenclatureQueryConst.PackID);

				arguments.Add(new QueryParam(SyncConst.Pack.TableName, SyncConst.Pack.PackID, NomenclatureQueryConst.PackID));
			}
			else 
			{
				// This clause has no parameter, so nothing is added to arguments and no PackID
				// value is set below.
				queryText += string.Format(" AND {0}.{1} = 1 ",
					SyncConst.Pack.TableName,
					SyncConst.Pack.IsDefault
					);
			}

			PrepQuery prepQuery = new PrepQuery(queryText, arguments);	
			
			// Set unconditionally, because the SArea parameter is always in the argument list.
			prepQuery.Parameters.SetValue(NomenclatureQueryConst.SAreaID, sAreaID);

			if (prepQuery.Parameters.HasParameter(NomenclatureQueryConst.GroupID)) 
			{
				prepQuery.Parameters.SetValue(NomenclatureQueryConst.GroupID, groupID);
			}
			if (prepQuery.Parameters.HasParameter(NomenclatureQueryConst.ArtID)) 
			{
				prepQuery.Parameters.SetValue(NomenclatureQueryConst.ArtID, artID);
			}
			// The PackID parameter exists only when the request gave a pack id.
			if (prepQuery.Parameters.HasParameter(NomenclatureQueryConst.PackID)) 
			{
				prepQuery.Parameters.SetValue(NomenclatureQueryConst.PackID, packID);
			}

			return GetResultDataset(prepQuery, dataProvider);
		}

		public override bool IsNeedExclusiveConnection(NameValueCollection queryParams) 
		{
			// True whenever no ArtID converts: group-wide and area-wide listings ask for an
			// exclusive connection, while a single-item lookup does not.
			return !ConvertToInt32(queryParams[NomenclatureQueryConst.ArtID]).HasValue;
		}

		#endregion

		#region Private

		/// <summary>
		/// Создаёт текст запроса.
		/// </summary>
		private void CreateQueryText() 
		{
			// Only rows with DELFLAG 0 in ART, PACK, PACKPRC and SAREA take part. A pack with no
			// price row at the SArea's price level is dropped by the inner joins. Table names are
			// written literally here, but ExecuteQuery qualifies its appended columns with
			// SyncConst table names, which have to match these names for the clauses to resolve.
			BaseQueryText =  string.Format(
				" SELECT ART.ARTID, ART.GRPID as GROUPID, ART.ARTNAME,  " + 
				" PACK.PACKID, PACK.PACKNAME, PACK.PACKDTYPE, PACK.QUANTMASK, PACKPRC.PACKPRICE " +
				" FROM ART INNER JOIN PACK  " + 
				" ON ART.ARTID = PACK.ARTID AND PACK.DELFLAG = 0 INNER JOIN PACKPRC   " + 
				" ON PACK.PACKID = PACKPRC.PACKID AND PACKPRC.DELFLAG = 0 INNER JOIN SAREA   " + 
				" ON PACKPRC.PRCLEVELID = SAREA.PRCLEVELID AND SAREA.DELFLAG = 0  " +
				" WHERE ART.DELFLAG = 0 AND SAREA.SAREAID = {0}{1} ",
				QueryParam.ParamsPref,
				NomenclatureQueryConst.SAreaID
				);
		}

		#endregion
	}
}
