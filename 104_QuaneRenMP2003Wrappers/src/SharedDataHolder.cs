/*
 * Keeps one database DataHolder for the whole process, obtained from DataHolder.GetUniqueInstance
 * and connected once. Instance creates the singleton lazily under the static Guard lock,
 * InitDataHolder connects it, and RefreshConnection reconnects it. Outside callers may take Guard
 * themselves so that a null check and InitDataHolder run as one step.
 */
using System;
using System.Collections;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.Wrappers
{
	internal class SharedDataHolder
	{
		private static object guard = new Object();
		private static SharedDataHolder instance = null;
		private static DataHolder dataHolder = null;

		private SharedDataHolder()
		{
		}

		public static object Guard
		{
			get
			{
				return guard;
			}
		}

		public static SharedDataHolder Instance
		{
			get
			{
				lock(guard)
				{
					if(instance == null)
						instance = new SharedDataHolder();
					return instance;
				}
			}
		}

		public DataHolder DataHolder
		{
			get
			{
				return dataHolder;
			}
		}

		public void InitDataHolder(Hashtable dbParam)
		{
			lock(guard)
			{
				// Only the first successful call connects, so dbParam values passed in later calls
				// are ignored.
				if(dataHolder != null)
					return;

				try
				{
					dataHolder = DataHolder.GetUniqueInstance();
					dataHolder.Connect(dbParam);
				}
				catch(Exception exp)
				{
					// After a failure DataHolder stays null, so a later call tries to connect
					// again.
					Log.Write(exp, null);
					dataHolder = null;
				}
			}
		}

		public void RefreshConnection()
		{
			lock(guard)
			{
				dataHolder.RefreshConnection();
			}
		}
	}
}
