// Stand-in for the MobileDataServer terminal endpoint (the server is not part of the sources).
// It listens on 127.0.0.1, reads the terminal packets with the project's own parsers
// (QuaneRen.Parsers.Binary) and answers DocManager's document operations from its own database.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using QuaneRen.Globals;

[assembly: InternalsVisibleTo("QuaneRen.Tests")]

namespace QuaneRen.MP2003.MobileDataServer.StandIn
{
    internal static class Server
    {
        /// <summary>
        /// The database of the server last started in this process
        /// </summary>
        public static ServerDatabase Database;

        /// <summary>
        /// MobileDataServer.exe [port] [database file] [settings file]
        /// The settings file (MobileDataServer.xml beside the program by default) names the
        /// services to start and their database; without it only the terminal endpoint runs.
        /// </summary>
        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5020;
            string dbName = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MobileDataServer.sdf");
            string settings = args.Length > 2 ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MobileDataServer.xml");
            Thread acceptor = Start(port, dbName);
            if (File.Exists(settings))
            {
                FileSettings.Init(settings);
                ServiceHost host = new ServiceHost();
                AppDomain.CurrentDomain.ProcessExit += delegate { host.Stop(); };
                Console.CancelKeyPress += delegate { host.Stop(); };
                host.Start();
            }
            acceptor.Join();
        }

        /// <summary>
        /// Prepares the database and accepts terminals on a background thread.
        /// </summary>
        public static Thread Start(int port, string dbName)
        {
            ServerDatabase database = new ServerDatabase(dbName);
            database.Prepare();
            Database = database;

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("MobileDataServer stand-in: 127.0.0.1:{0}, database {1}", port, dbName);

            Thread acceptor = new Thread(delegate()
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    Thread session = new Thread(new TerminalSession(client, database).Run);
                    session.IsBackground = true;
                    session.Start();
                }
            });
            acceptor.IsBackground = true;
            acceptor.Start();
            return acceptor;
        }
    }
}
