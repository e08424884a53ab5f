using System.Collections.Generic;
using QuaneRen.MP2003.Globals.CashDesk;
using Xunit;

namespace QuaneRen.Tests.MP2003Globals
{
	public class CashDeskTextTests
	{
		[Fact]
		public void PermissionHasShortAndLongText()
		{
			string shortText = CashierPermissionDescription.GetShortDescription(CashierPermissions.ReportPrintZ);
			string longText = CashierPermissionDescription.GetLongDescription(CashierPermissions.ReportPrintZ);
			Assert.False(string.IsNullOrEmpty(shortText));
			Assert.False(string.IsNullOrEmpty(longText));
			Assert.NotEqual(shortText, longText);
			Assert.Equal(string.Empty, CashierPermissionDescription.GetShortDescription((CashierPermissions)(-1)));
		}

		[Fact]
		public void MaskJoinsPartsAlignsAndPicksBarcodes()
		{
			string mask =
				"<Mask WordWrap=\"false\">" +
				"<Str><L>Total</L><R Align=\"Right\">{Sum}</R></Str>" +
				"<Str Align=\"Center\">Thanks</Str>" +
				"<Str ShowTag=\"Card\">Card {Card}</Str>" +
				"<Str Style=\"Barcode\">{Barcode}</Str>" +
				"</Mask>";
			TextMaskParser parser = new TextMaskParser(mask, 12);
			Dictionary<string, string> tags = new Dictionary<string, string>();
			tags.Add("Sum", "12.50");
			tags.Add("Barcode", "0001000200030004");

			string[] lines = parser.GetStrings(tags);
			Assert.Equal(new string[] { "Total  12.50", "   Thanks   ", "0001000200030004" }, lines);

			MaskStringInfo[] barcodes = parser.GetBarcodes(tags);
			Assert.Single(barcodes);
			Assert.Equal("0001000200030004", barcodes[0].Text);
		}
	}
}
