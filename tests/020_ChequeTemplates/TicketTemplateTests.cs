using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Text.RegularExpressions;
using QuaneRen.Globals.PrintService.Templates;
using QuaneRen.Globals.PrintService.Templates.Cheque;
using QuaneRen.Globals.PrintService.Templates.Cheque.Positions;
using QuaneRen.Globals.TemplatePrintInfo;
using QuaneRen.Globals.Units;
using Xunit;

namespace QuaneRen.Tests.ChequeTemplates
{
	/// <summary>
	/// The receipt item's ticket as 017 prints it (Receipt.ReceiptItem.CreateTicket): the profile's
	/// template (020 on 114) read back from its stored bytes, filled with the item's service data,
	/// laid out by GetTemplatePrinter for a text printer. One item was renamed, as the editor allows.
	/// A stored template's binary values are read back only as the types they hold.
	/// </summary>
	public class TicketTemplateTests
	{
		[Fact]
		public void TicketFromStoredTemplateCarriesTheItemAndItsSums()
		{
			ChequeBodyTemplate design = new ChequeBodyTemplate(TemplateType.Ticket);
			TemplateBand body = (TemplateBand)design.Childs[0];
			TemplateItem[] labels = { new ChequeReceiptGoodLabel(), new ChequeReceiptItemSumLabel(), new ChequeReceiptItemDiscountLabel() };
			for (int i = 0; i < labels.Length; i++)
			{
				body.Childs.Add(labels[i]);
				labels[i].TextLocation = new Point(0, i);
				labels[i].TextSize = new Size(20, 1);
			}
			labels[0].Name = "Good";   // renamed in the editor to a name without a number
			MemoryStream stored = new MemoryStream();
			design.SaveState(stored);
			stored.Position = 0;
			ChequeBodyTemplate ticket = new ChequeBodyTemplate(TemplateType.Ticket);
			ticket.LoadState(stored);

			ticket.SetServiceData(ServiceItem.ARTICLE_NAME, "Cheese");
			ticket.SetServiceData(ServiceItem.ARTICLE_AMOUNT, "180.00");
			ticket.SetServiceData(ServiceItem.DISCOUNT_SUMMA, "20.00");
			ChequePrinter printer = ticket.GetTemplatePrinter();
			printer.PrinterType = PrinterType.String;
			printer.IsTape = true;
			printer.PageFont = new Font(FontFamily.GenericMonospace, 10);
			printer.PageSize = new Size(400, 2000);
			printer.CreatePages();

			StringBuilder text = new StringBuilder();
			foreach (ITemplatePrintInfoPage page in printer.Pages)
				foreach (ITemplatePrintInfoPageItem item in page.PageItems)
					text.Append(item.StringItem.Trim()).Append('|');
			Assert.StartsWith("Cheese|180.00|20.00|", text.ToString());
		}

		private static string Stored(ChequeBodyTemplate template)
		{
			MemoryStream stored = new MemoryStream();
			template.SaveState(stored);
			return Encoding.UTF8.GetString(stored.ToArray());
		}

		private static string StoredValue(ChequeBodyTemplate template, string key)
		{
			return Regex.Match(Stored(template), "<" + key + ">([^<]+)<").Groups[1].Value;
		}

		/// <summary>The stored template with the binary value of the key replaced by a Hashtable, a type it never holds.</summary>
		private static MemoryStream WithOtherType(ChequeBodyTemplate template, string key)
		{
			MemoryStream other = new MemoryStream();
			new BinaryFormatter().Serialize(other, new Hashtable());
			string xml = Regex.Replace(Stored(template), "<" + key + ">[^<]+<", "<" + key + ">" + Convert.ToBase64String(other.ToArray()) + "<");
			return new MemoryStream(Encoding.UTF8.GetBytes(xml));
		}

		[Fact]
		public void ChequeItemsAreReadBackFromTheStoredTemplateAndAnotherTypeThereIsRefused()
		{
			ChequeBodyTemplate cheque = new ChequeBodyTemplate(TemplateType.Cheque);
			cheque.AddBodyBandPosition(new ChequeReceiptPosition("Bread", new Quantity(1), 1001, new Money(4500), new Money(4500)));
			cheque.AddBodyBandSummaryPositions(new Money(4500), new Money(500), new Money(4000));
			Assert.Equal(StoredValue(cheque, "SummaryReceiptPosition"), StoredValue(cheque.Copy(), "SummaryReceiptPosition"));
			Assert.Throws<SerializationException>(() => new ChequeBodyTemplate(TemplateType.Cheque).LoadState(WithOtherType(cheque, "SummaryReceiptPosition")));
		}

		[Fact]
		public void AnotherTypeInTheStoredServiceDataIsRefused()
		{
			ChequeBodyTemplate ticket = new ChequeBodyTemplate(TemplateType.Ticket);
			Assert.Throws<SerializationException>(() => new ChequeBodyTemplate(TemplateType.Ticket).LoadState(WithOtherType(ticket, "ExpressionDS")));
		}
	}
}
