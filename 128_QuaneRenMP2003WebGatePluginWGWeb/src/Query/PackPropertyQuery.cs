/*
 * Fetches one extra property value of a pack. The request gives a pack id, a property type and a
 * property key, and all three are required integers. The type selects one of three prebuilt SQL
 * texts, for number, string or binary values. Each text joins PACK through its property group to
 * that kind's property table and value table, and any other type is a bad request. Iniialize fills
 * the three text fields once, so ExecuteQuery depends on it having run. Each result row carries
 * the requested type code as a constant PropertyType column, and the value comes under the
 * PropertyValue alias.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Text;

using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.WebGate;

using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

using MPTagTypes = QuaneRen.MP2003.Globals.TagTypes;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Query
{
	/// <summary>
	/// Запрос дополнительных свойств товара.
	/// </summary>
	public class PackPropertyQuery : QueryBase
	{
		/// <summary>
		/// SQL for numeric properties, filled by CreateQueryText. It stays empty until Iniialize
		/// runs.
		/// </summary>
		private string queryTextNumber = string.Empty;
		/// <summary>
		/// SQL for string properties.
		/// </summary>
		private string queryTextString = string.Empty;
		/// <summary>
		/// SQL for binary properties.
		/// </summary>
		private string queryTextBinary = string.Empty;

		public PackPropertyQuery() : base()
		{
			this.queryID = "35374B0A-2427-4a67-915F-1D5A0948FE58";
			this.name = PackPropertyQueryConst.QueryName;
			this.description = CultureStrings.PackPropertyDesc;
			this.needAuthentication = false;
		}

		#region Implementation of QueryBase

		/// <summary>
		/// Инициализирует запрос.
		/// </summary>
		public override void Iniialize() 
		{
			if (this.isInitialized) 
			{
				// A second Iniialize throws instead of overwriting the three texts.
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
			// The checks run in order: pack id, then type, then key. The first one missing or not
			// convertible is the one reported.
			int? packID = ConvertToInt32(queryParams[PackPropertyQueryConst.PackID]);

			if (!packID.HasValue) 
			{
				throw new WebGateBadRequestException(string.Format(CultureStrings.ArgumentError, PackPropertyQueryConst.PackID));
			}

			int? propertyType = ConvertToInt32(queryParams[PackPropertyQueryConst.PropertyType]);

			if (!propertyType.HasValue) 
			{
				throw new WebGateBadRequestException(string.Format(CultureStrings.ArgumentError, PackPropertyQueryConst.PropertyType));
			}

			int? propertyKey = ConvertToInt32(queryParams[PackPropertyQueryConst.PropertyKey]);

			// A type that converts but matches no case is only caught by the switch below, after
			// this check. So a request with an unknown type and no key is reported as a key error.
			if (!propertyKey.HasValue) 
			{
				throw new WebGateBadRequestException(string.Format(CultureStrings.ArgumentError, PackPropertyQueryConst.PropertyKey));
			}

			QueryParamCollection arguments = new QueryParamCollection();
			// The PackID argument is shared by all three texts and is added before the
			// type-specific key argument.
			arguments.Add(new QueryParam(SyncConst.Pack.TableName, SyncConst.Pack.PackID, PackPropertyQueryConst.PackID));

			string queryText = string.Empty;

			// Each case pairs its text with a QueryParam on the key column of that kind's property
			// table. The key placeholder has the same name in all three texts. For example, a type
			// equal to (int)MPTagTypes.Str selects queryTextString and the StrProperty key column.
			switch (propertyType.Value) 
			{
				// Number
				case ((int) MPTagTypes.Number):
					queryText = queryTextNumber;
					arguments.Add(new QueryParam(SyncConst.NumProperty.TableName, SyncConst.NumProperty.NumPropertyKey, PackPropertyQueryConst.PropertyKey));
					break;
				// String
				case ((int) MPTagTypes.Str):
					queryText = queryTextString;
					arguments.Add(new QueryParam(SyncConst.StrProperty.TableName, SyncConst.StrProperty.StrPropertyKey, PackPropertyQueryConst.PropertyKey));
					break;
				// Binary
				case ((int) MPTagTypes.Binary):
					queryText = queryTextBinary;
					arguments.Add(new QueryParam(SyncConst.BinaryProperty.TableName, SyncConst.BinaryProperty.BinPropertyKey, PackPropertyQueryConst.PropertyKey));
					break;
				default:
					// Any other integer type is rejected with the same bad-request error as a
					// missing type.
					throw new WebGateBadRequestException(string.Format(CultureStrings.ArgumentError, PackPropertyQueryConst.PropertyType));
			}

			PrepQuery prepQuery = new PrepQuery(queryText, arguments);	
			
			// Both values passed the checks above, so the non-nullable .Value is bound.
			prepQuery.Parameters.SetValue(PackPropertyQueryConst.PackID, packID.Value);
			prepQuery.Parameters.SetValue(PackPropertyQueryConst.PropertyKey, propertyKey.Value);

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
			// {3} writes the integer type code into the select list as a literal, and {4} aliases
			// the value column as PropertyValue. As a result, all three texts return the same
			// column names and differ only in their tables. This one goes from PACK to PROPERTYGRP
			// to NUMPROPERTY to NUMBERS, and each join also requires DELFLAG 0. A pack without a
			// property group, or without a property row for the key, yields an empty result.
			queryTextNumber = string.Format(
				" SELECT PACK.PACKID, PROPERTYGRP.PROPERTYGRPID,  " + 
				" {3} AS PropertyType, NUMBERS.NUMBERVALUE AS {4} " +
				" FROM PACK INNER JOIN   " + 
				" PROPERTYGRP ON PACK.PROPERTYGRPID = PROPERTYGRP.PROPERTYGRPID AND PROPERTYGRP.DELFLAG = 0 INNER JOIN   " + 
				" NUMPROPERTY ON PROPERTYGRP.PROPERTYGRPID = NUMPROPERTY.PROPERTYGRPID AND NUMPROPERTY.DELFLAG = 0 INNER JOIN   " + 
				" NUMBERS ON NUMPROPERTY.NUMBERID = NUMBERS.NUMBERID AND NUMBERS.DELFLAG = 0 " +
				" WHERE PACK.DELFLAG = 0 AND PACK.PACKID = {0}{1} AND NUMPROPERTY.NUMPROPERTYKEY = {0}{2} ",
				QueryParam.ParamsPref,
				PackPropertyQueryConst.PackID,
				PackPropertyQueryConst.PropertyKey,
				(int) MPTagTypes.Number,
				PackPropertyQueryConst.PropertyValue);

			// Same shape as the number text, going through STRPROPERTY to STRINGS and matching the
			// key on STRPROPERTYKEY.
			queryTextString = string.Format(
				" SELECT PACK.PACKID, PROPERTYGRP.PROPERTYGRPID,  " + 
				" {3} AS PropertyType, STRINGS.STRINGVALUE AS {4} " +
				" FROM PACK INNER JOIN  " + 
				" PROPERTYGRP ON PACK.PROPERTYGRPID = PROPERTYGRP.PROPERTYGRPID AND PROPERTYGRP.DELFLAG = 0 INNER JOIN  " + 
				" STRPROPERTY ON PROPERTYGRP.PROPERTYGRPID = STRPROPERTY.PROPERTYGRPID AND STRPROPERTY.DELFLAG = 0 INNER JOIN  " + 
				" STRINGS ON STRPROPERTY.STRINGID = STRINGS.STRINGID AND STRINGS.DELFLAG = 0 " +
				" WHERE PACK.DELFLAG = 0 AND PACK.PACKID = {0}{1} AND STRPROPERTY.STRPROPERTYKEY = {0}{2} ",
				QueryParam.ParamsPref,
				PackPropertyQueryConst.PackID,
				PackPropertyQueryConst.PropertyKey,
				(int) MPTagTypes.Str,
				PackPropertyQueryConst.PropertyValue);

			// Same shape again, going through BINPROPERTY to BINARYDATA, with BINPROPERTYKEY as
			// the key column.
			queryTextBinary = string.Format(
				" SELECT PACK.PACKID, PROPERTYGRP.PROPERTYGRPID,  " + 
				" {3} AS PropertyType, BINARYDATA.BINARYDATAVALUE AS {4} " +
				" FROM PACK INNER JOIN  " + 
				" PROPERTYGRP ON PACK.PROPERTYGRPID = PROPERTYGRP.PROPERTYGRPID AND PROPERTYGRP.DELFLAG = 0 INNER JOIN  " + 
				" BINPROPERTY ON PROPERTYGRP.PROPERTYGRPID = BINPROPERTY.PROPERTYGRPID AND BINPROPERTY.DELFLAG = 0 INNER JOIN  " + 
				" BINARYDATA ON BINPROPERTY.BINARYDATAID = BINARYDATA.BINARYDATAID AND BINARYDATA.DELFLAG = 0 " +
				" WHERE PACK.DELFLAG = 0 AND PACK.PACKID = {0}{1} AND BINPROPERTY.BINPROPERTYKEY = {0}{2} ",
				QueryParam.ParamsPref,
				PackPropertyQueryConst.PackID,
				PackPropertyQueryConst.PropertyKey,
				(int) MPTagTypes.Binary,
				PackPropertyQueryConst.PropertyValue);
		}
		#endregion
	}
}
