/*
 * Wraps the mobile device scanner as one lazily created shared instance. The constructor takes the
 * device from the factory, initializes its scanner and subscribes to scan notifications. The text
 * of each successful scan is raised through the base class, first as an authorization event and
 * then as an article event. Start and Stop drive the scanner and keep a running flag, and Dispose
 * stops the scanner before releasing it.
 */
using System;
using System.Runtime.CompilerServices;
using QuaneRen.Globals.Mobile;

namespace QuaneRen.MP2003.DocManager.Enviroment
{
	/// <summary>
	/// Менеджер ввода со сканера мобильного устройства
	/// </summary>
	internal class InputDeviceManager:InputDeviceManagerBase
	{
		MobileDevice mobileDevice;

		#region Singleton pattern: One and just one

		private static InputDeviceManager deviceManager;

		/// <summary>
		/// Конструктор
		/// </summary>
		public InputDeviceManager()
		{
			// Runs on the first GetUniqueInstance call. If no device is loaded, this throws,
			// deviceManager stays null, and a later call tries again.
			InitScaner();	
		}
		#endregion

		#region CreateUnique instance methods
        /// <summary>
        /// Создать объект или вернуть существующий
        /// </summary>
        /// <returns>Созданный объект</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static InputDeviceManager GetUniqueInstance()
		{
			if(deviceManager == null)
			{
				deviceManager = new InputDeviceManager();
			}

			return deviceManager;
		}

        #endregion

        #region IInputDeviceManager Members

        bool isRunning;
        
        /// <summary>
        /// запустить сканер на чтение
        /// </summary>
        public override void Start()
        {
            // The flag is cleared first, so if StartScanner throws, IsRunning reports false.
            isRunning = false;

            mobileDevice.StartScanner();
 
            isRunning = true;
        }
        /// <summary>
        /// остановить сканер на чтение
        /// </summary>
        public override void Stop()
        {
            try
            {
                if(mobileDevice != null)
                    mobileDevice.StopScanner();
            }
            finally
            {
                // Reset in finally, so the flag is cleared even when StopScanner throws.
                isRunning = false;
            }
        }
        /// <summary>
        /// режим запущен?
        /// </summary>
        public override bool IsRunning
        {
            get
            {
                return isRunning;
            }
        }
        
        #endregion

        #region IDisposable Members
		/// <summary>
		/// Освобождаем ресурсы
		/// </summary>
		public override void Dispose()
        {
			this.Stop();
            if(mobileDevice != null)
			    mobileDevice.DisposeScanner();
        }
        #endregion

       	#region DeviceManager_Private implementation

		internal string StationID
		{
			get {return mobileDevice.StationID;}
		}


		private void InitScaner()
		{
			mobileDevice = MobileDeviceFactory.Instance;

			if(mobileDevice == null)
				throw new Exception(CultureStrings.DeviсeLibraryNotLoaded);

            mobileDevice.InitScanner();

            mobileDevice.ScanNotifyEvent += OnScanNotify;
        }

		#region Scaner event handlers
		private void OnScanNotify(object sender, MobileDevice.ScanNotifyEventArgs args)
		{
			if (args.ScanResult)
			{
				// Both events receive the same text, and subscribers tell credentials from article
				// codes. Unsuccessful scans are ignored.
				SendAuthorizationMessage(args.Text);
				SendArticleMessage(args.Text);
			} 
		}
		#endregion
		#endregion
	}
}
