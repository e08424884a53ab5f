using System;
using System.Text;
using System.Data;
using System.Collections;
using FirebirdSql.Data.FirebirdClient;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;


namespace QuaneRen.MP2003.DataProviders.FirebirdDataProvider
{
    /// <summary>
    /// Firebird provider (FirebirdSql.Data.FirebirdClient) found by DatabaseFactory for
    /// DBType.dbFirebird: the same members as the MS SQL provider, with Firebird's catalogue
    /// (rdb$relations), its generators for the log sequences and FbConnection.CreateDatabase.
    /// </summary>
    public class FirebirdDB : RDMSCommon, IMPDataBase, IMPDataBaseReadStream, ITableReadStream, ITableReader, IMPDataBaseWriteStream, ITableWriteStream, IMPBaseKeysHolder, IMPDbCommandExecuter, IMPDataBaseService
    {
        private ConnectionParam   dbConnParam;
        private DataBaseReadStream baseRS;
        private DataBaseWriteStream baseWS;
        private FbCommand         cmdSysLog;
        private Hashtable preparedCmdList = new Hashtable();
        private Hashtable dbParam;

        public FirebirdDB()
        {
            // Init the connection params
            dbConnParam.inTransaction = false;
            dbConnParam.dbConn        = null;
            dbConnParam.dbTrans       = null;
            // The default command timeout is 2400 seconds. SetTimeout changes it only while no
            // stream is open.
            dbConnParam.dbTimeout     = 2400;
            
            baseRS = new DataBaseReadStream();
            baseWS = new DataBaseWriteStream();
        }
        
        public void Open(Hashtable conParam)
        {
            Open(conParam, true, true);
        }

        public void Open(Hashtable conParam, bool usePool)
        {
            Open(conParam, usePool, true);
        }

        public void Open(Hashtable conParam, bool usePool, bool useSysLog)
        {
            // Outside the try, so the handlers below do not close the connection that is open.
            if (IsOpened())
            {
                string errMsg = CultureStrings.ErrAlreadyConnected;
                Log.Write(errMsg, Log.MessageType.Error, this);
                throw new MPDbException(errMsg);
            }

            try
            {
                // A failed SysLog check below throws after the connection is already open, so the
                // catch blocks close it and clear the commands.
                this.useSysLog = useSysLog;
                string connectionString = BuildConnectionString(conParam, usePool);
                dbConnParam.inTransaction = false;
                dbConnParam.dbConn        = new FbConnection(connectionString);
                dbConnParam.dbConn.Open();

                ClearCommands();
                                    
                if (useSysLog)
                {
                    // Check syslog presence
                    // Temporary (or approve permanent) solution for problem with VIEWS
                    // after update from 1.xx to 2.0 when SyncLog actualy is missing.
                    if (!(HasDir(QuaneRen.MP2003.Globals.SyncConst.SysLog.TableName)))
                    {
                        string errMsg = CultureStrings.ErrSyslogAbsent;
                        Log.Write(errMsg, Log.MessageType.Error, this);
                        throw new MPDbException(errMsg);
                    } // if

                    cmdSysLog = CreateSysLogCmd();
                } // if


                // Copy the db param for any case
                dbParam = CopyParam(conParam); 
            }
            catch(FbException ex)
            {
                ClearSysCommands();
                if (IsOpened()) dbConnParam.dbConn.Close();    // Force the connection close 
                dbConnParam.dbConn = null;
                string errMsg = FireBirdBaseHelper.FormatError(ex);
                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            }
            catch(Exception ex)
            {
                ClearSysCommands();
                if (IsOpened()) dbConnParam.dbConn.Close();    // Force the connection close 
                dbConnParam.dbConn = null;
                Log.Write(ex, this);
                throw;                                                
            }
        }
        
        public void Close()
        {
            try
            {
                if ( IsOpened() )
                {
                    // Close the all opened read/write streams
                    CloseStreams();
                    
                    // Close the current transaction
                    if (InTransaction()) EndTransaction(false);     // rollback

                    ConnectionSafeClose();
                    ClearCommands();
                }    
            }
            
            catch(FbException ex) 
            {
                string errMsg = FireBirdBaseHelper.FormatError(ex);
                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            }
            
            finally
            {
                // Close the import and export streams
                dbConnParam.dbConn = null;
                // New stream objects replace the old ones even when closing fails, so the next
                // Open starts with no open stream.
                baseRS = new DataBaseReadStream();
                baseWS = new DataBaseWriteStream();

                dbParam = null;
            }
        }
        
        public Hashtable DBParam
        {
            get
            {
                return(dbParam);
            }
        }


        #region IMPDataBase implementation
        
        public void     BeginTransaction()
        {
            BeginTransaction(IsolationLevel.ReadCommitted);
        }
        
        public void     BeginTransaction(System.Data.IsolationLevel isolationLevel)
        {
            // Check if database not opened
            if ( !(IsOpened()) )
            {
                string errMsg = CultureStrings.ErrTransDBNotOpen;
                Log.Write(errMsg, Log.MessageType.Error, this);
                throw new MPDbException(errMsg);
            }  
                        
            // Check for current transactions
            if (InTransaction() )
            {
                string errMsg = CultureStrings.ErrTransAlreadyOpen;
                Log.Write(errMsg, Log.MessageType.Error, this);
                throw new MPDbException(errMsg);
            }


            // Check for open read/write streams
            if ( IsReadStreamOpened() && !(baseRS.MarkRecordsAsRead) )
            {
                string errMsg = CultureStrings.ErrTransRSOpen;
                Log.Write(errMsg, Log.MessageType.Error, this);
                throw new MPDbException(errMsg);
            }
            if ( IsWriteStreamOpened() )
            {
                string errMsg = CultureStrings.ErrTransWSOpen;
                Log.Write(errMsg, Log.MessageType.Error, this);
                throw new MPDbException(errMsg);
            }          
            
            // Start transaction
            try
            {   
                dbConnParam.dbTrans = dbConnParam.dbConn.BeginTransaction(isolationLevel);
                dbConnParam.inTransaction = true;
                
                // Update the streams
                if (baseRS.IsOpened() && baseRS.MarkRecordsAsRead)
                {
                    baseRS.SetConnectionParam(dbConnParam);
                
                }

                // The prepared commands and the syslog command are kept between calls, so they
                // must be bound to the new transaction; FbClient rejects a command with no
                // transaction on a connection that has one open.
                SetCmdTransacion(dbConnParam.dbTrans);
            }
            catch(FbException ex)
            {
                // In case of any errors - rollback the transaction
                dbConnParam.dbTrans       = null;
                dbConnParam.inTransaction = false;
                SetCmdTransacion(null);

                string errMsg = FireBirdBaseHelper.FormatError(ex);
                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            }
            catch(Exception ex)
            {
                // In case of any errors - rollback the transaction
                dbConnParam.dbTrans       = null;
                dbConnParam.inTransaction = false;
                SetCmdTransacion(null);
                Log.Write(ex, this);
                throw;
            }
        }
        
        public void     EndTransaction(bool commitTrans)
        {
            try
            {
                // Rolling back when there is no transaction does nothing, which lets cleanup paths
                // call EndTransaction(false) without checking first. Committing with no
                // transaction is an error.
                if (!(InTransaction()) && (commitTrans == false)) return;
                
                // Check for the transaction closed
                if ( InTransaction() == false && (commitTrans==true) )
                {
                    string errMsg = CultureStrings.ErrCommit;
                    Log.Write(errMsg, Log.MessageType.Error, this);
                    throw new MPDbException(errMsg);
                }    
            
                if (commitTrans)    dbConnParam.dbTrans.Commit();
                else                dbConnParam.dbTrans.Rollback();
            }
            
            catch(FbException ex) 
            {
                string errMsg = FireBirdBaseHelper.FormatError(ex);
                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            }
            
            finally
            {
                // Clear transaction
                dbConnParam.inTransaction = false;
                dbConnParam.dbTrans = null;
                SetCmdTransacion(null);
            }
        }
        
