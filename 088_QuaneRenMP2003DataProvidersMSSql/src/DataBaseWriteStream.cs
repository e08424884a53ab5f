/*
 * Merges the rows of a DataTable into the SQL Server table of the same name. Open reads the server
 * table's schema, checks it against the input schema, maps server columns to input ordinals, and
 * prepares parameterized select, update and insert commands. WriteRecords then looks up each
 * non-deleted input row by primary key. It inserts the row when no match is found, and updates it
 * when a compared non-key value differs. Open must run before WriteRecords, and Close clears the
 * command parameters and the held connection and transaction references.
 */
namespace QuaneRen.MP2003.DataProviders.MSSqlDataProvider
{
	#region using directives
	using System;
	using System.Data;
	using System.Collections;
	using System.Data.Common;
	using System.Text;

	using QuaneRen.MP2003.DataProviders;
	using QuaneRen.MP2003.Globals;
	using QuaneRen.Globals;
	using System.Data.SqlClient;
	#endregion

	/// <summary>
	/// merge DataTable into DB
	/// </summary>
	internal sealed class DataBaseWriteStream : RDMSCommon
	{
		#region Fields
		/// <summary>
		/// Set only after every command has been prepared in Open, and cleared by Close;
		/// WriteRecords refuses to run while it is false.
		/// </summary>
		private	bool					isOpened;
		/// <summary>
		/// Replaced wholesale by the caller's parameters in Open, so every command built afterwards
		/// shares that connection and transaction.
		/// </summary>
		private	ConnectionParam			dbConnParam;

		/// <summary>
		/// Null when the server table has no primary key; otherwise selects one row by all key
		/// columns.
		/// </summary>
		private	SqlCommand				dbSelectCmd;
		/// <summary>
		/// Null when the table has no key or every column is a key column, since there is nothing
		/// to SET.
		/// </summary>
		private	SqlCommand				dbUpdateCmd;
		/// <summary>
		/// Lists every server column, in server order, with one parameter per column at the same
		/// position.
		/// </summary>
		private	SqlCommand				dbInsertCmd;

		/// <summary>
		/// Filled by FillSchema in Open; its column order fixes the parameter order of all three
		/// commands.
		/// </summary>
		private	System.Data.DataTable	dbTableSchema;
		/// <summary>
		/// Indexed by server column ordinal, not by input ordinal.
		/// </summary>
		private	BaseColTypeInfo[]		localBaseColTypeInfo;

		/// <summary>
		/// keyColMap[i].index is the input ordinal of the i-th server key column; allColMap[i]
		/// gives the input ordinal of server column i and whether it is a key.
		/// </summary>
		private ColInfo[]				keyColMap, allColMap;

		/// <summary>
		/// When true, every matched row is sent to the update command regardless of whether its
		/// values differ.
		/// </summary>
		private bool					hasNonComparableType;
		#endregion

		/// <summary>
		/// ctor
		/// </summary>
		internal DataBaseWriteStream()
		{
			dbConnParam.inTransaction = false;
			dbConnParam.dbConn		= null;
			dbConnParam.dbTrans		= null;
			// Default timeout; Open overwrites the whole structure with the caller's value.
			dbConnParam.dbTimeout	= 60;
		}

		/// <summary>
		/// get is opened
		/// </summary>
		/// <returns>is opened</returns>
		public bool IsOpened()
		{
			return isOpened;
		}

