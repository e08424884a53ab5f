/*
 * Builds the cash desk's device drivers from the current profile, opens them, and sorts their
 * profile entries into per-subsystem lists such as article, scale, discount, printers and
 * authorization. Init must run before anything else: it stops the previous polling thread, closes
 * the old drivers, refills the lists, and then starts a background thread that calls CheckMessage
 * on every input driver every 20 ms. String input from any driver, or from VirtualKeyboardInput,
 * goes through StringDataInputed under a lock. It is offered first to the virtual port manager and
 * then to each subsystem event in a fixed order. A handler can call ResetInputEvents to stop the
 * current message from travelling any further.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using QuaneRen.Devices;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Devices.InputDevices.BarcodeScaners;
using QuaneRen.Devices.InputDevices.CardReaders;
using QuaneRen.Devices.InputDevices.Keyboards;
using QuaneRen.Devices.InputDevices.ProximityReaders;
using QuaneRen.Devices.InputDevices.RemoteDevices;
using QuaneRen.Devices.InputDevices.TMKeyReaders;
using QuaneRen.Devices.OutputDevices;
using QuaneRen.Devices.Printers;
using QuaneRen.Devices.Scales;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement
{
    /// <summary>
    /// The only instance is obtained through GetUniqueInstance because the constructor is private;
    /// the events are raised with a null sender, except KeyDown.
    /// </summary>
    public sealed class DeviceManager
    {
        /// <summary>
        /// The subsystem lists hold profile Device entries, not drivers, and the On*Message methods
        /// test membership with ArrayList.Contains. A device entry that the profile places in
        /// several subsystems is therefore delivered to each of them.
        /// </summary>
        private ArrayList autorizationDevices = new ArrayList();
        private ArrayList articleDevices = new ArrayList();
        private ArrayList scaleDevices = new ArrayList();
        private ArrayList bankTerminalDevices = new ArrayList();
        private ArrayList primaryPrinterDevices = new ArrayList();
        private ArrayList secondaryPrinterDevices = new ArrayList();
        private ArrayList orderPrinterDevices = new ArrayList();
        private ArrayList sumEnterDevices = new ArrayList();
        private ArrayList discountDevices = new ArrayList();

        /// <summary>
        /// Holds InputDeviceInfo pairs of driver and profile entry, ordered by AddInputDevice so
        /// that keyboards come last. It is read by the polling thread, OnKeyPress and
        /// StringDataInputed.
        /// </summary>
        private ArrayList inputDevices = new ArrayList();
        /// <summary>
        /// Every Init* method adds its driver here before calling Open, so a driver whose Open
        /// threw is still closed by CloseDevices.
        /// </summary>
        private ArrayList allDevices = new ArrayList();

        private BankTerminalManager bankTerminalManager = new BankTerminalManager();

        // Synchronized
        private object stringDataInputedLockObject = new object();

        private static DeviceManager uniqueInstance; 
        // Флаг означает, что команда помещена обработчиком OnKeyDown формы по быстрой клавише;
        // в дальнейшей обработке данная команда будет опущена.
        private bool fastKeyCommited = false;

        /// <summary>
        /// The last keyboard driver that opened successfully; it stays null when the profile has no
        /// keyboard or the keyboard failed to open.
        /// </summary>
        private IDeviceMessage virtualKeyboard;
        private Thread InputDevicesThread;

        /// <summary>
        /// Kept for InitBarcodeScaner, which reads a port parameter from it.
        /// </summary>
        private PCashProfile profile;

        PrintManager printManager;

        IndicatorManager indicatorManager = new IndicatorManager();

        private DeviceManager()
        {
        }

        /// <summary>
        /// The order matters here. A new PrintManager and filled subsystem lists must exist before
        /// InitDevices, because InitPrinter uses both. If InitDevices throws, the new polling
        /// thread is not started and the indicator manager is not run.
        /// </summary>
        public void Init(PCashProfile profile)
        {
            this.profile = profile;

            DevicesProfile devicesProfile = profile.CurrentLocalProfile.DevicesProfile;
            
            bankTerminalManager.Init(profile);
            printManager = new PrintManager(profile);
            if (InputDevicesThread != null)
            {
                // Join waits until the aborted thread has left its loop, so it no longer
                // enumerates inputDevices while the list is cleared below; the thread function
                // catches ThreadAbortException quietly.
                InputDevicesThread.Abort();
                InputDevicesThread.Join();
            }
            // Stops the indicators and closes the drivers opened by the previous Init before any
            // new ones are opened on the same ports.
            CloseDevices();

            bankTerminalManager.Clear();

            autorizationDevices.Clear();
            articleDevices.Clear();
            scaleDevices.Clear();
            bankTerminalDevices.Clear();
            primaryPrinterDevices.Clear();
            secondaryPrinterDevices.Clear();
            orderPrinterDevices.Clear();
            sumEnterDevices.Clear();
            discountDevices.Clear();
            inputDevices.Clear();

            // For example, a device listed under both Article and Discount in the profile goes
            // into both lists and later reaches both ArticleMessage and DiscountMessage.
            autorizationDevices.AddRange(devicesProfile.GetDevices(DeviceSubsystems.Autorization));
            articleDevices.AddRange(devicesProfile.GetDevices(DeviceSubsystems.Article));
            scaleDevices.AddRange(devicesProfile.GetDevices(DeviceSubsystems.Scales));
            bankTerminalDevices.AddRange(devicesProfile.GetDevices(DeviceSubsystems.BankTerminal));
            primaryPrinterDevices.AddRange(devicesProfile.GetDevices(DeviceSubsystems.PrimaryPrinter));
            secondaryPrinterDevices.AddRange(devicesProfile.GetDevices(DeviceSubsystems.SecondaryPrinter));
            orderPrinterDevices.AddRange(devicesProfile.GetDevices(DeviceSubsystems.OrderPrinter));
            sumEnterDevices.AddRange(devicesProfile.GetDevices(DeviceSubsystems.SumEnter));
            discountDevices.AddRange(devicesProfile.GetDevices(DeviceSubsystems.Discount));

            InitDevices(devicesProfile.Devices);
            
            // Each Init starts a new polling thread; the one from an earlier Init was stopped
            // above, before the lists it polls were cleared.
            InputDevicesThread = new Thread(new ThreadStart(InputDevicesThreadFunction));
            // The polling thread gets the caller's UI culture, so resource strings produced during
            // its callbacks use the same language.
            InputDevicesThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            // As a background thread it does not keep the process alive at shutdown.
            InputDevicesThread.IsBackground = true;
            InputDevicesThread.Start();

            // Устанавливается печатающее устройство-индикатор.
            indicatorManager.PrimaryPrinterIndicator = printManager;

            indicatorManager.Run();
        }

        /// <summary>
        /// Looks up a driver for each profile entry by type and name, runs the matching Init*
        /// method, and registers the driver as an input device if it implements IDeviceMessage. The
        /// first failure ends the loop, and the devices already opened stay in allDevices. A
        /// DeviceException that reaches this catch is logged and rethrown as a
        /// DeviceManagementException.
        /// </summary>
        private void InitDevices(ICollection<Device> devices)
        {
            try
            {
                inputDevices.Clear();

                IDevice device = null;
                foreach (Device devProfile in devices)
                {
                    // The reset means a device type with no case here leaves device null, so the
                    // previous entry's driver is not registered a second time.
                    device = null;
                    switch (devProfile.DeviceType)
                    {
                        case DeviceType.Scales:
                            device = DeviceInfo.GetDriver(devProfile.DeviceType, devProfile.DeviceName);
                            InitScale((IScaleInput)device, devProfile);
                            break;
                        case DeviceType.BankTerminal:
                            device = DeviceInfo.GetDriver(devProfile.DeviceType, devProfile.DeviceName);
                            InitBankTerminal((IBankTerminal)device, devProfile);
                            break;
                        case DeviceType.FiscalPrinter:
                            device = DeviceInfo.GetDriver(devProfile.DeviceType, devProfile.DeviceName);
                            InitPrinter((IFiscalPrinter)device, devProfile);
                            break;
                        case DeviceType.BarCodeScaner:
                            device = DeviceInfo.GetDriver(devProfile.DeviceType, devProfile.DeviceName);
                            InitBarcodeScaner((IBarcodeScaner)device, devProfile);
                            break;
                        case DeviceType.CardReader:
                            device = DeviceInfo.GetDriver(devProfile.DeviceType, devProfile.DeviceName);
                            InitCardReader((ICardReader)device, devProfile);
                            break;
                        case DeviceType.TMKeyReader:
                            device = DeviceInfo.GetDriver(devProfile.DeviceType, devProfile.DeviceName);
                            InitTMKeyReader((ITMKeyReader)device, devProfile);
                            break;
                        case DeviceType.Keyboard:
                            device = DeviceInfo.GetDriver(devProfile.DeviceType, devProfile.DeviceName);
                            InitKeyboard((IKeyboard)device, devProfile);
                            break;
                        case DeviceType.ProximityReader:
                            device = DeviceInfo.GetDriver(devProfile.DeviceType, devProfile.DeviceName);
                            InitProximityReader((IProximityReader)device, devProfile);
                            break;
                        case DeviceType.Indicator:
                            device = DeviceInfo.GetDriver(devProfile.DeviceType, devProfile.DeviceName);
                            InitIndicator((IIndicator)device, devProfile);
                            break;
                        case DeviceType.RemoteDevice:
                            device = DeviceInfo.GetDriver(devProfile.DeviceType, devProfile.DeviceName);
                            InitRemoteDevice((IRemoteDevice)device, devProfile);
                            break;
                    }
                    // The check is by interface, not by type, so any driver implementing
                    // IDeviceMessage becomes an input device, whatever its DeviceType.
                    if (device is IDeviceMessage)
                    {
                        AddInputDevice((IDeviceMessage)device, devProfile);
                    }
                }
            }
            catch (DeviceException dexc)
            {
                Log.Write(dexc, this);
                throw new DeviceManagementException(dexc.Message, dexc);
            }
        }

        /// <summary>
        /// Also called by Init, so it runs both on reinitialisation and when the caller shuts the
        /// devices down.
        /// </summary>
        public void CloseDevices()
        {
            this.IndicatorManager.StopAndClear();

            // A driver can implement several interfaces, and each matching Close is called.
            foreach (Object device in allDevices)
            {
                if (device is IBarcodeScaner)
                {
                    ((IBarcodeScaner)device).Close();
                }
                if (device is IBankTerminal)
                {
                    ((IBankTerminal)device).Close();
                }
                if (device is ICardReader)
                {
                    ((ICardReader)device).Close();
                }
                if (device is ITMKeyReader)
                {
                    ((ITMKeyReader)device).Close();
                }
                if (device is IKeyboard)
                {
                    ((IKeyboard)device).Close();
                }
                if (device is IScaleInput)
                {
                    ((IScaleInput)device).Close();
                }
                if (device is IFiscalPrinter)
                {
                    ((IFiscalPrinter)device).Close();
                }
                if (device is IProximityReader)
                {
                    ((IProximityReader)device).Close();
                }
                if (device is IIndicator)
                {
                    ((IIndicator)device).Close();
                }
                if (device is IRemoteDevice)
                {
                    ((IRemoteDevice)device).Close();
                }
            }

            // Emptying the list means a second call, or the next Init, does not close these
            // drivers again.
            allDevices.Clear();
        }

        /// <summary>
        /// The driver's current Parameters are passed to GetDeviceParameters and the result is
        /// assigned back. Any DeviceException from this step or from Open is logged and turned into
        /// a DeviceManagementNotConnectException naming the device, which ends InitDevices.
        /// </summary>
        private void InitProximityReader(IProximityReader reader, Device device)
        {
            try
            {
                reader.Parameters = device.GetDeviceParameters(reader.Parameters);

                allDevices.Add(reader);
                reader.Open(device.DevicePort);
            }
            catch (DeviceException exc)
            {
                Log.Write(exc, this);
                string messageError = string.Format(CultureStrings.DeviceNotConnect, device.DeviceFriendlyName, exc.Message);
                throw new DeviceManagementNotConnectException(messageError);
            }
        }

        private void InitBarcodeScaner(IBarcodeScaner scaner, Device device)
        {
            try
            {
                scaner.Parameters = device.GetDeviceParameters(scaner.Parameters);

                allDevices.Add(scaner);
                // Besides its own port, the scanner is opened with the profile's BadBarcodeCmbPort
                // parameter.
                scaner.Open(device.DevicePort, profile.Parameters[CashSPvg.BadBarcodeCmbPort]);
            }
            catch (DeviceException exc)
            {
                Log.Write(exc, this);
                string messageError = string.Format(CultureStrings.DeviceNotConnect, device.DeviceFriendlyName, exc.Message);
                throw new DeviceManagementNotConnectException(messageError);
            }
        }

        /// <summary>
        /// No Open happens here; the bank terminal is handed with its profile entry to
        /// BankTerminalManager.
        /// </summary>
        private void InitBankTerminal(IBankTerminal bankTerminal, Device device)
        {
            allDevices.Add(bankTerminal);
            bankTerminalManager.AddBankTerminal(bankTerminal, device);
        }

        /// <summary>
        /// The indicator is not opened here; IndicatorManager receives it together with its profile
        /// entry.
        /// </summary>
        private void InitIndicator(IIndicator indicator, Device device)
        {
            allDevices.Add(indicator);
            this.IndicatorManager.AddIndicator(indicator, device);       
        }

        private void InitCardReader(ICardReader cardReader, Device device)
        {
            try
            {
                cardReader.Parameters = device.GetDeviceParameters(cardReader.Parameters);

                allDevices.Add(cardReader);
                cardReader.Open(device.DevicePort);
            }
            catch (DeviceException exc)
            {
                Log.Write(exc, this);
                string messageError = string.Format(CultureStrings.DeviceNotConnect, device.DeviceFriendlyName, exc.Message);
                throw new DeviceManagementNotConnectException(messageError);
            }
        }
        
        private void InitRemoteDevice(IRemoteDevice remoteDevice, Device device)
        {
            try
            {
                remoteDevice.Parameters = device.GetDeviceParameters(remoteDevice.Parameters);

                allDevices.Add(remoteDevice);
                remoteDevice.Open(device.DevicePort);
            }
            catch (DeviceException exc)
            {
                Log.Write(exc, this);
                string messageError = string.Format(CultureStrings.DeviceNotConnect, device.DeviceFriendlyName, exc.Message);
                throw new DeviceManagementNotConnectException(messageError);
            }
        }

        private void InitTMKeyReader(ITMKeyReader tMKeyReader, Device device)
        {
            try
            {
                tMKeyReader.Parameters = device.GetDeviceParameters(tMKeyReader.Parameters);

                allDevices.Add(tMKeyReader);
                tMKeyReader.Open(device.DevicePort);
            }
            catch (DeviceException exc)
            {
                Log.Write(exc, this);
                string messageError = string.Format(CultureStrings.DeviceNotConnect, device.DeviceFriendlyName, exc.Message);
                throw new DeviceManagementNotConnectException(messageError);
            }
        }

        private void InitKeyboard(IKeyboard keyboard, Device device)
        {
            try
            {
                keyboard.Parameters = device.GetDeviceParameters(keyboard.Parameters);

                allDevices.Add(keyboard);
                keyboard.Open(device.DevicePort);
                
                // This is set only after Open succeeds, which makes this keyboard the sender used
                // by VirtualKeyboardInput.
                virtualKeyboard = (IDeviceMessage)keyboard;
            }
            catch (DeviceException exc)
            {
                Log.Write(exc, this);
                string messageError = string.Format(CultureStrings.DeviceNotConnect, device.DeviceFriendlyName, exc.Message);
                throw new DeviceManagementNotConnectException(messageError);
            }   
        }

        /// <summary>
        /// Unlike the other input devices, a DeviceException here is swallowed, so initialisation
        /// continues. If Open threw, the WeightInputed handler is never attached, but the driver
        /// still stays in allDevices.
        /// </summary>
        private void InitScale(IScaleInput scale, Device device)
        {
            try
            {
                scale.Parameters = device.GetDeviceParameters(scale.Parameters);

                allDevices.Add(scale);
                scale.Open(device.DevicePort);
                scale.WeightInputed +=new WeightInputedEventHandler(scale_WeightInputed);
            }
            catch (DeviceException) {}
        }

        /// <summary>
        /// The printer is not opened here. PrintManager.Init is called once for each role (primary,
        /// secondary, order) whose list contains this profile entry, so one printer can hold
        /// several roles.
        /// </summary>
        private void InitPrinter(IFiscalPrinter printer, Device device)
        {
            allDevices.Add(printer);
            if (primaryPrinterDevices.Contains(device))
            {
                printManager.Init(printer, device, PrintManager.PrinterType.Primary);
            }
            if (secondaryPrinterDevices.Contains(device))
            {
                printManager.Init(printer, device, PrintManager.PrinterType.Secondary);
            }
            if (orderPrinterDevices.Contains(device))
            {
                printManager.Init(printer, device, PrintManager.PrinterType.Order);
            }  
        }

        /// <summary>
        /// Non-keyboard devices are inserted at the front, so they end up in reverse profile order
        /// ahead of the keyboards. For example, scanner, keyboard, card reader becomes card reader,
        /// scanner, keyboard.
        /// </summary>
        private void AddInputDevice(IDeviceMessage driver, Device device)
        {
            // Клавиатура всегда будет в конце списка, так как всегда на клавиатуре идет дублирование
            // функциональных клавиш, а мы не хотим, чтобы два раза выполнилась функция, если быстрая клавиша
            // соответствует функциональной.
            if (device.DeviceType == DeviceType.Keyboard)
            {
                inputDevices.Add(new InputDeviceInfo(driver, device));
            }
            else
            {
                inputDevices.Insert(0, new InputDeviceInfo(driver, device));
            }
            // Every input driver reports to the same handler, and StringDataInputed tells the
            // drivers apart by comparing the sender.
            driver.StringDataInputed += new StringDataInputedEventHandler(StringDataInputed);
        }

        private void DriverNotFound(Device device)
        {
            throw new DeviceManagementException(
                string.Format("{0} {1} {2}", CultureStrings.DriverNotFound, device.DeviceFriendlyName, device.DevicePort.ToString()));
        }

        /// <summary>
        /// The flag is write-only from outside; OnKeyPress reads it and clears it after each
        /// character.
        /// </summary>
        public bool FastKeyCommited
        {
            set { fastKeyCommited = value; }
        }

        public static DeviceInfo[] GetDeviceNames(DeviceType deviceType)
        {
            return DeviceInfo.GetDevices(deviceType);
        }
                
        /// <summary>
        /// A synchronized static method locks on the type, so concurrent first calls cannot create
        /// two instances.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static DeviceManager GetUniqueInstance()
        {
            if (uniqueInstance == null)
            {
                uniqueInstance = new DeviceManager();
            }
            return uniqueInstance;
        }

        public PrintManager PrintManager
        {
            get { return printManager; }
        }

        /// <summary>
        /// Forwards a form key event to KeyDown subscribers without passing it to any driver.
        /// </summary>
        public void OnFormKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        /// <summary>
        /// The text takes the same path as real keyboard input, with PieceOfMessage false. It runs
        /// on the caller's thread, under the same lock as driver input.
        /// </summary>
        public void VirtualKeyboardInput(string msg)
        {
            // Создается виртуальное нажатие клавиши на клавиатуре
            this.StringDataInputed(
                this.virtualKeyboard, 
                new QuaneRen.Devices.StringDataInputedEventArgs(msg, false));
        }

        /// <summary>
        /// The character is offered to the input drivers in list order until one returns true from
        /// OnKeyDown, so keyboards, which are last, only get it when no other driver claims it.
        /// While the fast-key flag is set, keyboards are skipped entirely, and the flag is cleared
        /// after every call whether or not anything consumed the character.
        /// </summary>
        public void OnKeyPress(char symbol)
        {
            foreach (InputDeviceInfo device in inputDevices)
            {
                if (fastKeyCommited && device.Device.DeviceType == DeviceType.Keyboard)
                {
                    continue;
                }
                if (device.Driver.OnKeyDown(symbol))
                {
                    break;
                }
            }
            fastKeyCommited = false;
        }

        /// <summary>
        /// Any exception other than an abort is logged and rethrown, which ends polling until the
        /// next Init starts a new thread.
        /// </summary>
        private void InputDevicesThreadFunction()
        {
            try
            {
                while (true)
                {
                    // Обработка сообщений приходящих от устройств ввода информации
                    foreach (InputDeviceInfo device in inputDevices)
                    {
                        device.Driver.CheckMessage();
                    }
                    Thread.Sleep(20);
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception exc)
            {
                Log.Write(exc,this);
                throw;
            }
        }

        public BankTerminalManager BankTerminalManager
        {
            get { return bankTerminalManager; }
        }

        public IndicatorManager IndicatorManager
        {
            get { return this.indicatorManager; }
        }

        /// <summary>
        /// Cleared at the start of each StringDataInputed and set by ResetInputEvents. It is
        /// checked between stages and between individual handlers, so it affects only the message
        /// currently being dispatched.
        /// </summary>
        bool resetInputEvents;
        /// <summary>
        /// Вызывается в процессе выполнения обработчика одного из событий.
        /// </summary>
        public void ResetInputEvents()
        {
            resetInputEvents = true;
        }

        /// <summary>
        /// The weight is formatted with "F" in the raising thread's culture; for example, 1.5
        /// becomes "1.50" where the culture uses two decimals and a point. It is sent as a whole
        /// message with a null device, directly to ScaleMessage, outside the lock and without
        /// resetInputEvents checks.
        /// </summary>
        void scale_WeightInputed(object sender, WeightInputedEventArgs e)
        {
            if (ScaleMessage != null)
            {
                ScaleMessage(null, new StringMessageEventArgs(e.Weight.ToString("F"), false, null));
            }
        }

        /// <summary>
        /// Only KeyData is carried over, and the event is raised on the thread that called
        /// OnFormKeyDown, with this manager as sender.
        /// </summary>
        private void OnKeyDown(System.Windows.Forms.KeyEventArgs keyArgs)
        {
            KeyDownEventArgs args = new KeyDownEventArgs(keyArgs.KeyData);
            if (KeyDown != null)
            {
                KeyDown(this, args);
            }
        }

        /// <summary>
        /// The lock serialises input arriving from driver callbacks and from VirtualKeyboardInput
        /// on other threads. The stages run in a fixed order: virtual port, scale, article,
        /// discount, keyboard, sum entry, authorization. A later stage sees the message only if no
        /// earlier handler called ResetInputEvents.
        /// </summary>
        private void StringDataInputed(object sender, StringDataInputedEventArgs e)
        {
            lock (stringDataInputedLockObject)
            {
                resetInputEvents = false;

                InputDeviceInfo deviceInfo = null;

                // Finds the registered entry for the sending driver. An unknown sender (the
                // virtual keyboard when the profile has no keyboard) has none, and its input is
                // dropped rather than handed to another device's subsystems.
                for (int i = 0; i < inputDevices.Count; i++)
                {
                    if (((InputDeviceInfo)inputDevices[i]).Driver == sender)
                    {
                        deviceInfo = (InputDeviceInfo)inputDevices[i];
                        break;
                    }
                }

                if (deviceInfo == null)
                    return;

                Device device = deviceInfo.Device;

                // The virtual port manager gets the first chance at every message, and a true
                // result consumes it before any subsystem event is raised.
                if (VirtualPortManager.GetUniqueInstance().VirtualPortEnter(e.Message, e.PieceOfMessage, device))
                    return;

                if (resetInputEvents)
                    return;

                OnScaleMessage(e.Message, e.PieceOfMessage, device);

                if (resetInputEvents)
                    return;

                OnArticleMessage(e.Message, e.PieceOfMessage, device);

                if (resetInputEvents)
                    return;

                OnDiscountMessage(e.Message, e.PieceOfMessage, device);

                if (resetInputEvents)
                    return;

                OnKeyBoardMessage(e.Message, e.PieceOfMessage, device);

                if (resetInputEvents)
                    return;

                OnSumEnterMessage(e.Message, e.PieceOfMessage, device);

                if (resetInputEvents)
                    return;

                OnAutorizationMessage(e.Message, e.PieceOfMessage, device);
            }
        }

        /// <summary>
        /// Handlers are called one at a time from GetInvocationList rather than through the
        /// multicast delegate, so a handler that calls ResetInputEvents stops the handlers after
        /// it. Each receives a null sender.
        /// </summary>
        private void OnAutorizationMessage(string message, bool pieceOfMessage, Device device)
        {
            // Если устройство принадлежит к данной подсистеме, то генерируется соответствующее событие.
            if (autorizationDevices.Contains(device) && AutorizationMessage != null)
            {
                StringMessageEventArgs args = new StringMessageEventArgs(message, pieceOfMessage, device);

                foreach (EventHandler<StringMessageEventArgs> handler in AutorizationMessage.GetInvocationList())
                {
                    if (resetInputEvents)
                        break;

                    handler(null, args);
                }
            }
        }
        
        /// <summary>
        /// This is the same per-handler dispatch, used for devices in the profile's Article
        /// subsystem, such as scanners that report article codes.
        /// </summary>
        private void OnArticleMessage(string message, bool pieceOfMessage, Device device)
        {
            if (articleDevices.Contains(device) && ArticleMessage != null)
            {
                StringMessageEventArgs args = new StringMessageEventArgs(message, pieceOfMessage, device);

                foreach (EventHandler<StringMessageEventArgs> handler in ArticleMessage.GetInvocationList())
                {
                    if (resetInputEvents)
                        break;

                    handler(null, args);
                }
            }
        }
        
        /// <summary>
        /// Only messages whose device entry is in scaleDevices get here; the weight events from
        /// scale_WeightInputed reach ScaleMessage separately.
        /// </summary>
        private void OnScaleMessage(string message, bool pieceOfMessage, Device device)
        {
            if (scaleDevices.Contains(device) && ScaleMessage != null)
            {
                StringMessageEventArgs args = new StringMessageEventArgs(message, pieceOfMessage, device);

                foreach (EventHandler<StringMessageEventArgs> handler in ScaleMessage.GetInvocationList())
                {
                    if (resetInputEvents)
                        break;

                    handler(null, args);
                }
            }
        }
        
        /// <summary>
        /// This stage follows the keyboard stage, so a keyboard that is also listed under SumEnter
        /// is dispatched twice unless a keyboard handler resets.
        /// </summary>
        private void OnSumEnterMessage(string message, bool pieceOfMessage, Device device)
        {
            if (sumEnterDevices.Contains(device) && SumEnterMessage != null)
            {
                StringMessageEventArgs args = new StringMessageEventArgs(message, pieceOfMessage, device);

                foreach (EventHandler<StringMessageEventArgs> handler in SumEnterMessage.GetInvocationList())
                {
                    if (resetInputEvents)
                        break;

                    handler(null, args);
                }
            }
        }
        
        private void OnKeyBoardMessage(string message, bool pieceOfMessage, Device device)
        {
            // Unlike the other subsystems, this one is chosen by device type rather than by
            // profile membership.
            if (device.DeviceType == DeviceType.Keyboard && KeyBoardMessage != null)
            {
                StringMessageEventArgs args = new StringMessageEventArgs(message, pieceOfMessage, device);

                foreach (EventHandler<StringMessageEventArgs> handler in KeyBoardMessage.GetInvocationList())
                {
                    if (resetInputEvents)
                        break;

                    handler(null, args);
                }
            }
        }
        
        /// <summary>
        /// Discount dispatch runs before the keyboard stage, so a discount handler can keep a
        /// message from reaching keyboard subscribers.
        /// </summary>
        private void OnDiscountMessage(string message, bool pieceOfMessage, Device device)
        {
            if (discountDevices.Contains(device) && DiscountMessage != null)
            {
                StringMessageEventArgs args = new StringMessageEventArgs(message, pieceOfMessage, device);

                foreach (EventHandler<StringMessageEventArgs> handler in DiscountMessage.GetInvocationList())
                {
                    if (resetInputEvents)
                        break;

                    handler(null, args);
                }
            }
        }

        /// <summary>
        /// These events are raised on whichever thread delivered the driver's StringDataInputed, or
        /// on the thread that called VirtualKeyboardInput, not necessarily the UI thread.
        /// </summary>
        public event EventHandler<StringMessageEventArgs> AutorizationMessage;
        public event EventHandler<StringMessageEventArgs> ArticleMessage;
        public event EventHandler<StringMessageEventArgs> ScaleMessage;
        public event EventHandler<StringMessageEventArgs> SumEnterMessage;
        public event EventHandler<StringMessageEventArgs> KeyBoardMessage;
        /// <summary>
        /// KeyDown is raised only by OnFormKeyDown and never by drivers, and unlike the other
        /// events it passes this manager as sender.
        /// </summary>
        public event EventHandler<KeyDownEventArgs> KeyDown;
        public event EventHandler<StringMessageEventArgs> DiscountMessage;
    }
}