        public int      UpdateDir(DataTable tableSource)
        {
            return UpdateDir(tableSource, null);
        }
        public int      UpdateDir(DataTable tableSource, Hashtable fieldsToIgnore)
        {
            // needTransaction records whether this method started the transaction. Only then does
            // it commit or roll back; a caller's transaction is left for the caller to end.
            bool        needTransaction = false;
            int         recordsWriten = 0;
            
            CheckDirAction(
                CultureStrings.ErrDirUpdate + tableSource.TableName, tableSource.TableName);
            
            try
            {
                // Open transaction if it was absent
                if ( !(InTransaction()) )
                {
                    BeginTransaction();
                    needTransaction = true;
                };

                // Prepare streaming
                DataTable tableSchema = tableSource.Clone();
                OpenWriteStream(tableSchema);

                // Write the records
                recordsWriten = WriteRecords(tableSource, fieldsToIgnore);
                FinishWriting();

                // close the transaction if the transaction absent before 
                if (needTransaction)  EndTransaction(true);
                
                return recordsWriten;
            }
                        
            catch(FbException ex) 
            {
                // exception in the transaction - rollback
                if (needTransaction)  EndTransaction(false);
                    
                string errMsg = FireBirdBaseHelper.FormatError(ex);
                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            }
            
            catch(Exception ex)
            {
                // exception in the transaction - rollback
                if (needTransaction)  EndTransaction(false);
                
                // Close the write stream (to avoid open stream exception in case of reuse DBHandler after exception)
                // Not opened session is protected insede of DataBaseWriteStream.Close() method 
                if (this.IsWriteStreamOpened()) baseWS.Close();
                
                Log.Write(ex, this);
                throw;
            }
        }
        
        public 
        DataTable GetDirSchema(string dirName)
        {
            CheckDirAction(
                CultureStrings.ErrSchemaRetrieve + dirName, dirName);
            
            try
            {
                DataTable tableRes = new DataTable(dirName);
                FbCommand cmd     = FireBirdBaseHelper.CreateNewCommand(dbConnParam);

                cmd.CommandText    = "select * from " + dirName;
                
                FbDataAdapter adapter = new FbDataAdapter(cmd);
                adapter.FillSchema(tableRes, SchemaType.Source);                                 
                return tableRes;
            }
            
            catch(FbException ex) 
            {
                string errMsg = FireBirdBaseHelper.FormatError(ex);
                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            }
        }
        
        public DataTable GetDir(string dirName)
        {
            return( GetDir(dirName,"","","",false) );
        }
        public DataTable GetDir(string dirName, int topCount)
        {
            return( GetDir(dirName, topCount, "","") );
        }

