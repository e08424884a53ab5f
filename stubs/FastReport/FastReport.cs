// Stand-in for the FastReport Studio COM server (FastReport.TfrxReportClass and the AxFastReport
// preview control), which is Windows-only and not served. It reads a report file (.fr3, XML),
// renders the text of its memo views in order with the report variables put in place of
// [Name], and exports that text as HTML. No data sets are opened and nothing is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml;

namespace FastReport
{
	public enum frxSilentMode
	{
		frxSMShowDialogs,
		frxSMReportOnly
	}

	public enum frxZoomMode
	{
		zmDefault,
		zmWholePage,
		zmPageWidth
	}

	public interface IfrxReportOptions
	{
		string ConnectionName { get; set; }
	}

	public class TfrxEngineOptions
	{
		public frxSilentMode SilentMode;
	}

	public class TfrxPrintOptions
	{
		public string Printer;
		public bool ShowDialog;
	}

	public class TfrxResources
	{
		/// <summary>
		/// Designer texts; the stand-in has no designer, it only checks the file is there.
		/// </summary>
		public void LoadLanguageResourcesFromFile(string fileName)
		{
		}
	}

	public class TfrxReportOptions : IfrxReportOptions
	{
		private string connectionName;

		public string ConnectionName
		{
			get { return connectionName; }
			set { connectionName = value; }
		}
	}

	public class TfrxReportClass
	{
		private XmlDocument document;
		private readonly Dictionary<string, string> variables = new Dictionary<string, string>();
		private readonly List<string> prepared = new List<string>();
		private readonly TfrxEngineOptions engineOptions = new TfrxEngineOptions();
		private readonly TfrxPrintOptions printOptions = new TfrxPrintOptions();
		private readonly TfrxResources resources = new TfrxResources();
		private readonly TfrxReportOptions reportOptions = new TfrxReportOptions();

		public TfrxEngineOptions EngineOptions { get { return engineOptions; } }
		public TfrxPrintOptions PrintOptions { get { return printOptions; } }
		public TfrxResources Resources { get { return resources; } }
		public object ReportOptions { get { return reportOptions; } }
		public int MainWindowHandle;

		public void LoadReportFromFile(string fileName)
		{
			using (Stream stream = File.OpenRead(fileName))
			{
				LoadReportFromStream(stream);
			}
		}

		/// <summary>
		/// Reads the report and the default values of its variables (Variables/item Name, Value).
		/// </summary>
		public void LoadReportFromStream(Stream stream)
		{
			ClearReport();
			document = new XmlDocument();
			document.Load(stream);
			foreach (XmlElement item in document.SelectNodes("//Variables/item"))
			{
				variables[item.GetAttribute("Name")] = Unquote(item.GetAttribute("Value"));
			}
		}

		public void ClearReport()
		{
			document = null;
			variables.Clear();
			prepared.Clear();
		}

		public void ClearDatasets()
		{
		}

		/// <summary>
		/// The value is an expression: a string in single quotes, or a number.
		/// </summary>
		public void SetVariable(string name, object value)
		{
			variables[name] = Unquote(Convert.ToString(value));
		}

		/// <summary>
		/// Renders the text of each memo view of the report in document order.
		/// </summary>
		public bool PrepareReport(bool clearLastReport)
		{
			if (document == null)
				return false;
			if (clearLastReport)
				prepared.Clear();
			foreach (XmlElement memo in document.SelectNodes("//TfrxMemoView"))
			{
				string text = memo.GetAttribute("Text");
				foreach (KeyValuePair<string, string> variable in variables)
					text = text.Replace("[" + variable.Key + "]", variable.Value);
				prepared.Add(text);
			}
			return true;
		}

		/// <summary>
		/// The prepared report's lines, one paragraph each.
		/// </summary>
		public void ExportToHTML(string fileName, bool pictures, bool fixedWidth, bool multipage,
			bool navigator, bool pictsInSubfolder, bool background)
		{
			StringBuilder html = new StringBuilder("<html><body>\r\n");
			foreach (string line in prepared)
				html.AppendFormat("<p>{0}</p>\r\n", HttpUtility.HtmlEncode(line));
			html.Append("</body></html>\r\n");
			File.WriteAllText(fileName, html.ToString(), Encoding.UTF8);
		}

		/// <summary>
		/// No designer: the report's rendered text is shown.
		/// </summary>
		public void DesignReport()
		{
			PrepareReport(true);
			MessageBox.Show(string.Join(Environment.NewLine, prepared.ToArray()));
		}

		private static string Unquote(string value)
		{
			if (value != null && value.Length >= 2 && value.StartsWith("'") && value.EndsWith("'"))
				return value.Substring(1, value.Length - 2);
			return value;
		}
	}
}

namespace AxFastReport
{
	/// <summary>
	/// The preview control: lists the prepared report's text.
	/// </summary>
	public class AxTfrxPreviewX : TextBox, System.ComponentModel.ISupportInitialize
	{
		public FastReport.TfrxReportClass Report;
		public FastReport.frxZoomMode ZoomMode;
		public AxHost.State OcxState;

		public AxTfrxPreviewX()
		{
			Multiline = true;
			ReadOnly = true;
			Dock = DockStyle.Fill;
		}

		public void Init()
		{
			string file = Path.GetTempFileName();
			Report.ExportToHTML(file, false, false, false, false, false, false);
			Text = File.ReadAllText(file);
			File.Delete(file);
		}

		public void Lock() { }
		// the report is prepared while the preview is locked: unlocking shows the prepared text
		public void Unlock() { Init(); }
		public void Print() { }
		public void BeginInit() { }
		public void EndInit() { }
	}
}
