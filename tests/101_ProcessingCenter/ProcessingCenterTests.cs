using System;
using System.IO;
using System.Threading;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.ProcessingCenter;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.MP2003.ProcessingCenter.Service;
using QuaneRen.MP2003.ProcessingCenter.Settings;
using QuaneRen.Tests.Globals;
using Xunit;

namespace QuaneRen.Tests.ProcessingCenter
{
    /// <summary>
    /// The processing center's jobs through the remoting client, against the running program.
    /// </summary>
    public class ProcessingCenterTests : IClassFixture<ProcessingCenterFixture>
    {
        private const int Deposit = 1, Credit = 2, Accumulation = 3, Bonus = 4, Uah = 1;
        private readonly ProcessingCenterFixture pc;

        public ProcessingCenterTests(ProcessingCenterFixture pc)
        {
            this.pc = pc;
        }

        private static void Post(IAccountService service, SimpleActionDocument doc)
        {
            service.ProcessDocument(doc, true);
        }

        private static decimal WaitForSum(IAccountService service, Guid account, decimal expected)
        {
            Account data = null;
            for (int i = 0; i < 60 && (data == null || data.AccountSum.DecimalAmount != expected); i++)
            {
                Thread.Sleep(1000);
                data = service.GetAccountData(account);
            }
            return data == null ? -1 : data.AccountSum.DecimalAmount;
        }

        private static int ErrorOf(Action action)
        {
            return Assert.Throws<ProcessingException>(() => action()).ErrorCode;
        }

        [Fact]
        public void DepositAccountTakesPaymentsAndKeepsMovements()
        {
            Guid account = pc.Root.OpenAccount(Deposit, Uah, 1, "deposit", false);
            Post(pc.Root, new AddDocument(AccountDocSource.CashDesk, Guid.NewGuid(), account, 500));
            Post(pc.Root, new SubDocument(AccountDocSource.CashDesk, Guid.NewGuid(), account, 120));

            Assert.Equal(380m, pc.Root.GetAccountData(account).AccountSum.DecimalAmount);
            Assert.Equal(2, pc.Root.GetAccountDocID(1, Deposit, Uah).Length);
            Money debit, credit;
            pc.Root.GetAccountSum(1, Deposit, Uah, out debit, out credit);
            Assert.Equal(500m, debit.DecimalAmount);
            Assert.Equal(120m, credit.DecimalAmount);
        }

        [Fact]
        public void CreditAccountRefusesPaymentPastItsLimit()
        {
            Guid account = pc.Root.OpenCreditAccount(Credit, Uah, 2, 100, "credit", false);
            Post(pc.Root, new SubDocument(AccountDocSource.CashDesk, Guid.NewGuid(), account, 60));

            Assert.Equal(147005, ErrorOf(() => Post(pc.Root, new SubDocument(AccountDocSource.CashDesk, Guid.NewGuid(), account, 50))));
            Assert.Equal(60m, pc.Root.GetAccountData(account).AccountSum.DecimalAmount);
            // a repayment beyond the debt is refused as well
            Assert.Equal(147006, ErrorOf(() => Post(pc.Root, new AddDocument(AccountDocSource.CashDesk, Guid.NewGuid(), account, 70))));
        }

        [Fact]
        public void LockedAndClosedAccountsTakeNoDocumentsAndBranchReceivesThem()
        {
            Guid locked = pc.Root.OpenAccount(Credit, Uah, 4, "to lock", false);
            pc.Root.LockAccount(locked);
            Assert.True(pc.Root.GetAccountData(locked).IsBlocked);
            Assert.Equal(147004, ErrorOf(() => Post(pc.Root, new SubDocument(AccountDocSource.CashDesk, Guid.NewGuid(), locked, 10))));

            Guid account = pc.Root.OpenAccount(Deposit, Uah, 2, "to close", false);
            Post(pc.Root, new AddDocument(AccountDocSource.CashDesk, Guid.NewGuid(), account, 40));
            Assert.Equal(147012, ErrorOf(() => pc.Root.CloseAccount(account, true)));
            Post(pc.Root, new SubDocument(AccountDocSource.CashDesk, Guid.NewGuid(), account, 40));
            pc.Root.CloseAccount(account, true);
            Assert.True(pc.Root.GetAccountData(account).IsClosed);
            Assert.Equal(147003, ErrorOf(() => Post(pc.Root, new AddDocument(AccountDocSource.CashDesk, Guid.NewGuid(), account, 10))));

            // the branch takes the root's accounts over Remoting in its synchronisation cycle
            Account onBranch = null;
            for (int i = 0; i < 60 && (onBranch == null || !onBranch.IsClosed); i++)
            {
                Thread.Sleep(1000);
                onBranch = pc.Branch.GetAccountData(account);
            }
            Assert.NotNull(onBranch);
            Assert.True(onBranch.IsClosed);
            Assert.True(pc.Branch.GetAccountData(locked).IsBlocked);

            // a document posted on the branch reaches the root's account
            Guid shared = pc.Root.OpenAccount(Deposit, Uah, 4, "shared", false);
            Post(pc.Root, new AddDocument(AccountDocSource.CashDesk, Guid.NewGuid(), shared, 100));
            Assert.Equal(100m, WaitForSum(pc.Branch, shared, 100m));
            Post(pc.Branch, new AddDocument(AccountDocSource.CashDesk, Guid.NewGuid(), shared, 25));
            Assert.Equal(125m, WaitForSum(pc.Root, shared, 125m));

        }