		/// <summary>
		/// open write stream
		/// </summary>
		/// <param name="inputTableSchema">input table schema</param>
		/// <param name="cnParam">parameters of database</param>
		public void Open(System.Data.DataTable inputTableSchema, ConnectionParam cnParam)
		{
			// A second Open without Close is rejected, so the prepared commands are never silently
			// rebuilt.
			if (IsOpened())
			{
				string errMsg = string.Format(CultureStrings.ErrOpenWSDir, inputTableSchema.TableName);
				Log.Write(errMsg, Log.MessageType.Error, this);
				throw new MPDbException(errMsg);
			}

			// database must open
			try
			{
				dbConnParam = cnParam;		

				// get remote schema
				string cmdtext = "select * from " + inputTableSchema.TableName;
				SqlCommand		cmd;
				// A separate command used only to read the schema and, for the log table, to
				// switch identity insert on.
				cmd = MSSqlBaseHelper.CreateNewCommand(dbConnParam);
				cmd.CommandText = cmdtext;
				dbTableSchema	= new DataTable(inputTableSchema.TableName);
				// FillSchema reads column types and the primary key without fetching any rows.
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				// schema of remote directory
				adapter.FillSchema(dbTableSchema, SchemaType.Source); 
				adapter = null;
				MSSqlBaseHelper.CheckSchema(dbTableSchema, inputTableSchema);
				localBaseColTypeInfo = MSSqlBaseHelper.FillColumnsType(inputTableSchema.TableName, dbConnParam);
				
				// Needs dbTableSchema filled first; columns are matched by name, so input columns
				// may be in a different order than on the server.
				FillColumnInfo(inputTableSchema);

				hasNonComparableType = HasNonComparableType(localBaseColTypeInfo);

				// Specialy for SysLog
				if (string.Compare(inputTableSchema.TableName, SyncConst.SysLog.TableName, true) == 0)
				{
					// Lets inserts into the log table supply explicit identity values; the
					// table-name match is case-insensitive.
					cmd.CommandText = "SET IDENTITY_INSERT " + inputTableSchema.TableName + " ON";
					cmd.ExecuteScalar();
				}

				// These three builders depend on dbTableSchema and localBaseColTypeInfo, so they
				// must follow the schema steps above.
				CreateSelectCommand();
				CreateUpdateCommand();
				CreateInsertCommand();

				isOpened = true;
			}
			catch (SqlException e)
			{
				// Failures are logged and rethrown, with SQL errors wrapped in MPDbException.
				Close();
				string msg = MSSqlBaseHelper.FormatError(e);
				Log.Write(e, this);
				throw new MPDbException(msg, e);
			}
			catch (Exception e)
			{
				Close();
				Log.Write(e, this);
				throw;
			}		
		}

		/// <summary>
		/// Close the stream
		/// </summary>
		public void Close()
		{
			if (!IsOpened())
				return;

			isOpened = false;

			if (dbSelectCmd != null) 
				dbSelectCmd.Parameters.Clear();

			if (dbInsertCmd != null) 
				dbInsertCmd.Parameters.Clear();

			if (dbUpdateCmd != null) 
				dbUpdateCmd.Parameters.Clear();

			// close connection
			dbConnParam.dbConn = null;
			dbConnParam.dbTrans = null;
		}

		#region initialization commands
		/// <summary>
		/// [internal] create Select command
		/// </summary>
		private void CreateSelectCommand()
		{
			// For SQL database
			try
			{
				// Without a key, WriteRecords never runs a lookup, its result table stays empty,
				// and every input row is inserted.
				if (dbTableSchema.PrimaryKey.Length == 0)
				{
					dbSelectCmd = null;
					return;
				}

				// For key columns Id and Code this builds "select * from T where Id = @Id and Code
				// = @Code".
				StringBuilder sb = new StringBuilder("select * from " + dbTableSchema.TableName + " where ");

				DataColumn[] dc = dbTableSchema.PrimaryKey;
				for (int ip = 0; ip < dc.Length; ip++)
				{
					if (ip > 0)
						sb.Append(" and ");

					sb.Append(dc[ip].ColumnName);
					sb.Append(" = @");
					sb.Append(dc[ip].ColumnName);
				}

				if (dbSelectCmd == null)
					dbSelectCmd = MSSqlBaseHelper.CreateNewCommand(dbConnParam);
				else
					MSSqlBaseHelper.UpdateCommand(dbSelectCmd, dbConnParam);

				dbSelectCmd.CommandText = sb.ToString();

				SqlParameterCollection  dpHelp = dbSelectCmd.Parameters;
				for (int i = 0; i < dc.Length; i++)
				{
					// Parameter i matches key column i, which WriteRecords relies on when it fills
					// Parameters[it].
					BaseColTypeInfo	bc = localBaseColTypeInfo[dc[i].Ordinal];
					SqlParameter dbpd = MSSqlBaseHelper.CreateParameter(bc);
					dpHelp.Add(dbpd);
				}
				dbSelectCmd.Prepare();
			}
			catch (SqlException e)
			{
				string msg = MSSqlBaseHelper.FormatError(e);
				Log.Write(e, this);
				throw new MPDbException(msg, e);
			}
		}

