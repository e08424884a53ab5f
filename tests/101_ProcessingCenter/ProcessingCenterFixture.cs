using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using FirebirdSql.Data.FirebirdClient;
using QuaneRen.MP2003.ProcessingCenter.Service;
using QuaneRen.Tests.Firebird;

namespace QuaneRen.Tests.ProcessingCenter
{
    /// <summary>
    /// Runs programs/ProcessingCenter twice, as the root (port 5040) and as a branch (port 5041)
    /// that synchronises with the root, each on its own fresh Firebird database; the tests reach
    /// them through AccountFactory like the cash desk does.
    /// </summary>
    public sealed class ProcessingCenterFixture : IDisposable
    {
        public const string RootAddress = "127.0.0.1:5040";
        public const string BranchAddress = "127.0.0.1:5041";
        // Reference data: account types 1 deposit and 2 credit, currency 1; clients 1, 2, 4 and 5 in an
        // ordinary group (root accounts, client 7 too), client 3 in a global client group (branch accounts); client 6 pays by card CARD6 in
        // sales area 1 through payment scheme 1 (deposit first, then credit).
        private const string Data =
            "insert into ACCOUNTTYPE (ACCOUNTTYPEID, ACCOUNTTYPENAME, ACCOUNTTYPEVALUE, ACCOUNTKINDVALUE, MAXCREDIT) values (1, 'Deposit', 0, 1, 0);" +
            "insert into ACCOUNTTYPE (ACCOUNTTYPEID, ACCOUNTTYPENAME, ACCOUNTTYPEVALUE, ACCOUNTKINDVALUE, MAXCREDIT) values (2, 'Credit', 1, 1, 0);" +
            "insert into CURRENCY (CURRENCYID, CURRENCYNAME, CURRENCYRATE) values (1, 'UAH', 1);" +
            "insert into CLNTGRP (CLNTGRPID, CLNTGRPTYPE, CLNTGRPNAME) values (1, 1, 'Clients');" +
            "insert into CLNTGRP (CLNTGRPID, CLNTGRPTYPE, CLNTGRPNAME) values (2, 5, 'Global clients');" +
            "insert into CLNT (CLNTID, CLNTGRPID, CLNTNAME, LOCKED) values (1, 1, 'Client 1', 0);" +
            "insert into CLNT (CLNTID, CLNTGRPID, CLNTNAME, LOCKED) values (2, 1, 'Client 2', 0);" +
            "insert into CLNT (CLNTID, CLNTGRPID, CLNTNAME, LOCKED) values (3, 2, 'Client 3', 0);" +
            "insert into CLNT (CLNTID, CLNTGRPID, CLNTNAME, LOCKED) values (4, 1, 'Client 4', 0);" +
            "insert into CLNT (CLNTID, CLNTGRPID, CLNTNAME, LOCKED) values (5, 1, 'Client 5', 0);" +
            "insert into CLNT (CLNTID, CLNTGRPID, CLNTNAME, LOCKED) values (6, 1, 'Client 6', 0);" +
            "insert into CLNT (CLNTID, CLNTGRPID, CLNTNAME, LOCKED) values (7, 1, 'Client 7', 0);" +
            // loyalty club 1 (accumulation type 3, bonus type 4) and client 8 of an ordinary group for the loyalty integration
            "insert into ACCOUNTTYPE (ACCOUNTTYPEID, ACCOUNTTYPENAME, ACCOUNTTYPEVALUE, ACCOUNTKINDVALUE, MAXCREDIT) values (3, 'Accumulation', 0, 1, 0);" +
            "insert into ACCOUNTTYPE (ACCOUNTTYPEID, ACCOUNTTYPENAME, ACCOUNTTYPEVALUE, ACCOUNTKINDVALUE, MAXCREDIT) values (4, 'Bonus', 0, 1, 0);" +
            "insert into LOYALTYCLUB (LOYALTYCLUBID, LOYALTYCLUBNAME, ASKPINCODE, CURRENCYID, ACCUMACCOUNTTYPEID, BONUSACCOUNTTYPEID) values (1, 'Club', 0, 1, 3, 4);" +
            "insert into CLNT (CLNTID, CLNTGRPID, CLNTNAME, LOCKED) values (8, 1, 'Client 8', 0);" +
            "insert into DCARD (DCARDID, DCARDCODE, CLNTID, ISPAYMENT, LOCKED, DELFLAG) values ('6', 'CARD6', 6, 1, 0, 0);" +
            "insert into FIRM (FIRMID, FIRMNAME, ASKPINCODE) values (1, 'Firm', 0);" +
            "insert into SAREA (SAREAID, SAREANAME, FIRMID) values (1, 'Shop', 1);" +
            "insert into PAYMENTSCHEME (PAYMENTSCHEMEID, PAYMENTSCHEMENAME) values (1, 'Deposit, then credit');" +
            "insert into PAYMENTSCHEMEITEMS (PAYMENTSCHEMEID, ACCOUNTTYPEID, CURRENCYID, ORDERKEY) values (1, 1, 1, 1);" +
            "insert into PAYMENTSCHEMEITEMS (PAYMENTSCHEMEID, ACCOUNTTYPEID, CURRENCYID, ORDERKEY) values (1, 2, 1, 2)";

