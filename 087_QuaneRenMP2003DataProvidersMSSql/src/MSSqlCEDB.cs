/*
 * Gives a program SQL Server Compact access through one object that acts as the database, its read
 * stream, its write stream, its key reserver and its command runner. Open builds a connection
 * string from a parameter table and opens the connection. After that, every data call first passes
 * CheckAction, which refuses to run when the connection is closed or a read or write stream is
 * still open. The connection, the current transaction and the in-transaction flag live together in
 * dbConnParam, which is handed to the helper, to new commands and to both streams.
 * BeginTransaction and EndTransaction bind and unbind the cached prepared commands and the log
 * insert command through SetCmdTransacion. Close rolls back any open transaction, and Open and
 * Close both empty the prepared-command cache.
 */
using System;
using System.Collections;

using System.Text;
using System.IO;
using System.Data;

using System.Resources;

using QuaneRen.Globals;

using QuaneRen.MP2003.Globals;
using System.Data.SqlServerCe;

namespace QuaneRen.MP2003.DataProviders.MSSqlCEDataProvider
{
	/// <summary>
	/// One instance serves every implemented interface, so stream methods such as GetReadStream
	/// return this object and callers keep reading through it. Only one read stream and one write
	/// stream can exist per instance.
	/// </summary>
	public class MSSqlCEDB:RDMSCommon,IMPDataBase,IMPDataBaseReadStream,ITableReadStream,ITableReader,IMPDataBaseWriteStream,ITableWriteStream,IMPBaseKeysHolder,IMPDbCommandExecuter,IMPDataBaseService
	{
	    /// <summary>
	    /// Holds the connection, the active SqlCeTransaction and the inTransaction flag. Each data
	    /// method creates its commands from this value so they use the same connection and
	    /// transaction.
	    /// </summary>
	    private ConnectionParam dbConnParam;

	    /// <summary>
	    /// Single read stream; Close replaces it with a fresh instance, so no read state survives a
	    /// reconnect.
	    /// </summary>
	    private DataBaseReadStream baseRS;
	    private DataBaseWriteStream baseWS;

	    /// <summary>
	    /// Prepared insert into the system log table, built in Open only when useSysLog is true;
	    /// otherwise it stays null.
	    /// </summary>
	    private SqlCeCommand cmdSysLog;

	    /// <summary>
	    /// Copy of the parameters from the last successful Open, exposed through DBParam and set to
	    /// null by Close.
	    /// </summary>
	    private Hashtable dbParam;

	    /// <summary>
	    /// Cache that maps each PrepQuery object to its prepared SqlCeCommand, so a query is
	    /// prepared once per connection. Open and Close empty it, and SetCmdTransacion moves every
	    /// cached command in and out of the current transaction.
	    /// </summary>
	    private Hashtable preparedCmdList=new Hashtable();


	    /// <summary>
	    /// Starts with no connection and no transaction, so IsOpened and InTransaction return false
	    /// until Open succeeds.
	    /// </summary>
	    public MSSqlCEDB()
		{
			dbConnParam.inTransaction=false;
			dbConnParam.dbConn=null;
			dbConnParam.dbTrans=null;

			baseRS=new DataBaseReadStream();
			baseWS=new DataBaseWriteStream();
		}

        /// <summary>
        /// Opens with pooling and the system log both turned on.
        /// </summary>
        public void Open(System.Collections.Hashtable conParam)
		{
			Open(conParam,true,true);
		}
        /// <summary>
        /// Same as the three-argument Open, with the system log turned on.
        /// </summary>
        public void Open(System.Collections.Hashtable conParam,bool usePool)
		{
			Open(conParam,usePool,true);
		}
		public void Open(System.Collections.Hashtable conParam,bool usePool,bool useSysLog)
		{
			// Outside the try, so the handlers below do not close the connection that is open.
			if(IsOpened())
			{
				// A second Open on a live connection is an error; the first connection stays as it
				// is.
				string errS=CultureStrings.ErrAlreadyConnected;

				Log.Write(errS,Log.MessageType.Error,this);
			
				throw new MPDbException(errS);
			}

			try
			{
				// Stored first, so later system-log checks know whether the log table is required
				// for this connection.
				this.useSysLog=useSysLog;

				// A non-blank full connection string is used as given; otherwise the string
				// becomes "Data Source=" followed by the database name.
				string connS=BuildConnectionString(conParam);

				//use concrete connection and not object from pool

				dbConnParam.inTransaction=false;
				// A new connection object on every Open.
				dbConnParam.dbConn=new SqlCeConnection(connS);
				
				dbConnParam.dbConn.Open();

				// Drops commands prepared for an earlier connection so none of them runs against
				// this one.
				ClearCommands();

				// When the log is required its table must exist. The MPDbException thrown here
				// lands in the general catch below, which closes the connection again, so a failed
				// check leaves the object closed.
				if(useSysLog && !HasDir(SyncConst.SysLog.TableName))
				{
					string errS=CultureStrings.ErrSyslogAbsent;

					Log.Write(errS,Log.MessageType.Error,this);
				
					throw new MPDbException(errS);
				}
				
				if(this.useSysLog)
				{
					// Prepared now, so SaveToSysLog only sets parameter values and executes.
					cmdSysLog=CreateSysLogCmd();
				}
				
				// Stored only after every step succeeded, so DBParam is set only when Open
				// completes.
				dbParam=RDMSCommon.CopyParam(conParam);
			}
			catch(SqlCeException ex)
			{
				
				// Undoes a partial open: the log command is dropped and the connection is closed
				// and nulled, so IsOpened returns false and Open may be called again.
				ClearSysCommands();
				
				if(IsOpened())
				{
					dbConnParam.dbConn.Close();					
				}
				
				dbConnParam.dbConn=null;
				
				
				// The engine error is formatted, then rethrown wrapped in MPDbException with the
				// original as inner exception.
				string str=MSSqlCEBaseHelper.FormatError(ex);

				Log.Write(ex,this);
				throw new MPDbException(str, ex);	
			}
			catch(Exception ex)
			{
				
				// Same cleanup as above for errors that are not engine errors, which are then
				// rethrown unchanged.
				ClearSysCommands();
				
				if(IsOpened())
				{
					dbConnParam.dbConn.Close();					
				}
				
				dbConnParam.dbConn=null;

				Log.Write(ex,this);

				throw;
			}
		}

		/// <summary>
		/// Streams are closed before the rollback and the connection close. The finally block
		/// resets the connection, both streams and DBParam even when closing fails, so the object
		/// can always be opened again.
		/// </summary>
		public void Close()
		{
			try
			{
				if(IsOpened())
				{
					CloseStreams();

					//if in transaction state do not commit it

					//rollback!
					if(InTransaction())
					{
						// Uncommitted work is rolled back, never committed, on Close.
						EndTransaction(false);
					}

					dbConnParam.dbConn.Close();

					// Prepared commands belong to the closed connection, so they are dropped with
					// it.
					ClearCommands();
				}
			}
			catch(SqlCeException ex)
			{
				string str=MSSqlCEBaseHelper.FormatError(ex);

				Log.Write(ex,this);
				throw new MPDbException(str, ex);	
			}
			finally
			{
				// Runs on success and on failure, so a Close that throws still leaves IsOpened
				// returning false.
				dbConnParam.dbConn=null;

				baseRS=new DataBaseReadStream();
				baseWS=new DataBaseWriteStream();
				dbParam=null;
			}		
		}

		
        /// <summary>
        /// Null before the first successful Open and after Close.
        /// </summary>
        public Hashtable DBParam
        {
          get {return dbParam;}
        }
		//=================transactions

		public void BeginTransaction()
		{
			// Default isolation level is ReadCommitted.
			BeginTransaction(IsolationLevel.ReadCommitted);
		}
		/// <summary>
		/// Preconditions, in order: connection open, no transaction yet, no read stream unless it
		/// marks records as read, and no write stream. Each failure is logged and thrown as
		/// MPDbException.
		/// </summary>
		public void BeginTransaction(IsolationLevel isolationLevel)
		{
			//---------checking state

			if(!IsOpened())
			{
				string errS=CultureStrings.ErrTransDBNotOpen;

				Log.Write(errS,Log.MessageType.Error,this);
				throw new MPDbException(errS);
			}
			
			if(InTransaction())
			{
				string errS=CultureStrings.ErrTransAlreadyOpen;

				Log.Write(errS,Log.MessageType.Error,this);
				throw new MPDbException(errS);
			}
			
			// A read stream that marks records as read may stay open, because it is moved into the
			// new transaction below; any other open read stream blocks the call.
			if(IsReadStreamOpened() && !baseRS.MarkRecordsAsRead)
			{
				string errS=CultureStrings.ErrTransRSOpen;

				Log.Write(errS,Log.MessageType.Error,this);
				throw new MPDbException(errS);
			}
			
			if(IsWriteStreamOpened())
			{
				string errS=CultureStrings.ErrTransWSOpen;

				Log.Write(errS,Log.MessageType.Error,this);

				throw new MPDbException(errS);
			}
			//---------done

			try
			{
				// The flag is set only after the engine has started the transaction.
				dbConnParam.dbTrans=dbConnParam.dbConn.BeginTransaction(isolationLevel);
				dbConnParam.inTransaction=true;
			
				//change rescordset connection
				if(baseRS.IsOpened() && baseRS.MarkRecordsAsRead)
				{
					// Gives the open mark-as-read stream the connection value that now carries the
					// transaction, so its marking runs inside it.
					baseRS.SetConnectionParam(dbConnParam);
				}
				
				// Every cached prepared command and the log command now run inside the new
				// transaction.
				SetCmdTransacion(dbConnParam.dbTrans);
				
			}
			catch(SqlCeException ex)
			{
				// On failure the state is reset to no transaction and the commands are unbound
				// again.
				dbConnParam.dbTrans=null;
				dbConnParam.inTransaction=false;
				
				SetCmdTransacion(null);

				string str=MSSqlCEBaseHelper.FormatError(ex);

				Log.Write(ex,this);
				throw new MPDbException(str, ex);	
			}
			catch(Exception ex)
			{
				dbConnParam.dbTrans=null;
				dbConnParam.inTransaction=false;

				SetCmdTransacion(null);

				Log.Write(ex,this);

				throw;
			}
			
		}
		/// <summary>
		/// Rolling back with no transaction is a no-op, and committing with no transaction throws.
		/// The finally block clears the transaction and unbinds the commands even when Commit or
		/// Rollback throws, so afterwards InTransaction is always false.
		/// </summary>
		public void EndTransaction(bool commitTrans)
		{
			//----------checking state
			try
			{
				// This early return makes Close and the error paths able to call
				// EndTransaction(false) without checking first.
				if(!InTransaction() && !commitTrans) return;
				//so trans was not open, nothing to commit at all

				if(!InTransaction())
				{
					if(commitTrans)
					{
						//there was not trans but has to be commited

						string errS=CultureStrings.ErrCommit;

						Log.Write(errS,Log.MessageType.Error,this);
						throw new MPDbException(errS);
					}
				}
				//-----------done

				
				if(commitTrans)
				{	
					// Commit and Rollback run on the stored transaction, which is non-null here
					// because InTransaction was true.
					dbConnParam.dbTrans.Commit();
				}
				else
				{
					dbConnParam.dbTrans.Rollback();
				}

			}
			catch(SqlCeException ex)
			{
				string str=MSSqlCEBaseHelper.FormatError(ex);

				Log.Write(ex,this);
				throw new MPDbException(str, ex);	
			}
			finally
			{
				// The reset happens after a failed commit as well, so the caller must treat the
				// transaction as finished either way.
				dbConnParam.inTransaction=false;
				dbConnParam.dbTrans=null;
				
				SetCmdTransacion(null);
			}
		}
		//=================updates & clears

