/*
 * Drives a barcode reader through the Calib OBReadLib API and turns each read into a scan
 * notification. InitScanner must succeed first: it loads the reader configuration, sets default
 * symbologies and the buffer type, and every other member except DisposeScanner and StationID
 * checks it. StartScanner opens the reader and starts a thread running Execute, which polls every
 * 50 ms, strips suffix bytes and raises OnScanNotify. StopScanner sets isTerminated and waits
 * until Execute's finally closes the reader and clears isScannerStarted, so the two flags form the
 * handshake between caller and scan thread.
 */
namespace QuaneRen.MP2003.MobileDataServer.Devices.Drivers.CasioIT600
{
	using System;
	using System.Threading;

	public class CasioIT600DeviceDriver : QuaneRen.Globals.Mobile.MobileDevice
	{
		private Thread	scanThread;
		private bool	isTerminated = false;
		private bool	isInitialized = false;
		private bool	isScannerStarted = false;
		/// <summary>
		/// Reads whose text is longer than this are dropped in Execute without notice.
		/// </summary>
		int barcodeMaxLength = 30;

		bool IsScannerStarted
		{
			get { return isScannerStarted; }
		}

		#region IScannerDriver members

		/// <summary>
		/// Returns quietly before InitScanner; otherwise waits for the scan thread to end before
		/// closing the reader.
		/// </summary>
		public override void DisposeScanner()
		{
			if (!isInitialized)
				return;

			StopScanner();

			OBRSafeClose();
		}

		public override int BarcodeMaxLength { get { return barcodeMaxLength; } set { barcodeMaxLength = value; } }

		/// <summary>
		/// The device has no buttons, so a new empty array is returned on each call.
		/// </summary>
		public override int[] Buttons { get { return new int[] {}; } }

		public override void InitScanner()
		{
			if (isInitialized)
				throw new Exception ( CultureStrings.LibAlreadyOpen );

			try
			{
				// Загрузка конфигурации.
				int res = Calib.OBReadLibNet.Api.OBRLoadConfigFile();

				// Only the listed codes become exceptions; any other result, negative or not, is
				// treated as success.
				switch (res)
				{
					case -63744:
					{
						throw new Exception (CultureStrings.LibAlreadyOpen);							
					}

					case -63741:
					case -63740:
					{
						throw new Exception ( CultureStrings.ErrScannerDriver); 
					}
						
					default:
					{
						// Установка типов штрихкодов по умолчанию.
						Calib.OBReadLibNet.Api.OBRSetDefaultSymbology();

						// Установка внутреннего синтаксиса буфера:
						Calib.OBReadLibNet.Api.OBRSetBuffType(0);

						isInitialized = true;
						break;
					}
				}
			}
			catch (System.Exception)
			{
				throw;
			}
			catch
			{
				throw new Exception ( CultureStrings.NativeExceptionText );
			}
		}

		public override void PlayBeepError()
		{
			// Для устройства не актуально.
		}

		public override bool ScannerStarted
		{
			get
			{
				CheckInitialized();
				return IsScannerStarted;
			}
		}

		public override bool ScannerTurnedOn
		{
			get
			{
				CheckInitialized();
				// Always false once the init check passes.
				return false;
			}
		}

		public override void StartScanner()
		{
			CheckInitialized();

			if (IsScannerStarted)
				throw new Exception ( CultureStrings.ScannerAlreadyStarted );

			try
			{
				Calib.OBReadLibNet.Api.OBROpen(IntPtr.Zero, 0);

				// The flags are set only after OBROpen returns, so a failure in it leaves
				// isScannerStarted false.
				isTerminated	= false;
				isScannerStarted = true;

				Calib.OBReadLibNet.Api.OBRClearBuff();
				
				scanThread = new Thread(new ThreadStart(this.Execute));
				scanThread.Start();
			}
			catch (System.Exception)
			{
				OBRSafeClose();
				isScannerStarted = false;
				throw;
			}
			catch
			{
				OBRSafeClose();
				isScannerStarted = false;
				throw new Exception ( CultureStrings.NativeExceptionText );
			}
		}

		public override void StopScanner()
		{
			CheckInitialized();

			try
			{
				if (!IsScannerStarted)
					return;
				
				isTerminated = true;

				// Sleeps in 100 ms steps until Execute's finally clears the flag; if the thread
				// never exits, this call never returns.
				while (IsScannerStarted)
					Thread.Sleep(100);
			}
			catch (System.Exception) {}
		}

