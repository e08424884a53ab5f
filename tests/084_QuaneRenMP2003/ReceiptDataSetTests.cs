using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using QuaneRen.MP2003.Globals.CashDesk;
using Xunit;

namespace QuaneRen.Tests.MP2003Globals
{
	public class ReceiptDataSetTests
	{
		/// <summary>
		/// The refund service hands the receipt over remoting with RemotingFormat Xml; the cash desk
		/// reads it back through the typed rows and their SALESEXT relation.
		/// </summary>
		[Fact]
		public void ReceiptCrossesRemotingWithItsExtValues()
		{
			OfflineReceiptDataSet sent = new OfflineReceiptDataSet();
			sent.RemotingFormat = SerializationFormat.Xml;
			DataTable fromDb = new DataTable("SALES");
			foreach (string column in new string[] { "SAREAID", "SYSTEMID", "SESSID", "SRECNUM", "SALESNUM", "SALESTAG", "SALESSUM", "NOTREAD" })
				fromDb.Columns.Add(column, column == "SALESSUM" ? typeof(decimal) : typeof(int));
			fromDb.Rows.Add(1, 2, 3, 40, 5, 3, 12.5m, 99);
			sent.Merge(fromDb, false, MissingSchemaAction.Ignore);
			OfflineReceiptDataSet.SALESEXTRow ext = sent.SALESEXT.NewSALESEXTRow();
			ext.SAREAID = 1; ext.SYSTEMID = 2; ext.SESSID = 3; ext.SALESNUM = 5; ext.SALESEXTKEY = 7; ext.SALESEXTVALUE = "doc-1";
			sent.SALESEXT.AddSALESEXTRow(ext);

			MemoryStream stream = new MemoryStream();
			new BinaryFormatter().Serialize(stream, sent);
			stream.Position = 0;
			OfflineReceiptDataSet received = (OfflineReceiptDataSet)new BinaryFormatter().Deserialize(stream);

			Assert.False(received.SALES.Columns.Contains("NOTREAD"));
			foreach (OfflineReceiptDataSet.SALESRow row in received.SALES)
			{
				Assert.Equal(12.5m, row.SALESSUM);
				Assert.True(row.IsSALESBARCNull());
				Assert.Equal("doc-1", row.GetSALESEXTRows()[0].SALESEXTVALUE);
			}
			Assert.Equal("doc-1", received.SALESEXT.FindBySALESNUMSESSIDSALESEXTKEYSYSTEMIDSAREAID(5, 3, 7, 2, 1).SALESEXTVALUE);
		}
	}
}
