/*
 * Opens and runs the devices configured in the current cash profile and routes their traffic
 * between the hardware and the rest of the cash desk. Init reads the profile's subsystem device
 * lists, opens one driver per profile device, and sorts the drivers into three managers: printers
 * by role, indicators behind a message queue, and bank terminals behind an exclusive checkout.
 * Drivers that produce input are polled on a background thread. Their string data becomes one
 * event per subsystem whose list holds the source device. DomainCommon must be set before Init,
 * because Init and every manager read the profile through it. Receipt printing runs on its own
 * worker thread and uses the primary printer driver object as its lock.
 */
namespace QuaneRen.MP2003.CashDesk.CashDeskSys
{
    using System;
    using System.Data;
    using System.Text;
    using System.Threading;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections;
    using System.Collections.Generic;

    using QuaneRen.Globals;
    using QuaneRen.Devices;
    using QuaneRen.Devices.Scales;
    using QuaneRen.Devices.Printers;
    using QuaneRen.Devices.InputDevices;
    using QuaneRen.Devices.OutputDevices;
    using QuaneRen.MP2003.Globals.CashDesk;
    using QuaneRen.MP2003.CashDesk.Globals;

    using MessageType = QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.MessageType;
    using IDomainCommon = QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.IDomainCommon;
    using MPCashDeskException = QuaneRen.MP2003.CashDesk.Globals.Exceptions.MPCashDeskException;
    using MPDeviceNotConnectException = QuaneRen.MP2003.CashDesk.Globals.Exceptions.MPDeviceNotConnectException;
    using MPDomainException = QuaneRen.MP2003.CashDesk.Globals.Exceptions.MPDomainException;
    using CashDeskDomainService = QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.CashDeskDomainService;
    using TemplatePrintInfo = QuaneRen.Globals.TemplatePrintInfo;
    using BarcodeScaners = Devices.InputDevices.BarcodeScaners;
    using BankTerminals = QuaneRen.Devices.BankTerminals;
    using CardReaders = QuaneRen.Devices.InputDevices.CardReaders;
    using TMKeyReaders = QuaneRen.Devices.InputDevices.TMKeyReaders;
    using Keyboards = QuaneRen.Devices.InputDevices.Keyboards;
    using ProximityReaders = QuaneRen.Devices.InputDevices.ProximityReaders;
    using RemoteDevices = QuaneRen.Devices.InputDevices.RemoteDevices;
    using ReceiptType = QuaneRen.Devices.Printers.ReceiptType;
    using MessageInfo = QuaneRen.MP2003.Globals.CashDesk.MessageService.MessageInfo;

    /// <summary>
    /// Process-wide coordinator with a private constructor. Obtain it through GetUniqueInstance.
    /// Re-running Init rebuilds all of its device state from the current profile.
    /// </summary>
    public sealed class DeviceManager
    {
        /// <summary>
        /// Created lazily by GetUniqueInstance and never replaced, so every caller shares one set
        /// of lists, threads and managers.
        /// </summary>
        private static DeviceManager uniqueInstance;

        /// <summary>
        /// The string events are raised from StringDataInputed with a null sender. Each fires only
        /// when the source device is in the matching subsystem list, except KeyBoardMessage, which
        /// tests the device type. ScaleMessage is also raised directly from scale weight events.
        /// </summary>
        public event AutorizationMessageEventHandler AutorizationMessage;
        public event ArticleMessageEventHandler ArticleMessage;
        public event ScaleMessageEventHandler ScaleMessage;
        public event SumEnterMessageEventHandler SumEnterMessage;
        public event KeyBoardMessageEventHandler KeyBoardMessage;
        /// <summary>
        /// Raised only through OnFormKeyDown, from key events forwarded by a form, not from device
        /// drivers.
        /// </summary>
        public event KeyDownEventHandler KeyDown;
        public event DiscountMessageEventHandler DiscountMessage;
        public event ClientInfoMessageEventHandler ClientInfoMessage;
        
        /// <summary>
        /// The three managers are created once with the singleton and kept across Init calls. Init
        /// and CloseDevices empty their contents rather than replacing them, so event subscriptions
        /// made by outside code on them survive a re-init.
        /// </summary>
        private MPIndicatorManager indicatorManager = new MPIndicatorManager();
        private MPPrintManager printManager = new MPPrintManager();
        private MPBankTerminalHolder bankTerminalHolder = new MPBankTerminalHolder();

        // Input devices 
        private ArrayList autorizationDevices = new ArrayList();
        /// <summary>
        /// Subsystem lists hold the CashProfile.Device entries that the profile assigns to each
        /// subsystem. Routing decisions use Contains on these lists against the device of the
        /// driver that produced the data.
        /// </summary>
        private ArrayList articleDevices = new ArrayList();
        /// <summary>
        /// Scale weights arriving through WeightInputed bypass this list. Only string data from a
        /// registered input driver is checked against it.
        /// </summary>
        private ArrayList scaleDevices = new ArrayList();
        // Output devices
        private ArrayList bankTerminalDevices = new ArrayList();
        /// <summary>
        /// Printer role lists decide which PrinterType roles a printer device gets in InitPrinter.
        /// A device may appear in several lists, and then one driver serves several roles.
        /// </summary>
        private ArrayList primaryPrinterDevices = new ArrayList();
        private ArrayList secondaryPrinterDevices = new ArrayList();
        private ArrayList orderPrinterDevices = new ArrayList();
        private ArrayList ticketPrinterDevices = new ArrayList();
        private ArrayList messagePrinterDevices = new ArrayList();

        // Ввод сумм
        private ArrayList sumEnterDevices = new ArrayList();
        /// <summary>
        /// Discount and client-info devices are routed the same way as the other subsystem lists.
        /// </summary>
        private ArrayList discountDevices = new ArrayList();
        private ArrayList clientInfoDevices = new ArrayList();
        /// <summary>
        /// Holds InputDeviceInfo entries in polling order. AddInputDevice inserts non-keyboard
        /// drivers at the front and appends keyboards, and both the polling thread and OnKeyPress
        /// walk this order.
        /// </summary>
        private ArrayList inputDevices = new ArrayList();

        /// <summary>
        /// One-shot flag set through the FastKeyCommited setter. The next OnKeyPress call skips
        /// keyboard drivers and then clears it, whatever the outcome.
        /// </summary>
        private bool fastKeyCommited;

        // Все доступные устройства
        private ArrayList allDevices = new ArrayList();

        /// <summary>
        /// The last keyboard driver opened by InitKeyboard. VirtualKeyboardInput uses it as the
        /// sender so that typed text is routed as if that keyboard produced it.
        /// </summary>
        private IDeviceMessage virtualKeyboard;

        /// <summary>
        /// Polling thread for input drivers. Init stops any previous instance before touching
        /// inputDevices and starts a fresh one after all drivers are registered.
        /// </summary>
        private System.Threading.Thread InputDevicesThread;

        /// <summary>
        /// When false, InitDevices skips the restaurant printer consistency check and opens the
        /// printers whatever their role assignment.
        /// </summary>
        public bool CheckRestaurantPrinters { get; set; } = true;

        private IDomainCommon domainCommon;

        private DeviceManager()
        {
            // Bank terminal print messages that arrive while no payment is running reach this
            // handler and are printed as a text document on the primary printer.
            bankTerminalHolder.PrintMessage
                += new BankTerminalPrintMessageEventHandler(bankTerminalHolder_PrintMessage);
        }

        /// <summary>
        /// Exposed so that domain code can queue indicator text and drive the additional display.
        /// </summary>
        public MPIndicatorManager IndicatorManager
        {
            get
            {
                return indicatorManager;
            }
        }

        public MPPrintManager PrintManager
        {
            get
            {
                return printManager;
            }
        }

        public MPBankTerminalHolder BankTerminalHolder
        {
            get
            {
                return bankTerminalHolder;
            }
        }

        /// <summary>
        /// Shared domain context. The setter passes it to all three managers, which read
        /// CurrentCashProfile from it while opening devices.
        /// </summary>
        public IDomainCommon DomainCommon
        {
            get
            {
                return domainCommon;
            }
            // Set this before Init. AddIndicator, OpenPrinter and each new MPBankTerminalManager
            // read the profile through the value handed out here, and with no context they fail
            // while opening the devices.
            set
            {
                domainCommon = value;
                bankTerminalHolder.Init(DomainCommon);
                indicatorManager.Init(DomainCommon);
                printManager.Init(DomainCommon);
            }
        }

        /// <summary>
        /// Thin static pass-through to DeviceInfo, usable without creating the singleton.
        /// </summary>
        public static DeviceInfo[] GetDeviceNames(DeviceType deviceType)
        {
            return DeviceInfo.GetDevices(deviceType);
        }

        /// <summary>
        /// Synchronized on a static method locks the type, so concurrent first calls cannot build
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

        /// <summary>
        /// Full reinitialisation that is safe to repeat. It stops polling, closes previous drivers,
        /// empties every subsystem list, reloads them from the profile, opens the drivers, and
        /// restarts the polling and indicator threads. If InitDevices throws, neither thread is
        /// restarted in this call.
        /// </summary>
        public void Init()
        {
            CashProfile cashProfile = domainCommon.CurrentCashProfile;
            // Abort followed by Join makes sure the polling loop is no longer enumerating
            // inputDevices before the list is cleared below.
            if (InputDevicesThread != null)
            {
                InputDevicesThread.Abort();
                InputDevicesThread.Join();
                InputDevicesThread = null;
            }
            // CloseDevices also stops the indicator thread and empties the indicator list, so
            // stale indicators receive no queued text.
            CloseDevices();

            // Clear
            bankTerminalHolder.Clear();
            // Clearing comes before reloading, so membership from a previous profile cannot leak
            // into routing or into printer role assignment.
            autorizationDevices.Clear();
            articleDevices.Clear();
            scaleDevices.Clear();
            bankTerminalDevices.Clear();
            primaryPrinterDevices.Clear();
            secondaryPrinterDevices.Clear();
            orderPrinterDevices.Clear();
            ticketPrinterDevices.Clear();
            messagePrinterDevices.Clear();
            sumEnterDevices.Clear();
            discountDevices.Clear();
            inputDevices.Clear();
            clientInfoDevices.Clear();

            // Init
            autorizationDevices.AddRange(cashProfile.Subsystems.GetDevices(Const.Subsystems.Autorization));
            // Every subsystem list is filled before InitDevices, because the restaurant printer
            // check and InitPrinter read these lists to decide roles.
            articleDevices.AddRange(cashProfile.Subsystems.GetDevices(Const.Subsystems.Article));
            scaleDevices.AddRange(cashProfile.Subsystems.GetDevices(Const.Subsystems.Scale));
            bankTerminalDevices.AddRange(cashProfile.Subsystems.GetDevices(Const.Subsystems.BankTerminal));
            primaryPrinterDevices.AddRange(cashProfile.Subsystems.GetDevices(Const.Subsystems.PrimaryPrinter));
            secondaryPrinterDevices.AddRange(cashProfile.Subsystems.GetDevices(Const.Subsystems.SecondaryPrinter));
            orderPrinterDevices.AddRange(cashProfile.Subsystems.GetDevices(Const.Subsystems.OrderPrinter));
            ticketPrinterDevices.AddRange(cashProfile.Subsystems.GetDevices(Const.Subsystems.TicketPrinter));
            messagePrinterDevices.AddRange(cashProfile.Subsystems.GetDevices(Const.Subsystems.SecondaryPrinterMessagePrint));
            sumEnterDevices.AddRange(cashProfile.Subsystems.GetDevices(Const.Subsystems.SumEnter));
            discountDevices.AddRange(cashProfile.Subsystems.GetDevices(Const.Subsystems.Discounts));
            clientInfoDevices.AddRange(cashProfile.Subsystems.GetDevices(Const.Subsystems.ClientInfo));
            // Opens every profile device. Exceptions from a failing device propagate from here,
            // and drivers opened before it stay in allDevices for a later CloseDevices.
            InitDevices(cashProfile.Devices.Devices);

            //дли клавиатуры
            InputDevicesThread = new Thread(new ThreadStart(InputDevicesThreadFunction));
            // Copying the UI culture keeps localized messages raised from the polling thread in
            // the same language as the UI thread.
            InputDevicesThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            // A background thread does not keep the process alive at exit, so Exit does not need
            // to stop it.
            InputDevicesThread.IsBackground = true;
            InputDevicesThread.Start();

            // Run
            IndicatorManager.Run();
        }

        /// <summary>
        /// Stops the indicator thread, then closes every opened driver by testing each interface it
        /// may implement, and finally forgets them all. Printer, terminal and indicator manager
        /// entries are not touched here apart from the indicator list.
        /// </summary>
        public void CloseDevices()
        {
            // The indicator thread is stopped first so that it is not writing to an indicator
            // whose driver is being closed below.
            IndicatorManager.StopAndClear();

            // The interface tests are independent ifs rather than else-ifs. A driver that
            // implements two of these interfaces receives Close once for each.
            foreach (object device in allDevices)
            {
                if (device is BarcodeScaners.IBarcodeScaner)
                {
                    ((BarcodeScaners.IBarcodeScaner)device).Close();
                }
                if (device is BankTerminals.IBankTerminal)
                {
                    (device as BankTerminals.IBankTerminal).Close();
                }
                if (device is CardReaders.ICardReader)
                {
                    (device as CardReaders.ICardReader).Close();
                }
                if (device is TMKeyReaders.ITMKeyReader)
                {
                    (device as TMKeyReaders.ITMKeyReader).Close();
                }
                if (device is Keyboards.IKeyboard)
                {
                    ((Keyboards.IKeyboard)device).Close();
                }
                if (device is IScaleInput)
                {
                    (device as IScaleInput).Close();
                }
                if (device is IFiscalPrinter)
                {
                    (device as IFiscalPrinter).Close();
                }
                if (device is ProximityReaders.IProximityReader)
                {
                    (device as ProximityReaders.IProximityReader).Close();
                }
                if (device is IIndicator)
                {
                    (device as IIndicator).Close();
                }
            }

            // Emptied only after the loop finishes; removing inside the foreach would invalidate
            // the enumerator.
            allDevices.Clear();
        }