        [Fact]
        public void RootCopyOfAnAccountFollowsEachChangeAndEmptiesTheQueue()
        {
            Guid account = pc.Root.OpenAccount(Deposit, Uah, 7, "changed twice", false);
            Assert.Equal(0m, WaitForRootCopy("changed twice", 0m));
            Post(pc.Root, new AddDocument(AccountDocSource.CashDesk, Guid.NewGuid(), account, 100));
            Post(pc.Root, new SubDocument(AccountDocSource.CashDesk, Guid.NewGuid(), account, 30));
            Assert.Equal(70m, WaitForRootCopy("changed twice", 70m));
        }

        /// <summary>The sum of the root's copy (ACCOUNTROOT) once no change of the account is queued in ACCOUNTSYNC.</summary>
        private decimal WaitForRootCopy(string description, decimal expected)
        {
            object sum = null;
            int queued = -1;
            for (int i = 0; i < 150 && (queued != 0 || sum == null || (decimal)sum != expected); i++)
            {
                Thread.Sleep(1000);
                sum = pc.RootScalar("select ACCOUNTSUM from ACCOUNTROOT where DESCRIPTION=@DESCRIPTION", description);
                queued = Convert.ToInt32(pc.RootScalar("select count(*) from ACCOUNTSYNC where DESCRIPTION=@DESCRIPTION", description));
            }
            return queued != 0 || sum == null ? -1 : (decimal)sum;
        }

        [Fact]
        public void CleanerDeletesAnOldDocumentWithItsLines()
        {
            Guid account = pc.Root.OpenCreditAccount(Credit, Uah, 7, 100, "cleaned", false);
            Post(pc.Root, new SubDocument(AccountDocSource.CashDesk, Guid.NewGuid(), account, 30));
            const string lines = "select count(*) from ACCOUNTTRANS T join ACCOUNT A on A.ACCOUNTID1=T.ACCOUNTID1 and A.ACCOUNTID2=T.ACCOUNTID2 where A.DESCRIPTION=@DESCRIPTION";
            // the document is sent and three days old; the root restarts with a life limit of one day and its cleaner due now
            pc.RootScalar("update ACCOUNTDOC D set UPDATENUM=1, ACCOUNTDOCTIME=@VALUE where exists (" + lines.Replace("count(*)", "1") +
                " and T.ACCOUNTDOCID1=D.ACCOUNTDOCID1 and T.ACCOUNTDOCID2=D.ACCOUNTDOCID2)", "cleaned", QuaneRen.Globals.DateTimeHelper.ToLogDate(DateTime.Now.AddDays(-3)));
            pc.RestartRoot("<Settings><Parameter>AccountSynchronizationDocumentLifeLimitDays</Parameter><Value>1</Value></Settings>" +
                "<Settings><Parameter>AccountSynchronizationDocumentCleanerLaunchTime</Parameter><Value>" +
                DateTime.Now.AddMinutes(DateTime.Now.Hour < 12 ? 30 : -30).ToString("HH:mm:ss") + "</Value></Settings>");

            int left = -1;
            for (int i = 0; i < 60 && left != 0; i++)
            {
                Thread.Sleep(1000);
                left = Convert.ToInt32(pc.RootScalar(lines, "cleaned"));
            }
            Assert.Equal(0, left);
        }

