/*
 * Serves the result of a Firebird select as a forward-only stream of records, handed out in
 * batches as DataTables. Each of the four Open overloads records a column schema, stores the
 * connection parameters and usually starts a data reader, then marks the stream open. ReadRecords
 * copies up to the requested number of rows into a fresh clone of that schema, and Close releases
 * the reader and clears the stored connection and transaction. In mark-as-read mode, the directory
 * overload only stores the filter, and each ReadRecords call reruns the query, reads it, closes
 * it, then hands the rows to a helper that marks them read. ReadRecords needs an open stream, and
 * Open refuses to run while one is open.
 */
using System;
using System.Data;
using System.Data.OleDb;

using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;

using FirebirdSql.Data.FirebirdClient;

namespace QuaneRen.MP2003.DataProviders.FirebirdDataProvider
{
	internal sealed class DataBaseReadStream
	{
		/// <summary>
		/// Becomes true only after the reader (or, in mark mode, the schema) was obtained without
		/// error, and Close resets it.
		/// </summary>
		private bool isOpened;
        /// <summary>
        /// In normal mode this reader lives from Open to Close; in mark mode ReadRecords creates
        /// one per call and closes it before returning.
        /// </summary>
        private FbDataReader dbDataReader = null;
        /// <summary>
        /// Holds the column layout only; every batch is a clone of it, so row values can be
        /// assigned by column index. In mark mode its TableName is the directory name, reused to
        /// rebuild the query.
        /// </summary>
        private DataTable tableSchema = null;
        private bool markRecordsAsRead = false;
        /// <summary>
        /// Set only by the directory overload; Close detaches its connection.
        /// </summary>
        private FbCommand cmdForReader = null;
        private ConnectionParam dbConnParam;

        /// <summary>
        /// Filter of the directory overload, kept so mark mode can rebuild the same query on every
        /// ReadRecords call.
        /// </summary>
        private struct QueryFilter
        {
            public string condWhere;
            public string condOrder;
            public string saleAreaID;
        }
        private QueryFilter queryFilter;

        internal DataBaseReadStream()
		{
			dbConnParam.inTransaction = false;
			dbConnParam.dbConn = null;
			dbConnParam.dbTrans = null;
		}

        /// <summary>
        /// Uses the caller's schema table as given, without querying the database for one, and
        /// returns nothing. cmdSelect must already carry its parameter values, since it is executed
        /// directly.
        /// </summary>
        public void Open(FbCommand cmdSelect, ConnectionParam cnParam, DataTable tableSchema)
        {
            if (tableSchema == null)
            {
                throw new ArgumentNullException("tableSchema");
            }

            try
            {
                if (IsOpened())
                {
                    string query = string.Format(CultureStrings.ErrRSOpenQuery, cmdSelect.CommandText);
                    Log.Write(query, Log.MessageType.Error, this);
                    throw new MPDbException(query);
                }

                markRecordsAsRead = false;
                dbConnParam = cnParam;
                this.tableSchema = tableSchema;
                dbDataReader = cmdSelect.ExecuteReader();
                isOpened = true;
            }
            catch (FbException fe)
            {
                Close();

                string queryForLog = FireBirdBaseHelper.GetQueryForLog(cmdSelect);
                string errorText = FireBirdBaseHelper.FormatError(fe, queryForLog);

                Log.Write(errorText, Log.MessageType.Error, this);
                throw new MPDbException(errorText, fe);
            }
            catch (Exception ex)
            {
                Close();

                Log.Write(ex, this);
                throw;
            }
        }