        public DataTable GetDir(string dirName, int topCount, string condWhere, string condOrder)
        {
            CheckDirAction(
                CultureStrings.ErrDirRead + dirName, dirName);

            try
            {
                string      strQuery  = FireBirdBaseHelper.GetDirBuildQuery(dirName, condWhere, condOrder, "", topCount);
                DataTable   tableRes  = new DataTable(dirName);
                FbCommand  cmd       = FireBirdBaseHelper.CreateNewCommand(dbConnParam);

                cmd.CommandText    = strQuery;

                FbDataAdapter  adapter = new FbDataAdapter(cmd);

                adapter.FillSchema(tableRes, SchemaType.Source);
                adapter.Fill(tableRes);
                return(tableRes);
            }

            catch(FbException ex) 
            {
                string errMsg = FireBirdBaseHelper.FormatError(ex);
                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            }
            
            catch(Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        public DataTable GetDir(string dirName, string condWhere, string condOrder, string saleAreaID, bool markRecordsAsRead)
        {
            bool needTransaction = false;
            
            CheckDirAction(
                CultureStrings.ErrDirRead + dirName, dirName);

            try
            {
                string strQuery   = FireBirdBaseHelper.GetDirBuildQuery(dirName, condWhere, condOrder, saleAreaID);

                // Open transaction if it was absent and the marking flag is gived
                if ( !(InTransaction()) & markRecordsAsRead )
                {
                    BeginTransaction();
                    needTransaction = true;
                };
                
                DataTable   tableRes  = new DataTable(dirName);
                FbCommand  cmd       = FireBirdBaseHelper.CreateNewCommand(dbConnParam);

                cmd.CommandText    = strQuery;

                FbDataAdapter  adapter = new FbDataAdapter(cmd);


                adapter.FillSchema(tableRes, SchemaType.Source);
                adapter.Fill(tableRes);
                
                // Mark readed
                if (markRecordsAsRead)  FireBirdBaseHelper.MarkRecordsAsRead(tableRes, dbConnParam);
                
                // close the transaction if the transaction absent before
                if (needTransaction)    EndTransaction(true);
                
                return(tableRes);
            }

            catch(FbException ex) 
            {
                // exception in the transaction - rollback
                if (needTransaction)    EndTransaction(false);
                
                string errMsg = FireBirdBaseHelper.FormatError(ex);
                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            }
            
            catch(Exception ex)
            {
                // exception in the transaction - rollback
                if (needTransaction)    EndTransaction(false);
                
                Log.Write(ex, this);
                throw;
            }
        }

  
        DataTable IMPDataBase.GetDir(PrepQuery prepQuery, bool needSchema)
        {
            FbCommand cmd = null;

            CheckAction(
                CultureStrings.ErrSQLExecute + prepQuery.QueryText);

            try
            {
                // Prepare the command (if step over it by first time)
                if (!(preparedCmdList.ContainsKey(prepQuery)))
                {
                    AddAndPrepare(prepQuery);
                }
                
                cmd = (FbCommand) preparedCmdList[prepQuery];

                // Update the params values
                FireBirdBaseHelper.FillParamsValue(cmd.Parameters, prepQuery);

                DataTable   tableRes    = new DataTable();
                
                // Try to fetch table schema if requested
                if (needSchema)
                {
                    FbCommand cmdSchema = FireBirdBaseHelper.CreateNewCommand(dbConnParam);
                    cmdSchema.CommandText   = cmd.CommandText;
                    FireBirdBaseHelper.FillParameterCollection(cmdSchema.Parameters, prepQuery, dbConnParam);

                    FbDataAdapter adapterSchema = new FbDataAdapter(cmdSchema);
                    adapterSchema.FillSchema(tableRes, SchemaType.Source);
                }

                // Fill table records
                FbDataAdapter  adapter = new FbDataAdapter(cmd);
                adapter.Fill(tableRes);
                
                return(tableRes);
            }

            catch(FbException ex) 
            {
                string query     = FireBirdBaseHelper.GetQueryForLog(cmd);    
                string errMsg    = FireBirdBaseHelper.FormatError(ex, query);
                Log.Write(
                    errMsg, QuaneRen.Globals.Log.MessageType.Error, this);
                throw new MPDbException(errMsg, ex);
            }
            
            catch(Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        DataTable IMPDataBase.GetDir(PrepQuery prepQuery, int topCount)
        {
            OpenReadStream(prepQuery);
            try
            {
                bool isEof;
                return (ReadRecords(topCount, out isEof));
            }
            finally
            {
                FinishReading();
            }
        }

  
        public DataTable GetDir(PrepQuery prepQuery, bool needSchema, int topCount)
        {
            // Get the needable schema (we never read the schema even unique column names from RDBMS)
            DataTable tableSchema = OpenReadStream(prepQuery);
            FinishReading();


            // Clear unique columns (if any) before opening stream 
            // with schema info (to provide fetching problems)
            tableSchema.PrimaryKey = new DataColumn[0];
            ClearUniqueColumns(tableSchema);

            // Reopen the stream with useful schema
            OpenReadStream(prepQuery, tableSchema);
            
            try
            {
                bool isEof;
                return (ReadRecords(topCount, out isEof));
            }
            finally
            {
                FinishReading();
            }
        }

        public int ModifyDir(string dirName, Hashtable dirFields, string cond)
        {
            FbCommand addCmd = null;             

            CheckDirAction(
                CultureStrings.ErrDirUpdate + dirName, dirName);
            
            try
            {
                // cond must not be null; an empty or blank cond updates every row.
                cond = cond.Trim();
                StringBuilder sqlQuery = new StringBuilder(
                    "update " + dirName + " SET ");
                
                // Check for empty hash
                if (dirFields.Count == 0)
                {
                    throw new MPDbException(string.Format(
                        CultureStrings.ErrDirUpdateFieldsEmpty, dirName));
                }


                short fieldIndex = 1;

                foreach (DictionaryEntry hashEntry in dirFields)
                {
                    string fieldName = (string)hashEntry.Key;
                    string fieldValue = (string)hashEntry.Value; 

                    fieldName = fieldName.Trim();
                    
                    // Check for empty field name
                    if (fieldName.Length == 0)
                    {
                        string errMsg = string.Format(
                            CultureStrings.ErrDirUpdateFieldNameEmpty, dirName);
                        Log.Write(errMsg, QuaneRen.Globals.Log.MessageType.Error, this);
                        throw new MPDbException(errMsg);
                    }

                    // Prepare the string for update
                    fieldValue = NormalizeValue(fieldValue);
                    sqlQuery.Append(fieldName + "=" + fieldValue);

                    // At last position the beginning comma is skipped
                    if (fieldIndex < dirFields.Count) sqlQuery.Append(",");
                    fieldIndex++;
                }

                // At last position at the place of (...) a "where" condition expexted
                if (cond.Length > 0) sqlQuery.Append(" where " + cond);

                addCmd = FireBirdBaseHelper.CreateNewCommand(dbConnParam);
                addCmd.CommandText    = sqlQuery.ToString();
                return(addCmd.ExecuteNonQuery());
            }

            catch(FbException ex) 
            {
                // Form the query string for log
                // If error occured during addCmd building to show the last SQL query
                string query = "";
                if(addCmd != null) query = "SQL Query=\"" + addCmd.CommandText +"\"";
                query = FireBirdBaseHelper.FormatError(ex, query);
                Log.Write(
                    query, QuaneRen.Globals.Log.MessageType.Error, this);
                throw new MPDbException(query, ex);
            }
        }
        
        public bool HasDir(string dirName)
        {
            try
            {
                // Names are upper-cased before the rdb$relations lookup, which lists tables and
                // views.
                dirName = dirName.ToUpper();
                FbCommand cmd     = FireBirdBaseHelper.CreateNewCommand(dbConnParam);
                
                
                cmd.CommandText     = "select count(*) from rdb$relations where rdb$relation_name=@name";
                cmd.Parameters.AddWithValue("@name", dirName);
                int rowCount        = Convert.ToInt32(cmd.ExecuteScalar());
                
                if (rowCount == 0)      return false;
                else                    return true;

            }
            
            catch(FbException ex) 
            {
                string errMsg = FireBirdBaseHelper.FormatError(ex);
                Log.Write(
                    ex, this);
                throw new MPDbException(errMsg, ex);
            }
        }

        public int ClearDir(string dirName, bool deleteAll)
        {
            FbCommand cmdDel=null; 

            CheckDirAction(
                CultureStrings.ErrDirClear + dirName, dirName);

            try
            {
                int deletedRecords = 0;
                cmdDel = FireBirdBaseHelper.CreateNewCommand(dbConnParam);

                
                if (deleteAll)
                {
                    cmdDel.CommandText  = "delete from " + dirName;
                    deletedRecords      = cmdDel.ExecuteNonQuery();
                }
                else
                {
                    // Without deleteAll, only rows whose DELFLAG column is 1 are removed; the
                    // table must have that column.
                    cmdDel.CommandText  = "delete from " + dirName + " where DELFLAG=1";
                    deletedRecords      = cmdDel.ExecuteNonQuery();
                };
                
                
                return deletedRecords;
            }
            
            catch(FbException ex) 
            {
                string errMsg = "";
                
                // Form the query string for log
                // If error occured during addCmd building to show the last SQL query
                if(cmdDel != null) errMsg = "SQL Query=\"" + cmdDel.CommandText +"\"";

                errMsg = FireBirdBaseHelper.FormatError(ex, errMsg);
                Log.Write(
                    errMsg, QuaneRen.Globals.Log.MessageType.Error, this);
                throw new MPDbException(errMsg, ex);
            }
        }
        
        public int  ClearDir(string dirName, string condWhere)
        {
            FbCommand cmdDel=null; 

            CheckDirAction(
                CultureStrings.ErrDirClear + dirName, dirName);

            try
            {
                int deletedRecords = 0;
                cmdDel = FireBirdBaseHelper.CreateNewCommand(dbConnParam);

                
                // condWhere must not be null; an empty or blank condition deletes every row in the
                // table.
                if (condWhere.Trim().Length == 0)
                {
                    cmdDel.CommandText  = "delete from " + dirName;
                    deletedRecords      = cmdDel.ExecuteNonQuery();
                }
                else
                {
                    cmdDel.CommandText  = "delete from " + dirName + " where " + condWhere;
                    deletedRecords      = cmdDel.ExecuteNonQuery();
                };
                
                return deletedRecords;
            }
            
            catch(FbException ex) 
            {
                string errMsg = "";
                
                // Form the query string for log
                // If error occured during addCmd building to show the last SQL query
                if(cmdDel != null) errMsg = "SQL Query=\"" + cmdDel.CommandText +"\"";

                errMsg = FireBirdBaseHelper.FormatError(ex, errMsg);
                Log.Write(
                    errMsg, QuaneRen.Globals.Log.MessageType.Error, this);
                throw new MPDbException(errMsg, ex);
            }
        }

        public int ClearDir(DataTable dirToDel, bool delMarked)
        {
            FbCommand  cmdDel=null; 
            bool        needTransaction = false;
            int         recordsCleared = 0;
            
            CheckDirAction(
                CultureStrings.ErrRecordsDel + dirToDel.TableName, dirToDel.TableName);

            try
            {
                // An empty table returns 0 before any query runs or any transaction starts.
                if (dirToDel.Rows.Count == 0) return 0;

                // Fetch the schema from DB by original name
                string query = "select * from " + dirToDel.TableName;
                cmdDel = FireBirdBaseHelper.CreateNewCommand(dbConnParam);
                cmdDel.CommandText = query;
                
                DataTable tableSchema = new DataTable(dirToDel.TableName);
                FbDataAdapter adapterSchema = new FbDataAdapter(cmdDel);
                adapterSchema.FillSchema(tableSchema, SchemaType.Source);
                adapterSchema = null;
                

                // Check if the primary key presented
                if (tableSchema.PrimaryKey.Length == 0)
                {
                    string errMsg = 
                        CultureStrings.ErrRecordsDel + dirToDel.TableName + CultureStrings.ErrPKAbsent;
                    Log.Write(errMsg, QuaneRen.Globals.Log.MessageType.Error, this);
                    throw new MPDbException(errMsg);
                }
                 
                
                // Check if the source table has the primary key(s) and all the
                // primary key of original table has an analogues in source table (field name + data type)
                FireBirdBaseHelper.CheckSchema(tableSchema, dirToDel);
                
                // Prepare the sql string
                
                // orig table: column name + column type (+ column maxlen + precision)
                BaseColTypeInfo [] colsTypeArray = FireBirdBaseHelper.FillColumnsType(dirToDel.TableName, dbConnParam);
                
                
                // Initial delete command text
                // delete from T where PKone=@PKone and PKtwo=@PKtwo
                cmdDel.Parameters.Clear();
                FbParameterCollection parCol = cmdDel.Parameters;

                DataColumn [] tablePK = tableSchema.PrimaryKey;

                StringBuilder delCmd = new StringBuilder("delete from  " + tableSchema.TableName + " where ");
                for (int i=0; i<tablePK.Length; i++)
                {
                    // Query
                    if (i > 0)    delCmd.Append(" and "); 
                        
                    delCmd.Append(tablePK[i].ColumnName);
                    delCmd.Append("=@");
                    delCmd.Append(tablePK[i].ColumnName);
                    
                    // SQL statement param
                    StringBuilder propName = new StringBuilder("@");
                    propName.Append(tablePK[i].ColumnName);
                    
                    // Column information
                    BaseColTypeInfo colTypeInfo = colsTypeArray[tablePK[i].Ordinal]; 
                    int colMaxLen = tablePK[i].MaxLength;
                    // MaxLength is -1 for columns with no length limit; it is clamped to 0 so it
                    // can be used as a parameter size.
                    if (colMaxLen < 0)  colMaxLen = 0;

                    // SQL statement param
                    FbParameter    fieldPar = new FbParameter(propName.ToString(), 
                        colTypeInfo.DataType, colMaxLen);

                    if (colTypeInfo.hasPrecision)
                    {
                        fieldPar.Precision  = colTypeInfo.Precision;
                        fieldPar.Scale      = colTypeInfo.Scale;
                    }

                    parCol.Add(fieldPar);
                }

                cmdDel.CommandText = delCmd.ToString();

                // Open transaction if it was absent
                if ( !(InTransaction()) )
                {
                    BeginTransaction();
                    // The command was created before the transaction started, so it has to be
                    // bound to the transaction by hand.
                    cmdDel.Transaction = dbConnParam.dbTrans;
                    needTransaction = true;
                };

                
                // Delete the rows from database
                foreach (DataRow row in dirToDel.Rows)
                {
                    // When delMarked is true, only rows in the Deleted state are removed;
                    // otherwise every row is. Deleted rows can only give their key from the
                    // Original version, because reading the current version of a deleted row
                    // throws.
                    if (!delMarked || row.RowState == DataRowState.Deleted)
                    {
                        for (int i=0; i<tablePK.Length; i++)
                        {
                            if (row.RowState == DataRowState.Deleted)
                            {
                                cmdDel.Parameters["@" + tablePK[i].ColumnName].Value =
                                    row[tablePK[i].ColumnName, DataRowVersion.Original];
                            }
                            else
                            {
                                cmdDel.Parameters["@" + tablePK[i].ColumnName].Value = 
                                    row[tablePK[i].ColumnName];
                            }
                        }
                        recordsCleared += cmdDel.ExecuteNonQuery();
                    }
                }
                
                // close the transaction if the transaction absent before 
                if (needTransaction)    EndTransaction(true);
                
                return recordsCleared;
            }
            
            catch(FbException ex) 
            {
                // exception in the transaction - rollback
                if (needTransaction)    EndTransaction(false);

                string errMsg = "";
                // Form the query string for log
                // If error occured during addCmd building to show the last SQL query
                
                if(cmdDel != null)
                {
                    string query = FireBirdBaseHelper.GetQueryForLog(cmdDel);    
                    errMsg = FireBirdBaseHelper.FormatError(ex, query);
                }
                else
                {
                    errMsg = FireBirdBaseHelper.FormatError(ex);
                }
                Log.Write(
                    errMsg, QuaneRen.Globals.Log.MessageType.Error, this);
                throw new MPDbException(errMsg, ex);
            }
            
            catch(Exception ex)
            {
                // exception in the transaction - rollback
                if (needTransaction)    EndTransaction(false);
                
                Log.Write(ex, this);
                throw;
            }
        }
        
        public bool InTransaction()
        {
            return( dbConnParam.inTransaction );
        }

        public bool SupportsStreamIO()
        {
            return true;
        }
        
        public bool IsOpened()
        {
            if ( (dbConnParam.dbConn == null) || (dbConnParam.dbConn.State != ConnectionState.Open) )    
                return false;
                
            return true;
        }

        public string GetRDMSVersion()
        {
            try
            {
                // Checking the connection 
                if ( IsOpened()== false)
                {
                    string errMsg = CultureStrings.ErrDBVersion;
                    Log.Write(errMsg, QuaneRen.Globals.Log.MessageType.Error, this);
                    throw new MPDbException(errMsg);
                }

                return dbConnParam.dbConn.ServerVersion;
            }
            
            catch(FbException ex) 
            {
                string errMsg = FireBirdBaseHelper.FormatError(ex);
                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            }
        }
        
        public string GetRDMSName()
        {
            return "Firebird";
        }
        
        public void SetTimeout(int timeout)        
        {
            // Check correct timeout param
            if (timeout<0) 
            {
                string errMsg =
                    String.Format(CultureStrings.ErrQueryTimeoutInvalid, timeout);
                Log.Write(errMsg, QuaneRen.Globals.Log.MessageType.Error, this);
                throw new MPDbException(errMsg);
            }

            // is read stream open?
            if ( IsReadStreamOpened() )
            {
                string errMsg = CultureStrings.ErrQueryTimeoutRSOpen;
                Log.Write(errMsg, QuaneRen.Globals.Log.MessageType.Error, this);
                throw new MPDbException(errMsg);
            }
            
            // Is write stream open?
            if ( IsWriteStreamOpened() )
            {
                string errMsg = CultureStrings.ErrQueryTimeoutWSOpen;
                Log.Write(errMsg, QuaneRen.Globals.Log.MessageType.Error, this);
                throw new MPDbException(errMsg);
            }
            
            // Store the value for future usage
            dbConnParam.dbTimeout = timeout;
            
            // Update the syslog timeout
            SetCommandsTimeout(timeout);
        }

        public int GetTimeout()
        {
            return(dbConnParam.dbTimeout);
        }
        
        public DBType GetEngineType()
        {
            return(DBType.dbFirebird);
        }
        
        public void SaveToSysLog(int systemID, int sAreaID, int cashierID, int eventCode, string eventData)
        {
            FbCommand cmdAdd = null;
            try
            {
                if ( !(IsOpened()) )
                {
                    throw (new MPDbException(CultureStrings.ErrLogWrite));
                }

                CheckSysLog();
                // Prepare for adding new record
                FbParameterCollection parCol = cmdSysLog.Parameters;
                // eventData is cut to the column size found when the command was prepared, so an
                // oversized string does not fail the insert.
                int eventDataMaxLen = parCol["@" + SyncConst.SysLog.EventData].Size;                
                if (eventData.Length > eventDataMaxLen)
                    eventData = eventData.Substring(0, eventDataMaxLen);

                // But parameters values into syslog insert string
                parCol["@" + SyncConst.SysLog.SystemID].Value   = systemID;
                parCol["@" + SyncConst.SysLog.SAreaID].Value    = sAreaID;
                parCol["@" + SyncConst.SysLog.CashierID].Value  = cashierID; 
                parCol["@" + SyncConst.SysLog.EventCode].Value  = eventCode; 
                parCol["@" + SyncConst.SysLog.EventData].Value  = eventData;
                parCol["@" + SyncConst.SysLog.EventTime].Value  = DateTimeHelper.ToLogDate(DateTime.Now);
                // Log a syslog record
                // Add new row to table in RDBMS
                cmdSysLog.ExecuteScalar();
                return;
            }
            
            catch(FbException ex) 
            {
                string errMsg = FireBirdBaseHelper.FormatError(ex);
                throw (new MPDbException(errMsg, ex));
            }
            finally
            {
                // The ad hoc command is detached from the connection so it does not keep a
                // reference to it.
                if (cmdAdd != null) cmdAdd.Connection = null;
            }
        }

        public void SaveToDataSyncLog(int systemID, int eventCode, string eventData)
        {
            FbCommand cmdadd = null;
            try
            {
                // echeck if database not opened
                if ( !(IsOpened()) )
                {
                    throw (new MPDbException(CultureStrings.ErrLogWrite));
                }
                // Make insert string
                // Handle the transactions
                cmdadd = dbConnParam.dbConn.CreateCommand();
                cmdadd.CommandTimeout = dbConnParam.dbTimeout;
                // This command is built directly rather than through the helper, so it must copy
                // the timeout and join any open transaction by hand; FbClient rejects a command
                // with no transaction while one is open.
                if (dbConnParam.inTransaction) cmdadd.Transaction = dbConnParam.dbTrans;

                // Fetch the data
                cmdadd.CommandText = "select * from " + SyncConst.DataSyncLog.TableName;
                FbDataAdapter adapter = new FbDataAdapter(cmdadd);
                DataTable tableRes =  new DataTable(SyncConst.DataSyncLog.TableName);                
                adapter.FillSchema(tableRes, SchemaType.Source);
                adapter = null;
                
                string eventTime = DateTimeHelper.ToLogDate(DateTime.Now);
                int eventDataMaxLen = tableRes.Columns[SyncConst.DataSyncLog.EventData].MaxLength;

                // Normalize the string in the context of Unicode data, 
                // That is in UTF-8 a character can have different byte representation 
                eventData = NormalizeString(eventData, eventDataMaxLen);

                // SEQ comes from the table's generator; the other values go in as parameters.
                cmdadd.CommandText = string.Format(
                    "insert into {0} ({1},{2},{3},{4},{5}) values(GEN_ID({6},1),@systemID,@eventTime,@eventCode,@eventData)", 
                    SyncConst.DataSyncLog.TableName, SyncConst.DataSyncLog.Seq, SyncConst.DataSyncLog.SystemID, SyncConst.DataSyncLog.EventTime,
                    SyncConst.DataSyncLog.SyncAction, SyncConst.DataSyncLog.EventData, SyncConst.DataSyncLog.SeqGen);
                cmdadd.Parameters.AddWithValue("@systemID", systemID);
                cmdadd.Parameters.AddWithValue("@eventCode", eventCode);
                cmdadd.Parameters.AddWithValue("@eventTime", eventTime ?? "");
                cmdadd.Parameters.AddWithValue("@eventData", eventData ?? "");
                
                // Log a datasynclog record
                // Add new row to table in RDBMS
                cmdadd.ExecuteScalar();
                return;
            }
            
            catch(FbException ex) 
            {
                string errMsg = FireBirdBaseHelper.FormatError(ex);
                throw (new MPDbException(errMsg, ex));
            }
            finally
            {
                if (cmdadd != null) cmdadd.Connection = null;
            }
        }

        public ISchemaProvider CreateSchemaProvider()
        {
            return new SchemaProvider(this);
        }
        #endregion

        #region IMPDataBaseReadStream (and IMPDataBaseWriteStream) implementation
        public DataTable OpenReadStream(string dirName, string condWhere, string condOrder, string saleAreaID, bool markRecordsAsRead)
        {			
            CheckDirAction(
                CultureStrings.ErrOpenRSForDir + dirName, dirName);

            return(baseRS.Open(dirName, condWhere, condOrder, saleAreaID, markRecordsAsRead, dbConnParam));
        }

        public DataTable OpenReadStream(PrepQuery prepQuery)
        {
            CheckAction(CultureStrings.ErrOpenRS);
            
            // Prepare the command (if step over it by first time)
            if (!(preparedCmdList.ContainsKey(prepQuery)))
            {
                AddAndPrepare(prepQuery);
            }

            FbCommand cmd;
            cmd = (FbCommand) preparedCmdList[prepQuery];

            // Update the params values
            FireBirdBaseHelper.FillParamsValue(cmd.Parameters, prepQuery);

            return(baseRS.Open(cmd, dbConnParam));
        }

        public void OpenReadStream(PrepQuery prepQuery, DataTable tableSchema)
        {
            CheckAction(CultureStrings.ErrOpenRS);
            
            // Prepare the command (if step over it by first time)
            if (!(preparedCmdList.ContainsKey(prepQuery)))
            {
                AddAndPrepare(prepQuery);
            }

            FbCommand cmd;
            cmd = (FbCommand) preparedCmdList[prepQuery];

            // Update the params values
            FireBirdBaseHelper.FillParamsValue(cmd.Parameters, prepQuery);

            baseRS.Open(cmd, dbConnParam, tableSchema);
        }

        public void FinishReading()
        {
            baseRS.Close();
        }

        public DataTable ReadRecords(int maxRecCount, out bool isEof)
        {
            if ( !(IsReadStreamOpened()) )
            {
                string errMsg = CultureStrings.ErrRSNotOpen;
                Log.Write(errMsg, Log.MessageType.Error, this);
                throw new MPDbException(errMsg);
            }

            return (baseRS.ReadRecords(maxRecCount, out isEof));
        }

        public bool IsReadStreamOpened()
        {
            return baseRS.IsOpened();
        }


        #endregion IMPDataBaseReadStream implementation

        #region IMPDataBaseWriteStream implementation

        public void FinishWriting()
        {
            baseWS.Close();
        }

        public int WriteRecords(DataTable tableSource)
        {
            return WriteRecords(tableSource, null);
        }

        public int WriteRecords(DataTable tableSource, Hashtable fieldsToIgnore, bool proceedDelflag)
        {
            int ignoredFieldsCount = 0;
            if (null != fieldsToIgnore) ignoredFieldsCount = fieldsToIgnore.Count;

            // Check stream open?
            if ( !(IsWriteStreamOpened()) )
            {
                string errMsg =
                    string.Format(CultureStrings.ErrWSDirWrite, tableSource.TableName);
                Log.Write(errMsg, QuaneRen.Globals.Log.MessageType.Error, this);
                throw new MPDbException(errMsg);
            }

            return (baseWS.WriteRecords(tableSource, fieldsToIgnore, proceedDelflag));
        }
        public int WriteRecords(DataTable tableSource, Hashtable fieldsToIgnore)
        {
            return (WriteRecords(tableSource, fieldsToIgnore, false));
        }


        public void OpenWriteStream(DataTable tableSchema)
        {
            CheckDirAction(
                CultureStrings.ErrOpenWS + tableSchema.TableName, tableSchema.TableName);

            baseWS.Open(tableSchema, dbConnParam);
        }

        public bool IsWriteStreamOpened()
        {
            return baseWS.IsOpened();
        }

        #endregion IMPDataBaseWriteStream implementation

        #region IMPBaseKeysHolder implementation

        public void SyncKeys()
        {
            CheckAction(CultureStrings.ErrPKSync);

            // Check if PK holder presents
            if (!HasDir(DBConst.PkHolder.TableName))
            {
                string errMsg = string.Format(
                    CultureStrings.ErrPKSyncTableAbsent, DBConst.PkHolder.TableName);
                Log.Write(errMsg, Log.MessageType.Error, this);
                throw new MPDbException(errMsg);
            }
            
            // Check for open transaction. Currently we don't open the transaction
            // insede of this method so any opened transaction is unacceptable
            if (InTransaction())
            {
                string errMsg = CultureStrings.ErrPKSyncTransOpen;
                Log.Write(errMsg, Log.MessageType.Error, this);
                throw new MPDbException(errMsg);
            }

            try
            {
                // Serializable isolation (table stability in Firebird) keeps the holder table
                // locked for the whole pass, so ReservePK calls wait until every row has been
                // re-synced.
                BeginTransaction (IsolationLevel.Serializable);

                // Fetch the PK holder table
                FbCommand cmdSelect = FireBirdBaseHelper.CreateNewCommand(dbConnParam);
                cmdSelect.CommandText = "select * from " + DBConst.PkHolder.TableName ;
                DataTable tablePkHolder =  new DataTable(DBConst.PkHolder.TableName);
                FbDataAdapter adapterPkHolder = new FbDataAdapter(cmdSelect);
                adapterPkHolder.FillSchema(tablePkHolder, SchemaType.Source);
                adapterPkHolder.Fill(tablePkHolder);
                adapterPkHolder = null;


                // no table
                if (tablePkHolder.Rows.Count == 0)
                {
                    EndTransaction(true);
                    return;
                }


                // Check every record in PK holder
                foreach (DataRow pkHolderRow in tablePkHolder.Rows)
                {
                    // Get the properties of the table being checked
                    string tableName = (string) pkHolderRow[DBConst.PkHolder.pkTableName];
                    string fieldName = (string) pkHolderRow[DBConst.PkHolder.pkFieldName];
                    
                    // The corresponded table should be in place
                    if (!HasDir(tableName))
                    {
                        string errMsg = string.Format(
                            CultureStrings.ErrPKSyncTableAbsent, tableName);
                        Log.Write(errMsg, Log.MessageType.Warn, this);
                        // A holder row that points at a missing table, missing column or
                        // non-numeric column is only logged as a warning and skipped; the rest are
                        // still synced and committed.
                        continue;
                    }
                
                    cmdSelect.CommandText = "select * from " + tableName;
                    FbDataAdapter adapterTable = new FbDataAdapter(cmdSelect);
                    DataTable tableRes =  new DataTable(tableName);                
                    adapterTable.FillSchema(tableRes, SchemaType.Source);
                
                    // release
                    adapterTable = null;
                
                                
                    // The specified field should be there
                    DataColumn colFix = null;
                    foreach (DataColumn col in tableRes.Columns)
                    {
                        if (string.Compare(col.ColumnName, fieldName, true) == 0)
                        {
                            colFix = col;
                            break;
                        }
                    }                
                                
                    if (colFix == null)
                    {
                        string errMsg = string.Format(
                            CultureStrings.ErrPKSyncColNotFound, tableName, fieldName);
                        Log.Write(errMsg, Log.MessageType.Warn, this);
                        continue;
                    }
            
        
                    // The type of the specified field should be numeric
                    Type colType = colFix.DataType;
                    if (!(IsNumeric(colType)) )
                    {
                        string errMsg = string.Format(
                            CultureStrings.ErrPKSyncColTypeInvalid, tableName, fieldName,  
                            colType.ToString());
                        Log.Write(errMsg, Log.MessageType.Warn, this);
                        continue;
                    }
            
            
                    // Read the maximum field value in the table fixed
                    cmdSelect.CommandText = "select max(" + colFix.ColumnName + ") from " + tableName;
            
                    // Get the value from db. (Value can be DBNull.Value)
                    object objMaxPK = cmdSelect.ExecuteScalar();
                    // max() over an empty table returns DBNull, which is treated as 0.
                    long pkMax = 0;
                    if ( !(objMaxPK is DBNull) ) pkMax = Convert.ToInt64(objMaxPK);
            
                    // Update the value in PK holder table
                    // If all the records was deleted pkMax == 0 and not null value
                    // of the server returnes so what we must do is sync the value to 0 if
                    // server.pkMax != pkHolder.pkLast
                    cmdSelect.CommandText = string.Format (
                        "update {0} set {1}={2} where {3}=@pkTableName and {4}=@pkFieldName and {1}<{2}",
                        DBConst.PkHolder.TableName, DBConst.PkHolder.lastPK, pkMax,
                        DBConst.PkHolder.pkTableName,
                        DBConst.PkHolder.pkFieldName);
                    cmdSelect.Parameters.AddWithValue("@pkTableName", tableName);
                    cmdSelect.Parameters.AddWithValue("@pkFieldName", fieldName);
                    cmdSelect.ExecuteNonQuery();
                    // cmdSelect is reused for every holder row and for the next "select * from"
                    // query, so the parameters must be cleared each time or the next AddWithValue
                    // would add duplicate names.
                    cmdSelect.Parameters.Clear();
                } // for (all the tables specified in holder table pkHolderRow)
                
                
                EndTransaction(true);
            }
            
            catch(FbException ex) 
            {
                EndTransaction(false);
                string errMsg = FireBirdBaseHelper.FormatError(ex);
                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            }
            
            catch(Exception ex)
            {
                EndTransaction(false);
                Log.Write(ex, this);
                throw;
            }            
        } // SyncKeys()

        public int[] ReservePK(string tableName, string fieldName, int count)
        {
            CheckAction(CultureStrings.ErrPKReserve);
            
            // Check for transaction
            // We open the transacton insede of this method to garantee the exclusion
            // of the access to (PK_holder) from other transaction
            if (InTransaction())
            {
                string errMsg = CultureStrings.ErrPKReserveTransOpened;
                Log.Write(errMsg, Log.MessageType.Error, this);
                throw new MPDbException( errMsg);
            }

            // Check for count == 0
            if (count < 1)
            {
                string errMsg = CultureStrings.ErrPKReserveNumZerro;
                Log.Write(errMsg, Log.MessageType.Error, this);
                throw new MPDbException( errMsg);
            }
            
		
            try
            {
                // RepeatableRead keeps the updated holder row locked until commit, so another
                // caller cannot reserve an overlapping range between the increment and the
                // read-back.
                BeginTransaction (IsolationLevel.RepeatableRead);

                FbCommand cmdSelect = FireBirdBaseHelper.CreateNewCommand(dbConnParam);
                // A null table or field name becomes an empty string, so it matches no holder row
                // and ends in the not-found error rather than a null parameter.
                cmdSelect.Parameters.AddWithValue("@PKTABLE", (tableName ?? "").ToUpper());
                cmdSelect.Parameters.AddWithValue("@PKFIELD", (fieldName ?? "").ToUpper());

                // Amend the LastPK property (count addition) of PK_holder record
                cmdSelect.CommandText = string.Format("update {0} set {1}={1}+{2} where {3}=@PKTABLE and {4}=@PKFIELD",
                    DBConst.PkHolder.TableName, DBConst.PkHolder.lastPK, count, 
                    DBConst.PkHolder.pkTableName,
                    DBConst.PkHolder.pkFieldName);

                // The whole statement is upper-cased, so table and column names must match in
                // upper case; the parameter values were upper-cased above for the same reason.
                cmdSelect.CommandText = cmdSelect.CommandText.ToUpper();
                cmdSelect.ExecuteNonQuery();
            
            
                // After the update fetch the required record to get last PK value
                cmdSelect.CommandText = string.Format(
                    "select * from {0} where {1}=@PKTABLE and {2}=@PKFIELD", 
                    DBConst.PkHolder.TableName, 
                    DBConst.PkHolder.pkTableName,
                    DBConst.PkHolder.pkFieldName);
            
                cmdSelect.CommandText = cmdSelect.CommandText.ToUpper();

                FbDataAdapter adapterTable = new FbDataAdapter(cmdSelect);
                DataTable tableRes =  new DataTable(DBConst.PkHolder.TableName);                
                adapterTable.Fill(tableRes);

                // release
                adapterTable = null;
            
                // No holder row means the update above touched nothing; throwing here rolls the
                // transaction back, so no key is reserved.
                if (tableRes.Rows.Count == 0)
                {
                    string errMsg = string.Format(CultureStrings.ErrPKReserveColNotFound,
                                        tableName, fieldName, DBConst.PkHolder.TableName);
                    Log.Write(errMsg, Log.MessageType.Error, this);
                    throw new MPDbException(errMsg);
                }

                // OK! Form the result
                int [] resPK = new int[count];

                // The first record in result set
                DataRow record = tableRes.Rows[0];
                // LastPK already includes this reservation, so the block ends at LastPK and starts
                // count-1 below it; e.g. LastPK 105 after adding count 5 gives firstPK 101 and
                // keys 101..105.
                int firstPK = Convert.ToInt32(record[DBConst.PkHolder.lastPK]) - count + 1;

                for (int i=0; i<count; i++)
                {
                    // Use the local field value. Not the record property values
                    resPK[i] = firstPK + i;
                }

                // Set the resylt. Commit
                EndTransaction(true);

                return (resPK);
            }
            
            catch(FbException ex) 
            {
                EndTransaction(false);
                string errMsg = FireBirdBaseHelper.FormatError(ex);
                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            }
            
            catch(Exception ex)
            {
                EndTransaction(false);
                Log.Write(ex, this);
                throw;
            }            
        } // ReservePK(int count)

        public int  ReservePK(string tableName, string fieldName)
        {
            int[] retVal = ReservePK(tableName, fieldName, 1);
            return retVal[0];
        } // ReservePK()

        public void     AddAndPrepare(PrepQuery prepQuery)
        {
            try
            {
                CheckAction(CultureStrings.ErrPrepQuery);
                if (preparedCmdList.ContainsKey(prepQuery)) return;

                FbCommand prepCmd = FireBirdBaseHelper.CreateNewCommand(dbConnParam);
                
                // Set the SQL query text, replace the params sign with @
                prepCmd.CommandText = prepQuery.QueryText.Replace(QueryParam.ParamsPref, '@');
                
                FireBirdBaseHelper.FillParameterCollection(prepCmd.Parameters, prepQuery, dbConnParam);
                
                // Prepare only if command has parameters
                // That is to avoid <Object 'tablename' does not exist> error
                if (prepCmd.Parameters.Count > 0) prepCmd.Prepare();
                preparedCmdList[prepQuery] = prepCmd; 
            }            
            catch(FbException ex) 
            {
                string errMsg = FireBirdBaseHelper.FormatError(ex);
                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            }

        }

        public void SetQueryCodePage(DBConst.CodePages codePage)
        {
            return;
        }

        public object GetScalar(string query)
        {
            CheckAction(
                CultureStrings.ErrSQLExecute + query);

            try
            {
                
                FbCommand cmd = FireBirdBaseHelper.CreateNewCommand(dbConnParam);
                cmd.CommandText = query;

                return(cmd.ExecuteScalar());
            }
            
            catch(FbException ex) 
            {
                string errMsg    = FireBirdBaseHelper.FormatError(ex, query);
                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            }
            
            catch(Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        public object GetScalar(PrepQuery prepQuery)
        {
            FbCommand cmd = null;
            
            CheckAction(
                CultureStrings.ErrSQLExecute + prepQuery.QueryText);

            try
            {
                // Prepare the command (if step over it by first time)
                if (!(preparedCmdList.ContainsKey(prepQuery)))
                {
                    AddAndPrepare(prepQuery);
                }
                
                cmd = (FbCommand) preparedCmdList[prepQuery];

                // Update the params values
                FireBirdBaseHelper.FillParamsValue(cmd.Parameters, prepQuery);

                return(cmd.ExecuteScalar());
            }

            catch(FbException ex) 
            {
                string query     = FireBirdBaseHelper.GetQueryForLog(cmd);    
                string errMsg    = FireBirdBaseHelper.FormatError(ex, query);    
                Log.Write(
                    errMsg, QuaneRen.Globals.Log.MessageType.Error, this);
                throw new MPDbException(errMsg, ex);
            }
            
            catch(Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        DataTable   IMPDbCommandExecuter.GetDir(string query)
        {
            CheckAction (
                CultureStrings.ErrSQLExecute + query);

            try
            {
                
                DataTable   tableRes  = new DataTable();
                FbCommand cmd     = FireBirdBaseHelper.CreateNewCommand(dbConnParam);
                
                cmd.CommandText    = query;
                FbDataAdapter  adapter = new FbDataAdapter(cmd);
				
                adapter.FillSchema(tableRes, SchemaType.Source);
                adapter.Fill(tableRes);
                return(tableRes);
            }
            
            catch(FbException ex) 
            {
                string errMsg    = FireBirdBaseHelper.FormatError(ex, query);
                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            }
            
            catch(Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }
        
        DataTable IMPDbCommandExecuter.GetDir(PrepQuery prepQuery, bool needSchema)
        {
            return ((IMPDataBase)this).GetDir(prepQuery, needSchema);
        }

        DataTable IMPDbCommandExecuter.GetDir(PrepQuery prepQuery, int topCount)
        {
            return ((IMPDataBase)this).GetDir(prepQuery, topCount);
        }


        public int  ExecuteNonQuery(string query)
        {
            CheckAction(
                CultureStrings.ErrSQLExecute + query);

            try
            {
                
                FbCommand cmd     = FireBirdBaseHelper.CreateNewCommand(dbConnParam);
                cmd.CommandText    = query;
                return cmd.ExecuteNonQuery();
            }
            
            catch(FbException ex) 
            {
                string errMsg    = FireBirdBaseHelper.FormatError(ex, query);
                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            }
            
            catch(Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }        
        }

        public int  ExecuteNonQuery(PrepQuery prepQuery)
        {
            FbCommand cmd = null;
            
            CheckAction(
                CultureStrings.ErrSQLExecute + prepQuery.QueryText);

            try
            {
                // Prepare the command (if step over it by first time)
                if (!(preparedCmdList.ContainsKey(prepQuery)))
                {
                    AddAndPrepare(prepQuery);
                }
                
                cmd = (FbCommand) preparedCmdList[prepQuery];

                // Update the params values
                FireBirdBaseHelper.FillParamsValue(cmd.Parameters, prepQuery);

                return cmd.ExecuteNonQuery();
            }

            catch (FbException ex) 
            {
                string query     = FireBirdBaseHelper.GetQueryForLog(cmd);    
                string errMsg    = FireBirdBaseHelper.FormatError(ex, query);    
                Log.Write(
                    errMsg, QuaneRen.Globals.Log.MessageType.Error, this);
                throw new MPDbException(errMsg, ex);
            }
            
            catch(Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        public IMPDataBaseReadStream GetReadStream(string query)
        {
            DataTable tableSchema;
            return GetReadStream(query, out tableSchema);
        }
        
        public IMPDataBaseReadStream GetReadStream(string query, out DataTable tableSchema)
        {
            CheckAction(
                CultureStrings.ErrOpenRS);
            
            //tableSchema type: Table name and field names and data types are fetched correctly.
            tableSchema = baseRS.Open(query, dbConnParam);
            return this;
        }
        
        public IMPDataBaseReadStream GetReadStream(PrepQuery prepQuery)
        {
            DataTable tableSchema;
            return GetReadStream(prepQuery, out tableSchema);
        }

        public IMPDataBaseReadStream GetReadStream(PrepQuery prepQuery, out DataTable tableSchema)
        {
            tableSchema = OpenReadStream(prepQuery);
            return this;
        }

        #endregion IMPDataBaseMisc implementation

        #region IMPDataBaseService
        /// <summary>
        /// Creates an empty database file on the server named by the same parameters as Open.
        /// </summary>
        public void CreateDatabase(Hashtable param)
        {
            try
            {
                FbConnection.CreateDatabase(BuildConnectionString(param, false));
            }
            catch(FbException ex)
            {
                string errMsg = FireBirdBaseHelper.FormatError(ex);
                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            }
        }

        public void DeleteDatabase(Hashtable param)
        {
            try
            {
                // Pooled connections of this process would keep the file in use.
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(BuildConnectionString(param, false));
            }
            catch(FbException ex)
            {
                string errMsg = FireBirdBaseHelper.FormatError(ex);
                Log.Write(ex, this);
                throw new MPDbException(errMsg, ex);
            }
        }
        #endregion IMPDataBaseService

        #region Private methods
        private void CloseStreams()
        {
            if (IsReadStreamOpened())  FinishReading();
            if (IsWriteStreamOpened()) FinishWriting();                    
        }
        
        private bool StreamIOMode
        {
            get
            {
                return (IsReadStreamOpened() || IsWriteStreamOpened());
            }
        }

        
        private string BuildConnectionString(Hashtable conParam, bool usePool)
        {
            string conStr;

            // conParam is empty
            if (conParam.Count == 0)
            {
                string errMsg = CultureStrings.ErrConnectionParam;
                Log.Write(errMsg, Log.MessageType.Error, this);
                
                // config prm is empty
                throw new MPDbException(errMsg);
            }      

           
            
            // 1) The string to connect is gived in the full variant
            if (conParam.ContainsKey(DBConst.fullConnection))
            {
                string connStr = (string) conParam[DBConst.fullConnection];
                connStr = connStr.Trim();
                
                // conn string must have any value extremly to one or more spaces.
                if (connStr.Length > 0)
                {
                    return connStr;
                }
            }
            

            // 2) Check if params for connection are gived and all the params exist
            CheckConnParam(conParam);

            // 3) Form the connection string
            conStr = string.Format(
                "DataSource={0};Database={1};User={2};Password={3};Pooling={4};Charset=UTF8",
                conParam[DBConst.srvLocation],
                conParam[DBConst.dbName],
                conParam[DBConst.login],
                conParam[DBConst.psw],
                usePool);
            
            return conStr;
        }
        
        private void CheckConnParam(Hashtable conParam)
        {
            string errMsg = "";
            // All missing keys are collected first, so one error lists every one, each followed by
            // ";".
            if (!(conParam.ContainsKey(DBConst.srvLocation))) errMsg = errMsg +  DBConst.srvLocation + ";";
            if (!(conParam.ContainsKey(DBConst.dbName)))      errMsg = errMsg +  DBConst.dbName + ";";
            if (!(conParam.ContainsKey(DBConst.login)))       errMsg = errMsg +  DBConst.login + ";";
            if (!(conParam.ContainsKey(DBConst.psw)))         errMsg = errMsg +  DBConst.psw + ";";

            if (errMsg.Length > 0)
            {
                errMsg = CultureStrings.ErrConnectionParamMissed + errMsg;
                Log.Write(errMsg, Log.MessageType.Error, this);
                throw new MPDbException(errMsg);
            }
        }
        
        /// <summary>
        /// Every ad hoc operation needs an open connection and no open stream, because a stream
        /// holds the connection's reader.
        /// </summary>
        private void CheckAction(string errMsg)
        {
            if ( !(IsOpened()) )
            {
                errMsg =  errMsg + CultureStrings.DBNotOpen;
                Log.Write(errMsg, Log.MessageType.Error, this);
                throw new MPDbException(errMsg);
            }
            
            if ( IsReadStreamOpened() )
            {
                errMsg =  errMsg + CultureStrings.RSAlreadyOpen;
                Log.Write(errMsg, Log.MessageType.Error, this);
                throw new MPDbException(errMsg);
            }
            
            if ( IsWriteStreamOpened() )
            {
                errMsg =  errMsg + CultureStrings.WSAlreadyOpen;
                Log.Write(errMsg, Log.MessageType.Error, this);
                throw new MPDbException(errMsg);
            }
        }
        
        private void CheckDirAction(string errMsg, string dirName)
        {
            CheckAction(errMsg);

            // Check if dir presence
            if (!(HasDir(dirName)))
            {
                errMsg = string.Format(CultureStrings.DirAbsent, errMsg, dirName);
                Log.Write(errMsg, Log.MessageType.Error, this);
                throw new MPDbException(errMsg);
            }
        }

        // Rules of set FbTransaction object
        // 1) cmd.Transaction MUST be created from (FbConnection).BeginTransaction();
        // 2) After cmd.Transaction set to current (FbConnection object) transaction - neither commit nor rollback for
        //    this transacion doesn't scope to FbCommand objects with cmd.Transacion from transaction object.
        //    so that we must re-set the cmd.Transacion to null after EndTransaction()
        private void SetCmdTransacion(FbTransaction trans)
        {
            // syslog
            if (cmdSysLog != null) cmdSysLog.Transaction = trans;

            // RDBO prepared commands set
            foreach (DictionaryEntry dbQueryTuple in preparedCmdList)
            {
                FbCommand cmd = (FbCommand) dbQueryTuple.Value;
                cmd.Transaction = trans;
            }
        }
        
        private FbCommand CreateSysLogCmd()
        {
            FbCommand cmdAdd = null;
            try
            {
                // Prepare a statement to add new row
                cmdAdd = FireBirdBaseHelper.CreateNewCommand(dbConnParam);
                cmdAdd.CommandText = "select * from " + SyncConst.SysLog.TableName;
                FbDataAdapter adapter = new FbDataAdapter(cmdAdd);
                DataTable tableRes =  new DataTable(SyncConst.SysLog.TableName);                
                adapter.FillSchema(tableRes, SchemaType.Source);
                adapter = null;
                
                int eventDataMaxLen = tableRes.Columns[SyncConst.SysLog.EventData].MaxLength;                
                int eventTimeMaxLen = tableRes.Columns[SyncConst.SysLog.EventTime].MaxLength;                
                // SEQ comes from the table's generator, and the delete flag and update number are
                // always written as 0. The other six values come from parameters sized from the
                // table schema.
                cmdAdd.CommandText = string.Format(
                    "insert into {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9}) values(@{1},@{2},@{3},@{4},@{5},@{6},0,0,GEN_ID({10},1))", 
                    SyncConst.SysLog.TableName, 
                    SyncConst.SysLog.SystemID, SyncConst.SysLog.SAreaID, SyncConst.SysLog.CashierID, SyncConst.SysLog.EventTime,
                    SyncConst.SysLog.EventCode, SyncConst.SysLog.EventData, SyncConst.DelFlagField,
                    SyncConst.UpdateNumField, SyncConst.SysLog.Seq, SyncConst.SysLog.SeqGen);

                // Align the adding SQL string with parameters collection
                FbParameterCollection parCol = cmdAdd.Parameters;
                parCol.Add("@" + SyncConst.SysLog.SystemID, FbDbType.Integer);
                parCol.Add("@" + SyncConst.SysLog.SAreaID,  FbDbType.Integer);
                parCol.Add("@" + SyncConst.SysLog.CashierID,FbDbType.Integer);                
                parCol.Add("@" + SyncConst.SysLog.EventTime,FbDbType.VarChar, eventTimeMaxLen);
                parCol.Add("@" + SyncConst.SysLog.EventCode,FbDbType.Integer);                
                parCol.Add("@" + SyncConst.SysLog.EventData,FbDbType.VarChar, eventDataMaxLen);                
                               
                // Prepare needs explicit sizes for the variable-length parameters, which is why
                // the VarChar sizes come from FillSchema.
                cmdAdd.Prepare();
            }
            catch(FbException ex) 
            {
                string errMsg    = FireBirdBaseHelper.FormatError(ex);
                throw new MPDbException(errMsg, ex);
            }
            return cmdAdd;
        }
        
        private void ClearSysCommands()
        {
            cmdSysLog=null;
        }
        
        private void ClearCommands()
        {
            ClearSysCommands();
            preparedCmdList.Clear();
        }

        private void SetCommandsTimeout(int timeout)
        {
            if (cmdSysLog != null) cmdSysLog.CommandTimeout = timeout;
        }

        /// <summary>
        /// Close must not throw, so one failed close is logged and tried once more. A second
        /// failure is only logged.
        /// </summary>
        private void ConnectionSafeClose()
        {
            try
            {
                if (dbConnParam.dbConn != null) dbConnParam.dbConn.Close();
            }
            catch(Exception ex)
            {
                Log.Write(ex, Log.MessageType.Warn, this);
                ConnectionSafeClose2();
            }
        }
        // We must not throw an exception from Close()
        private void ConnectionSafeClose2()
        {
            try
            {
                if (dbConnParam.dbConn != null) dbConnParam.dbConn.Close();
            }
            catch(Exception ex)
            {
                Log.Write(ex, Log.MessageType.Warn, this);
            }
        }
        #endregion Private methods

    }
}
