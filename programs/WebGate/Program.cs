using System;
using System.Collections;
using System.IO;
using System.Threading;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.WebGate.Host
{
    /// <summary>
    /// Start of WebGate. The database comes from WebGate.xml beside the program (keys dbType,
    /// srvLocation, dbName, login, psw); arguments key=value are stored there first.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            FileSettings.Init(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebGate.xml"));
            foreach (string arg in args)
            {
                int eq = arg.IndexOf('=');
                if (eq > 0)
                {
                    FileSettings.SetParameter(arg.Substring(0, eq), arg.Substring(eq + 1));
                }
            }

            Hashtable dbParams = new Hashtable();
            foreach (string key in new string[] { DBConst.dbType, DBConst.srvLocation, DBConst.dbName, DBConst.login, DBConst.psw })
            {
                dbParams[key] = FileSettings.GetString(key, "");
            }

            WebGateHost host = WebGateHost.Start(dbParams);
            Console.WriteLine("WebGate listens on port {0}", host.Port);

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e)
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.WaitOne();
            host.Stop();
            return 0;
        }
    }
}