        /// <summary>
        /// Reads the schema through a separate command with the same text, then executes the
        /// caller's command for the data. The caller gets a clone, so changes to it do not reach
        /// the stored schema.
        /// </summary>
        public DataTable Open(FbCommand cmdSelect, ConnectionParam cnParam)
        {
            FbCommand cmdSchema = null;

            try
            {
                if (IsOpened())
                {
                    string query = string.Format(CultureStrings.ErrRSOpenQuery, cmdSelect.CommandText);
                    Log.Write(query, Log.MessageType.Error, this);
                    throw new MPDbException(query);
                }

                markRecordsAsRead = false;
                dbConnParam = cnParam;
                tableSchema = new DataTable(string.Empty);

                cmdSchema = FireBirdBaseHelper.CreateNewCommand(dbConnParam);
                cmdSchema.CommandText = cmdSelect.CommandText;
                foreach (FbParameter par in cmdSelect.Parameters)
                {
                    // Only the parameter name and type are copied, not the values; this command
                    // serves FillSchema alone.
                    cmdSchema.Parameters.Add(new FbParameter(par.ParameterName, par.FbDbType));
                }
                FbDataAdapter da = new FbDataAdapter(cmdSchema);
                // SchemaType.Source takes the columns as the provider reports them, without
                // applying any table mappings.
                da.FillSchema(tableSchema, SchemaType.Source);

                dbDataReader = cmdSelect.ExecuteReader();
                isOpened = true;
                return tableSchema.Clone();
            }
            catch (FbException fe)
            {
                Close();

                string queryForLog = FireBirdBaseHelper.GetQueryForLog(cmdSelect);
                string errorText = FireBirdBaseHelper.FormatError(fe, queryForLog);

                Log.Write(errorText, Log.MessageType.Error, this);
                throw new MPDbException(errorText, fe);
            }
            catch (Exception ex)
            {
                //в целях сохранения подключения к БД для выполнения
                //следующей транзакции
                if (cmdSchema != null)
                {
                    cmdSchema.Connection = null;
                }
                Close();

                Log.Write(ex, this);
                throw;
            }
        }

        /// <summary>
        /// Builds its own command from raw SQL text on the given connection, so the query can have
        /// no parameters.
        /// </summary>
        public DataTable Open(string query, ConnectionParam cnParam)
        {
            if (IsOpened())
            {
                string msgStr = string.Format(CultureStrings.ErrRSOpenQuery, query);
                Log.Write(msgStr, Log.MessageType.Error, this);
                throw new MPDbException(msgStr);
            }

            try
            {
                markRecordsAsRead = false;
                dbConnParam = cnParam;
                tableSchema = new DataTable(string.Empty);

                FbCommand cmdSelect = FireBirdBaseHelper.CreateNewCommand(dbConnParam);
                cmdSelect.CommandText = query;
                FbDataAdapter da = new FbDataAdapter(cmdSelect);
                da.FillSchema(tableSchema, SchemaType.Source);
                da = null;

                dbDataReader = cmdSelect.ExecuteReader();

                isOpened = true;
                return tableSchema.Clone();
            }
            catch (FbException fe)
            {
                Close();

                string msgLog = FireBirdBaseHelper.FormatError(fe);

                Log.Write(fe, this);
                throw new MPDbException(msgLog, fe);
            }
            catch (Exception ex)
            {
                Close();

                Log.Write(ex, this);
                throw;
            }
        }

        public DataTable Open(string dirName, string condWhere, string condOrder, string saleAreaID,
            bool markBaseRecordsAsRead, ConnectionParam cnParam)
        {
            if (IsOpened())
            {
                string msgStr = string.Format(CultureStrings.ErrRSOpenDir, dirName);
                Log.Write(msgStr, Log.MessageType.Error, this);
                throw new MPDbException(msgStr);
            }

            try
            {
                markRecordsAsRead = markBaseRecordsAsRead;
                dbConnParam = cnParam;

                queryFilter.condOrder = condOrder;
                queryFilter.condWhere = condWhere;
                queryFilter.saleAreaID = saleAreaID;

                tableSchema = new DataTable(dirName);

                cmdForReader = FireBirdBaseHelper.CreateNewCommand(dbConnParam);
                // The same builder is called again in ReadRecords with the batch size as an extra
                // argument.
                cmdForReader.CommandText = FireBirdBaseHelper.GetDirBuildQuery(dirName, condWhere, condOrder, saleAreaID);
                FbDataAdapter da = new FbDataAdapter(cmdForReader);
                da.FillSchema(tableSchema, SchemaType.Source);
                da = null;

                // In mark mode no reader is opened here; each ReadRecords call runs its own query
                // instead.
                if (!markRecordsAsRead)
                {
                    dbDataReader = cmdForReader.ExecuteReader();
                }

                isOpened = true;
                return tableSchema.Clone();
            }
            catch (FbException fe)
            {
                Close();

                string msgLog = FireBirdBaseHelper.FormatError(fe);

                Log.Write(fe, this);
                throw new MPDbException(msgLog, fe);
            }
            catch (Exception ex)
            {
                Close();

                Log.Write(ex, this);
                throw;
            }
        }

