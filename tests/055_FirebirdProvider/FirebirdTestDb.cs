using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.Tests.Firebird
{
    /// <summary>
    /// Makes a fresh database on the local Firebird server the way README says: isql-fb creates
    /// it and runs every db/firebird/*.sql file. The SYSDBA password comes from FIREBIRD_PASSWORD
    /// or the server's /etc/firebird/3.0/SYSDBA.password.
    /// </summary>
    public static class FirebirdTestDb
    {
        public const string Server = "localhost";

        public static string Password
        {
            get
            {
                string psw = Environment.GetEnvironmentVariable("FIREBIRD_PASSWORD");
                if (!string.IsNullOrEmpty(psw)) return psw;
                Match m = Regex.Match(File.ReadAllText("/etc/firebird/3.0/SYSDBA.password"), "ISC_PASSWORD=\"?([^\"\\n]*)");
                return m.Groups[1].Value;
            }
        }

        public static string RepoRoot
        {
            get
            {
                DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!Directory.Exists(Path.Combine(dir.FullName, "db/firebird"))) dir = dir.Parent;
                return dir.FullName;
            }
        }

        private static readonly object creating = new object();

        /// <summary>
        /// Creates the database and returns the path the server knows it by. Test classes run in
        /// parallel; one isql-fb at a time.
        /// </summary>
        public static string Create(string name, params string[] dataScripts)
        {
            lock (creating) return CreateOne(name, dataScripts);
        }

        /// <summary>dataScripts: paths from the repository root, run after db/firebird/*.sql.</summary>
        private static string CreateOne(string name, string[] dataScripts)
        {
            string path = "/var/lib/firebird/3.0/data/" + name + "_" + Guid.NewGuid().ToString("N") + ".fdb";
            Isql("-q", string.Format("create database '{0}:{1}' user 'SYSDBA' password '{2}' default character set UTF8;", Server, path, Password));
            string[] scripts = Directory.GetFiles(Path.Combine(RepoRoot, "db/firebird"), "*.sql");
            Array.Sort(scripts);
            for (int i = 0; i < dataScripts.Length; i++) dataScripts[i] = Path.Combine(RepoRoot, dataScripts[i]);
            foreach (string script in ConcatScripts(scripts, dataScripts))
                Isql(string.Format("-q -b -user SYSDBA -password {0} {1}:{2} -i \"{3}\"", Password, Server, path, script), "");
            return path;
        }

        private static string[] ConcatScripts(string[] a, string[] b)
        {
            string[] all = new string[a.Length + b.Length];
            a.CopyTo(all, 0);
            b.CopyTo(all, a.Length);
            return all;
        }

        /// <summary>Connection parameters as the settings file gives them (DBConst keys).</summary>
        public static Hashtable Params(string path)
        {
            Hashtable p = new Hashtable();
            p[DBConst.dbType] = DBType.dbFirebird.ToString();
            p[DBConst.srvLocation] = Server;
            p[DBConst.dbName] = path;
            p[DBConst.login] = "SYSDBA";
            p[DBConst.psw] = Password;
            return p;
        }

        private static void Isql(string args, string input)
        {
            ProcessStartInfo psi = new ProcessStartInfo("isql-fb", args);
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardError = true;
            psi.RedirectStandardOutput = true;
            using (Process p = Process.Start(psi))
            {
                p.StandardInput.WriteLine(input);
                p.StandardInput.Close();
                string err = p.StandardError.ReadToEnd();
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0 || err.Trim().Length > 0)
                    throw new InvalidOperationException("isql-fb: " + err);
            }
        }
    }
}
