/*
 * Coordinates nested DbAccessContext instances over one data provider so that they share a single
 * transaction. The first context created while none is active becomes the root. Creating it
 * connects (or checks that a connection is open) and opens the transaction, and later contexts
 * join that transaction. Each disposed context reports whether it failed. When the root is
 * disposed, the transaction is committed only if no context reported failure, and rolled back
 * otherwise. A lock guards the shared root and the commit flag.
 */
using System;
using QuaneRen.MP2003.CommonUnits;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CommonUnits.DataAccess
{
	/// <summary>
	/// DbAcessContext manager
	/// </summary>
	public class DbContextManager
		:IDbContextManager
	{
		#region Private fields

		protected IDataProvider dataProvider;
		protected IPrimaryKeyHolder primaryKeyHolder;

		/// <summary>
		/// The context that opened the current transaction, or null when no transaction is active.
		/// </summary>
		protected IDbAccessContext rootContext;
		
		/// <summary>
		/// Cleared by any disposed context that needs rollback. It is set back to true when the
		/// root finishes.
		/// </summary>
		protected bool needToCommit = true;

		private bool useAutoconnect = true;

		protected object locker = new object(); 	//lock object
		#endregion

		#region Ctor

		public DbContextManager(IDataProvider dataProvider, IPrimaryKeyHolder primaryKeyHolder)
			: this(dataProvider, primaryKeyHolder, true)
		{			
		}

		public DbContextManager(IDataProvider dataProvider, IPrimaryKeyHolder primaryKeyHolder,
			bool useAutoconnect)
		{
			if (dataProvider == null)
			{
				throw new ArgumentNullException("dataProvider");
			}
			if (primaryKeyHolder == null)
			{
				throw new ArgumentNullException("primaryKeyHolder");
			}

			this.dataProvider = dataProvider;
			this.primaryKeyHolder = primaryKeyHolder;
			this.useAutoconnect = useAutoconnect;
		}
		#endregion

		#region Public methods

		public IDbAccessContext CreateContext()
		{
			return CreateDbAccessContext();
		}
		#endregion

		#region Public properties
		public bool UseAutoconnect
		{
			get 
            { 
                return useAutoconnect; 
            }
			set 
            { 
                useAutoconnect = value; 
            }
		}

		public ITransactionManager TransactionManager
		{
			get
			{
				return(dataProvider);
			}
		}

		public IConnectionManager ConnectionManager
		{
			get
			{
				return(dataProvider);
			}
		}
		#endregion

		#region Internal Methods
				
		internal void DisposeContext(IDbAccessContext context)
		{
			ProceedContextDisposing(context);
		}
		
		internal void SetContextError(IDbAccessContext context)
		{
		}
		
		#endregion

		#region Protected Methods
		protected virtual void ProceedContextDisposing(IDbAccessContext context)
		{
			lock(locker)
			{
				// Checked before the root test, so the root's own failure also counts.
				if(context.NeedToRollback)
				{
					needToCommit = false;
				}		
				
				// Disposing a non-root context only records failure; it does not end the
				// transaction. Example: root A and child B. B fails and is disposed, so
				// needToCommit becomes false, and disposing A later rolls back.
				if(context == rootContext)
				{				
					try
					{
						if(needToCommit)
						{
							dataProvider.CommitTransaction();
						}
						else
						{					
							dataProvider.RollbackTransaction();
						}
        
						if(useAutoconnect)
						{
							dataProvider.Disconnect();
						}
					}
					finally
					{
						// Reset in finally so that a failed commit, rollback or disconnect still
						// leaves the manager ready for a new root.
						rootContext = null;
						needToCommit = true;
					}
				}			
			}
		}

		protected virtual IDbAccessContext CreateDbAccessContext()
		{		
			lock(locker)
			{			
				IDbAccessContext context = DbAccessContext.CreateContext(dataProvider, primaryKeyHolder, this);
				// The context object is created first. If connecting or opening the transaction
				// throws, rootContext stays null and the context is never returned.
				if(rootContext == null)
				{
					if(useAutoconnect)
					{
						dataProvider.Connect();					
					}
					else if(!dataProvider
						.IsConnected)
					{
						// With autoconnect off, the caller must have connected the provider before
						// the first context is created.
						throw new MPDataProviderException(CultureStrings.DataProviderNotOpen);
					}

					dataProvider.OpenTransaction();
					rootContext = context;
				}

				return(context);
			}
		}
		#endregion
	}
}
