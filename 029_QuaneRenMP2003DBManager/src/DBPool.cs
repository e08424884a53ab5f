using System;
using System.Collections;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DBManager
{
	/// <summary>
	/// Хранит коннекты к базе данных.
	/// 
	/// Перед использованием всегда использовать SetPoolSize и Init
	/// 
	/// </summary>
	public class DBPool
	{
		/// <summary>
		/// Stores the connection parameters passed to every Open; set them before the first
		/// LockConnection, since LockConnection opens with whatever is stored.
		/// </summary>
		public static void Init(Hashtable param)
		{
			connParam = param;
		}

		/// <summary>
		/// Registers a role and its limit. A role that was never registered gets no connection at
		/// all, and a limit of zero or less also refuses every request.
		/// </summary>
		public static void SetPoolSize(RoleType roleType, int maxSize)
		{
			lock(poolGuard)
			{
				poolMaxSize[roleType] = maxSize;
			}
		}

		public static IMPDataBase LockConnection(RoleType roleType, bool useProviderPool)
		{
			return LockConnection(roleType, useProviderPool, true);
		}

		/// <summary>
		/// Returns null when the role is unknown or its limit is reached, so callers must check for
		/// null. The connection is opened inside the lock, so a slow Open makes every other Lock
		/// and Release wait.
		/// </summary>
		public static IMPDataBase LockConnection(RoleType roleType, bool useProviderPool, bool useSysLog)
		{
			PoolEntry entry;
			lock(poolGuard)
			{
				//real lock

				//Do we have this role in pool at all
				if (!poolMaxSize.Contains(roleType))
					return null;

				//Max role length exceeded
				if (GetCurPoolSize(roleType) >= Convert.ToInt32(poolMaxSize[roleType]))
					return null;

				entry = new PoolEntry();
				
				entry.roleType = roleType;

				//Connection setup
				IMPDataBase db = new MPBaseMediator();		
				// If Open throws, the entry is never added, so a failed open does not use up the
				// role's quota.
				db.Open(connParam, useProviderPool, useSysLog);
				entry.dbConn = db;
			
				lockedConn.Add(entry);
				return entry.dbConn;
			}
		}

		/// <summary>
		/// Closes the connection before removing it from the list. A connection this pool did not
		/// hand out is still closed, but nothing is removed. Null is ignored.
		/// </summary>
		public static void ReleaseConnection(IMPDataBase dbConn)
		{
			lock(poolGuard)
			{
				//NULL don't need to process
				if (dbConn == null)
					return;

				dbConn.Close();

				//Walk through 
				for(int i=0; i< lockedConn.Count; i++)
				{
					PoolEntry curEntry = (PoolEntry)lockedConn[i];
			
					//Is it right connection
					if (curEntry.dbConn == dbConn)
					{
						//delete entry
						lockedConn.RemoveAt(i);
						return;
					}
				}//for locked connections

			}//lock

		}//method

		/// <summary>
		/// Counts the role's entries with a linear scan. The nested lock is legal, because Monitor
		/// locks are re-entrant on the same thread.
		/// </summary>
		private static int GetCurPoolSize(RoleType roleType)
		{
			lock(poolGuard)
			{

				int allocated = 0;
				//walk through all connections
				for(int i=0; i<lockedConn.Count; i++)
				{
					PoolEntry curConn = (PoolEntry)lockedConn[i];

					//Is it right role?
					if (curConn.roleType == roleType)
						allocated++;
				}

				return allocated;
			}
		}

		private static Hashtable connParam		= null;
		//Contains all locked connections
		private static ArrayList lockedConn		= new ArrayList();

		//Provide atomaricity for Lock/Release
		private static PoolGuard poolGuard	= new PoolGuard();

		//Stores max connection number available for every entity
		//RoleType -> int
		private static Hashtable poolMaxSize = new Hashtable();

		//Class implements old-fashioned C/C++ critical section in C#
		//We need to provide atomicity for Lock/Release operation,
		//thus we need serialize all requests.
		private class PoolGuard{};

		/// <summary>
		/// holds one entry in locked connection pool
		/// </summary>
		private struct PoolEntry
		{
			public IMPDataBase dbConn;
			public RoleType	roleType;
		}

	}//class
}//namespace