        [Fact]
        public void OpeningRulesRefuseDuplicatesAndRootAccountsOnBranch()
        {
            pc.Root.OpenAccount(Credit, Uah, 1, "first", false);
            Assert.Equal(147001, ErrorOf(() => pc.Root.OpenAccount(Credit, Uah, 1, "second", false)));
            // only the root opens accounts of an ordinary client group; the branch those of a global one
            Assert.Equal(147019, ErrorOf(() => pc.Branch.OpenAccount(Deposit, Uah, 2, "branch", false)));
            Guid local = pc.Branch.OpenAccount(Deposit, Uah, 3, "branch", false);
            Assert.True(pc.Branch.GetAccountData(local).IsLocal);
        }

        [Fact]
        public void CancelReversesADocumentOnce()
        {
            Guid account = pc.Root.OpenAccount(Credit, Uah, 5, "cancel", false);
            pc.Root.SetMaxCredit(account, 200);
            Guid payment = Guid.NewGuid();
            Post(pc.Root, new SubDocument(AccountDocSource.CashDesk, payment, account, 150));

            pc.Root.ProcessDocument(new CancelDocument(AccountDocSource.CashDesk, Guid.NewGuid(), payment), true);
            Assert.Equal(0m, pc.Root.GetAccountData(account).AccountSum.DecimalAmount);
            Assert.Equal(147010, ErrorOf(() => pc.Root.ProcessDocument(new CancelDocument(AccountDocSource.CashDesk, Guid.NewGuid(), payment), true)));
            // a deposit type takes no credit limit
            Assert.Equal(147046, ErrorOf(() => pc.Root.SetMaxCredit(pc.Root.OpenAccount(Deposit, Uah, 5, "no credit", false), 10)));
        }

        // The outside system feeds the root's loyalty integration through its tables (client 8).
        [Fact]
        public void BackDocumentIsPostedToItsAccount()
        {
            Guid account = pc.Root.OpenAccount(Deposit, Uah, 8, "back document", false);
            pc.RootScalar("insert into BACKACCOUNTTRANS (BACKACCOUNTTRANSID, CLNTID, CURRENCYID, ACCOUNTTYPEID, TRANSTYPE, TRANSSUM, AUTOCREATEACCOUNT, ACCOUNTDOCSOURCE) " +
                "select 'a8000000-0000-0000-0000-000000000001', CLNTID, CURRENCYID, ACCOUNTTYPEID, 1, 40, 0, 2 from ACCOUNT where DESCRIPTION=@DESCRIPTION", "back document");
            Assert.Equal(40m, WaitForSum(pc.Root, account, 40m));
        }

        // A back document the import fails on (it names no client) stays queued; with one row a batch and no
        // batch limit the run still ends, and the client totals that follow it are made (client 7).
        [Fact]
        public void FailingBackDocumentStaysQueuedAndTheRunGoesOn()
        {
            const string id = "'a7000000-0000-0000-0000-000000000001'";
            pc.RootScalar("insert into BACKACCOUNTTRANS (BACKACCOUNTTRANSID, CURRENCYID, ACCOUNTTYPEID, TRANSTYPE, TRANSSUM, AUTOCREATEACCOUNT, ACCOUNTDOCSOURCE) " +
                "values (" + id + ", 1, 3, 1, 10, 0, 2)", "");
            try
            {
                pc.RestartRoot("<Settings><Parameter>RequestProcessingDirPacketLimit</Parameter><Value>0</Value></Settings>" +
                    "<Settings><Parameter>RequestProcessingPacketRecordsLimit</Parameter><Value>1</Value></Settings>");
                Post(pc.Root, new AddDocument(AccountDocSource.CashDesk, Guid.NewGuid(), pc.Root.OpenAccount(Accumulation, Uah, 7, "after a failed row", false), 25));
                Assert.Equal("25", WaitForRoot("select CLNTSUM from PCCLNTSUM S join ACCOUNT A on A.CLNTID=S.CLNTID where A.DESCRIPTION=@DESCRIPTION",
                    "after a failed row", "25"));
                Assert.Equal(1, Convert.ToInt32(pc.RootScalar("select count(*) from BACKACCOUNTTRANS where BACKACCOUNTTRANSID=" + id, "")));
            }
            finally
            {
                pc.RootScalar("delete from BACKACCOUNTTRANS where BACKACCOUNTTRANSID=" + id, "");
            }
        }

        // A second Start of the running server is refused and leaves it running (a branch without its
        // database, in a process of its own).
        [Fact]
        public void SecondStartLeavesTheRunningServerRunning()
        {
            Assert.Equal("refused, running", FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, StartTwice, null));
        }

