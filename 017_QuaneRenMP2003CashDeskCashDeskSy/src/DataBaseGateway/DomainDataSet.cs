using System;
using System.Data;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	/// <summary>
	/// Typed DataSet of the requests and client form results that the domain service stores (its .xsd was not
	/// kept): each table has exactly the columns of its table in db/firebird/gateways.sql.
	/// </summary>
	public class DomainDataSet : DataSet
	{
		private readonly LOCALREQUESTDataTable tableLOCALREQUEST = new LOCALREQUESTDataTable();
		private readonly LOCALREQUESTITEMSDataTable tableLOCALREQUESTITEMS = new LOCALREQUESTITEMSDataTable();
		private readonly BACKREQUESTDataTable tableBACKREQUEST = new BACKREQUESTDataTable();
		private readonly BACKREQUESTITEMSDataTable tableBACKREQUESTITEMS = new BACKREQUESTITEMSDataTable();
		private readonly CLNTFORMRESULTDataTable tableCLNTFORMRESULT = new CLNTFORMRESULTDataTable();
		private readonly CLNTFORMRESULTITEMSDataTable tableCLNTFORMRESULTITEMS = new CLNTFORMRESULTITEMSDataTable();
		private readonly LOCALCLNTFORMRESULTDataTable tableLOCALCLNTFORMRESULT = new LOCALCLNTFORMRESULTDataTable();
		private readonly LOCALCLNTFORMRESULTITEMSDataTable tableLOCALCLNTFORMRESULTITEMS = new LOCALCLNTFORMRESULTITEMSDataTable();

		public DomainDataSet()
		{
			DataSetName = "DomainDataSet";
			Tables.Add(tableLOCALREQUEST);
			Tables.Add(tableLOCALREQUESTITEMS);
			Tables.Add(tableBACKREQUEST);
			Tables.Add(tableBACKREQUESTITEMS);
			Tables.Add(tableCLNTFORMRESULT);
			Tables.Add(tableCLNTFORMRESULTITEMS);
			Tables.Add(tableLOCALCLNTFORMRESULT);
			Tables.Add(tableLOCALCLNTFORMRESULTITEMS);
		}

		public LOCALREQUESTDataTable LOCALREQUEST { get { return tableLOCALREQUEST; } }
		public LOCALREQUESTITEMSDataTable LOCALREQUESTITEMS { get { return tableLOCALREQUESTITEMS; } }
		public BACKREQUESTDataTable BACKREQUEST { get { return tableBACKREQUEST; } }
		public BACKREQUESTITEMSDataTable BACKREQUESTITEMS { get { return tableBACKREQUESTITEMS; } }
		public CLNTFORMRESULTDataTable CLNTFORMRESULT { get { return tableCLNTFORMRESULT; } }
		public CLNTFORMRESULTITEMSDataTable CLNTFORMRESULTITEMS { get { return tableCLNTFORMRESULTITEMS; } }
		public LOCALCLNTFORMRESULTDataTable LOCALCLNTFORMRESULT { get { return tableLOCALCLNTFORMRESULT; } }
		public LOCALCLNTFORMRESULTITEMSDataTable LOCALCLNTFORMRESULTITEMS { get { return tableLOCALCLNTFORMRESULTITEMS; } }

		public class LOCALREQUESTDataTable : TypedTable<LOCALREQUESTRow>
		{
			public LOCALREQUESTDataTable() : base("LOCALREQUEST")
			{
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("SYSTEMID", typeof(int));
				Columns.Add("REQUESTID", typeof(int));
				Columns.Add("TARGETSYSTEM", typeof(int));
				Columns.Add("REQUESTTYPE", typeof(int));
				Columns.Add("REQUESTTIME", typeof(string));
				Columns.Add("ITEMSCOUNT", typeof(int));
				Columns.Add("DELFLAG", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["SAREAID"], Columns["SYSTEMID"], Columns["REQUESTID"] };
			}

			public LOCALREQUESTRow NewLOCALREQUESTRow() { return (LOCALREQUESTRow)NewRow(); }
			public void AddLOCALREQUESTRow(LOCALREQUESTRow row) { Rows.Add(row); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LOCALREQUESTRow(builder); }
		}

		public class LOCALREQUESTRow : DataRow
		{
			internal LOCALREQUESTRow(DataRowBuilder builder) : base(builder) { }

			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int SYSTEMID { get { return (int)this["SYSTEMID"]; } set { this["SYSTEMID"] = value; } }
			public int REQUESTID { get { return (int)this["REQUESTID"]; } set { this["REQUESTID"] = value; } }
			public int TARGETSYSTEM { get { return (int)this["TARGETSYSTEM"]; } set { this["TARGETSYSTEM"] = value; } }
			public int REQUESTTYPE { get { return (int)this["REQUESTTYPE"]; } set { this["REQUESTTYPE"] = value; } }
			public string REQUESTTIME { get { return (string)this["REQUESTTIME"]; } set { this["REQUESTTIME"] = value; } }
			public int ITEMSCOUNT { get { return (int)this["ITEMSCOUNT"]; } set { this["ITEMSCOUNT"] = value; } }
			public short DELFLAG { get { return (short)this["DELFLAG"]; } set { this["DELFLAG"] = value; } }
			public int UPDATENUM { get { return (int)this["UPDATENUM"]; } set { this["UPDATENUM"] = value; } }
		}

		public class LOCALREQUESTITEMSDataTable : TypedTable<LOCALREQUESTITEMSRow>
		{
			public LOCALREQUESTITEMSDataTable() : base("LOCALREQUESTITEMS")
			{
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("SYSTEMID", typeof(int));
				Columns.Add("REQUESTID", typeof(int));
				Columns.Add("REQUESTKEY", typeof(int));
				Columns.Add("REQUESTVAL", typeof(string));
				Columns.Add("DELFLAG", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["SAREAID"], Columns["SYSTEMID"], Columns["REQUESTID"], Columns["REQUESTKEY"] };
			}

			public LOCALREQUESTITEMSRow NewLOCALREQUESTITEMSRow() { return (LOCALREQUESTITEMSRow)NewRow(); }
			public void AddLOCALREQUESTITEMSRow(LOCALREQUESTITEMSRow row) { Rows.Add(row); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LOCALREQUESTITEMSRow(builder); }
		}

		public class LOCALREQUESTITEMSRow : DataRow
		{
			internal LOCALREQUESTITEMSRow(DataRowBuilder builder) : base(builder) { }

			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int SYSTEMID { get { return (int)this["SYSTEMID"]; } set { this["SYSTEMID"] = value; } }
			public int REQUESTID { get { return (int)this["REQUESTID"]; } set { this["REQUESTID"] = value; } }
			public int REQUESTKEY { get { return (int)this["REQUESTKEY"]; } set { this["REQUESTKEY"] = value; } }
			public string REQUESTVAL { get { return (string)this["REQUESTVAL"]; } set { this["REQUESTVAL"] = value; } }
			public short DELFLAG { get { return (short)this["DELFLAG"]; } set { this["DELFLAG"] = value; } }
			public int UPDATENUM { get { return (int)this["UPDATENUM"]; } set { this["UPDATENUM"] = value; } }
		}

		public class BACKREQUESTDataTable : TypedTable<BACKREQUESTRow>
		{
			public BACKREQUESTDataTable() : base("BACKREQUEST")
			{
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("SYSTEMID", typeof(int));
				Columns.Add("REQUESTID", typeof(int));
				Columns.Add("REQUESTTYPE", typeof(int));
				Columns.Add("REQUESTTIME", typeof(string));
				Columns.Add("ITEMSCOUNT", typeof(int));
				Columns.Add("DELFLAG", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["SAREAID"], Columns["SYSTEMID"], Columns["REQUESTID"] };
			}

			public BACKREQUESTRow NewBACKREQUESTRow() { return (BACKREQUESTRow)NewRow(); }
			public void AddBACKREQUESTRow(BACKREQUESTRow row) { Rows.Add(row); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BACKREQUESTRow(builder); }
		}

		public class BACKREQUESTRow : DataRow
		{
			internal BACKREQUESTRow(DataRowBuilder builder) : base(builder) { }

			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int SYSTEMID { get { return (int)this["SYSTEMID"]; } set { this["SYSTEMID"] = value; } }
			public int REQUESTID { get { return (int)this["REQUESTID"]; } set { this["REQUESTID"] = value; } }
			public int REQUESTTYPE { get { return (int)this["REQUESTTYPE"]; } set { this["REQUESTTYPE"] = value; } }
			public string REQUESTTIME { get { return (string)this["REQUESTTIME"]; } set { this["REQUESTTIME"] = value; } }
			public int ITEMSCOUNT { get { return (int)this["ITEMSCOUNT"]; } set { this["ITEMSCOUNT"] = value; } }
			public short DELFLAG { get { return (short)this["DELFLAG"]; } set { this["DELFLAG"] = value; } }
			public int UPDATENUM { get { return (int)this["UPDATENUM"]; } set { this["UPDATENUM"] = value; } }
		}

		public class BACKREQUESTITEMSDataTable : TypedTable<BACKREQUESTITEMSRow>
		{
			public BACKREQUESTITEMSDataTable() : base("BACKREQUESTITEMS")
			{
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("SYSTEMID", typeof(int));
				Columns.Add("REQUESTID", typeof(int));
				Columns.Add("REQUESTKEY", typeof(int));
				Columns.Add("REQUESTVAL", typeof(string));
				Columns.Add("DELFLAG", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["SAREAID"], Columns["SYSTEMID"], Columns["REQUESTID"], Columns["REQUESTKEY"] };
			}

			public BACKREQUESTITEMSRow NewBACKREQUESTITEMSRow() { return (BACKREQUESTITEMSRow)NewRow(); }
			public void AddBACKREQUESTITEMSRow(BACKREQUESTITEMSRow row) { Rows.Add(row); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BACKREQUESTITEMSRow(builder); }
		}

		public class BACKREQUESTITEMSRow : DataRow
		{
			internal BACKREQUESTITEMSRow(DataRowBuilder builder) : base(builder) { }

			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int SYSTEMID { get { return (int)this["SYSTEMID"]; } set { this["SYSTEMID"] = value; } }
			public int REQUESTID { get { return (int)this["REQUESTID"]; } set { this["REQUESTID"] = value; } }
			public int REQUESTKEY { get { return (int)this["REQUESTKEY"]; } set { this["REQUESTKEY"] = value; } }
			public string REQUESTVAL { get { return (string)this["REQUESTVAL"]; } set { this["REQUESTVAL"] = value; } }
			public short DELFLAG { get { return (short)this["DELFLAG"]; } set { this["DELFLAG"] = value; } }
			public int UPDATENUM { get { return (int)this["UPDATENUM"]; } set { this["UPDATENUM"] = value; } }
		}

		public class CLNTFORMRESULTDataTable : TypedTable<CLNTFORMRESULTRow>
		{
			public CLNTFORMRESULTDataTable() : base("CLNTFORMRESULT")
			{
				Columns.Add("CLNTID", typeof(int));
				Columns.Add("CLNTFORMID", typeof(int));
				Columns.Add("CLNTFORMRESULTID", typeof(int));
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("SYSTEMID", typeof(int));
				Columns.Add("ITEMSCOUNT", typeof(int));
				Columns.Add("FILLTIME", typeof(string));
				Columns.Add("DELFLAG", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["SAREAID"], Columns["SYSTEMID"], Columns["CLNTFORMRESULTID"] };
			}

			public CLNTFORMRESULTRow NewCLNTFORMRESULTRow() { return (CLNTFORMRESULTRow)NewRow(); }
			public void AddCLNTFORMRESULTRow(CLNTFORMRESULTRow row) { Rows.Add(row); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CLNTFORMRESULTRow(builder); }
		}

		public class CLNTFORMRESULTRow : DataRow
		{
			internal CLNTFORMRESULTRow(DataRowBuilder builder) : base(builder) { }

			public int CLNTID { get { return (int)this["CLNTID"]; } set { this["CLNTID"] = value; } }
			public int CLNTFORMID { get { return (int)this["CLNTFORMID"]; } set { this["CLNTFORMID"] = value; } }
			public int CLNTFORMRESULTID { get { return (int)this["CLNTFORMRESULTID"]; } set { this["CLNTFORMRESULTID"] = value; } }
			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int SYSTEMID { get { return (int)this["SYSTEMID"]; } set { this["SYSTEMID"] = value; } }
			public int ITEMSCOUNT { get { return (int)this["ITEMSCOUNT"]; } set { this["ITEMSCOUNT"] = value; } }
			public string FILLTIME { get { return (string)this["FILLTIME"]; } set { this["FILLTIME"] = value; } }
			public short DELFLAG { get { return (short)this["DELFLAG"]; } set { this["DELFLAG"] = value; } }
			public int UPDATENUM { get { return (int)this["UPDATENUM"]; } set { this["UPDATENUM"] = value; } }
		}

		public class CLNTFORMRESULTITEMSDataTable : TypedTable<CLNTFORMRESULTITEMSRow>
		{
			public CLNTFORMRESULTITEMSDataTable() : base("CLNTFORMRESULTITEMS")
			{
				Columns.Add("CLNTFORMITEMID", typeof(int));
				Columns.Add("CLNTFORMITEMVAL", typeof(string));
				Columns.Add("CLNTFORMRESULTID", typeof(int));
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("SYSTEMID", typeof(int));
				Columns.Add("DELFLAG", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["SAREAID"], Columns["SYSTEMID"], Columns["CLNTFORMRESULTID"], Columns["CLNTFORMITEMID"] };
			}

			public CLNTFORMRESULTITEMSRow NewCLNTFORMRESULTITEMSRow() { return (CLNTFORMRESULTITEMSRow)NewRow(); }
			public void AddCLNTFORMRESULTITEMSRow(CLNTFORMRESULTITEMSRow row) { Rows.Add(row); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CLNTFORMRESULTITEMSRow(builder); }
		}

		public class CLNTFORMRESULTITEMSRow : DataRow
		{
			internal CLNTFORMRESULTITEMSRow(DataRowBuilder builder) : base(builder) { }

			public int CLNTFORMITEMID { get { return (int)this["CLNTFORMITEMID"]; } set { this["CLNTFORMITEMID"] = value; } }
			public string CLNTFORMITEMVAL { get { return (string)this["CLNTFORMITEMVAL"]; } set { this["CLNTFORMITEMVAL"] = value; } }
			public int CLNTFORMRESULTID { get { return (int)this["CLNTFORMRESULTID"]; } set { this["CLNTFORMRESULTID"] = value; } }
			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int SYSTEMID { get { return (int)this["SYSTEMID"]; } set { this["SYSTEMID"] = value; } }
			public short DELFLAG { get { return (short)this["DELFLAG"]; } set { this["DELFLAG"] = value; } }
			public int UPDATENUM { get { return (int)this["UPDATENUM"]; } set { this["UPDATENUM"] = value; } }
		}

		public class LOCALCLNTFORMRESULTDataTable : TypedTable<LOCALCLNTFORMRESULTRow>
		{
			public LOCALCLNTFORMRESULTDataTable() : base("LOCALCLNTFORMRESULT")
			{
				Columns.Add("CLNTID", typeof(int));
				Columns.Add("CLNTFORMID", typeof(int));
				Columns.Add("CLNTFORMRESULTID", typeof(int));
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("SYSTEMID", typeof(int));
				Columns.Add("ITEMSCOUNT", typeof(int));
				Columns.Add("TARGETSYSTEM", typeof(int));
				Columns.Add("FILLTIME", typeof(string));
				Columns.Add("DELFLAG", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["SAREAID"], Columns["SYSTEMID"], Columns["CLNTFORMRESULTID"] };
			}

			public LOCALCLNTFORMRESULTRow NewLOCALCLNTFORMRESULTRow() { return (LOCALCLNTFORMRESULTRow)NewRow(); }
			public void AddLOCALCLNTFORMRESULTRow(LOCALCLNTFORMRESULTRow row) { Rows.Add(row); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LOCALCLNTFORMRESULTRow(builder); }
		}

		public class LOCALCLNTFORMRESULTRow : DataRow
		{
			internal LOCALCLNTFORMRESULTRow(DataRowBuilder builder) : base(builder) { }

			public int CLNTID { get { return (int)this["CLNTID"]; } set { this["CLNTID"] = value; } }
			public int CLNTFORMID { get { return (int)this["CLNTFORMID"]; } set { this["CLNTFORMID"] = value; } }
			public int CLNTFORMRESULTID { get { return (int)this["CLNTFORMRESULTID"]; } set { this["CLNTFORMRESULTID"] = value; } }
			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int SYSTEMID { get { return (int)this["SYSTEMID"]; } set { this["SYSTEMID"] = value; } }
			public int ITEMSCOUNT { get { return (int)this["ITEMSCOUNT"]; } set { this["ITEMSCOUNT"] = value; } }
			public int TARGETSYSTEM { get { return (int)this["TARGETSYSTEM"]; } set { this["TARGETSYSTEM"] = value; } }
			public string FILLTIME { get { return (string)this["FILLTIME"]; } set { this["FILLTIME"] = value; } }
			public short DELFLAG { get { return (short)this["DELFLAG"]; } set { this["DELFLAG"] = value; } }
			public int UPDATENUM { get { return (int)this["UPDATENUM"]; } set { this["UPDATENUM"] = value; } }
		}

		public class LOCALCLNTFORMRESULTITEMSDataTable : TypedTable<LOCALCLNTFORMRESULTITEMSRow>
		{
			public LOCALCLNTFORMRESULTITEMSDataTable() : base("LOCALCLNTFORMRESULTITEMS")
			{
				Columns.Add("CLNTFORMITEMID", typeof(int));
				Columns.Add("CLNTFORMITEMVAL", typeof(string));
				Columns.Add("CLNTFORMRESULTID", typeof(int));
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("SYSTEMID", typeof(int));
				Columns.Add("DELFLAG", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["SAREAID"], Columns["SYSTEMID"], Columns["CLNTFORMRESULTID"], Columns["CLNTFORMITEMID"] };
			}

			public LOCALCLNTFORMRESULTITEMSRow NewLOCALCLNTFORMRESULTITEMSRow() { return (LOCALCLNTFORMRESULTITEMSRow)NewRow(); }
			public void AddLOCALCLNTFORMRESULTITEMSRow(LOCALCLNTFORMRESULTITEMSRow row) { Rows.Add(row); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LOCALCLNTFORMRESULTITEMSRow(builder); }
		}

		public class LOCALCLNTFORMRESULTITEMSRow : DataRow
		{
			internal LOCALCLNTFORMRESULTITEMSRow(DataRowBuilder builder) : base(builder) { }

			public int CLNTFORMITEMID { get { return (int)this["CLNTFORMITEMID"]; } set { this["CLNTFORMITEMID"] = value; } }
			public string CLNTFORMITEMVAL { get { return (string)this["CLNTFORMITEMVAL"]; } set { this["CLNTFORMITEMVAL"] = value; } }
			public int CLNTFORMRESULTID { get { return (int)this["CLNTFORMRESULTID"]; } set { this["CLNTFORMRESULTID"] = value; } }
			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int SYSTEMID { get { return (int)this["SYSTEMID"]; } set { this["SYSTEMID"] = value; } }
			public short DELFLAG { get { return (short)this["DELFLAG"]; } set { this["DELFLAG"] = value; } }
			public int UPDATENUM { get { return (int)this["UPDATENUM"]; } set { this["UPDATENUM"] = value; } }
		}
	}
}
