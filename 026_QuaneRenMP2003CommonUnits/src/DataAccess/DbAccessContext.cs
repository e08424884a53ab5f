/*
 * Represents one unit of database work created by a DbContextManager, wrapping a SQL executor and
 * a primary key holder. Every query and key-reservation call is forwarded unchanged. If a call
 * throws, the exception is logged, the context is flagged for rollback, and the original exception
 * is rethrown. The flag only ever moves from false to true. Dispose hands the context back to its
 * manager, which reads the flag to choose between commit and rollback.
 */
using System;
using QuaneRen.MP2003.DataProviders;
using System.Data;

namespace QuaneRen.MP2003.CommonUnits.DataAccess
{
	using Globals = QuaneRen.Globals;

	public class DbAccessContext : IDbAccessContext
	{
		#region IDbAccessContext members
		protected ISqlExecutor sqlExecutor;
		protected IPrimaryKeyHolder primaryKeyHolder;
		protected DbContextManager manager;		

		/// <summary>
		/// The manager calls this, passing its data provider as the executor and itself as the
		/// manager.
		/// </summary>
		internal static DbAccessContext CreateContext(
			ISqlExecutor sqlExecutor, IPrimaryKeyHolder primaryKeyHolder, DbContextManager manager)
		{
			return new DbAccessContext(sqlExecutor, primaryKeyHolder, manager);
		}

		/// <summary>
		/// All three dependencies are required. A null for any of them throws ArgumentNullException
		/// naming it, before any field is assigned.
		/// </summary>
		protected DbAccessContext(ISqlExecutor sqlExecutor, IPrimaryKeyHolder primaryKeyHolder,
			DbContextManager manager)
		{
			if(sqlExecutor == null)
			{
				throw new ArgumentNullException("sqlExecutor");
			}
			if(primaryKeyHolder == null)
			{
				throw new ArgumentNullException("primaryKeyHolder");
			}
			if(manager == null)
			{
				throw new ArgumentNullException("manager");
			}

			this.sqlExecutor =		 sqlExecutor;
			this.primaryKeyHolder = primaryKeyHolder;
			this.manager =			manager;			
		}

		protected bool needToRollback = false;
		public bool NeedToRollback
		{
			get
			{
				return(needToRollback);
			}
			set
			{
				// Only true may be assigned; assigning false throws ArgumentOutOfRangeException. A
				// context that has failed therefore cannot be marked clean again through this
				// property.
				if(value == false)
				{
					throw new ArgumentOutOfRangeException();
				}

				this.needToRollback = value;
			}
		}

		/// <summary>
		/// Releases nothing itself; the manager decides what disposing means. For the root context,
		/// the manager ends the transaction.
		/// </summary>
		public virtual void Dispose()
		{					
			manager.DisposeContext(this);
		}
		#endregion		

		#region ISqlExecutor members
		public DataTable ExecSql(PrepQuery prepQuery, int topCount)
		{
			try
			{
				return(sqlExecutor.ExecSql(prepQuery, topCount));
			}
			catch(Exception ex)
			{
				// Logging comes before setting the flag. The bare throw rethrows the original
				// exception with its stack, and the same pattern repeats in every wrapper below.
				Globals.Log.Write(ex, this);
				needToRollback = true;
				throw;
			}
		}
		public DataTable ExecSql(PrepQuery prepQuery)
		{
			try
			{
				return(sqlExecutor.ExecSql(prepQuery));
			}
			catch(Exception ex)
			{
				Globals.Log.Write(ex, this);
				needToRollback = true;
				throw;
			}
		}
		public void UpdateDir(DataTable dir)
		{
			try
			{
				sqlExecutor.UpdateDir(dir);
			}
			catch(Exception ex)
			{
				Globals.Log.Write(ex, this);
				needToRollback = true;
				throw;
			}
		}
		public void ExecNonQuery(PrepQuery prepQuery)
		{
			try
			{
				sqlExecutor.ExecNonQuery(prepQuery);
			}
			catch(Exception ex)
			{
				Globals.Log.Write(ex, this);
				needToRollback = true;
				throw;
			}
		}		
		public object GetScalar(PrepQuery prepQuery)
		{
			try
			{
				return(sqlExecutor.GetScalar(prepQuery));
			}
			catch(Exception ex)
			{
				Globals.Log.Write(ex, this);
				needToRollback = true;
				throw;
			}
		}
		public DataTable GetDirSchema(string dirName)
		{
			try
			{
				return(sqlExecutor.GetDirSchema(dirName));
			}
			catch(Exception ex)
			{
				Globals.Log.Write(ex, this);
				needToRollback = true;
				throw;
			}
		}
		public bool TableExists(string tableName)
		{
			try
			{
				return(sqlExecutor.TableExists(tableName));
			}
			catch(Exception ex)
			{
				Globals.Log.Write(ex, this);
				needToRollback = true;
				throw;
			}
		}
		#endregion
		
		#region IPrimaryKeyHolder Members
		/// <summary>
		/// Failures in key operations also count against the unit of work, so an exception here
		/// forces rollback just like a failed query.
		/// </summary>
		public void SyncKeys()
		{
			try
			{
				primaryKeyHolder.SyncKeys();
			}
			catch(Exception ex)
			{
				Globals.Log.Write(ex, this);
				needToRollback = true;
				throw;
			}
		}
		/// <summary>
		/// The count is forwarded unchanged, and the result array comes straight from the key
		/// holder.
		/// </summary>
		public int[] ReservePK(string tableName, string fieldName, int count)
		{
			try
			{
				return(primaryKeyHolder.ReservePK(tableName, fieldName, count));
			}
			catch(Exception ex)
			{
				Globals.Log.Write(ex, this);
				needToRollback = true;
				throw;
			}
		}
		public int ReservePK(string tableName, string fieldName)
		{
			try
			{
				return(primaryKeyHolder.ReservePK(tableName, fieldName));
			}
			catch(Exception ex)
			{
				Globals.Log.Write(ex, this);
				needToRollback = true;
				throw;
			}
		}
		#endregion
    }
}
