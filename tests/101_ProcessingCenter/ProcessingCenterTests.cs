using System;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.ProcessingCenter;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.MP2003.ProcessingCenter.Service;
using Xunit;

namespace QuaneRen.Tests.ProcessingCenter
{
    /// <summary>
    /// The processing center's jobs through the remoting client, against the running program.
    /// </summary>
    public class ProcessingCenterTests : IClassFixture<ProcessingCenterFixture>
    {
        private const int Deposit = 1, Credit = 2, Uah = 1;
        private readonly ProcessingCenterFixture pc;

        public ProcessingCenterTests(ProcessingCenterFixture pc)
        {
            this.pc = pc;
        }

        private static void Post(IAccountService service, SimpleActionDocument doc)
        {
            service.ProcessDocument(doc, true);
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
            Assert.Equal(120m, debit.DecimalAmount);
            Assert.Equal(500m, credit.DecimalAmount);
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
        public void LockedAndClosedAccountsTakeNoDocuments()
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
    }
}
