// Stand-in for a mail server: an SMTP sink on 127.0.0.1 that accepts every message and writes
// it, as received, to a .eml file in its folder. It sends nothing on.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpSink
{
    internal static class Program
    {
        /// <summary>
        /// SmtpSink.exe port folder
        /// </summary>
        private static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string folder = args[1];
            Directory.CreateDirectory(folder);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SMTP sink: 127.0.0.1:{0}, mail in {1}", port, folder);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread session = new Thread(delegate() { Serve(client, folder); });
                session.IsBackground = true;
                session.Start();
            }
        }

        private static void Serve(TcpClient client, string folder)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                StreamWriter writer = new StreamWriter(stream, Encoding.ASCII);
                writer.NewLine = "\r\n";
                writer.AutoFlush = true;
                writer.WriteLine("220 localhost SMTP sink");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string command = line.Length >= 4 ? line.Substring(0, 4).ToUpper() : line.ToUpper();
                    if (command == "DATA")
                    {
                        writer.WriteLine("354 end with <CRLF>.<CRLF>");
                        StringBuilder message = new StringBuilder();
                        while ((line = reader.ReadLine()) != null && line != ".")
                            message.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                        string file = Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".eml");
                        File.WriteAllText(file, message.ToString());
                        Console.WriteLine("mail kept: {0}", file);
                        writer.WriteLine("250 kept");
                    }
                    else if (command == "QUIT")
                    {
                        writer.WriteLine("221 bye");
                        return;
                    }
                    else if (command == "EHLO" || command == "HELO")
                        writer.WriteLine("250 localhost");
                    else
                        writer.WriteLine("250 ok");
                }
            }
        }
    }
}