        private static void StartTwice()
        {
            FileSettings.Init(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml"));
            SettingsContainer settings = new SettingsContainer();
            settings.SynchronizationSettings.Port = 5042;
            settings.SynchronizationSettings.ThreadPoolSize = 1;
            settings.DeliverySettings.AccountServerAddress = "127.0.0.1:5043";
            settings.DeliverySettings.AccountServerSynchronizationPeriod = 60000;
            ProcessingServer.Instance.Start(settings);
            string result = "";
            try
            {
                ProcessingServer.Instance.Start(settings);
            }
            catch (ProcessingException)
            {
                result = "refused, ";
            }
            FreshStart.Result = result + (ProcessingServer.Instance.IsRunning ? "running" : "stopped");
            ProcessingServer.Instance.Stop();
        }

        [Fact]
        public void ClientTotalsFollowTheClubsAccumulationAndBonusAccounts()
        {
            Guid accum = pc.Root.OpenAccount(Accumulation, Uah, 8, "accumulation", false);
            Post(pc.Root, new AddDocument(AccountDocSource.CashDesk, Guid.NewGuid(), accum, 30));
            Post(pc.Root, new AddDocument(AccountDocSource.CashDesk, Guid.NewGuid(), pc.Root.OpenAccount(Bonus, Uah, 8, "bonus", false), 5));
            const string totals = "select CLNTSUM || ' ' || CLNTBONUS from PCCLNTSUM S join ACCOUNT A on A.CLNTID=S.CLNTID where A.DESCRIPTION=@DESCRIPTION";
            Assert.Equal("30.0000 5.0000", WaitForRoot(totals, "accumulation", "30.0000 5.0000"));
            Post(pc.Root, new AddDocument(AccountDocSource.CashDesk, Guid.NewGuid(), accum, 10));
            Assert.Equal("40.0000 5.0000", WaitForRoot(totals, "accumulation", "40.0000 5.0000"));
        }

        [Fact]
        public void UnblockAccountRequestUnblocksABlockedAccount()
        {
            Guid account = pc.Root.OpenAccount(Credit, Uah, 8, "to unblock", false);
            pc.Root.LockAccount(account);
            // request 4 (UnblockAccount) and then its one item, key 11: the account's ID
            pc.RootScalar("insert into PCREQUESTSYNC (SAREAID, SYSTEMID, REQUESTID, REQUESTTYPE, REQUESTTIME, ITEMSCOUNT) values (1, 1, 1, 4, '1', 1)", "");
            pc.RootScalar("insert into PCREQUESTITEMSSYNC (SAREAID, SYSTEMID, REQUESTID, REQUESTKEY, REQUESTVAL) values (1, 1, 1, 11, @DESCRIPTION)", account.ToString());
            Assert.Equal("0", WaitForRoot("select ISBLOCKED from ACCOUNT where DESCRIPTION=@DESCRIPTION", "to unblock", "0"));
        }

        /// <summary>A value of the root's database as text, once it is the expected one (at most a minute).</summary>
        private string WaitForRoot(string sql, string description, string expected)
        {
            string value = null;
            for (int i = 0; i < 60 && value != expected; i++)
            {
                Thread.Sleep(1000);
                value = Convert.ToString(pc.RootScalar(sql, description));
            }
            return value;
        }

        [Fact]
        public void CardPaymentTakesTheSchemeAccountsInOrder()
        {
            Guid deposit = pc.Root.OpenAccount(Deposit, Uah, 6, "deposit", false);
            Guid credit = pc.Root.OpenCreditAccount(Credit, Uah, 6, 100, "credit", false);
            Post(pc.Root, new AddDocument(AccountDocSource.CashDesk, Guid.NewGuid(), deposit, 50));

            PaymentDocument payment = new PaymentDocument(AccountDocSource.CashDesk, Guid.NewGuid(), "CARD6", Uah, 1, 120);
            payment.SAreaID = 1;
            pc.Root.ProcessDocument(payment, true);
            Assert.Equal(0m, pc.Root.GetAccountData(deposit).AccountSum.DecimalAmount);
            Assert.Equal(70m, pc.Root.GetAccountData(credit).AccountSum.DecimalAmount);

            PaymentDocument tooMuch = new PaymentDocument(AccountDocSource.CashDesk, Guid.NewGuid(), "CARD6", Uah, 1, 40);
            tooMuch.SAreaID = 1;
            Assert.Equal(147005, ErrorOf(() => pc.Root.ProcessDocument(tooMuch, true)));
        }
    }
}
