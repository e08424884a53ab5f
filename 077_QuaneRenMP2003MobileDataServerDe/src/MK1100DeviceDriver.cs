namespace QuaneRen.MP2003.MobileDataServer.Devices.Drivers.MK1100
{
    using System;

    using Symbol;
    using Symbol.MKSeries;
    using Symbol.Barcode;
    using Symbol.Audio;

    using QuaneRen.Globals.Mobile;

    #region MK1100DeviceDriver class def.

    /// <summary>
    /// Класс управления устройствами ввода MK1100 фирмы Symbol.
    /// </summary>
    public sealed class MK1100DeviceDriver : MobileDevice
    {

        #region Constants and Variables.


        /// <summary>
        /// Обект встроенного сканера терминала MK1100.
        /// </summary>
        private Symbol.MKSeries.Platform    platform        = null;
        private Symbol.Barcode.Reader       reader          = null;
        private Symbol.Barcode.ReaderData   readerData      = null;
        /// <summary>
        /// Обект аудиоустройства MK1100.
        /// </summary>
        private Symbol.Audio.StandardAudio  standardAudio   = null;
        /// <summary>
        /// Признак запуска сканера на исполнение команды сканирования.
        /// </summary>
        private bool                        scanStarted     = false;
        /// <summary>
        /// Максимальная длина считанного штриход-кода.
        /// </summary>
        private int                         barcodeMaxLength= 30;
        #endregion

        #region Constructors.
        
        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public MK1100DeviceDriver ()
        {
        }
        #endregion


        #region Members.

        /// <summary>
        /// Настойка сканера.
        /// </summary>
        public override void InitScanner ()
        {
            // The Platform object is created lazily here or in Buttons, whichever runs first, and
            // both share it.
            if (platform == null)
                platform = new Symbol.MKSeries.Platform();

            /// Настойка сканера для режима непрерывного сканирования.
            platform.ReaderParams.RasterMode       = Symbol.MKSeries.RasterModes.Break; 
            // ContinuousTrigger is the value that ScannerTurnedOn reports, and DisposeScanner
            // resets it to false.
            platform.ReaderParams.ContinuousTrigger = true;

            /// Обьект работы со встроенным сканером.
            reader = new Symbol.Barcode.Reader ();
            // InitScanner attaches a new handler each time it runs; DisposeScanner detaches one of
            // them.
            reader.ReadNotify += new EventHandler (OnReadNotifyEvent);

            // Обьект расшифровки данных со сканера.
            readerData = new Symbol.Barcode.ReaderData (Symbol.Barcode.ReaderDataTypes.Text, BarcodeMaxLength); 

            // Включение сканера.
            reader.Actions.Enable ();
        }

        /// <summary>
        /// Запуск сканера на чтение данных.
        /// </summary>
        public override void StartScanner ()
        {
            // Does nothing before InitScanner has created the reader, or while a read is already
            // pending, so at most one read is outstanding at a time.
            if (reader != null && ! scanStarted) {
                // Discards data queued before this read so that a stale code is not delivered as
                // the result of the new request.
                reader.Actions.Flush ();
                reader.Actions.Read (readerData);
                scanStarted = true;
            }
        }

        /// <summary>
        /// Остановка сканера (прекращение сканирования).
        /// </summary>
        public override void StopScanner ()
        {
            // Only a pending read is cancelled; when none was issued this is a no-op, which also
            // covers calls made before InitScanner.
            if (scanStarted) {
                reader.Actions.CancelRead (readerData);
                scanStarted = false;
            }
        }

        /// <summary>
        /// Отключение сканера.
        /// </summary>
        public override void DisposeScanner ()
        {
            // The trigger mode is turned off before the reader is disabled and disposed. The
            // reader field keeps its reference afterwards, so the driver cannot be reused without
            // calling InitScanner again.
            if (platform != null)
                platform.ReaderParams.ContinuousTrigger = false;

            if (reader != null) {
                reader.ReadNotify -= new EventHandler(OnReadNotifyEvent);
                reader.Actions.Disable();
                reader.Dispose();
                scanStarted = false;
            }
        }

        /// <summary>
        /// Влючение сканера в режиме непрерывного сканирования.
        /// </summary>
        public override void TurnOnScanner ()
        {
            // Performs the same steps as StartScanner, so either method arms exactly one read and
            // sets the same flag.
            if (reader != null && ! scanStarted) {
                reader.Actions.Flush ();
                reader.Actions.Read (readerData);
                scanStarted = true;
            }
        }
    
        /// <summary>
        /// Отключение сканера из режима непрерывного сканирования.
        /// </summary>
        public override void TurnOffScanner ()
        {
            if (scanStarted) {
                reader.Actions.CancelRead (readerData);
                scanStarted = false;
            }
        }

        /// <summary>
        /// Воспроизведение звукового сигнала ошибки.
        /// </summary>
        public override void PlayBeepError ()
        {
            // The audio device is opened on first use. With no audio device present the method
            // silently plays nothing.
            if (standardAudio == null)
                if (Symbol.Audio.Device.AvailableDevices.Length != 0)
                    standardAudio = new StandardAudio(Symbol.Audio.Device.AvailableDevices[0]);
            
            if (standardAudio != null) {
                // Plays three tones, high, low, high, each with the same first argument of 500.
                standardAudio.PlayAudio(500, 1000);
                standardAudio.PlayAudio(500, 400);
                standardAudio.PlayAudio(500, 1000);
            }
        }


        #endregion


        #region  Properties.

        /// <summary>
        /// Признак запуска сканера на исполнение команды сканирования.
        /// </summary>
        public override bool ScannerStarted {
            get {
                return scanStarted;
            }
        }

        /// <summary>
        /// Признак влючения сканера в режиме непрерывного чтения.
        /// </summary>
        public override bool ScannerTurnedOn {
            get {
                // Reads the platform, so this throws if neither InitScanner nor Buttons has
                // created it yet.
                return platform.ReaderParams.ContinuousTrigger;
            }
        }

        /// <summary>
        /// Максимальная длина считанного штриход-кода.
        /// </summary>
        public override int BarcodeMaxLength {
            get {
                return barcodeMaxLength;
            }
            set {
                // The new length takes effect only when InitScanner next builds readerData.
                barcodeMaxLength = value;
            }
        }

        
        /// <summary>
        /// Возвращает массив кодов клавиш терминала MK1100.
        /// </summary>
        public override int[] Buttons {
            get {
                if (platform == null)
                    platform = new Symbol.MKSeries.Platform();
                
                // The order of this array is fixed by the listing here, and each element is the
                // code mapped to that terminal key.
                return new int[] { platform.MKButton.Mapping [ButtonIDs.Right], platform.MKButton.Mapping [ButtonIDs.Left], 
                                   platform.MKButton.Mapping [ButtonIDs.Face2], platform.MKButton.Mapping [ButtonIDs.Power],
                                   platform.MKButton.Mapping [ButtonIDs.Ok], platform.MKButton.Mapping [ButtonIDs.Scan],
                                   platform.MKButton.Mapping [ButtonIDs.Star], platform.MKButton.Mapping [ButtonIDs.Red],
                                   platform.MKButton.Mapping [ButtonIDs.Up], platform.MKButton.Mapping [ButtonIDs.D5],
                                   platform.MKButton.Mapping [ButtonIDs.D2], platform.MKButton.Mapping [ButtonIDs.Down],
                                   platform.MKButton.Mapping [ButtonIDs.D7], platform.MKButton.Mapping [ButtonIDs.D1],
                                   platform.MKButton.Mapping [ButtonIDs.D0]};
            }
        }

        /// <summary>
        /// Идентификационный код устройства, на котором работает драйвер.
        /// </summary>
        public override string StationID {
            get {
                // This device always reports an empty identifier.
                return "";
            }
        }
        #endregion


        #region События.
       
        private void OnReadNotifyEvent (object sender, EventArgs args)
        {
            // Each Read call yields a single notification, so the flag is cleared before anything
            // else; that lets StartScanner or TurnOnScanner arm the next read, including from a
            // ScanNotify handler.
            scanStarted = false;

            ScanNotifyEventArgs res = null;

            // The result is taken from the reader's queue instead of the readerData field. A
            // failed or cancelled read is reported as a failure with an empty string, never as
            // null text.
            ReaderData data = this.reader.GetNextReaderData();
            if (data.Result == Results.SUCCESS) 
                res = new ScanNotifyEventArgs (true, data.Text);
            else     
                res = new ScanNotifyEventArgs (false, "");
            
            // Событие приема сообщения.
            OnScanNotify (res);
        }
        #endregion



    }
    #endregion
}
