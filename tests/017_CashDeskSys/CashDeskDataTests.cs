using System;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Tests.Firebird;
using Xunit;

namespace QuaneRen.Tests.CashDeskSys
{
    /// <summary>A cash desk database made from db/firebird with two cashier groups and four cashiers.</summary>
    public class CashDeskDbFixture : IDisposable
    {
        public readonly DataHolder Holder = new DataHolder();
        private readonly System.Collections.Hashtable prms;

        public CashDeskDbFixture()
        {
            prms = FirebirdTestDb.Params(FirebirdTestDb.Create("cashdesk"));
            MPBaseMediator db = new MPBaseMediator();
            db.Open(prms);
            foreach (string sql in new string[] {
                "insert into CASHIERGRP (CASHIERGRPID, CASHIERGRPNAME, CASHIERGRPDISABLED) values (1, 'Cashiers', 0)",
                "insert into CASHIERGRP (CASHIERGRPID, CASHIERGRPNAME, CASHIERGRPDISABLED) values (2, 'Former', 1)",
                "insert into CASHIERPVG (CASHIERPVGKEY, CASHIERGRPID, CASHIERPVGVALUE) values (4, 1, 1)",
                "insert into CASHIERPVG (CASHIERPVGKEY, CASHIERGRPID, CASHIERPVGVALUE) values (7, 1, 0)",
                "insert into CASHIER (CASHIERID, CASHIERGRPID, CASHIERNAME, CASHIERDISABLED, CASHIERKEY, CASHIERSAREACONTROL) values (1, 1, 'Ann', 0, '1111', 0)",
                "insert into CASHIER (CASHIERID, CASHIERGRPID, CASHIERNAME, CASHIERDISABLED, CASHIERKEY, CASHIERSAREACONTROL) values (2, 1, 'Bob', 1, '2222', 0)",
                "insert into CASHIER (CASHIERID, CASHIERGRPID, CASHIERNAME, CASHIERDISABLED, CASHIERKEY, CASHIERSAREACONTROL) values (3, 2, 'Carl', 0, '3333', 0)",
                "insert into CASHIER (CASHIERID, CASHIERGRPID, CASHIERNAME, CASHIERDISABLED, CASHIERKEY, CASHIERSAREACONTROL, DELFLAG) values (4, 1, 'Dan', 0, '4444', 0, 1)" })
            {
                db.ExecuteNonQuery(sql);
            }
            db.Close();
            Holder.Connect(prms);
        }

        public void Dispose()
        {
            Holder.Disconnect();
            new MPBaseMediator().DeleteDatabase(prms);
        }
    }

    public class CashDeskDataTests : IClassFixture<CashDeskDbFixture>
    {
        private readonly DataHolder holder;

        public CashDeskDataTests(CashDeskDbFixture fixture)
        {
            holder = fixture.Holder;
        }

        private static string Refusal(Action login)
        {
            return Assert.Throws<MPDomainException>(login).Message;
        }

        [Fact]
        public void CashierSignsInByKeyOnlyWhenHeAndHisGroupAreActive()
        {
            Cashier cashier = new Cashier(holder, "1111", 1);
            Assert.Equal(1, cashier.CashierId);
            Assert.Equal("Ann", cashier.CashierName);
            // the group's rights: granted by value 1, refused by 0 or by a missing row
            Assert.True(cashier.ChekPermission(CashierPermissions.OpenReceipt));
            Assert.False(cashier.ChekPermission(CashierPermissions.CancelReceiptItem));
            Assert.False(cashier.ChekPermission(CashierPermissions.PaymentCash));

            Assert.Equal(CashDeskSysStrings.GetString(1011), Refusal(() => new Cashier(holder, "9999", 1)));
            Assert.Equal(CashDeskSysStrings.GetString(1011), Refusal(() => new Cashier(holder, "4444", 1)));
            Assert.Equal(CashDeskSysStrings.GetString(1012), Refusal(() => new Cashier(holder, "2222", 1)));
            Assert.Equal(CashDeskSysStrings.GetString(1014), Refusal(() => new Cashier(holder, "3333", 1)));
        }

        [Fact]
        public void ReceiptNumbersAreReservedAsConsecutiveRangesPerDesk()
        {
            Assert.Equal(1, holder.ReserveLocalKeys(1, 5, CashReqKey.LastSRecNum, 1));
            Assert.Equal(2, holder.ReserveLocalKeys(1, 5, CashReqKey.LastSRecNum, 1));
            // a range of three sale numbers, then the next range starts after it
            Assert.Equal(1, holder.ReserveLocalKeys(1, 5, CashReqKey.key_SalesRecNum, 3));
            Assert.Equal(4, holder.ReserveLocalKeys(1, 5, CashReqKey.key_SalesRecNum, 2));
            // another desk counts on its own
            Assert.Equal(1, holder.ReserveLocalKeys(1, 6, CashReqKey.LastSRecNum, 1));
        }
    }
}
