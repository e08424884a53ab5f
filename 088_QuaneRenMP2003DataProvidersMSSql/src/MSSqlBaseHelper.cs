/*
 * Builds and runs SQL Server commands for tables ("directories") whose column types are read from
 * the information schema. FillColumnsType is the hub: it turns INFORMATION_SCHEMA.COLUMNS rows
 * into BaseColTypeInfo entries, which MarkRecordsAsRead, FillParameterCollection and
 * CreateParameter turn into typed SqlParameters. Commands come from CreateNewCommand, which
 * applies the shared ConnectionParam's timeout and open transaction, so every helper runs inside
 * the caller's transaction. A prepared query is used in two steps: FillParameterCollection
 * declares the parameters once, then FillParamsValue copies current values in before each run. SQL
 * errors are logged, formatted with FormatError and rethrown as MPDbException.
 */
using System;
using System.Data;
using System.Collections;
using System.Text;
using System.Data.SqlClient;

using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DataProviders.MSSqlDataProvider
{
	#region class definition
	internal sealed class MSSqlBaseHelper
	{
		/// <summary>
		/// Per-directory query templates, loaded once when the class is first used;
		/// GetDirBuildQuery looks them up by the upper-cased directory name and fills {0} with the
		/// sale area id.
		/// </summary>
		static readonly Hashtable SAreaQueries = DBConst.GetSAreaQueries();
	
		/// <summary>
		/// Short diagnostic text for logs: type, message, source, state and procedure, one per
		/// line.
		/// </summary>
		public static string FormatError(SqlException e)
		{
			string str;

			str =
				"ExceptionType: " + e.GetType().ToString() + Environment.NewLine +
				"Message: " + e.Message + Environment.NewLine +
				"Source: " + e.Source + Environment.NewLine +
				"State: " + e.State + Environment.NewLine +
				"Procedure: " + e.Procedure;

			return str;
		}

		/// <summary>
		/// Same as the short form, plus the server error number, HRESULT and caller-supplied
		/// context at the end.
		/// </summary>
		public static string FormatError(SqlException e, string userInfo)
		{
			string str;

			str =
				"ExceptionType: " + e.GetType().ToString() + Environment.NewLine +
				"Message: " + e.Message + Environment.NewLine +
				"Source: " + e.Source + Environment.NewLine +
				"Error type number: " + e.Number + Environment.NewLine + 
				"HRESULT: " + e.ErrorCode + Environment.NewLine + 
				"State: " + e.State + Environment.NewLine + 
				"Procedure: " + e.Procedure + Environment.NewLine +
				"Additional Info: " + userInfo;

			return str;
		}

		/// <summary>
		/// Sets UPDATENUM=1 on every row of the database table that matches a row of sourceTable by
		/// primary key, one prepared statement executed once per row.
		/// </summary>
		public static void MarkRecordsAsRead(DataTable sourceTable, ConnectionParam cnParam)
		{
			SqlCommand dbCommand = null;

			// Nothing to mark, so no command or schema query is made.
			if(sourceTable.Rows.Count == 0)
			{
				return;
			}

			try
			{
				dbCommand = CreateNewCommand(cnParam);

				SqlParameterCollection paramColl = dbCommand.Parameters;

				DataColumn[] primKeys = sourceTable.PrimaryKey;
				// Without a primary key rows can't be matched, so the call fails instead of
				// updating the whole table.
				if(primKeys.Length == 0)
				{
					string str = String.Format(CultureStrings.ErrMarkRead, sourceTable.TableName);
					QuaneRen.Globals.Log.Write(str, QuaneRen.Globals.Log.MessageType.Error);
					throw new MPDbException(str);
				}

				// Schema is indexed by DataColumn.Ordinal below, so sourceTable's columns must be
				// in the same order as the database table's ordinal_position.
				BaseColTypeInfo[] cols = FillColumnsType(sourceTable.TableName, cnParam);
				StringBuilder buildQuery = new StringBuilder("update " + sourceTable.TableName + " set UPDATENUM=1 where ");

				// Builds e.g. "update T set UPDATENUM=1 where A=@A and B=@B" for keys A and B; the
				// flag puts " and " only between terms.
				bool appendAndOper = false;
				for(int i = 0; i < primKeys.Length; i++)
				{
					if(appendAndOper)
					{
						buildQuery.Append(" and ");
					}
					appendAndOper = true;
				
					buildQuery.Append(primKeys[i].ColumnName);
					buildQuery.Append("=@");
					buildQuery.Append(primKeys[i].ColumnName);

					StringBuilder buildParamName = new StringBuilder("@");
					buildParamName.Append(primKeys[i].ColumnName);

					BaseColTypeInfo engineColType = cols[primKeys[i].Ordinal];

					int maxLength = engineColType.MaxLength;
					// Non-character columns come back with MaxLength -1; size 0 is passed instead
					// so the three-argument constructor is still used.
					if(maxLength < 0)
					{
						maxLength = 0;
					}

					SqlParameter newParam = new SqlParameter(buildParamName.ToString(), engineColType.DataType, maxLength);

					if(engineColType.hasPrecision) 
					{
						newParam.Precision = engineColType.Precision;
						newParam.Scale = engineColType.Scale;
					}

					paramColl.Add(newParam);
				}
			
				dbCommand.CommandText = buildQuery.ToString();
				// Parameters are added in key order, so index i below lines up with primKeys[i].
				dbCommand.Prepare();

				foreach(DataRow curRow in sourceTable.Rows)
				{
					for(int i = 0; i < primKeys.Length; i++)
					{
						// Only values change per row; the prepared text and parameter types are
						// reused.
						dbCommand.Parameters[i].Value = curRow[primKeys[i].Ordinal];
					}

					dbCommand.ExecuteNonQuery();
				}
			}
			catch (SqlException eSql)
			{
				string errDesc = MSSqlBaseHelper.FormatError(eSql);

				QuaneRen.Globals.Log.Write(eSql);
				throw new MPDbException(errDesc, eSql);
			}
		}

		/// <summary>
		/// Same as the full overload with no TOP limit.
		/// </summary>
		public static string GetDirBuildQuery(string dirName, string condWhere, string condOrder, string saleAreaID)
		{
			return GetDirBuildQuery(dirName, condWhere, condOrder, saleAreaID, 0);
		}
		
		/// <summary>
		/// Builds a select over a directory; all four strings must be non-null since each is
		/// trimmed first.
		/// </summary>
		public static string GetDirBuildQuery(string dirName, string condWhere, string condOrder, string saleAreaID, int topCount)
		{
			dirName = dirName.ToUpper().Trim();
			condWhere = condWhere.Trim();
			condOrder = condOrder.Trim();
			saleAreaID = saleAreaID.Trim();

			bool useSaleAreaID = false;

			// An empty id or "0" means no sale area filter.
			if ((saleAreaID.Length > 0) && (saleAreaID != "0"))
			{
				useSaleAreaID = true;
			}

			string query = "";

			// With a sale area and a stored template the template replaces the plain select; e.g.
			// id "12" fills {0} with 12.
			if(useSaleAreaID && SAreaQueries.ContainsKey(dirName))
			{
				query = Convert.ToString(SAreaQueries[dirName]);
				query = String.Format(query, saleAreaID);

				if(condWhere.Trim().Length != 0)
				{
					// The extra condition is joined with "and", so it attaches to the condition
					// the template already ends with; TOP is ignored on this path.
					query += String.Format(" and ({0}) ", condWhere);
				}
			}
			else
			{
				// E.g. dirName " goods ", topCount 5, condWhere "x>1" gives "select TOP 5 * from
				// GOODS where (x>1)".
				if (topCount>0)
				{
					query = String.Format("select TOP {0} * from {1}", topCount, dirName);
				}
				else
				{
					query = "select * from " + dirName;
				}

				if (condWhere.Length != 0)
				{
					query = query + " where (" + condWhere + ")";
				}
			}

			// Ordering is appended on both paths, after any where text.
			if (condOrder.Length != 0)
			{
				query = query + " order by " + condOrder;
			}

			return query;
		}
		
		/// <summary>
		/// Case-insensitive name lookup returning the first match; throws MPDbException if no
		/// column has that name.
		/// </summary>
		public static BaseColTypeInfo GetColumn(BaseColTypeInfo[] cols, string colName)
		{
			foreach (BaseColTypeInfo curCol in cols)
			{
				if (String.Compare(curCol.fieldName, colName, true) == 0)
				{
					return curCol;
				}
			}

			throw new MPDbException(String.Format(CultureStrings.ColumnNotFound, colName));
		}

		/// <summary>
		/// Declares a SqlParameter for each query parameter: field-bound ones take the type of
		/// their directory column, typed ones take their declared DbType, size and precision.
		/// </summary>
		public static void FillParameterCollection(SqlParameterCollection sqlParamList,
			PrepQuery prepQuery, ConnectionParam dbConnParam)
		{
			foreach (string dirName in prepQuery.Parameters.GetDirsList())
			{
				// The schema is queried once per directory, not once per parameter.
				BaseColTypeInfo[] cols = FillColumnsType(dirName, dbConnParam);

				QueryParam[] paramList = prepQuery.Parameters.GetParamList(dirName);

				foreach (QueryParam curParam in paramList)
				{
					BaseColTypeInfo found = new BaseColTypeInfo();

					bool isFound = false;

					// Case-insensitive match of the parameter's field name against the directory's
					// columns.
					foreach (BaseColTypeInfo colTypeInfo in cols)
					{
						if(String.Compare(colTypeInfo.fieldName, curParam.FieldName, true) == 0)
						{
							isFound = true;
							found = colTypeInfo;
							break;
						}
					}

					if(!isFound)
					{
						string errMessage = String.Format(CultureStrings.DirColumnNotFound,
																			curParam.FieldName, dirName);
						MPDbException exc = new MPDbException(errMessage);
						QuaneRen.Globals.Log.Write(exc);

						throw exc;
					}

					// The parameter is named after ParamName, not the column, so several
					// parameters may bind to one column.
					sqlParamList.Add(CreateParameter(found, curParam.ParamName));
				}
			}

			foreach(QueryParam curParam in prepQuery.Parameters.GetTypedParamList())
			{
				// A column description is built by hand; ordinal -1 and null fieldName mark it as
				// not tied to any table column.
				BaseColTypeInfo tmColType;
				tmColType.DataType = ConvertDbType(curParam.DbType.Value);
				tmColType.fieldName = null;
				// A precision of 0 means none was given, so Precision and Scale stay unset on the
				// parameter.
				tmColType.hasPrecision = curParam.Precision != 0;
				tmColType.MaxLength = curParam.Size;
				tmColType.ordinal = -1;
				tmColType.Precision = curParam.Precision;
				tmColType.Scale = curParam.Scale;
					
				sqlParamList.Add(CreateParameter(tmColType, curParam.ParamName));
			}
		}

		/// <summary>
		/// Copies current values from prepQuery into each declared parameter, matching by name
		/// without its first character.
		/// </summary>
		public static void FillParamsValue(SqlParameterCollection sqlParamList, PrepQuery prepQuery)
		{
			foreach (SqlParameter sqlParam in sqlParamList)
			{
				// Drops the leading '@' added by CreateParameter, e.g. "@ID" becomes "ID".
				string curParam = sqlParam.ParameterName.Substring(1, sqlParam.ParameterName.Length - 1);

				try
				{
					Object objVal = prepQuery.Parameters.GetValue(curParam);

					// A null value is sent as DBNull so the parameter still carries a value.
					if(objVal == null)
					{
						sqlParam.Value = System.DBNull.Value;
					}
					else
					{
						sqlParam.Value = objVal;
					}
				}
				catch(ArgumentException e)
				{
					string str = String.Format(CultureStrings.ErrSQLParamSearch, curParam, e.Message);
						
					QuaneRen.Globals.Log.Write(str, QuaneRen.Globals.Log.MessageType.Error);
					
					throw new MPDbException(str, e);
				}
			}
		}

		/// <summary>
		/// Names the parameter after the column itself.
		/// </summary>
		public static SqlParameter CreateParameter(BaseColTypeInfo colTypeInfo)
		{
			return CreateParameter(colTypeInfo, colTypeInfo.fieldName);
		}

		public static SqlParameter CreateParameter(BaseColTypeInfo colTypeInfo, string paramName)
		{
			SqlParameter newParam = null;

			// Negative MaxLength (no character length) uses the constructor without a size.
			if(colTypeInfo.MaxLength < 0)
			{
				newParam = new SqlParameter("@" + paramName,
					 colTypeInfo.DataType);
			}
			else
			{
				newParam = new SqlParameter("@" + paramName,
					 colTypeInfo.DataType, colTypeInfo.MaxLength);
			}

			if(colTypeInfo.hasPrecision) 
			{
				newParam.Precision = colTypeInfo.Precision; 
				newParam.Scale = colTypeInfo.Scale; 
			}

			return newParam;
		}

		/// <summary>
		/// Reads the table's columns in ordinal_position order and returns one BaseColTypeInfo per
		/// column, with zero-based ordinal equal to its array index.
		/// </summary>
		public static BaseColTypeInfo[] FillColumnsType(string tableName, ConnectionParam cnParam)
		{
			try
			{
				SqlCommand dbCommand = CreateNewCommand(cnParam);

				// Filters by table name only; the name is passed as a parameter, with DBNull for
				// null.
				dbCommand.CommandText = "select * from information_schema.columns where table_name=@tableName order by ordinal_position"; 
				dbCommand.Parameters.AddWithValue("@tableName", (object)tableName ?? System.DBNull.Value);
				DataTable tmp = new DataTable("SchemaCols");
				SqlDataAdapter da = new SqlDataAdapter(dbCommand);
				da.Fill(tmp);

				// No rows means the table isn't known to the database, which is treated as an
				// error.
				if(tmp.Rows.Count == 0)
				{
					string errMessage = String.Format(CultureStrings.ErrSchemaDirNotFound, tableName);

					QuaneRen.Globals.Log.Write(errMessage, QuaneRen.Globals.Log.MessageType.Error);
					throw new MPDbException(errMessage);
				}

				BaseColTypeInfo[] result = new BaseColTypeInfo[tmp.Rows.Count];

				for(int i = 0; i < tmp.Rows.Count; i++)
				{
					DataRow curRow = tmp.Rows[i];

					result[i].ordinal = i;
					result[i].fieldName = Convert.ToString(curRow["COLUMN_NAME"]).Trim();

					Object maxLength = curRow["CHARACTER_MAXIMUM_LENGTH"];
					
					// Non-character columns have no maximum length; -1 marks that for
					// CreateParameter and MarkRecordsAsRead.
					if(maxLength is System.DBNull)
					{
						result[i].MaxLength = -1;
					}
					else
					{
						result[i].MaxLength = Convert.ToInt32(maxLength);
					}

					// Unknown type names throw from GetSqlType, so one unsupported column fails
					// the whole call.
					SqlDbType dbType = GetSqlType(curRow["data_type"].ToString());

					result[i].DataType = dbType;

					Object precision = curRow["NUMERIC_PRECISION"];
					Object scale = curRow["NUMERIC_SCALE"];
					
					// Precision is recorded only when both precision and scale are present;
					// otherwise both are 0 and hasPrecision is false.
					if (precision is System.DBNull || scale is System.DBNull)
					{
						result[i].Precision = 0;
						result[i].Scale = 0;
						result[i].hasPrecision = false;
					}
					else
					{
						result[i].Precision = Convert.ToByte(precision);
						result[i].Scale = Convert.ToByte(scale);
						result[i].hasPrecision = true;
					}
				}

				return result;
			}
			catch (SqlException eSql)
			{
				string errDesc = MSSqlBaseHelper.FormatError(eSql);

				QuaneRen.Globals.Log.Write(eSql);
				throw new MPDbException(errDesc, eSql);
			}
		}

		/// <summary>
		/// Maps a SqlDbType to the CLR type used for its values; any type not listed, including
		/// Date and Xml that GetSqlType can return, is logged and throws.
		/// </summary>
		public static Type GetTypeBySql(SqlDbType dbType)
		{
			switch(dbType)
			{
				case SqlDbType.Char:
				case SqlDbType.NChar:
				case SqlDbType.NText:
				case SqlDbType.NVarChar:
				case SqlDbType.Text:
				case SqlDbType.VarChar:
					return typeof(String);
				case SqlDbType.BigInt:
					return typeof(Int64);
				case SqlDbType.Int:
					return typeof(Int32);
				case SqlDbType.SmallInt:
					return typeof(Int16);
				case SqlDbType.TinyInt:
					return typeof(Byte);
				case SqlDbType.Timestamp:
					return typeof(Byte[]);
				case SqlDbType.Bit:
					return typeof(Boolean);
				case SqlDbType.DateTime:
					return typeof(DateTime);
				case SqlDbType.Decimal:
					return typeof(Decimal);
				case SqlDbType.Float:
					return typeof(Double);
				case SqlDbType.Money:
					return typeof(Decimal);
				case SqlDbType.Real:
					return typeof(Single);
				case SqlDbType.SmallDateTime:
					return typeof(DateTime);
				case SqlDbType.SmallMoney:
					return typeof(Decimal);
				case SqlDbType.UniqueIdentifier:
					return typeof(Guid);
				case SqlDbType.Binary:
				case SqlDbType.Image:
				case SqlDbType.VarBinary:
					return typeof(Byte[]);
				case SqlDbType.Variant:
					return typeof(Object);
				default:
					{
						string summary = CultureStrings.UnknownFldType + dbType.ToString();

						QuaneRen.Globals.Log.Write(summary, QuaneRen.Globals.Log.MessageType.Error);		

						throw new MPDbException(summary);
					}
			}
		}

		/// <summary>
		/// Case-insensitive mapping from an information-schema data_type name to SqlDbType;
		/// "numeric" shares Decimal, and "variant" or "sql_variant" give Variant.
		/// </summary>
		public static SqlDbType GetSqlType(string typeName)
		{
			if (typeName.ToLower() == "bigint") {return SqlDbType.BigInt;}
			if (typeName.ToLower() == "binary") {return SqlDbType.Binary;}
			if (typeName.ToLower() == "bit") {return SqlDbType.Bit;}
			if (typeName.ToLower() == "char") {return SqlDbType.Char;}
			if (typeName.ToLower() == "date") {return SqlDbType.Date;}
			if (typeName.ToLower() == "datetime") {return SqlDbType.DateTime;}
			if (typeName.ToLower() == "decimal") {return SqlDbType.Decimal;}
			if (typeName.ToLower() == "float") {return SqlDbType.Float;}
			if (typeName.ToLower() == "image") {return SqlDbType.Image;}
			if (typeName.ToLower() == "int") {return SqlDbType.Int;}
			if (typeName.ToLower() == "money") {return SqlDbType.Money;}
			if (typeName.ToLower() == "nchar") {return SqlDbType.NChar;}
			if (typeName.ToLower() == "ntext") {return SqlDbType.NText;}
			if (typeName.ToLower() == "numeric") {return SqlDbType.Decimal;}
			if (typeName.ToLower() == "nvarchar") {return SqlDbType.NVarChar;}
			if (typeName.ToLower() == "real") {return SqlDbType.Real;}
			if (typeName.ToLower() == "smalldatetime") {return SqlDbType.SmallDateTime;}
			if (typeName.ToLower() == "smallint") {return SqlDbType.SmallInt;}
			if (typeName.ToLower() == "smallmoney") {return SqlDbType.SmallMoney;}
			if (typeName.ToLower() == "text") {return SqlDbType.Text;}
			if (typeName.ToLower() == "timestamp") {return SqlDbType.Timestamp;}
			if (typeName.ToLower() == "tinyint") {return SqlDbType.TinyInt;}
			if (typeName.ToLower() == "uniqueidentifier") {return SqlDbType.UniqueIdentifier;}
			if (typeName.ToLower() == "varbinary") {return SqlDbType.VarBinary;}
			if (typeName.ToLower() == "varchar") {return SqlDbType.VarChar;}
			if (typeName.ToLower() == "xml") {return SqlDbType.Xml;}
			if (typeName.ToLower() == "variant" || typeName.ToLower() == "sql_variant") {return SqlDbType.Variant;} 
			// Reached only when no name matched; the unknown name is logged and thrown.
			string summary = CultureStrings.UnknownFldType + typeName;
    		QuaneRen.Globals.Log.Write(summary, QuaneRen.Globals.Log.MessageType.Error);		
			throw new MPDbException(summary);
		}

		/// <summary>
		/// Every command made here uses the shared connection and timeout, and joins the open
		/// transaction when inTransaction is set.
		/// </summary>
		public static SqlCommand CreateNewCommand(ConnectionParam cnParam)
		{
			try
			{
				SqlCommand dbCommand = cnParam.dbConn.CreateCommand();
				dbCommand.CommandTimeout = cnParam.dbTimeout;

				if (cnParam.inTransaction)
				{
					dbCommand.Transaction = cnParam.dbTrans;
				}

				return dbCommand;
			}
			catch (SqlException eSql)
			{
				string errDesc = MSSqlBaseHelper.FormatError(eSql);

				QuaneRen.Globals.Log.Write(eSql);
				throw new MPDbException(errDesc, eSql);
			}
		}

		/// <summary>
		/// Applies the same timeout and transaction rules to a command made elsewhere, so it
		/// matches commands from CreateNewCommand.
		/// </summary>
		public static void UpdateCommand(SqlCommand cmd, ConnectionParam cnParam)
		{
			try
			{
				cmd.CommandTimeout = cnParam.dbTimeout;

				if (cnParam.inTransaction)
				{
					cmd.Transaction = cnParam.dbTrans;
				}
			}
			catch (SqlException eSql)
			{
				string errDesc = MSSqlBaseHelper.FormatError(eSql);

				QuaneRen.Globals.Log.Write(eSql);
				throw new MPDbException(errDesc, eSql);
			}
		}

		public static string GetQueryForLog(SqlCommand cmd)
		{
			StringBuilder buildError = new StringBuilder("SQL statement: " + cmd.CommandText + Environment.NewLine);

			SqlParameterCollection paramList = cmd.Parameters;
			// Without parameters only the statement line is returned.
			if(paramList.Count == 0)
			{
				return buildError.ToString();
			}
		
			buildError.Append("Values: ");
			foreach(SqlParameter curParam in paramList)
			{
				buildError.Append(curParam.ParameterName + "=");
				if(curParam.Value != null)
				{
					buildError.Append(curParam.Value.ToString() + ";");
				}
				else
				{				
					buildError.Append("<null>;");
				}
			}

			return buildError.ToString();
		}

		// Служебные функции
		/* проверка двух схем на сходство */
		public static void CheckSchema(DataTable dbTableSchema, DataTable inputDirSchema)
		{
			// Table names are compared exactly and column counts must match before names are
			// checked.
			if((dbTableSchema.Columns.Count != inputDirSchema.Columns.Count) ||
				(dbTableSchema.TableName != inputDirSchema.TableName))
			{
				string str = String.Format(CultureStrings.ErrTableMapping, inputDirSchema.TableName, dbTableSchema.TableName);

				QuaneRen.Globals.Log.Write(str, QuaneRen.Globals.Log.MessageType.Error);
				
				throw new MPDbException(str);
			}
			
			// Since counts are equal, finding every database column in the input means both tables
			// have the same column names.
			foreach (DataColumn curCol in dbTableSchema.Columns)
			{
				if(inputDirSchema.Columns[curCol.ColumnName] == null)
				{
					string str = String.Format(CultureStrings.InputColAbsent, inputDirSchema.TableName, curCol.ColumnName);

					QuaneRen.Globals.Log.Write(str, QuaneRen.Globals.Log.MessageType.Error);
					throw new MPDbException(str);
				}	
			}
		}

		/// <summary>
		/// Maps a generic DbType to a SqlDbType for typed query parameters; Byte and SByte both
		/// become SmallInt, and any unlisted type is logged and throws.
		/// </summary>
		public static SqlDbType ConvertDbType(DbType dbType)
		{
			switch(dbType)
			{
				case DbType.AnsiString:
					return SqlDbType.VarChar;
				case DbType.AnsiStringFixedLength:
					return SqlDbType.Char;
				case DbType.Binary:
					return SqlDbType.Binary;
				case DbType.Boolean:
					return SqlDbType.Bit;
				case DbType.Byte:
					return SqlDbType.SmallInt;
				case DbType.Currency:
					return SqlDbType.Money;
				case DbType.DateTime:
					return SqlDbType.DateTime;
				case DbType.Decimal:
					return SqlDbType.Decimal;
				case DbType.Double:
					return SqlDbType.Float;
				case DbType.Guid:
					return SqlDbType.UniqueIdentifier;
				case DbType.Int16:
					return SqlDbType.SmallInt;
				case DbType.Int32:
					return SqlDbType.Int;
				case DbType.Int64:
					return SqlDbType.BigInt;
				case DbType.SByte:
					return SqlDbType.SmallInt;
				case DbType.Single:
					return SqlDbType.Real;
				case DbType.String:
					return SqlDbType.NVarChar;
				case DbType.StringFixedLength:
					return SqlDbType.NChar;
				case DbType.Xml:
					return SqlDbType.Xml;
				default:
				{
					string strErr = String.Format(CultureStrings.DbTypeNotSupported, dbType.ToString());
					
					QuaneRen.Globals.Log.Write(strErr, QuaneRen.Globals.Log.MessageType.Error);
					
					throw new MPDbException(strErr);
				}
			}
		}
	}
	#endregion
}
