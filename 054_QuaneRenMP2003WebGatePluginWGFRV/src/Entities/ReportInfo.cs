using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerSupport.Entities
{
	/// <summary>
	/// Описание доступного в системе отчёта.
	/// </summary>
	public class ReportInfo
	{
		private Guid reportID; // ID отчёта.
		private string alias = string.Empty; // Псевдоним.
		private string fileName = string.Empty; // Физическое имя файла отчёта.
		private string description = string.Empty; // Описание отчёта.
		private List<ReportParam> reportParams = new List<ReportParam>();

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="reportID">ID отчёта.</param>
		public ReportInfo(Guid reportID)
		{
			// ReportID is set only here and has no setter.
			this.reportID = reportID;
		}

		/// <summary>
		/// ID отчёта.
		/// </summary>
		public Guid ReportID
		{
			get
			{
				return reportID;
			}
		}

		/// <summary>
		/// Псевдоним отчёта.
		/// </summary>
		public string Alias
		{
			get
			{
				return alias;
			}
			set
			{
				// Both null and an empty string are rejected, yet a new ReportInfo starts with an
				// empty alias until this setter runs.
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentException("Alias is empty");
				}
				alias = value;
			}
		}

		/// <summary>
		/// Имя файла с отчётом.
		/// </summary>
		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
			}
		}

		/// <summary>
		/// Описание отчёта.
		/// </summary>
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}
		
		/// <summary>
		/// Параметры отчёта.
		/// </summary>
		public List<ReportParam> ReportParams
		{
			// Returns the live list, not a copy; callers add and remove parameters directly, and
			// nothing checks that their ReportID matches this report.
			get
			{
				return reportParams;
			}
		}
	}
}
