/*
 * Writes the rows of a DataTable into a SQL Server CE table, inserting each row whose primary key
 * is not found and updating a found row only when its non-key values differ. Open reads the
 * table's schema and primary key from the database, checks it against the input schema, maps each
 * database column to its input ordinal, and prepares select, update and insert commands.
 * WriteRecords fills those commands' parameters by position, so it relies on the parameter order
 * that the Create*Command methods build. Open must succeed before WriteRecords, and Close makes a
 * new Open necessary.
 */
using System;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.Collections;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.DataProviders.MSSqlCEDataProvider
{
	internal sealed class DataBaseWriteStream : RDMSCommon
	{
		/// <summary>
		/// Set true only as the last step of a successful Open; Close does nothing while it is
		/// false.
		/// </summary>
		bool			isOpened;
		ConnectionParam dbConnParam;
		/// <summary>
		/// Null when the table has no primary key; WriteRecords then never looks up old rows, so
		/// every row is inserted.
		/// </summary>
		SqlCeCommand	dbSelectCmd;
		/// <summary>
		/// Null when there is no primary key or when every column is part of it, since there is
		/// nothing to SET.
		/// </summary>
		SqlCeCommand	dbUpdateCmd;
		SqlCeCommand	dbInsertCmd;
		/// <summary>
		/// Schema of the table to be written, as read from the database when the stream is opened.
		/// </summary>
		DataTable		dbTableSchema;
		/// <summary>
		/// Column types of database table.
		/// </summary>
		BaseColTypeInfo[] localBaseColTypeInfo;
		/// <summary>
		/// One entry per database primary key column, in key order, holding that column's ordinal
		/// in the input table; entries are written in place after the array is allocated.
		/// </summary>
		ColInfo[]		keyColMap;
		/// <summary>
		/// One entry per database column, in table order, holding the input ordinal and whether the
		/// column is part of the key, so input columns may appear in a different order.
		/// </summary>
		ColInfo[]		allColMap;
		/// <summary>
		/// When true, every existing row is treated as changed and updated, because values of these
		/// types are not compared.
		/// </summary>
		bool hasNonComparableType;

		/// <summary>
		/// Constructor.
		/// </summary>
		internal DataBaseWriteStream()
		{
			dbConnParam.inTransaction	= false;
			dbConnParam.dbConn			= null;
			dbConnParam.dbTrans			= null;
		}

		/// <summary>
		/// Tests whether the DataWriteStream is opened for write operations.
		/// </summary>
		/// <returns><code>true</code> if it's opened, <code>false</code> if it's closed.</returns>
		public bool IsOpened()
		{
			return isOpened;
		}
		public void Open(DataTable inputTableSchema, ConnectionParam cnParam)
		{
			string msg;

			// Opening twice is refused, so the prepared commands are never rebuilt while in use.
			if(IsOpened()) {
				msg = string.Format(CultureStrings.ErrOpenWSDir, inputTableSchema.TableName);
				Log.Write(msg, Log.MessageType.critical, this);
				throw new MPDbException(msg);
			}
			try {
				dbConnParam = cnParam;

				// Only the schema is read: FillSchema with SchemaType.Source takes the column
				// types, lengths and primary key from the database without fetching rows.
				string sql = "select * from " + inputTableSchema.TableName;
				SqlCeCommand cmd = MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);
				cmd.CommandText = sql;
				dbTableSchema = new DataTable(inputTableSchema.TableName);
				SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
				da.FillSchema(dbTableSchema, SchemaType.Source);
				da = null;
				MSSqlCEBaseHelper.CheckSchema(dbTableSchema, inputTableSchema);

				// Type info is indexed by database column ordinal and must exist before the
				// commands are built, since every parameter is created from it.
				localBaseColTypeInfo = MSSqlCEBaseHelper.FillColumnsType(inputTableSchema.TableName, dbConnParam);
				FillColumnInfo(inputTableSchema);
				hasNonComparableType = HasNonComparableType(localBaseColTypeInfo);
				// For the SysLog table, compared without case, IDENTITY_INSERT is turned on so the
				// insert command can supply explicit values for its identity column.
				if(string.Compare(inputTableSchema.TableName, SyncConst.SysLog.TableName, true) == 0){
					cmd.CommandText = "SET IDENTITY_INSERT " + inputTableSchema.TableName + " ON";
					cmd.ExecuteScalar();
				}
				CreateSelectCommand();
				CreateUpdateCommand();
				CreateInsertCommand();
				
				isOpened = true;
			}
			catch(SqlCeException e) {
				// isOpened is still false here, so Close returns at once; SqlCe errors are wrapped
				// in MPDbException with formatted text, other errors are rethrown as they are.
				Close();
				string msg2 = MSSqlCEBaseHelper.FormatError(e);
				Log.Write(e, this);
				throw new MPDbException(msg2, e);
			}
			catch(Exception e) {
				Close();
				Log.Write(e, this);
				throw;
			}
		}
		public void Close()
		{
			if(IsOpened() == false) {
				return;
			}
			// After Close, a new Open reuses the existing command objects, passing them to
			// UpdateCommand instead of creating new ones.
			isOpened = false;
			if(dbSelectCmd != null) {
				dbSelectCmd.Parameters.Clear();
			}
			if(dbInsertCmd != null) {
				dbInsertCmd.Parameters.Clear();
			}
			if(dbUpdateCmd != null) {
				dbUpdateCmd.Parameters.Clear();
			}
			dbConnParam.dbConn  = null;
			dbConnParam.dbTrans = null;
		}
		
		private void CreateSelectCommand()
		{
			try{
			if(dbTableSchema.PrimaryKey.Length == 0) {
				dbSelectCmd = null;
				return;
			}
				// For key (A, B) the text becomes "select * from T where A = @A and B = @B".
				StringBuilder sqlB = new StringBuilder("select * from " + dbTableSchema.TableName + " where ");
				DataColumn[]  pKey = dbTableSchema.PrimaryKey;
				for(int i = 0; i < pKey.Length; i++) {
					if(i > 0) {
						sqlB.Append(" and ");
					}
					sqlB.Append(pKey[i].ColumnName);
					sqlB.Append(" = @");
					sqlB.Append(pKey[i].ColumnName);
				}
				if(dbSelectCmd == null) {
					dbSelectCmd = MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);
				}
				else {
					MSSqlCEBaseHelper.UpdateCommand(dbSelectCmd, dbConnParam);
				}
				dbSelectCmd.CommandText = sqlB.ToString();
				SqlCeParameterCollection parameters = dbSelectCmd.Parameters;
				// Parameters are added in primary key order, which WriteRecords matches by index
				// using keyColMap.
				for(int i = 0; i < pKey.Length; i++) {
					BaseColTypeInfo ti = localBaseColTypeInfo[pKey[i].Ordinal];
					SqlCeParameter p = MSSqlCEBaseHelper.CreateParameter(ti);
					parameters.Add(p);
				}
				dbSelectCmd.Prepare();
			}
			catch(SqlCeException e){
				string msg = MSSqlCEBaseHelper.FormatError(e);
				Log.Write(e, this);
				throw new MPDbException(msg, e);
			}
		}

		private void CreateUpdateCommand()
		{
			try{
			if(dbTableSchema.PrimaryKey.Length == 0 ||
				dbTableSchema.PrimaryKey.Length == dbTableSchema.Columns.Count) {
				dbUpdateCmd = null;
				return;
			}
			StringBuilder sqlB = new StringBuilder("update " + dbTableSchema.TableName + " SET ");
			StringBuilder sqlWhereB = new StringBuilder(" where ");
			if(dbUpdateCmd == null) {
				dbUpdateCmd = MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);
			}
			else {
				MSSqlCEBaseHelper.UpdateCommand(dbUpdateCmd, dbConnParam);
			}
			SqlCeParameterCollection parameters = dbUpdateCmd.Parameters;
			DataColumn[]  pKey = dbTableSchema.PrimaryKey;
			bool isSqlBSet = false;
			// Builds the SET list from non-key columns in table order; isNoKey is true when the
			// column name matches a key column, and those columns are left out.
			for(int col = 0; col < dbTableSchema.Columns.Count; col++) {
				bool isNoKey = false;
				for(int pkCol = 0; pkCol < pKey.Length; pkCol++) {
					if(pKey[pkCol].ColumnName == dbTableSchema.Columns[col].ColumnName) {
						isNoKey = true;
						break;
					}
				}
				if(!isNoKey) {
					if(isSqlBSet) {
						sqlB.Append(", ");
					}
					isSqlBSet = true;
					sqlB.Append(dbTableSchema.Columns[col].ColumnName);
					sqlB.Append("=@");
					sqlB.Append(dbTableSchema.Columns[col].ColumnName);
					BaseColTypeInfo ti = localBaseColTypeInfo[dbTableSchema.Columns[col].Ordinal];
					SqlCeParameter p = MSSqlCEBaseHelper.CreateParameter(ti);
					parameters.Add(p);
				}
			}
			// Key parameters follow the SET parameters. For columns (Id, Name, Qty) with key Id
			// the text is "update T SET Name=@Name, Qty=@Qty where Id=@Id", and the parameters are
			// Name, Qty, Id.
			for(int i = 0; i < pKey.Length; i++) {
				if(i > 0) {
					sqlWhereB.Append(" and ");
				}
				sqlWhereB.Append(pKey[i].ColumnName);
				sqlWhereB.Append("=@");
				sqlWhereB.Append(pKey[i].ColumnName);
				BaseColTypeInfo ti = localBaseColTypeInfo[pKey[i].Ordinal];
				SqlCeParameter p = MSSqlCEBaseHelper.CreateParameter(ti);
				parameters.Add(p);
			}
			sqlB.Append(sqlWhereB);
			dbUpdateCmd.CommandText = sqlB.ToString();
			dbUpdateCmd.Prepare();
			}
			catch(SqlCeException e){
				string msg = MSSqlCEBaseHelper.FormatError(e);
				Log.Write(e, this);
				throw new MPDbException(msg, e);
			}
		}

		private void CreateInsertCommand()
		{
			try{
			StringBuilder sqlB = new StringBuilder("insert into " + dbTableSchema.TableName + " (");
			if(dbInsertCmd == null) {
				dbInsertCmd = MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);
			}
			else {
				MSSqlCEBaseHelper.UpdateCommand(dbInsertCmd, dbConnParam);
			}
			SqlCeParameterCollection parameters = dbInsertCmd.Parameters;
			for(int i = 0; i < dbTableSchema.Columns.Count; i++) {
				sqlB.Append(dbTableSchema.Columns[i].ColumnName);
				if(i < dbTableSchema.Columns.Count - 1) {
					sqlB.Append(", ");
				}
			}
			sqlB.Append(") values (");
			// One parameter per column in table order, so parameter i in WriteRecords is database
			// column i.
			for(int i = 0; i < dbTableSchema.Columns.Count; i++) {
				sqlB.Append("@");
				sqlB.Append(dbTableSchema.Columns[i].ColumnName);
				if(i < dbTableSchema.Columns.Count - 1) {
					sqlB.Append(", ");
				}
				BaseColTypeInfo ti = localBaseColTypeInfo[dbTableSchema.Columns[i].Ordinal];
				SqlCeParameter p = MSSqlCEBaseHelper.CreateParameter(ti);
				parameters.Add(p);
			}
			sqlB.Append(")");
			dbInsertCmd.CommandText = sqlB.ToString();
			dbInsertCmd.Prepare();
			}
			catch(SqlCeException e){
				string msg = MSSqlCEBaseHelper.FormatError(e);
				Log.Write(e, this);
				throw new MPDbException(msg, e);
			}
		}
		
		private bool HasNonComparableType(BaseColTypeInfo[] colTypeInfo)
		{
			// Returns on the first image, binary, varbinary, text, ntext or variant column.
			foreach(BaseColTypeInfo baseInfo in colTypeInfo) {
				if(baseInfo.DataType == SqlDbType.Image ||
					baseInfo.DataType == SqlDbType.Binary ||
					baseInfo.DataType == SqlDbType.VarBinary ||
					baseInfo.DataType == SqlDbType.Text ||
					baseInfo.DataType == SqlDbType.NText ||
					baseInfo.DataType == SqlDbType.Variant) {
					return true;
				}
			}
			return false;
		}
		
		private void FillColumnInfo(DataTable inputDirSchema)
		{
			keyColMap = new ColInfo[dbTableSchema.PrimaryKey.Length];
			allColMap = new ColInfo[dbTableSchema.Columns.Count];
			for(int i = 0; i  < dbTableSchema.PrimaryKey.Length; i++) {
				string colName = dbTableSchema.PrimaryKey[i].ColumnName;
				// The key map stores input ordinals, so key membership below is found by comparing
				// ordinals, not names.
				keyColMap[i].index = inputDirSchema.Columns[colName].Ordinal;
				keyColMap[i].isPrimaryKey = true;
			}
			for(int i = 0; i < dbTableSchema.Columns.Count; i++) {
				string colName = dbTableSchema.Columns[i].ColumnName;
				allColMap[i].index = inputDirSchema.Columns[colName].Ordinal;
				// Primary key?
				bool isPrimaryKey = false;
				// A column is flagged as key if its input ordinal equals any key column's input
				// ordinal.
				for(int j = 0; j < dbTableSchema.PrimaryKey.Length; j++) {
					if(keyColMap[j].index == inputDirSchema.Columns[colName].Ordinal) {
						allColMap[i].isPrimaryKey = true;
						isPrimaryKey = true;
					}
				}
				if(!isPrimaryKey) {
					allColMap[i].isPrimaryKey = false;
				}
			}
		}

		/// <summary>
		/// Writes all records in a DataTable passed as argument into the database table in which
		/// the data stream has been opened.<br/>
		/// The method uses the primary key of the table to determine whether to create a new record or update
		/// an existing one.
		/// </summary>
		/// <param name="dirToWrite">DataTable containing the records to be written.</param>
		/// <returns>Number of records written into the table.</returns>
		public int WriteRecords(DataTable dirToWrite)
		{
			// Writes with no ignored fields and no delete-flag handling.
			return WriteRecords(dirToWrite, null, false);
		}

		public int WriteRecords(DataTable dirToWrite, Hashtable fieldsToIgnore, bool proceedDelflag)
		{
			string msg;

			if(IsOpened() == false) {
				msg = string.Format(CultureStrings.ErrWSDirWrite, dirToWrite.TableName);
				Log.Write(msg, Log.MessageType.critical, this);
				throw new MPDbException(msg);
			}
			try {
				int writeCounter	= 0;
				bool isSysLogTable	= false;
				int hdfIndex		= -1;

				// Used for processing DataSyncDirs found in data manifest.
				bool isDataSyncDirsTable = IsFieldToIgnore(SyncConst.DelFlagField, fieldsToIgnore);
				// When this reports true, a row that is not found raises ErrPKIsIgnoredField
				// instead of being inserted.
				bool updPk			= HasPKToIgnore(dbTableSchema, fieldsToIgnore);
				// The delete flag column is matched without case; hdfIndex stays -1 when it is
				// absent, and the flag then reads as 0.
				for(int i = 0; i < dirToWrite.Columns.Count; i++) {
					if(string.Compare(SyncConst.DelFlagField, dirToWrite.Columns[i].ColumnName, true) == 0) {
						hdfIndex	= i;
						break;
					}
				}
				// For the DataSyncDirs table a difference in the update number column alone counts
				// as a change.
				if(string.Compare(dbTableSchema.TableName, SyncConst.DataSyncDirs.TableName, true) == 0) {
					isSysLogTable = true;
				}
				// The table name is compared with case here, and the column counts must be equal.
				if(dbTableSchema.TableName != dirToWrite.TableName ||
					dbTableSchema.Columns.Count != dirToWrite.Columns.Count) {
					msg = string.Format(CultureStrings.ErrWSWriteSchema, dirToWrite.TableName, dbTableSchema.TableName);
					Log.Write(msg, Log.MessageType.critical, this);
					throw new MPDbException(msg);
				}
				if(dirToWrite.Rows.Count == 0) {
					return 0;
				}
				// Read old values.
				DataTable oldRecord = new DataTable(dbTableSchema.TableName);
				// With no primary key dbSelectCmd is null, but the adapter is never filled in that
				// case, so oldRecord stays empty.
				SqlCeDataAdapter da = new SqlCeDataAdapter(dbSelectCmd);
				foreach(DataRow row in dirToWrite.Rows) {
					// This allows the processing of log entries, because new records won't be uploaded after a shutdown.
					// Therefore, if a deleted row is found, we just ignore it.
					if(row.RowState == DataRowState.Deleted) {
						continue;
					}
					if(dbTableSchema.PrimaryKey.Length > 0) {
						for(int j = 0; j < dbTableSchema.PrimaryKey.Length; j++) {
							// Select parameter j gets the input value of key column j.
							dbSelectCmd.Parameters[j].Value = row[keyColMap[j].index];
						}
						try {
							// Cleared first, so the row count reflects only the current key: zero
							// means insert, otherwise update.
							oldRecord.Clear();
							da.Fill(oldRecord);
						}
						catch(SqlCeException e) {
							string sql = MSSqlCEBaseHelper.GetQueryForLog(dbSelectCmd);
							string err = MSSqlCEBaseHelper.FormatError(e, sql);
							Log.Write(err, Log.MessageType.critical, this);
							throw new MPDbException(err, e);
						}
					}
					DataRowCollection drc = oldRecord.Rows;
					if(drc.Count == 0) { // row doesn't exist
						if(updPk) {
							msg = string.Format(CultureStrings.ErrPKIsIgnoredField, dirToWrite.TableName);
							Log.Write(msg, Log.MessageType.critical, this);
							throw new MPDbException(msg);
						}
						for(int i = 0; i < dbTableSchema.Columns.Count; i++) {
							object newColVal= row[allColMap[i].index];
							Type   colType	= dbTableSchema.Columns[i].DataType;
							object valueToIgnore	= null;
							// An ignored field with a non-null replacement value inserts that
							// value; with a null replacement the input value is kept.
							bool toIgnore = IsFieldToIgnore(dbTableSchema.Columns[i].ColumnName, fieldsToIgnore, out valueToIgnore); 
							if(toIgnore && valueToIgnore != null) {
	   							newColVal = valueToIgnore;
	   						}
							try {
								// Strings pass as they are, and DBNull passes through
								// unchanged. Any other mismatched type is converted with the sync
								// culture, and a failed conversion aborts the whole write.
								if(colType != newColVal.GetType() &&
	 								newColVal.GetType() != typeof(DBNull)) {
									newColVal = Convert.ChangeType(newColVal, colType, CultureStrings.Culture);
								}
							}
							catch(Exception e) {
								msg = string.Format(CultureStrings.ErrTypeConverting, 
													newColVal.ToString(),
													newColVal.GetType().ToString(),
													colType.ToString(),
													e.Message);
								Log.Write(msg, Log.MessageType.critical, this);
								throw new MPDbException(msg, e);
							}
							// The only thing that doesn't have native rdms truncation is
							// string columns.
							if(colType == typeof(string)) {
								// MaxLength is not positive when no length is known, and then
								// nothing is cut; with MaxLength 10 a 15-character string keeps
								// its first 10 characters.
								int maxLen = dbTableSchema.Columns[i].MaxLength;
								if(newColVal is System.DBNull == false && ((string)newColVal).Length > maxLen && maxLen > 0) {
									newColVal = ((string)newColVal).Substring(0, maxLen);
								}
							}
							dbInsertCmd.Parameters[i].Value = newColVal;
						}
						try {
							dbInsertCmd.ExecuteNonQuery();
						}
						catch(SqlCeException e) {
							string sql = MSSqlCEBaseHelper.GetQueryForLog(dbInsertCmd);
							string err = MSSqlCEBaseHelper.FormatError(e, sql);
							Log.Write(err, Log.MessageType.critical, this);
							throw new MPDbException(err, e);
						}
						// Counts each inserted row.
						writeCounter++;
					}
					else if(dbTableSchema.PrimaryKey.Length != dbTableSchema.Columns.Count) { // row exists, so update it
						bool hasChanged = false;
						int hdfValue = 0;
						if(hdfIndex >= 0) {
							hdfValue = Convert.ToInt32(row[hdfIndex]);
						}
						// Updates go ahead unless the delete flag is ignored and this row's flag
						// is nonzero.
						if(isDataSyncDirsTable == false || hdfValue == 0) {
							if(hasNonComparableType) {
								hasChanged = true;
							}
							// Walks the update parameters in the same order as the SET list built
							// in CreateUpdateCommand.
							int updatePar = 0;
							// Compare rows.
							for(int i = 0; i < dbTableSchema.Columns.Count; i++) {
								if(allColMap[i].isPrimaryKey == false) {
	   								object newColVal = row[allColMap[i].index];
	   								// The old row comes from "select *", so its columns are in
	   								// database order and index i matches.
	   								object oldColVal = drc[0][i];
	   								Type colType = dbTableSchema.Columns[i].DataType;
	   								try {
										if(colType != newColVal.GetType() &&
	 										newColVal.GetType() != typeof(DBNull)) {
											newColVal = Convert.ChangeType(newColVal, colType, CultureStrings.Culture);
										}
	   								}
	   								catch(Exception e) {
	   									msg = string.Format(CultureStrings.ErrTypeConverting, 
	   														newColVal.ToString(),
															newColVal.GetType().ToString(),
															colType.ToString(),
															e.Message);
	   									Log.Write(msg, Log.MessageType.critical, this);
										throw new MPDbException(msg, e);

	   								}
									if(colType == typeof(string)) {
	   									int maxLen = dbTableSchema.Columns[i].MaxLength;
	   									if(newColVal is System.DBNull == false && ((string)newColVal).Length > maxLen && maxLen > 0) {
	   										newColVal = ((string)newColVal).Substring(0, maxLen);
	   									}
	   								}
									bool ignoreValue = IsFieldToIgnore(dbTableSchema.Columns[i].ColumnName, fieldsToIgnore);
									// Values are compared after conversion, so boxed values of the
									// same type compare by value, and two DBNull values are equal.
									if(hasChanged == false && newColVal.Equals(oldColVal) == false && ignoreValue == false) {
										// A difference in the update number column alone doesn't count as a change,
										// except for the DataSyncDirs table.
										if(string.Compare(dbTableSchema.Columns[i].ColumnName, SyncConst.UpdateNumField, true) != 0 ||
											isSysLogTable) {
											hasChanged = true;
										}
									}
	   								// try restore the old if the column is to be ignore or if we update the delflag except in the manifest table
	   								if(ignoreValue || (proceedDelflag && hdfValue !=0 && string.Compare(dbTableSchema.Columns[i].ColumnName, SyncConst.DelFlagField, true) != 0
											&& string.Compare(dbTableSchema.Columns[i].ColumnName, SyncConst.UpdateNumField, true) != 0)) {
	   									dbUpdateCmd.Parameters[updatePar].Value = oldColVal;
	   								} else {
	   									dbUpdateCmd.Parameters[updatePar].Value = newColVal;
	   								}
	   								updatePar++;
								}
							}
							// Key parameters start after the non-key ones: with 5 columns and a
							// 2-column key they are parameters 3 and 4.
							updatePar = dbTableSchema.Columns.Count - dbTableSchema.PrimaryKey.Length;
							for(int i = 0; i < dbTableSchema.PrimaryKey.Length; i++) {
								dbUpdateCmd.Parameters[updatePar].Value = row[keyColMap[i].index];
								updatePar++;
							}
							// An unchanged row is neither written nor counted.
							if(hasChanged) {
								try {
									dbUpdateCmd.ExecuteNonQuery();
								}
								catch(SqlCeException e) {
									string sql = MSSqlCEBaseHelper.GetQueryForLog(dbUpdateCmd);
									string err = MSSqlCEBaseHelper.FormatError(e, sql);
									Log.Write(err, Log.MessageType.critical, this);
									throw new MPDbException(err, e);
								}
								writeCounter++;
							}
						}
					}
				}
				// The count is inserts plus executed updates; skipped deleted rows and unchanged
				// rows are not included.
				return writeCounter;
			}
			catch(SqlCeException e) {
				// Only SqlCe errors that escaped the inner handlers are wrapped here;
				// MPDbException and other exceptions pass through unchanged.
				string msg2 = MSSqlCEBaseHelper.FormatError(e);
				Log.Write(e, this);
				throw new MPDbException(msg2, e);
			}
		}
	}
}
