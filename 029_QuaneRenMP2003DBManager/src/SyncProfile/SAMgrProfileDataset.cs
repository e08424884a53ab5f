using System;
using System.Collections;
using System.Data;

namespace QuaneRen.MP2003.DBManager.SyncProfile
{
	/// <summary>
	/// Typed DataSet of an SAManager sync action profile file (its .xsd was not kept): the profile
	/// parameters, its actions and the protocol fields of each action.
	/// </summary>
	public class SAMgrProfileDataset : DataSet
	{
		private readonly SAMGRACTIONPROFDataTable tableSAMGRACTIONPROF = new SAMGRACTIONPROFDataTable();
		private readonly SAMGRACTIONDataTable tableSAMGRACTION = new SAMGRACTIONDataTable();
		private readonly SAMGRACTIONFIELDSDataTable tableSAMGRACTIONFIELDS = new SAMGRACTIONFIELDSDataTable();

		public SAMgrProfileDataset()
		{
			DataSetName = "SAMgrProfileDataset";
			Tables.Add(tableSAMGRACTIONPROF);
			Tables.Add(tableSAMGRACTION);
			Tables.Add(tableSAMGRACTIONFIELDS);
		}

		public SAMGRACTIONPROFDataTable SAMGRACTIONPROF { get { return tableSAMGRACTIONPROF; } }
		public SAMGRACTIONDataTable SAMGRACTION { get { return tableSAMGRACTION; } }
		public SAMGRACTIONFIELDSDataTable SAMGRACTIONFIELDS { get { return tableSAMGRACTIONFIELDS; } }

		public class SAMGRACTIONPROFDataTable : DataTable, IEnumerable
		{
			public SAMGRACTIONPROFDataTable() : base("SAMGRACTIONPROF")
			{
				Columns.Add("KEY", typeof(string));
				Columns.Add("VALUE", typeof(string));
			}

			public int Count { get { return Rows.Count; } }
			public SAMGRACTIONPROFRow this[int index] { get { return (SAMGRACTIONPROFRow)Rows[index]; } }
			public IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
			public SAMGRACTIONPROFRow NewSAMGRACTIONPROFRow() { return (SAMGRACTIONPROFRow)NewRow(); }
			public void AddSAMGRACTIONPROFRow(SAMGRACTIONPROFRow row) { Rows.Add(row); }
			public SAMGRACTIONPROFRow AddSAMGRACTIONPROFRow(string KEY, string VALUE)
			{
				SAMGRACTIONPROFRow row = NewSAMGRACTIONPROFRow();
				row.KEY = KEY;
				row.VALUE = VALUE;
				Rows.Add(row);
				return row;
			}
			protected override Type GetRowType() { return typeof(SAMGRACTIONPROFRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SAMGRACTIONPROFRow(builder); }
		}

		public class SAMGRACTIONPROFRow : DataRow
		{
			internal SAMGRACTIONPROFRow(DataRowBuilder builder) : base(builder) { }

			public string KEY { get { return (string)this["KEY"]; } set { this["KEY"] = value; } }
			public string VALUE { get { return (string)this["VALUE"]; } set { this["VALUE"] = value; } }
		}

