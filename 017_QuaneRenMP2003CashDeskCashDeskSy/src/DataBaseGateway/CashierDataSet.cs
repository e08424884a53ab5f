using System;
using System.Data;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	/// <summary>
	/// Typed DataSet of a cashier's sign-in (its .xsd was not kept): the cashier found by key or id, the
	/// group, the group's rights and the sales area binding, with the columns Cashier reads.
	/// </summary>
	public class CashierDataSet : DataSet
	{
		private readonly CASHIERDataTable tableCASHIER = new CASHIERDataTable();
		private readonly CASHIERGRPDataTable tableCASHIERGRP = new CASHIERGRPDataTable();
		private readonly CASHIERPVGDataTable tableCASHIERPVG = new CASHIERPVGDataTable();
		private readonly SAREACASHIERDataTable tableSAREACASHIER = new SAREACASHIERDataTable();

		public CashierDataSet()
		{
			DataSetName = "CashierDataSet";
			Tables.Add(tableCASHIER);
			Tables.Add(tableCASHIERGRP);
			Tables.Add(tableCASHIERPVG);
			Tables.Add(tableSAREACASHIER);
		}

		public CASHIERDataTable CASHIER { get { return tableCASHIER; } }
		public CASHIERGRPDataTable CASHIERGRP { get { return tableCASHIERGRP; } }
		public CASHIERPVGDataTable CASHIERPVG { get { return tableCASHIERPVG; } }
		public SAREACASHIERDataTable SAREACASHIER { get { return tableSAREACASHIER; } }

		public class CASHIERDataTable : TypedTable<CASHIERRow>
		{
			public CASHIERDataTable() : base("CASHIER")
			{
				Columns.Add("CASHIERID", typeof(int));
				Columns.Add("CASHIERGRPID", typeof(int));
				Columns.Add("CASHIERNAME", typeof(string));
				Columns.Add("CASHIERDISABLED", typeof(short));
				Columns.Add("CASHIERSAREACONTROL", typeof(short));
				PrimaryKey = new DataColumn[] { Columns["CASHIERID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CASHIERRow(builder); }
		}

		public class CASHIERRow : DataRow
		{
			internal CASHIERRow(DataRowBuilder builder) : base(builder) { }

			public int CASHIERID { get { return (int)this["CASHIERID"]; } set { this["CASHIERID"] = value; } }
			public int CASHIERGRPID { get { return (int)this["CASHIERGRPID"]; } set { this["CASHIERGRPID"] = value; } }
			public string CASHIERNAME { get { return (string)this["CASHIERNAME"]; } set { this["CASHIERNAME"] = value; } }
			public short CASHIERDISABLED { get { return (short)this["CASHIERDISABLED"]; } set { this["CASHIERDISABLED"] = value; } }
			public short CASHIERSAREACONTROL { get { return (short)this["CASHIERSAREACONTROL"]; } set { this["CASHIERSAREACONTROL"] = value; } }
		}

		public class CASHIERGRPDataTable : TypedTable<CASHIERGRPRow>
		{
			public CASHIERGRPDataTable() : base("CASHIERGRP")
			{
				Columns.Add("CASHIERGRPID", typeof(int));
				Columns.Add("CASHIERGRPDISABLED", typeof(short));
				PrimaryKey = new DataColumn[] { Columns["CASHIERGRPID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CASHIERGRPRow(builder); }
		}

		public class CASHIERGRPRow : DataRow
		{
			internal CASHIERGRPRow(DataRowBuilder builder) : base(builder) { }

			public int CASHIERGRPID { get { return (int)this["CASHIERGRPID"]; } set { this["CASHIERGRPID"] = value; } }
			public short CASHIERGRPDISABLED { get { return (short)this["CASHIERGRPDISABLED"]; } set { this["CASHIERGRPDISABLED"] = value; } }
		}

		public class CASHIERPVGDataTable : TypedTable<CASHIERPVGRow>
		{
			public CASHIERPVGDataTable() : base("CASHIERPVG")
			{
				Columns.Add("CASHIERPVGKEY", typeof(int));
				Columns.Add("CASHIERGRPID", typeof(int));
				Columns.Add("CASHIERPVGVALUE", typeof(short));
				Columns.Add("DELFLAG", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["CASHIERPVGKEY"], Columns["CASHIERGRPID"] };
			}

			public CASHIERPVGRow NewCASHIERPVGRow() { return (CASHIERPVGRow)NewRow(); }
			public CASHIERPVGRow AddCASHIERPVGRow(int CASHIERPVGKEY, int CASHIERGRPID, short CASHIERPVGVALUE, short DELFLAG, int UPDATENUM)
			{
				CASHIERPVGRow row = NewCASHIERPVGRow();
				row.ItemArray = new object[] { CASHIERPVGKEY, CASHIERGRPID, CASHIERPVGVALUE, DELFLAG, UPDATENUM };
				Rows.Add(row);
				return row;
			}
			public CASHIERPVGRow FindByCASHIERPVGKEYCASHIERGRPID(int CASHIERPVGKEY, int CASHIERGRPID) { return (CASHIERPVGRow)Rows.Find(new object[] { CASHIERPVGKEY, CASHIERGRPID }); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CASHIERPVGRow(builder); }
		}

		public class CASHIERPVGRow : DataRow
		{
			internal CASHIERPVGRow(DataRowBuilder builder) : base(builder) { }

			public int CASHIERPVGKEY { get { return (int)this["CASHIERPVGKEY"]; } set { this["CASHIERPVGKEY"] = value; } }
			public int CASHIERGRPID { get { return (int)this["CASHIERGRPID"]; } set { this["CASHIERGRPID"] = value; } }
			public short CASHIERPVGVALUE { get { return (short)this["CASHIERPVGVALUE"]; } set { this["CASHIERPVGVALUE"] = value; } }
			public short DELFLAG { get { return (short)this["DELFLAG"]; } set { this["DELFLAG"] = value; } }
			public int UPDATENUM { get { return (int)this["UPDATENUM"]; } set { this["UPDATENUM"] = value; } }
		}

		public class SAREACASHIERDataTable : TypedTable<SAREACASHIERRow>
		{
			public SAREACASHIERDataTable() : base("SAREACASHIER")
			{
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("CASHIERID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["SAREAID"], Columns["CASHIERID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SAREACASHIERRow(builder); }
		}

		public class SAREACASHIERRow : DataRow
		{
			internal SAREACASHIERRow(DataRowBuilder builder) : base(builder) { }

			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int CASHIERID { get { return (int)this["CASHIERID"]; } set { this["CASHIERID"] = value; } }
		}
	}
}
