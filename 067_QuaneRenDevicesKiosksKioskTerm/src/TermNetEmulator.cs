/*
 * Emulates a kiosk terminal over TCP. Start connects to the server and sends a NOP that must be
 * answered with an ACK. A background thread then loops with a 50 ms pause, reading server packets
 * and answering each with an ACK or the requested data; display sums, goods data and print text go
 * to the operator through the Message event. Packets are length-prefixed: the first byte counts
 * the bytes that follow it, and the second byte is the command code. When no packet arrives within
 * the short read timeout, the loop sends a NOP once the idle time reaches the ping timeout, and a
 * Reset command makes it reconnect after the reconnect delay. Settings holds the editable kiosk
 * parameters and the static defaults the emulator starts from.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using QuaneRen.Globals;
using QuaneRen.Devices.Kiosks;

namespace QuaneRen.Devices.Kiosks.KioskTerm
{
    /// <summary>
    /// Эмуляция киоска, запускающая свой поток, подключающийся к серверу.
    /// </summary>
    public sealed class TermNetEmulator
    {        
        #region Fields
        /// <summary>
        /// Set by Stop and cleared by Start. The loop checks it once per pass, so it takes effect
        /// only after the current read or reconnect finishes.
        /// </summary>
        bool isTerminated = false;
        Thread thread;
        /// <summary>
        /// Replaced on every reconnect. ProcessServerRequest locks on it while it handles one
        /// packet.
        /// </summary>
        SocketClient socketClient;
        IPAddress ipAddress;
        int port;
        /// <summary>
        /// Replaced whole when the server writes timeouts. PingTimeout drives the idle NOP and
        /// ReconnectTimeout sets the pause after a Reset.
        /// </summary>
        KioskTimeout kioskTimeout = Settings.KioskTimeoutDefault;
        /// <summary>
        /// Overwritten whenever the server sends a WritePromo packet.
        /// </summary>
        List<PromoData> promoDataList = Settings.PromoDataListDefault;
        /// <summary>
        /// Reported on ReadMode and replaced on SetMode; starts in KioskMode.
        /// </summary>
        BasketMode basketMode = BasketMode.KioskMode;
        #endregion // Fields                

        #region BasketEmulation
        /// <summary>
        /// Запрос суммы корзины
        /// </summary>
        public void RequestSum()
        {
            // Written without waiting for a reply; any answer from the server is picked up by
            // ProcessServerRequest on the polling thread.
            SendPacket(Packet.CreateKioskReqSum());
        }
        /// <summary>
        /// Очистка корзины
        /// </summary>
        public void ClearBasket()
        {
            // Fire-and-forget, like RequestSum.
            SendPacket(Packet.CreateResSum());
        }
        #endregion // BasketEmulation

        #region Scanning
        /// <summary>
        /// Отправка штрихкода сканируемого товара
        /// </summary>
        /// <param name="barcode">штрихкод</param>
        public void SendBarcode(string barcode)
        {
            // The barcode text is packed by Packet.CreateLabel; the emulator does not check its
            // content.
            SendPacket(Packet.CreateLabel(barcode));
        }
        #endregion // Scanning

        #region Thread management        
        /// <summary>
        /// Запуск потока
        /// </summary>
        /// <param name="ipAddress">IP-адрес сервера</param>
        /// <param name="port">порт сервера</param>
        public void Start(IPAddress ipAddress, int port)
        {
            // Prevents a second thread on the same connection fields. Once the previous thread has
            // exited, Start can be called again with a new address.
            if (IsRunning)
                throw new Exception("thread already running");            

            // Kept so that a Reset can reconnect to the same endpoint.
            this.ipAddress = ipAddress;
            this.port = port;

            isTerminated = false;
            // Connect and the NOP handshake run on the caller's thread. A refused connection, a
            // timeout or a non-ACK reply therefore reaches the caller as an exception, and no
            // thread is started.
            Connect();

            Init(); // послать NOP

            // A background thread, so it does not keep the process alive if Stop is never called.
            thread = new Thread(ThreadProc);
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// Остановка потока
        /// </summary>
        public void Stop()
        {
            // Only a request. The loop notices it between packets, typically within one read
            // timeout plus the 50 ms pause; a Reset in progress adds the reconnect delay.
            isTerminated = true;
            // Polls every 100 ms instead of joining. Returns at once if the thread never started
            // or has already ended, including after an exception.
            while (IsRunning)
                Thread.Sleep(100);
        }
        /// <summary>
        /// Работает ли поток
        /// </summary>
        public bool IsRunning
        {
            // False before the first Start and after the thread has left ThreadProc.
            get { return (thread != null && thread.IsAlive); }
        }
        /// <summary>
        /// Процедура потока
        /// </summary>
        private void ThreadProc()
        {
            try
            {
                // Each pass handles at most one packet or one idle check.
                while (!isTerminated)
                {
                    ProcessServerRequest();
                    Thread.Sleep(50); // 50 Ms
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop, including a lost connection or a failed reconnect.
                // It is logged rather than rethrown, because nothing on this thread could catch
                // it.
                Log.Write(ex);
            }
            finally
            {
                // Runs whatever the exit reason. The socket is closed first, then Finished is
                // raised on this worker thread, not on the thread that called Start.
                socketClient.Close();
                SendFinished();
            }
        }   
    
        #endregion // Thread management
        #region Connection
        /// <summary>
        /// Установить соединение с сервером.
        /// </summary>
        private void Connect()
        {
            // IPv4 TCP only, so ipAddress must be an IPv4 address. Connect blocks until the server
            // accepts or the attempt fails.
            System.Net.Sockets.Socket socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            socket.Connect(ipAddress, port);            
            // Every transport call in this class goes through this wrapper, using SocketTimeout.
            socketClient = new SocketClient(socket);
        }
        /// <summary>
        /// Отправка NOP
        /// </summary>
        private void Init()
        {
            // Uses the checked send, so the server must answer the NOP with an ACK or the setup
            // throws.
            SendCmdPacketChecked(Packet.CreateNop());
        }
        /// <summary>
        /// Время ожидания ответа/данных
        /// </summary>
        private int SocketTimeout
        {
            // Value is in microseconds, as SocketClient passes it to Socket.Select, and applies
            // to every read and write: 200000 is 0.2 seconds, so an idle read returns in time for
            // the keep-alive check.
            get { return 200000; /* для отладки 200 секунд */}
        }        
        #endregion // Connection
        #region Transport

        /// <summary>
        /// Updated for every full packet sent or received. The idle check compares against it to
        /// decide when to ping.
        /// </summary>
        DateTime lastActivityTime = DateTime.Now; // Время последней активности
        /// <summary>
        /// Отправка пакета из КСО
        /// </summary>
        /// <param name="hostPacket"></param>
        private void SendPacket(byte[] hostPacket)
        {
            // A raw write that does not wait for a reply, unlike SendCmdPacket.
            socketClient.Write(hostPacket, 0, hostPacket.Length, SocketTimeout);
            // запоминаем послднюю активность
            lastActivityTime = DateTime.Now;
            // отладочная информация
            SendPacketInfo(hostPacket, false/*isServerPacket*/);
        }
        /// <summary>
        /// Получения пакета из КСО        
        /// </summary>        
        /// <returns>полученный пакет</returns>
        private byte[] ReadFullPacket()
        {
            byte[] packetSize = new byte[1];
            // A TimeoutException here means no packet started within the timeout;
            // ReadFullPacketSafe turns that into an empty result.
            socketClient.Read(packetSize, 0, packetSize.Length, SocketTimeout);
            if (packetSize[0] == 0)
                throw new DeviceException(CultureStrings.ZerroPacketSize);            
            // The length byte counts only the bytes after itself. A size byte of 3 gives a 4-byte
            // array: index 0 holds 3, and indices 1 to 3 are filled by the next read. Because the
            // size is at least 1, every returned packet has a command code at index 1 and is at
            // most 256 bytes long.
            byte[] receivedPacket = new byte[packetSize[0] + 1]; // +1 ибо размер пакета не учитывает сам размер...
            receivedPacket[0] = packetSize[0];
            // Reads the body straight into the array, just after the size byte.
            socketClient.Read(receivedPacket, 1, receivedPacket.Length - 1, SocketTimeout);
            // запоминаем время последней активности
            lastActivityTime = DateTime.Now;

            // отладочная информация
            SendPacketInfo(receivedPacket, true/*isServerPacket*/);

            return receivedPacket;
        }
        /// <summary>
        /// Обертка над ReadFullPacket, которая при тайм-ауте возвращает пустой массив байт
        /// </summary>
        /// <returns></returns>
        private byte[] ReadFullPacketSafe()
        {
            try
            {
                return ReadFullPacket();
            }
            catch (TimeoutException)
            {
                // The empty array is the idle signal for ProcessServerRequest. Exceptions other
                // than TimeoutException still propagate.
                return new byte[] { };
            }
        }
        /// <summary>
        /// Отправка пакета с проверкой его отправки ("инвертации")
        /// </summary>
        /// <param name="hostPacket">отправляемый пакет</param>
        private void SendCmdPacketChecked(byte[] hostPacket)
        {
            // hostPacket[1] is the command code, which goes into the error message.
            if (!SendCmdPacket(hostPacket))
                throw new KioskPacketException(string.Format(CultureStrings.DeviceSendCmdFailed, hostPacket[1], socketClient.RemoteMACAddress));
        }
        /// <summary>
        /// Отправка пакета
        /// </summary>
        /// <param name="hostPacket">отправляемый пакет</param>
        /// <returns>true - если получен ACK</returns>
        private bool SendCmdPacket(byte[] hostPacket)
        {
            // Writes, then takes the very next packet as the reply. Any other server packet that
            // arrives first counts as a failed reply. A timeout here is not caught and propagates.
            socketClient.Write(hostPacket, 0, hostPacket.Length, SocketTimeout);            
            byte[] receivedPacket = ReadFullPacket();            
            // анализ ответа
            if (Packet.IsACK(receivedPacket))
                return true;
            else
                if (Packet.IsNAK(receivedPacket))
                {
                    // A NAK is logged with both codes and the peer's MAC. A reply that is neither
                    // ACK nor NAK returns false without a log entry.
                    string log = string.Format(CultureStrings.NAKReceived, Packet.GetPacketCode(hostPacket), Packet.GetNAKCode(receivedPacket), socketClient.RemoteMACAddress);
                    Log.Write(log, Log.MessageType.Error);
                    return false;
                }
                else
                    return false;
        }
        #endregion // Transport
        #region Process
        /// <summary>
        /// Обработка запросов сервера
        /// </summary>
        private void ProcessServerRequest()
        {
            // The lock is held for a whole read-and-answer pass, so other code that locks the same
            // client cannot interleave with it.
            lock (socketClient)
            {
                // Blocks for up to SocketTimeout, so an idle pass costs roughly 0.2 s plus the 50
                // ms sleep.
                byte[] receivedPacket = ReadFullPacketSafe();
                if (receivedPacket.Length == 0)
                {
                    // Проверим- не прошло ли с последней активности слишком много времени.
                    // Если эта так - нужно отправить нам NOP пакет, чтобы хост не разорвал соединение
                    TimeSpan idleTime = DateTime.Now - lastActivityTime;
                    // Example with the default PingTimeout of 10: after 10 idle seconds a NOP is
                    // sent and SendPacket resets lastActivityTime. The server's ACK is then
                    // absorbed by the IsACK branch below, so with an otherwise silent server a NOP
                    // goes out about every 10 s.
                    if (idleTime.TotalSeconds >= this.kioskTimeout.PingTimeout)
                        SendPacket(Packet.CreateNop());

                    return;
                }
                // Stray ACKs need no answer, such as replies to idle NOPs or to the public send
                // methods.
                if (Packet.IsACK(receivedPacket))
                    return;
                else
                    // Reset
                    if (Packet.IsReset(receivedPacket))
                    {
                        // The ACK is written on the old connection before it is closed.
                        SendPacket(Packet.CreateACK());
                        // переподключемся с необходимым временем ожидания
                        socketClient.Close();
                        // Reconnect waits the ReconnectTimeout in seconds, converted to the
                        // milliseconds Thread.Sleep takes, so the default of 3 gives a 3 s pause.
                        // Connect and Init run on this thread, and if either throws, the thread ends through its
                        // finally block.
                        Thread.Sleep((int)this.kioskTimeout.ReconnectTimeout * 1000);
                        // Reuses the address and port saved by Start.
                        Connect();
                        Init();
                        return;
                    }
                    else
                        // NOP
                        if (Packet.IsNop(receivedPacket))
                        {
                            SendPacket(Packet.CreateACK());
                            return;
                        }
                        else
                            // запрос тайм-аутов
                            if (Packet.IsReadTimeout(receivedPacket))
                            {
                                // Answers with the current timeout values instead of an ACK.
                                SendPacket(Packet.CreateSendTimeout(this.kioskTimeout));
                                return;
                            }
                            else
                                // запись тайм-аутов
                                if (Packet.IsWriteTimeout(receivedPacket))
                                {
                                    // The new values apply from the next pass: the next idle check
                                    // and the next Reset use them.
                                    this.kioskTimeout = Packet.GetTimeout(receivedPacket);
                                    SendPacket(Packet.CreateACK());
                                    return;
                                }
                                else
                                    // запись информации о рекламе                            
                                    if (Packet.IsWritePromo(receivedPacket))
                                    {
                                        // Replaces the whole list; nothing is merged with the
                                        // previous one.
                                        this.promoDataList = Packet.GetPromoData(receivedPacket);
                                        SendPacket(Packet.CreateACK());
                                        return;
                                    }
                                    else
                                        // запрос текущего режима
                                        if (Packet.IsReadMode(receivedPacket))
                                        {
                                            // The reply carries the mode; no ACK is sent.
                                            SendPacket(Packet.CreateSendMode(this.basketMode));
                                            return;
                                        }
                                        else
                                            // запись режима
                                            if (Packet.IsSetMode(receivedPacket))
                                            {
                                                // Only stored, and reported back on the next
                                                // ReadMode. Nothing else in this class branches on
                                                // it.
                                                this.basketMode = Packet.GetBasketMode(receivedPacket);
                                                SendPacket(Packet.CreateACK());
                                                return;
                                            }
                                            else
                                                // отображение суммы на дисплее
                                                if (Packet.IsDispSum(receivedPacket))
                                                {
                                                    // The ACK goes first, then the sum is formatted
                                                    // through Money and raised as a Message event on
                                                    // this thread. A slow handler therefore delays the
                                                    // next poll.
                                                    int sum = Packet.GetDispSumData(receivedPacket);
                                                    SendPacket(Packet.CreateACK());
                                                    SendMessage(new QuaneRen.Globals.Units.Money(sum).ToString());
                                                    return;
                                                }
                                                else
                                                    // данные о товаре
                                                    if (Packet.IsGoodData(receivedPacket))
                                                    {
                                                        // The ACK goes out before the Message handlers run.
                                                        SendPacket(Packet.CreateACK());
                                                        string msg = Packet.GetGoodData(receivedPacket);
                                                        SendMessage(msg);
                                                        return;
                                                    }
                                                    else
                                                        // режим группы
                                                        if (Packet.IsGroupMode(receivedPacket))
                                                        {
                                                            // Group mode and the two print setup packets are
                                                            // ACKed and their content is ignored.
                                                            SendPacket(Packet.CreateACK());
                                                            return;
                                                        }
                                                        else
                                                            // настройки печати
                                                            if (Packet.IsPrintSetup(receivedPacket))
                                                            {
                                                                SendPacket(Packet.CreateACK());
                                                                return;
                                                            }
                                                            else
                                                                // текст для печати
                                                                if (Packet.IsPrintSetupAdd(receivedPacket))
                                                                {
                                                                    SendPacket(Packet.CreateACK());
                                                                    return;
                                                                }
                                                                else
                                                                    // данные печати
                                                                    if (Packet.IsPrintData(receivedPacket))
                                                                    {
                                                                        SendPacket(Packet.CreateACK());

                                                                        // Print text reaches the operator the same way as
                                                                        // goods data.
                                                                        string msg = Packet.GetPrintData(receivedPacket);
                                                                        SendMessage(msg);
                                                                        return;
                                                                    }
                

                // неизвестный пакет
                Log.Write(string.Format("unknown packet. code: {0}", receivedPacket[1]), Log.MessageType.Error);

                // Reached only when no branch matched. The packet is logged by the code at index
                // 1, which ReadFullPacket guarantees exists, and gets no answer.
                return;
            }//lock socketClient
        }

        /// <summary>
        /// Вывод информация обо всех пакетах как исходящих, так и адресованных КСО
        /// </summary>
        /// <param name="packet">пакет</param>
        /// <param name="isServerPacket">true, если пакет от сервера, иначе - от КСО</param>
        private void SendPacketInfo(byte[] packet, bool isServerPacket)
        {
            // Skips empty or size-only arrays, which have no code byte; this check covers outgoing
            // packets too.
            if (packet.Length <= 1)
                return;
            // Copying to a local means a handler removed on another thread between the null check
            // and the call cannot cause a NullReferenceException.
            EventHandler<KioskEmulatorPacketEventArgs> handler = this.packetEvent;
            if (handler != null)
            {
                // Codes that have no CommandCode name show as their number, because enum ToString
                // falls back to the numeric value.
                CommandCode code = (CommandCode)packet[1];
                handler(this, new KioskEmulatorPacketEventArgs(code.ToString(), isServerPacket));
            }
        }

        #endregion // Process

        #region EventSend
        /// <summary>
        /// Генерация события обновления параметров
        /// </summary>
        private void SendUpdateParameters()
        {
            EventHandler<EventArgs> handler = this.updateParametersEvent;
            if (handler != null)
                handler(this, new EventArgs());
        }
        /// <summary>
        /// Событие отображения сообщения оператору
        /// </summary>
        /// <param name="msg"></param>
        private void SendMessage(string msg)
        {
            // Same copy-then-invoke pattern as the other raisers.
            EventHandler<KioskEmulatorMessageEventArgs> handler = this.messageEvent;
            if (handler != null)
                handler(this, new KioskEmulatorMessageEventArgs(msg));
        }
        /// <summary>
        /// Событие завершения работы
        /// </summary>
        private void SendFinished()
        {
            // Raised once per thread run, from the finally block in ThreadProc.
            EventHandler<EventArgs> handler = this.finishedEvent;
            if (handler != null)
                handler(this, new EventArgs());
        }
        #endregion // EventSend

        #region Events

        /// <summary>
        /// Событие вывода информации обо всех пакетах как исходящих, так и адресованных КСО
        /// </summary>
        public event EventHandler<KioskEmulatorPacketEventArgs> PacketProcessed
        {
            // Subscriptions are serialized by eventGuard. Raising reads the field without the lock
            // and relies on the local copy taken in each raiser.
            add { lock (this.eventGuard) packetEvent += value; }
            remove { lock (this.eventGuard) packetEvent -= value; }
        }
        /// <summary>
        /// Событие обновения параметров
        /// </summary>
        public event EventHandler<EventArgs> UpdateParameters
        {
            add { lock (this.eventGuard) this.updateParametersEvent += value; }
            remove { lock (this.eventGuard) this.updateParametersEvent -= value; }
        }
        /// <summary>
        /// Событие отображения сообщения оператору
        /// </summary>
        public event EventHandler<KioskEmulatorMessageEventArgs> Message
        {
            add { lock (this.eventGuard) this.messageEvent += value; }
            remove { lock (this.eventGuard) this.messageEvent -= value; }
        }
        /// <summary>
        /// Событие завершения работы
        /// </summary>
        public event EventHandler<System.EventArgs> Finished
        {
            add { lock (this.eventGuard) this.finishedEvent += value; }
            remove { lock (this.eventGuard) this.finishedEvent -= value; }
        }
        /// <summary>
        /// Объект синхронизации рассылки событий
        /// </summary>
        private object eventGuard = new object();

        /// <summary>
        /// Backing delegates for the four events; each stays null until something subscribes.
        /// </summary>
        EventHandler<KioskEmulatorPacketEventArgs> packetEvent;
        EventHandler<KioskEmulatorMessageEventArgs> messageEvent;
        EventHandler<EventArgs> updateParametersEvent;
        EventHandler<EventArgs> finishedEvent;
        #endregion // Events
    }

    #region Events args
    /// <summary>
    /// Информация о пакете
    /// </summary>
    public class KioskEmulatorPacketEventArgs : EventArgs
    {
        /// <summary>
        /// Set only in the constructor. The emulator passes the CommandCode name and whether the
        /// packet came from the server.
        /// </summary>
        string commandName;
        bool isServerPacket;
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="commandName">имя команды</param>
        /// <param name="isServerPacket">true, если это пакет от сервера</param>
        public KioskEmulatorPacketEventArgs(string commandName, bool isServerPacket)
        {
            this.commandName = commandName;
            this.isServerPacket = isServerPacket;
        }
        /// <summary>
        /// Имя команды
        /// </summary>
        public string CommandName 
        {
            get { return commandName; }
        }

        /// <summary>
        /// Пакет отправлен сервером
        /// </summary>
        public bool IsServerPacket 
        {
            get { return isServerPacket; }
        }
    }    
    #endregion // Events args

    /// <summary>
    /// Holds the editable kiosk parameters as a Parameter array, plus static defaults. In this file
    /// the emulator reads only the static defaults.
    /// </summary>
    class Settings
    {
        /// <summary>
        /// Each instance starts with its own array, because DefaultParameters builds a new one on
        /// every read.
        /// </summary>
        QuaneRen.Globals.Parameter[] parameters = DefaultParameters;
        public QuaneRen.Globals.Parameter[] Parameters
        {
            get { return parameters; }
            // A replacement array may be in any order, because GetParameter matches by Key, not by
            // position.
            set { parameters = value; }
        }

        public static QuaneRen.Globals.Parameter[] DefaultParameters 
        {
            get
            {
                // Sized by the number of KioskParameterKeys values and indexed by each key's
                // integer value, so every key used here must be below that count. Any slot not
                // assigned below stays null.
                QuaneRen.Globals.Parameter[] parameters = new QuaneRen.Globals.Parameter[Enum.GetValues(typeof(KioskParameterKeys)).GetLength(0)];
                parameters[(int)KioskParameterKeys.PromoText] = new QuaneRen.Globals.Parameter((int)KioskParameterKeys.PromoText, PromoTextDefault, 0, 1024, CultureStrings.PromoTextParamLabel);
                // Timeouts are bounded 1 to 255 so they fit the byte properties below. The two
                // text parameters use bounds 0 and 1024.
                parameters[(int)KioskParameterKeys.ServerWaitTimeout] = new QuaneRen.Globals.Parameter((int)KioskParameterKeys.ServerWaitTimeout, (int)ServerWaitTimeoutDefault, 1, 255, CultureStrings.ServerWaitTimeoutLabel);
                parameters[(int)KioskParameterKeys.ReconnectTimeout] = new QuaneRen.Globals.Parameter((int)KioskParameterKeys.ReconnectTimeout, (int)ReconnectTimeoutDefault, 1, 255, CultureStrings.ReconnectTimeoutLabel);
                parameters[(int)KioskParameterKeys.PromoStartShowTimeout] = new QuaneRen.Globals.Parameter((int)KioskParameterKeys.PromoStartShowTimeout, (int)PromoStartShowTimeoutDefault, 1, 255, CultureStrings.PromoStartShowTimeoutLabel);
                parameters[(int)KioskParameterKeys.PingTimeout] = new QuaneRen.Globals.Parameter((int)KioskParameterKeys.PingTimeout, (int)PingTimeoutDefault, 1, 255, CultureStrings.PingTimeoutLabel);
                // Basket mode is a choice parameter stored as the enum name, offered with the two
                // names from GetBasketModeList.
                parameters[(int)KioskParameterKeys.BasketMode] = new QuaneRen.Globals.Parameter((int)KioskParameterKeys.BasketMode, BasketModeDefault.ToString(), GetBasketModeList(), CultureStrings.BasketModeLabel);
                parameters[(int)KioskParameterKeys.PrintSetupText] = new QuaneRen.Globals.Parameter((int)KioskParameterKeys.PrintSetupText, PrintSetupTextDefault, 0, 1024, CultureStrings.PrintSetupTextParamLabel);

                return parameters;
            }
        }

        public static string PrintSetupTextDefault
        {
            get { return ""; }
        }
        public static string PromoTextDefault
        {
            get { return CultureStrings.DefaultPromoText; }
        }
        /// <summary>
        /// Not a parameter; used only as the pause in the default promo sequence.
        /// </summary>
        public static byte PromoShowTimeoutDefault
        {
            get { return 5; }
        }
        public static byte ServerWaitTimeoutDefault
        {
            get { return 6; }
        }
        public static byte ReconnectTimeoutDefault
        {
            get { return 3; }
        }
        public static byte PromoStartShowTimeoutDefault
        {
            get { return 10; }
        }
        public static byte PingTimeoutDefault
        {
            // In seconds; the emulator compares it with the TotalSeconds of idle time.
            get { return 10; }
        }
        public static BasketMode BasketModeDefault
        {
            get { return BasketMode.ServerMode; }
        }
        public static List<PromoData> PromoDataListDefault
        {
            get
            {
                // Builds a new list on each read, so a caller that modifies it does not change
                // later defaults. The sequence is: clear the display, show the promo text, pause
                // for PromoShowTimeoutDefault, then end the promo.
                List<PromoData> promoDataList = new List<PromoData>();
                promoDataList.Add(new EscapeData(EscapeType.DisplayClear));
                promoDataList.Add(new MessageData(PromoTextDefault));
                promoDataList.Add(new PauseEscapeData(PromoShowTimeoutDefault));
                promoDataList.Add(new EscapeData(EscapeType.PromoEnd));

                return promoDataList;
            }
        }

        public static KioskTimeout KioskTimeoutDefault
        {
            get 
            { 
                // Also built fresh on each read, from the four byte defaults.
                return new KioskTimeout
                {
                    ServerWaitTimeout = ServerWaitTimeoutDefault,
                    ReconnectTimeout = ReconnectTimeoutDefault,
                    PromoStartShowTimeout = PromoStartShowTimeoutDefault,
                    PingTimeout = PingTimeoutDefault
                };
            }
        }

        public string PromoText
        {
            get { return GetParameter(KioskParameterKeys.PromoText).StringValue; }
            set { GetParameter(KioskParameterKeys.PromoText).StringValue = value; }
        }
        public string PrintSetupText
        {
            get { return GetParameter(KioskParameterKeys.PrintSetupText).StringValue; }
            set { GetParameter(KioskParameterKeys.PrintSetupText).StringValue = value; }
        }
        public byte ServerWaitTimeout
        {
            // The cast keeps only the low 8 bits of IntValue. The declared bounds of 1 to 255 keep
            // the value within a byte.
            get { return (byte)GetParameter(KioskParameterKeys.ServerWaitTimeout).IntValue; }
            set { GetParameter(KioskParameterKeys.ServerWaitTimeout).IntValue = value; }
        }
        public byte ReconnectTimeout
        {
            get { return (byte)GetParameter(KioskParameterKeys.ReconnectTimeout).IntValue; }
            set { GetParameter(KioskParameterKeys.ReconnectTimeout).IntValue = value; }
        }
        public byte PromoStartShowTimeout
        {
            get { return (byte)GetParameter(KioskParameterKeys.PromoStartShowTimeout).IntValue; }
            set { GetParameter(KioskParameterKeys.PromoStartShowTimeout).IntValue = value; }
        }
        public byte PingTimeout
        {
            get { return (byte)GetParameter(KioskParameterKeys.PingTimeout).IntValue; }
            set { GetParameter(KioskParameterKeys.PingTimeout).IntValue = value; }
        }
        public KioskTimeout KioskTimeout 
        {
            // A snapshot of the current parameter values; each field is read through GetParameter.
            get
            {
                return new KioskTimeout
                {
                    ServerWaitTimeout = ServerWaitTimeout,
                    ReconnectTimeout = ReconnectTimeout,
                    PromoStartShowTimeout = PromoStartShowTimeout,
                    PingTimeout = PingTimeout
                };
            }
        }
        public BasketMode BasketMode
        {
            // The parse ignores case. Enum.Parse throws ArgumentException if the stored string is
            // not a BasketMode name.
            get { return (BasketMode)Enum.Parse(typeof(BasketMode), GetParameter(KioskParameterKeys.BasketMode).StringValue, true); }
            set { GetParameter(KioskParameterKeys.BasketMode).StringValue = value.ToString(); }
        }

        /// <summary>
        /// Получение параметра по ключу
        /// </summary>
        /// <param name="key">параметр-ключ</param>
        /// <returns>параметр</returns>
        private QuaneRen.Globals.Parameter GetParameter(KioskParameterKeys key)
        {
            // A linear search by Key; throws ParameterException when no entry has the key.
            foreach (Parameter param in parameters)
            {
                if ((int)key == param.Key)
                    return param;
            }
            throw new ParameterException(string.Format(CultureStrings.ParameterNotFound, key.ToString()));
        }
        /// <summary>
        /// Список значений для параметра "Режим корзины"
        /// </summary>
        private static string[] GetBasketModeList()
        {
            // This order sets the order of the choice list. The strings must match the enum names
            // that the BasketMode property parses.
            return new string[] { BasketMode.ServerMode.ToString(), BasketMode.KioskMode.ToString() };   
        }
    
    }
}
