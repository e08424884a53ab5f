using System;
using System.Data;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	/// <summary>
	/// Typed DataSet of the working day (its .xsd was not kept): the day and its end, the cashier sessions
	/// and their ends, cash in/out, Z reports, the report counters, taxes and currencies, with the columns
	/// WorkDay and Session read and write. Saved tables have exactly the columns of db/firebird/cashdesk.sql.
	/// </summary>
	public class WorkDayDataSet : DataSet
	{
		private readonly WORKDAYDataTable tableWORKDAY = new WORKDAYDataTable();
		private readonly WORKDAYENDDataTable tableWORKDAYEND = new WORKDAYENDDataTable();
		private readonly SESSDataTable tableSESS = new SESSDataTable();
		private readonly SESSENDDataTable tableSESSEND = new SESSENDDataTable();
		private readonly CASHIODataTable tableCASHIO = new CASHIODataTable();
		private readonly ZREPDataTable tableZREP = new ZREPDataTable();
		private readonly CASHREQDataTable tableCASHREQ = new CASHREQDataTable();
		private readonly TAXGRPDataTable tableTAXGRP = new TAXGRPDataTable();
		private readonly TAXDataTable tableTAX = new TAXDataTable();
		private readonly CURRENCYDataTable tableCURRENCY = new CURRENCYDataTable();

		public WorkDayDataSet()
		{
			DataSetName = "WorkDayDataSet";
			Tables.Add(tableWORKDAY);
			Tables.Add(tableWORKDAYEND);
			Tables.Add(tableSESS);
			Tables.Add(tableSESSEND);
			Tables.Add(tableCASHIO);
			Tables.Add(tableZREP);
			Tables.Add(tableCASHREQ);
			Tables.Add(tableTAXGRP);
			Tables.Add(tableTAX);
			Tables.Add(tableCURRENCY);
		}

		public WORKDAYDataTable WORKDAY { get { return tableWORKDAY; } }
		public WORKDAYENDDataTable WORKDAYEND { get { return tableWORKDAYEND; } }
		public SESSDataTable SESS { get { return tableSESS; } }
		public SESSENDDataTable SESSEND { get { return tableSESSEND; } }
		public CASHIODataTable CASHIO { get { return tableCASHIO; } }
		public ZREPDataTable ZREP { get { return tableZREP; } }
		public CASHREQDataTable CASHREQ { get { return tableCASHREQ; } }
		public TAXGRPDataTable TAXGRP { get { return tableTAXGRP; } }
		public TAXDataTable TAX { get { return tableTAX; } }
		public CURRENCYDataTable CURRENCY { get { return tableCURRENCY; } }

		public class WORKDAYDataTable : TypedTable<WORKDAYRow>
		{
			public WORKDAYDataTable() : base("WORKDAY")
			{
				Columns.Add("WORKDAYID", typeof(int));
				Columns.Add("SYSTEMID", typeof(int));
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("WORKDAYSTART", typeof(string));
				Columns.Add("CASHIERID", typeof(int));
				Columns.Add("DELFLAG", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["WORKDAYID"] };
			}

			public WORKDAYRow NewWORKDAYRow() { return (WORKDAYRow)NewRow(); }
			public WORKDAYRow AddWORKDAYRow(int WORKDAYID, int SYSTEMID, int SAREAID, string WORKDAYSTART, int CASHIERID, short DELFLAG, int UPDATENUM)
			{
				WORKDAYRow row = NewWORKDAYRow();
				row.ItemArray = new object[] { WORKDAYID, SYSTEMID, SAREAID, WORKDAYSTART, CASHIERID, DELFLAG, UPDATENUM };
				Rows.Add(row);
				return row;
			}
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WORKDAYRow(builder); }
		}

		public class WORKDAYRow : DataRow
		{
			internal WORKDAYRow(DataRowBuilder builder) : base(builder) { }

			public int WORKDAYID { get { return (int)this["WORKDAYID"]; } set { this["WORKDAYID"] = value; } }
			public int SYSTEMID { get { return (int)this["SYSTEMID"]; } set { this["SYSTEMID"] = value; } }
			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public string WORKDAYSTART { get { return (string)this["WORKDAYSTART"]; } set { this["WORKDAYSTART"] = value; } }
			public int CASHIERID { get { return (int)this["CASHIERID"]; } set { this["CASHIERID"] = value; } }
			public short DELFLAG { get { return (short)this["DELFLAG"]; } set { this["DELFLAG"] = value; } }
			public int UPDATENUM { get { return (int)this["UPDATENUM"]; } set { this["UPDATENUM"] = value; } }
		}

		public class WORKDAYENDDataTable : TypedTable<WORKDAYENDRow>
		{
			public WORKDAYENDDataTable() : base("WORKDAYEND")
			{
				Columns.Add("WORKDAYID", typeof(int));
				Columns.Add("SYSTEMID", typeof(int));
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("CASHIERID", typeof(int));
				Columns.Add("WORKDAYEND", typeof(string));
				Columns.Add("DELFLAG", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["WORKDAYID"] };
			}

			public WORKDAYENDRow NewWORKDAYENDRow() { return (WORKDAYENDRow)NewRow(); }
			public WORKDAYENDRow AddWORKDAYENDRow(int WORKDAYID, int SYSTEMID, int SAREAID, int CASHIERID, string WORKDAYEND, short DELFLAG, int UPDATENUM)
			{
				WORKDAYENDRow row = NewWORKDAYENDRow();
				row.ItemArray = new object[] { WORKDAYID, SYSTEMID, SAREAID, CASHIERID, WORKDAYEND, DELFLAG, UPDATENUM };
				Rows.Add(row);
				return row;
			}
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WORKDAYENDRow(builder); }
		}

		public class WORKDAYENDRow : DataRow
		{
			internal WORKDAYENDRow(DataRowBuilder builder) : base(builder) { }

			public int WORKDAYID { get { return (int)this["WORKDAYID"]; } set { this["WORKDAYID"] = value; } }
			public int SYSTEMID { get { return (int)this["SYSTEMID"]; } set { this["SYSTEMID"] = value; } }
			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int CASHIERID { get { return (int)this["CASHIERID"]; } set { this["CASHIERID"] = value; } }
			public string WORKDAYEND { get { return (string)this["WORKDAYEND"]; } set { this["WORKDAYEND"] = value; } }
			public short DELFLAG { get { return (short)this["DELFLAG"]; } set { this["DELFLAG"] = value; } }
			public int UPDATENUM { get { return (int)this["UPDATENUM"]; } set { this["UPDATENUM"] = value; } }
		}

		public class SESSDataTable : TypedTable<SESSRow>
		{
			public SESSDataTable() : base("SESS")
			{
				Columns.Add("SESSID", typeof(int));
				Columns.Add("SYSTEMID", typeof(int));
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("WORKDAYID", typeof(int));
				Columns.Add("SESSSTART", typeof(string));
				Columns.Add("SESSCASHIN", typeof(decimal));
				Columns.Add("SESSCASHINIT", typeof(decimal));
				Columns.Add("CASHIERID", typeof(int));
				Columns.Add("DELFLAG", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["SESSID"] };
			}

			public SESSRow NewSESSRow() { return (SESSRow)NewRow(); }
			public SESSRow AddSESSRow(int SESSID, int SYSTEMID, int SAREAID, int WORKDAYID, string SESSSTART, decimal SESSCASHIN, decimal SESSCASHINIT, int CASHIERID, short DELFLAG, int UPDATENUM)
			{
				SESSRow row = NewSESSRow();
				row.ItemArray = new object[] { SESSID, SYSTEMID, SAREAID, WORKDAYID, SESSSTART, SESSCASHIN, SESSCASHINIT, CASHIERID, DELFLAG, UPDATENUM };
				Rows.Add(row);
				return row;
			}
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SESSRow(builder); }
		}

		public class SESSRow : DataRow
		{
			internal SESSRow(DataRowBuilder builder) : base(builder) { }

			public int SESSID { get { return (int)this["SESSID"]; } set { this["SESSID"] = value; } }
			public int SYSTEMID { get { return (int)this["SYSTEMID"]; } set { this["SYSTEMID"] = value; } }
			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int WORKDAYID { get { return (int)this["WORKDAYID"]; } set { this["WORKDAYID"] = value; } }
			public string SESSSTART { get { return (string)this["SESSSTART"]; } set { this["SESSSTART"] = value; } }
			public decimal SESSCASHIN { get { return (decimal)this["SESSCASHIN"]; } set { this["SESSCASHIN"] = value; } }
			public decimal SESSCASHINIT { get { return (decimal)this["SESSCASHINIT"]; } set { this["SESSCASHINIT"] = value; } }
			public int CASHIERID { get { return (int)this["CASHIERID"]; } set { this["CASHIERID"] = value; } }
			public short DELFLAG { get { return (short)this["DELFLAG"]; } set { this["DELFLAG"] = value; } }
			public int UPDATENUM { get { return (int)this["UPDATENUM"]; } set { this["UPDATENUM"] = value; } }
		}

		public class SESSENDDataTable : TypedTable<SESSENDRow>
		{
			public SESSENDDataTable() : base("SESSEND")
			{
				Columns.Add("SESSID", typeof(int));
				Columns.Add("SYSTEMID", typeof(int));
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("SESSCASHOUT", typeof(short));
				Columns.Add("SESSZREP", typeof(short));
				Columns.Add("CASHIERID", typeof(int));
				Columns.Add("DELFLAG", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
				Columns.Add("SESSEND", typeof(string));
				Columns.Add("SESSCASHFINAL", typeof(decimal));   // the processing cash desk's column (db/firebird/processing-cashdesk.sql)
				PrimaryKey = new DataColumn[] { Columns["SESSID"] };
			}

			public SESSENDRow NewSESSENDRow() { return (SESSENDRow)NewRow(); }
			public SESSENDRow AddSESSENDRow(int SESSID, int SYSTEMID, int SAREAID, short SESSCASHOUT, short SESSZREP, int CASHIERID, short DELFLAG, int UPDATENUM, string SESSEND)
			{
				SESSENDRow row = NewSESSENDRow();
				row.ItemArray = new object[] { SESSID, SYSTEMID, SAREAID, SESSCASHOUT, SESSZREP, CASHIERID, DELFLAG, UPDATENUM, SESSEND };
				Rows.Add(row);
				return row;
			}
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SESSENDRow(builder); }
		}

		public class SESSENDRow : DataRow
		{
			internal SESSENDRow(DataRowBuilder builder) : base(builder) { }

			public int SESSID { get { return (int)this["SESSID"]; } set { this["SESSID"] = value; } }
			public int SYSTEMID { get { return (int)this["SYSTEMID"]; } set { this["SYSTEMID"] = value; } }
			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public short SESSCASHOUT { get { return (short)this["SESSCASHOUT"]; } set { this["SESSCASHOUT"] = value; } }
			public short SESSZREP { get { return (short)this["SESSZREP"]; } set { this["SESSZREP"] = value; } }
			public int CASHIERID { get { return (int)this["CASHIERID"]; } set { this["CASHIERID"] = value; } }
			public short DELFLAG { get { return (short)this["DELFLAG"]; } set { this["DELFLAG"] = value; } }
			public int UPDATENUM { get { return (int)this["UPDATENUM"]; } set { this["UPDATENUM"] = value; } }
			public string SESSEND { get { return (string)this["SESSEND"]; } set { this["SESSEND"] = value; } }
		}

		public class CASHIODataTable : TypedTable<CASHIORow>
		{
			public CASHIODataTable() : base("CASHIO")
			{
				Columns.Add("CASHIOID", typeof(int));
				Columns.Add("SESSID", typeof(int));
				Columns.Add("SYSTEMID", typeof(int));
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("TXTBINID", typeof(int));
				Columns.Add("CASHIERID", typeof(int));
				Columns.Add("CASHIOSUM", typeof(decimal));
				Columns.Add("CASHIOFINAL", typeof(decimal));
				Columns.Add("CASHIOINP", typeof(short));
				Columns.Add("CASHIOTIME", typeof(string));
				Columns.Add("DELFLAG", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["CASHIOID"] };
			}

			public CASHIORow NewCASHIORow() { return (CASHIORow)NewRow(); }
			public CASHIORow AddCASHIORow(int CASHIOID, int SESSID, int SYSTEMID, int SAREAID, int TXTBINID, int CASHIERID, decimal CASHIOSUM, decimal CASHIOFINAL, short CASHIOINP, string CASHIOTIME, short DELFLAG, int UPDATENUM)
			{
				CASHIORow row = NewCASHIORow();
				row.ItemArray = new object[] { CASHIOID, SESSID, SYSTEMID, SAREAID, TXTBINID, CASHIERID, CASHIOSUM, CASHIOFINAL, CASHIOINP, CASHIOTIME, DELFLAG, UPDATENUM };
				Rows.Add(row);
				return row;
			}
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CASHIORow(builder); }
		}

		public class CASHIORow : DataRow
		{
			internal CASHIORow(DataRowBuilder builder) : base(builder) { }

			public int CASHIOID { get { return (int)this["CASHIOID"]; } set { this["CASHIOID"] = value; } }
			public int SESSID { get { return (int)this["SESSID"]; } set { this["SESSID"] = value; } }
			public int SYSTEMID { get { return (int)this["SYSTEMID"]; } set { this["SYSTEMID"] = value; } }
			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int TXTBINID { get { return (int)this["TXTBINID"]; } set { this["TXTBINID"] = value; } }
			public int CASHIERID { get { return (int)this["CASHIERID"]; } set { this["CASHIERID"] = value; } }
			public decimal CASHIOSUM { get { return (decimal)this["CASHIOSUM"]; } set { this["CASHIOSUM"] = value; } }
			public decimal CASHIOFINAL { get { return (decimal)this["CASHIOFINAL"]; } set { this["CASHIOFINAL"] = value; } }
			public short CASHIOINP { get { return (short)this["CASHIOINP"]; } set { this["CASHIOINP"] = value; } }
			public string CASHIOTIME { get { return (string)this["CASHIOTIME"]; } set { this["CASHIOTIME"] = value; } }
			public short DELFLAG { get { return (short)this["DELFLAG"]; } set { this["DELFLAG"] = value; } }
			public int UPDATENUM { get { return (int)this["UPDATENUM"]; } set { this["UPDATENUM"] = value; } }
		}

		public class ZREPDataTable : TypedTable<ZREPRow>
		{
			public ZREPDataTable() : base("ZREP")
			{
				Columns.Add("ZREPID", typeof(int));
				Columns.Add("WORKDAYID", typeof(int));
				Columns.Add("SYSTEMID", typeof(int));
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("CASHIERID", typeof(int));
				Columns.Add("ZREPFISCNUM", typeof(int));
				Columns.Add("ZREPFPSN", typeof(string));
				Columns.Add("ZREPSALES", typeof(string));
				Columns.Add("ZREPREFS", typeof(string));
				Columns.Add("ZREPTIME", typeof(string));
				Columns.Add("DELFLAG", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["ZREPID"] };
			}

			public ZREPRow NewZREPRow() { return (ZREPRow)NewRow(); }
			public ZREPRow AddZREPRow(int ZREPID, int WORKDAYID, int SYSTEMID, int SAREAID, int CASHIERID, int ZREPFISCNUM, string ZREPFPSN, string ZREPSALES, string ZREPREFS, string ZREPTIME, short DELFLAG, int UPDATENUM)
			{
				ZREPRow row = NewZREPRow();
				row.ItemArray = new object[] { ZREPID, WORKDAYID, SYSTEMID, SAREAID, CASHIERID, ZREPFISCNUM, ZREPFPSN, ZREPSALES, ZREPREFS, ZREPTIME, DELFLAG, UPDATENUM };
				Rows.Add(row);
				return row;
			}
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ZREPRow(builder); }
		}

		public class ZREPRow : DataRow
		{
			internal ZREPRow(DataRowBuilder builder) : base(builder) { }

			public int ZREPID { get { return (int)this["ZREPID"]; } set { this["ZREPID"] = value; } }
			public int WORKDAYID { get { return (int)this["WORKDAYID"]; } set { this["WORKDAYID"] = value; } }
			public int SYSTEMID { get { return (int)this["SYSTEMID"]; } set { this["SYSTEMID"] = value; } }
			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int CASHIERID { get { return (int)this["CASHIERID"]; } set { this["CASHIERID"] = value; } }
			public int ZREPFISCNUM { get { return (int)this["ZREPFISCNUM"]; } set { this["ZREPFISCNUM"] = value; } }
			public string ZREPFPSN { get { return (string)this["ZREPFPSN"]; } set { this["ZREPFPSN"] = value; } }
			public string ZREPSALES { get { return (string)this["ZREPSALES"]; } set { this["ZREPSALES"] = value; } }
			public string ZREPREFS { get { return (string)this["ZREPREFS"]; } set { this["ZREPREFS"] = value; } }
			public string ZREPTIME { get { return (string)this["ZREPTIME"]; } set { this["ZREPTIME"] = value; } }
			public short DELFLAG { get { return (short)this["DELFLAG"]; } set { this["DELFLAG"] = value; } }
			public int UPDATENUM { get { return (int)this["UPDATENUM"]; } set { this["UPDATENUM"] = value; } }
		}

		public class CASHREQDataTable : TypedTable<CASHREQRow>
		{
			public CASHREQDataTable() : base("CASHREQ")
			{
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("REQKEY", typeof(string));
				Columns.Add("SYSTEMID", typeof(int));
				Columns.Add("REQVALUE", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["SAREAID"], Columns["SYSTEMID"], Columns["REQKEY"] };
			}

			public CASHREQRow NewCASHREQRow() { return (CASHREQRow)NewRow(); }
			public CASHREQRow AddCASHREQRow(int SAREAID, string REQKEY, int SYSTEMID, int REQVALUE)
			{
				CASHREQRow row = NewCASHREQRow();
				row.ItemArray = new object[] { SAREAID, REQKEY, SYSTEMID, REQVALUE };
				Rows.Add(row);
				return row;
			}
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CASHREQRow(builder); }
		}

		public class CASHREQRow : DataRow
		{
			internal CASHREQRow(DataRowBuilder builder) : base(builder) { }

			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public string REQKEY { get { return (string)this["REQKEY"]; } set { this["REQKEY"] = value; } }
			public int SYSTEMID { get { return (int)this["SYSTEMID"]; } set { this["SYSTEMID"] = value; } }
			public int REQVALUE { get { return (int)this["REQVALUE"]; } set { this["REQVALUE"] = value; } }
		}

		public class TAXGRPDataTable : TypedTable<TAXGRPRow>
		{
			public TAXGRPDataTable() : base("TAXGRP")
			{
				Columns.Add("TAXGRPID", typeof(int));
				Columns.Add("TAXGRPRATE", typeof(int));
				Columns.Add("TAXGRPTYPE", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["TAXGRPID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TAXGRPRow(builder); }
		}

		public class TAXGRPRow : DataRow
		{
			internal TAXGRPRow(DataRowBuilder builder) : base(builder) { }

			public int TAXGRPID { get { return (int)this["TAXGRPID"]; } set { this["TAXGRPID"] = value; } }
			public int TAXGRPRATE { get { return (int)this["TAXGRPRATE"]; } set { this["TAXGRPRATE"] = value; } }
			public int TAXGRPTYPE { get { return (int)this["TAXGRPTYPE"]; } set { this["TAXGRPTYPE"] = value; } }
		}

		public class TAXDataTable : TypedTable<TAXRow>
		{
			public TAXDataTable() : base("TAX")
			{
				Columns.Add("TAXID", typeof(int));
				Columns.Add("TAXRATE", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["TAXID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TAXRow(builder); }
		}

		public class TAXRow : DataRow
		{
			internal TAXRow(DataRowBuilder builder) : base(builder) { }

			public int TAXID { get { return (int)this["TAXID"]; } set { this["TAXID"] = value; } }
			public int TAXRATE { get { return (int)this["TAXRATE"]; } set { this["TAXRATE"] = value; } }
		}

		public class CURRENCYDataTable : TypedTable<CURRENCYRow>
		{
			public CURRENCYDataTable() : base("CURRENCY")
			{
				Columns.Add("CURRENCYID", typeof(int));
				Columns.Add("CURRENCYNAME", typeof(string));
				Columns.Add("CURRENCYSNAME", typeof(string));
				Columns.Add("CURRENCYABBR", typeof(string));
				Columns.Add("CURRENCYRATE", typeof(decimal));
				Columns.Add("DELFLAG", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["CURRENCYID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CURRENCYRow(builder); }
		}

		public class CURRENCYRow : DataRow
		{
			internal CURRENCYRow(DataRowBuilder builder) : base(builder) { }

			public int CURRENCYID { get { return (int)this["CURRENCYID"]; } set { this["CURRENCYID"] = value; } }
			public string CURRENCYNAME { get { return (string)this["CURRENCYNAME"]; } set { this["CURRENCYNAME"] = value; } }
			public string CURRENCYSNAME { get { return (string)this["CURRENCYSNAME"]; } set { this["CURRENCYSNAME"] = value; } }
			public string CURRENCYABBR { get { return (string)this["CURRENCYABBR"]; } set { this["CURRENCYABBR"] = value; } }
			public decimal CURRENCYRATE { get { return (decimal)this["CURRENCYRATE"]; } set { this["CURRENCYRATE"] = value; } }
			public short DELFLAG { get { return (short)this["DELFLAG"]; } set { this["DELFLAG"] = value; } }
			public int UPDATENUM { get { return (int)this["UPDATENUM"]; } set { this["UPDATENUM"] = value; } }
		}
	}
}