        //fieldsToIgnore - if exist contains fields that should not be updated - the field name is in the key, the value should be "0"

		public int UpdateDir(DataTable tableSource)
		{
			// Updates every field; no fields are ignored.
			return UpdateDir(tableSource, null);
		}
		/// <summary>
		/// Writes the rows of tableSource through the write stream and returns the count from
		/// WriteRecords. A caller's transaction is used and left open; otherwise the method starts
		/// its own, commits it on success and rolls it back on failure. The stream is opened on an
		/// empty clone of the table, so the data rows are passed only to WriteRecords.
		/// </summary>
		public int UpdateDir(DataTable tableSource, Hashtable fieldsToIgnore)
		{
			/*
			 *	Updates dir from dataset.
			 *	If there transaction opened by user use it and do not commit changes
			 *	Else start new transaction
			 * 
			 */


			bool tStart=false;
			int ret=0;
			//------------checking
			CheckDirAction(CultureStrings.ErrDirUpdate+tableSource.TableName,tableSource.TableName);
			//------------done
			try
			{
				// tStart records ownership: only a transaction started here is committed or rolled
				// back here.
				if(!InTransaction())
				{
					BeginTransaction();
					tStart=true;
				}

				//if not create empty cloned table, fill it from writestream, cause we don't wanna make deep copy, etc.

				DataTable schema=tableSource.Clone();

				// OpenWriteStream repeats the state checks, so an already open read or write
				// stream makes this throw.
				OpenWriteStream(schema);

				ret=WriteRecords(tableSource, fieldsToIgnore);

				// The stream is closed before the commit, so the commit only runs after writing
				// has finished.
				FinishWriting();

				if(tStart)
				{
					EndTransaction(true);
				}
			}
            catch (SqlCeException ex)
			{
				// Only a transaction started by this call is rolled back; a caller's transaction
				// is left for the caller to end.
				if(tStart)
				{
					EndTransaction(false);
				}

				string str=MSSqlCEBaseHelper.FormatError(ex);

				Log.Write(ex,this);
				throw new MPDbException(str, ex);	
			}
			catch(Exception ex)
			{
				if(tStart)
				{
					EndTransaction(false);
				}
				// Closes the write stream left open when writing failed, so later calls do not
				// fail CheckAction.
				if(IsWriteStreamOpened())
				{
					baseWS.Close();
				}
				Log.Write(ex,this);

				throw;
			}
			
			return ret;
		}

		
		/// <summary>
		/// Returns an empty table holding only the source schema (columns, types, key) of dirName.
		/// The name is concatenated into the SQL text unchanged.
		/// </summary>
		public DataTable GetDirSchema(string dirName)
		{
			//------------checking
			CheckDirAction(CultureStrings.ErrSchemaRetrieve+dirName,dirName);
			//------------done
			
			try
			{
				DataTable t=new DataTable(dirName);
				SqlCeCommand cmdSel=MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);
				
				cmdSel.CommandText="select * from "+dirName;

				SqlCeDataAdapter ad=new SqlCeDataAdapter(cmdSel);
				
				// FillSchema with SchemaType.Source reads the table structure, including the
				// primary key, without any rows.
				ad.FillSchema(t,SchemaType.Source);
				
				return t;
			}
			catch(SqlCeException ex)
			{
				string str=MSSqlCEBaseHelper.FormatError(ex);

				Log.Write(ex,this);
				throw new MPDbException(str, ex);	
			}			
		}

		//=====get dir

		public DataTable GetDir(string dirName)
		{
			// Reads the whole table with no conditions and without marking records.
			return GetDir(dirName,"","","",false);
		}
		public DataTable GetDir(string dirName, int topCount)
		{
			// Reads at most topCount rows with no conditions or ordering.
			return GetDir(dirName,topCount,"","");
		}

