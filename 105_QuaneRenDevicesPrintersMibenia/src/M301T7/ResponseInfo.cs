/*
 * Wraps a status or error code string from the printer into an object that carries the code and a
 * localized text looked up in a fixed table. The static constructor fills the table once, before
 * the type is first used. Each instance resolves its description when it is built and never
 * changes it afterwards. The static properties hand out fresh instances for the common states.
 * Equality compares only the code string, so an instance from Ready equals any other instance
 * built from "READY".
 */
namespace QuaneRen.Devices.Printers.Mibenia.M301T7
{
	using System;
	using System.Collections.Generic;

	public class ResponseInfo
	{
		#region Static variables
		/// <summary>
		/// These six codes are used both as table keys and by the static factory properties, so
		/// both paths use the same strings.
		/// </summary>
		private const string ready = "READY";
		private const string working = "WRK";
		private const string printing = "PRN";
		private const string wait = "WAIT";
		private const string done = "DONE";
		private const string softBlock = "SOFTBLOCK";
	    /// <summary>
	    /// Keyed by the exact code string with the default comparer, so lookups are case-sensitive;
	    /// only the static constructor writes to it.
	    /// </summary>
	    private static Dictionary<string, string> descriptions;
        #endregion

        #region Private variables
        private string command;
        private string description;
        #endregion

        #region Static methods
        static ResponseInfo()
		{
            // Dictionary.Add throws on a duplicate key, so repeating a code below would make the
            // type initializer fail and leave the whole class unusable.
            descriptions = new Dictionary<string, string>();
            // The normal working states map to an empty description, which tells them apart from
            // unrecognised codes: those get CultureStrings.UnknownError instead.
            descriptions.Add(ready, "");
            descriptions.Add(working, "");
            descriptions.Add(printing, "");
            descriptions.Add(wait, "");
            descriptions.Add(done, "");

            descriptions.Add(softBlock, CultureStrings.SOFTBLOCK);
            descriptions.Add("HARDPAPER",    CultureStrings.HARDPAPER);
            descriptions.Add("HARDSENSOR",   CultureStrings.HARDSENSOR);
            descriptions.Add("HARDPOINT",    CultureStrings.HARDPOINT);
            descriptions.Add("HARDTXD",      CultureStrings.HARDTXD);
            descriptions.Add("HARDTIMER",    CultureStrings.HARDTIMER);
            descriptions.Add("HARDMEMORY",   CultureStrings.HARDMEMORY);
            descriptions.Add("HARDLCD",      CultureStrings.HARDLCD);
            descriptions.Add("HARDUCCLOW",   CultureStrings.HARDUCCLOW);
            descriptions.Add("HARDCUTTER",   CultureStrings.HARDCUTTER);
            descriptions.Add("HARDBADHSET",  CultureStrings.HARDBADHSET);
            descriptions.Add("HARDEXTDISP",  CultureStrings.HARDEXTDISP);
            descriptions.Add("SHUTDOWN",     CultureStrings.SHUTDOWN);
            descriptions.Add("SOFTNREP",     CultureStrings.SOFTNREP);
            descriptions.Add("SOFTSYSLOCK",  CultureStrings.SOFTSYSLOC);
            descriptions.Add("SOFTCOMMAN",   CultureStrings.SOFTCOMMAN);
            descriptions.Add("SOFTPROTOC",   CultureStrings.SOFTPROTOC);
            descriptions.Add("SOFTZREPOR",   CultureStrings.SOFTZREPOR);
            descriptions.Add("SOFTFMFULL",   CultureStrings.SOFTFMFULL);
            descriptions.Add("SOFTPARAM",    CultureStrings.SOFTPARAM);
            descriptions.Add("SOFTUPAS",     CultureStrings.SOFTUPAS);
            descriptions.Add("SOFTCHECK",    CultureStrings.SOFTCHECK);
            descriptions.Add("SOFTSLWORK",   CultureStrings.SOFTSLWORK);
            descriptions.Add("SOFTSLPROG",   CultureStrings.SOFTSLPROG);
            descriptions.Add("SOFTSLZREP",   CultureStrings.SOFTSLZREP);
            descriptions.Add("SOFTSLNREP",   CultureStrings.SOFTSLNREP);
            descriptions.Add("SOFTREPL",     CultureStrings.SOFTREPL);
            descriptions.Add("SOFTREGIST",   CultureStrings.SOFTREGIST);
            descriptions.Add("SOFTOVER",     CultureStrings.SOFTOVER);
            descriptions.Add("SOFT24HOUR",   CultureStrings.SOFT24HOUR);
            descriptions.Add("SOFTDIFART",   CultureStrings.SOFTDIFART);
            descriptions.Add("SOFTBADART",   CultureStrings.SOFTBADART);
            descriptions.Add("SOFTCOPY",     CultureStrings.SOFTCOPY);
            descriptions.Add("SOFTOVART",    CultureStrings.SOFTOVART);
            descriptions.Add("SOFTBADDISC",  CultureStrings.SOFTBADDISC);
            descriptions.Add("SOFTBADCS",    CultureStrings.SOFTBADCS);
            descriptions.Add("SOFTARTMODE",  CultureStrings.SOFTARTMODE);
            descriptions.Add("SOFTPAPER",    CultureStrings.SOFTPAPER);
            descriptions.Add("SOFTTXTOUT",   CultureStrings.SOFTTXTOUT);

            // Only the listed numbers are present, so a code such as MEM_ERROR_CODE_03 finds no
            // entry and gets the unknown-error text.
            descriptions.Add("MEM_ERROR_CODE_01",    CultureStrings.MEM_ERROR_CODE_01);
            descriptions.Add("MEM_ERROR_CODE_02",    CultureStrings.MEM_ERROR_CODE_02);
            descriptions.Add("MEM_ERROR_CODE_05",    CultureStrings.MEM_ERROR_CODE_05);
            descriptions.Add("MEM_ERROR_CODE_06",    CultureStrings.MEM_ERROR_CODE_06);
            descriptions.Add("MEM_ERROR_CODE_07",    CultureStrings.MEM_ERROR_CODE_07);
            descriptions.Add("MEM_ERROR_CODE_08",    CultureStrings.MEM_ERROR_CODE_08);
            descriptions.Add("MEM_ERROR_CODE_10",    CultureStrings.MEM_ERROR_CODE_10);
            descriptions.Add("MEM_ERROR_CODE_11",    CultureStrings.MEM_ERROR_CODE_11);
            descriptions.Add("MEM_ERROR_CODE_12",    CultureStrings.MEM_ERROR_CODE_12);
            descriptions.Add("MEM_ERROR_CODE_13",    CultureStrings.MEM_ERROR_CODE_13);
            descriptions.Add("MEM_ERROR_CODE_14",    CultureStrings.MEM_ERROR_CODE_14);
            descriptions.Add("MEM_ERROR_CODE_19",    CultureStrings.MEM_ERROR_CODE_19);
            descriptions.Add("MEM_ERROR_CODE_20",    CultureStrings.MEM_ERROR_CODE_20);
            descriptions.Add("MEM_ERROR_CODE_21",    CultureStrings.MEM_ERROR_CODE_21);
            descriptions.Add("MEM_ERROR_CODE_22",    CultureStrings.MEM_ERROR_CODE_22);
            descriptions.Add("MEM_ERROR_CODE_23",    CultureStrings.MEM_ERROR_CODE_23);
            descriptions.Add("MEM_ERROR_CODE_25",    CultureStrings.MEM_ERROR_CODE_25);
            descriptions.Add("MEM_ERROR_CODE_27",    CultureStrings.MEM_ERROR_CODE_27);
            descriptions.Add("MEM_ERROR_CODE_28",    CultureStrings.MEM_ERROR_CODE_28);

            descriptions.Add("RTC_ERROR_CODE_01",    CultureStrings.RTC_ERROR_CODE_01);
            descriptions.Add("RTC_ERROR_CODE_02",    CultureStrings.RTC_ERROR_CODE_02);
            descriptions.Add("RTC_ERROR_CODE_03",    CultureStrings.RTC_ERROR_CODE_03);
            descriptions.Add("RTC_ERROR_CODE_04",    CultureStrings.RTC_ERROR_CODE_04);
            descriptions.Add("RTC_ERROR_CODE_05",    CultureStrings.RTC_ERROR_CODE_05);

        }

