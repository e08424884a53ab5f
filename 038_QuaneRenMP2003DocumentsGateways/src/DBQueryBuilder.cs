/*
 * Turns a DocumentFilter into a parameterised select over the local document table and returns it
 * as a PrepQuery. BuildQuery calls Reset first. It then appends one condition to whereClause for
 * each filter field that is set, and adds a QueryParam to paramList for each bound value. The
 * first condition opens with " where " and later ones with " and ". Header-based criteria come
 * last through AddSubQuery, which nests one "in (select ...)" per criterion, and BuildQuery then
 * closes every parenthesis it opened.
 */
using System;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Documents;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.Documents.Gateways
{
	/// <summary>
	/// DBQueryBuilder
	/// </summary>
	internal class DBQueryBuilder
	{
		/// <summary>
		/// Bound parameter names. The two format strings insert the related table name, so each
		/// header criterion gets its own key and value parameter.
		/// </summary>
		private static readonly string PRM_DATEFROM = "PRM_DATEFROM";
		private static readonly string PRM_DATETO = "PRM_DATETO";
		private static readonly string PRM_KEY_FIELD_FORMAT = "PRM_{0}_KEY";
		private static readonly string PRM_VAL_FIELD_FORMAT = "PRM_{0}_VAL";

		private QueryParamCollection paramList = new QueryParamCollection();
		private string queryText = "";
		private string whereClause = "";

		/// <summary>
		/// subQuery holds the nested header subqueries, subQueryPrefix holds the opening text of
		/// the first one, and numSubQueriesPassed counts the parentheses still to close.
		/// </summary>
		private string subQuery = "";
		private string subQueryPrefix = "";
		private int numSubQueriesPassed = 0;

		public PrepQuery BuildQuery
			(
			DocumentFilter filter
			)
		{

			// Clears what a previous call left. subQueryPrefix is not cleared there, but it is
			// recomputed below before any AddSubQuery call.
			this.Reset();

			if (filter == null)
			{
				// With no filter the query selects every document and binds no parameters.
				return new PrepQuery(this.queryText, this.paramList);
			}

			string andStr = " and ";			
			
			if (filter.DateFrom != null)
			{
				andStr = " and ";

				// An empty whereClause means this is the first condition, so it must open the
				// where clause.
				if (this.whereClause.Length == 0)
				{
					andStr = " where ";
				}

				// With only DateFrom set, the text becomes "select * from <doc table>  where
				// <DocDate>>=<prefix>PRM_DATEFROM", and the date is bound in ToLogDate form.
				this.whereClause += string.Format(" {1} {2}>={0}{3}", QueryParam.ParamsPref, andStr, SyncConst.LocalDoc.DocDate, PRM_DATEFROM);

				this.paramList.Add(new QueryParam(SyncConst.LocalDoc.TableName, SyncConst.LocalDoc.DocDate, PRM_DATEFROM, 
					QuaneRen.Globals.DateTimeHelper.ToLogDate(filter.DateFrom.Value)));
			}

			if (filter.DateTo != null)
			{
				andStr = " and ";

				if (this.whereClause.Length == 0)
				{
					andStr = " where ";
				}

				this.whereClause += string.Format(" {1} {2}<={0}{3}", QueryParam.ParamsPref, andStr, SyncConst.LocalDoc.DocDate, PRM_DATETO);

				this.paramList.Add(new QueryParam(SyncConst.LocalDoc.TableName, SyncConst.LocalDoc.DocDate, PRM_DATETO, 
					QuaneRen.Globals.DateTimeHelper.ToLogDate(filter.DateTo.Value)));
			}

			if (filter.DocumentType.Length > 0)
			{
				andStr = " and ";

				if (this.whereClause.Length == 0)
				{
					andStr = " where ";
				}

				DocumentType[] types = filter.DocumentType;
				string typesStr = "";

				// Type codes are written into the text as integers, not bound as parameters: types
				// with values 2 and 5 give " in (2,5)". An empty array adds nothing.
				for (int i = 0; i < types.Length; ++i)
				{
					typesStr += Convert.ToString((int)types[i]);
			
					if (i < filter.DocumentType.Length - 1)
					{
						typesStr += ",";
					}

				}

				this.whereClause += string.Format(" {0} {1} in ({2})", andStr, SyncConst.LocalDoc.DocType, typesStr);

			}

			if (filter.DocID != null)
			{
				andStr = " and ";

				if (this.whereClause.Length == 0)
				{
					andStr = " where ";
				}

				// The parameter name reuses the column name, behind QueryParam.ParamsPref.
				this.whereClause += string.Format(" {1} {2}={0}{2}", QueryParam.ParamsPref, andStr, SyncConst.LocalDoc.DocID);

				this.paramList.Add(
					new QueryParam(SyncConst.LocalDoc.TableName, SyncConst.LocalDoc.DocID, SyncConst.LocalDoc.DocID, filter.DocID));

			}

			if (filter.DocNumber.Length > 0)
			{
				andStr = " and ";

				if (this.whereClause.Length == 0)
				{
					andStr = " where ";
				}

				if (filter.IsDocFullNum)
				{
					this.whereClause += string.Format(" {1} {2}={0}{2}", QueryParam.ParamsPref, andStr, SyncConst.LocalDoc.DocNum);

					this.paramList.Add
						(new QueryParam(SyncConst.LocalDoc.TableName, SyncConst.LocalDoc.DocNum, SyncConst.LocalDoc.DocNum, filter.DocNumber));

				}
				else
				{
					// A partial number matches anywhere in the column: "12" is bound as "%12%" for
					// LIKE.
					string preparedDocNum = "%" + filter.DocNumber + "%";
					this.whereClause += string.Format("{1} {2} like {0}{2}", QueryParam.ParamsPref, andStr, SyncConst.LocalDoc.DocNum);

					this.paramList.Add
						(new QueryParam(SyncConst.LocalDoc.TableName, SyncConst.LocalDoc.DocNum, SyncConst.LocalDoc.DocNum, preparedDocNum));
				}
			}

			// DataAll skips the delete-flag test. NoMarkedOnly binds 0, and any other status binds
			// 1.
			if (filter.Delflag != DocumentFilter.DelflagStatus.DataAll)
			{
				andStr = " and ";

				if (this.whereClause.Length == 0)
				{
					andStr = " where ";
				}

				this.whereClause += string.Format(" {1} {2}.{3}={0}{3}", QueryParam.ParamsPref, andStr, SyncConst.LocalDoc.TableName, SyncConst.DelFlagField);

				if (filter.Delflag == DocumentFilter.DelflagStatus.NoMarkedOnly)
				{
						this.paramList.Add(new QueryParam(SyncConst.LocalDoc.TableName, SyncConst.DelFlagField, SyncConst.DelFlagField, 0));
				}
				else
				{
						this.paramList.Add(new QueryParam(SyncConst.LocalDoc.TableName, SyncConst.DelFlagField, SyncConst.DelFlagField, 1));
				}
			}

			// Delete skips the status test. Active compares with "=" and other states with "!=",
			// but the bound value is always Active's code, so a non-active state selects every
			// status except Active.
			if (filter.DocState != DocumentFilter.DocumentState.Delete)
			{
				andStr = " and ";

				if (this.whereClause.Length == 0)
				{
					andStr = " where ";
				}

				string expression = "=";

				if (filter.DocState != DocumentFilter.DocumentState.Active)
				{
					expression = "!=";
				}

				this.whereClause += string.Format(" {1} {2}.{3}{4}{0}{3}", 
					QueryParam.ParamsPref, andStr, SyncConst.LocalDoc.TableName, SyncConst.LocalDoc.DocStatus, expression);

				this.paramList.Add
					(new QueryParam(SyncConst.LocalDoc.TableName, SyncConst.LocalDoc.DocStatus, SyncConst.LocalDoc.DocStatus, (int)DocumentFilter.DocumentState.Active));
			}

			// The subquery opens with " where " only when no simple condition was added before it.
			andStr = " and ";

			if (this.whereClause.Length == 0)
			{
				andStr = " where ";
			}

			this.subQueryPrefix = string.Format(" {1} {2} in (select distinct {3} from {0} where ",
				SyncConst.LocalDocHeader.TableName, andStr, SyncConst.LocalDoc.DocID, SyncConst.LocalDocHeader.DocID);

			if (filter.CompanyID != null)
			{
				AddSubQuery(SyncConst.Company.TableName, DocumentHeaderKey.CompanyID, filter.CompanyID);
			}

			if (filter.FirmID != null)
			{
				AddSubQuery(SyncConst.Firm.TableName, DocumentHeaderKey.FirmID, filter.FirmID);
			}

			if (filter.PrimaryWarehouseID != null)
			{
				AddSubQuery(SyncConst.Warehouse.TableName, DocumentHeaderKey.PrimaryWarehouseID, filter.PrimaryWarehouseID);
			}

			if (filter.DocumentOwnerID != null)
			{
				AddSubQuery(SyncConst.SAUser.TableName, DocumentHeaderKey.DocumentOwnerID, filter.DocumentOwnerID);
			}

			// Each AddSubQuery call opened one parenthesis, so two header criteria append "))".
			this.subQuery += new string(')', numSubQueriesPassed);

			return new PrepQuery(this.queryText + this.whereClause + this.subQuery, this.paramList);
		}

		private void Reset
			()
		{
			this.paramList = new QueryParamCollection();
			this.queryText = string.Format("select * from {0}", SyncConst.LocalDoc.TableName);
			this.whereClause = "";
			this.subQuery = "";
			this.numSubQueriesPassed = 0;

		}

		/// <summary>
		/// Adds one header criterion: header rows whose key column holds the DocumentHeaderKey code
		/// and whose value column holds value. The first call starts from subQueryPrefix, so
		/// subQueryPrefix must already be set. Each later call nests " and &lt;DocID&gt; in (select
		/// distinct ...)" inside the previous one, so a document must match every criterion.
		/// </summary>
		private void AddSubQuery
			(
			string paramSubName,
			DocumentHeaderKey headerKey,
			object value
			)
		{
			string fieldKey = string.Format(PRM_KEY_FIELD_FORMAT, paramSubName);
			string fieldValue = string.Format(PRM_VAL_FIELD_FORMAT, paramSubName);

			string andExp = "";

			if (this.numSubQueriesPassed > 0)
			{
				andExp = string.Format(" and {1} in (select distinct {1} from {0} where ", 
					SyncConst.LocalDocHeader.TableName, SyncConst.LocalDocHeader.DocID);
			}

			if (this.subQuery.Length == 0)
			{
				this.subQuery = this.subQueryPrefix;
			}

			this.subQuery += string.Format("{1} {2}={0}{3} and {4}={0}{5}", QueryParam.ParamsPref, 
				andExp, SyncConst.LocalDocHeader.FieldKey, fieldKey, SyncConst.LocalDocHeader.FieldValue, fieldValue);

			// The key is bound as the enum's integer code.
			this.paramList.Add(new QueryParam(SyncConst.LocalDocHeader.TableName, SyncConst.LocalDocHeader.FieldKey, fieldKey, (int)headerKey));
			this.paramList.Add(new QueryParam(SyncConst.LocalDocHeader.TableName, SyncConst.LocalDocHeader.FieldValue, fieldValue, value));

			this.numSubQueriesPassed ++;
		}
	}
}