		/// <summary>
		/// [internal] create Update command
		/// </summary>
		private void CreateUpdateCommand()
		{
			try
			{
				// A table whose columns are all keys has no values to change, so matched rows are
				// left alone.
				if ((dbTableSchema.PrimaryKey.Length == 0) || (dbTableSchema.PrimaryKey.Length == dbTableSchema.Columns.Count)) 
				{
					dbUpdateCmd = null;
					return;
				}

				StringBuilder sb = new StringBuilder("update " + dbTableSchema.TableName + " SET ");

				if (dbUpdateCmd == null)
					dbUpdateCmd = MSSqlBaseHelper.CreateNewCommand(dbConnParam);
				else
					MSSqlBaseHelper.UpdateCommand(dbUpdateCmd, dbConnParam);


				SqlParameterCollection  dpHelp = dbUpdateCmd.Parameters;
				StringBuilder sb2 = new StringBuilder(" where ");

				DataColumn[] pk = dbTableSchema.PrimaryKey;
				
				// Becomes true after the first SET column, so commas appear only between
				// assignments.
				bool f_It_Happend_to_be_zero = false;

				// Non-key parameters are added in server column order, and the key parameters
				// follow. For columns Id (key), Name and Qty this gives "update T SET Name=@Name,
				// Qty=@Qty where Id=@Id" with the parameters Name, Qty, Id.
				for (int i = 0; i < dbTableSchema.Columns.Count; i++) 
				{
					bool pkFound = false; 
					foreach (DataColumn dc in pk)
						if (dc.ColumnName == dbTableSchema.Columns[i].ColumnName) {pkFound = true; break;}

					if (!pkFound)
					{
						if (f_It_Happend_to_be_zero == true) 
							sb.Append(", ");
						f_It_Happend_to_be_zero = true;
						sb.Append(dbTableSchema.Columns[i].ColumnName);
						sb.Append("=@");
						sb.Append(dbTableSchema.Columns[i].ColumnName);
						BaseColTypeInfo bc = localBaseColTypeInfo[dbTableSchema.Columns[i].Ordinal];
						SqlParameter dbpq = MSSqlBaseHelper.CreateParameter(bc);
						dpHelp.Add(dbpq);
					}
				}

				for (int i = 0; i < pk.Length; i++) 
				{
					if (i > 0)
						sb2.Append(" and ");
					sb2.Append(pk[i].ColumnName);
					sb2.Append("=@");
					sb2.Append(pk[i].ColumnName);

					BaseColTypeInfo	bc = localBaseColTypeInfo[pk[i].Ordinal];
					SqlParameter dbpi = MSSqlBaseHelper.CreateParameter(bc);
					dpHelp.Add(dbpi);
				}

				sb.Append(sb2);
				dbUpdateCmd.CommandText = sb.ToString();
				dbUpdateCmd.Prepare();
			}
			catch (SqlException e)
			{
				string msg = MSSqlBaseHelper.FormatError(e);
				Log.Write(e, this);
				throw new MPDbException(msg, e);
			}
		}

		/// <summary>
		/// [internal] create Insert command
		/// </summary>
		private void CreateInsertCommand()
		{
			try
			{
				StringBuilder sb = new StringBuilder("insert into " + dbTableSchema.TableName + " (");

				if (dbInsertCmd == null)
					dbInsertCmd = MSSqlBaseHelper.CreateNewCommand(dbConnParam);
				else
					MSSqlBaseHelper.UpdateCommand(dbInsertCmd, dbConnParam);

				SqlParameterCollection dpHelp = dbInsertCmd.Parameters;

				// Every column is listed, including key and identity columns.
				for (int i = 0; i < dbTableSchema.Columns.Count; i++)
				{
					sb.Append(dbTableSchema.Columns[i].ColumnName);
					if (i < dbTableSchema.Columns.Count - 1)
						sb.Append(", ");
				}
			
				sb.Append(") values (");

				for (int i = 0; i < dbTableSchema.Columns.Count; i++)
				{
					sb.Append("@");
					sb.Append(dbTableSchema.Columns[i].ColumnName);
					if (i < dbTableSchema.Columns.Count - 1)
						sb.Append(", ");

					// Parameter position equals server column position, matching Parameters[ii] in
					// WriteRecords.
					BaseColTypeInfo bc = localBaseColTypeInfo[dbTableSchema.Columns[i].Ordinal];
					SqlParameter dbpg = MSSqlBaseHelper.CreateParameter(bc);
					dpHelp.Add(dbpg);
				}
				sb.Append(")");
				dbInsertCmd.CommandText = sb.ToString();
				dbInsertCmd.Prepare();
			}
			catch (SqlException e)
			{
				string msg = MSSqlBaseHelper.FormatError(e);
				Log.Write(e, this);
				throw new MPDbException(msg, e);
			}
		}
		#endregion

