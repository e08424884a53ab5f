/*
 * Tracks whether a process-wide online service is running and, through Start(int), keeps one .NET
 * Remoting TCP server channel registered on the requested port. All state is static and shared.
 * Stop only clears the running flag and leaves the channel registered, so a later Start with the
 * same port reuses that channel, while a different port replaces it.
 */
using System;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace QuaneRen.MP2003.OnlineServices
{
	public class OnlineServiceManager
	{
		/// <summary>
		/// Only sets the running flag; no channel is created or registered here.
		/// </summary>
		public static void Start()
		{
			if ( IsRunning )
			{
				MPOnlineException ex = new MPOnlineException( CultureStrings.OnlineServiceAlreadyRunning );
				Log.Write(ex);
				throw new MPOnlineException( CultureStrings.OnlineServiceAlreadyRunning );
			}

			isRunning = true;

			Log.Write(CultureStrings.OnlineServiceStarted, Log.MessageType.Information);	
		}

		public static void Start( int newPort )
		{
			if ( IsRunning )
			{
				MPOnlineException ex = new MPOnlineException( CultureStrings.OnlineServiceAlreadyRunning );
				Log.Write(ex);
				throw new MPOnlineException( CultureStrings.OnlineServiceAlreadyRunning );
			}

			try
			{
				// The stored channel is reused only while ChannelServices still knows it by name;
				// otherwise a new one is created.
				if (srvChannel != null && ChannelServices.GetChannel( srvChannel.ChannelName ) != null )
				{
					//if port changed the we need to create a new channel.
					if ( port != newPort )
					{
						//unregistering the channel ...
						ChannelServices.UnregisterChannel( srvChannel );
						// Cleared before the new channel is built, so a failure in CreateChannel
						// never leaves the unregistered channel stored.
						srvChannel = null;

						//creating a new service channel with the new port
						CreateChannel( newPort );
					}
				}
				else
				{
					//creating the service channel.
					CreateChannel( newPort );				
				}

				isRunning = true;

				Log.Write(CultureStrings.OnlineServiceStarted, Log.MessageType.Information);	
			}
			catch ( Exception exc )
			{
				Log.Write( exc, MPLogInfoHolder.GetLogInfo( LogEventCodes.DataSync.MobileWaitingEventArgs ) );
				throw;
			}
		}

		private static bool isRunning = false;
		public static bool IsRunning
		{
			get{ return isRunning; }
		}

		public static void Stop()
		{
			if ( !IsRunning )
				return;
			
			isRunning = false;

			Log.Write(CultureStrings.OnlineServiceStopped, Log.MessageType.Information);	
		}

		private static IChannel srvChannel;
		private static int port = 0;
		private static void CreateChannel( int newPort )
		{
			try
			{
				srvChannel = new TcpServerChannel( "C62D272C-A280-49e0-903D-F4F07245DE83", newPort );
				// If registration throws, the catch below drops the channel and rethrows.
				ChannelServices.RegisterChannel( srvChannel, false );
			}
			catch ( Exception )
			{
				if ( srvChannel != null )
				{
					ChannelServices.UnregisterChannel( srvChannel );
					srvChannel = null;
				}

				throw;
			}

			// Updated only after registration succeeds, so a failed start keeps the previous port.
			port = newPort;
		}

	}
}