		public override void TurnOffScanner()
		{
			CheckInitialized();
			// Для устройства не актуально.
		}

		public override void TurnOnScanner()
		{
			CheckInitialized();
			// Для устройства не актуально.
		}

		public override string StationID
		{
			get
			{
				// The system call fills a fixed 128-char buffer, and the trailing NUL padding is
				// then trimmed off.
				char[] id_str = new char[128];

				Calib.SystemLibNet.Api.SysGetDeviceIDCode(id_str);

				string str = new string(id_str, 0, id_str.Length);
				return str.TrimEnd(new char[] { '\0' });
			}
		}

		#endregion

		#region Private utils

		private void CheckInitialized()
		{
			if (!isInitialized)
				throw new Exception ( CultureStrings.DriverNotInitialized );
		}

		void Execute()
		{
			byte[]	buffer	= new byte[1024];
			int 	len = 0;
			byte 	code	= 0;
			byte	suffix	= 0;
			byte	suff_len = 1;
			int		stat	= 0;
			bool	clear_buf = true;

			// StartScanner also sets this flag before starting the thread, so StopScanner
			// waits for this thread even if it has not yet run.
			isScannerStarted = true;
			
			try
			{
				while(!isTerminated)
				{
					try
					{
						// Задержка потока.
						Thread.Sleep(50);
	
						if(clear_buf)
						{
							Calib.OBReadLibNet.Api.OBRClearBuff();
							clear_buf = false;
						}
	
						// The loop below uses code, not len, as the byte count of the read, suffix
						// included.
						stat = Calib.OBReadLibNet.Api.OBRGets(buffer, ref len, ref code);
	
						if(stat != 0)
						{
							// The buffer is cleared on the next pass, and the thrown error is only
							// logged by the catch below.
							clear_buf = true;
							throw new Exception( string.Format(CultureStrings.ScannerError, stat));
						}
	
						// Если данные не считаны, то ждем.
						if(len == -1)
							continue;
	
						// Получение кодов суффиксов.
						Calib.OBReadLibNet.Api.OBRGetSuffixChar(ref suffix);
	
						// Gives the number of trailing suffix bytes to drop, e.g. code 12 with
						// suffix 2 keeps the first 10 bytes; an unknown value throws and is
						// logged.
						switch(suffix)
						{
							case 0:
							case 1:
							{
								suff_len = 1;
								break;
							}
							case 2:
							{
								suff_len = 2;
								break;
							}
							case 3:
							{
								suff_len = 1;
								break;
							}
							case 4:
							{
								suff_len = 0;
								break;
							}
							default:
							{
								throw new Exception(String.Format(CultureStrings.UnknownSuffixCode, suffix));
							}
						}
	
						int i = 0;
						string strText = "";
	
						// По длине строки и длине суффиксов проходим по всей строке с удаленными суффиксами.
						for (i = 0; i < (code - suff_len); i++)
						{
							// Наращиваем строку.
							strText = strText + Convert.ToChar(buffer[i]);
						}
						
						// Разрешаем считывание данных из буфера.
						clear_buf = true;

						// A length equal to the maximum is still reported.
						if(strText.Length <= barcodeMaxLength)
							OnScanNotify( new QuaneRen.Globals.Mobile.MobileDevice.ScanNotifyEventArgs(true, strText));
						
					}
					catch (ThreadAbortException)
					{
						// Rethrown so an abort ends the loop and the finally block still closes
						// the reader.
						throw;
					}
					catch (System.Exception ex)
					{
						QuaneRen.Globals.Log.Write( ex );
					}
					catch
					{
						// A non-CLS exception ends the loop after it is logged.
						isTerminated = true;
						QuaneRen.Globals.Log.Write( CultureStrings.NativeExceptionText, QuaneRen.Globals.Log.MessageType.Error );
					}
				}
			}
			finally
			{
				OBRSafeClose();

				// Cleared last, after closing, which releases StopScanner's wait.
				isScannerStarted = false;
			}
		}

		/// <summary>
		/// Swallows any OBRClose failure, so cleanup paths never throw from closing.
		/// </summary>
		private void OBRSafeClose()
		{
			try
			{
				Calib.OBReadLibNet.Api.OBRClose();
			}
			catch {}
		}
		#endregion
	}
}
