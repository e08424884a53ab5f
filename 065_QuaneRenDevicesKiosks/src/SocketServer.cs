/*
 * Runs a TCP listener on a background thread and hands each accepted connection to subscribers of
 * Accept, wrapped in a SocketClient. Start binds the socket and launches ThreadProc, which polls
 * with Socket.Select until Stop signals terminateEvent. When the loop ends, whether it was stopped
 * or hit an exception, the listening socket is closed and ErrorShutdown is raised from the worker
 * thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections;

using QuaneRen.Devices;
using QuaneRen.Globals;

namespace QuaneRen.Devices.Kiosks
{
    public class SocketServer
    {
        /// <summary>
        /// One lock shared by both event accessors so that subscribing and unsubscribing never race
        /// on the delegate fields.
        /// </summary>
        object eventGuard = new object();

        private string ipAddress = "";
        private int port;

        /// <summary>
        /// Select takes microseconds, so this is 0.1 s: the longest the loop waits before it checks
        /// terminateEvent again.
        /// </summary>
        private const int selectTimeDelay = 100000;

        private System.Net.Sockets.Socket serverSocket;

        private System.Threading.Thread thread;
        private System.Threading.AutoResetEvent terminateEvent;

        private EventHandler<AcceptEventArgs> acceptEvent;
        private EventHandler<KioskServerShutdownEventArgs> errorShutdownEvent;

        /// <summary>
        /// If Init throws on a bad address or on Bind/Listen, no thread is created and the
        /// exception reaches the caller.
        /// </summary>
        public void Start(string ipAddress, int port)
        {
            if (this.IsServiceRunning)
            {
                throw new QuaneRen.Devices.DeviceException(CultureStrings.SocketServerAlreadyRunning);
            }

            this.ipAddress = ipAddress;
            this.port = port;

            this.Init();

            this.terminateEvent = new AutoResetEvent(false);
            this.thread = new Thread(this.ThreadProc);
            this.thread.IsBackground = true;
            this.thread.Start();
        }

        public void Stop()
        {
            if (!this.IsServiceRunning)
            {
                return;
            }

            // The worker notices the signal within about one Select timeout, so this loop usually
            // ends in roughly 0.1 s.
            this.terminateEvent.Set();
            while (this.IsServiceRunning)
            {
                Thread.Sleep(100);
            }

            // The event is closed only after the thread has exited, so WaitOne is never called on
            // a closed handle.
            this.terminateEvent.Close();
        }

        /// <summary>
        /// False before the first Start and once ThreadProc has returned, so Start can be called
        /// again after a shutdown.
        /// </summary>
        public bool IsServiceRunning
        {
            get
            {
                if (this.thread == null || !this.thread.IsAlive)
                {
                    return false;
                }
                return true;
            }
        }

        public event EventHandler<AcceptEventArgs> Accept
        {
            add { lock (eventGuard) { acceptEvent += value; } }
            remove { lock (eventGuard) { acceptEvent -= value; } }

        }

        public event EventHandler<KioskServerShutdownEventArgs> ErrorShutdown
        {
            add { lock (eventGuard) { errorShutdownEvent += value; } }
            remove { lock (eventGuard) { errorShutdownEvent -= value; } }

        }

        private void Init()
        {
            IPEndPoint ipEP;
            if (this.ipAddress == "" || this.ipAddress == "127.0.0.1")
            {
                ipEP = new IPEndPoint(IPAddress.Any, this.port);
            }
            else
            {
                ipEP = new IPEndPoint(IPAddress.Parse(ipAddress), this.port);
            }

            this.serverSocket = new Socket(ipEP.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

            try
            {
                this.serverSocket.Bind(ipEP);
                this.serverSocket.Listen(Int32.MaxValue);
            }
            catch (Exception)
            {
                // Closes the socket that failed to bind or listen, then rethrows so that Start
                // fails.
                if (this.serverSocket != null)
                {
                    this.serverSocket.Close();
                }
                throw;
            }
        }

        private void ThreadProc()
        {
            Exception abortEX = null;

            ArrayList readSocketList = new ArrayList();
            try
            {
                //Нужно для корректной остановки сервера
                //При this.terminateEvent.WaitOne(ms)
                //Даже если выделить ms в самый конец после вызова this.terminateEvent.Set()
                //Сервер не остановится через ms, а прблок будет до тех пор, пока не будет приход нового сообщения
                //Если этого не делать, то у клиента будет excepteion socket closed
                //Но с selectTime для Select сервер сможет асинхронно закрыться

                while (!this.terminateEvent.WaitOne(0, false))
                {
                    // Select removes sockets that are not ready, so the list must be refilled on
                    // every pass.
                    readSocketList.Clear();

                    readSocketList.Add(this.serverSocket);
                    Socket.Select(readSocketList, null, null, SocketServer.selectTimeDelay);

                    // After Select, the list holds the listener only if a connection is pending,
                    // so Accept returns without blocking.
                    foreach (Socket socket in readSocketList)
                    {
                        Socket clientSocket = socket.Accept();
                        this.SendAccept(clientSocket);
                    }
                }
            }
            catch (ThreadAbortException e)
            {
                Log.Write(e, Log.MessageType.SocketServer, null);
                abortEX = e;
            }
            catch (Exception e)
            {
                Log.Write(e, null);
                abortEX = e;
            }
            finally
            {
                //Остановка сервера
                if (this.serverSocket != null)
                {
                    // Runs on every exit path, so the port is released whether Stop was called or
                    // an exception ended the loop.
                    this.serverSocket.Close();
                }

                //Сообщить программе, котораю запустили сервер об ошибке
                if (abortEX != null)
                {
                    this.SendErrorShutdown(true, abortEX);
                }
                else
                {
                    this.SendErrorShutdown(false, null);
                }
            }
        }

        private void SendAccept(Socket clientSocket)
        {
            try
            {
                // The local copy keeps a handler removed after the null check from causing a null
                // call.
                EventHandler<AcceptEventArgs> temp = this.acceptEvent;
                if (temp != null)
                {
                    AcceptEventArgs args = new AcceptEventArgs(new SocketClient(clientSocket));

                    temp(this, args);
                }
            }
            catch (Exception e)
            {
                // Handler exceptions are logged and swallowed so that one failing subscriber does
                // not end the accept loop.
                Log.Write(e, null);
            }
        }

        /// <summary>
        /// Unlike SendAccept, this is not wrapped in try/catch, so an exception from a handler
        /// escapes the finally block of ThreadProc.
        /// </summary>
        private void SendErrorShutdown(bool isError, Exception ex)
        {
            EventHandler<KioskServerShutdownEventArgs> temp = this.errorShutdownEvent;
            if (temp != null)
            {
                temp(this, new KioskServerShutdownEventArgs(isError, ex));
            }
        }
    }
}
