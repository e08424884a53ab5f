using System.Collections.Generic;
using System.Threading;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Tests.EventCenterClients;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using Xunit;
using Example = QuaneRen.MP2003.Wrappers.Example.Program;

namespace QuaneRen.Tests.BankTerminals
{
    [Collection("devices")]
    public class GiftCertificatesTests
    {
        [Fact]
        public void ReceiptIsPaidWithAGiftCertificateAndItsRestIsReported()
        {
            string path = FirebirdTestDb.Create("giftcert", "programs/CashDeskExample/CashDeskExample.sql");
            try
            {
                // the certificates terminal pays the profile's card payments (CashPvg 4); certificate 9001 (50.00)
                // is an article whose pack is a payment instrument (number property 23 = 1)
                EventCenterSale.Execute(path, "INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (@k, 1, 1)", (int)CashPvg.UseCardPayment, null);
                EventCenterSale.Execute(path, "INSERT INTO LOCALCASHDEVICE (LOCALCASHDEVICEID, LOCALCASHPROFILEID, DEVICENAME, DEVICETYPE, PORTTYPE, PORTNUMBER, PORTADDRESS) "
                    + "VALUES (2, 1, @k, 'BankTerminal', 'NONE', 0, '')", "88A19917-6EC1-421e-82A8-2F42B1AA6CC1", null);
                EventCenterSale.Execute(path, "INSERT INTO ART (ARTID, GRPID, TAXGRPID, ARTCODE, ARTNAME, ARTSNAME) VALUES (@k, 1, 1, 9001, 'Certificate', 'Certificate')", 9, null);
                EventCenterSale.Execute(path, "INSERT INTO PROPERTYGRP (PROPERTYGRPID, PROPERTYGRPNAME) VALUES (@k, 'Certificates')", 1, null);
                EventCenterSale.Execute(path, "INSERT INTO NUMBERS (NUMBERID, NUMBERVALUE) VALUES (@k, 1)", 1, null);
                EventCenterSale.Execute(path, "INSERT INTO NUMPROPERTY (NUMPROPERTYKEY, PROPERTYGRPID, NUMBERID) VALUES (@k, 1, 1)", 23, null);
                EventCenterSale.Execute(path, "INSERT INTO PACK (PACKID, ARTID, UNITID, PACKNAME, PACKQUANT, QUANTMASK, PACKDTYPE, ISDEFAULT, PROPERTYGRPID) VALUES (@k, 9, 1, 'Certificate', 1, 0, 1, 1, 1)", 9, null);
                EventCenterSale.Execute(path, "INSERT INTO PACKPRC (PRCLEVELID, PACKID, PACKPRICE, PACKMINPRICE, PACKBONUSMINPRICE) VALUES (1, @k, 5000, 0, 0)", 9, null);
                Assert.Equal("Сертификат №1: 9001; closed; Осталось неиспользовано по сертификату [9001]",
                    FreshStart.Run(System.AppDomain.CurrentDomain.BaseDirectory, CertificateSaleJob, path));
                // the stored receipt's payment: the 45.00 of the bread, paid by the certificate
                Assert.Equal((int)CashDeskPaymentType.Card + " 4500 ", EventCenterSale.Query(path, "SELECT SALESTYPE || ' ' || CAST(SALESSUM AS INTEGER) FROM SALES WHERE SALESTAG = 1"));
            }
            finally
            {
                new MPBaseMediator().DeleteDatabase(FirebirdTestDb.Params(path));
            }
        }

        private static void CertificateSaleJob()
        {
            System.Collections.Hashtable dbParam = FirebirdTestDb.Params((string)FreshStart.Argument);
            CashDeskDomainService domain = Example.Start(dbParam);
            List<string> seen = new List<string>();
            // the cash desk's screen: the cashier enters the certificate's serial number and confirms
            domain.RunAction += delegate(object sender, RunActionEventArgs e)
            {
                if (e.Action == DomainActions.BankTerminalExtParamsEnter)
                {
                    TransactionInfoParameter serial = ((TransactionInfoParameter[])e.ExtData)[0];
                    seen.Add(serial.Description + ": 9001");
                    serial.Value = "9001";
                    e.Result = new object[] { true };
                }
            };
            List<string> messages = new List<string>();
            domain.ShowMessage += delegate(object sender, ShowMessageEventArgs e) { messages.Add(e.Message); };
            Receipt receipt = domain.Market.CurrentReceipt;
            receipt.Open();
            receipt.AddReceiptItem("1001", new QuaneRen.MP2003.CashDesk.Globals.CashProfile.Device(), null, false, true);
            receipt.CurrentPaymentType = CashDeskPaymentType.Card;
            receipt.Payment(receipt.ReceiptSum, null, null, null);
            for (int i = 0; i < 300 && receipt.IsOpen; i++)
                Thread.Sleep(100);
            seen.Add(receipt.IsOpen ? "open" : "closed");
            // the rest of the certificate is left unused (50.00 - 45.00)
            seen.Add(messages.Count > 0 ? messages[0].Substring(0, messages[0].IndexOf(']') + 1) : "");
            DeviceManager.GetUniqueInstance().Exit();
            FreshStart.Result = string.Join("; ", seen.ToArray());
        }
    }
}