        /// <summary>
        /// The finally block resets the state even when closing the reader fails, and that failure
        /// is rethrown as MPDbException.
        /// </summary>
        public void Close()
        {
            try
            {
                if ((IsOpened()) && (dbDataReader != null))
                {
                    dbDataReader.Close();
                }
            }
            catch (FbException fe)
            {
                string msgLog = FireBirdBaseHelper.FormatError(fe);

                Log.Write(fe, this);
                throw new MPDbException(msgLog, fe);
            }
            finally
            {
                isOpened = false;
                dbDataReader = null;
                dbConnParam.dbConn = null;
                dbConnParam.dbTrans = null;
                if (cmdForReader != null)
                {
                    cmdForReader.Connection = null;
                }
            }
        }

        public bool IsOpened()
        {
            return isOpened;
        }

        public bool MarkRecordsAsRead
        {
            get { return markRecordsAsRead; }
        }

        /// <summary>
        /// Later ReadRecords calls in mark mode build their commands and mark rows through whatever
        /// parameters are set here.
        /// </summary>
        public void SetConnectionParam(ConnectionParam param)
        {
            dbConnParam = param;
        }

        public DataTable ReadRecords(int maxRecCount, out bool isEof)
        {
            FbCommand cmdForMark = null;

            try
            {
                isEof = false;

                // Zero is allowed: it returns an empty table with isEof left false, and nothing is
                // read.
                if (maxRecCount < 0)
                {
                    string msgStr = string.Format(CultureStrings.ErrInvalidRecCount, maxRecCount);
                    Log.Write(msgStr, Log.MessageType.Error, this);
                    throw new MPDbException(msgStr);
                }

                if (!IsOpened())
                {
                    string msgStr = CultureStrings.ErrRSNotOpen;
                    Log.Write(msgStr, Log.MessageType.Error, this);
                    throw new MPDbException(msgStr);
                }

                DataTable result = new DataTable();
                // The clone copies the columns but no rows.
                result = tableSchema.Clone();

                if (maxRecCount == 0)
                {
                    return result;
                }

                if (markRecordsAsRead)
                {
                    cmdForMark = FireBirdBaseHelper.CreateNewCommand(dbConnParam);
                    cmdForMark.CommandText = FireBirdBaseHelper.GetDirBuildQuery(
                        tableSchema.TableName, 
                        queryFilter.condWhere, 
                        queryFilter.condOrder, 
                        queryFilter.saleAreaID, 
                        maxRecCount);
                    // The fresh reader replaces dbDataReader for this call only, and maxRecCount
                    // is passed to the query builder.
                    dbDataReader = cmdForMark.ExecuteReader();
                }

                // Example: with maxRecCount 100 and 40 rows left, 40 rows are copied, the 41st
                // Read returns false, and isEof becomes true. If exactly 100 remain, the loop ends
                // without another Read, so isEof stays false and the next call returns an empty
                // table with isEof true.
                for (int i = 0; i < maxRecCount; i++)
                {
                    if (dbDataReader.Read() == false)
                    {
                        isEof = true;
                        break;
                    }

                    DataRow row = result.NewRow();
                    // Values are copied by position, so reader columns must come in schema order;
                    // overloads two to four take the schema from the same query text.
                    for (int j = 0; j < dbDataReader.FieldCount; j++)
                    {
                        row[j] = dbDataReader[j];
                    }
                    result.Rows.Add(row);
                }

                if (markRecordsAsRead)
                {
                    // The per-call reader must be closed so the next call can open its own; Close
                    // later finds it null and skips it.
                    dbDataReader.Close();
                    dbDataReader = null;
                }

                if (markRecordsAsRead)
                {
                    // Marking runs after the reader is closed and uses only the rows put into this
                    // batch.
                    FireBirdBaseHelper.MarkRecordsAsRead(result, dbConnParam);
                }

                return result;
            }
            catch (FbException fe)
            {
                string msgLog = FireBirdBaseHelper.FormatError(fe);

                Log.Write(fe, this);
                throw new MPDbException(msgLog, fe);
            }
            finally
            {
                // The command is detached from its connection whether reading succeeded or not.
                // Exceptions other than FbException pass through unwrapped, and the stream stays
                // open.
                if (cmdForMark != null)
                {
                    cmdForMark.Connection = null;
                }
            }
        }
    }
}