        #endregion

		#region Public methods

		/// <summary>
		/// The description is resolved once here and stored. A null command makes the ContainsKey
		/// lookup throw ArgumentNullException, so no instance ever holds a null code.
		/// </summary>
		public ResponseInfo(string command)
		{
			this.command = command;
			this.description = GetDescription(command);
		}

		/// <summary>
		/// Returns the raw code exactly as it was passed to the constructor.
		/// </summary>
		public string Commad { get { return this.command; } }
		public string Description { get { return this.description; } }

        /// <summary>
        /// Exact-match lookup with a fallback. For example, "SOFTPAPER" gives
        /// CultureStrings.SOFTPAPER, "READY" gives an empty string, and "ready" or any unlisted
        /// code gives CultureStrings.UnknownError.
        /// </summary>
        private static string GetDescription(string command)
        {
            if (descriptions.ContainsKey(command))
            {
                return descriptions[command];
            }

            return CultureStrings.UnknownError;
        }

        #endregion

        #region Static properties
        /// <summary>
        /// Each read builds a new instance, so two reads are never the same reference; compare them
        /// with == or Equals, which look at the code.
        /// </summary>
        public static ResponseInfo Ready 
		{
			get { return new ResponseInfo(ready); }
		}
		public static ResponseInfo Working
		{
			get { return new ResponseInfo(working); }
		}
		public static ResponseInfo Printing
		{
			get { return new ResponseInfo(printing); }
		}
		public static ResponseInfo Wait
		{
			get { return new ResponseInfo(wait); }
		}
		public static ResponseInfo Done
		{
			get { return new ResponseInfo(done); }
		}
		public static ResponseInfo SoftBlock
		{
			get { return new ResponseInfo(softBlock); }
		}
		#endregion

		#region Overriden

		/// <summary>
		/// The static Object.Equals returns true when both sides are null and false when only one
		/// is; otherwise it calls the overridden Equals, so this operator does not throw on null
		/// operands.
		/// </summary>
		public static bool operator ==(ResponseInfo a1, ResponseInfo a2)
		{
			return System.Object.Equals(a1, a2);
		}
		
		public static bool operator !=(ResponseInfo a1, ResponseInfo a2)
		{
			return !(a1 == a2);
		}

		/// <summary>
		/// The exact GetType check means an instance of a subclass never equals a base instance,
		/// even with the same code. The description is not compared, since it is derived from the
		/// code.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (GetType() != obj.GetType()) return false;
			ResponseInfo r = (ResponseInfo)obj;

			if (!System.Object.Equals(command, r.command)) return false;

			return true;
		}

		/// <summary>
		/// Hashes the same field that Equals compares, which keeps dictionary and set lookups
		/// consistent. The code cannot be null here because the constructor would already have
		/// thrown.
		/// </summary>
		public override int GetHashCode()
		{
			return command.GetHashCode();
		}
	}
	#endregion
}
