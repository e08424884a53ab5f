using System;
using System.Data;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	/// <summary>
	/// Typed DataSet of a receipt's records (its .xsd was not kept): the sales rows of items and payments with
	/// their extensions, the desk's counters, coupons and the article directory of the printer, with the
	/// columns Receipt reads and writes. SALES and SALESEXT have exactly the columns of their tables.
	/// </summary>
	public class ReceiptDataSet : DataSet
	{
		private readonly SALESDataTable tableSALES = new SALESDataTable();
		private readonly SALESEXTDataTable tableSALESEXT = new SALESEXTDataTable();
		private readonly CASHREQDataTable tableCASHREQ = new CASHREQDataTable();
		private readonly OFFERDataTable tableOFFER = new OFFERDataTable();
		private readonly RPARTDIRDataTable tableRPARTDIR = new RPARTDIRDataTable();

		public ReceiptDataSet()
		{
			DataSetName = "ReceiptDataSet";
			Tables.Add(tableSALES);
			Tables.Add(tableSALESEXT);
			Tables.Add(tableCASHREQ);
			Tables.Add(tableOFFER);
			Tables.Add(tableRPARTDIR);
		}

		public SALESDataTable SALES { get { return tableSALES; } }
		public SALESEXTDataTable SALESEXT { get { return tableSALESEXT; } }
		public CASHREQDataTable CASHREQ { get { return tableCASHREQ; } }
		public OFFERDataTable OFFER { get { return tableOFFER; } }
		public RPARTDIRDataTable RPARTDIR { get { return tableRPARTDIR; } }

		public class SALESDataTable : TypedTable<SALESRow>
		{
			public SALESDataTable() : base("SALES")
			{
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("SYSTEMID", typeof(int));
				Columns.Add("SESSID", typeof(int));
				Columns.Add("SALESNUM", typeof(int));
				Columns.Add("SYSTEMTYPE", typeof(int));
				Columns.Add("SRECNUM", typeof(int));
				Columns.Add("FRECNUM", typeof(string));
				Columns.Add("SALESTIME", typeof(string));
				Columns.Add("CASHIERID", typeof(int));
				Columns.Add("PRCLEVELID", typeof(int));
				Columns.Add("TXTBINID", typeof(int));
				Columns.Add("SALESTAG", typeof(int));
				Columns.Add("SALESREFUND", typeof(short));
				Columns.Add("SALESCANC", typeof(short));
				Columns.Add("SALESCODE", typeof(int));
				Columns.Add("SALESBARC", typeof(string));
				Columns.Add("SALESPRICE", typeof(decimal));
				Columns.Add("SALESCOUNT", typeof(int));
				Columns.Add("SALESTYPE", typeof(int));
				Columns.Add("PACKCOUNT", typeof(int));
				Columns.Add("PACKNAME", typeof(string));
				Columns.Add("SALESFLAGS", typeof(int));
				Columns.Add("SALESSUM", typeof(decimal));
				Columns.Add("SALESDISC", typeof(decimal));
				Columns.Add("BONUSSUM", typeof(decimal));
				Columns.Add("SALESBONUS", typeof(decimal));
				Columns.Add("SALESATTRS", typeof(string));
				Columns.Add("SALESEXTCOUNT", typeof(int));
				Columns.Add("DELFLAG", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
				// the processing cash desk's columns (db/firebird/processing-cashdesk.sql)
				Columns.Add("CLNTID", typeof(int));
				Columns.Add("SALESATTRI", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["SAREAID"], Columns["SYSTEMID"], Columns["SESSID"], Columns["SALESNUM"] };
			}

			public SALESRow NewSALESRow() { return (SALESRow)NewRow(); }
			public void AddSALESRow(SALESRow row) { Rows.Add(row); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SALESRow(builder); }
		}

		public class SALESRow : DataRow
		{
			internal SALESRow(DataRowBuilder builder) : base(builder) { }

			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int SYSTEMID { get { return (int)this["SYSTEMID"]; } set { this["SYSTEMID"] = value; } }
			public int SESSID { get { return (int)this["SESSID"]; } set { this["SESSID"] = value; } }
			public int SALESNUM { get { return (int)this["SALESNUM"]; } set { this["SALESNUM"] = value; } }
			public int SYSTEMTYPE { get { return (int)this["SYSTEMTYPE"]; } set { this["SYSTEMTYPE"] = value; } }
			public int SRECNUM { get { return (int)this["SRECNUM"]; } set { this["SRECNUM"] = value; } }
			public string FRECNUM { get { return (string)this["FRECNUM"]; } set { this["FRECNUM"] = value; } }
			public string SALESTIME { get { return (string)this["SALESTIME"]; } set { this["SALESTIME"] = value; } }
			public int CASHIERID { get { return (int)this["CASHIERID"]; } set { this["CASHIERID"] = value; } }
			public int PRCLEVELID { get { return (int)this["PRCLEVELID"]; } set { this["PRCLEVELID"] = value; } }
			public int TXTBINID { get { return (int)this["TXTBINID"]; } set { this["TXTBINID"] = value; } }
			public int SALESTAG { get { return (int)this["SALESTAG"]; } set { this["SALESTAG"] = value; } }
			public short SALESREFUND { get { return (short)this["SALESREFUND"]; } set { this["SALESREFUND"] = value; } }
			public short SALESCANC { get { return (short)this["SALESCANC"]; } set { this["SALESCANC"] = value; } }
			public int SALESCODE { get { return (int)this["SALESCODE"]; } set { this["SALESCODE"] = value; } }
			public string SALESBARC { get { return (string)this["SALESBARC"]; } set { this["SALESBARC"] = value; } }
			public decimal SALESPRICE { get { return (decimal)this["SALESPRICE"]; } set { this["SALESPRICE"] = value; } }
			public int SALESCOUNT { get { return (int)this["SALESCOUNT"]; } set { this["SALESCOUNT"] = value; } }
			public int SALESTYPE { get { return (int)this["SALESTYPE"]; } set { this["SALESTYPE"] = value; } }
			public int PACKCOUNT { get { return (int)this["PACKCOUNT"]; } set { this["PACKCOUNT"] = value; } }
			public string PACKNAME { get { return (string)this["PACKNAME"]; } set { this["PACKNAME"] = value; } }
			public int SALESFLAGS { get { return (int)this["SALESFLAGS"]; } set { this["SALESFLAGS"] = value; } }
			public decimal SALESSUM { get { return (decimal)this["SALESSUM"]; } set { this["SALESSUM"] = value; } }
			public decimal SALESDISC { get { return (decimal)this["SALESDISC"]; } set { this["SALESDISC"] = value; } }
			public decimal BONUSSUM { get { return (decimal)this["BONUSSUM"]; } set { this["BONUSSUM"] = value; } }
			public decimal SALESBONUS { get { return (decimal)this["SALESBONUS"]; } set { this["SALESBONUS"] = value; } }
			public string SALESATTRS { get { return (string)this["SALESATTRS"]; } set { this["SALESATTRS"] = value; } }
			public int SALESEXTCOUNT { get { return (int)this["SALESEXTCOUNT"]; } set { this["SALESEXTCOUNT"] = value; } }
			public short DELFLAG { get { return (short)this["DELFLAG"]; } set { this["DELFLAG"] = value; } }
			public int UPDATENUM { get { return (int)this["UPDATENUM"]; } set { this["UPDATENUM"] = value; } }
			public bool IsTXTBINIDNull() { return IsNull("TXTBINID"); }
			public bool IsSALESBARCNull() { return IsNull("SALESBARC"); }
			public bool IsPACKNAMENull() { return IsNull("PACKNAME"); }
			public bool IsSALESATTRSNull() { return IsNull("SALESATTRS"); }
		}

		public class SALESEXTDataTable : TypedTable<SALESEXTRow>
		{
			public SALESEXTDataTable() : base("SALESEXT")
			{
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("SYSTEMID", typeof(int));
				Columns.Add("SESSID", typeof(int));
				Columns.Add("SALESNUM", typeof(int));
				Columns.Add("SALESEXTKEY", typeof(int));
				Columns.Add("SALESEXTVALUE", typeof(string));
				Columns.Add("DELFLAG", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["SAREAID"], Columns["SYSTEMID"], Columns["SESSID"], Columns["SALESNUM"], Columns["SALESEXTKEY"] };
			}

			public SALESEXTRow NewSALESEXTRow() { return (SALESEXTRow)NewRow(); }
			public void AddSALESEXTRow(SALESEXTRow row) { Rows.Add(row); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SALESEXTRow(builder); }
		}

		public class SALESEXTRow : DataRow
		{
			internal SALESEXTRow(DataRowBuilder builder) : base(builder) { }

			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int SYSTEMID { get { return (int)this["SYSTEMID"]; } set { this["SYSTEMID"] = value; } }
			public int SESSID { get { return (int)this["SESSID"]; } set { this["SESSID"] = value; } }
			public int SALESNUM { get { return (int)this["SALESNUM"]; } set { this["SALESNUM"] = value; } }
			public int SALESEXTKEY { get { return (int)this["SALESEXTKEY"]; } set { this["SALESEXTKEY"] = value; } }
			public string SALESEXTVALUE { get { return (string)this["SALESEXTVALUE"]; } set { this["SALESEXTVALUE"] = value; } }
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
				PrimaryKey = new DataColumn[] { Columns["REQKEY"] };
			}

			public CASHREQRow FindByREQKEY(string REQKEY) { return (CASHREQRow)Rows.Find(new object[] { REQKEY }); }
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

		public class OFFERDataTable : TypedTable<OFFERRow>
		{
			public OFFERDataTable() : base("OFFER")
			{
				Columns.Add("OFFERID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["OFFERID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OFFERRow(builder); }
		}

		public class OFFERRow : DataRow
		{
			internal OFFERRow(DataRowBuilder builder) : base(builder) { }

			public int OFFERID { get { return (int)this["OFFERID"]; } set { this["OFFERID"] = value; } }
		}

		public class RPARTDIRDataTable : TypedTable<RPARTDIRRow>
		{
			public RPARTDIRDataTable() : base("RPARTDIR")
			{
				Columns.Add("ARTKEY", typeof(string));
				Columns.Add("ARTNUM", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["ARTKEY"] };
			}

			public RPARTDIRRow NewRPARTDIRRow() { return (RPARTDIRRow)NewRow(); }
			public RPARTDIRRow AddRPARTDIRRow(string ARTKEY, int ARTNUM)
			{
				RPARTDIRRow row = NewRPARTDIRRow();
				row.ItemArray = new object[] { ARTKEY, ARTNUM };
				Rows.Add(row);
				return row;
			}
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RPARTDIRRow(builder); }
		}

		public class RPARTDIRRow : DataRow
		{
			internal RPARTDIRRow(DataRowBuilder builder) : base(builder) { }

			public string ARTKEY { get { return (string)this["ARTKEY"]; } set { this["ARTKEY"] = value; } }
			public int ARTNUM { get { return (int)this["ARTNUM"]; } set { this["ARTNUM"] = value; } }
		}
	}
}
