/*
 * Drives a Datalogic laser scanner, device and beeper through the MobileDevice operations.
 * InitScanner creates and initialises the laser and subscribes OnGoodReadEvent, then creates the
 * device and beeper; isInitialized becomes true only after all of these succeed. Most scanner
 * members call CheckInitialized first, so they throw until InitScanner completes. Each good read
 * whose text fits barcodeMaxLength is forwarded through OnScanNotify. DisposeScanner stops and
 * closes the laser and clears the flag, so InitScanner can run again.
 */
using System;

using datalogic.datacapture;
using datalogic.device;
using QuaneRen.Globals.Mobile;

namespace QuaneRen.MP2003.MobileDataServer.Devices.Drivers.DLMemor
{
    public class DLMemorDeviceDriver : MobileDevice
    {
        #region Private members

        /// <summary>
        /// The limit is inclusive: with the default 30, a 30-character read is forwarded and a
        /// 31-character read is dropped with no notification.
        /// </summary>
        private int barcodeMaxLength = 30;

        /// <summary>
        /// Set only at the end of a successful InitScanner and cleared by DisposeScanner.
        /// </summary>
        private bool isInitialized = false;
        private Laser laser = null;
        private Device device = null;
        private Beeper beeper = null;

        #endregion

        public DLMemorDeviceDriver()
        {
        }

        public override void DisposeScanner()
        {
            if (laser != null)
            {
                try
                {
                    StopScanner();
                    ScannerSafeClose();
                }
                catch (Exception)
                {
                }
                finally
                {
                    // This sits in finally, so the flag is cleared even when stopping or closing
                    // throws; those exceptions are swallowed above.
                    isInitialized = false;
                }
            }
        }

        public override void InitScanner()
        {
            // A second InitScanner without DisposeScanner throws instead of creating another
            // Laser.
            if (isInitialized)
            {
                throw new Exception(CultureStrings.LibAlreadyOpen);
            }
            laser = new Laser();
            laser.ScanTimeout = 2500;

            laser.Init();
            laser.GoodReadEvent += new ScannerEngine.LaserEventHandler(OnGoodReadEvent);

            //
            // Inizializzazione Beeper
            //
            try
            {
                device = new Device();
                beeper = new Beeper();
                isInitialized = true;
            }
            catch (Exception)
            {
                // Closing here releases the laser initialised above and sets it to null, while
                // isInitialized stays false.
                ScannerSafeClose();
                throw;
            }
        }

        public override void PlayBeepError()
        {
            beeper.Beep(500, 1000);
            beeper.Beep(500, 400);
            beeper.Beep(500, 1000);
        }

        public override bool ScannerStarted
        {
            get 
            {
                CheckInitialized();
                return laser.ScannerEnabled;
            }
        }

        public override bool ScannerTurnedOn
        {
            get 
            {
                CheckInitialized();
                // Once initialised, this always reports false.
                return false;
            }
        }

        /// <summary>
        /// Pone a true la proprietà laser.ScannerEnabled (del Framework Datalogic)
        /// </summary>
        public override void StartScanner()
        {
            CheckInitialized();
            laser.ScannerEnabled = true;
        }

        public override void StopScanner()
        {
            CheckInitialized();
            
            laser.ScannerEnabled = false;
        }

        public override void TurnOffScanner()
        {
            // TurnOffScanner and TurnOnScanner skip CheckInitialized, so they need a non-null
            // laser from InitScanner.
            laser.ReleaseTrigger();
        }

        public override void TurnOnScanner()
        {
            laser.PressTrigger();
        }

        public override string StationID
        {
            get 
            {
                // Throws when GetSerialNumber reports failure or the serial is empty or only
                // whitespace; otherwise the untrimmed serial is returned.
                string serialNumber = "";

                //
                // Ritorna il Serial Number dell'apparato
                //
                if (!device.GetSerialNumber(out serialNumber) || serialNumber.Trim().Length == 0)
                {
                    throw new Exception(CultureStrings.SerialNumberRetrieveError);
                }
                
                return serialNumber;
            }
        }

        #region Private members

        private void CheckInitialized()
        {
            if (!isInitialized)
            {
                throw new Exception(CultureStrings.DriverNotInitialized);
            }
        }

        #endregion

        #region Events

        private void OnGoodReadEvent(ScannerEngine sender)
        {
            if (sender.BarcodeDataAsText.Length <= barcodeMaxLength)
                OnScanNotify(new ScanNotifyEventArgs(true, sender.BarcodeDataAsText));
        }

        private void ScannerSafeClose()
        {
            if (laser != null)
            {
                try
                {
                    laser.DeInit();
                    laser.Dispose();
                }
                catch { }
                finally
                {
                    // This runs in finally, so the handler is detached and the laser is cleared
                    // even if DeInit or Dispose throws. A new delegate over the same method
                    // compares equal, so the removal matches the subscription.
                    laser.GoodReadEvent -= new ScannerEngine.LaserEventHandler(OnGoodReadEvent);
                    laser = null;
                }
            }
        }

        #endregion

        public override int BarcodeMaxLength
        {
            get
            {
                return barcodeMaxLength;
            }
            set
            {
                barcodeMaxLength = value;
            }
        }

        public override int[] Buttons
        {
            // Each read returns a new empty array.
            get { return new int[] { }; }
        }

    }
}
