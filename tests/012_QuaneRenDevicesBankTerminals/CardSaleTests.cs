using System.Threading;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.Tests.EventCenterClients;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using Xunit;
using Example = QuaneRen.MP2003.Wrappers.Example.Program;

namespace QuaneRen.Tests.BankTerminals
{
    [Collection("devices")]
    public class CardSaleTests
    {
        [Fact]
        public void ReceiptSoldThroughTheWrappersIsPaidByCardOnTheEmulator()
        {
            string path = FirebirdTestDb.Create("cardsale", "programs/CashDeskExample/CashDeskExample.sql");
            try
            {
                // the profile pays by card (CashPvg 4) on the emulator, its mode NBU106 in the device's parameters
                EventCenterSale.Execute(path, "INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (@k, 1, 1)", (int)CashPvg.UseCardPayment, null);
                EventCenterSale.Execute(path, "INSERT INTO LOCALCASHDEVICE (LOCALCASHDEVICEID, LOCALCASHPROFILEID, DEVICENAME, DEVICETYPE, PORTTYPE, PORTNUMBER, PORTADDRESS) "
                    + "VALUES (2, 1, @k, 'BankTerminal', 'NONE', 0, '')", "D06DCC04-D06B-4fbf-ABB6-4C1823EDE993", null);
                EventCenterSale.Execute(path, "INSERT INTO LOCALCASHDEVICEPARAM (LOCALCASHDEVICEID, LOCALCASHDEVICEPARAMKEY, LOCALCASHDEVICEPARAMVALUE) VALUES (2, 4, @k)", "NBU106", null);
                Assert.Equal("closed", FreshStart.Run(System.AppDomain.CurrentDomain.BaseDirectory, CardSaleJob, path));
                // the stored receipt's payment: by card, the whole 45.00
                Assert.Equal((int)CashDeskPaymentType.Card + " 4500 ", EventCenterSale.Query(path, "SELECT SALESTYPE || ' ' || CAST(SALESSUM AS INTEGER) FROM SALES WHERE SALESTAG = 1"));
            }
            finally
            {
                new MPBaseMediator().DeleteDatabase(FirebirdTestDb.Params(path));
            }
        }

        private static void CardSaleJob()
        {
            System.Collections.Hashtable dbParam = FirebirdTestDb.Params((string)FreshStart.Argument);
            CashDeskDomainService domain = Example.Start(dbParam);
            SimpleReceipt receipt = Example.NewReceipt(domain, dbParam);
            receipt.Open();
            receipt.AddReceiptItem("1001");
            Assert.True(receipt.SetPaymentType(CashDeskPaymentType.Card));
            receipt.Payment(receipt.ReceiptSum);
            // the terminal pays on its own thread, then the receipt is printed and closed
            for (int i = 0; i < 300 && receipt.IsOpen; i++)
                Thread.Sleep(100);
            FreshStart.Result = receipt.IsOpen ? "open: " + receipt.LastMessage : "closed";
            DeviceManager.GetUniqueInstance().Exit();
        }
    }
}
