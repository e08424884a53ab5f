/*
 * Serializable, read-only record that pairs a print template with a target printer and a print
 * service name and port, stamped with the local time of its creation.
 */
using System;
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService
{
	[Serializable]
	public sealed class PrintServiceTemplate
	{
		private string			printerName;
		private string			printServiceName;
		private int				printServicePort;
		private DateTime		createDate;
		private ITemplatePrintInfo template;

		public PrintServiceTemplate(ITemplatePrintInfo template, string printerName, string printServiceName, int printServicePort)
		{
			this.printerName	= printerName;
			this.printServiceName	= printServiceName;
			this.printServicePort	= printServicePort;
			this.template			= template;
			
			this.createDate			= DateTime.Now;
		}

		public DateTime CreateDate
		{
			get
			{
				return createDate;
			}
		}

		public string PrintServiceName
		{
			get
			{
				return printServiceName;
			}
		}

		public int PrintServicePort
		{
			get
			{
				return printServicePort;
			}
		}

		public string PrinterName
		{
			get
			{
				return printerName;
			}
		}

		public ITemplatePrintInfo Template
		{
			get
			{
				return template;
			}
		}
	}
}
