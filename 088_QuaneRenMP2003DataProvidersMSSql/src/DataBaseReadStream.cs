namespace QuaneRen.MP2003.DataProviders.MSSqlDataProvider
{
    using System;
    using System.Data;
    using System.Data.SqlTypes;
    using System.Data.SqlClient;

    using QuaneRen.Globals;
    using QuaneRen.MP2003.Globals;

    /// <summary>
    /// Forward-only reader over one query or directory at a time. Open returns or takes the schema,
    /// ReadRecords returns rows in batches, and Close must run before the stream can be opened
    /// again.
    /// </summary>
    internal sealed class DataBaseReadStream
    {
        private bool isOpened;
        private SqlDataReader dbDataReader;
        private DataTable tableSchema;
        private bool markRecordsAsRead;
        private ConnectionParam dbConnParam;
        private QueryFilter queryFilter;
        private SqlCommand cmdReader;

        internal DataBaseReadStream()
        {
            // ConnectionParam is assigned by value field by field here; the 60 stands as the
            // default timeout until an Open replaces the whole parameter.
            this.dbConnParam.inTransaction = false;
            this.dbConnParam.dbConn = null;
            this.dbConnParam.dbTrans = null;
            this.dbConnParam.dbTimeout = 60;
        }

        /// <summary>
        /// Open file for record reading.
        /// </summary>
        /// <param name="cmdSelect">SQL Select command that returns read stream.</param>
        /// <param name="cnParam">Connection parameter.</param>
        /// <returns>Source schema.</returns>
        public DataTable Open(SqlCommand cmdSelect, ConnectionParam cnParam)
        {
            try
            {
                // Here the check sits inside the try, so a second Open on an open stream falls
                // into the catch below, which closes the stream that was already open.
                if (this.IsOpened())
                {
                    string msgErr = string.Format(CultureStrings.ErrRSOpenQuery, cmdSelect.CommandText);
                    Log.Write(msgErr, Log.MessageType.Error, this);
                    throw new MPDbException(msgErr);
                }

                this.markRecordsAsRead = false;
                this.dbConnParam = cnParam;

                this.tableSchema = new DataTable();

                /* Get result schema. */
                SqlCommand cmd = MSSqlBaseHelper.CreateNewCommand(this.dbConnParam);
                cmd.CommandText = cmdSelect.CommandText;
                foreach (System.Data.SqlClient.SqlParameter p in cmdSelect.Parameters)
                {
                    cmd.Parameters.Add((System.Data.SqlClient.SqlParameter)((ICloneable)p).Clone());
                }
                SqlDataAdapter dbDataAdapter = new SqlDataAdapter(cmd);
                dbDataAdapter.FillSchema(this.tableSchema, SchemaType.Source);
                
                this.cmdReader = cmdSelect;
                this.dbDataReader = cmdSelect.ExecuteReader();

                this.isOpened = true;

                // A clone is returned so the caller cannot change the stored schema, which
                // ReadRecords clones for every batch.
                return this.tableSchema.Clone();
            }
            catch (SqlException e)
            {
                // Close resets the stream before the error is rethrown, so a failed Open never
                // leaves isOpened true.
                this.Close();
                string queryText = MSSqlBaseHelper.GetQueryForLog(cmdSelect);
                string msg = MSSqlBaseHelper.FormatError(e, queryText);
                Log.Write(msg, Log.MessageType.Error, this);
                throw new MPDbException(msg, e);
            }
            catch (Exception e)
            {
                this.Close();
                Log.Write(e, this);
                throw;
            }
        }

        /// <summary>
        /// Open file for record reading.
        /// </summary>
        /// <param name="cmdSelect">SQL Select command that returns read stream.</param>
        /// <param name="cnParam">Connection parameter.</param>
        /// <param name="tableSchema">Schema of result.</param>
        public void Open(SqlCommand cmdSelect, ConnectionParam cnParam, DataTable tableSchema)
        {
            try
            {
                if (this.IsOpened())
                {
                    string msgErr = string.Format(CultureStrings.ErrRSOpenQuery, cmdSelect.CommandText);
                    Log.Write(msgErr, Log.MessageType.Error, this);
                    throw new MPDbException(msgErr);
                }

                this.markRecordsAsRead = false;
                this.dbConnParam = cnParam;
                this.tableSchema = tableSchema;

                // No schema query is run; the caller's table is used as is, so its columns must
                // match the reader's field order and count, because ReadRecords copies values by
                // position.
                this.cmdReader = cmdSelect;
                this.dbDataReader = cmdSelect.ExecuteReader();

                this.isOpened = true;
            }
            catch (SqlException e)
            {
                this.Close();
                string queryText = MSSqlBaseHelper.GetQueryForLog(cmdSelect);
                string msg = MSSqlBaseHelper.FormatError(e, queryText);
                Log.Write(msg, Log.MessageType.Error, this);
                throw new MPDbException(msg, e);
            }
            catch (Exception e)
            {
                this.Close();
                Log.Write(e, this);
                throw;
            }
        }

        /// <summary>
        /// Open file for record reading.
        /// </summary>
        /// <param name="query">SQL Select query that returns read stream.</param>
        /// <param name="cnParam">Connection parameter.</param>
        public DataTable Open(string query, ConnectionParam cnParam)
        {
            // This check sits outside the try, so an already-open stream is not closed by the
            // failed second Open.
            if (this.IsOpened())
            {
                string msgErr = string.Format(CultureStrings.ErrRSOpenQuery, query);
                Log.Write(msgErr, Log.MessageType.Error, this);
                throw new MPDbException(msgErr);
            }

            try
            {
                this.markRecordsAsRead = false;
                this.dbConnParam = cnParam;

                this.tableSchema = new DataTable();

                /* Get result schema. */
                this.cmdReader = MSSqlBaseHelper.CreateNewCommand(this.dbConnParam);
                this.cmdReader.CommandText = query;
                SqlDataAdapter dbDataAdapter = new SqlDataAdapter(cmdReader);
                dbDataAdapter.FillSchema(this.tableSchema, SchemaType.Source);
                dbDataAdapter = null;
                
                this.dbDataReader = cmdReader.ExecuteReader();

                this.isOpened = true;

                return this.tableSchema.Clone();
            }
            catch (SqlException e)
            {
                this.Close();
                string msg = MSSqlBaseHelper.FormatError(e);
                Log.Write(e, this);
                throw new MPDbException(msg, e);
            }
            catch (Exception e)
            {
                this.Close();
                Log.Write(e, this);
                throw;
            }
        }

        /// <summary>
        /// Open file for record reading.
        /// </summary>
        /// <param name="dirName">Directory name.</param>
        /// <param name="condWhere">Selection condition.</param>
        /// <param name="condOrder">Sorter condition.</param>
        /// <param name="saleAreaID">Sale area id.</param>
        /// <param name="markBaseRecordsAsRead">Mark file records as read.</param>
        /// <param name="cnParam">Connection parameter.</param>
        public DataTable Open(string dirName, string condWhere, string condOrder, string saleAreaID, bool markBaseRecordsAsRead, ConnectionParam cnParam)
        {
            if (this.IsOpened())
            {
                string msgErr = string.Format(CultureStrings.ErrRSOpenDir, dirName);
                Log.Write(msgErr, Log.MessageType.Error, this);
                throw new MPDbException(msgErr);
            }

            try
            {
                this.markRecordsAsRead = markBaseRecordsAsRead;
                this.dbConnParam = cnParam;

                // Fill current file parameters.
                this.queryFilter.condOrder = condOrder;
                this.queryFilter.condWhere = condWhere;
                this.queryFilter.saleAreaID = saleAreaID;
                this.tableSchema = new DataTable(dirName);

                /* Get result schema. */
                this.cmdReader = MSSqlBaseHelper.CreateNewCommand(this.dbConnParam);
                this.cmdReader.CommandText = MSSqlBaseHelper.GetDirBuildQuery(dirName, condWhere, condOrder, saleAreaID);
                SqlDataAdapter dbDataAdapter = new SqlDataAdapter(cmdReader);
                dbDataAdapter.FillSchema(this.tableSchema, SchemaType.Source);
                dbDataAdapter = null;
                
                // With marking on, no reader is opened here; ReadRecords opens one per batch
                // instead. The query built here serves only to fetch the schema.
                if (!this.markRecordsAsRead)
                {
                    this.dbDataReader = cmdReader.ExecuteReader();
                }

                this.isOpened = true;

                return this.tableSchema.Clone();
            }
            catch (SqlException e)
            {
                this.Close();
                string msg = MSSqlBaseHelper.FormatError(e);
                Log.Write(e, this);
                throw new MPDbException(msg, e);
            }
            catch (Exception e)
            {
                this.Close();
                Log.Write(e, this);
                throw;
            }
        }

        /// <summary>
        ///    Close file.
        /// </summary>
        public void Close()
        {
            try
            {
                if (this.IsOpened())
                {
                    // Cancel comes before closing the reader so the server stops sending the
                    // remaining rows; closing a reader that still has unread rows would otherwise
                    // drain them first.
                    if (!object.ReferenceEquals(this.cmdReader, null))
                    {
                        this.cmdReader.Cancel();
                        this.cmdReader = null;
                    }

                    if (!object.ReferenceEquals(this.dbDataReader, null))
                    {
                        this.dbDataReader.Close();
                    }
                }
            }
            catch (SqlException e)
            {
                string msgErr = MSSqlBaseHelper.FormatError(e);
                Log.Write(e, this);
                throw new MPDbException(msgErr, e);
            }
            finally
            {
                // This state is reset even when Cancel or Close throws, so the stream can be
                // opened again after a failure. Only the connection and transaction references are
                // cleared; the schema and filter are kept.
                this.isOpened = false;
                this.dbDataReader = null;
                this.dbConnParam.dbConn = null;
                this.dbConnParam.dbTrans = null;
            }
        }

        /// <summary>
        ///    Get opened state.
        /// </summary>
        public bool IsOpened()
        {
            return this.isOpened;
        }
        
        /// <summary>
        ///    Gets whether read records are marked as read.
        /// </summary>
        public bool MarkRecordsAsRead
        {
            get { return this.markRecordsAsRead; }  
        }

        /// <summary>
        ///    Set connection parameter to the read stream.
        /// </summary>
        /// <param name="param">Connection parameter.</param>
        /// <remarks>
        ///    This function is necessary to allow the reading stream to serve multiple customers. I.e. For the 
        /// purposes of the update stream is being from a read stream and if the dataset was included in the 
        /// transaction, the function of the update stream will be performed within a transaction. !!! If the 
        /// current stream works within the transaction to change the connecting parameters is not allowed.
        /// </remarks>
        public void SetConnectionParam(ConnectionParam param)
        {
            // The stream keeps whatever it is given; per the remarks above, swapping it while the
            // stream works inside a transaction is not allowed.
            this.dbConnParam = param;
        }

        /// <summary>
        /// Reads records of table.
        /// </summary>
        /// <param name="maxRecCount">Number of records expected.</param>
        /// <param name="isEof">Is end of file.</param>
        public DataTable ReadRecords(int maxRecCount, out bool isEof)
        {
            try
            {
                // Default value IsEOF
                isEof = false;

                // Error Invalid record count.
                if (maxRecCount < 0)
                {
                    string msgErr = string.Format(CultureStrings.ErrInvalidRecCount, maxRecCount);
                    Log.Write(msgErr, Log.MessageType.Error, this);
                    throw new MPDbException(msgErr);
                }
                // Error Stream not opned.
                if (!this.IsOpened())
                {
                    string msgErr = CultureStrings.ErrRSNotOpen;
                    Log.Write(msgErr, Log.MessageType.Error, this);
                    throw new MPDbException(msgErr);
                }

                DataTable resultdbTable = new DataTable();

                // Copy shema rows
                resultdbTable = this.tableSchema.Clone();

                // A count of zero returns the empty schema and never touches the reader, so isEof
                // stays false.
                if (maxRecCount == 0)
                {
                    return resultdbTable;
                }

                // Если читаем помечаемые файлы/таблицы - делается новый Select и чтение за одну транзакцию.
                if (this.markRecordsAsRead)
                {
                    this.cmdReader = MSSqlBaseHelper.CreateNewCommand(this.dbConnParam);
                    this.cmdReader.CommandText = MSSqlBaseHelper.GetDirBuildQuery(
                        this.tableSchema.TableName,
                        this.queryFilter.condWhere,
                        this.queryFilter.condOrder,
                        this.queryFilter.saleAreaID, maxRecCount);
                    dbDataReader = this.cmdReader.ExecuteReader(); 
                }
                for (int i = 0; i < maxRecCount; i++)
                {
                    // End of data reached
                    if (!this.dbDataReader.Read())
                    {
                        isEof = true;
                        break;
                    }
                    DataRow newRow = resultdbTable.NewRow();
                    // Values are copied by ordinal, so field j of the reader must be column j of
                    // the stored schema; a query whose columns differ from the schema will throw
                    // or misplace data.
                    for (int j = 0; j < this.dbDataReader.FieldCount; j++)
                    {
                        newRow[j] = this.dbDataReader[j];
                    }
                    resultdbTable.Rows.Add(newRow);
                }
                // Если читаем помечаемые файлы/таблицы - закрываем Select чтения, чтобы транзакция пометки читаемых записей могла свободно работать.
                if (this.markRecordsAsRead)
                {
                    this.cmdReader.Cancel();
                    this.dbDataReader.Close();
                    this.dbDataReader = null;
                }

                if (this.markRecordsAsRead)
                {
                    MSSqlBaseHelper.MarkRecordsAsRead(resultdbTable, this.dbConnParam);
                }

                return resultdbTable;
            }
            catch (SqlException e)
            {
                string msg = MSSqlBaseHelper.FormatError(e);
                Log.Write(e, this);
                throw new MPDbException(msg, e);
            }
        }

        /// <summary>
        /// Keeps the directory filter from Open so each mark-as-read batch can rebuild the same
        /// query.
        /// </summary>
        private struct QueryFilter
        {
            public string condWhere;
            public string condOrder;
            public string saleAreaID;
        }
    }
}