        private readonly string rootDb = FirebirdTestDb.Create("pcroot");
        private readonly string branchDb = FirebirdTestDb.Create("pcbranch");
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pc_" + Guid.NewGuid().ToString("N"));
        private const string RootSettings = "<Settings><Parameter>RootFlag</Parameter><Value>1</Value></Settings><Settings><Parameter>Port</Parameter><Value>5040</Value></Settings>" +
            "<Settings><Parameter>RequestProcessingFrequency</Parameter><Value>1000</Value></Settings>";
        private Process root;
        private readonly Process branch;

        public ProcessingCenterFixture()
        {
            Directory.CreateDirectory(dir);
            Fill(rootDb);
            Fill(branchDb);
            root = Start("root.xml", rootDb, RootSettings);
            branch = Start("branch.xml", branchDb, "<Settings><Parameter>RootFlag</Parameter><Value>0</Value></Settings><Settings><Parameter>SystemId</Parameter><Value>2</Value></Settings>" +
                "<Settings><Parameter>Port</Parameter><Value>5041</Value></Settings><Settings><Parameter>AccountServerAddress</Parameter><Value>" + RootAddress + "</Value></Settings>" +
                "<Settings><Parameter>AccountServerSynchronizationPeriod</Parameter><Value>1000</Value></Settings>");
            Root = AccountFactory.CreateRemoteService(RootAddress, 30);
            Branch = AccountFactory.CreateRemoteService(BranchAddress, 30);
        }

        public IAccountService Root { get; private set; }
        public IAccountService Branch { get; private set; }

        private static void Fill(string path)
        {
            using (FbConnection con = new FbConnection(ConnectionString(path)))
            {
                con.Open();
                foreach (string sql in Data.Split(';'))
                    using (FbCommand cmd = new FbCommand(sql, con)) cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Stops the root and starts it again on its database with these settings added.</summary>
        public void RestartRoot(string settings)
        {
            root.StandardInput.WriteLine();
            if (!root.WaitForExit(20000)) root.Kill();
            root = Start("root.xml", rootDb, RootSettings + settings);
        }

        /// <summary>A value from the root's database, the sync tables of an account by its description.</summary>
        public object RootScalar(string sql, string description, object value = null)
        {
            using (FbConnection con = new FbConnection(ConnectionString(rootDb)))
            {
                con.Open();
                using (FbCommand cmd = new FbCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@DESCRIPTION", description);
                    if (value != null)
                        cmd.Parameters.AddWithValue("@VALUE", value);
                    return cmd.ExecuteScalar();
                }
            }
        }

        private static string ConnectionString(string path)
        {
            return string.Format("DataSource={0};Database={1};User=SYSDBA;Password={2};Charset=UTF8", FirebirdTestDb.Server, path, FirebirdTestDb.Password);
        }

        private Process Start(string name, string db, string settings)
        {
            string file = Path.Combine(dir, name);
            File.WriteAllText(file, "<SettingsDataset xmlns=\"http://tempuri.org/SettingsDataset.xsd\">" +
                "<Settings><Parameter>dbType</Parameter><Value>dbFirebird</Value></Settings>" +
                "<Settings><Parameter>srvLocation</Parameter><Value>" + FirebirdTestDb.Server + "</Value></Settings>" +
                "<Settings><Parameter>dbName</Parameter><Value>" + db + "</Value></Settings>" +
                "<Settings><Parameter>login</Parameter><Value>SYSDBA</Value></Settings>" +
                "<Settings><Parameter>psw</Parameter><Value>" + FirebirdTestDb.Password + "</Value></Settings>" + settings + "</SettingsDataset>");
            string exe = Path.Combine(FirebirdTestDb.RepoRoot, "programs/ProcessingCenter/bin/Debug/ProcessingCenter.exe");
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + file + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process p = Process.Start(psi);
            ManualResetEvent started = new ManualResetEvent(false);
            p.OutputDataReceived += delegate(object s, DataReceivedEventArgs e)
            {
                if (e.Data != null && e.Data.StartsWith("Processing center")) started.Set();
            };
            p.BeginOutputReadLine();
            if (!started.WaitOne(60000)) throw new TimeoutException(name + " did not start");
            return p;
        }

        public void Dispose()
        {
            foreach (Process p in new Process[] { branch, root })
            {
                if (p == null) continue;
                p.StandardInput.WriteLine();
                if (!p.WaitForExit(20000)) p.Kill();
            }
            FbConnection.ClearAllPools();
            FbConnection.DropDatabase(ConnectionString(rootDb));
            FbConnection.DropDatabase(ConnectionString(branchDb));
        }
    }
}