		/// <summary>
		/// [internal] has non comparable type
		/// </summary>
		/// <param name="colTypeInfo">column info</param>
		/// <returns>flag</returns>
		private bool HasNonComparableType(BaseColTypeInfo[] colTypeInfo)
		{
			// A single binary, text, image or variant column is enough to mark the whole table as
			// not comparable.
			foreach (BaseColTypeInfo c in colTypeInfo)
				if (c.DataType == SqlDbType.Image || c.DataType == SqlDbType.Binary ||
					c.DataType == SqlDbType.VarBinary || c.DataType == SqlDbType.Text ||
					c.DataType == SqlDbType.NText || c.DataType == SqlDbType.Variant)
					return true;
		
			return false;
		}
		
		/// <summary>
		/// [internal] fill column info
		/// </summary>
		/// <param name="inputDirSchema">scheme of the input directory</param>
		private void FillColumnInfo(System.Data.DataTable inputDirSchema)
		{
			keyColMap = new ColInfo[dbTableSchema.PrimaryKey.Length];
			allColMap = new ColInfo[dbTableSchema.Columns.Count];

			for (int i = 0; i < dbTableSchema.PrimaryKey.Length; i ++)
			{
				string pkName = dbTableSchema.PrimaryKey[i].ColumnName;
				// Looked up by name in the input schema, so key order follows the server's key
				// definition.
				keyColMap[i].index = inputDirSchema.Columns[pkName].Ordinal;
				keyColMap[i].isPrimaryKey = true;
			}

			for (int i = 0; i < dbTableSchema.Columns.Count; i ++)
			{
				string colName = dbTableSchema.Columns[i].ColumnName;
				allColMap[i].index = inputDirSchema.Columns[colName].Ordinal;

				// look whether this column is a primary key
				bool isPk = false;
				// The key flag is set by comparing input ordinals against the key map filled in
				// the loop above.
				for (int j = 0; j < dbTableSchema.PrimaryKey.Length; j ++)
				{
					if (keyColMap[j].index == inputDirSchema.Columns[colName].Ordinal)
					{
						allColMap[i].isPrimaryKey = true;
						isPk = true;
					}
				}
				if (!isPk) allColMap[i].isPrimaryKey = false;
			}
		}

		/// <summary>
		/// write DataTable into DB
		/// </summary>
		/// <returns>records written</returns>
		public int WriteRecords(System.Data.DataTable dirToWrite)
		{
			// Ignores no fields and does not keep stored values for rows marked deleted.
			return WriteRecords(dirToWrite, null, false);
		}