		public class SAMGRACTIONDataTable : DataTable, IEnumerable
		{
			public SAMGRACTIONDataTable() : base("SAMGRACTION")
			{
				Columns.Add("ACTIONID", typeof(int));
				Columns.Add("ACTIONNAME", typeof(string));
				Columns.Add("ISACTIVE", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
				Columns.Add("DELFLAG", typeof(short));
			}

			public int Count { get { return Rows.Count; } }
			public SAMGRACTIONRow this[int index] { get { return (SAMGRACTIONRow)Rows[index]; } }
			public IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
			public SAMGRACTIONRow NewSAMGRACTIONRow() { return (SAMGRACTIONRow)NewRow(); }
			public void AddSAMGRACTIONRow(SAMGRACTIONRow row) { Rows.Add(row); }
			public SAMGRACTIONRow AddSAMGRACTIONRow(int ACTIONID, string ACTIONNAME, short ISACTIVE, int UPDATENUM, short DELFLAG)
			{
				SAMGRACTIONRow row = NewSAMGRACTIONRow();
				row.ACTIONID = ACTIONID;
				row.ACTIONNAME = ACTIONNAME;
				row.ISACTIVE = ISACTIVE;
				row.UPDATENUM = UPDATENUM;
				row.DELFLAG = DELFLAG;
				Rows.Add(row);
				return row;
			}
			protected override Type GetRowType() { return typeof(SAMGRACTIONRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SAMGRACTIONRow(builder); }
		}

		public class SAMGRACTIONRow : DataRow
		{
			internal SAMGRACTIONRow(DataRowBuilder builder) : base(builder) { }

			public int ACTIONID { get { return (int)this["ACTIONID"]; } set { this["ACTIONID"] = value; } }
			public string ACTIONNAME { get { return (string)this["ACTIONNAME"]; } set { this["ACTIONNAME"] = value; } }
			public short ISACTIVE { get { return (short)this["ISACTIVE"]; } set { this["ISACTIVE"] = value; } }
			public int UPDATENUM { get { return (int)this["UPDATENUM"]; } set { this["UPDATENUM"] = value; } }
			public short DELFLAG { get { return (short)this["DELFLAG"]; } set { this["DELFLAG"] = value; } }
		}

		public class SAMGRACTIONFIELDSDataTable : DataTable, IEnumerable
		{
			public SAMGRACTIONFIELDSDataTable() : base("SAMGRACTIONFIELDS")
			{
				Columns.Add("ACTIONID", typeof(int));
				Columns.Add("DIRNAME", typeof(string));
				Columns.Add("FIELDNAME", typeof(string));
				Columns.Add("DELFLAG", typeof(short));
				Columns.Add("UPDATENUM", typeof(int));
			}

			public int Count { get { return Rows.Count; } }
			public SAMGRACTIONFIELDSRow this[int index] { get { return (SAMGRACTIONFIELDSRow)Rows[index]; } }
			public IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
			public SAMGRACTIONFIELDSRow NewSAMGRACTIONFIELDSRow() { return (SAMGRACTIONFIELDSRow)NewRow(); }
			public void AddSAMGRACTIONFIELDSRow(SAMGRACTIONFIELDSRow row) { Rows.Add(row); }
			public SAMGRACTIONFIELDSRow AddSAMGRACTIONFIELDSRow(int ACTIONID, string DIRNAME, string FIELDNAME, short DELFLAG, int UPDATENUM)
			{
				SAMGRACTIONFIELDSRow row = NewSAMGRACTIONFIELDSRow();
				row.ACTIONID = ACTIONID;
				row.DIRNAME = DIRNAME;
				row.FIELDNAME = FIELDNAME;
				row.DELFLAG = DELFLAG;
				row.UPDATENUM = UPDATENUM;
				Rows.Add(row);
				return row;
			}
			protected override Type GetRowType() { return typeof(SAMGRACTIONFIELDSRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SAMGRACTIONFIELDSRow(builder); }
		}

		public class SAMGRACTIONFIELDSRow : DataRow
		{
			internal SAMGRACTIONFIELDSRow(DataRowBuilder builder) : base(builder) { }

			public int ACTIONID { get { return (int)this["ACTIONID"]; } set { this["ACTIONID"] = value; } }
			public string DIRNAME { get { return (string)this["DIRNAME"]; } set { this["DIRNAME"] = value; } }
			public string FIELDNAME { get { return (string)this["FIELDNAME"]; } set { this["FIELDNAME"] = value; } }
			public short DELFLAG { get { return (short)this["DELFLAG"]; } set { this["DELFLAG"] = value; } }
			public int UPDATENUM { get { return (int)this["UPDATENUM"]; } set { this["UPDATENUM"] = value; } }
		}
	}
}