		/// <summary>
		/// The helper builds the select from the table name, optional where and order texts and the
		/// row limit; the schema is loaded before the rows.
		/// </summary>
		public DataTable GetDir(string dirName, int topCount, string condWhere, string condOrder)
		{			
			//------------checking
			CheckDirAction(CultureStrings.ErrDirRead+dirName,dirName);
			//------------done
			
			try
			{
				string strQ=MSSqlCEBaseHelper.GetDirBuildQuery(dirName, condWhere, condOrder, "", topCount);
				
				DataTable t=new DataTable(dirName);        
				SqlCeCommand cmdSel=MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);
				
				cmdSel.CommandText=strQ;

				SqlCeDataAdapter ad=new SqlCeDataAdapter(cmdSel);
				
				// Loading the schema first gives the result its primary key and column types
				// before Fill adds the rows.
				ad.FillSchema(t,SchemaType.Source);
				ad.Fill(t);
		
				return t;
			}
			catch(SqlCeException ex)
			{
				string str=MSSqlCEBaseHelper.FormatError(ex);

				Log.Write(ex,this);
				throw new MPDbException(str, ex);	
			}
			catch(Exception ex)
			{
				Log.Write(ex,this);

				throw;
			}
		}
		
		/// <summary>
		/// Reads rows filtered by condWhere, condOrder and saleAreaID and, when markRecordsAsRead
		/// is set, marks them as read. Without a caller's transaction the read and the marking run
		/// in a transaction opened here and committed together, so a failure rolls back the
		/// marking.
		/// </summary>
		public DataTable GetDir(string dirName, string condWhere, string condOrder, string saleAreaID, bool markRecordsAsRead)
		{
			/*
			 * if we mark all records  as selected and transaction was not open yet
			 * we have open it now
			 * else we have use already opened transaction
			 * in this case we can't mark records as readed using transaction
			 * 
			 */

			bool tStart=false;

			//------------checking
			CheckDirAction(CultureStrings.ErrDirRead+dirName,dirName);
			//------------done
			
			try
			{
				string strQ=MSSqlCEBaseHelper.GetDirBuildQuery(dirName, condWhere, condOrder, saleAreaID);
				
				//for MS SqlCE in transaction SqlCeDataAdapter does not work properly in this case
				//select 1 record with autoincrement and read it mark it while selecting rest records
				//see mssql85err.txt
				if(!InTransaction())
				{
					// A transaction is started only for marking; a plain read runs without one.
					if(markRecordsAsRead)
					{
						BeginTransaction();
						tStart=true;
					}
				}

				DataTable t=new DataTable(dirName);

				
				SqlCeCommand cmdSel=MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);

				
				cmdSel.CommandText=strQ;

				SqlCeDataAdapter ad=new SqlCeDataAdapter(cmdSel);
				

				ad.FillSchema(t,SchemaType.Source);
				ad.Fill(t);
				
				if(markRecordsAsRead)
				{
					// The helper marks the loaded rows through the same connection value, so the
					// marks go into the current transaction.
					MSSqlCEBaseHelper.MarkRecordsAsRead(t,dbConnParam);
				}

				if(tStart)
				{
					// Commits only a transaction this call opened; a caller's transaction stays
					// open.
					EndTransaction(true);
				}


				return t;
			}
			catch(SqlCeException ex)
			{
				if(tStart)
				{
					EndTransaction(false);
				}

				string str=MSSqlCEBaseHelper.FormatError(ex);

				Log.Write(ex,this);
				throw new MPDbException(str, ex);	
			}
			catch(Exception ex)
			{
				if(tStart)
				{
					EndTransaction(false);
				}

				Log.Write(ex,this);

				throw;
			}
		}

		/// <summary>
		/// Runs a prepared query and returns its rows. The command is prepared on first use and
		/// cached, then receives the current values from prepQuery. When needSchema is set, the
		/// schema is read through a separate command with the same text and its own parameter
		/// collection, so the cached command is not changed.
		/// </summary>
		DataTable IMPDataBase.GetDir(PrepQuery prepQuery,bool needSchema)
		{
			SqlCeCommand cmdSel=null;

			CheckAction(CultureStrings.ErrSQLExecute+prepQuery.QueryText);

			try
			{
				// The cache is keyed by the PrepQuery object, so the same object reuses its
				// prepared command on later calls.
				if(!preparedCmdList.ContainsKey(prepQuery))
				{
					AddAndPrepare(prepQuery);
				}

				cmdSel=(SqlCeCommand)preparedCmdList[prepQuery];

				
				//fill param values and types

				MSSqlCEBaseHelper.FillParamsValue(cmdSel.Parameters,prepQuery);

				DataTable t=new DataTable();

				if(needSchema)
				{
					//fill param type, that is used for .FillSchema
					SqlCeCommand cmdSchema=MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);
				
					// Same SQL text as the prepared command, which already has the parameter
					// prefix changed to '@'.
					cmdSchema.CommandText=cmdSel.CommandText;
					MSSqlCEBaseHelper.FillParameterCollection(cmdSchema.Parameters,prepQuery, dbConnParam);

					SqlCeDataAdapter adSchema=new SqlCeDataAdapter(cmdSchema);
					
					adSchema.FillSchema(t,SchemaType.Source);
				}

				// Rows are loaded through the cached prepared command after the schema, if any, is
				// in place.
				SqlCeDataAdapter ad=new SqlCeDataAdapter(cmdSel);
				
				ad.Fill(t);

				return t;
			}
			catch(SqlCeException ex)
			{
				// The logged message contains the query as the helper renders it for logging.
				string strqry=MSSqlCEBaseHelper.GetQueryForLog(cmdSel);

				string str=MSSqlCEBaseHelper.FormatError(ex, strqry);

				Log.Write(str, QuaneRen.Globals.Log.MessageType.Error, this);
				throw new MPDbException(str, ex);
			}
			catch(Exception ex)
			{
				Log.Write(ex,this);

				throw;
			}
		}

		/// <summary>
		/// Opens a read stream for the query, reads at most topCount rows and always closes the
		/// stream in finally, so a failed read does not leave it open and block later calls.
		/// </summary>
		DataTable IMPDataBase.GetDir(PrepQuery prepQuery,int topCount)
		{
			OpenReadStream(prepQuery);

			try
			{
				bool eof;

				// The end-of-data flag is not passed on to the caller.
				return ReadRecords(topCount, out eof);
			}
			finally
			{
				FinishReading();
			}
		}

        /// <summary>
        /// Runs the prepared query twice: first to get the result schema, which is then altered,
        /// and then again into that altered schema to read up to topCount rows.
        /// </summary>
        public DataTable GetDir(PrepQuery prepQuery, bool needSchema, int topCount)
		{
            //call NonGeneric interface first
            //to create correct schema

            //first we need get schema only from rs
            DataTable dtSchema = OpenReadStream(prepQuery);

            // The first stream is closed at once; only its schema is kept.
            FinishReading();

            //then we need open rs with schema only to put all unique columns on one side
            //because mssql server allowed to have uniqe column names in query result only on one side

            dtSchema.PrimaryKey = new DataColumn[0];

            // Clearing the key lets the second read add rows that repeat values in former key
            // columns without a constraint error.
            RDMSCommon.ClearUniqueColumns(dtSchema);

            // The second stream fills dtSchema itself, so the rows come back with the altered
            // schema.
            OpenReadStream(prepQuery, dtSchema);

			try
			{
				bool eof;

				return ReadRecords(topCount, out eof);
			}
			finally
			{
				// Closes the second stream even when reading fails.
				FinishReading();
			}
		}
		//=====end get dir

        /// <summary>
        /// use only with simple cond like cond=a=b or a>b
        /// to use with more complex conditions use construction
        /// like deleted=0 and (onsale=1 or onsale=2) when 0,1 and 2 are ints. or like deletd=0 and (onSale='a' or onSale='b') when a and b are chars
        /// so you OWN all quotes
        /// do not forget to use ('') space around OR and AND operators as in example above
        /// </summary>
        /// <param name="dirName"></param>
        /// <param name="dirFields"></param>
        /// <param name="cond"></param>
        /// <returns></returns>
		public int ModifyDir(string dirName,Hashtable dirFields,string cond)
		{
			// Builds "update T SET f1=v1,f2=v2 where cond" and returns the affected row count. For
			// dirFields {PRICE:"10"} and cond "ID=5" the text is "update T SET PRICE=" plus the
			// normalized "10" plus " where ID=5". Field order follows Hashtable enumeration, and
			// cond must not be null because it is trimmed first.
			SqlCeCommand cmdMod=null;

			//-------------start checking
			CheckDirAction(CultureStrings.ErrDirUpdate+dirName,dirName);
			//-------------done

			try
			{
				cond=cond.Trim();


				StringBuilder strQ=new StringBuilder("update "+dirName+" SET ");
				
				// An empty field table would produce an invalid SET clause, so it is rejected
				// first.
				if(dirFields.Count==0)
				{
					throw new MPDbException(string.Format(CultureStrings.ErrDirUpdateFieldsEmpty,dirName));
				}

				// Counts fields from 1 so a comma follows each field except the last; with three
				// fields commas follow the first and second.
				short fieldN=1;
				foreach(DictionaryEntry de in dirFields)
				{
					string fieldName=(string)de.Key;
					// Keys and values must be strings; any other type makes these casts throw.
					string fieldValue=(string)de.Value;
					
					fieldName=fieldName.Trim();
					if(fieldName.Length==0)
					{
						string errS=string.Format(CultureStrings.ErrDirUpdateFieldNameEmpty,dirName);

						Log.Write(errS,Log.MessageType.Error,this);
						throw new MPDbException(errS);	
					}

					// Each value goes through NormalizeValue before being placed in the SQL text.
					fieldValue=NormalizeValue(fieldValue);

					strQ.Append(fieldName+"="+fieldValue);

					//if field is not last
					if(fieldN<dirFields.Count)
					{
						strQ.Append(",");
					}

					fieldN++;
				}


				// A blank condition leaves out the where clause, which updates every row of the
				// table.
				if(cond.Length>0)
				{
					strQ.Append(" where "+cond);
				}

				cmdMod=MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);
				
				cmdMod.CommandText=strQ.ToString();

				// Runs without an explicit transaction step here; the command comes from the
				// connection value, like the other commands in this class.
				int dataCount=cmdMod.ExecuteNonQuery();

				return dataCount;
			}
			catch(SqlCeException ex)
			{
				string str="";
				// The SQL text is added to the error only when the command had already been
				// created.
				if(cmdMod!=null)
				{
					str="SQL Query=\""+cmdMod.CommandText+"\"";
				}
				str=MSSqlCEBaseHelper.FormatError(ex,str);

				Log.Write(str,Log.MessageType.Error,this);
		
				throw new MPDbException(str, ex);
			}			
		}

		/// <summary>
		/// Skips CheckAction, so it works while a stream is open, but it needs an open connection.
		/// The name is upper-cased before comparing with TABLE_NAME; for example "syslog" is looked
		/// up as "SYSLOG".
		/// </summary>
		public bool HasDir(string dirName)
		{
			try
			{
				dirName=dirName.ToUpper();

				SqlCeCommand cmdHasDir=MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);
				
				cmdHasDir.CommandText="select count(*) from information_schema.tables where TABLE_NAME=@tableName";
				// The table name is passed as a parameter here, unlike the other methods, which
				// concatenate it into the SQL text.
				cmdHasDir.Parameters.Add(new SqlCeParameter("@tableName",dirName));
				
				if(System.Convert.ToInt32(cmdHasDir.ExecuteScalar())>0)
				{
					return true;
				}
				return false;
			}
			catch(SqlCeException ex)
			{
				string str=MSSqlCEBaseHelper.FormatError(ex);

				Log.Write(ex,this);
				throw new MPDbException(str, ex);	
			}			
		}
		//====================directory clear and deletes

		public int ClearDir(string dirName, bool deleteAll)
		{
			// With deleteAll every row is removed; otherwise only rows with DELFLAG=1. Returns the
			// number of deleted rows.
			SqlCeCommand cmdDel=null;

			//-------------start checking
			CheckDirAction(CultureStrings.ErrDirClear+dirName,dirName);
			//-------------done

			try
			{
				int dataCount=0;

				cmdDel=MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);

				if(deleteAll)
				{
					cmdDel.CommandText="delete from "+dirName;

					dataCount=cmdDel.ExecuteNonQuery();
				}
				else
				{
					cmdDel.CommandText="delete from "+dirName+" where DELFLAG=1";
				
					dataCount=cmdDel.ExecuteNonQuery();
				}

				return dataCount;
			}
			catch(SqlCeException ex)
			{
				string str="";
				if(cmdDel!=null)
				{
					str="SQL Query=\""+cmdDel.CommandText+"\"";
				}
				str=MSSqlCEBaseHelper.FormatError(ex,str);

				Log.Write(str,Log.MessageType.Error,this);
		
				throw new MPDbException(str, ex);
			}
		}
		
		/// <summary>
		/// Deletes the rows matching condWhere, or every row when it is blank; condWhere must not
		/// be null because it is trimmed.
		/// </summary>
		public int ClearDir(string dirName, string condWhere)
		{
			SqlCeCommand cmdDel=null;

			//-------------start checking
			CheckDirAction(CultureStrings.ErrDirClear+dirName,dirName);
			//-------------done

			try
			{
				int dataCount=0;
				
				cmdDel=MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);
				

				if(condWhere.Trim().Length==0)
				{
					cmdDel.CommandText="delete from "+dirName;

					dataCount=cmdDel.ExecuteNonQuery();
				}
				else
				{
					cmdDel.CommandText="delete from "+dirName+" where "+condWhere;
				
					dataCount=cmdDel.ExecuteNonQuery();
				}

				return dataCount;
			}
			catch(SqlCeException ex)
			{
				string str="";
				if(cmdDel!=null)
				{
					str="SQL Query=\""+cmdDel.CommandText+"\"";
				}
				str=MSSqlCEBaseHelper.FormatError(ex,str);

				Log.Write(str,Log.MessageType.Error,this);
		
				throw new MPDbException(str, ex);
			}
		}

		/// <summary>
		/// Deletes from the database the rows of dirToDel, one command per row matched by primary
		/// key, because rows are removed one by one rather than through a data adapter. With
		/// delMarked only rows in Deleted state are removed; otherwise every row is. A caller's
		/// transaction is used; otherwise one is opened here and committed after the loop or rolled
		/// back on error.
		/// </summary>
		public int ClearDir(DataTable dirToDel, bool delMarked)
		{
			
			SqlCeCommand cmdDel=null;
			bool tStart=false;

			int dataCount=0;

			//-------------start checking
			CheckDirAction(CultureStrings.ErrRecordsDel+dirToDel.TableName, dirToDel.TableName);
			//-------------done

			try
			{

				// An empty table returns 0 before any schema is read.
				if (dirToDel.Rows.Count==0)
				{
					return 0;
				}
				
				// Only the schema of this query is loaded, never its rows.
				string q="select * from "+dirToDel.TableName;

				//to get schema. no data
				cmdDel=MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);
				
				cmdDel.CommandText= q;
				
				DataTable t=new DataTable(dirToDel.TableName);

				SqlCeDataAdapter ad=new SqlCeDataAdapter(cmdDel);
				
				ad.FillSchema(t,SchemaType.Source);

				// The adapter is needed only for the schema; the same command is reused below for
				// the deletes.
				ad=null;

				//-----------------start checking
				if(t.PrimaryKey.Length==0)
				{
					//als implies that dirToDel has pk defined too
					
					string errS=CultureStrings.ErrRecordsDel +dirToDel.TableName+CultureStrings.ErrPKAbsent;

					// Without a primary key, database rows cannot be matched to the rows of
					// dirToDel.
					Log.Write(errS,Log.MessageType.Error,this);
					throw new MPDbException(errS);	
				}

				//make sure that column List is identical in t (tableSchema) and dirToDel(client's dataset)
				MSSqlCEBaseHelper.CheckSchema(t,dirToDel);
				//-----------------done

				//need type info to create correct parameters

				BaseColTypeInfo[] streamingColInfo=MSSqlCEBaseHelper.FillColumnsType(dirToDel.TableName, dbConnParam);

				
				//-----------prepare command (mssql server does not supports batching!!!)
				//cause there we are should delete one by one -- we can't use dataadapter

				cmdDel.Parameters.Clear();

				// The parameters are filled in once here and reused for every row, with only their
				// values changing.
				SqlCeParameterCollection cmdParams=cmdDel.Parameters;

				// Key columns come from the database schema, not from the caller's table.
				DataColumn[] pkColumns=t.PrimaryKey;

				//"delete from TABLE where pkValue1=@pkValue1 and pkValue1=@pkValue1..."
                StringBuilder strBQ=new StringBuilder("delete from  "+t.TableName+" where ");
				//build query and params
				for(int i=0;i<pkColumns.Length;i++)
				{
					// For a key (A, B) this builds "delete from  T where A=@A and B=@B".
					if(i>0)
					{
                        strBQ.Append(" and ");
					}
					strBQ.Append(pkColumns[i].ColumnName);
					strBQ.Append("=@");
					strBQ.Append(pkColumns[i].ColumnName);

					//add param
					StringBuilder strBPara=new StringBuilder("@");
					strBPara.Append(pkColumns[i].ColumnName);

					// Type info is indexed by the column ordinal in the database schema, so the
					// helper's array must follow table column order.
					BaseColTypeInfo ti=streamingColInfo[pkColumns[i].Ordinal];
				
					//column size
					int colLen=pkColumns[i].MaxLength;
					// A negative MaxLength (no length known) becomes size 0 in the parameter.
					if(colLen<0)
					{
						colLen=0;
					}

					// Each parameter is typed from the table's column info rather than from the
					// row values.
					SqlCeParameter paramI=new SqlCeParameter(strBPara.ToString(), ti.DataType, colLen);
					
					// Precision and scale are set only for types that carry them.
					if (ti.hasPrecision)
					{
						paramI.Precision=ti.Precision;
						paramI.Scale=ti.Scale;
					}

					cmdParams.Add(paramI);
			
				}
				cmdDel.CommandText=strBQ.ToString();

				//now all params added. query built
				//------------------
				//transaction
				//delete command is prepared should be the same for all recordsets

				//if transaction not open yet
				if(!InTransaction())
				{
					//open it
					BeginTransaction();
					// This command is not in the prepared cache, so SetCmdTransacion does not
					// reach it and the transaction is attached here.
					cmdDel.Transaction=dbConnParam.dbTrans;
					tStart=true;

				}
				//----------------

				foreach(DataRow r in dirToDel.Rows)
				{
					//determine if row should be deleted
                    if (!delMarked || (r.RowState == DataRowState.Deleted))
					{
						//fill parameter values
						for(int i=0;i<pkColumns.Length;i++)
						{
                            // A deleted DataRow exposes only its Original version; reading the
                            // current value would throw, so key values come from the original.
                            if (r.RowState == DataRowState.Deleted)
                            {
                                cmdDel.Parameters["@" + pkColumns[i].ColumnName].Value = r[pkColumns[i].ColumnName, DataRowVersion.Original];
                            }
                            else
                            {
                                cmdDel.Parameters["@" + pkColumns[i].ColumnName].Value = r[pkColumns[i].ColumnName];
                            }
						}

						// A row with no matching record adds 0, so the result can be smaller than
						// the number of rows processed.
						dataCount+=cmdDel.ExecuteNonQuery();
					}
				}

				// Commits only a transaction opened by this call.
				if(tStart)
				{
					EndTransaction(true);
				}

				return dataCount;
			}
			catch(SqlCeException ex)
			{
				// Rolls back only a transaction opened by this call.
				if(tStart)
				{
					EndTransaction(false);
				}

				string str="";
				if(cmdDel!=null)
				{
					string strqry=MSSqlCEBaseHelper.GetQueryForLog(cmdDel);

					str=MSSqlCEBaseHelper.FormatError(ex,strqry);
				}
				else
				{
					str=MSSqlCEBaseHelper.FormatError(ex);
				}

				Log.Write(str,Log.MessageType.Error,this);
				
				throw new MPDbException(str, ex);
			}
			catch(Exception ex)
			{
				if(tStart)
				{
					EndTransaction(false);
				}

				Log.Write(ex,this);

				throw;
			}			
		}

		//======================various service functions

		public bool InTransaction()
		{
			// Reads the flag kept by BeginTransaction and EndTransaction rather than asking the
			// engine.
			return dbConnParam.inTransaction;
		}

        public bool SupportsStreamIO()
        {
            // The streaming interfaces are always available for this provider.
            return true;
        }

		/// <summary>
		/// False when there is no connection or when its state is anything other than Open.
		/// </summary>
		public bool IsOpened()
		{
			if(dbConnParam.dbConn==null) return false;

			if(dbConnParam.dbConn.State==ConnectionState.Open)
			{
				return true;
			}
			return false;
		}

		public string GetRDMSVersion()
		{
			try
			{
				// Throws when the connection is closed; when it is open, returns the constant
				// "??".
				if(!IsOpened())
				{
					string errS=CultureStrings.ErrDBVersion;

					Log.Write(errS,Log.MessageType.Error,this);
					throw new MPDbException(errS);	
				}

				return "??";
			}
			catch(SqlCeException ex)
			{
				string str=MSSqlCEBaseHelper.FormatError(ex);

				Log.Write(ex,this);
				throw new MPDbException(str, ex);	
			}
		}

		public string GetRDMSName()
		{
            // Fixed product name for this engine.
            return "MS SQL Server Mobile 2005";
		}

		/// <summary>
		/// Does nothing; the timeout value is ignored.
		/// </summary>
		public void SetTimeout(int timeout)
		{
			//SQLCE does not supports timeout			
		}

		/// <summary>
		/// -1 is returned as the timeout value.
		/// </summary>
		public int GetTimeout()
		{
			//SQLCE does not supports timeout
			return -1;
		}

        public DBType GetEngineType()
        {
            // Fixed engine type value.
            return DBType.SQLCE2005;
        }
		//======================end

		//======================event log function

		public void SaveToSysLog(int systemID, int sAreaID, int cashierID, int eventCode, string eventData)
		{
			// Writes one row to the system log through the prepared cmdSysLog. eventData is cut to
			// the parameter's size and the event time is taken from DateTime.Now through
			// DateTimeHelper.ToLogDate. Engine errors are wrapped and rethrown without a Log.Write
			// call, unlike most methods here.
			SqlCeCommand cmd=null;

			try
			{
				//check state
				if(!IsOpened())
				{
					// Not logged before throwing, unlike the other state checks.
					throw new MPDbException(CultureStrings.ErrLogWrite);
				}

				CheckSysLog();

				//convert parameters
				SqlCeParameterCollection cmdParams=cmdSysLog.Parameters;

				//get sizes
				int m_eventDataSize=cmdParams["@"+QuaneRen.MP2003.Globals.SyncConst.SysLog.EventData].Size;

				// The size comes from the parameter created in CreateSysLogCmd, which is the
				// column's MaxLength.
				eventData=NormalizeString(eventData,m_eventDataSize);

				//disable identity on database for current connection
				cmd=MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);
				
				// Runs on a separate temporary command before the insert, on the current
				// connection.
				cmd.CommandText="SET IDENTITY_INSERT "+QuaneRen.MP2003.Globals.SyncConst.SysLog.TableName+" OFF";
				cmd.ExecuteScalar();

				cmdParams["@"+QuaneRen.MP2003.Globals.SyncConst.SysLog.SystemID].Value=systemID;
				cmdParams["@"+QuaneRen.MP2003.Globals.SyncConst.SysLog.SAreaID].Value=sAreaID;
				cmdParams["@"+QuaneRen.MP2003.Globals.SyncConst.SysLog.CashierID].Value=cashierID;
				cmdParams["@"+QuaneRen.MP2003.Globals.SyncConst.SysLog.EventCode].Value=eventCode;
				cmdParams["@"+QuaneRen.MP2003.Globals.SyncConst.SysLog.EventData].Value=eventData;
				// The time is passed as text in the format produced by ToLogDate.
				cmdParams["@"+QuaneRen.MP2003.Globals.SyncConst.SysLog.EventTime].Value=DateTimeHelper.ToLogDate(DateTime.Now);
			
				// The insert runs in the current transaction, if any, because SetCmdTransacion
				// binds cmdSysLog.
				cmdSysLog.ExecuteScalar();
			}
			catch(SqlCeException ex)
			{
				string str=MSSqlCEBaseHelper.FormatError(ex);

				throw new MPDbException(str,ex);
			}
			finally
			{
				if(cmd!=null)
				{
					// Detaches the temporary command from the connection when it is finished.
					cmd.Connection=null;
				}
			}

		}
		/// <summary>
		/// Inserts one row into the data sync log with a command built on each call: it reads the
		/// table schema to size eventData, runs the IDENTITY_INSERT statement, then inserts four
		/// values. eventCode is stored in the SyncAction column, and a null eventData is stored as
		/// an empty string.
		/// </summary>
		public void SaveToDataSyncLog(int systemID, int eventCode, string eventData)
		{
			SqlCeCommand cmd=null;
			//check state
			try
			{
				if(!IsOpened())
				{
					throw new MPDbException(CultureStrings.ErrLogWrite);
				}

				// The command is created straight from the connection, not through the helper.
				cmd=dbConnParam.dbConn.CreateCommand();
				
				// The transaction is attached here by hand, so the log row commits or rolls back
				// with the caller's work.
				if(dbConnParam.inTransaction)
				{
					cmd.Transaction=dbConnParam.dbTrans;
				}


				// This select is used only for its schema, to learn the EventData column length.
				string q="select * from "+SyncConst.DataSyncLog.TableName;

				cmd.CommandText=q;

				SqlCeDataAdapter ad=new SqlCeDataAdapter(cmd);
				
				DataTable t=new DataTable(SyncConst.DataSyncLog.TableName);

				ad.FillSchema(t,SchemaType.Source);
								
				ad=null;

				//get time
				string dt=DateTimeHelper.ToLogDate(DateTime.Now);

				//get sizes
                int m_eventDataSize = t.Columns[SyncConst.DataSyncLog.EventData].MaxLength;

                // Cuts eventData to the EventData column's MaxLength from the schema read above.
                eventData = NormalizeString(eventData, m_eventDataSize);

				//disable identity on database for current connection
				
				cmd.CommandText="SET IDENTITY_INSERT "+SyncConst.DataSyncLog.TableName+" OFF";
				cmd.ExecuteScalar();

				// The same command object is reused for the insert, with its parameters added
				// after the text.
				cmd.CommandText=string.Format("insert into {0} ({1},{2},{3},{4}) "
												+"values(@systemID,@eventTime,@eventCode,@eventData)",
					SyncConst.DataSyncLog.TableName,
							SyncConst.DataSyncLog.SystemID,
							SyncConst.DataSyncLog.EventTime,
							SyncConst.DataSyncLog.SyncAction,
							SyncConst.DataSyncLog.EventData);

				cmd.Parameters.Add(new SqlCeParameter("@systemID",systemID));
				cmd.Parameters.Add(new SqlCeParameter("@eventTime",dt));
				cmd.Parameters.Add(new SqlCeParameter("@eventCode",eventCode));
				// A null eventData is sent as an empty string rather than as a null parameter
				// value.
				cmd.Parameters.Add(new SqlCeParameter("@eventData",eventData ?? ""));

				cmd.ExecuteScalar();
			}
			catch(SqlCeException ex)
			{
				string str=MSSqlCEBaseHelper.FormatError(ex);

				throw new MPDbException(str,ex);
			}
			finally
			{
				if(cmd!=null)
				{
					// Detaches the command from the connection even when the insert failed.
					cmd.Connection=null;
				}
			}
		}
		//======================end

		//---------schema provider
		public ISchemaProvider CreateSchemaProvider()
		{
			// Returns null, so callers must handle the absence of a schema provider.
			return null;
		}

		//======read stream

		public DataTable OpenReadStream(string dirName, string condWhere, string condOrder, string saleAreaID, bool markRecordsAsRead)
		{
			//check state -- check condition in clear query parameter are not checked here
			CheckDirAction(CultureStrings.ErrOpenRSForDir+dirName,dirName);
			
			//open rs and protect it from beying changed by user code
			return baseRS.Open(dirName, condWhere, condOrder, saleAreaID, markRecordsAsRead, dbConnParam);
		
		}
		
		/// <summary>
		/// Opens the read stream on the cached prepared command for prepQuery and returns the
		/// stream's schema table. The command stays attached to the stream while it is open;
		/// CheckAction stops any other call from refilling its parameters until FinishReading.
		/// </summary>
		public DataTable OpenReadStream(PrepQuery prepQuery)
		{
			//check scope
			CheckAction(CultureStrings.ErrOpenRS);
			
			//open and protct query for modification from user code
			if(!preparedCmdList.ContainsKey(prepQuery))
			{
				AddAndPrepare(prepQuery);
			}

			SqlCeCommand cmdSel=(SqlCeCommand)preparedCmdList[prepQuery];
			
			//fill param values and types
			MSSqlCEBaseHelper.FillParamsValue(cmdSel.Parameters,prepQuery);

			return baseRS.Open(cmdSel, dbConnParam);
		}

        /// <summary>
        /// Like the PrepQuery overload, but the stream fills the caller's tableSchema and nothing
        /// is returned.
        /// </summary>
        public void OpenReadStream(PrepQuery prepQuery, DataTable tableSchema)
        {
            //check scope
            CheckAction(CultureStrings.ErrOpenRS);

            //open and protct query for modification from user code
            if (!preparedCmdList.ContainsKey(prepQuery))
            {
                AddAndPrepare(prepQuery);
            }

            SqlCeCommand cmdSel = (SqlCeCommand)preparedCmdList[prepQuery];

            //fill param values and types
            MSSqlCEBaseHelper.FillParamsValue(cmdSel.Parameters, prepQuery);

            baseRS.Open(cmdSel, dbConnParam, tableSchema);
        }

		/// <summary>
		/// Closes the read stream; CheckAction passes again afterwards.
		/// </summary>
		public void FinishReading()
		{
			baseRS.Close();
		}

		/// <summary>
		/// Returns at most maxRecCount rows from the open read stream; isEof comes from the stream.
		/// </summary>
		public DataTable  ReadRecords(int maxRecCount, out bool isEof)
		{
			//check state

			if(!IsReadStreamOpened())
			{
				string errS=CultureStrings.ErrRSNotOpen;

				Log.Write(errS,Log.MessageType.Error,this);
				throw new MPDbException(errS);	
			}

			// Throws when no read stream is open; otherwise passes the work to the stream.
			return baseRS.ReadRecords(maxRecCount,out isEof);
		}
		
		public bool IsReadStreamOpened()
		{
			return baseRS.IsOpened();
		}
		//=========end of read stream

		//==========write stream
		public void FinishWriting()
		{
			//base stream will check its state
			baseWS.Close();
		}

		/// <summary>
		/// Writes with no ignored fields and proceedDelflag false.
		/// </summary>
		public int WriteRecords(DataTable tableSource)
		{
			return WriteRecords(tableSource,null);
		}
		/// <summary>
		/// Writes rows through the open write stream, passing fieldsToIgnore and proceedDelflag on
		/// to it; throws when no write stream is open.
		/// </summary>
		public int WriteRecords(DataTable tableSource, Hashtable fieldsToIgnore, bool proceedDelflag)
		{
            //check state

            if (!IsWriteStreamOpened())
            {
                string errS = string.Format(CultureStrings.ErrWSDirWrite, tableSource.TableName);

                Log.Write(errS, Log.MessageType.Error, this);
                throw new MPDbException(errS);
            }

			//update directory and close recordset after update is complete
			return baseWS.WriteRecords(tableSource,fieldsToIgnore,proceedDelflag);
		}

        /// <summary>
        /// proceedDelflag defaults to false.
        /// </summary>
        public int WriteRecords(DataTable tableSource, Hashtable fieldsToIgnore)
        {
            return WriteRecords(tableSource, fieldsToIgnore, false);
        }

        /// <summary>
        /// Fails if the connection is closed or either stream is open, so only one write stream can
        /// exist; the stream then targets the table named by tableSchema.
        /// </summary>
        public void OpenWriteStream(DataTable tableSchema)
		{
			//--------------checkstate
			CheckDirAction(CultureStrings.ErrOpenWS+tableSchema.TableName , tableSchema.TableName);
			//-------------------done

			baseWS.Open(tableSchema,dbConnParam);
		}

		/// <summary>
		/// Reports the write stream's own state.
		/// </summary>
		public bool IsWriteStreamOpened()
		{
			return baseWS.IsOpened();
		}

		//==========end of write stream

        public void SyncKeys()
        {
            //Connect works nice for this provider

            //so there no sense in it to be implemented

            string errS = CultureStrings.ErrPKSyncNotSupported;

            // Always logs and throws; this provider does not support key synchronisation.
            Log.Write(errS, Log.MessageType.Error, this);
            throw new MPDbException(errS);	
        }

        /// <summary>
        /// Reserves count consecutive integer keys for a table and field by adding count to the
        /// stored last key inside a RepeatableRead transaction, then reading the row back. With
        /// last key 100 and count 3 the row becomes 103 and the result is 101, 102, 103. Table and
        /// field names are upper-cased before matching.
        /// </summary>
        public int[] ReservePK(string tableName, string fieldName, int count)
        {
            //check total action
            CheckAction(CultureStrings.ErrPKReserve);

            //do we have table to operate with
            if (!HasDir(DBConst.PkHolder.TableName))
            {
                // The key holder table must exist before any transaction starts.
                string errS = string.Format(CultureStrings.ErrPKReserveTableAbsent, DBConst.PkHolder.TableName);

                Log.Write(errS, Log.MessageType.Error, this);
                throw new MPDbException(errS);	
            }


            //is there transaction in progress?

            if (InTransaction())
            {
                // The method commits its own transaction, so it refuses to run inside a caller's
                // transaction.
                string errS = CultureStrings.ErrPKReserveTransOpened;

                Log.Write(errS, Log.MessageType.Error, this);
                throw new MPDbException(errS);	
            }
			// Zero or a negative count is rejected before any change is made.
			if(count<1)
			{
				string errS = CultureStrings.ErrPKReserveNumZerro;

                Log.Write(errS, Log.MessageType.Error, this);
                throw new MPDbException(errS);	
			}

            bool newTrans = false;
            try
            {
                //start new transaction with isolation level Repeatable Read
                //WE NEED THIS TRANSAXTION TO BE TOTALLY OPERATING IN ISOLATION OPERATIONS
                //other connections MUST WAIT above code execution ends
                //if we do not do that
                //other connections will generate PK-s with same values for different records
                //and err will occure on server side

                BeginTransaction(IsolationLevel.RepeatableRead);

                // Set only after BeginTransaction succeeded.
                newTrans = true;

                // The command comes from the connection value, which now carries the new
                // transaction.
                SqlCeCommand cmd = MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);

                // A null name is treated as an empty string before upper-casing.
                cmd.Parameters.Add(new SqlCeParameter("@PKTABLENAME", (tableName ?? "").ToUpper()));
                cmd.Parameters.Add(new SqlCeParameter("@PKFIELDNAME", (fieldName ?? "").ToUpper()));

                //add new PK to PKTable

                cmd.CommandText = string.Format("update {0} set {1}={1}+{2} where {3}=@PKTABLENAME and {4}=@PKFIELDNAME",
                                                            DBConst.PkHolder.TableName
                                                            , DBConst.PkHolder.lastPK
                                                            , count
                                                            , DBConst.PkHolder.pkTableName
                                                            , DBConst.PkHolder.pkFieldName);

                // Upper-casing the whole text keeps the parameter names matching the upper-case
                // names added above.
                cmd.CommandText = cmd.CommandText.ToUpper();

                // When no row matches, this updates nothing and the select below returns no rows.
                cmd.ExecuteNonQuery();

                cmd.CommandText = string.Format("select * from {0} where {1}=@PKTABLENAME and {2}=@PKFIELDNAME",
                                                DBConst.PkHolder.TableName
                                                , DBConst.PkHolder.pkTableName
                                                , DBConst.PkHolder.pkFieldName);

                cmd.CommandText = cmd.CommandText.ToUpper();

                DataTable dtr = new DataTable(DBConst.PkHolder.TableName);
                SqlCeDataAdapter sqlda = new SqlCeDataAdapter(cmd);

                // Reads the row back inside the same transaction, so it sees the value just
                // written.
                sqlda.Fill(dtr);

                sqlda = null;

                //check if OurTable on database

                if (dtr.Rows.Count == 0)
                {
                    // No row for this table and field is an error; the rollback in the catch below
                    // undoes the transaction.
                    string errS = string.Format(CultureStrings.ErrPKReserveColNotFound, tableName, fieldName, DBConst.PkHolder.TableName);

                    Log.Write(errS, Log.MessageType.Error, this);
                    throw new MPDbException(errS);
                }

                int[] pkValues=new int[count];

                DataRow r = dtr.Rows[0];
                // The updated value is the last key of the reserved range, so the range starts
                // count-1 below it.
                int n=System.Convert.ToInt32(r[DBConst.PkHolder.lastPK])-count+1;
								
				for(int i=0;i<count;i++)
				{
					pkValues[i]=n+i;
				}

                // Commits only after the key values have been computed.
                EndTransaction(true);

				return pkValues;
            }
            catch (SqlCeException ex)
            {
                //if negative - some error
                //most likelly 'table not found' for dirName

                EndTransaction(false);


                // If BeginTransaction itself failed, EndTransaction(false) above returns early,
                // because no transaction exists.
                string str = MSSqlCEBaseHelper.FormatError(ex);

                Log.Write(ex, this);
                throw new MPDbException(str, ex);
            }
            catch (Exception ex)
            {
                EndTransaction(false);

                Log.Write(ex, this);

                throw;
            }
        }

        /// <summary>
        /// Reserves one key and returns it.
        /// </summary>
        public int ReservePK(string tableName, string fieldName)
        {
			int[] pkValues = ReservePK(tableName, fieldName,1);
			return pkValues[0];	
        }


        //=========begin of query prepare
        public void AddAndPrepare(PrepQuery prepQuery)
        {
            //check if we in allowed mode
            try
            {
                // Preparation needs an open connection and no open stream, like any other query.
                CheckAction(CultureStrings.ErrPrepQuery);

                // A query already in the cache is not prepared again.
                if (preparedCmdList.ContainsKey(prepQuery)) return;
                //already prepared
			
                SqlCeCommand prepCmd = MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);

                //here we call prepare, let's make this manually and substitute ':' with '@' forall query parameters
                //aux - @query parameter have '@' instead of ':' just like Ole needs it

                prepCmd.CommandText = prepQuery.QueryText.Replace(QueryParam.ParamsPref,'@');

                // Every occurrence of the ParamsPref character in the text becomes '@' before the
                // helper adds the parameters.
                MSSqlCEBaseHelper.FillParameterCollection(prepCmd.Parameters, prepQuery, dbConnParam);

                //parameter number should be greater than zerro to make prepare call

                if (prepCmd.Parameters.Count > 0)
                {
                    // Prepare is called only when the query has parameters.
                    prepCmd.Prepare();
                }

                //add to list

                preparedCmdList[prepQuery] = prepCmd;
			
            }
            catch (SqlCeException ex)
            {
                string str = MSSqlCEBaseHelper.FormatError(ex);

                Log.Write(ex, this);
                throw new MPDbException(str, ex);
            }
        }


        //could be ignored for MSSQLCE
        public void SetQueryCodePage(DBConst.CodePages codePage)
        {
            //for MS SQlCE there is no codePage support
            //let's ignor it cause it could be very painfull if UseRupProvider is false there
        }

        //=========end of query prepare

        //=========begin direct access

        /// <summary>
        /// Execute query and return scalar result
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public object GetScalar(string query)
        {
            //----permission checking
            CheckAction(CultureStrings.ErrSQLExecute + query);
            //----done
            try
            {
                // Runs the raw text and returns the first column of the first row, or null when
                // there are no rows.
                SqlCeCommand cmdSel = MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);

                cmdSel.CommandText = query;


                return cmdSel.ExecuteScalar();
            }
            catch (SqlCeException ex)
            {
                string str = MSSqlCEBaseHelper.FormatError(ex, query);

                Log.Write(ex, this);
                throw new MPDbException(str, ex);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);

                throw;
            }
        }

        /// <summary>
        /// execute prepared query and return scalar result
        /// </summary>
        /// <param name="prepQuery"></param>
        /// <returns></returns>
        public object GetScalar(PrepQuery prepQuery)
        {
            // Same flow as ExecuteNonQuery(PrepQuery): prepare on first use, set values, run, but
            // returns the first column of the first row.
            SqlCeCommand cmdSel = null;

            //----permission checking
            CheckAction(CultureStrings.ErrSQLExecute + prepQuery.QueryText);
            //----done
            try
            {
                if (!preparedCmdList.ContainsKey(prepQuery))
                {
                    AddAndPrepare(prepQuery);
                }

                cmdSel = (SqlCeCommand)preparedCmdList[prepQuery];

                //nobody knows what is bloody encoding here it is:
                //caller is responsible to pass correct encoded strings

                //fill param values and types
                MSSqlCEBaseHelper.FillParamsValue(cmdSel.Parameters, prepQuery);

                // The cached command carries the current transaction, if any, because
                // SetCmdTransacion binds it.
                return cmdSel.ExecuteScalar();
            }
            catch (SqlCeException ex)
            {
                string strqry = MSSqlCEBaseHelper.GetQueryForLog(cmdSel);

                string str = MSSqlCEBaseHelper.FormatError(ex, strqry);

                Log.Write(str, QuaneRen.Globals.Log.MessageType.Error, this);
                throw new MPDbException(str, ex);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);

                throw;
            }
        }

		/// <summary>
		/// Runs raw SQL text, loads the schema before the rows and returns both.
		/// </summary>
		DataTable IMPDbCommandExecuter.GetDir(string query)
		{
			//----permission checking
			CheckAction(CultureStrings.ErrSQLExecute+query);
			//----done
			try
			{
				DataTable t = new DataTable();

				SqlCeCommand cmdSel = MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);
				
				cmdSel.CommandText = query;

				SqlCeDataAdapter ad = new SqlCeDataAdapter(cmdSel);

				ad.FillSchema(t,SchemaType.Source);
				ad.Fill(t);

				return t;
			}
			catch(SqlCeException ex)
			{
				string str=MSSqlCEBaseHelper.FormatError(ex,query);

				Log.Write(ex,this);
				throw new MPDbException(str, ex);
			}
			catch(Exception ex)
			{
				Log.Write(ex,this);

				throw;
			}
		}

		DataTable IMPDbCommandExecuter.GetDir(PrepQuery prepQuery, bool needSchema)
		{
			// The cast reaches the explicit IMPDataBase implementation, which a plain call from
			// here could not.
			IMPDataBase dataBase=this;

			return dataBase.GetDir(prepQuery,needSchema);
		}
		DataTable IMPDbCommandExecuter.GetDir(PrepQuery prepQuery, int topCount)
		{
			// Goes through the read-stream path of the IMPDataBase overload.
			IMPDataBase dataBase=this;

			return dataBase.GetDir(prepQuery,topCount);
		}

        /// <summary>
        /// Execute query and return number of effected records
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(string query)
        {
            //-------------start checking
            CheckAction(CultureStrings.ErrSQLExecute + query);
            //-------------done

            try
            {
                // Runs raw SQL text and returns the affected row count.
                SqlCeCommand cmdSel = MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);
                
                cmdSel.CommandText = query;
                
                return cmdSel.ExecuteNonQuery();

            }
            catch (SqlCeException ex)
            {
                string str = MSSqlCEBaseHelper.FormatError(ex, query);

                Log.Write(ex, this);
                throw new MPDbException(str, ex);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);

                throw;
            }
        }

        /// <summary>
        /// Execute query and return number of effected records
        /// </summary>
        /// <param name="prepQuery"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(PrepQuery prepQuery)
        {
            // Prepares the query on first use, sets the current parameter values and returns the
            // affected row count.
            SqlCeCommand cmdSel = null;

            //-------------start checking
            CheckAction(CultureStrings.ErrSQLExecute + prepQuery.QueryText);
            //-------------done

            try
            {
                if (!preparedCmdList.ContainsKey(prepQuery))
                {
                    AddAndPrepare(prepQuery);
                }

                cmdSel = (SqlCeCommand)preparedCmdList[prepQuery];

                //fill param values and types
                MSSqlCEBaseHelper.FillParamsValue(cmdSel.Parameters, prepQuery);

                return cmdSel.ExecuteNonQuery();
            }
            catch (SqlCeException ex)
            {
                string strqry = MSSqlCEBaseHelper.GetQueryForLog(cmdSel);

                string str = MSSqlCEBaseHelper.FormatError(ex, strqry);

                Log.Write(str, QuaneRen.Globals.Log.MessageType.Error, this);
                throw new MPDbException(str, ex);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);

                throw;
            }
        }

        public IMPDataBaseReadStream GetReadStream(string query)
        {
            DataTable tableSchema = null;

            // The schema from the stream is not passed on to the caller.
            return GetReadStream(query, out tableSchema);
        }

        /// <summary>
        /// Opens the read stream on raw SQL text and returns this object; the caller reads with
        /// ReadRecords and must call FinishReading on the same object.
        /// </summary>
        public IMPDataBaseReadStream GetReadStream(string query, out DataTable tableSchema)
        {
            //check state
            CheckAction(CultureStrings.ErrOpenRS);

            //open and protct query for modification from user code
            tableSchema = baseRS.Open(query, dbConnParam);

            return this;
        }

        public IMPDataBaseReadStream GetReadStream(PrepQuery prepQuery)
        {
            DataTable tableSchema = null;

            return GetReadStream(prepQuery, out tableSchema);
        }

        public IMPDataBaseReadStream GetReadStream(PrepQuery prepQuery, out DataTable tableSchema)
        {
            // Opens the stream on the prepared command and returns this object.
            tableSchema = OpenReadStream(prepQuery);

            return this;
        }

		//===========begin IDatabaseAdmin interface

        public void CreateDatabase(Hashtable param)
        {
            //dbname must exist

            CheckCreateDbParam(param);

            // Any open connection is closed first, rolling back an uncommitted transaction; the
            // object is not reopened afterwards.
            Close();

            try
            {
                // The database name is used as the data source of the new file.
                SqlCeEngine engine = new SqlCeEngine("Data Source = " + param[DBConst.dbName]);
                engine.CreateDatabase();
            }
            catch (SqlCeException ex)
            {
                string str = MSSqlCEBaseHelper.FormatError(ex);

                Log.Write(ex, this);
                throw new MPDbException(str, ex);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        public void DeleteDatabase(Hashtable param)
        {
            //dbname must exist

            CheckDeleteDbParam(param);

            // Closes first so the database file is not held by this connection when it is deleted.
            Close();

            try
            {
                string name = (string)param[DBConst.dbName];
				// A missing file is skipped without an error; the name is used as a file path as
				// given.
				if(File.Exists(name))
				{
					File.Delete(name);
				}
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

		//==============direct access

		public void DirectUpdate(DataTable dirToWrite, string indexName)
		{
			try
			{
				// The schema read requires an open connection and no open stream.
				DataTable schema=GetDirSchema(dirToWrite.TableName);

				DirectUpdate(dirToWrite, indexName, schema);
			}
			catch(SqlCeException ex)
			{
				string str=MSSqlCEBaseHelper.FormatError(ex);

				Log.Write(ex,this);
				throw new MPDbException(str, ex);					
			}
			catch(Exception ex)
			{
				Log.Write(ex,this);
				throw;
			}
		}

		/// <summary>
		/// Writes each source row straight into the table through an updatable TableDirect result
		/// set: it seeks the row by its primary key value on indexName, updates it when found and
		/// inserts it otherwise. Only single-column keys are accepted, and indexName must index
		/// that key column for the seek to match rows. Every source column must exist in
		/// tableSchema, which maps names to ordinals.
		/// </summary>
		public void DirectUpdate(DataTable dirToWrite, string indexName, DataTable tableSchema)
		{
			SqlCeResultSet rs=null;
			bool tStart=false;

			// Keys with zero or several columns are rejected before any database work.
			if(tableSchema.PrimaryKey.Length!=1)
			{
				throw new MPDbException("not implemented");
			}

			try
			{
				SqlCeCommand cmdSel=MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);

				//take all records
				cmdSel.CommandText=dirToWrite.TableName;
                // TableDirect opens the table named in CommandText without any SQL.
                cmdSel.CommandType = CommandType.TableDirect;
				cmdSel.IndexName=indexName;
	
				// Updatable allows Update and Insert; Scrollable allows Seek.
				rs=cmdSel.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable);
				
				foreach(DataRow rSource in dirToWrite.Rows)
				{
					object pkValue=rSource[tableSchema.PrimaryKey[0].ColumnName];

                    // FirstEqual places the result set at the first index entry equal to the key
                    // value.
                    if (rs.Seek(DbSeekOptions.FirstEqual, pkValue))
					{
						// After a successful Seek, Read moves onto the found row so SetValue and
						// Update act on it.
						rs.Read();

						for(int p=0;p<dirToWrite.Columns.Count;p++)
						{

							// The source column is matched by name to the result set ordinal; a
							// name missing from the schema fails here.
							int ordinal=tableSchema.Columns[dirToWrite.Columns[p].ColumnName].Ordinal;

							rs.SetValue(ordinal,rSource[p]);
						}

						// Only columns present in the source table are changed; the other columns
						// keep their stored values.
						rs.Update();
					}
					else
					{
						//row inserting
						SqlCeUpdatableRecord updRecord=rs.CreateRecord();

						// A new record is filled with the source columns only.
						for(int p=0;p<dirToWrite.Columns.Count;p++)
						{

							int ordinal=tableSchema.Columns[dirToWrite.Columns[p].ColumnName].Ordinal;

							updRecord.SetValue(ordinal,rSource[p]);
						}

						rs.Insert(updRecord);
					}
					
				}


				// Closed on success here, closed in the catch blocks on failure, and disposed in
				// finally in both cases.
				rs.Close();				
			}
			catch(SqlCeException ex)
			{
				if(rs!=null)
				{
					rs.Close();
				}

				if(tStart)
				{
					EndTransaction(false);
				}

				string str=MSSqlCEBaseHelper.FormatError(ex);

				Log.Write(ex,this);
				throw new MPDbException(str, ex);					
			}
			catch(Exception ex)
			{
				if(rs!=null)
				{
					rs.Close();
				}

				if(tStart)
				{
					EndTransaction(false);
				}

				Log.Write(ex,this);

				throw;
			}
			finally
			{
				if(rs!=null)
				{
					rs.Dispose();
				}
			}

		}

		/// <summary>
		/// Returns a table with the source schema holding the one row found by seeking pkValue on
		/// indexName, or no rows when there is no match. The schema comes from a select on the
		/// table, and the data comes from a read-only TableDirect result set.
		/// </summary>
		public DataTable DirectLoad(string tableName, string indexName, object pkValue)
		{
			SqlCeResultSet rs=null;

			try
			{
				SqlCeCommand cmd=MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);

				//ignoved, cause we need table schema, not meta from mssql. but we are allowed to suite ourselfs and return simpler table
				cmd.CommandText=string.Format("select * from {0}",tableName);
				
				DataTable t=new DataTable(tableName);
				SqlCeDataAdapter ad=new SqlCeDataAdapter(cmd);
				
				// Only the schema is loaded here; no rows are selected.
				ad.FillSchema(t,SchemaType.Source);

				//take all records
				cmd=MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);
				// A second command opens the table directly by name for the index seek.
				cmd.CommandText=tableName;
                cmd.CommandType = CommandType.TableDirect;
				cmd.IndexName=indexName;
	
				rs=cmd.ExecuteResultSet(ResultSetOptions.Scrollable );
				
                // The seek uses the index named by the caller, so pkValue must match that index's
                // key.
                if (rs.Seek(DbSeekOptions.FirstEqual, pkValue))
				{
					rs.Read();

					//read
					//row inserting
					DataRow dRecord=t.NewRow();

					for(int p=0;p<t.Columns.Count;p++)
					{

						// This resolves to p itself, so column p of the result set goes into
						// column p of t; the two column orders must agree.
						int ordinal=t.Columns[t.Columns[p].ColumnName].Ordinal;
						dRecord[ordinal]=rs.GetValue(ordinal);
					}

					t.Rows.Add(dRecord);
				}

				// At most one row is returned, even when several rows share the key.
				return t;
			}
			catch(SqlCeException ex)
			{
				string str=MSSqlCEBaseHelper.FormatError(ex);

				Log.Write(ex,this);
				throw new MPDbException(str, ex);					
			}
			catch(Exception ex)
			{
				Log.Write(ex,this);
				throw;
			}
			finally
			{
				if(rs!=null)
				{
					// The result set is closed whether or not the load succeeded.
					rs.Close();
				}
			}
		}

		public void DirectInsert(DataTable dirToWrite)
		{
			try
			{
				// The schema read requires an open connection and no open stream.
				DataTable schema=GetDirSchema(dirToWrite.TableName);

				DirectInsert(dirToWrite, schema);
			}
			catch(SqlCeException ex)
			{
				string str=MSSqlCEBaseHelper.FormatError(ex);

				Log.Write(ex,this);
				throw new MPDbException(str, ex);					
			}
			catch(Exception ex)
			{
				Log.Write(ex,this);
				throw;
			}
		}

		/// <summary>
		/// Inserts every source row through an updatable TableDirect result set without looking for
		/// existing rows; a key conflict surfaces as an engine error and is wrapped in
		/// MPDbException.
		/// </summary>
		public void DirectInsert(DataTable dirToWrite, DataTable tableSchema)
		{
			SqlCeResultSet rs=null;
			bool tStart=false;

			try
			{
				SqlCeCommand cmdSel=MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);

				//take no records
				cmdSel.CommandText=dirToWrite.TableName;
                cmdSel.CommandType = CommandType.TableDirect;
	
				// Opened updatable so Insert can be used.
				rs=cmdSel.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable);
				
				foreach(DataRow rSource in dirToWrite.Rows)
				{
	
					//row inserting
					SqlCeUpdatableRecord updRecord=rs.CreateRecord();

					// Each source column goes to the ordinal of the same-named column in
					// tableSchema; columns not in the source are not set.
					for(int p=0;p<dirToWrite.Columns.Count;p++)
					{

						int ordinal=tableSchema.Columns[dirToWrite.Columns[p].ColumnName].Ordinal;

						updRecord.SetValue(ordinal,rSource[p]);
					}

					rs.Insert(updRecord);
					
					
				}


				rs.Close();				
			}
			catch(SqlCeException ex)
			{
				if(rs!=null)
				{
					rs.Close();
				}

				if(tStart)
				{
					EndTransaction(false);
				}

				string str=MSSqlCEBaseHelper.FormatError(ex);

				Log.Write(ex,this);
				throw new MPDbException(str, ex);					
			}
			catch(Exception ex)
			{
				if(rs!=null)
				{
					rs.Close();
				}

				if(tStart)
				{
					EndTransaction(false);
				}

				Log.Write(ex,this);

				throw;
			}
			finally
			{
				if(rs!=null)
				{
					rs.Dispose();
				}
			}

		}


		//=============end dir admin
		//=============private

		private void CloseStreams()
		{
			// Closes whichever streams are open; called by Close before the rollback.
			if(IsReadStreamOpened())
			{
				FinishReading();
			}
			if(IsWriteStreamOpened())
			{
				FinishWriting();
			}

		}

		/// <summary>
		/// True while either stream is open.
		/// </summary>
		private bool StreamIOMode
		{
			get {return IsReadStreamOpened() || IsWriteStreamOpened();}
		}

		//conn param builder
		
		private string BuildConnectionString(Hashtable conParam)
		{
			// An empty parameter table is rejected before anything else.
			if(conParam.Count==0)
			{
				string errS=CultureStrings.ErrConnectionParam;

				Log.Write(errS,Log.MessageType.Error,this);
				
				throw new MPDbException(errS);	
			}
			// A non-blank full connection string is used as given and skips the database-name
			// check.
			if(conParam.ContainsKey(DBConst.fullConnection))
			{
				string v=(string)conParam[DBConst.fullConnection];
				v=v.Trim();

				if(v.Length>0)
				{
					return v;
				}
			}


			// Without a full connection string the database name is required.
			CheckConnParam(conParam);

			object resv=conParam[DBConst.dbName];
			
			// For a database name "shop.sdf" this yields "Data Source=shop.sdf".
			string connS=string.Format("Data Source={0}",resv);
			
			return connS;		
		}

		/// <summary>
		/// Only the database name is checked; the message lists each missing name followed by ';'.
		/// </summary>
		private void CheckConnParam(Hashtable conParam)
		{
			string paramAbsent="";

			if(!conParam.ContainsKey(DBConst.dbName))
			{
				paramAbsent=paramAbsent+DBConst.dbName+";";
			}
			
			if(paramAbsent.Length>0)
			{
				string errS=CultureStrings.ErrConnectionParamMissed+paramAbsent;

				Log.Write(errS,Log.MessageType.Error,this);
				
				throw new MPDbException(errS);	
			}
		}
		/// <summary>
		/// Same check as CheckConnParam, with the create-database message.
		/// </summary>
		private void CheckCreateDbParam(Hashtable conParam)
		{
			string paramAbsent = "";

			if (!conParam.ContainsKey(DBConst.dbName))
			{
				paramAbsent = paramAbsent + DBConst.dbName + ";";
			}

			if (paramAbsent.Length > 0)
			{
				string errS = CultureStrings.ErrCreateDBParamMissed + paramAbsent;

				Log.Write(errS, Log.MessageType.Error, this);

				throw new MPDbException(errS);
			}
		}

		/// <summary>
		/// Same check as CheckConnParam, with the delete-database message.
		/// </summary>
		private void CheckDeleteDbParam(Hashtable conParam)
		{
			string paramAbsent = "";

			if (!conParam.ContainsKey(DBConst.dbName))
			{
				paramAbsent = paramAbsent + DBConst.dbName + ";";
			}

			if (paramAbsent.Length > 0)
			{
				string errS = CultureStrings.ErrDeleteDBParamMissed + paramAbsent;

				Log.Write(errS, Log.MessageType.Error, this);

				throw new MPDbException(errS);
			}
		}
		//user action checking
		private void CheckAction(string errMsg)
		{
			// Data calls need an open connection and no open read or write stream; each failure is
			// logged and thrown with errMsg plus a suffix naming the cause.
			if(!IsOpened())
			{
				string errS=errMsg+CultureStrings.DBNotOpen;

				Log.Write(errS,Log.MessageType.Error,this);
				
				throw new MPDbException(errS);
			}

			if(IsReadStreamOpened())
			{
				string errS=errMsg+CultureStrings.RSAlreadyOpen;

				Log.Write(errS,Log.MessageType.Error,this);
				
				throw new MPDbException(errS);
			}
			
			if(IsWriteStreamOpened())
			{
				string errS=errMsg+CultureStrings.WSAlreadyOpen;

				Log.Write(errS,Log.MessageType.Error,this);
				
				throw new MPDbException(errS);
			}
		}

		//user action checking with dir name
		private void CheckDirAction(string errMsg, string dirName)
		{
			// The checks are exactly those of CheckAction.
			CheckAction(errMsg);
		}

		/// <summary>
		/// Binds the log command and every cached prepared command to trans, or unbinds them when
		/// trans is null. BeginTransaction calls it with the new transaction, and EndTransaction
		/// and failed begins call it with null.
		/// </summary>
		private void SetCmdTransacion(SqlCeTransaction trans)
		{
            if (cmdSysLog != null)
            {
                cmdSysLog.Transaction = trans;
            }

            foreach (DictionaryEntry de in preparedCmdList)
            {
                SqlCeCommand cmd = (SqlCeCommand)de.Value;
                cmd.Transaction = trans;
            }
		}

		/// <summary>
		/// Builds the prepared log insert. It reads the log table schema to size the text
		/// parameters, builds an insert of six parameter values plus the delete flag and update
		/// number set to literal 0, and prepares it. Parameter names are "@" plus the column name,
		/// matching the lookups in SaveToSysLog.
		/// </summary>
		private SqlCeCommand CreateSysLogCmd()
		{
			SqlCeCommand cmd=null;

			try
			{
				cmd=MSSqlCEBaseHelper.CreateNewCommand(dbConnParam);
				
                cmd.CommandText = "select * from " + SyncConst.SysLog.TableName;


				SqlCeDataAdapter ad=new SqlCeDataAdapter(cmd);
				DataTable t=new DataTable(SyncConst.SysLog.TableName);

				// Only the schema is read, to learn column lengths; no rows are loaded.
				ad.FillSchema(t,SchemaType.Source);
				ad=null;

				//get sizes
				int m_eventDataSize=t.Columns[SyncConst.SysLog.EventData] .MaxLength;
				// The event time is sized by its column length because it is passed as text.
				int m_evnttimeSize=t.Columns[SyncConst.SysLog.EventTime].MaxLength;


                // The placeholders reuse the column names, so "@{1}" is the parameter for column
                // {1}.
                cmd.CommandText = string.Format("insert into {0} ({1},{2},{3},{4},{5},{6},{7},{8}) "
                                                + "values(@{1},@{2},@{3},@{4},@{5},@{6},0,0)",
																	SyncConst.SysLog.TableName,
                                                                    SyncConst.SysLog.SystemID,
                                                                    SyncConst.SysLog.SAreaID,
                                                                    SyncConst.SysLog.CashierID,
                                                                    SyncConst.SysLog.EventTime,
                                                                    SyncConst.SysLog.EventCode,
                                                                    SyncConst.SysLog.EventData,
                                                                    SyncConst.DelFlagField,
                                                                    SyncConst.UpdateNumField);


				//add parameters
                SqlCeParameterCollection param = cmd.Parameters;

                param.Add("@" + SyncConst.SysLog.SystemID, SqlDbType.Int);
                param.Add("@" + SyncConst.SysLog.SAreaID, SqlDbType.Int);
                param.Add("@" + SyncConst.SysLog.CashierID, SqlDbType.Int);
                // Text parameters get fixed sizes from the schema; SaveToSysLog cuts EventData to
                // that size.
                param.Add("@" + SyncConst.SysLog.EventTime, SqlDbType.VarChar, m_evnttimeSize);
                param.Add("@" + SyncConst.SysLog.EventCode, SqlDbType.Int);
                param.Add("@" + SyncConst.SysLog.EventData, SqlDbType.VarChar, m_eventDataSize);

                //prepare comand
                cmd.Prepare();
			}
			catch(SqlCeException ex)
			{
				string str=MSSqlCEBaseHelper.FormatError(ex);

				throw new MPDbException(str,ex);
			}

			// Returned prepared and with no transaction set; SetCmdTransacion binds it later.
			return cmd;
		}
		//mssqlce related
		private void ClearSysCommands()
		{
			// Only drops the reference; the command object is not disposed here.
			cmdSysLog=null;
		}

		private void ClearCommands()
		{
			ClearSysCommands();

			// Empties the prepared-command cache, so every PrepQuery is prepared again on its next
			// use.
			preparedCmdList.Clear();
		}

		/// <summary>
		/// Does nothing; the timeout value is ignored.
		/// </summary>
		private void SetCommandsTimeout(int timeout)
		{
			//SqlCE does not support timeout
		}
	}
}
