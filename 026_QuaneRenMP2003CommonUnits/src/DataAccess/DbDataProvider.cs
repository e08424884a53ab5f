/*
 * Implements the data provider interfaces on top of one MPBaseMediator, which serves both as the
 * database object and as the command executor. Each transaction and query member first requires an
 * open connection and throws MPDataProviderException otherwise. Mediator failures are logged and
 * rethrown as MPDataProviderException, carrying the original message and the inner exception.
 * Connection parameters come from the constructor or the property and are read only when Connect
 * runs. DbContextManager drives the usual order: Connect, OpenTransaction, queries, commit or
 * rollback, then Disconnect.
 */
using System;
using System.Collections;
using System.Data;
using QuaneRen.MP2003.CommonUnits;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CommonUnits.DataAccess
{
	using Globals = QuaneRen.Globals;

	#region IDataProvider classe
	/// <summary>
	/// Implenetntation of ISqlExecutor based on MPBaseMediator classe
	/// </summary>
	public class DbDataProvider : IDataProvider
	{
		#region Private fields

		/// <summary>
		/// Both fields reference the same mediator instance through two interfaces. Queries,
		/// updates and schema go through localDB; non-query and scalar commands go through
		/// localExecuter.
		/// </summary>
		private IMPDataBase localDB;
		private IMPDbCommandExecuter localExecuter;

		private Hashtable connectionParameters;

		#endregion

		#region Ctor
		/// <summary>
		/// Leaves connectionParameters null, so ConnectionParameters must be set before Connect or
		/// Open is called with null.
		/// </summary>
		public DbDataProvider()
		{
			MPBaseMediator dataProvider = new MPBaseMediator();
			localDB = dataProvider;
			localExecuter = dataProvider;
		}

		/// <summary>
		/// Chained to the parameterless constructor so the mediator exists before the parameters
		/// are stored. Null parameters are rejected here, although the property setter accepts
		/// null.
		/// </summary>
		public DbDataProvider(Hashtable connectionParameters)
			: this()
		{
			if(connectionParameters == null)
			{
				throw new ArgumentNullException("connectionParameters");
			}
			this.connectionParameters = connectionParameters;
		}
		#endregion

		#region ITransactionManager members
		public void OpenTransaction()
		{
			if(!IsConnected)
			{
				throw new MPDataProviderException(CultureStrings.DataProviderNotOpen);
			}
			// The connection check sits outside the try. A closed connection therefore throws
			// MPDataProviderException directly without logging, while mediator failures are logged
			// and wrapped.
			try 
			{
				localDB.BeginTransaction();
			}
			catch(Exception ex)
			{
                Globals.Log.Write(ex, this);
				throw new MPDataProviderException(ex.Message, ex);
			}
		}

		public void CommitTransaction()
		{
			if(!IsConnected)
			{
				throw new MPDataProviderException(CultureStrings.DataProviderNotOpen);
			}
			try
			{
				// Commit passes true to EndTransaction, and RollbackTransaction below passes false
				// to the same call.
				localDB.EndTransaction(true);
			}
			catch(Exception ex)
			{
                Globals.Log.Write(ex, this);
				throw new MPDataProviderException(ex.Message, ex);
			}
		}

		public void RollbackTransaction()
		{
			if(!IsConnected)
			{
				throw new MPDataProviderException(CultureStrings.DataProviderNotOpen);
			}
			try
			{
				localDB.EndTransaction(false);
			}
			catch(Exception ex)
			{
                Globals.Log.Write(ex, this);
				throw new MPDataProviderException(ex.Message, ex);
			}
		}
		
		public bool IsInTransaction
		{
			get
			{
				if(!IsConnected)
				{
					throw new MPDataProviderException(CultureStrings.DataProviderNotOpen);
				}
				try
				{
					return(localDB.InTransaction());
				}
				catch(Exception ex)
				{
                    Globals.Log.Write(ex, this);
					throw new MPDataProviderException(ex.Message, ex);
				}
			}
		}
		#endregion

		#region ISqlExecutor Members
		/// <summary>
		/// topCount is passed to GetDir unchanged; no range check happens here.
		/// </summary>
		public DataTable ExecSql(PrepQuery prepQuery, int topCount)
		{
			if(!IsConnected)
			{
				throw new MPDataProviderException(CultureStrings.DataProviderNotOpen);
			}
			try
			{
				return(localDB.GetDir(prepQuery, topCount));
			}
			catch(Exception ex)
			{
                Globals.Log.Write(ex, this);
				throw new MPDataProviderException(ex.Message, ex);
			}
		}
		public DataTable ExecSql(PrepQuery prepQuery)
		{
			if(!IsConnected)
			{
				throw new MPDataProviderException(CultureStrings.DataProviderNotOpen);
			}
			try
			{
				// This overload calls a different GetDir overload with false instead of a row
				// limit.
				return(localDB.GetDir(prepQuery, false));
			}
			catch(Exception ex)
			{
                Globals.Log.Write(ex, this);
				throw new MPDataProviderException(ex.Message, ex);
			}
		}
		public void UpdateDir(DataTable dir)
		{
			if(!IsConnected)
			{
				throw new MPDataProviderException(CultureStrings.DataProviderNotOpen);
			}
			try
			{
				localDB.UpdateDir(dir);
			}
			catch(Exception ex)
			{
                Globals.Log.Write(ex, this);
				throw new MPDataProviderException(ex.Message, ex);
			}
		}
		public void ExecNonQuery(PrepQuery prepQuery)
		{
			if(!IsConnected)
			{
				throw new MPDataProviderException(CultureStrings.DataProviderNotOpen);
			}
			try
			{
				localExecuter.ExecuteNonQuery(prepQuery);
			}
			catch(Exception ex)
			{
                Globals.Log.Write(ex, this);
				throw new MPDataProviderException(ex.Message, ex);
			}
		}

		public object GetScalar(PrepQuery prepQuery)
		{
			if(!IsConnected)
			{
				throw new MPDataProviderException(CultureStrings.DataProviderNotOpen);
			}
			try
			{
				return(localExecuter.GetScalar(prepQuery));
			}
			catch(Exception ex)
			{
                Globals.Log.Write(ex, this);
				throw new MPDataProviderException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The null-name check comes before the connection check, so a null name throws
		/// ArgumentNullException even when disconnected. TableExists follows the same order.
		/// </summary>
		public DataTable GetDirSchema(string dirName)
		{
			if(dirName == null)
			{
				throw new ArgumentNullException("dirName");
			}
			if(!IsConnected)
			{
				throw new MPDataProviderException(CultureStrings.DataProviderNotOpen);
			}

			try
			{
				return(localDB.GetDirSchema(dirName));
			}
			catch(Exception ex)
			{
                Globals.Log.Write(ex, this);
				throw new MPDataProviderException(ex.Message, ex);
			}
		}

		public bool TableExists(string tableName)
		{
			if(tableName == null)
			{
				throw new ArgumentNullException("tableName");
			}

			if(!IsConnected)
			{
				throw new MPDataProviderException(CultureStrings.DataProviderNotOpen);
			}

			try
			{
				return(localDB.HasDir(tableName));
			}
			catch(Exception ex)
			{
                Globals.Log.Write(ex, this);
				throw new MPDataProviderException(ex.Message, ex);
			}
		}
		#endregion

		#region IConnectionManager Members
		/// <summary>
		/// Opening twice is an error: Connect throws if the connection is already open.
		/// DbContextManager with autoconnect calls it only when starting a root context.
		/// </summary>
		public void Connect()
		{
			if(IsConnected)
			{
				throw new MPDataProviderException(CultureStrings.DataProviderAlreadyOpen);		
			}

			try
			{
				// Open receives the current ConnectionParameters, and any error it raises is
				// logged and wrapped like the other operations.
				localDB.Open(ConnectionParameters, true, false);
			}
			catch(Exception ex)
			{
                Globals.Log.Write(ex, this);
				throw new MPDataProviderException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Unlike the other members, there is no open-connection check and no wrapping. Close is
		/// called whenever localDB exists, and its exceptions propagate as thrown.
		/// </summary>
		public void Disconnect()
		{
			if(localDB != null)
			{
				localDB.Close();
			}
		}
	
		/// <summary>
		/// localDB is assigned in every constructor, so this effectively reports IsOpened.
		/// </summary>
		public bool IsConnected
		{
			get
			{
				return(localDB != null && localDB.IsOpened());
			}
		}
	
		/// <summary>
		/// The setter accepts null and does not reconnect; new parameters take effect on the next
		/// Connect.
		/// </summary>
		public Hashtable ConnectionParameters
		{
			get { return connectionParameters; }
			set { connectionParameters = value; }
		}
		#endregion
	}
	#endregion
}
