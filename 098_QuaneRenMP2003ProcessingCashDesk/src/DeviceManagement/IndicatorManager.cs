/*
 * Sends text to customer display indicators through a queue that one background thread drains.
 * Each ShowMessage overload enqueues a message under a lock on the queue and signals an event. The
 * worker takes one message at a time, fits it to each device's row length, and writes it first to
 * the primary printer indicator, if one is set, then to every indicator added with AddIndicator.
 * Run starts the worker once, and StopAndClear aborts it and empties the device list and the
 * queue. Errors from a device are logged and skipped, so one failing display does not stop output
 * to the others.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using QuaneRen.Globals.Units;
using Entities = QuaneRen.MP2003.ProcessingCashDesk.Entities;
using QuaneRen.Devices.OutputDevices;

namespace QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement
{
	using Globals = QuaneRen.Globals;

    public class IndicatorManager
	{

		/// <summary>
		/// Also serves as the lock for enqueueing, dequeueing and Clear.
		/// </summary>
		private Queue<IndicatorMessage> messageQueue = new Queue<IndicatorMessage>();
		private List<IIndicator> indicators = new List<IIndicator>();
		private Thread showMessageThread;
		/// <summary>
		/// Set on every enqueue; the worker waits on it only after finding the queue empty, so a
		/// signal sent before the wait is kept rather than lost.
		/// </summary>
		private AutoResetEvent showMessageEvent = new AutoResetEvent( false );

		#region internal interfaces
		private IPrimaryPrinterIndicator primaryPrinterIndicator;
		#endregion


		public void ShowMessage( String message, int row )
		{
			lock( messageQueue )
			{
				messageQueue.Enqueue( new IndicatorMessage( message, row ) );
				showMessageEvent.Set();
			}
		}

		public void ShowMessage( String message )
		{
			ShowMessage( message, 0 );
		}

		public void ShowMessage( String message, HardwareFormats.Indicator.MessageColor color )
		{
			ShowMessage( message, 0 );
		}

		public void ShowMessage( String message, IndicatorMessegeType type )
		{
			ShowMessage( message, 0 );
		}

		public void ShowMessage( String leftMessage, String rigthMessage, int row )
		{
			lock( messageQueue )
			{
				messageQueue.Enqueue( new IndicatorMessage( leftMessage, rigthMessage, row ) );
				showMessageEvent.Set();
			}
		}

		/// <summary>
		/// Holds the queue lock while clearing, so the worker cannot dequeue during it; a message
		/// the worker had already dequeued can still be written afterwards.
		/// </summary>
		public void Clear()
		{
			lock( messageQueue )
			{
				messageQueue.Clear();

				//clear all
				if( primaryPrinterIndicator != null )
				{
					try
					{
						primaryPrinterIndicator.Clear();
					}
					catch( Exception ex )
					{
						Globals.Log.Write( ex, this );
					}
				}

				foreach( IIndicator indicator in indicators )
				{
					try
					{
						indicator.Clear();
					}
					catch( Exception ex )
					{
						Globals.Log.Write( ex, this );
						continue;
					}
				}
			}
		}

		public void ShowItemInfo(
			String itemName,
			Quantity itemCount,
			Money itemCost,
			Money recSum
			)
		{
		}

		internal IPrimaryPrinterIndicator PrimaryPrinterIndicator
		{
			set
			{
				this.primaryPrinterIndicator = value;
			}
			get
			{
				return primaryPrinterIndicator;
			}
		}

		/// <summary>
		/// The indicator is added to the list only after setting parameters, Open and Clear all
		/// succeed; a DeviceException becomes DeviceManagementNotConnectException.
		/// </summary>
		internal void AddIndicator( IIndicator indicator, Entities.Profile.Device device )
		{
			try
			{
				indicator.Parameters = device.GetDeviceParameters( indicator.Parameters );
				indicator.Open( device.DevicePort );
				indicator.Clear();

				indicators.Add( indicator );
			}
			catch( Devices.DeviceException ex )
			{
				Globals.Log.Write( ex, this );

				string message = String.Format( CultureStrings.DeviceNotConnect, device.DeviceFriendlyName, ex.Message );

				throw new DeviceManagementNotConnectException( message );
			}
		}

		/// <summary>
		/// After Abort and Join the field is reset to null, so a later Run starts a new worker.
		/// </summary>
		internal void StopAndClear()
		{
			if( showMessageThread != null )
			{
				showMessageThread.Abort();
				showMessageThread.Join();
				showMessageThread = null;
			}

			indicators.Clear();
			messageQueue.Clear();
		}

		internal void Run()
		{
			if( showMessageThread == null )
			{
				// The worker gets the caller's UI culture so resource strings looked up on it
				// match, and it runs in the background so it does not keep the process alive.
				showMessageThread = new Thread( new ThreadStart( ShowMessageExecute ) );
				showMessageThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                showMessageThread.IsBackground = true;
                showMessageThread.Start();
			}
		}

		private void ShowMessageExecute()
		{
			IndicatorMessage indicatorMessage = null;

			while( true )
			{
				lock( messageQueue )
				{
					if( messageQueue.Count > 0 )
					{
						indicatorMessage = messageQueue.Dequeue();
					}
				}

				if( indicatorMessage != null )
				{
					//вывод сообщения
					if( primaryPrinterIndicator != null )
					{
						try
						{
							primaryPrinterIndicator.ShowMessage(
								indicatorMessage.GetMessage( primaryPrinterIndicator.RowLength ),
								indicatorMessage.Row
								);
						}
						catch( Exception ex )
						{
							Globals.Log.Write( ex, this );
						}
					}

					foreach( IIndicator indicator in indicators )
					{
						try
						{
							indicator.ShowMessage(
								indicatorMessage.GetMessage( indicator.RowLength ),
								indicatorMessage.Row
								);
						}
						catch( Exception ex )
						{
							Globals.Log.Write( ex, this );
							continue;
						}
					}

					// Reset so the next pass checks the queue again instead of showing the same
					// message twice.
					indicatorMessage = null;
				}
				else
				{
					showMessageEvent.WaitOne();
				}
			}
		}


		/// <summary>
		/// Holds either a single text or a left/right pair, with useLRMessage choosing which one
		/// GetMessage formats.
		/// </summary>
		private class IndicatorMessage
		{
			private int row;
			private String leftMessage;
			private String rigthMessage;
			private String message;

			private bool useLRMessage;

			public IndicatorMessage( String message, int row )
			{
				this.row = row;
				this.message = message;
				this.useLRMessage = false;
			}

			public IndicatorMessage( String leftMessage, String rigthMessage, int row )
			{
				this.row = row;
				this.leftMessage = leftMessage;
				this.rigthMessage = rigthMessage;
				this.useLRMessage = true;
			}

			public int Row
			{
				get { return row; }
			}

			/// <summary>
			/// Fits the text to the row. With length 20, left "Milk" and right "12.50", the left
			/// part may have at most 20-5-1=14 characters, so 11 spaces are padded to give exactly
			/// 20. A longer left part is cut to 14, which leaves one space. A single text is cut to
			/// the length, and shorter text is returned unpadded.
			/// </summary>
			public String GetMessage( int length )
			{
				if( useLRMessage )
				{
					Int32 stringLength;
					String leftMessage = this.leftMessage;
					String rigthMessage = this.rigthMessage;

					stringLength = rigthMessage.Length;
					if( leftMessage.Length > ( length - stringLength - 1 ) )
					{
						leftMessage = leftMessage.Substring( 0, ( length - stringLength - 1 ) );
					}

					return leftMessage + ( new String( ' ', ( length - leftMessage.Length - stringLength ) ) ) + rigthMessage;
				}

				if( message.Length > length )
				{
					return message.Substring( 0, length );
				}

				return message;
			}
		}
	}
}