        /// <summary>
        /// Returns a new array of the opened drivers that implement IRemoteDevice, in opening
        /// order. It is empty when there are none, and a caller cannot change allDevices through
        /// it.
        /// </summary>
        public RemoteDevices.IRemoteDevice[] GetRemoteDevices()
        {
            List<RemoteDevices.IRemoteDevice> result = new List<RemoteDevices.IRemoteDevice>();
            foreach (object device in allDevices)
            {
                RemoteDevices.IRemoteDevice remoteDevice = device as RemoteDevices.IRemoteDevice;
                if (remoteDevice != null)
                {
                    result.Add(remoteDevice);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Shutdown path that closes only indicators, bank terminals and fiscal printers. Each
        /// Close has its own try, so one failing device does not stop the others. Input drivers
        /// stay open and stay in allDevices.
        /// </summary>
        public void Exit()
        {
            try
            {
                IndicatorManager.StopAndClear();

                // Collects what was closed so it can be removed from allDevices after enumeration
                // ends.
                List<object> list = new List<object>();
                foreach (object device in allDevices)
                {
                    try
                    {
                        //[0197622]
                        if (device is IIndicator)
                        {
                            // Each device is added to the removal list before its Close call, so a
                            // device whose Close throws is still removed.
                            list.Add(device);
                            (device as IIndicator).Close();
                        }
                        //[0197622]
                        else if (device is BankTerminals.IBankTerminal)
                        {
                            list.Add(device);
                            (device as BankTerminals.IBankTerminal).Close();
                        }
                        else if (device is IFiscalPrinter)
                        {
                            list.Add(device);
                            (device as IFiscalPrinter).Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                    }
                }
                // Removal happens outside the enumeration of allDevices to avoid modifying the
                // collection while iterating it.
                foreach (object obj in list)
                {
                    allDevices.Remove(obj);
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
            }
        }

        #region InputDevices

        /// <summary>
        /// Pairs an input driver with its profile entry. The device gives routing its subsystem
        /// identity, and its port lets the polling loop reopen the driver after an error.
        /// </summary>
        private class InputDeviceInfo
        {
            private IDeviceMessage driver;
            private CashProfile.Device device;

            public InputDeviceInfo(IDeviceMessage driver, CashProfile.Device device)
            {
                this.driver = driver;
                this.device = device;
            }

            public IDeviceMessage Driver
            {
                get
                {
                    return driver;
                }
            }

            public CashProfile.Device Device
            {
                get
                {
                    return device;
                }
            }
        }

        /// <summary>
        /// Endless polling loop that calls CheckMessage on each registered driver in list order,
        /// then sleeps. It ends only through Abort from Init.
        /// </summary>
        private void InputDevicesThreadFunction()
        {
            while (true)
            {
                // The driver being polled is remembered so that the error handler knows which one
                // to close and reopen.
                InputDeviceInfo info = null;
                // The runtime re-raises a caught ThreadAbortException at the end of its catch
                // block, so Abort from Init still ends this loop despite the empty handler.
                try
                {
                    foreach (InputDeviceInfo deviceInfo in inputDevices)
                    {
                        info = deviceInfo;
                        deviceInfo.Driver.CheckMessage();
                    }
                    // A 20 ms pause caps polling at about fifty passes per second over all
                    // drivers.
                    Thread.Sleep(20);
                }
                catch (ThreadAbortException)
                {
                }
                catch (Exception ex)
                {
                    // Any other error is logged and shown to the user, and the failing driver is
                    // then closed and reopened on its profile port. The loop continues with a new
                    // pass from the first driver.
                    Log.Write(ex, this);
                    domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
                    // Close and Open sit in separate swallowing try blocks, so a Close failure
                    // does not prevent the reopen attempt.
                    try
                    {
                        (info?.Driver as QuaneRen.Devices.IDevice)?.Close();
                    }
                    catch { }
                    // When the error came before any driver was reached, info is null and both
                    // null-conditional calls do nothing.
                    try
                    {
                        (info?.Driver as QuaneRen.Devices.IDevice)?.Open(info.Device.DevicePort);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Shared opening pattern for input drivers. It loads stored parameters by profile device
        /// id, registers the driver in allDevices, then opens it on the configured port. A
        /// DeviceException becomes MPDeviceNotConnectException with a localized text built from the
        /// friendly name and the driver message.
        /// </summary>
        private void InitProximityReader(ProximityReaders.IProximityReader reader, CashProfile.Device device)
        {
            try
            {
                CashProfile cashProfile = domainCommon.CurrentCashProfile;
                // The driver's current Parameters go to GetDeviceParameters together with the
                // device id, and the result replaces them before Open.
                reader.Parameters = cashProfile.Devices.GetDeviceParameters(device.IdDevice, reader.Parameters);
                // The driver is registered before Open, so a driver whose Open fails is still
                // closed by the next CloseDevices.
                allDevices.Add(reader);
                reader.Open(device.DevicePort);
            }
            catch (DeviceException ex)
            {
                Log.Write(ex, this);
                // Only DeviceException is translated. Any other exception type leaves this method
                // unchanged.
                string message = string.Format(CashDeskSysStrings.GetString(1029), device.DeviceFriendlyName, ex.Message);
                throw new MPDeviceNotConnectException(message);
            }
        }

        /// <summary>
        /// Same pattern as the proximity reader, except that Open also receives the barcode prefix
        /// from the current profile.
        /// </summary>
        private void InitBarcodeScaner(BarcodeScaners.IBarcodeScaner scaner, CashProfile.Device device)
        {
            try
            {
                CashProfile cashProfile = domainCommon.CurrentCashProfile;
                scaner.Parameters = cashProfile.Devices.GetDeviceParameters(device.IdDevice, scaner.Parameters);
                allDevices.Add(scaner);
                // The prefix is read from the profile at open time. A profile change takes effect
                // only after the next Init.
                scaner.Open(device.DevicePort, domainCommon.CurrentCashProfile.Parameters.BarCodePrefix);
            }
            catch (DeviceException ex)
            {
                Log.Write(ex, this);
                string message = string.Format(CashDeskSysStrings.GetString(1029), device.DeviceFriendlyName, ex.Message);
                throw new MPDeviceNotConnectException(message);
            }
        }

        /// <summary>
        /// Same pattern. Drivers opened here are the ones GetRemoteDevices later returns.
        /// </summary>
        private void InitRemoteDevice(RemoteDevices.IRemoteDevice remoteDevice, CashProfile.Device device)
        {
            try
            {
                CashProfile cashProfile = domainCommon.CurrentCashProfile;
                remoteDevice.Parameters = cashProfile.Devices.GetDeviceParameters(device.IdDevice, remoteDevice.Parameters);
                allDevices.Add(remoteDevice);
                remoteDevice.Open(device.DevicePort);
            }
            catch (DeviceException ex)
            {
                Log.Write(ex, this);
                string message = string.Format(CashDeskSysStrings.GetString(1029), device.DeviceFriendlyName, ex.Message);
                throw new MPDeviceNotConnectException(message);
            }
        }

        /// <summary>
        /// There is no exception handling here because MPBankTerminalManager.Init opens the
        /// terminal and translates DeviceException itself. The driver is in allDevices before that,
        /// so it is closed later even if opening fails.
        /// </summary>
        private void InitBankTerminal(BankTerminals.IBankTerminal bankTerminal, CashProfile.Device device)
        {
            allDevices.Add(bankTerminal);
            bankTerminalHolder.AddBankTerminal(bankTerminal, device);
        }

        /// <summary>
        /// AddIndicator does the opening and translates device errors, and the driver is registered
        /// first so CloseDevices can reach it.
        /// </summary>
        private void InitIndicator(IIndicator indicator, CashProfile.Device device)
        {
            allDevices.Add(indicator);
            IndicatorManager.AddIndicator(indicator, device);
        }

        /// <summary>
        /// Same opening pattern as the other input drivers.
        /// </summary>
        private void InitCardReader(CardReaders.ICardReader cardReader, CashProfile.Device device)
        {
            try
            {
                CashProfile cashProfile = domainCommon.CurrentCashProfile;
                cardReader.Parameters = cashProfile.Devices.GetDeviceParameters(device.IdDevice, cardReader.Parameters);
                allDevices.Add(cardReader);
                cardReader.Open(device.DevicePort);
            }
            catch (DeviceException ex)
            {
                Log.Write(ex, this);
                string message = string.Format(CashDeskSysStrings.GetString(1029), device.DeviceFriendlyName, ex.Message);
                throw new MPDeviceNotConnectException(message);
            }
        }

        /// <summary>
        /// Same opening pattern as the other input drivers.
        /// </summary>
        private void InitTMKeyReader(TMKeyReaders.ITMKeyReader tMKeyReader, CashProfile.Device device)
        {
            try
            {
                CashProfile cashProfile = domainCommon.CurrentCashProfile;
                tMKeyReader.Parameters = cashProfile.Devices.GetDeviceParameters(device.IdDevice, tMKeyReader.Parameters);
                allDevices.Add(tMKeyReader);
                tMKeyReader.Open(device.DevicePort);
            }
            catch (DeviceException ex)
            {
                Log.Write(ex, this);
                string message = string.Format(CashDeskSysStrings.GetString(1029), device.DeviceFriendlyName, ex.Message);
                throw new MPDeviceNotConnectException(message);
            }
        }

        /// <summary>
        /// Same opening pattern, and the opened keyboard also becomes the source used for virtual
        /// keyboard input.
        /// </summary>
        private void InitKeyboard(Keyboards.IKeyboard keyboard, CashProfile.Device device)
        {
            try
            {
                CashProfile cashProfile = domainCommon.CurrentCashProfile;
                keyboard.Parameters = cashProfile.Devices.GetDeviceParameters(device.IdDevice, keyboard.Parameters);
                allDevices.Add(keyboard);
                keyboard.Open(device.DevicePort);
                // Assigned only after Open succeeds. With several keyboards in the profile, the
                // last one opened wins.
                virtualKeyboard = keyboard;
            }
            catch (DeviceException ex)
            {
                Log.Write(ex, this);
                string message = string.Format(CashDeskSysStrings.GetString(1029), device.DeviceFriendlyName, ex.Message);
                throw new MPDeviceNotConnectException(message);
            }
        }

        /// <summary>
        /// Same opening pattern. The weight event is subscribed only after Open succeeds, so a
        /// scale that fails to open never feeds ScaleMessage.
        /// </summary>
        private void InitScale(IScaleInput scale, CashProfile.Device device)
        {
            try
            {
                CashProfile cashProfile = domainCommon.CurrentCashProfile;
                scale.Parameters = cashProfile.Devices.GetDeviceParameters(device.IdDevice, scale.Parameters);
                allDevices.Add(scale);
                scale.Open(device.DevicePort);
                // Weights from this event go straight to ScaleMessage without the scale subsystem
                // list check that string input gets.
                scale.WeightInputed += new WeightInputedEventHandler(scale_WeightInputed);
            }
            catch (DeviceException ex)
            {
                Log.Write(ex, this);
                string message = string.Format(CashDeskSysStrings.GetString(1029), device.DeviceFriendlyName, ex.Message);
                throw new MPDeviceNotConnectException(message);
            }
        }

        /// <summary>
        /// Registers one printer driver under every role whose list contains its device.
        /// MPPrintManager opens the driver only on the first role. For a device in both the
        /// secondary and order lists, the secondary call opens it as non-primary and the order call
        /// only maps it.
        /// </summary>
        private void InitPrinter(IFiscalPrinter printer, CashProfile.Device device)
        {
            allDevices.Add(printer);
            // Checks run in the order primary, secondary, order, ticket, message. A device that is
            // also primary is therefore opened with the primary-only steps: feature capture,
            // payment type sync, item display thread, currency sync.
            if (primaryPrinterDevices.Contains(device))
            {
                printManager.Init(printer, device, PrinterType.Primary);
            }
            if (secondaryPrinterDevices.Contains(device))
            {
                printManager.Init(printer, device, PrinterType.Secondary);
            }
            if (orderPrinterDevices.Contains(device))
            {
                printManager.Init(printer, device, PrinterType.Order);
            }
            if (ticketPrinterDevices.Contains(device))
            {
                printManager.Init(printer, device, PrinterType.Ticket);
            }
            if (messagePrinterDevices.Contains(device))
            {
                printManager.Init(printer, device, PrinterType.Message);
            }
        }

        /// <summary>
        /// Validates the restaurant printer setup, opens keyboards first, then every other device
        /// in profile order. Any opened driver that implements IDeviceMessage is registered for
        /// polling. DeviceException is wrapped into MPCashDeskException, while
        /// MPDeviceNotConnectException from the helpers passes through unchanged.
        /// </summary>
        private void InitDevices(CashProfile.Device[] devices)
        {
            try
            {
                // With restaurant table control on, the primary-in-order-printer flag off and a
                // primary printer configured, an order printer must exist. The first order printer
                // must also be in the primary list. Either failure throws before any device is
                // opened.
                if (CheckRestaurantPrinters)
                {
                    CashProfile cashProfile = domainCommon.CurrentCashProfile;
                    if (cashProfile.Parameters[CashPvg.RestoranTableControl]
                        && !cashProfile.Parameters[CashPvg.PrintInOrderPrinterPrimary]
                        && primaryPrinterDevices.Count > 0)
                    {
                        if (orderPrinterDevices.Count == 0)
                        {
                            throw new MPDomainException("Не указан принтер счета!");
                        }
                        // Only the first entry of the order printer list is compared against the
                        // primary list.
                        if (primaryPrinterDevices.Contains(orderPrinterDevices[0]) == false)
                        {
                            throw new MPDomainException("Основной принтер отличается от принтера счета!");
                        }
                    }
                }

                // Init all devices
                // --First keybord
                inputDevices.Clear();
                IDevice[] allDevices = new IDevice[0];

                // Reset for every device, so a type without a case below never re-registers the
                // previous iteration's driver as input.
                IDevice driver = null;
                // Первой инициализируем клавиатуру
                foreach (CashProfile.Device device in devices)
                {
                    // Keyboards go first, so the keyboard source exists before other drivers open.
                    // Example profile [K, S1, R, S2], all producing input: this loop gives [K],
                    // then the second loop inserts at the front to give [S1, K], [R, S1, K], [S2,
                    // R, S1, K].
                    driver = null;
                    if (device.DeviceType == DeviceType.Keyboard)
                    {
                        // The driver is looked up by profile type and driver name. The as-casts
                        // below pass null into the init helpers if the returned object lacks the
                        // expected interface.
                        driver = DeviceInfo.GetDriver(device.DeviceType, device.DeviceName);
                        InitKeyboard(driver as Keyboards.IKeyboard, device);

                        if (driver is IDeviceMessage)
                        {
                            AddInputDevice((IDeviceMessage)driver, device);
                        }
                    }
                }

                // Second pass over the same array. Keyboards fall to the default branch, so they
                // are not opened twice.
                foreach (CashProfile.Device device in devices)
                {
                    driver = null;
                    switch (device.DeviceType)
                    {
                        case DeviceType.Scale:
                            driver = DeviceInfo.GetDriver(device.DeviceType, device.DeviceName);
                            InitScale(driver as IScaleInput, device);
                            break;
                        case DeviceType.BankTerminal:
                            driver = DeviceInfo.GetDriver(device.DeviceType, device.DeviceName);
                            InitBankTerminal(driver as QuaneRen.Devices.BankTerminals.IBankTerminal, device);
                            break;
                        case DeviceType.FiscalPrinter:
                            driver = DeviceInfo.GetDriver(device.DeviceType, device.DeviceName);
                            InitPrinter(driver as IFiscalPrinter, device);
                            break;
                        case DeviceType.BarcodeScaner:
                            driver = DeviceInfo.GetDriver(device.DeviceType, device.DeviceName);
                            InitBarcodeScaner(driver as BarcodeScaners.IBarcodeScaner, device);
                            break;
                        case DeviceType.CardReader:
                            driver = DeviceInfo.GetDriver(device.DeviceType, device.DeviceName);
                            InitCardReader(driver as CardReaders.ICardReader, device);
                            break;
                        case DeviceType.TMKeyReader:
                            driver = DeviceInfo.GetDriver(device.DeviceType, device.DeviceName);
                            InitTMKeyReader(driver as TMKeyReaders.ITMKeyReader, device);
                            break;
                        case DeviceType.ProximityReader:
                            driver = DeviceInfo.GetDriver(device.DeviceType, device.DeviceName);
                            InitProximityReader(driver as ProximityReaders.IProximityReader, device);
                            break;
                        case DeviceType.Indicator:
                            driver = DeviceInfo.GetDriver(device.DeviceType, device.DeviceName);
                            InitIndicator(driver as IIndicator, device);
                            break;
                        case DeviceType.RemoteDevice:
                            driver = DeviceInfo.GetDriver(device.DeviceType, device.DeviceName);
                            InitRemoteDevice(driver as RemoteDevices.IRemoteDevice, device);
                            break;

                        // Covers Keyboard and any type without a case. The driver stays null and
                        // nothing is opened or registered.
                        default:
                            break;
                    }
                    // Registration happens only after the type-specific init returned normally, so
                    // a driver that failed to open is never polled.
                    if (driver is IDeviceMessage)
                    {
                        AddInputDevice((IDeviceMessage)driver, device);
                    }
                }
            }
            catch (DeviceException ex)
            {
                Log.Write(ex, this);
                // The original DeviceException is kept as the inner exception.
                throw new MPCashDeskException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Registers a driver for polling and key offering, and subscribes the shared string
        /// handler. Non-keyboard drivers go to index 0, so they are polled and offered key presses
        /// before any keyboard, in reverse registration order.
        /// </summary>
        private void AddInputDevice(IDeviceMessage driver, CashProfile.Device device)
        {
            if (device.DeviceType == DeviceType.Keyboard)
            {
                inputDevices.Add(new InputDeviceInfo(driver, device));
            }
            else
            {
                inputDevices.Insert(0, new InputDeviceInfo(driver, device));
            }
            // Every input driver shares one handler, which finds the source device by comparing
            // the sender against the registered drivers.
            driver.StringDataInputed += new StringDataInputedEventHandler(StringDataInputed);
        }

        /// <summary>
        /// Always throws MPCashDeskException whose text joins a localized warning, the friendly
        /// name and the port text with single spaces.
        /// </summary>
        private void DriverNotFound(CashProfile.Device device)
        {
            string warning = CashDeskSysStrings.GetString(1015);
            throw new MPCashDeskException(warning + " " + device.DeviceFriendlyName + " " + device.DevicePort.ToString());
        }

        /// <summary>
        /// Prints a bank terminal message that no payment claimed. The message is parsed as a text
        /// mask wrapped at the primary printer's fiscal comment line length, with no tag values,
        /// and printed as a text document on the primary printer. It throws when no primary printer
        /// is registered or a receipt is pending.
        /// </summary>
        private void bankTerminalHolder_PrintMessage(object sender, MessageEventArgs e)
        {
            TextMaskParser parser = new TextMaskParser(e.Message);
            // GetPrinterFeatures locks the printer object, so this waits while a receipt is being
            // printed on the same driver.
            parser.StringLength = PrintManager.GetPrinterFeatures(PrinterType.Primary).FiscalCommentLineLength;
            PrintManager.PrintTextDoc(parser.GetStrings(new Dictionary<string, string>()), PrinterType.Primary);
        }

        /// <summary>
        /// Re-raises a scale weight as ScaleMessage. The weight is formatted with the "F" format
        /// string under the thread's culture, sent with no sender, no piece flag and the default
        /// device value, and no subsystem list check is made.
        /// </summary>
        private void scale_WeightInputed(object sender, WeightInputedEventArgs e)
        {
            if (ScaleMessage != null)
            {
                ScaleMessage(null, new StringMessageEventArgs(e.Weight.ToString("F"), false, default(CashProfile.Device)));
            }
        }

        #endregion InputDevices

        #region OutputDevices

        /// <summary>
        /// Owns the opened indicators. Text for them goes through a queue drained by one background
        /// thread, so callers never wait on device I/O. The additional-display operations instead
        /// run synchronously on the caller's thread against indicators that report IsAddDisplay.
        /// </summary>
        public class MPIndicatorManager
        {
            /// <summary>
            /// One queued line of indicator text. It is either a plain message or a left/right pair
            /// fitted to a row width, plus the row index it targets.
            /// </summary>
            private class IndicatorMessage
            {
                private int row;
                private string leftMessage;
                private string rigthMessage;
                private string message;
                private bool useLRMessage;

                public IndicatorMessage(string message, int row)
                {
                    this.row = row;
                    this.message = message;
                    this.useLRMessage = false;
                }

                public IndicatorMessage(string leftMessage, string rigthMessage, int row)
                {
                    this.row = row;
                    this.leftMessage = leftMessage;
                    this.rigthMessage = rigthMessage;
                    this.useLRMessage = true;
                }

                public int Row
                {
                    get
                    {
                        return row;
                    }
                }

                /// <summary>
                /// In left/right mode the right part is kept whole and the left part is cut and
                /// padded so the right part ends at the row end. Example: length 20, right part 5
                /// characters, so maxLenght is 14. A 19-character left part is cut to 14, followed
                /// by 1 space, 20 in total. A 3-character left part gets 12 spaces, also 20. Plain
                /// text is returned as-is when notSubstring is true, otherwise cut to length.
                /// </summary>
                public string GetMessage(int length, bool notSubstring)
                {
                    if (useLRMessage)
                    {
                        string rightString = rigthMessage;
                        string leftString = leftMessage;
                        // One column is kept back for the separating space, so both parts never
                        // touch.
                        int maxLenght = length - rightString.Length - 1;

                        if (leftString.Length > maxLenght)
                        {
                            leftString = leftString.Substring(0, maxLenght);
                        }
                        // The pad count is maxLenght minus the left length plus one, which is at
                        // least one space after the truncation above.
                        return leftString + new string(' ', maxLenght - leftString.Length + 1) + rightString;
                    }
                    else
                    {
                        // ShowMessageExecute always passes true, so plain messages reach
                        // indicators at full length and only left/right pairs are fitted to
                        // RowLength.
                        if (notSubstring)
                        {
                            return message;
                        }
                        if (message.Length > length)
                        {
                            return message.Substring(0, length);
                        }
                        else
                        {
                            return message;
                        }
                    }
                }
            }

            /// <summary>
            /// Created by Run and ended only by StopAndClear, which aborts and joins it.
            /// </summary>
            private Thread showMessageThread;
            /// <summary>
            /// The queue doubles as the lock object for enqueueing, dequeueing and Clear.
            /// </summary>
            private Queue<IndicatorMessage> messageQueue = new Queue<IndicatorMessage>();
            private List<IIndicator> indicators = new List<IIndicator>();
            /// <summary>
            /// Set after each enqueue. Several Sets before the thread waits collapse into one
            /// signal, which is harmless because the thread drains the whole queue before it waits
            /// again.
            /// </summary>
            private AutoResetEvent showMessageEvent = new AutoResetEvent(false);
            private IDomainCommon domainCommon;

            private object synqRecInfo = new object(); 

            /// <summary>
            /// Queues a plain message for a row and returns at once. Delivery order across
            /// indicators follows queue order.
            /// </summary>
            public void ShowMessage(string message, int row)
            {
                lock (messageQueue)
                {
                    messageQueue.Enqueue(new IndicatorMessage(message, row));
                    showMessageEvent.Set();
                }
            }

            /// <summary>
            /// Turned on by AddIndicator when an opened indicator reports IsAddDisplay. While it is
            /// off, the four additional-display methods return immediately.
            /// </summary>
            private bool _isAddDisplay = false;

            /// <summary>
            /// Builds a display snapshot of the receipt and pushes it synchronously to each
            /// additional-display indicator. Each indicator call has its own try, so one failing
            /// display only logs and the rest still update.
            /// </summary>
            public void ShowAddDisplayReceiptInfo(Domain.Receipt receipt)
            {
                if (!_isAddDisplay)
                    return;

                QuaneRen.Devices.OutputDevices.ReceiptInfo info = new Devices.OutputDevices.ReceiptInfo
                {
                    IsOpen = receipt.IsOpen,
                    IsCanceled = receipt.WasCanceled,
                    IsPaymentMode = receipt.IsPaymentMode,
                    IsPrinted = receipt.IsPrinted,
                    ReceiptTypeName = receipt.ReceiptTypeName,
                    OpenTime = receipt.OpenTime,
                    ReceiptSum = receipt.ReceiptSum,
                    PaymentedSum = receipt.PaymentedSum,
                    ChangeSum = receipt.ChangeSum,
                    IsDiscountCard = receipt.ReceiptDiscount?.Client != null,
                    Payments = receipt.PrinterPaymentForPrimary
                };

                // Client balances are copied only when a discount card client is present, because
                // they are read through ReceiptDiscount.Client.
                if (info.IsDiscountCard)
                {
                    info.ClientBonusSumma = receipt.ReceiptDiscount.Client.ClientBonusSumma;
                    info.ClientSumma = receipt.ReceiptDiscount.Client.ClientSumma;
                    info.RestBonusPayment = receipt.RestBonusPayment;
                }

                // Payment copies every sale item, including cancelled ones with IsCancel set, and
                // marks the current item by ItemId. Refund copies only entries whose SelectedCount
                // is not empty. Nulabel copies every refund entry. Any other receipt type sends no
                // items and leaves Type at its default.
                switch (receipt.Type)
                {
                    case Domain.Receipt.ReceiptType.Payment:
                        info.Type = Devices.OutputDevices.ReceiptType.Receipt;

                        foreach (Domain.Receipt.ReceiptItem receiptItem in receipt.ReceiptItems)
                        {
                            info.ReceiptItems.Add(new Devices.OutputDevices.ReceiptItemInfo
                            {
                                ArticleNameForView = receiptItem.ArticleNameForView,
                                Cost = receiptItem.Cost,
                                Count = receiptItem.Count,
                                IsCancel = receiptItem.IsCancel,
                                OfferDescription = receiptItem.OfferDescription,
                                Price = receiptItem.Price,
                                TotalDiscountSum = receiptItem.TotalDiscountSum,
                                IsCurrentItem = receipt.CurrentReceiptItem?.ItemId == receiptItem.ItemId
                            });
                        }
                        break;

                    // Refund and Nulabel entries take Count for the shown quantity and never carry
                    // an offer text or a current-item mark.
                    case Domain.Receipt.ReceiptType.Refund:
                        info.Type = Devices.OutputDevices.ReceiptType.Refund;
                        foreach (Domain.Receipt.OfflineReceiptItem offlineReceiptItem in receipt.RefundReceiptItems)
                        {
                            // Refund entries with an empty SelectedCount are left off the display.
                            if (!offlineReceiptItem.SelectedCount.IsEmpty)
                            {
                                info.ReceiptItems.Add(new Devices.OutputDevices.ReceiptItemInfo
                                {
                                    ArticleNameForView = offlineReceiptItem.ArticleName,
                                    Cost = offlineReceiptItem.Cost,
                                    Count = offlineReceiptItem.Count,
                                    IsCancel = false,
                                    OfferDescription = string.Empty,
                                    Price = offlineReceiptItem.Price,
                                    TotalDiscountSum = offlineReceiptItem.TotalDiscountSum,
                                    IsCurrentItem = false
                                });
                            }
                        }
                        break;

                    // Nulabel takes every refund entry with no selection filter.
                    case Domain.Receipt.ReceiptType.Nulabel:
                        info.Type = Devices.OutputDevices.ReceiptType.NulaLabelReceipt;
                        foreach (Domain.Receipt.OfflineReceiptItem offlineReceiptItem in receipt.RefundReceiptItems)
                        {
                            info.ReceiptItems.Add(new Devices.OutputDevices.ReceiptItemInfo
                            {
                                ArticleNameForView = offlineReceiptItem.ArticleName,
                                Cost = offlineReceiptItem.Cost,
                                Count = offlineReceiptItem.Count,
                                IsCancel = false,
                                OfferDescription = string.Empty,
                                Price = offlineReceiptItem.Price,
                                TotalDiscountSum = offlineReceiptItem.TotalDiscountSum,
                                IsCurrentItem = false
                            });
                        }
                        break;
                }

                // The restaurant flag is read from the domain service singleton rather than from
                // the injected context. When the flag is off, the item list is reversed so that
                // the last added item is listed first.
                bool isPrimaryDirectOrder = CashDeskDomainService.GetUniqueInstance().CurrentCashProfile.Parameters[CashPvg.RestoranTableControl];
                if (!isPrimaryDirectOrder)
                {
                    info.ReceiptItems.Reverse();
                }

                // FindAll builds a new list, so the loop is not disturbed by changes to
                // indicators.
                foreach (IIndicator indicator in indicators.FindAll((IIndicator i) => { return i.IsAddDisplay; }))
                {
                    try
                    {
                        indicator.ShowAddDisplayReceipt(info);
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                    }
                }
            }

            /// <summary>
            /// Unlike the receipt snapshot above, there is no per-indicator try here. An exception
            /// from one display reaches the caller and skips the remaining displays.
            /// </summary>
            public void ShowAddDisplayMessage(Image image, string message)
            {
                if (!_isAddDisplay)
                    return;

                foreach (IIndicator indicator in indicators.FindAll((IIndicator i) => { return i.IsAddDisplay; }))
                {
                    indicator.ShowAddDisplayMessage(image, message);
                }
            }

            /// <summary>
            /// Closes the message on every additional display. An exception from one display
            /// reaches the caller and skips the rest.
            /// </summary>
            public void CloseAddDisplayMessage()
            {
                if (!_isAddDisplay)
                    return;

                foreach (IIndicator indicator in indicators.FindAll((IIndicator i) => { return i.IsAddDisplay; }))
                {
                    indicator.CloseAddDisplayMessage();
                }
            }

            /// <summary>
            /// Shows a QR payload with a caption on the additional displays, with the same error
            /// behaviour as the other message calls.
            /// </summary>
            public void ShowQrMessage(string qr, string message)
            {
                if (!_isAddDisplay)
                    return;

                foreach (IIndicator indicator in indicators.FindAll((IIndicator i) => { return i.IsAddDisplay; }))
                {
                    indicator.ShowAddDisplayQr(qr, message);
                }
            }

            /// <summary>
            /// Queues a left/right pair for a row, fitted to each indicator's RowLength when
            /// delivered.
            /// </summary>
            public void ShowMessage(string leftMessage, string rigthMessage, int row)
            {
                lock (messageQueue)
                {
                    messageQueue.Enqueue(new IndicatorMessage(leftMessage, rigthMessage, row));
                    showMessageEvent.Set();
                }
            }

            /// <summary>
            /// Drops every queued message and clears each indicator under the queue lock, logging
            /// per-indicator failures. A message the thread has already dequeued can still be shown
            /// after this returns.
            /// </summary>
            public void Clear()
            {
                lock (messageQueue)
                {
                    messageQueue.Clear();
                    foreach (IIndicator indicator in indicators)
                    {
                        try
                        {
                            indicator.Clear();
                        }
                        catch (Exception ex)
                        {
                            Log.Write(ex, this);
                        }
                    }
                }
            }

            /// <summary>
            /// Loads stored parameters, opens and blanks the indicator, and only then adds it to
            /// the delivery list, so queued text never targets an indicator that failed to open.
            /// DeviceException becomes MPDeviceNotConnectException.
            /// </summary>
            internal void AddIndicator(IIndicator indicator, CashProfile.Device device)
            {
                try
                {
                    CashProfile cashProfile = domainCommon.CurrentCashProfile;
                    indicator.Parameters = cashProfile.Devices.GetDeviceParameters(device.IdDevice, indicator.Parameters);
                    indicator.Open(device.DevicePort);
                    indicator.Clear();
                    indicators.Add(indicator);
                    if (indicator.IsAddDisplay)
                    {
                        _isAddDisplay = true;
                    }
                }
                catch (DeviceException ex)
                {
                    Log.Write(ex, this);
                    string message = string.Format(CashDeskSysStrings.GetString(1029), device.DeviceFriendlyName, ex.Message);
                    throw new MPDeviceNotConnectException(message);
                }
            }

            /// <summary>
            /// Stops and joins the delivery thread before emptying the lists, so nothing is
            /// mid-delivery when they are cleared. The indicator drivers are not closed here.
            /// </summary>
            internal void StopAndClear()
            {
                if (showMessageThread != null)
                {
                    showMessageThread.Abort();
                    showMessageThread.Join();
                    showMessageThread = null;
                }
                indicators.Clear();
                messageQueue.Clear();
            }

            /// <summary>
            /// Starts the delivery thread only if none exists. Repeated calls are harmless until
            /// StopAndClear resets the field.
            /// </summary>
            internal void Run()
            {
                if (showMessageThread == null)
                {
                    showMessageThread = new Thread(new ThreadStart(ShowMessageExecute));
                    showMessageThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                    showMessageThread.IsBackground = true;
                    showMessageThread.Start();
                }
            }

            /// <summary>
            /// Stores the context that AddIndicator uses to read device parameters.
            /// </summary>
            internal void Init(IDomainCommon domainCommon)
            {
                this.domainCommon = domainCommon;
            }

            /// <summary>
            /// Takes one message at a time under the queue lock but writes to the devices outside
            /// it, so producers are never blocked by slow indicator I/O. When the queue is empty it
            /// waits for the next Set.
            /// </summary>
            private void ShowMessageExecute()
            {
                IndicatorMessage indicatorMessage = null;
                while (true)
                {
                    lock (messageQueue)
                    {
                        if (messageQueue.Count > 0)
                        {
                            indicatorMessage = messageQueue.Dequeue();
                        }
                    }
                    if (indicatorMessage != null)
                    {
                        foreach (IIndicator indicator in indicators)
                        {
                            try
                            {
                                // Every indicator receives the same message fitted to its own
                                // RowLength. A failing indicator is logged and skipped for this
                                // message only.
                                indicator.ShowMessage(indicatorMessage.GetMessage(indicator.RowLength, true), indicatorMessage.Row);
                            }
                            catch (Exception ex)
                            {
                                Log.Write(ex, this);
                            }
                        }
                        // Cleared after delivery, so the next pass checks the queue again instead
                        // of resending this message.
                        indicatorMessage = null;
                    }
                    else
                    {
                        showMessageEvent.WaitOne();
                    }
                }
            }
        }

        /// <summary>
        /// Maps each PrinterType role to an opened fiscal printer driver and serializes access by
        /// locking the driver object. Print hands a receipt to a worker thread. While
        /// receiptForPrint is set, primary-printer operations that check it are refused. Item
        /// display updates go through a buffer drained by a thread started when the primary printer
        /// opens.
        /// </summary>
        public class MPPrintManager : IPrintManager
        {
            /// <summary>
            /// One pending display update for the primary printer: item name, count, cost and
            /// running receipt sum.
            /// </summary>
            private struct ItemInfo
            {
                public string itemName;
                public QuaneRen.Globals.Units.Quantity itemCount;
                public QuaneRen.Globals.Units.Money itemCost;
                public QuaneRen.Globals.Units.Money recSum;

                public ItemInfo(string itemName, QuaneRen.Globals.Units.Quantity itemCount, QuaneRen.Globals.Units.Money itemCost, QuaneRen.Globals.Units.Money recSum)
                {
                    this.itemName = itemName;
                    this.itemCount = itemCount;
                    this.itemCost = itemCost;
                    this.recSum = recSum;
                }
            }

            /// <summary>
            /// One driver can be the value for several roles. OpenPrinter runs only when the driver
            /// is not yet present as any value.
            /// </summary>
            private Dictionary<PrinterType, IFiscalPrinter> printers = new Dictionary<PrinterType, IFiscalPrinter>();

            /// <summary>
            /// Kept separately from the map for the worker and display threads. It is set only when
            /// a driver is registered for the Primary role.
            /// </summary>
            private IFiscalPrinter primaryPrinter;

            private Thread thread;

            // Тоже какбе нить )))
            private Thread showItemThread;
            /// <summary>
            /// FIFO of ItemInfo values, guarded by its own lock, filled by ShowItemInfo and drained
            /// by ShowItemExecute.
            /// </summary>
            private ArrayList itemInfoBuffer = new ArrayList();
            private AutoResetEvent showItemEvent = new AutoResetEvent(false);

            /// <summary>
            /// Busy marker. It is non-null from the moment Print accepts a receipt until Execute's
            /// finally clears it, and primary-printer operations check it to refuse concurrent use.
            /// </summary>
            private Domain.IReceiptPrint receiptForPrint;
            private IDomainCommon domainCommon;

            internal MPPrintManager()
            {
            }

            /// <summary>
            /// Stores the context used to read profile parameters when printers open and when cash
            /// operations pick a device.
            /// </summary>
            internal void Init(IDomainCommon domainCommon)
            {
                this.domainCommon = domainCommon;
            }

            /// <summary>
            /// Opens a driver on its first registration only, then maps it to the role, replacing
            /// any driver already mapped there. The isPrimary flag passed to OpenPrinter depends on
            /// the role of that first registration.
            /// </summary>
            internal void Init(IFiscalPrinter printer, CashProfile.Device device, PrinterType printerType)
            {
                if (!printers.ContainsValue(printer))
                {
                    OpenPrinter(printer, device, printerType == PrinterType.Primary);
                }

                if (printers.ContainsKey(printerType))
                {
                    printers[printerType] = printer;
                }
                else
                {
                    printers.Add(printerType, printer);
                }

                // A later Primary registration also replaces the field used by the worker and
                // display threads.
                if (printerType == PrinterType.Primary)
                {
                    primaryPrinter = printer;
                }
            }

            /// <summary>
            /// Synchronized locks this manager instance. The OrderPrinter getter itself throws the
            /// same localized error when no order printer is mapped. Reset, SetOrder and BillOrder
            /// run in that order on the order printer.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void PrintOrder(PrinterOrderInfo orderInfo)
            {
                if (OrderPrinter == null)
                {
                    throw new MPCashDeskException(CashDeskSysStrings.GetString(1134));
                }

                OrderPrinter.Reset(false);
                OrderPrinter.SetOrder(orderInfo);
                OrderPrinter.BillOrder(orderInfo.OrderNum);
            }

            /// <summary>
            /// Holds this manager's lock and then the driver lock. When the role maps to the
            /// primary driver, it waits for any running receipt because Execute holds that driver
            /// lock.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void PrintTempalte(TemplatePrintInfo.ITemplatePrintInfo printDoc, PrinterType printerType)
            {
                var printer = GetPrinter(printerType);

                lock (printer)
                {
                    printer.Reset(false);
                    printer.PrintTemplate(printDoc);
                }
            }

            /// <summary>
            /// Accepts one receipt at a time and returns immediately. Results come back through the
            /// receipt object. Synchronized makes the busy check and the assignment atomic, so two
            /// callers cannot both pass it.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void Print(Domain.IReceiptPrint receipt)
            {
                if (primaryPrinter == null)
                {
                    throw new MPCashDeskException(CashDeskSysStrings.GetString(1132));
                }

                if (receiptForPrint != null)
                {
                    throw new MPCashDeskException(CashDeskSysStrings.GetString(1034));
                }

                // Assigned before the thread starts, so Execute always sees this receipt.
                receiptForPrint = receipt;
                thread = new Thread(new ThreadStart(Execute));
                thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                thread.IsBackground = true;
                thread.Start();
            }

            /// <summary>
            /// Queues a display update and returns. The display thread shows it only if the primary
            /// printer is idle at that moment.
            /// </summary>
            public void ShowItemInfo(string itemName, QuaneRen.Globals.Units.Quantity itemCount, QuaneRen.Globals.Units.Money itemCost, QuaneRen.Globals.Units.Money recSum)
            {
                if (primaryPrinter == null)
                {
                    throw new MPCashDeskException(CashDeskSysStrings.GetString(1132));
                }

                lock (itemInfoBuffer)
                {
                    itemInfoBuffer.Add(new ItemInfo(itemName, itemCount, itemCost, recSum));
                    showItemEvent.Set();
                }
            }

            /// <summary>
            /// Hands out the primary driver for direct use, refusing while no primary is mapped or
            /// a receipt is pending. Pending display updates are discarded first so they cannot
            /// interleave with the caller's commands. The lock covers only that step, not the
            /// caller's later use.
            /// </summary>
            public IFiscalPrinter PrimaryPrinter
            {
                get
                {
                    if (!printers.ContainsKey(PrinterType.Primary))
                    {
                        throw new MPCashDeskException(CashDeskSysStrings.GetString(1132));
                    }
                    if (receiptForPrint != null)
                    {
                        throw new MPCashDeskException(CashDeskSysStrings.GetString(1034));
                    }

                    lock (printers[PrinterType.Primary])
                    {
                        ResetItemInfoBuffer();

                        return printers[PrinterType.Primary];
                    }
                }
            }


            /// <summary>
            /// Reads the features under the driver lock, so it waits while a receipt prints on the
            /// same driver.
            /// </summary>
            public PrinterFeatures GetPrinterFeatures(PrinterType printerType)
            {
                var printer = GetPrinter(printerType);

                lock (printer)
                {
                    return printer.Features;
                }
            }

            #region TextDoc

            /// <summary>
            /// Resets each mapped driver and sets the cashier name on it. A driver mapped to two
            /// roles is handled twice. There is no busy check or lock here.
            /// </summary>
            public void SetCashierName(string cashierName)
            {
                foreach (IFiscalPrinter printer in printers.Values)
                {
                    printer.Reset(false);
                    printer.CashierName = cashierName;
                }
            }

            /// <summary>
            /// Treats a successful read of LastRecNum from the primary printer as available. Any
            /// exception, including a missing primary printer, gives false.
            /// </summary>
            public bool CheckPrinterAvailability()
            {
                try
                {
                    string lastRecNum = GetPrinter(PrinterType.Primary).LastRecNum;
                    return true;
                }
                catch (Exception)
                {
                }
                return false;
            }

            /// <summary>
            /// Prints only the barcode, with no text lines, on the primary printer.
            /// </summary>
            public void PrintBarcode(string barcode)
            {
                PrintBarcode(barcode, (IEnumerable<string>)null, PrinterType.Primary);
            }

            /// <summary>
            /// Prints optional text lines followed by a barcode as one text document under the
            /// driver lock. The pending-receipt refusal applies only when the Primary role is
            /// requested.
            /// </summary>
            public void PrintBarcode(string barcode, IEnumerable<string> lines, PrinterType printerType)
            {
                var printer = GetPrinter(printerType);

                lock (printer)
                {
                    if (printerType == PrinterType.Primary && receiptForPrint != null)
                    {
                        throw new MPCashDeskException(CashDeskSysStrings.GetString(1034));
                    }

                    printer.Reset(false);
                    printer.BeginTextDoc();
                    if (lines != null)
                    {
                        foreach (string line in lines)
                        {
                            printer.PrintTextLine(line);
                        }
                    }
                    printer.PrintBarcode(barcode);
                    printer.EndReceipt();
                }
            }

            /// <summary>
            /// Prints the given lines as one text document under the driver lock. Like
            /// PrintBarcode, it refuses only Primary requests while a receipt is pending.
            /// </summary>
            public void PrintTextDoc(string[] document, PrinterType printerType)
            {
                var printer = GetPrinter(printerType);

                lock (printer)
                {
                    if (printerType == PrinterType.Primary && receiptForPrint != null)
                    {
                        throw new MPCashDeskException(CashDeskSysStrings.GetString(1034));
                    }

                    printer.Reset(false);
                    printer.BeginTextDoc();
                    foreach (string line in document)
                    {
                        printer.PrintTextLine(line);
                    }
                    printer.EndReceipt();
                }
            }

            #endregion TextDoc

            /// <summary>
            /// The report goes to the primary printer through the PrimaryPrinter getter, so it is
            /// refused while a receipt is pending and it discards pending display updates.
            /// </summary>
            public void PrintUserReport(int reportId, object parameters)
            {
                if (printers.ContainsKey(PrinterType.Order))
                {
                    OrderPrinter.Reset(false); // Здесь не важно на каком принтере, поэтому стоит системный
                }

                PrimaryPrinter.PrintExtReport(reportId, parameters);
            }

            /// <summary>
            /// The profile flag routes the drawer to the secondary printer. The SecondaryPrinter
            /// getter throws when none is mapped, with no fallback to the primary.
            /// </summary>
            public void OpenDrawer()
            {
                if (domainCommon.CurrentCashProfile.Parameters[CashPvg.BalanceDeviceForOpenDrawer] == true)
                {
                    SecondaryPrinter.OpenDrawer();
                    return;
                }
                PrimaryPrinter.OpenDrawer();
            }

            /// <summary>
            /// The cash-in/out flag selects the secondary printer, otherwise the primary printer.
            /// The currency defaults of 0 and -1 are passed on unchanged.
            /// </summary>
            public void CashOut(QuaneRen.Globals.Units.Money sum, decimal currencySum = 0, int currencyId = -1)
            {
                if (domainCommon.CurrentCashProfile.Parameters[CashPvg.BalanceDeviceForCashInOut] == true)
                {
                    SecondaryPrinter.CashOut(sum, currencySum, currencyId);
                    return;
                }
                PrimaryPrinter.CashOut(sum, currencySum, currencyId);
            }

            /// <summary>
            /// Routed by the same cash-in/out flag as CashIn and CashOut.
            /// </summary>
            public void CreateClientWithdraw(QuaneRen.Globals.Units.Money sum)
            {
                if (domainCommon.CurrentCashProfile.Parameters[CashPvg.BalanceDeviceForCashInOut] == true)
                {
                    SecondaryPrinter.CreateClientWithdraw(sum);
                    return;
                }
                PrimaryPrinter.CreateClientWithdraw(sum);
            }

            /// <summary>
            /// Routed like CashOut. The primary path goes through PrimaryPrinter, so it is refused
            /// while a receipt is pending.
            /// </summary>
            public void CashIn(QuaneRen.Globals.Units.Money sum, decimal currencySum = 0, int currencyId = -1)
            {
                if (domainCommon.CurrentCashProfile.Parameters[CashPvg.BalanceDeviceForCashInOut] == true)
                {
                    SecondaryPrinter.CashIn(sum, currencySum, currencyId);
                    return;
                }
                PrimaryPrinter.CashIn(sum, currencySum, currencyId);
            }

            #region Private members

            /// <summary>
            /// Throws a localized error when no secondary printer is mapped. Unlike PrimaryPrinter,
            /// it takes no lock and makes no pending-receipt check.
            /// </summary>
            private IFiscalPrinter SecondaryPrinter
            {
                get
                {
                    if (!printers.ContainsKey(PrinterType.Secondary))
                    {
                        throw new MPCashDeskException(CashDeskSysStrings.GetString(1133));
                    }
                    return printers[PrinterType.Secondary];
                }
            }

            /// <summary>
            /// Throws a localized error when no order printer is mapped, and otherwise returns it
            /// with no lock or busy check.
            /// </summary>
            public IFiscalPrinter OrderPrinter
            {
                get
                {
                    if (!printers.ContainsKey(PrinterType.Order))
                    {
                        throw new MPCashDeskException(CashDeskSysStrings.GetString(1134));
                    }
                    return printers[PrinterType.Order];
                }
            }

            /// <summary>
            /// Throws a localized error when no ticket printer is mapped.
            /// </summary>
            private IFiscalPrinter TicketPrinter
            {
                get
                {
                    if (!printers.ContainsKey(PrinterType.Ticket))
                    {
                        throw new MPCashDeskException(CashDeskSysStrings.GetString(1169));
                    }
                    return printers[PrinterType.Ticket];
                }
            }

            /// <summary>
            /// Throws a localized error when no message printer is mapped.
            /// </summary>
            public IFiscalPrinter MessagePrinter
            {
                get
                {
                    if (!printers.ContainsKey(PrinterType.Message))
                    {
                        throw new MPCashDeskException(CashDeskSysStrings.GetString(1184));
                    }
                    return printers[PrinterType.Message];
                }
            }

            /// <summary>
            /// Returns the mapped driver or throws the missing-printer message for that role, with
            /// a general message for any other enum value.
            /// </summary>
            private IFiscalPrinter GetPrinter(PrinterType printerType)
            {
                if (!printers.ContainsKey(printerType))
                {
                    switch (printerType)
                    {
                        case PrinterType.Ticket:
                            throw new MPCashDeskException(CashDeskSysStrings.GetString(1169));

                        case PrinterType.Message:
                            throw new MPCashDeskException(CashDeskSysStrings.GetString(1184));

                        case PrinterType.Order:
                            throw new MPCashDeskException(CashDeskSysStrings.GetString(1134));

                        case PrinterType.Primary:
                            throw new MPCashDeskException(CashDeskSysStrings.GetString(1132));

                        case PrinterType.Secondary:
                            throw new MPCashDeskException(CashDeskSysStrings.GetString(1133));

                        default:
                            throw new MPCashDeskException(CashDeskSysStrings.GetString(1131));
                    }
                }
                return printers[printerType];
            }

            /// <summary>
            /// Opens and configures one printer. It builds the option flags from the profile,
            /// applies stored parameters, then runs Open, Reset and ClearDisplay. For the primary
            /// printer it also captures features, checks currency support, syncs payment types and
            /// starts the display thread before Init. Then come currency sync for the primary and
            /// the logo.
            /// </summary>
            private void OpenPrinter(IFiscalPrinter printer, CashProfile.Device device, bool isPrimary)
            {
                try
                {
                    CashProfile cashProfile = domainCommon.CurrentCashProfile;
                    // Flags are combined with bitwise OR, one profile switch per flag, starting
                    // from None.
                    PrinterOptions options = PrinterOptions.None;
                    if (cashProfile.Parameters[CashPvg.UseOnlyFirstWordOfOfferName])
                    {
                        options |= PrinterOptions.OnlyFirstWordOfOfferName;
                    }
                    if (cashProfile.Parameters[CashPvg.PrintBarcodeInHeader])
                    {
                        options |= PrinterOptions.PrintBarcodeInHeader;
                    }
                    if (cashProfile.Parameters[CashPvg.CutFilter])
                    {
                        options |= PrinterOptions.CutFilter;
                    }
                    if (cashProfile.Parameters[CashPvg.DiscountForReceiptType9])
                    {
                        options |= PrinterOptions.DiscountForReceiptType9;
                    }
                    if (cashProfile.Parameters[CashPvg.DiscountForReceiptType10])
                    {
                        options |= PrinterOptions.DiscountForReceiptType10;
                    }
                    // Currency mode in the profile switches on the AnnuliateForNegativeSale
                    // option.
                    if (cashProfile.Parameters[CashPvg.UseCurrencyMode])
                    {
                        options |= PrinterOptions.AnnuliateForNegativeSale;
                    }
                    if (cashProfile.Parameters[CashPvg.PrintMarkingCodes])
                    {
                        options |= PrinterOptions.PrintMarkingCodes;
                    }
                    if (cashProfile.Parameters[CashPvg.PrintInOrderPrinter])
                    {
                        options |= PrinterOptions.PrintInOrderPrinter;
                    }
                    if (cashProfile.Parameters[CashPvg.PrintInOrderPrinterPrimaryMode])
                    {
                        options |= PrinterOptions.PrintInOrderPrinterPrimary;
                    }
                    if (cashProfile.Parameters[CashPvg.PrintMessageInReceiptPrinterFromDataService])
                    {
                        options |= PrinterOptions.PrintMessageInReceiptPrinterFromDataService;
                    }
                    if (cashProfile.Parameters[CashPvg.PrintExtMarkingCodes])
                    {
                        options |= PrinterOptions.PrintExtMarkingCodes;
                    }
                    if (cashProfile.Parameters[CashPvg.PrintWarningMarkingArticleMembers])
                    {
                        options |= PrinterOptions.PrintWarningMarkingArticleMembers;
                    }
                    if (cashProfile.Parameters[CashPvg.PrintWarningMarkingArticleMembersForced])
                    {
                        options |= PrinterOptions.PrintWarningMarkingArticleMembersForced;
                    }
                    if (cashProfile.Parameters[CashPvg.PrintMarkingArticleMembersInfo])
                    {
                        options |= PrinterOptions.PrintMarkingArticleMembersInfo;
                    }
                    // The same restaurant condition that InitDevices validates and
                    // PrintPrimaryReceipt uses for the receipt barcode.
                    if (cashProfile.Parameters[CashPvg.RestoranTableControl] && !cashProfile.Parameters[CashPvg.PrintInOrderPrinterPrimary])
                    {
                        options |= PrinterOptions.UseToControlTable;
                    }
                    if (cashProfile.Parameters[CashPvg.SuppressPrintingClientInfoOnAddDisplay])
                    {
                        options |= PrinterOptions.SuppressPrintingClientInfoOnAddDisplay;
                    }

                    printer.Parameters = cashProfile.Devices.GetDeviceParameters(device.IdDevice, printer.Parameters);
                    printer.Open(device.DevicePort);
                    printer.Reset(false);
                    printer.ClearDisplay();
                    if (isPrimary)
                    {
                        // Features must be in the profile before SynchronizationPaymentTypes runs
                        // below, because that method reads them from the profile, not from the
                        // printer.
                        cashProfile.PrinterFeatures = printer.Features;

                        // Currency mode requires a multi-currency printer. Otherwise
                        // MPDomainException propagates before the display thread starts and before
                        // Init.
                        if (!cashProfile.PrinterFeatures.IsMultyCurrency && cashProfile.Parameters[CashPvg.UseCurrencyMode])
                        {
                            throw new MPDomainException(CashDeskSysStrings.GetString(1208));
                        }

                        SynchronizationPaymentTypes(printer);

                        // The item display thread starts only for a primary printer, and only
                        // after the feature and payment type steps succeeded.
                        showItemThread = new Thread(new ThreadStart(ShowItemExecute));
                        showItemThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                        showItemThread.IsBackground = true;
                        showItemThread.Start();
                    }
                    // Header and footer texts, the non-fiscal receipt numbers and the option flags
                    // are applied after opening and after the primary-only checks.
                    printer.Init(
                        cashProfile.Parameters.ReceiptHeader,
                        cashProfile.Parameters.ReceiptFooter,
                        cashProfile.Parameters.ReceiptFirstHeader,
                        cashProfile.Parameters.ReceiptEndFooter,
                        cashProfile.Parameters.ReceiptNumberForNoFiscalReceipt,
                        cashProfile.Parameters.ReceiptNumberForNoFiscalRefundReceipt,
                        options);

                    // Currency sync follows Init for the primary printer only.
                    if (isPrimary)
                    {
                        SynchronizationCurrency(printer);
                    }

                    // Logo failures are only logged. A profile without a logo explicitly clears
                    // the printer logo, and an existing image is copied into a new Bitmap first.
                    try
                    {
                        Image logo = cashProfile.Parameters.GetImageParameter(CashBPvg.Logo);

                        if (logo != null)
                            printer.SetLogo(new Bitmap(logo));
                        else
                            printer.SetLogo(null);
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, null);
                    }
                }
                catch (Session24HoursException ex)
                {
                    Log.Write(ex, this);
                }
                catch (DeviceException ex)
                {
                    Log.Write(ex, this);
                    string message = string.Format(CashDeskSysStrings.GetString(1029), device.DeviceFriendlyName, ex.Message);
                    throw new MPDeviceNotConnectException(message);
                }
            }

            #region СИНХРОНИЗАЦИЯ ПРИНТЕРА С CASHPROFILE
            /// <summary>
            /// Does nothing unless the stored primary features allow setting payment types.
            /// Configured names map PaymentType5, 6, 7, 1, 0 and 3 to Card, Check, Credit,
            /// CashCurrency, Cash and NonDepreciableMaterial. Empty names are skipped, and names
            /// are sent only if at least one exists.
            /// </summary>
            public void SynchronizationPaymentTypes(IFiscalPrinter printer)
            {
                CashProfile currentCashProfile = domainCommon.CurrentCashProfile;

                if (!currentCashProfile.PrinterFeatures.SetPaymentTypes)
                    return;

                Dictionary<QuaneRen.Devices.Printers.PaymentType, string> paymentTypes = new Dictionary<QuaneRen.Devices.Printers.PaymentType, string>();
                Dictionary<QuaneRen.Devices.Printers.PaymentType, bool> allowedPaymentTypes = new Dictionary<QuaneRen.Devices.Printers.PaymentType, bool>();

                string paymentType = currentCashProfile.Parameters.GetStringParameter(CashSPvg.PaymentType5);
                if (!string.IsNullOrEmpty(paymentType)) { paymentTypes.Add(QuaneRen.Devices.Printers.PaymentType.Card, paymentType); }

                paymentType = currentCashProfile.Parameters.GetStringParameter(CashSPvg.PaymentType6);
                if (!string.IsNullOrEmpty(paymentType)) { paymentTypes.Add(QuaneRen.Devices.Printers.PaymentType.Check, paymentType); }

                paymentType = currentCashProfile.Parameters.GetStringParameter(CashSPvg.PaymentType7);
                if (!string.IsNullOrEmpty(paymentType)) { paymentTypes.Add(QuaneRen.Devices.Printers.PaymentType.Credit, paymentType); }

                paymentType = currentCashProfile.Parameters.GetStringParameter(CashSPvg.PaymentType1);
                if (!string.IsNullOrEmpty(paymentType)) { paymentTypes.Add(QuaneRen.Devices.Printers.PaymentType.CashCurrency, paymentType); }

                paymentType = currentCashProfile.Parameters.GetStringParameter(CashSPvg.PaymentType0);
                if (!string.IsNullOrEmpty(paymentType)) { paymentTypes.Add(QuaneRen.Devices.Printers.PaymentType.Cash, paymentType); }

                paymentType = currentCashProfile.Parameters.GetStringParameter(CashSPvg.PaymentType3);
                if (!string.IsNullOrEmpty(paymentType)) { paymentTypes.Add(QuaneRen.Devices.Printers.PaymentType.NonDepreciableMaterial, paymentType); }

                //ДОПЛАТА ТИПОВ ОПЛАТИ
                allowedPaymentTypes.Add(QuaneRen.Devices.Printers.PaymentType.Card, currentCashProfile.Parameters.GetNumberParameter(CashPvg.Type5Payment) == 1);
                allowedPaymentTypes.Add(QuaneRen.Devices.Printers.PaymentType.Check, currentCashProfile.Parameters.GetNumberParameter(CashPvg.Type6Payment) == 1);
                allowedPaymentTypes.Add(QuaneRen.Devices.Printers.PaymentType.Credit, currentCashProfile.Parameters.GetNumberParameter(CashPvg.Type7Payment) == 1);
                allowedPaymentTypes.Add(QuaneRen.Devices.Printers.PaymentType.CashCurrency, currentCashProfile.Parameters.GetNumberParameter(CashPvg.Type1Payment) == 1);
                allowedPaymentTypes.Add(QuaneRen.Devices.Printers.PaymentType.NonDepreciableMaterial, currentCashProfile.Parameters.GetNumberParameter(CashPvg.Type3Payment) == 1);

                if (paymentTypes.Count > 0)
                {
                    printer.SetPaymentTypes(paymentTypes);
                }

                // The allowed-type map is sent even when no names were configured.
                printer.SetAdditionalPayment(allowedPaymentTypes);
            }

            #endregion

            /// <summary>
            /// Opens a receipt on the given printer and prints everything up to the totals, leaving
            /// EndReceipt to the caller. The branch is chosen by receiptForPrint.Type, not by the
            /// receiptType argument, and a type without a branch leaves the printer only reset.
            /// </summary>
            private void BeginReceipt(IFiscalPrinter printer, ReceiptType receiptType,
                Domain.Receipt.ReceiptItem[] salesItems, Domain.Receipt.OfflineReceiptItem[] refundItems,
                QuaneRen.Globals.Units.Money receiptDiscountSum, string[] bottomReceiptComment,
                Domain.NoFiscalPosition[] noFiscalPositions, string unc)
            {
                int noFiscalNum = 0;
                // Bank terminal client slips are wrapped to the printer's text document line
                // width.
                int lineLenght = printer.Features.TextDocLineLength;
                CashProfile cashProfile = domainCommon.CurrentCashProfile;

                List<string[]> messages = new List<string[]>();
                // All slips are parsed before the printer is touched, so a mask error surfaces
                // before any receipt is opened.
                foreach (MessageInfo messageInfo in receiptForPrint.BankTerminalClientSlips)
                {
                    TextMaskParser parser = new TextMaskParser(messageInfo.Mask, lineLenght);
                    messages.Add(parser.GetStrings(messageInfo.Tags));
                }

                printer.Reset(false);
                switch (receiptForPrint.Type)
                {
                    case Domain.Receipt.ReceiptType.Payment:
                        // For a sale, the fifth argument is empty and the unc argument is passed
                        // last.
                        printer.BeginReceipt(
                            receiptType,
                            cashProfile.CashDeskId,
                            receiptForPrint.SystemNumber,
                            receiptForPrint.Comment,
                            "",
                            unc);

                        // PCS printers take each parsed slip as a block inside the receipt. Other
                        // printers receive the slip lines one text line at a time.
                        if (printer is IPcsFiscalPrinter)
                        {
                            foreach (string[] lines in messages)
                            {
                                ((IPcsFiscalPrinter)printer).AddTextInReceipt(lines);
                            }
                        }
                        else
                        {
                            foreach (string[] lines in messages)
                            {
                                foreach (string line in lines)
                                {
                                    printer.PrintTextLine(line);
                                }
                            }
                        }
                        foreach (Domain.Receipt.ReceiptItem item in salesItems)
                        {
                            // The first matching rule wins, in order: marking-code entry needed,
                            // service, advance, local code, GTIN, else Sales. Example: an item
                            // with both a local code and a GTIN becomes LocalCode, and a service
                            // item that needs marking entry becomes ArtikulOrLocalCode.
                            ReceiptItemType itemType = ReceiptItemType.Sales;
                            if (item.NeedSiEnter || item.NeedUkzEnter || item.NeedSiOrUkzEnter)
                                itemType = ReceiptItemType.ArtikulOrLocalCode;
                            else if (item.IsService)
                                itemType = ReceiptItemType.Service;
                            else if (item.IsAvansItem)
                                itemType = ReceiptItemType.AvansItem;
                            else if (!string.IsNullOrEmpty(item.LocalCode))
                                itemType = ReceiptItemType.LocalCode;
                            else if (!string.IsNullOrEmpty(item.Gtin))
                                itemType = ReceiptItemType.Gtin;

                            // Department id 0 is sent as null, meaning no department.
                            int? departmentCode = item.DepartmentId == 0 ? (int?)null : item.DepartmentId;
                            printer.PrintReceiptItem(new PrinterReceiptItem()
                            {
                                ArtCode = item.ArticleCode,
                                ArtName = item.ShortArticleName,
                                UnitPrice = item.Price,
                                Count = item.Count,
                                UnitName = item.UnitName,
                                Cost = item.Cost,
                                OfferName = item.OfferDescription,
                                Discount = item.OfferSum,
                                RecDiscount = item.ReceiptDiscountSum,
                                TaxGrp = item.Tax,
                                ArtNum = item.SystemArticleCode,
                                Cancelled = item.IsCancel,
                                BarCode = item.BarCode,
                                Gtin = item.Gtin,
                                PackName = item.CurrentPackage.PackName,
                                ItemType = itemType,
                                DepartmenCode = departmentCode,
                                Si = item.Si,
                                Ukz = item.Ukz,
                                LocalCode = item.LocalCode,
                                Id = item.ItemId
                            });
                        }

                        // Non-fiscal positions are numbered from 0 by noFiscalNum. Sale items keep
                        // their own ItemId. Example: two positions get Ids 0 and 1.
                        if (noFiscalPositions != null)
                        {
                            foreach (Domain.NoFiscalPosition noFiscalPosition in noFiscalPositions)
                            {
                                printer.PrintReceiptItem(new PrinterReceiptItem()
                                {
                                    ArtCode = noFiscalPosition.ArticleCode,
                                    ArtName = noFiscalPosition.ShortArticleName,
                                    UnitPrice = noFiscalPosition.Price,
                                    Count = noFiscalPosition.Count,
                                    UnitName = noFiscalPosition.UnitName,
                                    Cost = noFiscalPosition.Cost,
                                    OfferName = noFiscalPosition.OfferDescription,
                                    Discount = noFiscalPosition.OfferSum,
                                    RecDiscount = noFiscalPosition.ReceiptDiscountSum,
                                    TaxGrp = noFiscalPosition.Tax,
                                    ArtNum = noFiscalPosition.SystemArticleCode,
                                    Cancelled = false,
                                    Id = noFiscalNum++
                                });
                            }
                        }

                        // A receipt-level discount line is added only when the sum differs from
                        // zero.
                        if (receiptDiscountSum != new QuaneRen.Globals.Units.Money(0))
                        {
                            printer.PrintRecDiscount(receiptDiscountSum, "");
                        }
                        printer.PrintBottomComment(bottomReceiptComment);
                        // The bottom barcode depends on a profile switch and uses the receipt's
                        // own barcode.
                        if (cashProfile.Parameters[CashPvg.PrintBarcodeInBottom])
                        {
                            printer.PrintBarcode(receiptForPrint.ReceiptBarcode);
                        }
                        break;

                    // For a refund, the refund reason takes the fifth argument and the receipt
                    // barcode is sent last in place of the unc argument.
                    case Domain.Receipt.ReceiptType.Refund:
                        printer.BeginReceipt(
                            receiptType,
                            cashProfile.CashDeskId,
                            receiptForPrint.SystemNumber,
                            receiptForPrint.Comment,
                            receiptForPrint.RefundReasonReceipt,
                            receiptForPrint.ReceiptBarcode);

                        if (printer is IPcsFiscalPrinter)
                        {
                            foreach (string[] lines in messages)
                            {
                                ((IPcsFiscalPrinter)printer).AddTextInReceipt(lines);
                            }
                        }
                        else
                        {
                            foreach (string[] lines in messages)
                            {
                                foreach (string line in lines)
                                {
                                    printer.PrintTextLine(line);
                                }
                            }
                        }

                        // Refund entries use SelectedCount for the count and TotalDiscountSum as
                        // the item discount, with no receipt discount. Ids come from the running
                        // counter. Example: three refund entries then two positions give Ids 0 to
                        // 4.
                        foreach (Domain.Receipt.OfflineReceiptItem item in refundItems)
                        {
                            ReceiptItemType itemType = ReceiptItemType.Sales;
                            if (item.IsNeedSi || item.IsNeedUkz || item.IsNeedSiOrUkz)
                                itemType = ReceiptItemType.ArtikulOrLocalCode;
                            else if (item.IsService)
                                itemType = ReceiptItemType.Service;
                            else if (item.IsAvansItem)
                                itemType = ReceiptItemType.AvansItem;
                            else if (!string.IsNullOrEmpty(item.LocalCode))
                                itemType = ReceiptItemType.LocalCode;
                            else if (!string.IsNullOrEmpty(item.Gtin))
                                itemType = ReceiptItemType.Gtin;

                            int? departmentCode = item.DepartmentId == 0 ? (int?)null : item.DepartmentId;
                            printer.PrintReceiptItem(new PrinterReceiptItem()
                            {
                                ArtCode = item.ArticleCode,
                                ArtName = item.ShortArticleName,
                                UnitPrice = item.Price,
                                Count = item.SelectedCount,
                                UnitName = item.UnitName,
                                Cost = item.Cost,
                                OfferName = "",
                                Discount = item.TotalDiscountSum,
                                RecDiscount = new QuaneRen.Globals.Units.Money(0),
                                TaxGrp = item.Tax,
                                ArtNum = item.SystemArticleCode,
                                Cancelled = false,
                                BarCode = item.BarCode,
                                Gtin = item.Gtin,
                                PackName = item.PackName,
                                ItemType = itemType,
                                DepartmenCode = departmentCode,
                                Ukz = item.Ukz,
                                Si = item.Si,
                                LocalCode = item.LocalCode,
                                Id = noFiscalNum++
                            });
                        }

                        // The refund branch ends after the positions, with no receipt discount,
                        // bottom comment or barcode steps.
                        if (noFiscalPositions != null)
                        {
                            foreach (Domain.NoFiscalPosition noFiscalPosition in noFiscalPositions)
                            {
                                printer.PrintReceiptItem(new PrinterReceiptItem()
                                {
                                    ArtCode = noFiscalPosition.ArticleCode,
                                    ArtName = noFiscalPosition.ShortArticleName,
                                    UnitPrice = noFiscalPosition.Price,
                                    Count = noFiscalPosition.Count,
                                    UnitName = noFiscalPosition.UnitName,
                                    Cost = noFiscalPosition.Cost,
                                    OfferName = "",
                                    Discount = noFiscalPosition.OfferSum,
                                    RecDiscount = noFiscalPosition.ReceiptDiscountSum,
                                    TaxGrp = noFiscalPosition.Tax,
                                    ArtNum = noFiscalPosition.SystemArticleCode,
                                    Cancelled = false,
                                    Id = noFiscalNum++
                                });
                            }
                        }
                        break;

                    // Nulabel prints exactly like a refund apart from the receiptType the caller
                    // chose.
                    case Domain.Receipt.ReceiptType.Nulabel:
                        printer.BeginReceipt(
                            receiptType,
                            cashProfile.CashDeskId,
                            receiptForPrint.SystemNumber,
                            receiptForPrint.Comment,
                            receiptForPrint.RefundReasonReceipt,
                            receiptForPrint.ReceiptBarcode);

                        if (printer is IPcsFiscalPrinter)
                        {
                            foreach (string[] lines in messages)
                            {
                                ((IPcsFiscalPrinter)printer).AddTextInReceipt(lines);
                            }
                        }
                        else
                        {
                            foreach (string[] lines in messages)
                            {
                                foreach (string line in lines)
                                {
                                    printer.PrintTextLine(line);
                                }
                            }
                        }

                        foreach (Domain.Receipt.OfflineReceiptItem item in refundItems)
                        {
                            ReceiptItemType itemType = ReceiptItemType.Sales;
                            if (item.IsNeedSi || item.IsNeedUkz || item.IsNeedSiOrUkz)
                                itemType = ReceiptItemType.ArtikulOrLocalCode;
                            else if (item.IsService)
                                itemType = ReceiptItemType.Service;
                            else if (item.IsAvansItem)
                                itemType = ReceiptItemType.AvansItem;
                            else if (!string.IsNullOrEmpty(item.LocalCode))
                                itemType = ReceiptItemType.LocalCode;
                            else if (!string.IsNullOrEmpty(item.Gtin))
                                itemType = ReceiptItemType.Gtin;

                            int? departmentCode = item.DepartmentId == 0 ? (int?)null : item.DepartmentId;
                            printer.PrintReceiptItem(new PrinterReceiptItem()
                            {
                                ArtCode = item.ArticleCode,
                                ArtName = item.ShortArticleName,
                                UnitPrice = item.Price,
                                Count = item.SelectedCount,
                                UnitName = item.UnitName,
                                Cost = item.Cost,
                                OfferName = "",
                                Discount = item.TotalDiscountSum,
                                RecDiscount = new QuaneRen.Globals.Units.Money(0),
                                TaxGrp = item.Tax,
                                ArtNum = item.SystemArticleCode,
                                Cancelled = false,
                                BarCode = item.BarCode,
                                Gtin = item.Gtin,
                                PackName = item.PackName,
                                ItemType = itemType,
                                DepartmenCode = departmentCode,
                                Ukz = item.Ukz,
                                Si = item.Si,
                                LocalCode = item.LocalCode,
                                Id = noFiscalNum++
                            });
                        }

                        if (noFiscalPositions != null)
                        {
                            foreach (Domain.NoFiscalPosition noFiscalPosition in noFiscalPositions)
                            {
                                printer.PrintReceiptItem(new PrinterReceiptItem()
                                {
                                    ArtCode = noFiscalPosition.ArticleCode,
                                    ArtName = noFiscalPosition.ShortArticleName,
                                    UnitPrice = noFiscalPosition.Price,
                                    Count = noFiscalPosition.Count,
                                    UnitName = noFiscalPosition.UnitName,
                                    Cost = noFiscalPosition.Cost,
                                    OfferName = "",
                                    Discount = noFiscalPosition.OfferSum,
                                    RecDiscount = noFiscalPosition.ReceiptDiscountSum,
                                    TaxGrp = noFiscalPosition.Tax,
                                    ArtNum = noFiscalPosition.SystemArticleCode,
                                    Cancelled = false,
                                    Id = noFiscalNum++
                                });
                            }
                        }
                        break;
                }
            }

            /// <summary>
            /// Prints the secondary non-fiscal copy. Payment maps to NoFiscalReceipt, while Refund
            /// and Nulabel both map to NoFiscalRefundReceipt. Failures are logged and shown through
            /// the receipt, and the printed flag stays unset, so a later Print of the same receipt
            /// tries again.
            /// </summary>
            private void PrintSecondaryReceipt()
            {
                try
                {
                    ReceiptType receiptType;
                    if (receiptForPrint.Type == Domain.Receipt.ReceiptType.Payment)
                    {
                        receiptType = ReceiptType.NoFiscalReceipt;
                    }
                    else if (receiptForPrint.Type == Domain.Receipt.ReceiptType.Refund)
                    {
                        receiptType = ReceiptType.NoFiscalRefundReceipt;
                    }
                    else if (receiptForPrint.Type == Domain.Receipt.ReceiptType.Nulabel)
                    {
                        receiptType = ReceiptType.NoFiscalRefundReceipt;
                    }
                    else
                    {
                        throw new MPCashDeskException(CashDeskSysStrings.GetString(1140));
                    }

                    // Only the secondary variant receives the non-fiscal positions and the receipt
                    // barcode as unc.
                    BeginReceipt(
                        SecondaryPrinter,
                        receiptType,
                        receiptForPrint.ReceiptItemsForSecondary,
                        receiptForPrint.RefundReceiptItemsForSecondary,
                        receiptForPrint.ReceiptDiscountSumForSecondary,
                        receiptForPrint.BottomReceiptCommentForSecondary,
                        receiptForPrint.NoFiscalPosition,
                        receiptForPrint.ReceiptBarcode);

                    string uid;
                    SecondaryPrinter.EndReceipt(
                        receiptForPrint.ReceiptSumForSecondary,
                        receiptForPrint.PrinterPaymentForSecondary, out uid);
                    // Set only after EndReceipt returned, so a failure anywhere above leaves this
                    // copy pending.
                    receiptForPrint.SecondaryReceiptPrinted = true;
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    receiptForPrint.ShowError(ex.Message);
                }
            }

            /// <summary>
            /// Prints the loaded online info of each uncancelled online item as a secondary text
            /// document. The flag is set per item, so a failure partway leaves the remaining items
            /// for a later pass. A missing secondary printer surfaces as a shown error.
            /// </summary>
            private void PrintOnlineArticles()
            {
                try
                {
                    foreach (Domain.Receipt.ReceiptItem item in receiptForPrint.ReceiptItems)
                    {
                        if (item.IsCancel == false
                            && item.IsOnlineArticle
                            && item.OnlineInfoWasLoaded
                            && !item.OnlineInfoPrinted)
                        {
                            PrintSecondaryTextDoc(item.OnlinePrintInfo, false);
                            item.OnlineInfoPrinted = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    receiptForPrint.ShowError(ex.Message);
                }
            }

            /// <summary>
            /// Prints one ticket template per uncancelled ticket item not yet printed, on the
            /// ticket printer, and marks items one by one so that a failure leaves the rest
            /// pending.
            /// </summary>
            private void PrintTickets()
            {
                try
                {
                    foreach (Domain.Receipt.ReceiptItem item in receiptForPrint.ReceiptItems)
                    {
                        if (item.IsCancel == false
                            && item.IsTicket
                            && !item.TicketPrinted)
                        {
                            TicketPrinter.PrintTemplate(item.CreateTicket());
                            item.TicketPrinted = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    receiptForPrint.ShowError(ex.Message);
                }
            }

            /// <summary>
            /// Without a secondary printer the pending messages are discarded rather than kept.
            /// Otherwise each message becomes its own text document and is removed only after it
            /// printed, so a failure keeps it and the later ones.
            /// </summary>
            private void PrintSecondaryPrintMessage()
            {
                try
                {
                    if (!printers.ContainsKey(PrinterType.Secondary))
                    {
                        receiptForPrint.SecondaryPrintMessages.Clear();
                        return;
                    }

                    int lineLenght = SecondaryPrinter.Features.TextDocLineLength; ;

                    // Iterates a copy because printed messages are removed from the receipt's list
                    // inside the loop.
                    foreach (MessageInfo messageInfo in new List<MessageInfo>(receiptForPrint.SecondaryPrintMessages))
                    {
                        SecondaryPrinter.Reset(false);
                        SecondaryPrinter.BeginTextDoc();
                        string[] strings = null;
                        MaskStringInfo[] barcodes = null;

                        // A mask parse error is printed as the document text in place of the
                        // message, and the document is still closed and the message removed.
                        try
                        {
                            TextMaskParser parser = new TextMaskParser(messageInfo.Mask, lineLenght);
                            strings = parser.GetStrings(messageInfo.Tags);
                            barcodes = parser.GetBarcodes(messageInfo.Tags);
                        }
                        catch (Exception ex)
                        {
                            Log.Write(ex, null);
                            SecondaryPrinter.PrintTextLine(ex.Message);
                        }
                        if (strings != null)
                        {
                            foreach (string str in strings)
                            {
                                SecondaryPrinter.PrintTextLine(str);
                            }
                        }
                        if (barcodes != null)
                        {
                            foreach (MaskStringInfo barcode in barcodes)
                            {
                                SecondaryPrinter.PrintBarcode(barcode.Text);
                            }
                        }
                        SecondaryPrinter.EndReceipt();
                        receiptForPrint.SecondaryPrintMessages.Remove(messageInfo);
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    receiptForPrint.ShowError(ex.Message);
                }
            }

            /// <summary>
            /// Prints each pending bank slip as a separate text document on the given printer and
            /// removes it once printed. Returning false makes Execute stop before the fiscal
            /// receipt.
            /// </summary>
            private bool PrintBankTerminalSlip(IFiscalPrinter printer)
            {
                try
                {
                    int lineLenght = printer.Features.TextDocLineLength;

                    foreach (MessageInfo messageInfo in new List<MessageInfo>(receiptForPrint.BankTerminalSlips))
                    {
                        printer.BeginTextDoc();
                        string[] strings = null;
                        MaskStringInfo[] barcodes = null;

                        try
                        {
                            TextMaskParser parser = new TextMaskParser(messageInfo.Mask, lineLenght);
                            strings = parser.GetStrings(messageInfo.Tags);
                            barcodes = parser.GetBarcodes(messageInfo.Tags);
                        }
                        catch (Exception ex)
                        {
                            Log.Write(ex, null);
                            printer.PrintTextLine(ex.Message);
                        }
                        if (strings != null)
                        {
                            foreach (string str in strings)
                            {
                                printer.PrintTextLine(str);
                            }
                        }
                        if (barcodes != null)
                        {
                            foreach (MaskStringInfo barcode in barcodes)
                            {
                                printer.PrintBarcode(barcode.Text);
                            }
                        }
                        printer.EndReceipt();
                        receiptForPrint.BankTerminalSlips.Remove(messageInfo);
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    receiptForPrint.ShowError(ex.Message);
                }
                return false;
            }

            /// <summary>
            /// Prints lines as one secondary text document and passes printToControlType to the
            /// EndReceipt overload. The only caller shown passes false.
            /// </summary>
            private void PrintSecondaryTextDoc(string[] data, bool printToControlType)
            {
                SecondaryPrinter.BeginTextDoc();
                foreach (string line in data)
                {
                    SecondaryPrinter.PrintTextLine(line);
                }
                SecondaryPrinter.EndReceipt(printToControlType);
            }

            /// <summary>
            /// Prints and closes the fiscal receipt on the primary printer. It returns false when
            /// the receipt failed or is known not to exist. After a lost connection it asks the
            /// printer to find the receipt by its barcode and retries that lookup until it does not
            /// throw.
            /// </summary>
            private bool PrintPrimaryReceipt(out string recNumber, out string uid)
            {
                ReceiptType receiptType;
                CashProfile cashProfile = domainCommon.CurrentCashProfile;

                // The receipt barcode is sent as unc only when table control is on without the
                // primary-in-order flag. Otherwise an empty string is sent.
                bool IsPrintInOrderPrinter = cashProfile.Parameters[QuaneRen.MP2003.Globals.CashDesk.CashPvg.RestoranTableControl]
                        && !cashProfile.Parameters[QuaneRen.MP2003.Globals.CashDesk.CashPvg.PrintInOrderPrinterPrimary];

                if (receiptForPrint.Type == Domain.Receipt.ReceiptType.Payment)
                {
                    receiptType = ReceiptType.Receipt;
                }
                else if (receiptForPrint.Type == Domain.Receipt.ReceiptType.Refund)
                {
                    receiptType = ReceiptType.RefundReceipt;
                }
                else if (receiptForPrint.Type == Domain.Receipt.ReceiptType.Nulabel)
                {
                    receiptType = ReceiptType.NulaLabelReceipt;
                }
                else
                {
                    throw new MPCashDeskException(CashDeskSysStrings.GetString(1140));
                }

                BeginReceipt(
                    primaryPrinter,
                    receiptType,
                    receiptForPrint.ReceiptItemsForPrimary,
                    receiptForPrint.RefundReceiptItemsForPrimary,
                    receiptForPrint.ReceiptDiscountSumForPrimary,
                    receiptForPrint.BottomReceiptCommentForPrimary,
                    null,
                    IsPrintInOrderPrinter ? receiptForPrint.ReceiptBarcode : string.Empty);

                // CriticalPaymentException repeats EndReceipt after showing the error. Any other
                // error ends with false and null outputs.
                while (true)
                {
                    try
                    {
                        uid = primaryPrinter.EndReceipt(
                            receiptForPrint.ReceiptSumForPrimary,
                            receiptForPrint.PrinterPaymentForPrimary, out recNumber);
                    }
                    catch (QuaneRen.Devices.Printers.LostConnectException ex)
                    {
                        Log.Write(ex, this);
                        receiptForPrint.ShowPaymentError(ex.Message);
                        while (true)
                        {
                            try
                            {
                                // An empty receipt number from the lookup means the printer has no
                                // such receipt, and the method reports failure.
                                uid = primaryPrinter.FindReceipt(receiptType, receiptForPrint.ReceiptBarcode, out recNumber);
                                if (string.IsNullOrEmpty(recNumber))
                                {
                                    receiptForPrint.ShowError("Чек не был напечатан!");
                                    return false;
                                }
                                break;
                            }
                            catch (Exception ex1)
                            {
                                Log.Write(ex1, this);
                                receiptForPrint.ShowPaymentError(ex1.Message);
                            }
                        }
                    }
                    catch (QuaneRen.Devices.Printers.CriticalPaymentException ex)
                    {
                        Log.Write(ex, this);
                        receiptForPrint.ShowPaymentError(ex.Message);
                        continue;
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        receiptForPrint.ShowError(ex.Message);
                        uid = null;
                        recNumber = null;
                        return false;
                    }
                    break;
                }
                return true;
            }

            /// <summary>
            /// Sends the receipt number, printer time, next Z-report number and uid to the receipt.
            /// A missing number is taken from the printer's last number, using the refund counter
            /// only for Refund. If the number or Z-report lookup fails, nothing is sent. A failed
            /// time read keeps the local clock time.
            /// </summary>
            private void SetExtPrintData(string recNumber, string uid)
            {
                string numRec = recNumber;
                DateTime printTime = DateTime.Now;
                string numZRep = "";
                try
                {
                    if (string.IsNullOrEmpty(numRec))
                    {
                        if (receiptForPrint.Type == Domain.Receipt.ReceiptType.Refund)
                        {
                            numRec = primaryPrinter.LastRefRecNum;
                        }
                        else
                        {
                            numRec = primaryPrinter.LastRecNum;
                        }
                    }
                    numZRep = primaryPrinter.NextZRepNum;
                }
                catch (MPCashDeskException ex)
                {
                    Log.Write(ex, this);
                    return;
                }
                catch (DeviceException ex2)
                {
                    Log.Write(ex2, this);
                    return;
                }
                try
                {
                    printTime = primaryPrinter.PrinterTime;
                }
                catch (MPCashDeskException ex)
                {
                    Log.Write(ex, this);
                }
                catch (DeviceException ex2)
                {
                    Log.Write(ex2, this);
                }

                receiptForPrint.SetExtPrintData(numRec, printTime, numZRep, uid);
            }

            /// <summary>
            /// Worker body for Print. It holds the primary driver lock through the whole sequence:
            /// bank slips, fiscal receipt, extended data, optional copy, secondary copy, online
            /// items, tickets, cash in/out, secondary messages. Progress flags on the receipt let a
            /// repeated Print skip the finished steps. The finally clause frees the manager for the
            /// next receipt.
            /// </summary>
            private void Execute()
            {
                try
                {
                    lock (primaryPrinter)
                    {
                        // Pending display updates are dropped, and the display thread cannot reach
                        // the driver while this lock is held because it only tries to enter.
                        ResetItemInfoBuffer();
                        primaryPrinter.ClearDisplay();
                        CashProfile cashProfile = domainCommon.CurrentCashProfile;

                        if (!PrintBankTerminalSlip(primaryPrinter))
                        {
                            // Returning inside the lock still runs the finally below, so the
                            // receipt is released even when slips fail.
                            return;
                        }

                        if (receiptForPrint.IsPrintPrimary && !receiptForPrint.PrimaryReceiptPrinted)
                        {
                            string recNumber;
                            string uid;

                            if (!PrintPrimaryReceipt(out recNumber, out uid))
                            {
                                return;
                            }
                            // Marked printed immediately, so a failure in the following steps
                            // never causes a second fiscal receipt.
                            receiptForPrint.PrimaryReceiptPrinted = true;

                            SetExtPrintData(recNumber, uid);

                            if (receiptForPrint.Type == Domain.Receipt.ReceiptType.Payment)
                            {
                                // The extra copy is made only for sales, and its failures are only
                                // logged.
                                if (domainCommon.CurrentCashProfile.Parameters[CashPvg.PrintOneMoreReceiptCopyAfteriSales])
                                {
                                    try
                                    {
                                        primaryPrinter.PrintRecCopy(null);
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.Write(ex, this);
                                    }
                                }
                            }
                        }

                        if (receiptForPrint.IsPrintSecondary && !receiptForPrint.SecondaryReceiptPrinted)
                        {
                            PrintSecondaryReceipt();
                        }

                        if (!receiptForPrint.OnlineArticlesPrinted)
                        {
                            PrintOnlineArticles();
                        }
                        if (!receiptForPrint.TicketsPrinted)
                        {
                            PrintTickets();
                        }

                        // Cash in for a sale, otherwise cash out, always on the primary printer
                        // whatever the cash-in/out device flag says. An exception here reaches the
                        // outer catch and skips the secondary messages and ReceiptPrinted.
                        if (!receiptForPrint.CashIOPrinted)
                        {
                            if (receiptForPrint.Type == Domain.Receipt.ReceiptType.Payment)
                            {
                                primaryPrinter.CashIn(receiptForPrint.CashIOSum, 0, -1);
                            }
                            else
                            {
                                primaryPrinter.CashOut(receiptForPrint.CashIOSum, 0, -1);
                            }
                            receiptForPrint.CashIOPrinted = true;
                        }

                        if (!receiptForPrint.SecondaryPrintMessagePrinted)
                        {
                            PrintSecondaryPrintMessage();
                        }
                        // Reached only when every earlier step returned without an exception
                        // escaping.
                        receiptForPrint.ReceiptPrinted();
                    }

                    try
                    {
                        // The payment summary runs after the lock is released. Only device errors
                        // are caught locally, and others reach the outer handlers.
                        if (domainCommon.CurrentCashProfile.Parameters[CashPvg.ShowMoneyFlowInfo])
                        {
                            primaryPrinter.ShowPaymentInfo(
                                receiptForPrint.ReceiptSumForPrimary,
                                CashDeskSysStrings.GetString(39),
                                receiptForPrint.ChangeSum,
                                CashDeskSysStrings.GetString(38));
                        }
                    }
                    catch (DeviceException ex)
                    {
                        Log.Write(ex, this);
                    }
                }
                catch (MPCashDeskException ex)
                {
                    Log.Write(ex, this);
                    receiptForPrint.ShowError(ex.Message);
                }
                catch (DeviceException ex)
                {
                    Log.Write(ex, this);
                    receiptForPrint.ShowError(ex.Message);
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    receiptForPrint.ShowError(ex.Message);
                }
                finally
                {
                    // Runs on every exit path, which makes the manager accept a new Print right
                    // away.
                    receiptForPrint.IsExitPrinted = true;
                    receiptForPrint = null;
                }
            }

            /// <summary>
            /// Takes queued updates in FIFO order and shows them only if the primary driver is free
            /// at that instant. An update taken while the driver is locked is discarded, not
            /// requeued. When the buffer is empty the thread waits for the next ShowItemInfo.
            /// </summary>
            private void ShowItemExecute()
            {
                while (true)
                {
                    // Starts from a blank value and is overwritten only when an entry was
                    // dequeued.
                    ItemInfo itemInfo = new ItemInfo("", new QuaneRen.Globals.Units.Quantity(0), new QuaneRen.Globals.Units.Money(0), new QuaneRen.Globals.Units.Money(0));

                    bool presence;

                    lock (itemInfoBuffer)
                    {
                        presence = itemInfoBuffer.Count > 0;
                        if (presence)
                        {
                            itemInfo = (ItemInfo)itemInfoBuffer[0];
                            itemInfoBuffer.RemoveAt(0);
                        }
                    }
                    if (presence)
                    {
                        // TryEnter without a timeout returns at once, so the thread never queues
                        // up behind receipt printing.
                        if (Monitor.TryEnter(primaryPrinter))
                        {
                            try
                            {
                                primaryPrinter.ShowItemInfo(itemInfo.itemName, itemInfo.itemCount, itemInfo.itemCost, itemInfo.recSum);
                            }
                            catch (DeviceException ex)
                            {
                                Log.Write(ex, this);
                            }
                            finally
                            {
                                Monitor.Exit(primaryPrinter);
                            }
                        }
                    }
                    else
                    {
                        showItemEvent.WaitOne();
                    }
                }
            }

            /// <summary>
            /// Empties the pending display updates under their lock.
            /// </summary>
            private void ResetItemInfoBuffer()
            {
                lock (itemInfoBuffer)
                {
                    itemInfoBuffer.Clear();
                }
            }

            /// <summary>
            /// синхронизация валют принтера с  параметрами приложения
            /// </summary>
            public void SynchronizationCurrency(IFiscalPrinter printer)
            {
                // Without currency mode the printer gets at most two currencies, the base from
                // CurrencyId and the additional one, each only if found among all currencies. With
                // currency mode every known currency is sent and flagged. Example: currencies 1, 2
                // and 3, base 1, additional 3, mode off: two entries. Mode on: three entries, with
                // 2 flagged as neither.
                CashProfile profile = domainCommon.CurrentCashProfile;
                if (profile.Parameters[CashPvg.UseCurrencyMode] == false)
                {
                    var currencies = domainCommon.AllCurrencies;
                    var printerCurrencies = new List<PrinterCurrency>();
                    // When the base id is not found, the list can hold only the additional
                    // currency or be empty.
                    if (currencies.Exists(o => o.Id == profile.CurrencyId))
                    {
                        var currencyInfo = currencies.Find(o => o.Id == profile.CurrencyId);
                        printerCurrencies.Add(new PrinterCurrency
                        {
                            Id = currencyInfo.Id,
                            Name = currencyInfo.ShortName,
                            Code = currencyInfo.Abbreviature,
                            Rate = currencyInfo.Rate,
                            IsAddingCurrency = false,
                            IsBaseCurrency = true
                        });
                    }

                    if (currencies.Exists(o => o.Id == profile.Parameters.AdditionalCurrency))
                    {
                        var currencyInfo = currencies.Find(o => o.Id == profile.Parameters.AdditionalCurrency);
                        printerCurrencies.Add(new PrinterCurrency
                        {
                            Id = currencyInfo.Id,
                            Name = currencyInfo.ShortName,
                            Code = currencyInfo.Abbreviature,
                            Rate = currencyInfo.Rate,
                            IsAddingCurrency = true,
                            IsBaseCurrency = false
                        });
                    }
                    printer.Currencies = printerCurrencies;
                    // The profile keeps what the driver reports back after the assignment, not the
                    // list built here.
                    profile.PrinterCurrency = printer.Currencies;
                    return;
                }

                //получаем все доступные валюты
                var currencyInfos = domainCommon.AllCurrencies;
                var additionalCurrency = profile.Parameters.AdditionalCurrency;
                var baseCurrency = profile.CurrencyId;
                var allPrinterCurrencies = new List<PrinterCurrency>();
                // An additional currency id equal to the base id gives one entry with both flags
                // set.
                for (int i = 0; i < currencyInfos.Count; i++)
                {
                    allPrinterCurrencies.Add(new PrinterCurrency
                    {
                        Id = currencyInfos[i].Id,
                        Name = currencyInfos[i].ShortName,
                        Code = currencyInfos[i].Abbreviature,
                        Rate = currencyInfos[i].Rate,
                        IsAddingCurrency = currencyInfos[i].Id == additionalCurrency,
                        IsBaseCurrency = currencyInfos[i].Id == baseCurrency
                    });
                }

                printer.Currencies = allPrinterCurrencies;
                profile.PrinterCurrency = printer.Currencies;
            }

            #endregion Private members
        }

        #endregion OutputDevices

        /// <summary>
        /// Read-only description of one opened terminal. Equals is not overridden, so the holder's
        /// dictionary matches only this exact instance, and callers must pass back objects obtained
        /// from the holder.
        /// </summary>
        public class BankTerminal
        {
            private CashProfile.Device device;
            private string bankName;
            private bool isOffline;
            private QuaneRen.Devices.BankTerminals.BankTerminalTransactionMode transactionMode;
            internal BankTerminal(CashProfile.Device device, string bankName,
                bool isOffline, QuaneRen.Devices.BankTerminals.BankTerminalTransactionMode transactionMode)
            {
                this.device = device;
                this.bankName = bankName;
                this.isOffline = isOffline;
                this.transactionMode = transactionMode;
            }

            public CashProfile.Device Device
            {
                get
                {
                    return device;
                }
            }

            public string BankName
            {
                get
                {
                    return bankName;
                }
            }

            public bool IsOffline
            {
                get
                {
                    return isOffline;
                }
            }

            public QuaneRen.Devices.BankTerminals.BankTerminalTransactionMode TransactionMode
            {
                get
                {
                    return transactionMode;
                }
            }
        }

        /// <summary>
        /// Keeps one manager per opened terminal and hands managers out exclusively. A manager is
        /// checked out by GetBankTerminalManager and returned by FreeBankTerminalManager, both
        /// under the dictionary lock. Print messages from every manager are relayed through
        /// PrintMessage.
        /// </summary>
        public class MPBankTerminalHolder
        {
            private IDomainCommon domainCommon;

            private Dictionary<BankTerminal, MPBankTerminalManager> terminals
                = new Dictionary<BankTerminal, MPBankTerminalManager>();
            /// <summary>
            /// Descriptors currently checked out. A second checkout of the same terminal is refused
            /// until it is freed.
            /// </summary>
            private List<BankTerminal> lockTerminals = new List<BankTerminal>();

            internal MPBankTerminalHolder()
            {
            }

            internal void Init(IDomainCommon domainCommon)
            {
                this.domainCommon = domainCommon;
            }

            /// <summary>
            /// Unsubscribes from each manager and forgets them. Removing a new delegate for the
            /// same method and target detaches the earlier subscription.
            /// </summary>
            internal void Clear()
            {
                foreach (MPBankTerminalManager terminalManager in terminals.Values)
                {
                    terminalManager.Clear();
                    terminalManager.PrintMessage -= new BankTerminalPrintMessageEventHandler(terminalManager_PrintMessage);
                }
                terminals.Clear();
            }

            /// <summary>
            /// The manager opens the driver in its Init. If that throws, nothing is added or
            /// subscribed here, while the driver is already in allDevices for closing.
            /// </summary>
            internal void AddBankTerminal(BankTerminals.IBankTerminal terminal, CashProfile.Device device)
            {
                MPBankTerminalManager bankTerminalManager = new MPBankTerminalManager(domainCommon);
                bankTerminalManager.Init(terminal, device);
                bankTerminalManager.PrintMessage += new BankTerminalPrintMessageEventHandler(terminalManager_PrintMessage);
                // The key is the descriptor the manager created in Init, which is the same
                // instance BankTerminals later returns.
                terminals.Add(bankTerminalManager.BankTerminal, bankTerminalManager);
            }

            void terminalManager_PrintMessage(object sender, MessageEventArgs e)
            {
                OnPrintMessage(e.Message);
            }

            public event BankTerminalPrintMessageEventHandler PrintMessage;

            /// <summary>
            /// This holder is the sender. DeviceManager's subscription prints the message on the
            /// primary printer.
            /// </summary>
            private void OnPrintMessage(string message)
            {
                MessageEventArgs args = new MessageEventArgs(message);
                if (PrintMessage != null)
                {
                    PrintMessage(this, args);
                }
            }

            /// <summary>
            /// Returns a new array of every descriptor, including terminals that are checked out.
            /// </summary>
            public BankTerminal[] BankTerminals
            {
                get
                {
                    List<BankTerminal> list = new List<BankTerminal>();
                    foreach (BankTerminal bankTerinal in terminals.Keys)
                    {
                        list.Add(bankTerinal);
                    }
                    return list.ToArray();
                }
            }

            /// <summary>
            /// Checks out each terminal briefly to ask whether it supports the transaction type,
            /// and frees it in finally. A checked-out or unknown terminal throws
            /// MPCashDeskException, which is logged, and that terminal is left out. Example: with
            /// two terminals, one in a payment, only the other can be returned.
            /// </summary>
            public BankTerminal[] GetBankTerminals(BankTerminals.TransactionType transactionType)
            {
                List<BankTerminal> list = new List<BankTerminal>();
                foreach (BankTerminal bankTerinal in terminals.Keys)
                {
                    try
                    {
                        MPBankTerminalManager terminalManager = GetBankTerminalManager(bankTerinal);
                        try
                        {

                        if (terminalManager.CanExecuteTransaction(transactionType))
                        {
                            list.Add(bankTerinal);
                        }
                        }
                        finally
                        {
                            FreeBankTerminalManager(bankTerinal);
                        }
                    }
                    catch (MPCashDeskException ex)
                    {
                        Log.Write(ex, this);
                    }
                }
                return list.ToArray();
            }

            /// <summary>
            /// Exclusive checkout. It throws the busy message when the terminal is already out and
            /// a different message when it is not registered. Every successful call must be paired
            /// with a FreeBankTerminalManager call.
            /// </summary>
            public MPBankTerminalManager GetBankTerminalManager(BankTerminal bankTerminal)
            {
                lock (terminals)
                {
                    if (lockTerminals.Contains(bankTerminal))
                    {
                        throw new MPCashDeskException(CashDeskSysStrings.GetString(1101));
                    }

                    if (!terminals.ContainsKey(bankTerminal))
                    {
                        throw new MPCashDeskException(CashDeskSysStrings.GetString(1102));
                    }
                    lockTerminals.Add(bankTerminal);
                    return terminals[bankTerminal];
                }
            }

            /// <summary>
            /// Freeing a descriptor that is not checked out does nothing.
            /// </summary>
            public void FreeBankTerminalManager(BankTerminal bankTerminal)
            {
                lock (terminals)
                {
                    lockTerminals.Remove(bankTerminal);
                }
            }

            /// <summary>
            /// Looks the descriptor up by comparing manager references and frees it. A manager not
            /// in the dictionary is ignored.
            /// </summary>
            public void FreeBankTerminalManager(MPBankTerminalManager bankTerminalManager)
            {
                lock (terminals)
                {
                    BankTerminal bankTerminal = null;
                    foreach (BankTerminal bt in terminals.Keys)
                    {
                        if (terminals[bt] == bankTerminalManager)
                        {
                            bankTerminal = bt;
                            break;
                        }
                    }
                    if (bankTerminal != null)
                    {
                        lockTerminals.Remove(bankTerminal);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps one bank terminal driver. It runs a payment on its own thread, reports through the
        /// IPayment callback, routes driver print messages to the running payment or to its
        /// PrintMessage event, and registers itself as a virtual port while paying through a
        /// virtual-port device.
        /// </summary>
        public class MPBankTerminalManager : IVirtualPort
        {
            private BankTerminals.IBankTerminal terminal;

            /// <summary>
            /// Name given to payment worker threads.
            /// </summary>
            private string threadName = "{4ABEC014-2829-461D-BC3D-B0107A813F85}";

            private System.Threading.Thread thread;
            /// <summary>
            /// Set only while Execute runs. Its presence decides where driver print messages go.
            /// </summary>
            private Domain.IPayment _iPayment;

            private BankTerminal bankTerminal;
            /// <summary>
            /// Filled by SetBankTerminalExtParameters and later passed to ExecuteTransaction.
            /// Payment fills it just before starting the thread that reads it.
            /// </summary>
            private BankTerminals.TransactionInfoParameter[] extParameters = null;

            /// <summary>
            /// Only stored and returned through the virtual port property.
            /// </summary>
            private string messageForVirtualPort = "";
            private IDomainCommon domainCommon;

            #region IVirtualPort Members

            public BankTerminal BankTerminal
            {
                get
                {
                    return bankTerminal;
                }
            }

            #endregion

            internal MPBankTerminalManager(IDomainCommon domainCommon)
            {
                this.domainCommon = domainCommon;
            }

            /// <summary>
            /// Subscribes to the driver's events, applies stored parameters, opens the port,
            /// initialises the driver with area, desk, currency and device ids, and builds the
            /// descriptor from what the driver reports. DeviceException becomes
            /// MPDeviceNotConnectException.
            /// </summary>
            internal void Init(BankTerminals.IBankTerminal terminal, CashProfile.Device device)
            {
                try
                {
                    CashProfile cashProfile = domainCommon.CurrentCashProfile;

                    this.terminal = terminal;
                    terminal.StatusMessage += new BankTerminals.StatusMessageEventHandler(terminal_StatusMessage);
                    terminal.PrintMessage += new BankTerminals.PrintMessageEventHandler(terminal_PrintMessage);

                    terminal.Parameters = cashProfile.Devices.GetDeviceParameters(device.IdDevice, terminal.Parameters);
                    terminal.Open(device.DevicePort);

                    // A profile without a currency id passes 0.
                    terminal.Init(cashProfile.SareaId, cashProfile.CashDeskId, cashProfile.CurrencyId.HasValue ? cashProfile.CurrencyId.Value : 0, device.IdDevice);

                    // The descriptor is created once here, and it is the key the holder stores.
                    bankTerminal = new BankTerminal(device, terminal.BankName, terminal.IsOfflineMode, terminal.TransactionMode);
                }
                catch (DeviceException ex)
                {
                    Log.Write(ex, this);
                    string message = string.Format(CashDeskSysStrings.GetString(1029), device.DeviceFriendlyName, ex.Message);
                    throw new MPDeviceNotConnectException(message);
                }
            }

            /// <summary>
            /// Detaches the two driver handlers so a discarded manager no longer reacts to driver
            /// events.
            /// </summary>
            internal void Clear()
            {
                terminal.StatusMessage -= new BankTerminals.StatusMessageEventHandler(terminal_StatusMessage);
                terminal.PrintMessage -= new BankTerminals.PrintMessageEventHandler(terminal_PrintMessage);
            }

            /// <summary>
            /// Refuses with a localized error while no driver is attached, otherwise asks the
            /// driver for the accounts of the card.
            /// </summary>
            public BankTerminals.AccountInfo[] GetAccountsInfo(string cardCode)
            {
                if (terminal == null)
                {
                    throw new MPCashDeskException(CashDeskSysStrings.GetString(1080));
                }
                return terminal.GetAccountsInfo(cardCode);
            }

            /// <summary>
            /// авторизация
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            public void Payment(Domain.PaymentData paymentData, Domain.IPayment iPayment)
            {
                // Synchronized on this instance makes the busy check and the flag set below atomic
                // among Payment callers. A second payment while one runs is refused.
                if (terminal == null)
                {
                    throw new MPCashDeskException(CashDeskSysStrings.GetString(1080));
                }

                if (_isExecuted)
                {
                    throw new MPCashDeskException(CashDeskSysStrings.GetString(1079));
                }
                try
                {
                    // Collects the extended parameters, possibly through a user prompt. A
                    // cancelled prompt throws, and any failure here is rethrown as
                    // MPCashDeskException with the original as inner exception before any thread
                    // starts.
                    if (!SetBankTerminalExtParameters(
                        paymentData.TransactionTypeForBankTerminal,
                        paymentData))
                    {
                        throw new MPCashDeskException(CashDeskSysStrings.GetString(1165));
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new MPCashDeskException(ex.Message, ex);
                }

                // Payment returns as soon as the thread starts. The outcome arrives later through
                // PaymentSuccess or ShowBankTerminalError on the passed IPayment.
                thread = new Thread(new ParameterizedThreadStart(Execute));
                thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                thread.IsBackground = true;
                thread.Name = threadName;
                _isExecuted = true;
                thread.Start(new object[] { paymentData, iPayment });
            }

            /// <summary>
            /// Asks the driver which extended parameters the transaction type uses and fills each
            /// from the receipt environment when its key is present. With no parameter needing user
            /// input it returns true at once. Otherwise it prompts until the driver accepts the
            /// values, returning true, or the user cancels, returning false.
            /// </summary>
            public bool SetBankTerminalExtParameters(BankTerminals.TransactionType transactionType,
                Domain.PaymentData paymentData)
            {
                extParameters = terminal.GetExtendedParameters(transactionType);

                bool haveExtParameters = false;

                if (extParameters != null)
                {
                    foreach (BankTerminals.TransactionInfoParameter element in extParameters)
                    {
                        if (element.NeedFill)
                        {
                            haveExtParameters = true;
                        }

                        // Устанавливаем значение параметра из окружения чека.
                        if (paymentData.ReceiptEnvironment.ContainsKey(element.ReceiptEnvironmentKey))
                        {
                            // Environment values are copied even onto parameters that do not need
                            // filling.
                            element.ReceiptEnvironmentValue = paymentData.ReceiptEnvironment[element.ReceiptEnvironmentKey];
                        }
                    }
                }

                if (!haveExtParameters)
                {
                    return true;
                }
                else
                {
                    bool isConfirm = true;
                    bool executeResult = false;

                    while (isConfirm)
                    {
                        // The domain action's first result element is the confirmation flag, and
                        // the prompt edits extParameters in place.
                        isConfirm = (bool)domainCommon.RunDomainAction(Domain.DomainActions.BankTerminalExtParamsEnter, extParameters)[0];

                        if (isConfirm)
                        {
                            try
                            {
                                // Driver validation. Example: a DeviceWarning is shown as a
                                // warning and the prompt opens again, while a cancel on that
                                // prompt makes the method return false.
                                terminal.CheckExtendedParameters(extParameters, transactionType);
                                executeResult = true;
                            }
                            catch (Exception ex)
                            {
                                if (ex is DeviceWarning)
                                {
                                    domainCommon.ShowDomainMessage(MessageType.Warning, ex.Message);
                                }
                                else
                                {
                                    Log.Write(ex, this);
                                    domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
                                }
                                continue;
                            }
                            break;
                        }
                        return isConfirm;
                    }

                    return executeResult;
                }
            }

            /// <summary>
            /// Asks the driver to stop and then waits for the payment thread, pumping WinForms
            /// messages every 100 ms so that the UI stays responsive. It needs a thread started by
            /// an earlier Payment.
            /// </summary>
            public void StopPayment()
            {
                if (terminal == null)
                {
                    throw new MPCashDeskException(CashDeskSysStrings.GetString(1080));
                }

                terminal.Stop();

                while (!thread.Join(100))
                {
                    Application.DoEvents();
                }
            }

            /// <summary>
            /// Set by Payment before the thread starts, and cleared by Execute on success and again
            /// in its finally.
            /// </summary>
            private bool _isExecuted = false;

            public bool IsExecuted
            {
                get
                {
                    return _isExecuted;
                }
            }

            /// <summary>
            /// Runs one payment. The payment must name exactly one currency, and that currency must
            /// be present in the printer currencies. The driver receives sum, card data,
            /// transaction type, extended parameters, the sum in that currency, its id and its
            /// decimal places. The card result is written back into the payment before
            /// PaymentSuccess.
            /// </summary>
            private void Execute(object obj)
            {
                Domain.PaymentData payment = (Domain.PaymentData)((object[])obj)[0];
                Domain.IPayment iPayment = (Domain.IPayment)((object[])obj)[1];
                try
                {
                    // The executing flag is already set by Payment before the thread starts, so
                    // Payment's check blocks a second call that comes before the thread starts.
                    _isExecuted = true;
                    _iPayment = iPayment;
                    // While paying through a virtual-port device this manager is registered, so
                    // port traffic can reach it.
                    if (BankTerminal.Device.DevicePort.Type == PortType.Virtual)
                    {
                        VirtualPortManager.GetUniqueInstance().AddVirtualPort(this);
                    }

                    BankTerminals.PaymentParameters cardPaymentResult;

                    // Example: UseCurrencies holding the single id 5, and 5 present among the
                    // printer currencies, proceeds. No ids, or two, throws the fixed currency
                    // message, which ShowBankTerminalError then shows.
                    if (payment.UseCurrencies.Length == 1 && 
                        domainCommon.CurrentCashProfile.PrinterCurrency.Exists(o => o.Id == payment.UseCurrencies[0]))
                    {
                        var currency = domainCommon.CurrentCashProfile.PrinterCurrency.Find(o => o.Id == payment.UseCurrencies[0]);
                        cardPaymentResult = terminal.ExecuteTransaction(
                            payment.Summa, payment.CardPaymentParameters, payment.TransactionTypeForBankTerminal,
                            extParameters, payment.GetCurrencySumma(currency.Id), currency.Id, currency.DecimalPlace);
                        payment.CardPaymentParameters = cardPaymentResult;
                    }
                    else
                    {
                        throw new MPCashDeskException("Не удалось установить валюту платежа!");
                    }

                    Domain.PaymentData result = payment;

                    // Cleared and unregistered before the success callback, so the callback can
                    // start another payment on this manager.
                    _isExecuted = false;
                    if (BankTerminal.Device.DevicePort.Type == PortType.Virtual)
                    {
                        VirtualPortManager.GetUniqueInstance().RemoveVirtualPort(this);
                    }

                    iPayment.PaymentSuccess(result);
                }
                catch (MPCashDeskException ex)
                {
                    Log.Write(ex, this);
                    // Each catch shows the exception message, or a fixed fallback text when the
                    // message is empty.
                    iPayment.ShowBankTerminalError(
                        string.IsNullOrEmpty(ex.Message)
                            ? "Ошибка проведения оплаты!"
                            : ex.Message);
                }
                catch (DeviceException ex)
                {
                    Log.Write(ex, this);
                    iPayment.ShowBankTerminalError(
                        string.IsNullOrEmpty(ex.Message)
                            ? "Ошибка проведения оплаты!"
                            : ex.Message);
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    iPayment.ShowBankTerminalError(
                        string.IsNullOrEmpty(ex.Message)
                            ? "Ошибка проведения оплаты!"
                            : ex.Message);
                }
                finally
                {
                    _isExecuted = false;
                    // Later driver print messages fall back to the PrintMessage event and from
                    // there to the primary printer.
                    _iPayment = null;
                    if (BankTerminal.Device.DevicePort.Type == PortType.Virtual)
                    {
                        VirtualPortManager.GetUniqueInstance().RemoveVirtualPort(this);
                    }
                }
            }

            /// <summary>
            /// Refuses with a localized error while no driver is attached, otherwise defers to the
            /// driver.
            /// </summary>
            public bool CanExecuteTransaction(BankTerminals.TransactionType transactionType)
            {
                if (terminal == null)
                {
                    throw new MPCashDeskException(CashDeskSysStrings.GetString(1080));
                }
                return terminal.CanExecuteTransaction(transactionType);
            }

            public event BankTerminalStatusMessageEventHandler StatusMessage;

            public event BankTerminalPrintMessageEventHandler PrintMessage;

            /// <summary>
            /// Copies the image and code onto the event arguments. The event is raised only when
            /// someone subscribed.
            /// </summary>
            protected void OnStatusMessage(string message, Image image, string code)
            {
                MessageEventArgs args = new MessageEventArgs(message);
                args.Image = image;
                args.Code = code;
                if (StatusMessage != null)
                {
                    StatusMessage(this, args);
                }
            }

            protected void OnPrintMessage(string message)
            {
                MessageEventArgs args = new MessageEventArgs(message);
                if (PrintMessage != null)
                {
                    PrintMessage(this, args);
                }
            }

            private void terminal_StatusMessage(object sender, BankTerminals.MessageEventArgs e)
            {
                OnStatusMessage(e.Message, e.Image, e.Code);
            }

            /// <summary>
            /// During a payment the slip goes to the payment object together with its client flag.
            /// Otherwise it becomes PrintMessage, which the holder relays on.
            /// </summary>
            private void terminal_PrintMessage(object sender, BankTerminals.MessageEventArgs e)
            {
                if (_iPayment == null)
                {
                    OnPrintMessage(e.Message);
                }
                else
                {
                    _iPayment.PrintBankTerminalSlip(e.Message, e.IsForClient);
                }
            }

            /// <summary>
            /// Sends the offline authorization code to the driver and then waits for the payment
            /// thread in the same way as StopPayment.
            /// </summary>
            public void ConfirmPayment(string confirmCode)
            {
                if (terminal == null)
                {
                    throw new MPCashDeskException(CashDeskSysStrings.GetString(1080));
                }

                terminal.OfflineAuthorization(confirmCode);

                while (!thread.Join(100))
                {
                    Application.DoEvents();
                }
            }

            /// <summary>
            /// Direct pass-through to the driver, with no attached-driver check.
            /// </summary>
            public void CloseWorkDay()
            {
                terminal.CloseWorkDay();
            }

            public void OpenWorkDay()
            {
                terminal.OpenWorkDay();
            }

            public void CreateClientWithdraw(QuaneRen.Globals.Units.Money summ)
            {
                terminal.CreateClientWithdraw(summ);
            }

            #region IVirtualPort Members

            /// <summary>
            /// Runs a driver-specific command for the virtual port mechanism.
            /// </summary>
            public object ExecuteUserCommand(int commandId, object commandData)
            {
                return terminal.ExecuteUserCommand(commandId, commandData);
            }

            #endregion

            #region IVirtualPort Members

            /// <summary>
            /// The port number of the terminal's profile device identifies this virtual port.
            /// </summary>
            public int IODeviceId
            {
                get
                {
                    return this.BankTerminal.Device.DevicePort.Number;
                }
            }

            public string MessageForVirtualPort
            {
                get
                {
                    return messageForVirtualPort;
                }
                set
                {
                    messageForVirtualPort = value;
                }
            }

            /// <summary>
            /// Forwards virtual port text to the driver.
            /// </summary>
            public void VirtualPort(string message)
            {
                terminal.VirtualPort(message);
            }

            #endregion
        }

        #region Events Classes

        /// <summary>
        /// Each string event uses StringMessageEventArgs. KeyDown alone carries key data.
        /// </summary>
        public delegate void AutorizationMessageEventHandler(object sender, StringMessageEventArgs e);

        public delegate void ArticleMessageEventHandler(object sender, StringMessageEventArgs e);

        public delegate void ScaleMessageEventHandler(object sender, StringMessageEventArgs e);

        public delegate void SumEnterMessageEventHandler(object sender, StringMessageEventArgs e);

        public delegate void KeyBoardMessageEventHandler(object sender, StringMessageEventArgs e);

        public delegate void KeyDownEventHandler(object sender, KeyDownEventArgs e);

        public delegate void DiscountMessageEventHandler(object sender, StringMessageEventArgs e);
        public delegate void ClientInfoMessageEventHandler(object sender, StringMessageEventArgs e);

        /// <summary>
        /// Adds a settable flag for KeyDown handlers. OnKeyDown does not read it back, and
        /// DeviceManager's own flag is set separately through FastKeyCommited.
        /// </summary>
        public class KeyDownEventArgs : KeyEventArgs
        {
            private bool fastKeyCommited;

            public KeyDownEventArgs(Keys keyData) : base(keyData)
            {
            }

            public bool FastKeyCommited
            {
                get
                {
                    return fastKeyCommited;
                }
                set
                {
                    fastKeyCommited = value;
                }
            }
        }

        /// <summary>
        /// A new instance is created for every raised event, so a handler's changes to Message or
        /// AlreadyWorking are not seen by handlers of other events for the same input.
        /// </summary>
        public class StringMessageEventArgs : EventArgs
        {
            private string message;
            private bool pieceOfMessage;
            private CashProfile.Device device;
            private bool alreadyWorking;
            private object extData;

            public StringMessageEventArgs(string message, bool pieceOfMessage, CashProfile.Device device)
            {
                this.pieceOfMessage = pieceOfMessage;
                this.message = message;
                this.device = device;
            }

            public string Message
            {
                get
                {
                    return message;
                }
                set
                {
                    message = value;
                }
            }

            public bool PieceOfMessage
            {
                get
                {
                    return pieceOfMessage;
                }
                set
                {
                    pieceOfMessage = value;
                }
            }

            public CashProfile.Device Device
            {
                get
                {
                    return device;
                }
            }

            public bool AlreadyWorking
            {
                get
                {
                    return alreadyWorking;
                }
                set
                {
                    alreadyWorking = value;
                }
            }

            public object ExtData
            {
                get { return extData; }
                set { extData = value; }
            }
        }

        #endregion Events Classes

        /// <summary>
        /// Forwards a form key event to KeyDown subscribers with new event arguments.
        /// </summary>
        public void OnFormKeyDown(KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        /// <summary>
        /// Routes typed text as if the last opened keyboard produced it, through the same
        /// virtual-port check and events as real input, on the caller's thread.
        /// </summary>
        public void VirtualKeyboardInput(string msg)
        {
            StringDataInputed(virtualKeyboard, new StringDataInputedEventArgs(msg, false));
        }

        /// <summary>
        /// Offers a character to the input drivers in polling order and stops at the first one that
        /// returns true. Example: order [S2, R, S1, K] with the flag set and no driver consuming:
        /// S2, R and S1 are asked, K is skipped, and the flag is then cleared.
        /// </summary>
        public void OnKeyPress(char symbol)
        {
            foreach (InputDeviceInfo deviceInfo in inputDevices)
            {
                if ((fastKeyCommited == true) &&
                    (deviceInfo.Device.DeviceType == DeviceType.Keyboard))
                {
                    continue;
                }
                if (deviceInfo.Driver.OnKeyDown(symbol))
                {
                    break;
                }
            }
            fastKeyCommited = false;
        }

        public bool FastKeyCommited
        {
            set
            {
                fastKeyCommited = value;
            }
        }

        /// <summary>
        /// Raises KeyDown with this manager as sender. The arguments are discarded afterwards.
        /// </summary>
        private void OnKeyDown(KeyEventArgs keyArgs)
        {
            KeyDownEventArgs args = new KeyDownEventArgs(keyArgs.KeyData);
            if (KeyDown != null)
            {
                KeyDown(this, args);
            }
        }

        /// <summary>
        /// Finds the profile device of the driver that sent the data by comparing driver
        /// references. The virtual port manager gets it first and may consume it. Otherwise one
        /// event is raised per matching subsystem in a fixed order, so a device in several
        /// subsystems produces several events. It runs on the thread that called it.
        /// </summary>
        internal void StringDataInputed(object sender, StringDataInputedEventArgs e)
        {
            InputDeviceInfo info = null;

            for (int i = 0; i < inputDevices.Count; i++)
            {
                info = (InputDeviceInfo)inputDevices[i];

                if (info.Driver == (IDeviceMessage)sender)
                {
                    break;
                }
            }
            CashProfile.Device device = info.Device;

            // When a virtual port claims the data, none of the subsystem events are raised.
            if (VirtualPortManager.GetUniqueInstance().
                VirtualPortEnter(e.Message, e.PieceOfMessage, device))
            {
                return;
            }

            OnScaleMessage(e.Message, e.PieceOfMessage, device);
            OnArticleMessage(e.Message, e.PieceOfMessage, device);
            OnDiscountMessage(e.Message, e.PieceOfMessage, device);
            OnClientInfoMessage(e.Message, e.PieceOfMessage, device);
            OnKeyBoardMessage(e.Message, e.PieceOfMessage, device);
            OnSumEnterMessage(e.Message, e.PieceOfMessage, device);
            OnAutorizationMessage(e.Message, e.PieceOfMessage, device);
        }

        /// <summary>
        /// Raised only for devices in the authorization list that have a subscriber, with a null
        /// sender.
        /// </summary>
        private void OnAutorizationMessage(string message, bool pieceOfMessage, CashProfile.Device device)
        {
            if (autorizationDevices.Contains(device) && AutorizationMessage != null)
            {
                AutorizationMessage(null, new StringMessageEventArgs(message, pieceOfMessage, device));
            }
        }

        /// <summary>
        /// Raised only for devices in the article list that have a subscriber.
        /// </summary>
        private void OnArticleMessage(string message, bool pieceOfMessage, CashProfile.Device device)
        {
            if (articleDevices.Contains(device) && ArticleMessage != null)
            {
                ArticleMessage(null, new StringMessageEventArgs(message, pieceOfMessage, device));
            }
        }

        /// <summary>
        /// Raised for string data from devices in the scale list, separate from the weight events.
        /// </summary>
        private void OnScaleMessage(string message, bool pieceOfMessage, CashProfile.Device device)
        {
            if (scaleDevices.Contains(device) && ScaleMessage != null)
            {
                ScaleMessage(null, new StringMessageEventArgs(message, pieceOfMessage, device));
            }
        }

        /// <summary>
        /// Raised only for devices in the sum-entry list that have a subscriber.
        /// </summary>
        private void OnSumEnterMessage(string message, bool pieceOfMessage, CashProfile.Device device)
        {
            if (sumEnterDevices.Contains(device) && SumEnterMessage != null)
            {
                SumEnterMessage(null, new StringMessageEventArgs(message, pieceOfMessage, device));
            }
        }

        /// <summary>
        /// Chosen by device type rather than a subsystem list, so text from every keyboard reaches
        /// it.
        /// </summary>
        private void OnKeyBoardMessage(string message, bool pieceOfMessage, CashProfile.Device device)
        {
            if ((device.DeviceType == DeviceType.Keyboard) && KeyBoardMessage != null)
            {
                KeyBoardMessage(null, new StringMessageEventArgs(message, pieceOfMessage, device));
            }
        }

        /// <summary>
        /// Raised only for devices in the discount list that have a subscriber.
        /// </summary>
        private void OnDiscountMessage(string message, bool pieceOfMessage, CashProfile.Device device)
        {
            if (discountDevices.Contains(device) && DiscountMessage != null)
            {
                DiscountMessage(null, new StringMessageEventArgs(message, pieceOfMessage, device));
            }
        }

        /// <summary>
        /// Raised only for devices in the client-info list. The null-conditional call skips it when
        /// no handler is attached.
        /// </summary>
        private void OnClientInfoMessage(string message, bool pieceOfMessage, CashProfile.Device device)
        {
            if (clientInfoDevices.Contains(device))
            {
                ClientInfoMessage?.Invoke(null, new StringMessageEventArgs(message, pieceOfMessage, device));
            }
        }
    }
}