		/// <summary>
		/// write data from DataTable to DB
		/// </summary>
		/// <param name="dirToWrite">DataSource which will be coped into DB</param>
		/// <param name="fieldsToIgnore">list of fields to ignore</param>
		/// <param name="proceedDelflag">keep stored values of deleted rows</param>
		/// <returns>records written</returns>
		public int WriteRecords(
			System.Data.DataTable dirToWrite, 
			Hashtable fieldsToIgnore, 
			Boolean proceedDelflag)
		{
			if (!IsOpened())
			{
				string errMsg = string.Format(CultureStrings.ErrWSDirWrite, dirToWrite.TableName);
				Log.Write(errMsg, Log.MessageType.Error, this);
				throw new MPDbException(errMsg);
			}
			try
			{
				int recordsWritten = 0;
				bool isTableSyncDirs = false;

				int pos_DelFlag = -1;
				// When the delete-flag field is in the ignore list, matched rows whose flag is
				// nonzero are not updated.
				bool delFlagIgnored = IsFieldToIgnore(SyncConst.DelFlagField, fieldsToIgnore);
				bool pkIgnored = HasPKToIgnore(dbTableSchema, fieldsToIgnore);
				// Case-insensitive search for the delete-flag column; the position stays -1 when
				// the input has none.
				for (int counter = 0; counter < dirToWrite.Columns.Count; counter++)
					if (string.Compare(SyncConst.DelFlagField, dirToWrite.Columns[counter].ColumnName, true) == 0) 
					{
						pos_DelFlag = counter;
						break;
					}

				// Only for this table does a change in the update-number column count as a
				// difference.
				if (string.Compare(dbTableSchema.TableName, SyncConst.DataSyncDirs.TableName, true) == 0) isTableSyncDirs = true;

				// The table name is compared case-sensitively here, and the column counts must be
				// equal.
				if (dbTableSchema.TableName != dirToWrite.TableName || 
					dbTableSchema.Columns.Count != dirToWrite.Columns.Count)
				{
					string errMsg = string.Format(CultureStrings.ErrWSWriteSchema, dirToWrite.TableName, dbTableSchema.TableName);
					Log.Write(errMsg, Log.MessageType.Error, this);
					throw new MPDbException(errMsg);
				}

				// Returns before any query when there are no rows.
				if (dirToWrite.Rows.Count == 0)
					// no data to merge
					return 0;

				// One result table is reused for every lookup and cleared before each fill.
				DataTable queryResult = 
					new DataTable(dbTableSchema.TableName);
				foreach (DataRow dr in dirToWrite.Rows)
				{
					// Rows in Deleted state are skipped; nothing is removed from the database.
					if (dr.RowState != DataRowState.Deleted)
					{
						// find row like that
						if (dbTableSchema.PrimaryKey.Length != 0)
						{
							// construct WHERE part of the query
							for (int it = 0; it < dbTableSchema.PrimaryKey.Length; it++)
							{
								// Key values come from the input row through the input ordinals in
								// keyColMap.
								dbSelectCmd.Parameters[it].Value = dr[keyColMap[it].index];
							}

							try 
							{
								SqlDataAdapter da1 = new SqlDataAdapter(dbSelectCmd);
								queryResult.Clear();
								da1.Fill(queryResult);
							}
							catch (SqlException e)
							{
								string msg = MSSqlBaseHelper.FormatError(e, MSSqlBaseHelper.GetQueryForLog(dbSelectCmd));
								Log.Write(msg, Log.MessageType.Error, this);
								throw new MPDbException(msg, e);
							}
						}

						DataRowCollection queryResult_rows = queryResult.Rows;
						// No stored row with this key, or no key at all, leads to an insert.
						if (queryResult_rows.Count == 0)
						{
							// INSERT into DB
							if (pkIgnored)
							{
								// A new row cannot be inserted when a key column is ignored, so
								// the whole write aborts.
								string errMsg = string.Format(CultureStrings.ErrPKIsIgnoredField, dirToWrite.TableName);
								Log.Write(errMsg, Log.MessageType.Error, this);
								throw (new MPDbException(errMsg));
							}

							for (int ii = 0; ii < dbTableSchema.Columns.Count; ii++)
							{
								object currObj = dr[allColMap[ii].index];
								Type misType = dbTableSchema.Columns[ii].DataType;
								object tmp = null;

								// An ignore entry with a non-null value replaces the input value
								// on insert.
								bool hasReplace = IsFieldToIgnore(dbTableSchema.Columns[ii].ColumnName, fieldsToIgnore, out tmp);
								if (hasReplace && tmp != null) 
								{
									currObj = tmp;
								}
								try
								{
									// Strings pass as they are, and DBNull is passed on as is.
									// Other values are converted to the column's CLR type, and a
									// failed conversion aborts the whole write.
									if ((misType != currObj.GetType()) && 
										(currObj.GetType() != typeof(DBNull)))
									{
										// Values of another type are converted to the server
										// column's CLR type, for example the string "5" to an
										// Int32 column gives 5.
										currObj = System.Convert.ChangeType(currObj, misType);
									}
								}
								catch (Exception e2)
								{
									string msg = string.Format(CultureStrings.ErrTypeConverting, currObj, currObj.GetType(), misType, e2.Message);
									Log.Write(msg, Log.MessageType.Error, this);
									throw new MPDbException(msg, e2);
								}
								if (misType == typeof(string))
								{
									// MaxLength 10 trims "ABCDEFGHIJKL" to "ABCDEFGHIJ". A
									// MaxLength of zero or below (-1 means no limit) skips
									// trimming.
									int maxLength = dbTableSchema.Columns[ii].MaxLength;
									if ((!(currObj is DBNull)) && (((string)currObj).Length > maxLength) &&
										(maxLength > 0))
									{
										currObj = ((string)currObj).Substring(0, maxLength);
									}
								}
								dbInsertCmd.Parameters[ii].Value = currObj;
							}
							try 
							{
								dbInsertCmd.ExecuteNonQuery();
							}
							catch (SqlException e2)
							{
								string msg = MSSqlBaseHelper.FormatError(e2, MSSqlBaseHelper.GetQueryForLog(dbInsertCmd));
								Log.Write(msg, Log.MessageType.Error, this);
								throw new MPDbException(msg, e2);
							}
							// Counts each executed insert.
							recordsWritten++;
						}
						else if (dbTableSchema.PrimaryKey.Length != dbTableSchema.Columns.Count)
						{
							// UPDATE in DB
							// compare rows values loaded from DB and from SyncWithMe
							// Binary, Text and Image naturally are not comparable
							bool opFlag = false;
							// Reached only when the row exists and the table has non-key columns.
							// The flag is read with Convert.ToInt32, so a value that is not
							// numeric throws.
							int delFlag = 0;
							if (pos_DelFlag >= 0) delFlag = System.Convert.ToInt32(dr[pos_DelFlag]);

							if (!delFlagIgnored || delFlag == 0)
							{
								if (hasNonComparableType) opFlag = true;
								// k walks the update parameters in the same order as
								// CreateUpdateCommand added the non-key columns.
								int k = 0;
								for (int i = 0; i < dbTableSchema.Columns.Count; i++)
									if (!allColMap[i].isPrimaryKey)
									{
										object drObject = dr[allColMap[i].index];
										// The stored row comes from "select *", so its column i
										// lines up with server column i.
										object drCurrObj = queryResult_rows[0][i];
										Type misType = dbTableSchema.Columns[i].DataType;
										try
										{
											if ((misType != drObject.GetType()) && 
												(drObject.GetType() != typeof(DBNull)))
											{
												drObject = System.Convert.ChangeType(drObject, misType);
											}
										}
										catch (Exception e2)
										{
											string msg = string.Format(CultureStrings.ErrTypeConverting, drObject, drObject.GetType(), misType, e2.Message);
											Log.Write(msg, Log.MessageType.Error, this);
											throw new MPDbException(msg, e2);
										}
										if (misType == typeof(string))
										{
											int maxLength = dbTableSchema.Columns[i].MaxLength;
											if ((!(drObject is DBNull)) && (((string)drObject).Length > maxLength) &&
												(maxLength > 0))
											{
												drObject = ((string)drObject).Substring(0, maxLength);
											}
										}

										bool ignore = IsFieldToIgnore(dbTableSchema.Columns[i].ColumnName, fieldsToIgnore);
										// One differing, non-ignored column is enough. A change in
										// the update-number column alone does not count, except
										// for the sync-dirs table.
										if (!opFlag)
											if (!drObject.Equals(drCurrObj) && !ignore &&
												((string.Compare(dbTableSchema.Columns[i].ColumnName, SyncConst.UpdateNumField, true) != 0) | isTableSyncDirs))
												opFlag = true;
				

										// The stored value is kept for ignored columns. With
										// proceedDelflag set and a nonzero flag, it is kept for
										// every column except the delete flag and the update
										// number. For delFlag 1, Name keeps its stored value while
										// DelFlag and UpdateNum take the input values.
										if (ignore || (proceedDelflag && (delFlag != 0) &&
											string.Compare(dbTableSchema.Columns[i].ColumnName, SyncConst.DelFlagField, true) != 0 &&
											string.Compare(dbTableSchema.Columns[i].ColumnName, SyncConst.UpdateNumField, true) != 0))
											dbUpdateCmd.Parameters[k].Value = drCurrObj;
										else
											dbUpdateCmd.Parameters[k].Value = drObject;

										k++;
									}
								
								// Construct WHERE part of the query

								k = dbTableSchema.Columns.Count - dbTableSchema.PrimaryKey.Length;
								for (int i = 0; i < dbTableSchema.PrimaryKey.Length; i++)
								{
									// Key parameters start right after the non-key ones, at
									// Columns.Count minus the key count.
									dbUpdateCmd.Parameters[k].Value = dr[keyColMap[i].index];
									k++;
								}

								// When nothing differs, no statement runs and the row is not
								// counted.
								if (opFlag)
								{
									try 
									{
										dbUpdateCmd.ExecuteNonQuery();
									}
									catch (SqlException e2)
									{
										string msg = MSSqlBaseHelper.FormatError(e2, MSSqlBaseHelper.GetQueryForLog(dbUpdateCmd));
										Log.Write(msg, Log.MessageType.Error, this);
										throw new MPDbException(msg, e2);
									}
									recordsWritten ++;
								}
							}
						}
					}
				}
				// The total of inserted rows plus updated rows.
				return recordsWritten;
			}
			catch (SqlException e)
			{
				string msg = MSSqlBaseHelper.FormatError(e);
				Log.Write(e, this);
				throw new MPDbException(msg, e);
			}
		}
	}        
}
