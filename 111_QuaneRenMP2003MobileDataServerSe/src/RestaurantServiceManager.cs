/*
 * Holds the running flag that the restaurant implementation checks before its database work. It
 * registers RestaurantService for remoting once, when the single manager instance is first
 * created. Start and Stop only switch that flag; no thread or channel is opened here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using QuaneRen.Globals;
using QuaneRen.Globals.Threads;
using QuaneRen.MP2003.Globals.ServiceInterfaces;

namespace QuaneRen.MP2003.MobileDataServer.Service.Restaurant
{
	/// <summary>
	/// Менеджер сервиса, обеспечивающего доступ пользователя к ресторанным сервисам
	/// </summary>
	internal class RestaurantServiceManager : IRunableService
	{
		private static RestaurantServiceManager restaurantServiceMgr;
		private EventHandler<SafeThread.EndEventArgs> serviceEndEvent;
		/// <summary>
		/// Starts false, so the implementation's checked calls throw until Start is called.
		/// </summary>
		private bool isRunning;

		private RestaurantServiceManager()
		{
			// Singleton mode makes remoting serve all clients through one service object under
			// this name.
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(RestaurantService), ServiceInterfaceNames.RestaurantService,
                                                               WellKnownObjectMode.Singleton);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal static RestaurantServiceManager GetUniqueInstance()
		{
			if(restaurantServiceMgr == null)
			{
				restaurantServiceMgr = new RestaurantServiceManager();
			}
			return restaurantServiceMgr;
		}

		public void Start()
		{
			isRunning = true;
		}

		public void Stop()
		{
			isRunning = false;
		}

		public bool IsRunning
		{
			get
			{
				return isRunning;
			}
		}

		/// <summary>
		/// Handlers are only combined into and removed from the stored delegate.
		/// </summary>
		public event EventHandler<SafeThread.EndEventArgs> EndService
		{
			add
			{
				serviceEndEvent += value;
			}
			remove
			{
				serviceEndEvent -= value;
			}
		}
	}
}
