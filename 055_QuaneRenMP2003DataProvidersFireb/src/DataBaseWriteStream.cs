/*
 * Writes the rows of an in-memory DataTable into the Firebird table of the same name: a row whose
 * primary key is not found is inserted, and a row that is found and differs is updated. Open reads
 * the table's schema and checks it against the input schema. It then maps each database column to
 * its ordinal in the input table and prepares parameterised select, update and insert statements
 * once. WriteRecords reuses those statements for every row, filling their parameters by position,
 * and only works after Open has succeeded. Close detaches the commands from the connection and
 * clears their parameters.
 */
using System;
using System.Data;
using FbType = FirebirdSql.Data.FirebirdClient.FbDbType;
using System.Collections;
using System.Text;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DataProviders.FirebirdDataProvider
{
	/// <summary>
	/// Class realises writing existing dataaccess table
	/// </summary>
	internal sealed class DataBaseWriteStream : RDMSCommon
	{
		/// <summary>
		/// Set to true only as the last step of a successful Open, so a failure partway through
		/// Open leaves the stream closed.
		/// </summary>
		private bool isOpened;
		/// <summary>
		/// A copy of the caller's connection parameters; it is a value type, which is why the
		/// constructor can assign its fields without creating it.
		/// </summary>
		private ConnectionParam dbConnParam;
		private FirebirdSql.Data.FirebirdClient.FbCommand dbSelectCmd = null;
		private FirebirdSql.Data.FirebirdClient.FbCommand dbUpdateCmd = null;
		private FirebirdSql.Data.FirebirdClient.FbCommand dbInsertCmd = null;
		/// <summary>
		/// Schema read from the database with FillSchema; its column order and primary key drive
		/// the SQL text and the parameter positions of all three commands.
		/// </summary>
		private DataTable dbTableSchema = null;

		/// <summary>
		/// Firebird column types, indexed by the column ordinal in dbTableSchema and used to create
		/// each command parameter.
		/// </summary>
		private BaseColTypeInfo[] localBaseColTypeInfo;	
		/// <summary>
		/// Receives the database row found by the key lookup. After Open it is the same object as
		/// dbTableSchema; on non-Unix platforms each WriteRecords call replaces it with a fresh
		/// table.
		/// </summary>
		private DataTable dbSelectData;
		/// <summary>
		/// One entry per primary-key column, in primary-key order, holding that column's ordinal in
		/// the input table.
		/// </summary>
		private ColInfo[] keyColMap;
		/// <summary>
		/// One entry per database column, in schema order, holding the ordinal of the same-named
		/// input column and whether it belongs to the key.
		/// </summary>
		private ColInfo[] allColMap;
		/// <summary>
		/// True when any column is a binary or text blob; such rows are then updated without
		/// comparing values.
		/// </summary>
		private bool hasNonComparableType;
					
		/// <summary>
		/// Constructor
		/// </summary>
		internal DataBaseWriteStream()
		{
			// ConnectionParam is a struct, so these assignments just reset the embedded value to
			// "no connection, no transaction".
			dbConnParam.inTransaction = false;
			dbConnParam.dbConn = null;
			dbConnParam.dbTrans = null;
		}

		/// <summary>
		/// Determines if stream is opened or closed
		/// </summary>
		/// <returns></returns>
		public bool IsOpened()
		{
			return isOpened;
		}

		/// <summary>
		/// Opens stream with specified dataset schema
		/// </summary>
		public void Open(DataTable inputTableSchema, ConnectionParam cnParam)
		{
			if (IsOpened())
			{
				// Opening twice is refused so that the prepared commands and maps of the first
				// Open are not silently replaced.
				string error = String.Format(CultureStrings.ErrOpenWSDir,inputTableSchema.TableName);
				QuaneRen.Globals.Log.Write(error, QuaneRen.Globals.Log.MessageType.Error, this);
				throw new QuaneRen.MP2003.Globals.MPDbException(error);
			}
			FirebirdSql.Data.FirebirdClient.FbCommand localCommand = null;
			try
			{
				dbConnParam = cnParam;
				// Selecting every column lets FillSchema report the table's real column order,
				// types, lengths and primary key.
				string cmdText = "select * from " + inputTableSchema.TableName;
				localCommand = FireBirdBaseHelper.CreateNewCommand(dbConnParam);
				localCommand.CommandText = cmdText; 
				dbTableSchema = new DataTable(inputTableSchema.TableName); 
				FirebirdSql.Data.FirebirdClient.FbDataAdapter fa = new FirebirdSql.Data.FirebirdClient.FbDataAdapter(localCommand);
				// SchemaType.Source keeps the database's own column names and key definition,
				// which later become the parameter names and WHERE clauses.
				fa.FillSchema(dbTableSchema, SchemaType.Source);
				fa = null;		
				FireBirdBaseHelper.CheckSchema(dbTableSchema, inputTableSchema);
				// No rows are fetched here; on Unix this shared table is also the one later
				// refilled by each key lookup.
				dbSelectData = dbTableSchema;
				localBaseColTypeInfo = FireBirdBaseHelper.FillColumnsType(inputTableSchema.TableName, dbConnParam);
				// Must run after CheckSchema, because FillColumnInfo looks up every database
				// column by name in the input schema.
				FillColumnInfo(inputTableSchema);
				hasNonComparableType = HasNonComparableType(localBaseColTypeInfo);
				// The three commands are built after the type info and schema are in place,
				// because each parameter is created from localBaseColTypeInfo at the column's
				// ordinal.
				CreateSelectCommand();
				CreateUpdateCommand();
				CreateInsertCommand();
				isOpened = true;
			}
			catch (FirebirdSql.Data.FirebirdClient.FbException fbException)
			{
				Close();
				string fbExplain = FireBirdBaseHelper.FormatError(fbException);
				QuaneRen.Globals.Log.Write(fbException, this);
				throw new QuaneRen.MP2003.Globals.MPDbException(fbExplain, fbException);
			}
			catch (Exception ex)
			{
				Close();
				QuaneRen.Globals.Log.Write(ex, this);
				throw;
			}
			finally
			{
				if (localCommand != null)
				{
					// The temporary schema command is only detached from the connection, whether
					// Open succeeds or fails.
					localCommand.Connection = null;
				}
			}
		}

		/// <summary>
		/// Closes current stream
		/// </summary>
		public void Close()
		{
			if (!IsOpened())
				return;
			isOpened = false;
			// Only the stream's own copy of the connection parameters is cleared; the caller's
			// value is untouched.
			dbConnParam.dbConn = null;
			dbConnParam.dbTrans = null;
			if (dbSelectCmd != null)
			{
				dbSelectCmd.Connection = null;
				dbSelectCmd.Parameters.Clear();
			}
			if (dbUpdateCmd != null)
			{
				dbUpdateCmd.Connection = null;
				dbUpdateCmd.Parameters.Clear();

			}
			if (dbInsertCmd != null)
			{
				dbInsertCmd.Connection = null;
				dbInsertCmd.Parameters.Clear();
			}
		}

		/// <summary>
		/// Inits dbSelectCmd 
		/// </summary>
		private void CreateSelectCommand()
		{
			try
			{
				// With no primary key there is nothing to look rows up by, so WriteRecords skips
				// the lookup and inserts every row.
				if (dbTableSchema.PrimaryKey.Length == 0)
				{
					dbSelectCmd = null;
					return;
				}
				// For key columns ID and CODE this yields "select * from T where ID = @ID and CODE
				// = @CODE".
				StringBuilder query = new StringBuilder("select * from " + dbTableSchema.TableName + " where ");
				DataColumn[] pKey = dbTableSchema.PrimaryKey;
				for (int counter = 0; counter < pKey.Length; counter++)
				{
					if (counter > 0)
					{
						query.Append(" and ");
					}
					query.Append(pKey[counter].ColumnName);
					query.Append(" = @");
					query.Append(pKey[counter].ColumnName);
				}
				dbSelectCmd = FireBirdBaseHelper.CreateNewCommand(dbConnParam);
				dbSelectCmd.CommandText = query.ToString();
				FirebirdSql.Data.FirebirdClient.FbParameterCollection paramColl = dbSelectCmd.Parameters;
				// Parameters are added in primary-key order, matching how WriteRecords fills them
				// from keyColMap by index.
				for(int counter = 0; counter < pKey.Length; counter++)
				{
					BaseColTypeInfo colType = localBaseColTypeInfo[pKey[counter].Ordinal];
					FirebirdSql.Data.FirebirdClient.FbParameter dataParam = FireBirdBaseHelper.CreateParameter(colType);
					paramColl.Add(dataParam);
				}
				dbSelectCmd.Prepare();
			}
			catch (FirebirdSql.Data.FirebirdClient.FbException fbException)
			{
				if (dbSelectCmd != null)
				{
					dbSelectCmd.Connection = null;
				}
				string fbExplain = FireBirdBaseHelper.FormatError(fbException);
				QuaneRen.Globals.Log.Write(fbException, this);
				throw new QuaneRen.MP2003.Globals.MPDbException(fbExplain, fbException);
			}
		}

		/// <summary>
		/// Inits dbUpdateCmd 
		/// </summary>
		private void CreateUpdateCommand()
		{
			try
			{
				// No update is possible without a key, and when every column is part of the key
				// there are no columns left to set, so the command stays null.
				if (dbTableSchema.PrimaryKey.Length == 0 || 
					dbTableSchema.PrimaryKey.Length == dbTableSchema.Columns.Count)
				{
					dbUpdateCmd = null;
					return;
				}
				StringBuilder query = new StringBuilder("update " + dbTableSchema.TableName + " SET ");
				StringBuilder restrict = new StringBuilder(" where ");
				dbUpdateCmd = FireBirdBaseHelper.CreateNewCommand(dbConnParam);
				FirebirdSql.Data.FirebirdClient.FbParameterCollection paramColl = dbUpdateCmd.Parameters;

				// generate user columns
				DataColumn[] pKey = dbTableSchema.PrimaryKey;
				// Despite its name, this is false only until the first non-key column has been
				// appended; after that it makes later columns get a comma prefix.
				bool isFirstChange = false;
				for (int fieldCntr = 0; fieldCntr < dbTableSchema.Columns.Count; fieldCntr++)
				{
					bool isPrimaryKey = false;
					for (int keyCntr = 0; keyCntr < pKey.Length; keyCntr++)
					{
						if (pKey[keyCntr].ColumnName == dbTableSchema.Columns[fieldCntr].ColumnName)
						{
							isPrimaryKey = true;
							break;
						}	
					}
					if (!isPrimaryKey)
					{
						if (isFirstChange)
						{
							query.Append(", ");
						}
						isFirstChange = true;
						query.Append(dbTableSchema.Columns[fieldCntr].ColumnName);
						query.Append("=@");
						query.Append(dbTableSchema.Columns[fieldCntr].ColumnName);
						// The parameter list starts with the non-key columns in schema order, and
						// the key parameters follow after the loop.
						BaseColTypeInfo colType = localBaseColTypeInfo[dbTableSchema.Columns[fieldCntr].Ordinal];
						FirebirdSql.Data.FirebirdClient.FbParameter dataParam = FireBirdBaseHelper.CreateParameter(colType);
						paramColl.Add(dataParam);				
					}
				}

				// generate restrictors
				for (int keyCntr = 0; keyCntr < pKey.Length; keyCntr++)
				{
					if (keyCntr > 0)
					{
						restrict.Append(" and ");
					}
					restrict.Append(pKey[keyCntr].ColumnName);
					restrict.Append("=@");
					restrict.Append(pKey[keyCntr].ColumnName);
					BaseColTypeInfo colType = localBaseColTypeInfo[pKey[keyCntr].Ordinal];
					FirebirdSql.Data.FirebirdClient.FbParameter dataParam = FireBirdBaseHelper.CreateParameter(colType);
					paramColl.Add(dataParam);				

				}

				// preparing
				query.Append(restrict);
				dbUpdateCmd.CommandText = query.ToString();
				dbUpdateCmd.Prepare();
			}
			catch (FirebirdSql.Data.FirebirdClient.FbException fbException)
			{
				if (dbUpdateCmd != null)
				{
					dbUpdateCmd.Connection = null;
				}
				string fbExplain = FireBirdBaseHelper.FormatError(fbException);
				QuaneRen.Globals.Log.Write(fbException, this);
				throw new QuaneRen.MP2003.Globals.MPDbException(fbExplain, fbException);
			}
		}

		/// <summary>
		/// Inits dbInsertCmd
		/// </summary>
		private void CreateInsertCommand()
		{
			try
			{
				// No column list is given, so the values must follow the database's own column
				// order; dbTableSchema comes from that table, so its order matches.
				StringBuilder query = new StringBuilder("insert into " + dbTableSchema.TableName + " values (");

				dbInsertCmd = FireBirdBaseHelper.CreateNewCommand(dbConnParam);
				FirebirdSql.Data.FirebirdClient.FbParameterCollection paramColl = dbInsertCmd.Parameters;

				// Example for columns A and B: "insert into T values (@A, @B)". A parameter is
				// added per column in the same order, and WriteRecords fills them by column index.
				for (int fieldCntr = 0; fieldCntr < dbTableSchema.Columns.Count; fieldCntr++)
				{
					query.Append("@");
					query.Append(dbTableSchema.Columns[fieldCntr].ColumnName);

					if (fieldCntr < dbTableSchema.Columns.Count - 1)
					{
						query.Append(", ");
					}
					BaseColTypeInfo colType = localBaseColTypeInfo[dbTableSchema.Columns[fieldCntr].Ordinal];
					FirebirdSql.Data.FirebirdClient.FbParameter dataParam = FireBirdBaseHelper.CreateParameter(colType);
					paramColl.Add(dataParam);					
				}

				query.Append(")");
				dbInsertCmd.CommandText = query.ToString();
				dbInsertCmd.Prepare();
			}
			catch (FirebirdSql.Data.FirebirdClient.FbException fbException)
			{
				if (dbInsertCmd != null)
				{
					dbInsertCmd.Connection = null;
				}
				string fbExplain = FireBirdBaseHelper.FormatError(fbException);
				QuaneRen.Globals.Log.Write(fbException, this);
				throw new QuaneRen.MP2003.Globals.MPDbException(fbExplain, fbException);
			}
		}

		/// <summary>
		/// Determines, if given in parameter base type column collection
		/// has binary or text blob types
		/// </summary>
		/// <param name="colTypeInfo">Collection of FbType to check</param>
		/// <returns>true, if parameter has binary or text blob types, false otherwise</returns>
		private bool HasNonComparableType(BaseColTypeInfo[] colTypeInfo)
		{
			foreach (BaseColTypeInfo typeInfo in colTypeInfo)
			{
				// Blob columns are flagged because WriteRecords cannot reliably tell whether their
				// values have changed.
				if (typeInfo.DataType == FbType.Binary || typeInfo.DataType == FbType.Text)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Fills the key column and all column index maps from the dbTable
		/// schema to inputDirSchema dataset schema
		/// </summary>
		/// <param name="inputDirSchema">Input dataset schema</param>
		private void FillColumnInfo(DataTable  inputDirSchema)
		{
			// ColInfo is a value type, so the new arrays already hold default entries whose fields
			// can be set in place.
			keyColMap = new ColInfo[dbTableSchema.PrimaryKey.Length];
			allColMap = new ColInfo[dbTableSchema.Columns.Count];

			for(int colCntr = 0; colCntr < dbTableSchema.PrimaryKey.Length; colCntr ++)
			{
				string colName = dbTableSchema.PrimaryKey[colCntr].ColumnName;	
				// Columns[colName] looks the column up by name, so the input table may order its
				// columns differently from the database.
				keyColMap[colCntr].index = inputDirSchema.Columns[colName].Ordinal;
				keyColMap[colCntr].isPrimaryKey = true;
			}

			for (int colCntr = 0; colCntr < dbTableSchema.Columns.Count; colCntr++)
			{
				string colName = dbTableSchema.Columns[colCntr].ColumnName;	
				allColMap[colCntr].index = inputDirSchema.Columns[colName].Ordinal;
				// fill isPrimaryKey flag
				bool isIn = false;
				// A column counts as a key column when its input ordinal equals the ordinal of
				// some key column in keyColMap.
				for (int keyCounter = 0; keyCounter < dbTableSchema.PrimaryKey.Length; keyCounter++)
				{
					if (keyColMap[keyCounter].index == inputDirSchema.Columns[colName].Ordinal)
					{
						allColMap[colCntr].isPrimaryKey = true;
						isIn = true;
					}
				}
				if (!isIn)
				{
					allColMap[colCntr].isPrimaryKey = false;
				}
			}
		}

		 /// <summary>
		 /// Writes given in parameter DataSet to corresponding table
		 /// </summary>
		 /// <param name="dirToWrite">Dataset to write</param>
		 /// <returns>Number of affected rows</returns>
		 public int WriteRecords(DataTable dirToWrite)
		 {
			// No fields are ignored and the delete-flag special handling is off.
			return WriteRecords(dirToWrite, null, false);
		 }

		/// <summary>
		/// Writes given in parameter DataSet to corresponding dataaccess table
		/// </summary>
		/// <param name="dirToWrite">Dataset to write</param>
		/// <param name="fieldsToIgnore">Hashtable of fieldnames,
		/// which are ignored on writing. It is possible that the value
		/// of field contains specified substitution values</param>
		/// <param name="proceedDelflag">Ignore DelFlag field</param>
		/// <returns>Number of affected rows</returns>
		 public int WriteRecords(DataTable dirToWrite, Hashtable fieldsToIgnore, bool proceedDelflag)
		{
			if (!IsOpened())
			{
				string error = String.Format(CultureStrings.ErrWSDirWrite,dirToWrite.TableName);
				QuaneRen.Globals.Log.Write(error, QuaneRen.Globals.Log.MessageType.Error, this);
				throw new QuaneRen.MP2003.Globals.MPDbException(error);
			}
			try
			{
				int affectedCount = 0;
				bool isSyncTable = false;
				int delflagIndex = -1;

				// check if field 'DelFlag' is isgnorable
				bool isDelflagIgnorable = IsFieldToIgnore(QuaneRen.MP2003.Globals.SyncConst.DelFlagField, fieldsToIgnore);
				// Computed once per call; if any key column is ignored, a row that would need
				// inserting is rejected below.
				bool havePKToIgnore = HasPKToIgnore(dbTableSchema, fieldsToIgnore);

				// find index of 'delflag' column in dataset
				for (int colCntr=0; colCntr<dirToWrite.Columns.Count; colCntr++)
				{
					// The delete-flag column is found by a case-insensitive name match;
					// delflagIndex stays -1 when the input table has none.
					if (String.Compare(QuaneRen.MP2003.Globals.SyncConst.DelFlagField, dirToWrite.Columns[colCntr].ColumnName,true) == 0)
					{
						delflagIndex = colCntr;
						break;
					}
				}
				if (String.Compare(dbTableSchema.TableName, QuaneRen.MP2003.Globals.SyncConst.DataSyncDirs.TableName,true) == 0)
				{
					isSyncTable = true; 
				}
				// The table name comparison is case-sensitive, unlike the other name checks here,
				// and only the column count is compared, not the column names.
				if (dbTableSchema.TableName != dirToWrite.TableName || dbTableSchema.Columns.Count!= dirToWrite.Columns.Count)
				{
					string error = String.Format(CultureStrings.ErrWSWriteSchema,dirToWrite.TableName, dbTableSchema.TableName);
					QuaneRen.Globals.Log.Write(error, QuaneRen.Globals.Log.MessageType.Error, this);
					throw new QuaneRen.MP2003.Globals.MPDbException(error);
				}

				// This early return comes after the schema check, so an empty table with the wrong
				// shape still throws.
				if (dirToWrite.Rows.Count == 0)
				{
					return 0;
				}
				if (Environment.OSVersion.Platform != PlatformID.Unix)
				{
					// On non-Unix platforms a fresh table is used so the adapter's Fill can create
					// the columns of the lookup result itself.
					dbSelectData = new DataTable(dbTableSchema.TableName);
				}

				foreach (DataRow dataRow in dirToWrite.Rows)
				{
					// Rows marked Deleted in the input are skipped entirely; no DELETE statement
					// is ever issued.
					if (dataRow.RowState == DataRowState.Deleted)
					{
						continue;
					}
					// Without a key no lookup runs and dbSelectData stays empty, so every row
					// falls into the insert branch.
					if (dbTableSchema.PrimaryKey.Length != 0) // need this
					{
						for (int keyCounter = 0; keyCounter < dbTableSchema.PrimaryKey.Length; keyCounter++)
						{
							// The parameters are filled by position, in primary-key order, from
							// the matching input columns.
							dbSelectCmd.Parameters[keyCounter].Value = dataRow[keyColMap[keyCounter].index];
						}
						try
						{
							if (Environment.OSVersion.Platform == PlatformID.Unix)
							{
								// On Unix the lookup table is emptied and refilled through the
								// helper's reader, instead of through a data adapter.
								dbSelectData.Rows.Clear();
								using (FirebirdSql.Data.FirebirdClient.FbDataReader fbReader = dbSelectCmd.ExecuteReader())
								{
									FireBirdBaseHelper.ReadDate(dbSelectData, fbReader);
								}
							}
							else
							{
								FirebirdSql.Data.FirebirdClient.FbDataAdapter selDa = new FirebirdSql.Data.FirebirdClient.FbDataAdapter(dbSelectCmd);
								dbSelectData.Clear();
								selDa.Fill(dbSelectData);
							}
						}
						catch (FirebirdSql.Data.FirebirdClient.FbException fbException)
						{
							string addMessage = FireBirdBaseHelper.GetQueryForLog(dbSelectCmd);
							string fbExplain = FireBirdBaseHelper.FormatError(fbException, addMessage);
							QuaneRen.Globals.Log.Write(fbExplain, QuaneRen.Globals.Log.MessageType.Error, this);
							throw new QuaneRen.MP2003.Globals.MPDbException(fbExplain, fbException);
						}
					}
					DataRowCollection dbDataRowCollection = dbSelectData.Rows;

					// insert record if not exist in the DB
					if (dbDataRowCollection.Count == 0)
					{
						if (havePKToIgnore == true)
						{
							string error = String.Format(CultureStrings.ErrPKIsIgnoredField,dirToWrite.TableName);
							QuaneRen.Globals.Log.Write(error, QuaneRen.Globals.Log.MessageType.Error, this);
							throw new QuaneRen.MP2003.Globals.MPDbException(error);
						}
						for(int colCntr = 0; colCntr < dbTableSchema.Columns.Count; colCntr++) 
						{
							// allColMap maps database column colCntr to its ordinal in the input
							// table, so values are taken in database order.
							object paramValue = dataRow[allColMap[colCntr].index];
							// for columns with difference type in dir and database, 
							// convert type in dir to type in DB before insert......
							Type dbColType = dbTableSchema.Columns[colCntr].DataType;
							object subsValue = null;
							// A substitution value from fieldsToIgnore replaces the input value
							// only when the value is not null.
							bool isSubs = IsFieldToIgnore(dbTableSchema.Columns[colCntr].ColumnName, fieldsToIgnore, out subsValue);
							
							if (isSubs && subsValue != null)
							{
								paramValue = subsValue;
							}

							try
							{
								// String columns convert only values that are not already strings,
								// while other columns are converted to the
								// database column type unless the value is DBNull.
								if (dbColType != typeof(String) || !(paramValue is String))
								{
									// Values that already have the column's type, and DBNull, pass
									// unchanged. For example, an int 5 bound for a string column
									// becomes "5", and "12" bound for an int column becomes 12.
									if(dbColType != paramValue.GetType() && paramValue.GetType() != typeof(DBNull))
									{
										paramValue = Convert.ChangeType(paramValue, dbColType);
									}
								}
							}	
							catch (Exception ex)
							{
								// Any conversion failure, such as "abc" into an int column, is
								// reported with the value, both type names and the inner message.
								string error = string.Format(CultureStrings.ErrTypeConverting, paramValue.ToString(), paramValue.GetType().ToString(), dbColType.ToString(), ex.Message);
								QuaneRen.Globals.Log.Write(error, QuaneRen.Globals.Log.MessageType.Error, this);
								throw new QuaneRen.MP2003.Globals.MPDbException(error, ex);
							}
							
							// on Dictionary data load, if data length exceeds max column length then truncate data
							if (dbColType == typeof(string))
							{
								int colMaxLength = dbTableSchema.Columns[colCntr].MaxLength;
								// A MaxLength of zero or less means no limit is applied. For
								// example, with MaxLength 5, "abcdefg" is cut to "abcde".
								if (!(paramValue is System.DBNull) && ((string)paramValue).Length > colMaxLength && colMaxLength > 0)
								{
									paramValue = ((string)paramValue).Substring(0, colMaxLength);
								}
							}
							
							dbInsertCmd.Parameters[colCntr].Value = paramValue;
						}
						try
						{
							dbInsertCmd.ExecuteNonQuery();
						}
						catch (FirebirdSql.Data.FirebirdClient.FbException fbException)
						{
							string addMessage = FireBirdBaseHelper.GetQueryForLog(dbInsertCmd);
							string fbExplain = FireBirdBaseHelper.FormatError(fbException, addMessage);
							QuaneRen.Globals.Log.Write(fbExplain, QuaneRen.Globals.Log.MessageType.Error, this);
							throw new QuaneRen.MP2003.Globals.MPDbException(fbExplain, fbException);
						}
						// Each executed insert adds one to the count returned to the caller.
						affectedCount++;
					}
					else if (dbTableSchema.PrimaryKey.Length != dbTableSchema.Columns.Count) // update record in the DB
					{
						bool proceed = false;
						int dataRowDelFlag = 0; // 0 is 'active' state
						if (delflagIndex >= 0)
						{ // convert 'true' or 'false' to 1/0
							// Convert.ToInt32 turns a boolean true into 1 and false into 0, so any
							// non-zero value marks the row as deleted.
							dataRowDelFlag = Convert.ToInt32(dataRow[delflagIndex]);
						}

						// When the delete-flag field is ignored, rows flagged as deleted are left
						// as they are in the database.
						if (isDelflagIgnorable == false || dataRowDelFlag == 0)
						{
							if (hasNonComparableType)	// no need to check
							{
								proceed = true;
							}

							int paramCounter = 0;
							for (int colCntr = 0; colCntr < dbTableSchema.Columns.Count; colCntr++)
							{
								if (allColMap[colCntr].isPrimaryKey == false)
								{
									object paramValue = dataRow[allColMap[colCntr].index];
									// Reads the stored value by schema position, which works
									// because the lookup uses select * on the same table.
									object dbParamValue = dbSelectData.Rows[0][colCntr];
									Type dbColType = dbTableSchema.Columns[colCntr].DataType;
									bool isSubs;
									// for columns with difference type in dir and database, 
									// convert type in dir to type in DB before insert......
									
									try
									{
										if (dbColType != typeof(String) || !(paramValue is String))
										{
											if (dbColType != paramValue.GetType() && paramValue.GetType() != typeof(DBNull))
											{
												paramValue = Convert.ChangeType(paramValue, dbColType);
											}
										}
									}	
									catch (Exception ex)
									{
										string error = string.Format(CultureStrings.ErrTypeConverting, paramValue.ToString(), paramValue.GetType().ToString(), dbColType.ToString(), ex.Message);
										QuaneRen.Globals.Log.Write(error, QuaneRen.Globals.Log.MessageType.Error, this);
										throw new QuaneRen.MP2003.Globals.MPDbException(error, ex);
									}
					
									// on Dictionary data load, if data length exceeds max column length then truncate data
									if (dbColType == typeof(string))
									{
										int colMaxLength = dbTableSchema.Columns[colCntr].MaxLength;
										if (!(paramValue is System.DBNull) && ((string)paramValue).Length > colMaxLength && colMaxLength > 0)
										{
											paramValue = ((string)paramValue).Substring(0, colMaxLength);
										}
									}
									isSubs = IsFieldToIgnore(dbTableSchema.Columns[colCntr].ColumnName, fieldsToIgnore);
									// Because | binds tighter than && in C#, isSyncTable only
									// pairs with the UPDATENUM name test. On the sync table a
									// changed UPDATENUM also counts as a change; no column forces
									// a write on its own. Ignored columns never trigger a write.
									if (!proceed && !paramValue.Equals(dbParamValue)
										&& !isSubs
										&& String.Compare(dbTableSchema.Columns[colCntr].ColumnName, QuaneRen.MP2003.Globals.SyncConst.UpdateNumField, true) != 0 // skip updatenum
										| isSyncTable) // write anyway for syncdirs
									{
										proceed = true;
									}
									// The database value is kept for substituted columns, and,
									// when proceedDelflag is set for a row flagged as deleted, for
									// every column except the delete flag and UPDATENUM. Those two
									// are the only ones such an update changes.
									if (isSubs // substitution value provided 
										|| (proceedDelflag // proceed delflag are needed
										&& dataRowDelFlag != 0 // update db updatenum
										&& String.Compare(dbTableSchema.Columns[colCntr].ColumnName, QuaneRen.MP2003.Globals.SyncConst.DelFlagField, true) != 0 // skip delflag
										&& String.Compare(dbTableSchema.Columns[colCntr].ColumnName, QuaneRen.MP2003.Globals.SyncConst.UpdateNumField, true) != 0)) // skip updatenum
									{
										dbUpdateCmd.Parameters[paramCounter].Value = dbParamValue;
									}
									else
									{
										dbUpdateCmd.Parameters[paramCounter].Value = paramValue;
									}
									// Counts only non-key columns, matching the SET parameters
									// that come first in dbUpdateCmd.
									paramCounter++;
								}
							}

							// set restrictions
							paramCounter = dbTableSchema.Columns.Count - dbTableSchema.PrimaryKey.Length;
							for (int keyCounter = 0; keyCounter < dbTableSchema.PrimaryKey.Length; keyCounter++)
							{
								dbUpdateCmd.Parameters[paramCounter].Value = dataRow[keyColMap[keyCounter].index];
								paramCounter++;
							}

							// Unchanged rows are not written, so the returned count covers inserts
							// plus the updates that actually ran.
							if (proceed)
							{
								try
								{
									dbUpdateCmd.ExecuteNonQuery();
								}
								catch (FirebirdSql.Data.FirebirdClient.FbException fbException)
								{
									string addMessage = FireBirdBaseHelper.GetQueryForLog(dbUpdateCmd);
									string fbExplain = FireBirdBaseHelper.FormatError(fbException, addMessage);
									QuaneRen.Globals.Log.Write(fbExplain, QuaneRen.Globals.Log.MessageType.Error, this);
									throw new QuaneRen.MP2003.Globals.MPDbException(fbExplain, fbException);
								}
								affectedCount++;
							}
						}
					}
				}
				return affectedCount;
			}
			catch (FirebirdSql.Data.FirebirdClient.FbException fbException)
			{
				string fbExplain = FireBirdBaseHelper.FormatError(fbException);
				QuaneRen.Globals.Log.Write(fbException, this);
				throw new QuaneRen.MP2003.Globals.MPDbException(fbExplain, fbException);
			}
		}
	}
}
