using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using QuaneRen.Devices.Printers;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CashDesk.Globals
{
	public sealed partial class CashProfile
	{
		private List<PrinterCurrency> printerCurrency = new List<PrinterCurrency>();

		/// <summary>
		/// The currencies as the primary printer holds them (set when the printer's currencies are
		/// synchronized).
		/// </summary>
		public List<PrinterCurrency> PrinterCurrency
		{
			get { return printerCurrency; }
			set { printerCurrency = value; }
		}

		/// <summary>
		/// A currency of the cash desk (CURRENCY row): id, names, code and rate.
		/// </summary>
		public class CurrencyInfo
		{
			public int Id { get; set; }
			public string Name { get; set; }
			public string ShortName { get; set; }
			public string Abbreviature { get; set; }
			public decimal Rate { get; set; }
		}

		public partial class CashParameters
		{
			/// <summary>
			/// The number stored for the setting; 0 when no tables are loaded or no row exists.
			/// </summary>
			public int GetNumberParameter(CashPvg pvg)
			{
				if (iPvgTable == null) return 0;
				CashProfileDataSet.CASHPROFILEPVGRow row = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID((int)pvg, cashProfileId);
				return row == null ? 0 : row.CASHPROFILEPVGVALUE;
			}

			/// <summary>
			/// Id of the additional currency.
			/// </summary>
			public int AdditionalCurrency
			{
				get { return GetNumberParameter(CashPvg.AdditionalCurrency); }
			}

			/// <summary>
			/// Pattern of a marking code (SI); null when the profile sets none.
			/// </summary>
			public Regex SiRegex
			{
				get { return GetRegex(CashSPvg.SiRegex); }
			}

			/// <summary>
			/// Pattern of an excise stamp code (UKZ); null when the profile sets none.
			/// </summary>
			public Regex UkzRegex
			{
				get { return GetRegex(CashSPvg.UkzRegex); }
			}

			/// <summary>
			/// Caption of the flight direction asked for at the sale.
			/// </summary>
			public string DirectionParamName
			{
				get { return GetStringParameter(CashSPvg.DirectionParamName); }
			}

			/// <summary>
			/// Flight directions by number, stored as "1=Name;2=Name".
			/// </summary>
			public Dictionary<object, string> Directions
			{
				get
				{
					Dictionary<object, string> result = new Dictionary<object, string>();
					foreach (string pair in GetStringParameter(CashSPvg.Directions).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
					{
						int eq = pair.IndexOf('=');
						int id;
						if (eq > 0 && int.TryParse(pair.Substring(0, eq).Trim(), out id))
							result[id] = pair.Substring(eq + 1).Trim();
					}
					return result;
				}
			}

			/// <summary>
			/// Currencies whose rate is printed per 10 units (ids stored as "1,2").
			/// </summary>
			public List<int> CurrencyPer10
			{
				get { return GetIdList(CashSPvg.CurrencyPer10); }
			}

			/// <summary>
			/// Currencies whose rate is printed per 100 units (ids stored as "1,2").
			/// </summary>
			public List<int> CurrencyPer100
			{
				get { return GetIdList(CashSPvg.CurrencyPer100); }
			}

			private Regex GetRegex(CashSPvg pvg)
			{
				string pattern = GetStringParameter(pvg);
				return pattern.Length == 0 ? null : new Regex(pattern);
			}

			private List<int> GetIdList(CashSPvg pvg)
			{
				List<int> result = new List<int>();
				foreach (string item in GetStringParameter(pvg).Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
				{
					int id;
					if (int.TryParse(item.Trim(), out id))
						result.Add(id);
				}
				return result;
			}
		}
	}
}
