/*
 * Static helpers for a SQL Server CE data provider. They build select and update text, read column
 * metadata from information_schema, turn that metadata into typed SqlCeParameters, and map type
 * names between SQL, ADO.NET DbType and .NET types. FillColumnsType supplies the column info that
 * CreateParameter, FillParameterCollection and MarkRecordsAsRead use. FillParameterCollection must
 * run before FillParamsValue, which fills the created parameters by name. Every command comes from
 * CreateNewCommand, which joins the connection's open transaction. SqlCeExceptions are logged and
 * rethrown as MPDbException, and the only shared state is the read-only SAreaQueries table.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;
using System.Collections;

using QuaneRen.MP2003.Globals;

using Log = QuaneRen.Globals.Log;

namespace QuaneRen.MP2003.DataProviders.MSSqlCEDataProvider
{
	/// <summary>
	/// Holds no instance state, so every member is static and each call gets what it needs through
	/// its arguments or a ConnectionParam.
	/// </summary>
	internal sealed class MSSqlCEBaseHelper
	{
		#region Format Errors

		public static string FormatError(SqlCeException e){
			// Produces text such as "ExceptionType: System.Data.SqlServerCe.SqlCeException.
			// Message: ... . Source: ... . ", which is then passed to MPDbException.
			string msg = "ExceptionType: "+e.GetType().ToString()+
				". Message: "+e.Message+
				". Source: "+ e.Source+". ";
			return msg;
		}
		public static string FormatError(SqlCeException e, string userInfo){
			// Same text as the one-argument overload, with the caller's userInfo appended after
			// "Additional Info: ".
			string msg = "ExceptionType: "+e.GetType().ToString()+
				". Message: "+e.Message+
				". Source: "+ e.Source+". Additional Info: "+userInfo;
			return msg;
		}
		#endregion 


		#region Mark Records As Read
		/// <summary>
		/// Mark specified records in <see cref="sourceTable"/> as read
		/// </summary>
		public static void MarkRecordsAsRead(DataTable sourceTable, ConnectionParam cnParam){
			// An empty table returns before any command is created or any schema is read, so it is
			// a no-op even when the table has no primary key.
			if(sourceTable.Rows.Count==0)
				return;
			
			SqlCeCommand cmd = null;			
			SqlCeParameterCollection sqlParamList;
			
			DataColumn[] pkColumns;

			try{
				// The command is created inside the try, so a SqlCeException raised while joining
				// the transaction is wrapped like any other.
				cmd = CreateNewCommand(cnParam);
				sqlParamList = cmd.Parameters;
				
				pkColumns = sourceTable.PrimaryKey;
				// Rows can only be matched by primary key, so a table without one is logged and
				// rejected before any update runs.
				if(pkColumns.Length == 0){
					string err = string.Format(CultureStrings.ErrMarkRead, 
											sourceTable.TableName);
					Log.Write (err, Log.MessageType.Exception, null);
					throw new MPDbException (err);
				}
				
				// Column metadata is indexed by ordinal position below, so the DataTable's column
				// order must match the database's ordinal_position order for each key column to
				// get its own type.
				BaseColTypeInfo[] dbColTypes = FillColumnsType(sourceTable.TableName,cnParam);
				
				// The statement sets UPDATENUM to 1. For key columns ID and CODE on table GOODS
				// the loop produces "update GOODS set UPDATENUM=1 where ID=@ID and CODE=@CODE".
				StringBuilder commandText = new StringBuilder("update "
												+sourceTable.TableName +" set UPDATENUM=1 where ");
				
				bool addAND = false;
				for(int i=0; i<pkColumns.Length; i++){

					// The flag puts " and " between conditions and never before the first one.
					if(addAND)	commandText.Append(" and ");
					addAND = true;

					commandText.Append(pkColumns[i].ColumnName);
					commandText.Append("=@");
					commandText.Append(pkColumns[i].ColumnName);					
					
					// Add a parameter
					StringBuilder paramName = new StringBuilder("@");
					paramName.Append(pkColumns[i].ColumnName);
					
					BaseColTypeInfo colTypeInfo = dbColTypes[pkColumns[i].Ordinal];
					
					int size = colTypeInfo.MaxLength;
					// CHARACTER_MAXIMUM_LENGTH is null for non-character columns and becomes -1 in
					// FillColumnsType. It is clamped to 0 here because this constructor always
					// takes a size.
					if(size < 0){
						size = 0;
					}
					SqlCeParameter param;
					param = new SqlCeParameter(
							paramName.ToString(),
							colTypeInfo.DataType,
							size);
					
					if(colTypeInfo.hasPrecision){
						param.Precision = colTypeInfo.Precision;
						param.Scale = colTypeInfo.Scale;
					}

					// Parameters are added in the same order as pkColumns, so Parameters[i] later
					// matches pkColumns[i].
					sqlParamList.Add(param);
				}	// end for(int i=0; i<pkColumns.Length; i++)
				
				cmd.CommandText = commandText.ToString();
				// The command is prepared once and reused for every row, and only the parameter
				// values change between executions.
				cmd.Prepare();	
					
				foreach (DataRow dr in sourceTable.Rows) {
					for(int i=0; i<pkColumns.Length; i++){				
						// The value is read by the column's ordinal in the source row, the same
						// position used for its type above.
						cmd.Parameters[i].Value = dr[pkColumns[i].Ordinal];
					}
					cmd.ExecuteNonQuery();
				}// end foreach (DataRow dr in sourceTable.Rows)		
				
			}catch (SqlCeException sqlEx){
				// Only SqlCeException is wrapped here. The MPDbException thrown for a missing key
				// already passes through as is.
				string err = FormatError(sqlEx);
				Log.Write(sqlEx, null);
				throw new MPDbException(err, sqlEx);
			}//catch (SqlCeException sqlEx)
		}//MarkRecordsAsRead
		#endregion Mark Records As Read


		#region GetDirBuildQuery
		/// <summary>
		/// Return "select..." SQL-query which is the most
		/// frequently occured within <see cref="MP2003.DataProviders.MSSQLDataProvider.ClientDriverSQL"/> class.
		/// </summary>
		/// <param name="dirName">dir name. SQL statement will get data from this dir</param>
		/// <param name="condWhere">where clause for SQL statement</param>
		/// <param name="condOrder">order clause for SQL statement</param>
		/// <param name="saleAreaID">if saleAreaID is specified, DirCurrPos will also
		///		added to "where" condition
		///	</param>
		/// <returns>prepared "select..." statement with specified params</returns>
		public static string GetDirBuildQuery(string dirName, string condWhere, 
										string condOrder, string saleAreaID){
			// Passing 0 for topCount means the query gets no TOP clause.
			return GetDirBuildQuery(dirName, condWhere, condOrder, saleAreaID, 0);
		}//GetDirBuildQuery()
		/// <summary>
		/// Return "select..." SQL-query which is the most
		/// frequently occured within <see cref="MP2003.DataProviders.MSSQLDataProvider.ClientDriverSQL"/> class.
		/// </summary>
		/// <param name="dirName">dir name. SQL statement will get data from this dir</param>
		/// <param name="condWhere">where clause for SQL statement</param>
		/// <param name="condOrder">order clause for SQL statement</param>
		/// <param name="saleAreaID">if saleAreaID is specified, DirCurrPos will also added to "where" condition</param>
		/// <param name="topCount">if "0" - no <b>TOP</b> will be used in SQLquery<br/>
		///	if positive integer specified, <b>TOP X</b> will be aded to query, 
		///	where "X" is the number (topCount)</param>
		/// <returns>prepared "select..." statement with specified params</returns>
		public static string GetDirBuildQuery(string dirName, string condWhere, 
										string condOrder, string saleAreaID, int topCount){
			// The name is upper-cased because SAreaQueries is looked up with it, and the same
			// upper-cased name goes into the select text.
			dirName = dirName.ToUpper().Trim();
			condWhere = condWhere.Trim();
			condOrder = condOrder.Trim();
			// Every string argument is trimmed, so passing null for any of them throws
			// NullReferenceException before a query is built.
			saleAreaID = saleAreaID.Trim();
						
			bool saleAreaPartially = false;
			
			// An empty ID or "0" means no sale-area restriction, and the plain select branch is
			// used.
			if(saleAreaID.Length>0 && saleAreaID!="0"){
				saleAreaPartially = true;
			}
			
			string query ="";

			if( saleAreaPartially && SAreaQueries.ContainsKey(dirName) ){
				query = Convert.ToString(SAreaQueries[dirName]);
				// The stored query is a format string that gets saleAreaID as {0}. In this branch
				// topCount is ignored.
				query =string.Format(query, saleAreaID);
				
				if(condWhere.Trim().Length!=0){
					// The extra condition is appended with a leading "and", so the stored query
					// must already end inside a where clause.
					query += string.Format(" and ({0}) ",  condWhere);
				}
				
			}else{
			 //...else part of  "if (saleAreaPartially && SAreaQueries.ContainsKey(dirName))"
				if( topCount>0){
					// Example: dirName "goods", condWhere "price>0", condOrder "name", saleAreaID
					// "0" and topCount 5 give "select TOP 5 * from GOODS where (price>0) order by
					// name".
					query = string.Format("select TOP {0} * from {1}", topCount,dirName);
				}else{
					query = "select * from " + dirName;
				}
				if( condWhere.Length != 0){
					// The caller's condition is wrapped in parentheses so that any "or" in it
					// cannot mix with text added later.
					query = query + " where (" + condWhere + ")";
				}
			}
			// adding order condition
			if( condOrder.Length != 0){
				// The order clause is added in both branches, after any where condition.
				query = query +" order by "+condOrder;
			}
			return query;
		}//GetDirBuildQuery()
		#endregion GetDirBuildQuery
		#region GetColumn
		/// <summary>
		/// Searching through <see cref="cols"/> for column
		/// with name <see cref="colName"/>.
		/// </summary>
		/// <param name="cols">cols list where we wiil lookink for specified column</param>
		/// <param name="colName">desired column name</param>
		/// <exception cref="QuaneRen.MP2003.Globals.MPDbException"/>
		/// <returns>found column</returns>
		public static BaseColTypeInfo GetColumn(BaseColTypeInfo[] cols, string colName){
			foreach(BaseColTypeInfo col in cols){
				// The match ignores case and the first matching entry wins. If nothing matches,
				// the method throws instead of returning an empty value.
				if(String.Compare(col.fieldName, colName,true)==0){
					return col;
				} // if(String.Compare(col.ColumnName, colName,true)==0)
			}
			// if we are here - nothing was found
			throw new MPDbException(string.Format(CultureStrings.ColumnNotFound, colName));
		}// GetColumn()
		#endregion GetColumn
		#region FillParameterCollection+FillParamsValue
		/// <summary>
		/// Prepares paramList using information from <i>prepQuery</i> as source
		/// </summary>
		/// <param name="sqlParamList">Object which MUST be filled</param>
		/// <param name="prepQuery">Source object. It provides names, values 
		/// and params datatypes. Also it provides dirs involded in SQL query.
		/// Information about columns types (for its params) is taken
		/// from database schema</param>
		/// <param name="dbConnParam">Needed to access <b>database schema</b></param>
		/// <exception cref="MPDbException" />
		public static void FillParameterCollection(SqlCeParameterCollection sqlParamList,
							PrepQuery prepQuery, ConnectionParam dbConnParam){
			string err;
			
			// The schema is read once per dir that appears in the query, and each parameter is
			// typed from its own dir's columns.
			foreach(string dirName in prepQuery.Parameters.GetDirsList()){
				BaseColTypeInfo[] dbColTypes = FillColumnsType(dirName,dbConnParam);
	
				QueryParam[] dirParams = prepQuery.Parameters.GetParamList(dirName);
				foreach(QueryParam dirParam in dirParams){
					bool fldFound = false; 
					BaseColTypeInfo colTypeInfo = new BaseColTypeInfo();
					foreach(BaseColTypeInfo dbTypeItem in dbColTypes){
						// Field names are compared without regard to case, and the first matching
						// column supplies the type, size and precision.
						if(String.Compare(dbTypeItem.fieldName,dirParam.FieldName,true)==0){
							fldFound = true;
							colTypeInfo = dbTypeItem;
							break;
						}// if(dbTypeItem.fieldName == dirParam.FieldName)
					}// foreach(BaseColTypeInfo dbTypeItem in dbColTypes)
					
					if(!fldFound){
						err = string.Format(CultureStrings.DirColumnNotFound, 
							dirParam.FieldName,dirName);
						QuaneRen.MP2003.Globals.MPDbException dbEx = new QuaneRen.MP2003.Globals.MPDbException(err);
						Log.Write(dbEx, null);
						throw dbEx;
					}// if(!fldFound)
					
							
					// The parameter is named after ParamName rather than the column, so
					// FillParamsValue later looks the value up by ParamName.
					sqlParamList.Add(CreateParameter(colTypeInfo, dirParam.ParamName));
				} // foreach(QueryParam param in params)
			}// foreach(string dirName in prepQuery.Parameters.GetDirsList())

			////////////////////////////////////////////////////////////////////////////////////////
			//
			// add type-fixed parameters
			//
			////////////////////////////////////////////////////////////////////////////////////////
			BaseColTypeInfo typedColInfo;
			// Typed parameters get no schema lookup. Their type comes from the declared DbType, so
			// DbType must have a value, or Value throws InvalidOperationException.
			foreach(QueryParam qParam in prepQuery.Parameters.GetTypedParamList()){
				// BaseColTypeInfo is a value type. This one local is fully reassigned on each pass
				// before CreateParameter copies its data into a new parameter.
				typedColInfo.DataType = ConvertDbType(qParam.DbType.Value);
				typedColInfo.fieldName = null;
				// A Precision of 0 means precision and scale are not applied to the parameter.
				typedColInfo.hasPrecision = !(qParam.Precision==0);
				typedColInfo.MaxLength = qParam.Size;
				typedColInfo.ordinal = -1; // not relevant to typed parameters
				typedColInfo.Precision = qParam.Precision;
				typedColInfo.Scale = qParam.Scale;
				sqlParamList.Add(CreateParameter(typedColInfo, qParam.ParamName));
			}// foreach
		}// FillParameterCollection
		// fills Parameters with valuess taken from <i>prepQuery</i> object
		public static void FillParamsValue(SqlCeParameterCollection sqlParamList, 
				PrepQuery prepQuery){
			foreach(SqlCeParameter param in sqlParamList){
				// The first character, the "@" that CreateParameter added, is dropped. For
				// example, "@CODE" is looked up as "CODE".
				string fieldName = param.ParameterName.Substring(1,param.ParameterName.Length-1);
				try{
					param.Value = prepQuery.Parameters.GetValue(fieldName);
				}catch(ArgumentException argEx){
					string err = string.Format(CultureStrings.ErrSQLParamSearch, 
						fieldName, argEx.Message);
					Log.Write(err, Log.MessageType.Exception, null);
					// A missing value is reported with its parameter name, and the original
					// ArgumentException is kept as the inner exception.
					throw new MPDbException(err, argEx);
				}
			}// foreach
		}// FillParamsValue
		#endregion FillParameterCollection+FillParamsValue
		#region Create DB Parameter
		/// <summary>
		/// Creating instance of <see cref="SqlCeParameter"/> class using
		/// information
		/// in <see cref="colTypeInfo"/>
		/// </summary>
		/// <param name="colTypeInfo">Information about column</param>
		/// <returns>created <see cref="SqlCeParameter"/></returns>
		public static SqlCeParameter CreateParameter(BaseColTypeInfo colTypeInfo){
			// The column's own field name becomes the parameter name. It must not be null, which
			// is the case for the typed parameters built above.
			return CreateParameter(colTypeInfo, colTypeInfo.fieldName);
		}// CreateParameter(1)
		
		/// <summary>
		/// Creating instance of <see cref="SqlCeParameter"/> class using
		/// information in <see cref="colTypeInfo"/>
		/// </summary>
		/// <param name="colTypeInfo">Information about column</param>
		/// <param name="paramName">name of the parameter</param>
		/// <returns>created <see cref="SqlCeParameter"/></returns>
		public static SqlCeParameter CreateParameter(BaseColTypeInfo colTypeInfo, string paramName){
			SqlCeParameter param = null;
			
			// A negative MaxLength marks a column with no character length, so the parameter gets
			// no size. A MaxLength of 0, used for image columns, still takes the sized
			// constructor.
			if(colTypeInfo.MaxLength < 0){
				param = new SqlCeParameter("@"+paramName, colTypeInfo.DataType);
			}else{
				param = new SqlCeParameter("@"+paramName, colTypeInfo.DataType, colTypeInfo.MaxLength);
			}
			// Precision and scale are set only when the metadata carries both.
			if(colTypeInfo.hasPrecision){
				param.Precision = colTypeInfo.Precision;
				param.Scale = colTypeInfo.Scale;
			}
			return param;
		}// CreateParamater(2)
		#endregion Create DB Parameter
		#region Filling Column Type Info
		/// <summary>
		/// Filling array of <see cref="BaseColTypeInfo"/> for table 
		/// <see cref="tableName"/> using database schema accessed through 
		/// <see cref="cnParam"/>
		/// </summary>
		/// <exception cref="MPDbException">throws in case of errors while accessing DB</exception>
		public static BaseColTypeInfo[] FillColumnsType(string tableName,	ConnectionParam cnParam){
			try{
				SqlCeCommand cmd = CreateNewCommand(cnParam);
				// Rows are sorted by ordinal_position, so array index i is the column's zero-based
				// position. MarkRecordsAsRead relies on this when it indexes by
				// DataColumn.Ordinal.
				cmd.CommandText = 
					"select * from information_schema.columns where table_name=@tableName"+
					" order by ordinal_position";
				// The table name is passed as a parameter rather than joined into the text.
				SqlCeParameter tableNameParam = new SqlCeParameter("@tableName", SqlDbType.NVarChar);
				tableNameParam.Value = tableName;
				cmd.Parameters.Add(tableNameParam);
				DataTable schemaTable = new DataTable("SchemaCols");

				SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
				da.Fill(schemaTable);
				
				// An empty result means the table does not exist in the schema. This MPDbException
				// is not a SqlCeException, so it passes through the catch below unchanged.
				if(schemaTable.Rows.Count == 0){
					string err = string.Format(CultureStrings.ErrSchemaDirNotFound, 
										tableName);
					Log.Write(err, Log.MessageType.Exception, null);
					throw new MPDbException(err);
				}
				
				// The elements are value types, so each array slot starts zeroed and is filled in
				// place.
				BaseColTypeInfo[] cols = new BaseColTypeInfo[schemaTable.Rows.Count];
				for (int i=0; i<schemaTable.Rows.Count; i++){
					DataRow colDescr = schemaTable.Rows[i];

					cols[i].ordinal = i;
					cols[i].fieldName = Convert.ToString(colDescr["COLUMN_NAME"]).Trim();

					object size = colDescr["CHARACTER_MAXIMUM_LENGTH"];
					// GetSqlType throws MPDbException for a type name it does not know, and that
					// aborts the whole fill.
					SqlDbType dataType = GetSqlType( colDescr["data_type"].ToString());
					cols[i].DataType =  dataType;
					if (size is DBNull){
						// -1 is the marker for "no character length" that CreateParameter and
						// MarkRecordsAsRead check for.
						cols[i].MaxLength = -1;
					}else{
						if(dataType == SqlDbType.Image){
							// SQL-Server does not return proper value for "image" type
							// - it returns not correct number or zero 
							cols[i].MaxLength = 0;
						}else{
							cols[i].MaxLength = Convert.ToInt32 (size);
						}
					}

					object precision = colDescr["NUMERIC_PRECISION"];
					object scale = colDescr["NUMERIC_SCALE"];
					
					// Precision and scale are used only as a pair. If either is null, the column
					// is treated as having neither.
					if(precision is DBNull || scale is DBNull){
						cols[i].Precision = 0;
						cols[i].Scale = 0;	
						cols[i].hasPrecision = false;
					}else{
						// The values are converted through their string form into bytes, the type
						// that SqlCeParameter.Precision and Scale take.
						cols[i].Precision = Convert.ToByte(precision.ToString());
						cols[i].Scale = Convert.ToByte(scale.ToString());

						cols[i].hasPrecision = true;
					}
				}// for (int i=0; i<schemaTable.Rows.Count; i++)
				return cols;
			}catch(SqlCeException sqlEx){
				string err = FormatError(sqlEx);
				Log.Write(sqlEx, null);
				
				throw new MPDbException(err, sqlEx);
			}//try{} catch(SqlException sqlEx)
		}// FillColumnsType
		#endregion Filling Column Type Info
		#region Covert SQL types to .NET Datatype
		/// <summary>
		/// Converting SQL type to .NET type using method described 
		/// <see href="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpguide/html/cpconadonetdatatypetable.asp#cpconAdoNETDataTypeTable">here</see>.
		/// </summary>
		/// <param name="dbType">Any of supported SQL types</param>
		/// <exception cref="MPDbException" />
		/// <returns>.NET type</returns>
		public static Type GetTypeBySql(SqlDbType dbType){
			string err;
			
			switch(dbType){
				// Each SQL type maps to the .NET type that holds its values. For example, Money
				// and SmallMoney both map to Decimal, and Timestamp maps to byte[].
				case SqlDbType.BigInt:	return typeof (Int64);
				case SqlDbType.Binary:
				case SqlDbType.Image:
				case SqlDbType.VarBinary:
					return typeof (byte[]);
				case SqlDbType.Bit:		return typeof (Boolean);
				case SqlDbType.Char:
				case SqlDbType.NChar:
				case SqlDbType.NText:
				case SqlDbType.NVarChar:
				case SqlDbType.Text:
				case SqlDbType.VarChar:
					return typeof (String);
				case SqlDbType.DateTime:
				case SqlDbType.SmallDateTime: return typeof (DateTime);
				case SqlDbType.Decimal:	return typeof (Decimal);
				case SqlDbType.Float:	return typeof (Double);
				case SqlDbType.Int:		return typeof (Int32);
				case SqlDbType.Money:
				case SqlDbType.SmallMoney: 	return typeof (Decimal);
				case SqlDbType.Real:	return typeof (Single);
				case SqlDbType.SmallInt:return typeof (Int16);
				case SqlDbType.UniqueIdentifier: return typeof (Guid);
				case SqlDbType.Timestamp: return typeof (byte[]);
				case SqlDbType.TinyInt:	return typeof (Byte);
				case SqlDbType.Variant:	return typeof (Object);
				default:
					// Any SqlDbType not listed, such as Xml, is logged and rejected with
					// MPDbException.
					err = CultureStrings.UnknownFldType + dbType.ToString();
					Log.Write (err, Log.MessageType.Exception, null);
					throw new MPDbException (err);
			}// switch(dbType)
		}
		/// <summary>
		/// Converting SqlTypeName to SqlDbType.
		/// See list of base MS SQL-data types at 
		/// <see href="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/assetsql7/html/83ca63cc-bef1-4327-988a-f38a3a51e3d9.asp">this MSDN page</see>.
		/// </summary>
		/// <exception cref="MPDbException" />
		/// <returns>MS SQL data type</returns>
		public static SqlDbType GetSqlType(string typeName){
			// The comparison ignores case because the name is lower-cased each time, so "NVARCHAR"
			// and "nvarchar" both map to NVarChar.
			if(typeName.ToLower() == "bigint")
				return SqlDbType.BigInt;
			if(typeName.ToLower() == "binary")
				return (SqlDbType.Binary);
			if(typeName.ToLower() == "bit")
				return (SqlDbType.Bit);
			if(typeName.ToLower() == "char")
				return (SqlDbType.Char);
			if(typeName.ToLower() == "datetime")
				return (SqlDbType.DateTime);
			// "decimal" and "numeric" both map to Decimal.
			if(typeName.ToLower()=="decimal" || typeName.ToLower()=="numeric")
				return (SqlDbType.Decimal);
			if(typeName.ToLower() == "float")
				return (SqlDbType.Float);
			if(typeName.ToLower() == "image")
				return (SqlDbType.Image);
			if(typeName.ToLower() == "int")
				return (SqlDbType.Int);
			if(typeName.ToLower() == "money")
				return (SqlDbType.Money);
			if(typeName.ToLower() == "nchar")
				return (SqlDbType.NChar);
			if(typeName.ToLower() == "ntext")
				return (SqlDbType.NText);
			if(typeName.ToLower() == "nvarchar")
				return (SqlDbType.NVarChar);
			if(typeName.ToLower() == "real")
				return (SqlDbType.Real);
			if(typeName.ToLower() == "smalldatetime")
				return (SqlDbType.SmallDateTime);
			if(typeName.ToLower() == "smallint")
				return (SqlDbType.SmallInt);
			if(typeName.ToLower() == "smallmoney")
				return (SqlDbType.SmallMoney);
			if(typeName.ToLower() == "text")
				return (SqlDbType.Text);
			if(typeName.ToLower() == "timestamp")
				return (SqlDbType.Timestamp);
			if(typeName.ToLower() == "tinyint")
				return (SqlDbType.TinyInt);
			if(typeName.ToLower() == "uniqueidentifier")
				return (SqlDbType.UniqueIdentifier);
			if(typeName.ToLower() == "varbinary")
				return (SqlDbType.VarBinary);
			if(typeName.ToLower() == "varchar")
				return (SqlDbType.VarChar);
			if(typeName.ToLower() == "variant")
				return (SqlDbType.Variant);

			// No null check is made. A name outside the list is logged and rejected with
			// MPDbException.
			string err = CultureStrings.UnknownFldType + typeName;
			Log.Write (err, Log.MessageType.Exception, null);
			throw new MPDbException (err);
		}// GetSqlType
		#endregion Covert SQL types to .NET Datatype
		#region Create New Command
		/// <summary>
		/// returns new <see cref="SqlCeCommand"/> binded to
		/// <see cref="cnParam.dbConn"/>.
		/// </summary>
		/// <exception cref="MPDbException" />
		/// <returns>new <see cref="SqlCeCommand"/> binded to
		/// <see cref="cnParam.dbConn"/></returns>
		public static SqlCeCommand CreateNewCommand(ConnectionParam cnParam){
			SqlCeCommand cmd;
			try{
				// The command always belongs to cnParam.dbConn. The connection's state is not
				// checked here.
				cmd = cnParam.dbConn.CreateCommand();
				// The transaction is attached only when inTransaction is set. Otherwise the
				// command runs outside any transaction.
				if(cnParam.inTransaction){
					cmd.Transaction = cnParam.dbTrans;
				}
				return cmd;
			}catch(SqlCeException sqlEx){
				string err = FormatError(sqlEx);
				Log.Write(sqlEx, null);
				
				throw new MPDbException(err, sqlEx);
			}//try{} catch(SqlException sqlEx)
		}//CreateNewCommand
		/// <summary>
		/// Updates <see cref="cmd"/> to specified transaction state
		/// </summary>
		/// <param name="cmd">Command which needs to be updated</param>
		/// <param name="cnParam">Contains info about connection and transaction state</param>
		public static void UpdateCommand(SqlCeCommand cmd, ConnectionParam cnParam){
			try{
				// The transaction is only ever assigned here, never cleared, so a command already
				// in a transaction keeps it when inTransaction is false.
				if(cnParam.inTransaction){
					cmd.Transaction = cnParam.dbTrans;
				}
			}catch(SqlCeException sqlEx){
				string err = FormatError(sqlEx);
				Log.Write(sqlEx, null);
				throw new MPDbException(err, sqlEx);
			}//try{} catch(SqlException sqlEx)
		}//UpdateCommand
		#endregion Create New Command
		#region Get Query For Log
		public static string GetQueryForLog(SqlCeCommand cmd){
			// Example result: "SQL statement: update T set UPDATENUM=1 where ID=@ID.Values:
			// @ID=5;". There is no space before "Values".
			StringBuilder builder = new StringBuilder(
					"SQL statement: " + cmd.CommandText+".");
			
			SqlCeParameterCollection sqlParamList = cmd.Parameters;
			// A command with no parameters is logged as its text alone.
			if(sqlParamList.Count == 0){
				return builder.ToString();
			}
			builder.Append("Values: ");
			foreach(SqlCeParameter sqlParam in sqlParamList){
				builder.Append(sqlParam.ParameterName + "=");
				// A null value is written as "<null>". A DBNull value's ToString returns an empty
				// string, so it shows as nothing after "=".
				if(sqlParam.Value != null){
					builder.Append(sqlParam.Value.ToString()+";");
				}else{
					builder.Append("<null>;");
				}
			}
			return builder.ToString();
		}
		#endregion Get Query For Log
		#region CheckSchema	
		/// <summary>
		/// By comparing on <b>name</b><br/>
		/// checks corresponding of input <i>inputDirSchema</i> and <i>dbTableSchema</i>
		/// </summary>
		/// <param name="dbTableSchema">Dir schema got from database</param>
		/// <param name="inputDirSchema">Dir schema got from input stream</param>
		/// <exception cref="MPDbException" />
		public static void CheckSchema(DataTable dbTableSchema, DataTable inputDirSchema){
			string err;
			// The column count and table name must both match exactly. The name comparison uses
			// string inequality, which is case-sensitive.
			if(dbTableSchema.Columns.Count!=inputDirSchema.Columns.Count ||
				dbTableSchema.TableName != inputDirSchema.TableName){
				
				err = string.Format(CultureStrings.ErrTableMapping, 
											 inputDirSchema.TableName, dbTableSchema.TableName);
				Log.Write(err, Log.MessageType.Exception, null);
				throw new MPDbException(err);
			}
	
			// With equal counts, finding every database column in the input means both tables have
			// the same column names. Column order and types are not compared.
			foreach( DataColumn dbCol in dbTableSchema.Columns){
				if(inputDirSchema.Columns[dbCol.ColumnName]==null){
					err = string.Format(CultureStrings.InputColAbsent, 
						inputDirSchema.TableName, dbCol.ColumnName);
					Log.Write(err, Log.MessageType.Exception, null);
					throw new MPDbException(err);
				}
			}
		}// CheckSchema()
		#endregion CheckSchema	
		#region ConvertDbType
		/// <summary>
		/// Converting <see cref="DbType"/> to <see cref="SqlDbType"/>
		/// </summary>
		/// <exception cref="MPDbException" />
		/// <returns>MS SQL data type</returns>
		public static SqlDbType ConvertDbType(DbType dbType){
			string err;
			// Each DbType maps to the closest SqlDbType. Byte, SByte and Int16 all map to
			// SmallInt.
			switch(dbType){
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
					// Unlisted DbTypes, for example Date, Object or the unsigned integers, are
					// logged and rejected with MPDbException.
					err = string.Format(CultureStrings.DbTypeNotSupported, dbType.ToString());
					Log.Write(err, Log.MessageType.Exception, null);
					throw new MPDbException(err);
			}//switch(dbType)
		}// ConvertDbType()
		#endregion ConvertDbType

		
		#region Hashtables
		// path to the partitial dirs information. which needs for queries with sarea query
		// that is build in 'build' method
		/// Query to obtain '0' sale area query, where '0' represents the saleAreaID
		/// and {0} represents the relationship column name
		/// <example> 
		/// Query for creating partial dirs: <br/>
		/// Example: <b>"select code from objstru where parentid in (:0:)"</b>
		///	</example>
		static readonly Hashtable	SAreaQueries = DBConst.GetSAreaQueries();
		#endregion Hashtables
	}//class MSSqlCEBaseHelper
}//namespace QuaneRen.MP2003.DataProviders.MSSqlCEDataProvider
