/*
 * Static helpers for a Firebird data provider. They build SELECT text for reference tables, read
 * column type metadata from the rdb$ system tables, turn that metadata into FbParameter objects,
 * fill in parameter values, and format errors and queries for logging. FillColumnsType is the hub:
 * MarkRecordsAsRead and FillParameterCollection call it for each table, GetSqlType maps each
 * Firebird type name to an FbDbType, and CreateParameter builds parameters from the result.
 * Commands come from CreateNewCommand, which joins the caller's transaction when one is active,
 * and the methods that create a command detach its connection in a finally block. Database
 * failures are logged and rethrown as MPDbException.
 */
using System;
using System.Text;
using System.Collections;
using System.Data;
using QuaneRen.MP2003.Globals;
using FirebirdSql.Data.FirebirdClient;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.DataProviders.FirebirdDataProvider
{
	/// <summary>
	/// Содержит вспомогательные методы для работы с базой данных и 
	/// полезные константы для базы данных
	/// </summary>
	internal sealed class FireBirdBaseHelper
	{
		/// <summary>
		/// Loaded once, when the class is first used. It is looked up by the trimmed, upper-cased
		/// table name, and each value is used as a format string whose {0} receives the sale area
		/// id in GetDirBuildQuery.
		/// </summary>
		private static readonly Hashtable SAreaQueries = DBConst.GetSAreaQueries();
		
		#region Ошибки

		/// <summary>
		/// Builds three lines (exception type, message, source) joined with Environment.NewLine;
		/// the catch blocks below use this text as the MPDbException message.
		/// </summary>
		public static string FormatError(FbException e)
		{
			String result =
				"ExceptionType: " + e.GetType().ToString()+ Environment.NewLine +
				"Message: " + e.Message + Environment.NewLine +
				"Source: " + e.Source;
			return result;
		}

		/// <summary>
		/// Same layout as the one-argument overload, plus a fourth line carrying text supplied by
		/// the caller.
		/// </summary>
		public static string FormatError(FbException e, String userInfo)
		{
			String result =
				"ExceptionType: " + e.GetType().ToString()+ Environment.NewLine +
				"Message: " + e.Message + Environment.NewLine +
				"Source: " + e.Source + Environment.NewLine + 
				"Additional Info: " + userInfo;
			return result;
		}
		#endregion

		#region Обновление данных в базе данных

		/// <summary>
		/// Выполняет обновление записей в БД, но без передачи данных с сервера
		/// Устанавливается поле UPDATENUM = 1 для записей sourceTable
		/// </summary>
		public static void MarkRecordsAsRead(DataTable sourceTable, 
			ConnectionParam cnParam)
		{
			// An empty table sends nothing to the database and does not touch the connection.
			if (sourceTable.Rows.Count == 0)
			{
				//автомат не берем во внимание, т.к. в любом случае будет хотябы одна запись
				return;
			}

			FbCommand cmd = null;

			try
			{
				cmd = CreateNewCommand(cnParam);
				FbParameterCollection sqlParamList = cmd.Parameters;

				DataColumn[] cols = sourceTable.PrimaryKey;
			
				// Rows are matched only by primary key, so a table without one cannot be updated
				// and is reported as an error before any SQL is built.
				if (cols.Length == 0)
				{
					string msg = String.Format(CultureStrings.ErrMarkRead, 
						sourceTable.TableName);
					Log.Write(msg, Log.MessageType.ERROR, null);
					throw new MPDbException(msg);
				}

				//Автомат. Повесить селект на справочник, 
				//взять первичные ключи в справочник, взять типы колонок, создать велью-параметры, 
				//присвоить нужные параметры к первичным ключам, закатить текст команды, 
				//пробежаться по записям, обновРеад,  послать в базу.
				
				BaseColTypeInfo[] columnsTypes = 
					FillColumnsType(sourceTable.TableName, cnParam);

				// Example: for table GOODS with key columns ID and CODE, the loop produces "update
				// GOODS set UPDATENUM=1 where ID=@ID and CODE=@CODE" and adds one parameter per
				// key column, in the same order.
				StringBuilder sqlText = 
					new StringBuilder("update " + 
						sourceTable.TableName + " set UPDATENUM=1 where ");
				//формируем запрос на обновление, чтобы создать параметры
				bool firstPar = false;
				// The flag is false only for the first key column, so " and " goes between
				// conditions and never before the first one.
				for (int i=0; i<cols.Length; i++)
				{
					if (firstPar) 
					{
						sqlText.Append(" and ");
					}
					firstPar = true;

					sqlText.Append(cols[i].ColumnName);
					sqlText.Append("=@");
					sqlText.Append(cols[i].ColumnName);

					//наполняем список параметров
					StringBuilder fieldName = new StringBuilder("@");
					fieldName.Append(cols[i].ColumnName);

					// The metadata array is indexed by the DataColumn's ordinal, so the
					// DataTable's columns must be in the same order as the database columns, which
					// FillColumnsType returns sorted by field position.
					BaseColTypeInfo colTypeInfo = columnsTypes[cols[i].Ordinal];
					int maxLen = cols[i].MaxLength;
					// DataColumn.MaxLength is -1 when no limit is set, so it is raised to 0 before
					// being passed as the parameter size.
					if (maxLen < 0) maxLen = 0;

					FbParameter keyParam = new FbParameter(
						fieldName.ToString(), 
						colTypeInfo.DataType, 
						maxLen);
					if (colTypeInfo.hasPrecision)
					{
						keyParam.Precision = colTypeInfo.Precision;
						keyParam.Scale = colTypeInfo.Scale;
					}
					sqlParamList.Add(keyParam);
				}

				cmd.CommandText = sqlText.ToString();
				// Prepared once and then executed for every row, with only the parameter values
				// changing.
				cmd.Prepare();
				
				//идем по записям и вставляем в наладчик
				foreach (DataRow dr in sourceTable.Rows)
				{
					for (int i=0; i<cols.Length; i++)
					{
						// Parameters were added in key-column order, so index i matches cols[i].
						cmd.Parameters[i].Value = dr[cols[i].Ordinal];
					}
					// One UPDATE is sent per row, so N rows mean N executions.
					cmd.ExecuteNonQuery();
				}
			}
			catch (FbException ex)
			{
				string msg = FormatError(ex);
				Log.Write(ex, null);
				throw new MPDbException(
					msg, ex);
			}
			finally
			{
				if (cmd != null)
				{
					// Only detaches the command from the connection held in cnParam; the
					// connection itself is not closed here.
					cmd.Connection = null;
				}
			}
		}

		#endregion

		/// <summary>
		/// Составляет SQL-строку для получения содержимого справочника, 
		/// из таблицы БД, представляющей этот справочник
		/// (с накладыванием условия WHERE и SALE_AREA_ID)
		/// </summary>
		public static string GetDirBuildQuery(
			string dirName, 
			string condWhere, 
			string condOrder,
			string saleAreaID)
		{
			// A topCount of 0 means no FIRST limit is applied.
			return GetDirBuildQuery(dirName, condWhere, condOrder, saleAreaID, 0);
		}

		public static string GetDirBuildQuery(
			string dirName, 
			string condWhere, 
			string condOrder,
			string saleAreaID, int topCount)
		{
			// None of the four strings may be null, since each is trimmed. The name is upper-cased
			// so that it matches the SAreaQueries keys.
			dirName = dirName.ToUpper().Trim();
			condWhere = condWhere.Trim();
			condOrder = condOrder.Trim();
			saleAreaID = saleAreaID.Trim();

			bool hasSaleAreaID = false;
			// An empty id and "0" both mean there is no sale area filter.
			if (saleAreaID.Length>0 && saleAreaID!="0")
			{
				hasSaleAreaID = true;
			}

			string result = "";
			// On this path the caller's condition is joined with " and " rather than " where ",
			// and topCount is not applied.
			if (hasSaleAreaID && SAreaQueries.ContainsKey(dirName))
			{
				result = Convert.ToString(SAreaQueries[dirName]);
				result = String.Format(result, saleAreaID);
				if (condWhere.Trim().Length!=0) 
				{
					result += String.Format(" and ({0}) ", 
						condWhere);
				}
			}
			else
			{
				if (topCount>0)
				{
					//Top n условие реализовано через FIRST n
					result = String.Format(@"select FIRST {0} * from {1}", topCount, dirName);
				}
				else
				{
					result = "select * from " + dirName;
				}
				// Example without a sale area: dirName " goods ", condWhere "ACTIVE=1" and
				// topCount 10 give "select FIRST 10 * from GOODS where (ACTIVE=1)".
				if (condWhere.Length!=0) 
				{
					result += " where (" + condWhere + ")";
				}
			}
			// ORDER BY is appended on both paths, after any condition.
			if (condOrder.Length!=0) 
			{
				result += " order by " + condOrder;
			}
			return result;
		}
		
		/// <summary>
		/// Ищет в массиве типов столбцов нужную информацию
		/// </summary>
		public static BaseColTypeInfo GetColumn(
			BaseColTypeInfo[] cols, string colName)
		{
			// Names are compared case-insensitively and the first match wins; a missing name
			// throws instead of returning a default.
			foreach (BaseColTypeInfo col in cols)
			{
				if (String.Compare(col.fieldName, colName, true)==0)
				{
					return col;
				}
			}
			throw new MPDbException(
				String.Format(
				CultureStrings.ColumnNotFound, 
				colName));
		}

		/// <summary>
		/// Преобразует список параметров prepQuery в список параметров sqlParamList, 
		/// пригодных для использования в SQL-запросе. Динамически определяет типы 
		/// значений параметра.
		/// </summary>
		public static void FillParameterCollection(
			FbParameterCollection sqlParamList, 
			PrepQuery prepQuery, 
			ConnectionParam dbConnParam)
		{
			//Заполняем параметры для фичи FieldQuery
			foreach (String dirName in prepQuery.Parameters.GetDirsList())
			{
				// Определяем имена и типы колонок справочника
				BaseColTypeInfo[] cols = 
					FillColumnsType(dirName, dbConnParam);
				// Определяем параметры с привязкой к имени в справочнике
				QueryParam[] paramsList = 
					prepQuery.Parameters.GetParamList(dirName);
				// For each parameter bound to a column of this reference table, that column's
				// metadata supplies the type, size and precision.
				foreach (QueryParam param in paramsList)
				{
					//Определим параметр
					BaseColTypeInfo colTypeInfo = new BaseColTypeInfo();
					// Case-insensitive search by column name. A parameter naming a missing column
					// is logged and stops the whole fill.
					bool hasColumn = false;
					foreach (BaseColTypeInfo col in cols)
					{
						if (String.Compare(col.fieldName, 
							param.FieldName, true)==0)
						{
							hasColumn = true;
							colTypeInfo = col;
							break;
						}
					}
					if (!hasColumn)
					{
						string msg = String.Format(
							CultureStrings.DirColumnNotFound, 
							param.FieldName, 
							dirName);
						MPDbException ex = new MPDbException(msg);
						Log.Write(ex, null);
						throw ex;
					}
					// The parameter is named after the query's parameter name, not after the
					// column name.
					sqlParamList.Add(
						CreateParameter(colTypeInfo, param.ParamName));
				}
			}

			//Заполняем параметры для фичи TypedParams
			foreach (QueryParam param in prepQuery.Parameters.GetTypedParamList())
			{
				BaseColTypeInfo colTypeInfo = new BaseColTypeInfo();
				// DbType.Value is read directly, so every typed parameter must have its DbType
				// set.
				colTypeInfo.DataType = ConvertDbType(param.DbType.Value);
				colTypeInfo.fieldName = null;
				// A precision of 0 means that precision and scale are not applied to the created
				// parameter.
				colTypeInfo.hasPrecision = (param.Precision!=0);
				// A negative Size makes CreateParameter leave out the size argument.
				colTypeInfo.MaxLength = param.Size;
				colTypeInfo.ordinal = -1;
				colTypeInfo.Precision = param.Precision;
				colTypeInfo.Scale = param.Scale;
				sqlParamList.Add(
					CreateParameter(colTypeInfo, param.ParamName));
			}
		}


		/// <summary>
		/// Заполняет значения параметров
		/// </summary>
		public static void FillParamsValue(
			FbParameterCollection sqlParamList, PrepQuery prepQuery)
		{
			foreach (FbParameter param in sqlParamList)
			{
				// Strips the leading "@" added by CreateParameter, so "@PRICE" is looked up as
				// "PRICE".
				string paramName = param.ParameterName.Substring(
					1, param.ParameterName.Length-1);

				try 
				{
					object value = 
						prepQuery.Parameters.GetValue(paramName);
					// A null value is sent as DBNull, so the provider passes SQL NULL.
					if (value == null) 
					{
						param.Value = DBNull.Value;
					} 
					else 
					{
						param.Value = value;
					}
				} 
				catch (ArgumentException ex) 
				{
					// An ArgumentException from the value lookup is reported with the parameter
					// name and rethrown as MPDbException.
					string msg = String.Format(
						CultureStrings.ErrSQLParamSearch, 
						paramName, ex.Message);
					//порядок важен, т.к. первый раз исключение залогриться,
					//а затем выплюнет новое исключение
					Log.Write(msg, Log.MessageType.ERROR, null);
					throw new MPDbException(msg, ex);
				}
			}
		}

		/// <summary>
		/// Создает параметр SQL
		/// </summary>
		public static FbParameter CreateParameter(BaseColTypeInfo colTypeInfo)
		{
			// The column name doubles as the parameter name.
			return CreateParameter(colTypeInfo, colTypeInfo.fieldName);
		}
		
		/// <summary>
		/// Создает параметр SQL с определенным именем
		/// </summary>
		public static FbParameter CreateParameter(
			BaseColTypeInfo colTypeInfo, string paramName)
		{
			FbParameter param = null;
			// A MaxLength of -1 (set by FillColumnsType when the character length is DBNull) means
			// the type has no length, so the overload with a size is skipped.
			if (colTypeInfo.MaxLength<0)
			{
				param = new FbParameter(
					"@" + paramName, colTypeInfo.DataType);
			}
			else
			{
				param = new FbParameter(
					"@" + paramName, colTypeInfo.DataType, colTypeInfo.MaxLength);
			}
			if (colTypeInfo.hasPrecision)
			{
				param.Precision = colTypeInfo.Precision;
				param.Scale = colTypeInfo.Scale;
			}
			return param;
		}

		/// <summary>
		/// Возвращает информацию о типах колонок таблицы tableName, 
		/// используя системные таблицы rdb$.
		/// </summary>
		public static BaseColTypeInfo[] FillColumnsType(string tableName, 
			ConnectionParam cnParam)
		{
			FbCommand cmd = null;
			try
			{
				cmd = CreateNewCommand(cnParam);
				// Joins rdb$relation_fields (the table's columns) to rdb$fields (their field
				// definitions) and rdb$types (the name for rdb$field_type). Ordering by field
				// position makes each result index equal the column's position in the table.
				cmd.CommandText = 
					@"SELECT rdb$types.rdb$type_name,rdb$fields.rdb$field_sub_type, rdb$relation_fields.rdb$field_name as field_name, rdb$fields.rdb$character_length, rdb$fields.rdb$field_precision, rdb$fields.rdb$field_scale " +
					"FROM rdb$fields, rdb$relation_fields, rdb$types " + 
					"WHERE rdb$fields.rdb$field_name= rdb$relation_fields.rdb$field_source " + 
					"AND rdb$relation_fields.rdb$relation_name=@TABLENAME "+
					"AND rdb$fields.rdb$field_type= rdb$types.rdb$type " + 
					"AND rdb$types.rdb$field_name='RDB$FIELD_TYPE' " + 
					"ORDER BY rdb$relation_fields.rdb$field_position";
				// Upper-cases the whole statement; its one string literal is already upper case,
				// so it is unchanged.
				cmd.CommandText = cmd.CommandText.ToUpper();
				// The table name is upper-cased to match how unquoted Firebird identifiers are
				// stored in rdb$relation_name.
				cmd.Parameters.Add(new FbParameter("@TABLENAME", 
					tableName == null ? null : tableName.ToUpper()));
				DataTable schemaCols = new DataTable("SchemaCols");
				FbDataAdapter adapter = 
					new FbDataAdapter(cmd);
				adapter.Fill(schemaCols);
				
				// No rows means no table by that name was found, and this is treated as an error
				// rather than returning an empty array.
				if (schemaCols.Rows.Count == 0) 
				{
					string msg = 
						String.Format(CultureStrings.ErrSchemaDirNotFound, 
						tableName);
					Log.Write(msg, Log.MessageType.ERROR, null);
					throw new MPDbException(msg);
				}

				BaseColTypeInfo[] result = new BaseColTypeInfo[schemaCols.Rows.Count];
				for (int i=0; i<schemaCols.Rows.Count; i++)
				{
					DataRow row = schemaCols.Rows[i];
					result[i].ordinal = i;
					// Names in the system tables are padded with blanks to a fixed width, hence
					// Trim.
					result[i].fieldName = Convert.ToString(row["field_name"]).Trim();
					object maxLength = row["rdb$character_length"];
					if (maxLength is DBNull)
					{
						// Non-character columns get -1, which makes CreateParameter leave out the
						// size.
						result[i].MaxLength = -1;
					}
					else
					{
						result[i].MaxLength = Convert.ToInt32(maxLength);
					}
					// Firebird 3 leaves the sub type empty for date, time and floating point columns.
					object subTypeVal = row["rdb$field_sub_type"];
					int subType = subTypeVal is DBNull ? 0 : Convert.ToInt32(subTypeVal);
					FbDbType clrType =  
						GetSqlType(row["rdb$type_name"].ToString(), subType);
					result[i].DataType = clrType;
					object precision = row["rdb$field_precision"];
					object scale = row["rdb$field_scale"];
					if ((precision is DBNull) || (scale is DBNull))
					{
						result[i].Precision = 0;
						result[i].Scale = 0;
						result[i].hasPrecision = false;
					}
					else 
					{
						// Firebird stores scale as a negative number. For NUMERIC(10,2), precision
						// 10 and scale -2 become Precision 10 and Scale 2 through Math.Abs.
						result[i].Precision = 
							(byte)Math.Abs(Convert.ToInt32(precision));
						result[i].Scale = 
							(byte)Math.Abs(Convert.ToInt32(scale));
						result[i].hasPrecision = true;
					}
				}
				return result;
			}
			catch (FbException ex)
			{
				string msg = FormatError(ex);
				Log.Write(ex, null);
				throw new MPDbException(
					msg, ex);
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Connection = null;
				}
			}
		}

		public static FbDbType GetSqlType(string typeName, int subType)
		{
			// Type names from rdb$types are blank-padded, so they are trimmed and compared
			// case-insensitively. A blob with sub type 0 maps to Binary and sub type 1 to Text;
			// any other sub type (for example 2) or an unlisted name falls through and throws.
			typeName = typeName.Trim();
			if (typeName.ToLower()=="int64") 
				return FbDbType.BigInt;
			else if (typeName.ToLower()=="text") 
				return FbDbType.Char;
			else if (typeName.ToLower()=="date") 
				return FbDbType.Date;
			else if (typeName.ToLower()=="timestamp") 
				return FbDbType.TimeStamp;
			else if (typeName.ToLower()=="time") 
				return FbDbType.Time;
			else if (typeName.ToLower()=="boolean") 
				return FbDbType.Boolean;
			else if (typeName.ToLower()=="double") 
				return FbDbType.Double;
			else if (typeName.ToLower()=="float") 
				return FbDbType.Float;
			else if (typeName.ToLower()=="long") 
				return FbDbType.Integer;
			else if (typeName.ToLower()=="short") 
				return FbDbType.SmallInt;
			else if (typeName.ToLower()=="varying") 
				return FbDbType.VarChar;
			else if ((typeName.ToLower()=="blob") && (subType==0))
				return FbDbType.Binary;
			else if ((typeName.ToLower()=="blob") && (subType==1))
				return FbDbType.Text;
			else
			{
				string msg = 
					CultureStrings.UnknownFldType + typeName + " subType: " + subType;
				Log.Write(msg, Log.MessageType.ERROR, null);
				throw new MPDbException(msg);
			}
		}

		/// <summary>
		/// Определяет тип .NET, соответствующий SQLType
		/// </summary>
		public static Type GetTypeBySql(FbDbType dbType)
		{
			// Maps each FbDbType to the CLR type used for its values. Decimal and Numeric go to
			// decimal, and Float and Double both go to double; types not listed here throw.
			switch (dbType)
			{
				//Строки
				case FbDbType.Char:
				case FbDbType.Text:
				case FbDbType.VarChar:
					return typeof(String);

				//Целочисленные
				case FbDbType.BigInt:
					return typeof(Int64);

				case FbDbType.Integer:
					return typeof(Int32);

				case FbDbType.SmallInt:
					return typeof(Int16);

				//BLOB
				case FbDbType.Array:
					return typeof(Array);

				case FbDbType.Binary:
					return typeof(Byte[]);
				//Дата и время
				case FbDbType.Date:
				case FbDbType.Time:
				case FbDbType.TimeStamp:
					return typeof(DateTime);

				// ДроБные
				case FbDbType.Decimal:
				case FbDbType.Numeric:
					return typeof(decimal);

				case FbDbType.Float:
				case FbDbType.Double:
					return typeof(double);

				case FbDbType.Boolean:
					return typeof(bool);

				case FbDbType.Guid:
					return typeof(Guid);

				default:
					string msg = 
						CultureStrings.UnknownFldType + dbType.ToString();
					Log.Write(msg, Log.MessageType.ERROR, null);
					throw new MPDbException(msg);
			}
		}

		/// <summary>
		/// Создает новую команду FbCommand с начатой транзакцией
		/// </summary>
		public static FbCommand CreateNewCommand(ConnectionParam cnParam)
		{
			try
			{
				// The command is created on cnParam's connection. It is given cnParam.dbTrans only
				// when inTransaction is set; otherwise no transaction is assigned here.
				FbCommand cmd = cnParam.dbConn.CreateCommand();
				if (cnParam.inTransaction)
				{
					cmd.Transaction = cnParam.dbTrans;
				}
				return cmd;
			}
			catch (FbException ex)
			{
				string msg = FormatError(ex);
				Log.Write(ex, null);
				throw new MPDbException(msg, ex);
			}
		}


		/// <summary>
		/// Формирует строку сообщения о SQL запросе, его параметрах
		/// </summary>
		public static string GetQueryForLog(FbCommand cmd)
		{
			// Example output: "SQL statement: <text>", a new line, then "Values:
			// @ID=5;@NAME=<null>;". A DBNull value is printed through ToString, which gives an
			// empty string rather than <null>.
			StringBuilder result = new StringBuilder(
				"SQL statement: " + 
				cmd.CommandText + Environment.NewLine);
			//выведем параметры
			FbParameterCollection pl = cmd.Parameters;
			if (pl.Count==0)
			{
				return result.ToString();
			}
			
			result.Append("Values: ");
			foreach (FbParameter param in pl)
			{
				result.Append(param.ParameterName + "=");
				if (param.Value != null)
				{
					result.Append(param.Value.ToString() + ";");
				}
				else
				{
					result.Append("<null>;");
				}
			}
			return result.ToString();
		}

		/// <summary>
		/// Читает данные из reader-а в tabel. Где tabel уже содержит в себе схему
		/// данных
		/// </summary>
		public static void ReadDate(DataTable tabel, FbDataReader reader)
		{
			// Copies values by column index, so reader column i must correspond to table column i,
			// and the table's schema must already be set up.
			while (reader.Read())
			{
				DataRow dr = tabel.NewRow();
				for (int i=0; i<tabel.Columns.Count; i++)
				{
					dr[tabel.Columns[i]] = reader[i];
				}
				tabel.Rows.Add(dr);
			}
		}

		/// <summary>
		/// Проверяет, что в результате запроса к БД получен табель совместимощй со 
		/// входной таблицей справочника
		/// </summary>
		public static void CheckSchema(
			DataTable dbTableSchema, DataTable inputDirSchema)
		{
			//Сопоставляем входной справочник и справочник из БД
			if ((dbTableSchema.Columns.Count!=inputDirSchema.Columns.Count) ||
				(dbTableSchema.TableName!=inputDirSchema.TableName))
			{
				string msg = string.Format(
					CultureStrings.ErrTableMapping, 
					inputDirSchema.TableName, 
					dbTableSchema.TableName);
				Log.Write(msg, Log.MessageType.ERROR, null);
				throw new MPDbException(msg);
			}

			// Because the counts are equal, finding every database column by name in the input
			// means the column sets match. The string indexer returns null for a missing name.
			foreach (DataColumn dbCol in dbTableSchema.Columns)
			{
				if (inputDirSchema.Columns[dbCol.ColumnName]==null)
				{
					string msg = 
						String.Format(CultureStrings.InputColAbsent, 
						inputDirSchema.TableName, 
						dbCol.ColumnName);
					Log.Write(msg, Log.MessageType.ERROR, null);
					throw new MPDbException(msg);
				}
			}
		}

		/// <summary>
		/// Преобразует DbType в FbDbType
		/// </summary>
		public static FbDbType ConvertDbType(DbType dbType)
		{
			// Byte maps to SmallInt because Firebird has no one-byte integer, and DateTime maps to
			// TimeStamp. Any other DbType, such as String or Guid, throws.
			switch (dbType)
			{
				case DbType.AnsiString: return FbDbType.VarChar;
				case DbType.AnsiStringFixedLength: return FbDbType.Char;
				case DbType.Binary: return FbDbType.Binary;
				case DbType.Boolean: return FbDbType.Boolean;
				case DbType.Byte: return FbDbType.SmallInt;
				case DbType.Date: return FbDbType.Date;
				case DbType.DateTime: return FbDbType.TimeStamp;
				case DbType.Decimal: return FbDbType.Decimal;
				case DbType.Double: return FbDbType.Double;
				case DbType.Int16: return FbDbType.SmallInt;
				case DbType.Int32: return FbDbType.Integer;
				case DbType.Int64: return FbDbType.BigInt;
				case DbType.Single: return FbDbType.Float;
				case DbType.Time: return FbDbType.Time;
				default:
					string msg = string.Format(
						CultureStrings.DbTypeNotSupported, dbType.ToString());
					Log.Write(msg, Log.MessageType.ERROR, null);
					throw new MPDbException(msg);
			}
		}
	
	}
}
