using System;
using System.Data.SqlServerCe;
using System.Data;

using QuaneRen.MP2003.DataProviders.MSSqlCEDataProvider;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.DataProviders.MSSqlCEDataProvider {
    #region class DataBaseReadStream
    /// <summary>
    /// Forward-only reader over one query at a time. Open must be called before ReadRecords, and
    /// Close must be called before it can be opened again.
    /// </summary>
    sealed internal class DataBaseReadStream {
        #region class members

        /// <summary>
        /// identify, is stream for reading been created or not
        /// </summary>
        private bool isOpened;

        /// <summary>
        /// common dataReader, through witch returning
        /// </summary>
        private SqlCeDataReader dbDataReader;

        /// <summary>
        /// TableSchema for reading from database (ordered by PK)
        /// </summary>
        private DataTable tableSchema;

        #region choosing query filters

        /// <summary>
        /// structure for saving query choosing filter, using in readNextRecord method
        /// </summary>
        private struct QueryFilter {
            /// <summary>
            /// These three fields are kept so that ReadRecords can rebuild the directory query on
            /// each call when records are being marked as read.
            /// </summary>
            public string condWhere;
            public string condOrder;
            public string saleAreaID;
        }

        /// <summary>
        /// Only the directory overload of Open fills this in. The other overloads leave earlier
        /// values in place, but those values are never used because marking is then off.
        /// </summary>
        private QueryFilter queryFilter;

        #endregion

        /// <summary>
        /// identify,what the records: readed/unreaded is defined in stream
        /// </summary>
        private bool markRecordsAsRead;

        /// <summary>
        /// connection parameters
        /// </summary>
        private ConnectionParam dbConnParam;

        #endregion

        #region class constructor
        /// <summary>
        /// Starts with no connection or transaction, so nothing is open until Open supplies
        /// connection settings.
        /// </summary>
        internal DataBaseReadStream()
        {
            dbConnParam.inTransaction = false;
            dbConnParam.dbConn = null;
            dbConnParam.dbTrans = null;
        }
        #endregion

        #region Open sql-query

        /// <summary>
        /// opening stream through executing sql-query
        /// </summary>
        /// <param name="cmdSelect">command with prepared <b>CommandText</b> and defined <b>CommandParameterss</b></param>
        /// <param name="cnParam">connection settings</param>
        /// <returns>table schema</returns>
        public DataTable Open(SqlCeCommand cmdSelect, ConnectionParam cnParam) {
            // Any SqlCeException, including one from the already-open check path, is passed
            // through Close and rethrown as MPDbException.
            try {
                // The MPDbException thrown here is caught by the general handler below, so that
                // handler's Close shuts the stream that was already open.
                if (IsOpened()) {
                    // record set has already been opened
                    string strError = string.Format(CultureStrings.ErrRSOpenQuery, cmdSelect.CommandText);
                    Log.Write(strError, Log.MessageType.Error, this);
                    throw new MPDbException(strError);
                }

                // reset parameters
                this.markRecordsAsRead = false;
                // The connection settings are replaced before the command is built, so
                // CreateNewCommand uses the caller's connection.
                this.dbConnParam = cnParam;
                this.tableSchema = new DataTable();

                // create new command
                SqlCeCommand cmdNew = MSSqlCEBaseHelper.CreateNewCommand(this.dbConnParam);
                cmdNew.CommandText   = cmdSelect.CommandText;
                // Only parameter names and types are copied, with no values. FillSchema reads only
                // metadata, so the values are not needed here.
                foreach (SqlCeParameter cmdPrm in cmdSelect.Parameters) {
                    cmdNew.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter(cmdPrm.ParameterName, cmdPrm.SqlDbType));
                }

                SqlCeDataAdapter cmdFillSchema = new SqlCeDataAdapter(cmdNew);
                
                // Reads the column layout and key information only, and returns no rows. This
                // gives ReadRecords the column order it needs to copy fields by index.
                cmdFillSchema.FillSchema(this.tableSchema, SchemaType.Source);
                
                // open stream
                this.dbDataReader = cmdSelect.ExecuteReader();
                this.isOpened = true;

                // A clone is returned so that callers cannot change the schema this stream uses to
                // build its result tables.
                return this.tableSchema.Clone();
            }
            catch (SqlCeException ex) {
                Close();
                
                // generate message with query that was being executed
                string sqlForLog = MSSqlCEBaseHelper.GetQueryForLog(cmdSelect);
                string errMsg    = MSSqlCEBaseHelper.FormatError(ex, sqlForLog);

                Log.Write(errMsg, Log.MessageType.Error, this);
                throw new MPDbException(errMsg, ex);
            }
            catch (Exception ex) {
                // Close resets all state even when the error happens partway through opening, so
                // the stream can be opened again.
                Close();
                Log.Write(ex, this);
                throw;
            }
        }

        /// <summary>
        /// opening stream through executing sql-query
        /// </summary>
        /// <param name="cmdSelect">command with prepared <b>CommandText</b> and defined <b>CommandParameterss</b></param>
        /// <param name="cnParam">connection settings</param>
        /// <param name="tableSchema">table schema - taken from source, but from another stream</param>
        public void Open(SqlCeCommand cmdSelect, ConnectionParam cnParam, DataTable tableSchema) {
            try {
                if (IsOpened())
                {
                    // record set has already been opened
                    string strError = string.Format(CultureStrings.ErrRSOpenQuery, cmdSelect.CommandText);
                    Log.Write(strError, Log.MessageType.Error, this);
                    throw new MPDbException(strError);
                }

                // reset parameters
                this.markRecordsAsRead = false;
                this.dbConnParam = cnParam;
                // The schema is taken as given, so its columns must line up in order with the
                // reader's fields, because ReadRecords copies them by index.
                this.tableSchema = tableSchema;

                // open stream
                this.dbDataReader = cmdSelect.ExecuteReader();
                this.isOpened = true;
            }
            catch (SqlCeException ex)
            {
                Close();

                // generate message with query that was being executed
                string sqlForLog = MSSqlCEBaseHelper.GetQueryForLog(cmdSelect);
                string errMsg = MSSqlCEBaseHelper.FormatError(ex, sqlForLog);

                Log.Write(errMsg, Log.MessageType.Error, this);
                throw new MPDbException(errMsg, ex);
            }
            catch (Exception ex)
            {
                Close();
                Log.Write(ex, this);
                throw;
            }
        }

        /// <summary>
        /// opening stream through executing sql-query text
        /// </summary>
        /// <param name="query">text of sql-query</param>
        /// <param name="cnParam">connection settings</param>
        /// <returns>table schema</returns>
        public DataTable Open(string query, ConnectionParam cnParam) {
            // This check is outside the try block, so the exception is thrown without closing the
            // stream that is already open.
            if (IsOpened()) {
                // record set has already been opened
                string strError = string.Format(CultureStrings.ErrRSOpenQuery, query);
                Log.Write(strError, Log.MessageType.Error, this);
                throw new MPDbException(strError);
            }

            // and open table
            try {
                // reset parameters
                this.markRecordsAsRead    = false;
                this.dbConnParam          = cnParam;
                this.tableSchema          = new DataTable();

                // create new command
                SqlCeCommand cmdSelect          = MSSqlCEBaseHelper.CreateNewCommand(this.dbConnParam);
                cmdSelect.CommandText           = query;
                SqlCeDataAdapter cmdFillSchema  = new SqlCeDataAdapter(cmdSelect);

                // The command reused below to open the reader is the same one whose schema was
                // read here.
                cmdFillSchema.FillSchema(this.tableSchema, SchemaType.Source);

                // close adapter for destroing cmdSelect and unless null the pointer
                cmdFillSchema = null;
               
                // open stream
                this.dbDataReader = cmdSelect.ExecuteReader();
                this.isOpened     = true;

                return this.tableSchema.Clone();
            } catch (SqlCeException ex) {
                Close();
                string errMsg = MSSqlCEBaseHelper.FormatError(ex);

                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            } catch (Exception ex) {
                Close();
                Log.Write(ex, this);
                throw;
            }
        }

        /// <summary>
        /// opening stream through assembling and executing query for sql-command by pointed parameters
        /// </summary>
        /// <remarks>
        /// method is mainly used for taking data from package tables and procedures
        /// </remarks>
        /// <param name="dirName">table name for choosing</param>
        /// <param name="condWhere">condition for filtering</param>
        /// <param name="condOrder">condition for ordering</param>
        /// <param name="saleAreaID">identifier of saleArea for filtering</param>
        /// <param name="markBaseRecordsAsRead">mark read records in database</param>
        /// <param name="cnParam">connection settings</param>
        /// <returns>table schema</returns>
        public DataTable Open(string dirName, string condWhere, string condOrder, string saleAreaID, bool markBaseRecordsAsRead, ConnectionParam cnParam) {
            // This check is outside the try block, so a stream that is already open stays open.
            if (IsOpened()) {
                // record set has already been opened
                string strError = string.Format(CultureStrings.ErrRSOpenDir, dirName);
                Log.Write(strError, Log.MessageType.Error, this);
                throw new MPDbException(strError);
            }

            // and open table
            try {
                // reset parameters
                this.markRecordsAsRead    = markBaseRecordsAsRead;
                this.dbConnParam          = cnParam;
                this.queryFilter.condOrder   = condOrder;
                this.queryFilter.condWhere   = condWhere;
                this.queryFilter.saleAreaID  = saleAreaID;
                // The table is given the directory name because ReadRecords later rebuilds the
                // query from tableSchema.TableName.
                this.tableSchema          = new DataTable(dirName);

                // create new command
                SqlCeCommand cmdSelect        = MSSqlCEBaseHelper.CreateNewCommand(this.dbConnParam);
                cmdSelect.CommandText         = MSSqlCEBaseHelper.GetDirBuildQuery(dirName, condWhere, condOrder, saleAreaID);
                SqlCeDataAdapter cmdFillSchema= new SqlCeDataAdapter(cmdSelect);

                cmdFillSchema.FillSchema(this.tableSchema, SchemaType.Source);
                // close adapter for destroing cmdSelect and unless null the pointer
                cmdFillSchema = null;

                // open stream
                // if records are not going to be marked open them else return open 
                // them on reading if they are marked
                if (!this.markRecordsAsRead) {
                    this.dbDataReader = cmdSelect.ExecuteReader();
                }
                this.isOpened     = true;
                return this.tableSchema.Clone();
            } catch (SqlCeException ex) {
                Close();
                string errMsg = MSSqlCEBaseHelper.FormatError(ex);

                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            } catch (Exception ex) {
                Close();
                Log.Write(ex, this);
                throw;
            }
        }
        #endregion

        #region Close method
        /// <summary>
        /// close stream
        /// </summary>
        public void Close() {
            try {
                if (IsOpened()) {
                    if (dbDataReader != null) {
                        // The reader is null when a marking stream is open between reads, so this
                        // guard is needed.
                        dbDataReader.Close();
                    }
                }
            } catch (SqlCeException ex) {
                string errMsg = MSSqlCEBaseHelper.FormatError(ex);

                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            } finally {
                // These are cleared even if closing the reader fails, so the stream is never left
                // half open.
                isOpened = false;
                dbDataReader = null;
                dbConnParam.dbConn = null;
                dbConnParam.dbTrans = null;
            }
        }

        #endregion

        #region IsOpened method
        /// <summary>
        /// identifies, is stream opened
        /// </summary>
        /// <returns>true it is</returns>
        public bool IsOpened() {
            return isOpened;
        }
        #endregion

        #region MarkRecordsAsRead
        /// <summary>
        /// identifies, do stream automaticaly mark readed records
        /// </summary>
        public bool MarkRecordsAsRead {
            get {
                return markRecordsAsRead;
            }
        }
        #endregion

        #region SetConnectionParam
        /// <summary>
        /// saving connection param - for mark reading operation (WRITING)
        /// (is avalable only in stream of directory reading)
        /// </summary>
        public void SetConnectionParam(ConnectionParam param) {
            // Lets a marking stream write through another connection or transaction on later
            // reads, because each batch opens a new command from these settings.
            dbConnParam = param;
        }
        #endregion

        #region ReadRecords method
        /// <summary>
        /// reading enabled number of records from stream
        /// </summary>
        /// <param name="maxRecCount">maximum number of records in reading stream</param>
        /// <param name="isEof">flag, that stream is exhausted</param>
        /// <returns>table containg of read pieces</returns>
        public DataTable ReadRecords(int maxRecCount, out bool isEof) {
            // Only SqlCeException is wrapped. Any other exception passes through without being
            // logged or wrapped, and the stream stays open.
            try {
                isEof = false;

                // check input data
                if (maxRecCount < 0) {
                    string errMsg;
                    errMsg = string.Format(CultureStrings.ErrInvalidRecCount, maxRecCount);

                    Log.Write(errMsg, Log.MessageType.Error, this);
                    throw new MPDbException(errMsg);
                }
                if (!IsOpened()) {
                    string errMsg;
                    errMsg = CultureStrings.ErrRSNotOpen;

                    Log.Write(errMsg, Log.MessageType.Error, this);
                    throw new MPDbException(errMsg);
                }

                // start adding records to temporary table
                DataTable tempRS = new DataTable();
                // The cloned table starts empty and has the same columns in the same order as the
                // reader, so fields can be copied by position.
                tempRS = tableSchema.Clone();

                if (MarkRecordsAsRead) {
                    // executing command again with query choosing only reqiured records (to avoid access to row with worked object in src)
                    SqlCeCommand cmdSelect   = MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);
                    // The batch limit is passed into the query, so each call reads at most
                    // maxRecCount unmarked rows. For example, with 250 pending rows and a limit of
                    // 100, the calls return 100, 100, 50 and then 0.
                    cmdSelect.CommandText    =
                        MSSqlCEBaseHelper.GetDirBuildQuery(tableSchema.TableName, queryFilter.condWhere, queryFilter.condOrder, queryFilter.saleAreaID, maxRecCount);
                    dbDataReader = cmdSelect.ExecuteReader();
                }

                // starting adding data to table piece
                // for avoiding set updating rowstate for every record
                for (int i = 0; i < maxRecCount; i++) {
                    // When the reader runs out before the limit, isEof is set. A batch that fills
                    // the limit exactly leaves isEof false, so one more call is needed to see the
                    // end.
                    if (!dbDataReader.Read()) {
                        isEof = true;
                        break;
                    }

                    DataRow newRow = tempRS.NewRow();
                    // Assumes the reader has no more fields than the schema has columns. An extra
                    // field would make the index go past the row's columns.
                    for (int l = 0; l < dbDataReader.FieldCount; l++) {
                        newRow[l] = dbDataReader[l];
                    }
                    tempRS.Rows.Add(newRow);
                }

                // close record set in case of marking readed records
                if (MarkRecordsAsRead) {
                    // The reader must be closed before the rows are marked, because the update
                    // runs on the same connection.
                    dbDataReader.Close();
                    dbDataReader = null;
                }

                // marking records as readed
                if (MarkRecordsAsRead) {
                    // Only the rows returned in this batch are marked, so the next query skips
                    // them. If marking fails, the rows have been read but not marked, and the next
                    // call returns them again.
                    MSSqlCEBaseHelper.MarkRecordsAsRead(tempRS, dbConnParam);
                }
                return tempRS;
            } catch (SqlCeException ex) {
                string errMsg = MSSqlCEBaseHelper.FormatError(ex);

                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            }
        }
        #endregion
    }
    #endregion
}
