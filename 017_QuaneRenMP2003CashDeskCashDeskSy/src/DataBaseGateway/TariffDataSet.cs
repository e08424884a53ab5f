using System;
using System.Data;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	/// <summary>
	/// Typed DataSet of a tariffication scheme (its .xsd was not kept): the scheme's period, its days and
	/// their time intervals with prices, with the columns TarifficationScheme reads.
	/// </summary>
	public class TariffDataSet : DataSet
	{
		private readonly TRFSCHEMEDataTable tableTRFSCHEME = new TRFSCHEMEDataTable();
		private readonly TRFDAYDataTable tableTRFDAY = new TRFDAYDataTable();
		private readonly TRFDAYTRFTIMEDataTable tableTRFDAYTRFTIME = new TRFDAYTRFTIMEDataTable();
		private readonly TRFTIMEDataTable tableTRFTIME = new TRFTIMEDataTable();

		public TariffDataSet()
		{
			DataSetName = "TariffDataSet";
			Tables.Add(tableTRFSCHEME);
			Tables.Add(tableTRFDAY);
			Tables.Add(tableTRFDAYTRFTIME);
			Tables.Add(tableTRFTIME);
		}

		public TRFSCHEMEDataTable TRFSCHEME { get { return tableTRFSCHEME; } }
		public TRFDAYDataTable TRFDAY { get { return tableTRFDAY; } }
		public TRFDAYTRFTIMEDataTable TRFDAYTRFTIME { get { return tableTRFDAYTRFTIME; } }
		public TRFTIMEDataTable TRFTIME { get { return tableTRFTIME; } }

		public class TRFSCHEMEDataTable : TypedTable<TRFSCHEMERow>
		{
			public TRFSCHEMEDataTable() : base("TRFSCHEME")
			{
				Columns.Add("TRFSCHEMEID", typeof(int));
				Columns.Add("TRFSCHEMEPERIOD", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["TRFSCHEMEID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TRFSCHEMERow(builder); }
		}

		public class TRFSCHEMERow : DataRow
		{
			internal TRFSCHEMERow(DataRowBuilder builder) : base(builder) { }

			public int TRFSCHEMEID { get { return (int)this["TRFSCHEMEID"]; } set { this["TRFSCHEMEID"] = value; } }
			public int TRFSCHEMEPERIOD { get { return (int)this["TRFSCHEMEPERIOD"]; } set { this["TRFSCHEMEPERIOD"] = value; } }
		}

		public class TRFDAYDataTable : TypedTable<TRFDAYRow>
		{
			public TRFDAYDataTable() : base("TRFDAY")
			{
				Columns.Add("TRFDAYOFWEEK", typeof(int));
				Columns.Add("TRFSCHEMEID", typeof(int));
				Columns.Add("TRFDAYPRICE", typeof(decimal));
				PrimaryKey = new DataColumn[] { Columns["TRFDAYOFWEEK"], Columns["TRFSCHEMEID"] };
			}

			public TRFDAYRow FindByTRFDAYOFWEEKTRFSCHEMEID(int TRFDAYOFWEEK, int TRFSCHEMEID) { return (TRFDAYRow)Rows.Find(new object[] { TRFDAYOFWEEK, TRFSCHEMEID }); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TRFDAYRow(builder); }
		}

		public class TRFDAYRow : DataRow
		{
			internal TRFDAYRow(DataRowBuilder builder) : base(builder) { }

			public int TRFDAYOFWEEK { get { return (int)this["TRFDAYOFWEEK"]; } set { this["TRFDAYOFWEEK"] = value; } }
			public int TRFSCHEMEID { get { return (int)this["TRFSCHEMEID"]; } set { this["TRFSCHEMEID"] = value; } }
			public decimal TRFDAYPRICE { get { return (decimal)this["TRFDAYPRICE"]; } set { this["TRFDAYPRICE"] = value; } }
		}

		public class TRFDAYTRFTIMEDataTable : TypedTable<TRFDAYTRFTIMERow>
		{
			public TRFDAYTRFTIMEDataTable() : base("TRFDAYTRFTIME")
			{
				Columns.Add("TRFSCHEMEID", typeof(int));
				Columns.Add("TRFDAYOFWEEK", typeof(int));
				Columns.Add("TRFTIMEID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["TRFSCHEMEID"], Columns["TRFDAYOFWEEK"], Columns["TRFTIMEID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TRFDAYTRFTIMERow(builder); }
		}

		public class TRFDAYTRFTIMERow : DataRow
		{
			internal TRFDAYTRFTIMERow(DataRowBuilder builder) : base(builder) { }

			public int TRFSCHEMEID { get { return (int)this["TRFSCHEMEID"]; } set { this["TRFSCHEMEID"] = value; } }
			public int TRFDAYOFWEEK { get { return (int)this["TRFDAYOFWEEK"]; } set { this["TRFDAYOFWEEK"] = value; } }
			public int TRFTIMEID { get { return (int)this["TRFTIMEID"]; } set { this["TRFTIMEID"] = value; } }
		}

		public class TRFTIMEDataTable : TypedTable<TRFTIMERow>
		{
			public TRFTIMEDataTable() : base("TRFTIME")
			{
				Columns.Add("TRFTIMEID", typeof(int));
				Columns.Add("TRFTIMEBEGIN", typeof(string));
				Columns.Add("TRFTIMEEND", typeof(string));
				Columns.Add("TRFTIMEPRICE", typeof(decimal));
				PrimaryKey = new DataColumn[] { Columns["TRFTIMEID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TRFTIMERow(builder); }
		}

		public class TRFTIMERow : DataRow
		{
			internal TRFTIMERow(DataRowBuilder builder) : base(builder) { }

			public int TRFTIMEID { get { return (int)this["TRFTIMEID"]; } set { this["TRFTIMEID"] = value; } }
			public string TRFTIMEBEGIN { get { return (string)this["TRFTIMEBEGIN"]; } set { this["TRFTIMEBEGIN"] = value; } }
			public string TRFTIMEEND { get { return (string)this["TRFTIMEEND"]; } set { this["TRFTIMEEND"] = value; } }
			public decimal TRFTIMEPRICE { get { return (decimal)this["TRFTIMEPRICE"]; } set { this["TRFTIMEPRICE"] = value; } }
		}
	}
}
