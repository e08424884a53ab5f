using System;
using System.Collections;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CommonUnits.DataAccess
{
	/// <summary>
	/// Reserves primary keys through the database's key holder table. It opens its own connection
	/// for each call, because a provider refuses to reserve keys inside an open transaction, and
	/// the contexts keep one open on their connection.
	/// </summary>
	public class DbPrimaryKeyHolder : IPrimaryKeyHolder
	{
		Hashtable connectionParameters;
		object locker = new object();

		public DbPrimaryKeyHolder(Hashtable connectionParameters)
		{
			if (connectionParameters == null)
			{
				throw new ArgumentNullException("connectionParameters");
			}
			this.connectionParameters = connectionParameters;
		}

		public void SyncKeys()
		{
			lock (locker)
			{
				MPBaseMediator dataBase = Open();
				try
				{
					dataBase.SyncKeys();
				}
				finally
				{
					dataBase.Close();
				}
			}
		}

		public int[] ReservePK(string tableName, string fieldName, int count)
		{
			lock (locker)
			{
				MPBaseMediator dataBase = Open();
				try
				{
					return dataBase.ReservePK(tableName, fieldName, count);
				}
				finally
				{
					dataBase.Close();
				}
			}
		}

		public int ReservePK(string tableName, string fieldName)
		{
			return ReservePK(tableName, fieldName, 1)[0];
		}

		MPBaseMediator Open()
		{
			MPBaseMediator dataBase = new MPBaseMediator();
			dataBase.Open(connectionParameters, true, false);
			return dataBase;
		}
	}
}
