/*
 * A DbAccessContext that belongs to a DataAccessorsPool and records when it was created and when
 * ResetLastUseTime was last called. Normally, disposing it hands it back to the pool and closes
 * nothing. Only when NeedToRemoveFromPool has been set does Dispose take it out of the pool, close
 * it and release its cached commands and wrapped accessor.
 */
using System;
using System.Data.SqlClient;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.CommonDataAccess {
	public class PooledAccessor : DbAccessContext, IDisposable {
		private DataAccessorsPool<PooledAccessor> accessorsPool;
		private bool needToRemoveFromPool = false;

		private DateTime lastUseTime = DateTime.Now;

		private DateTime creationTime = DateTime.Now;

		public PooledAccessor(IDbAccessor accessor, DataAccessorsPool<PooledAccessor> eAccessorsPool)
			: base(accessor) {
			
			if(accessor == null) {
				throw new DataAccessException(string.Format(CommonDataAccessStrings.ParameterCouldNotBeNull, @"accessor"),
					@"PooledAccessor",
					@"public PooledAccessor(IDbAccessor accessor, DataAccessorsPool<PooledAccessor> eAccessorsPool)");
			}
			if(eAccessorsPool == null) {
				throw new DataAccessException(string.Format(CommonDataAccessStrings.ParameterCouldNotBeNull, @"eAccessorsPool"),
					@"PooledAccessor",
					@"public PooledAccessor(IDbAccessor accessor, DataAccessorsPool<PooledAccessor> eAccessorsPool)");
			}

			accessorsPool = eAccessorsPool;
		}
		#region Properties
		public bool NeedToRemoveFromPool {
			get { return needToRemoveFromPool; }
			set { needToRemoveFromPool = value; }
		}

		public DateTime LastUseTime { get { return lastUseTime; } }

		public DateTime CreationTime { get { return creationTime; } }
		#endregion

		public void ResetLastUseTime() {
			lastUseTime = DateTime.Now;
		}

		
	
		#region IDisposable Members

		public override void Dispose() {
			if(!needToRemoveFromPool) {
				accessorsPool.ReleaseAccessor(this);
			}
			else {
				// The flag is cleared first, so a later Dispose call goes back to ReleaseAccessor
				// instead of removing again.
				needToRemoveFromPool = false; 
				accessorsPool.RemoveFromPool(this);
				Close();
				base.Dispose();
			}
		}

		#endregion
	}
}
