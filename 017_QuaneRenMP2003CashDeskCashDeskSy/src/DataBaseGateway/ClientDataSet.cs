using System;
using System.Data;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	/// <summary>
	/// Typed DataSet of a discount card's client (its .xsd was not kept): card, client, group, the group's
	/// discount and bonus, balances, currencies and string properties, with the columns Client reads.
	/// </summary>
	public class ClientDataSet : DataSet
	{
		private readonly DCARDDataTable tableDCARD = new DCARDDataTable();
		private readonly CLNTDataTable tableCLNT = new CLNTDataTable();
		private readonly CLNTGRPDataTable tableCLNTGRP = new CLNTGRPDataTable();
		private readonly SAREACLNTGRPDataTable tableSAREACLNTGRP = new SAREACLNTGRPDataTable();
		private readonly DISCDataTable tableDISC = new DISCDataTable();
		private readonly BONUSDataTable tableBONUS = new BONUSDataTable();
		private readonly CLNTSUMDataTable tableCLNTSUM = new CLNTSUMDataTable();
		private readonly CURRENCYDataTable tableCURRENCY = new CURRENCYDataTable();
		private readonly PROPERTYGRPDataTable tablePROPERTYGRP = new PROPERTYGRPDataTable();
		private readonly STRPROPERTYDataTable tableSTRPROPERTY = new STRPROPERTYDataTable();
		private readonly STRINGSDataTable tableSTRINGS = new STRINGSDataTable();

		public ClientDataSet()
		{
			DataSetName = "ClientDataSet";
			Tables.Add(tableDCARD);
			Tables.Add(tableCLNT);
			Tables.Add(tableCLNTGRP);
			Tables.Add(tableSAREACLNTGRP);
			Tables.Add(tableDISC);
			Tables.Add(tableBONUS);
			Tables.Add(tableCLNTSUM);
			Tables.Add(tableCURRENCY);
			Tables.Add(tablePROPERTYGRP);
			Tables.Add(tableSTRPROPERTY);
			Tables.Add(tableSTRINGS);
		}

		public DCARDDataTable DCARD { get { return tableDCARD; } }
		public CLNTDataTable CLNT { get { return tableCLNT; } }
		public CLNTGRPDataTable CLNTGRP { get { return tableCLNTGRP; } }
		public SAREACLNTGRPDataTable SAREACLNTGRP { get { return tableSAREACLNTGRP; } }
		public DISCDataTable DISC { get { return tableDISC; } }
		public BONUSDataTable BONUS { get { return tableBONUS; } }
		public CLNTSUMDataTable CLNTSUM { get { return tableCLNTSUM; } }
		public CURRENCYDataTable CURRENCY { get { return tableCURRENCY; } }
		public PROPERTYGRPDataTable PROPERTYGRP { get { return tablePROPERTYGRP; } }
		public STRPROPERTYDataTable STRPROPERTY { get { return tableSTRPROPERTY; } }
		public STRINGSDataTable STRINGS { get { return tableSTRINGS; } }

		public class DCARDDataTable : TypedTable<DCARDRow>
		{
			public DCARDDataTable() : base("DCARD")
			{
				Columns.Add("DCARDID", typeof(string));
				Columns.Add("DCARDCODE", typeof(string));
				Columns.Add("DCARDNAME", typeof(string));
				Columns.Add("CLNTID", typeof(int));
				Columns.Add("ISPAYMENT", typeof(int));
				Columns.Add("LOCKED", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["DCARDID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DCARDRow(builder); }
		}

		public class DCARDRow : DataRow
		{
			internal DCARDRow(DataRowBuilder builder) : base(builder) { }

			public string DCARDID { get { return (string)this["DCARDID"]; } set { this["DCARDID"] = value; } }
			public string DCARDCODE { get { return (string)this["DCARDCODE"]; } set { this["DCARDCODE"] = value; } }
			public string DCARDNAME { get { return (string)this["DCARDNAME"]; } set { this["DCARDNAME"] = value; } }
			public int CLNTID { get { return (int)this["CLNTID"]; } set { this["CLNTID"] = value; } }
			public int ISPAYMENT { get { return (int)this["ISPAYMENT"]; } set { this["ISPAYMENT"] = value; } }
			public int LOCKED { get { return (int)this["LOCKED"]; } set { this["LOCKED"] = value; } }
			public bool IsDCARDNAMENull() { return IsNull("DCARDNAME"); }
		}

		public class CLNTDataTable : TypedTable<CLNTRow>
		{
			public CLNTDataTable() : base("CLNT")
			{
				Columns.Add("CLNTID", typeof(int));
				Columns.Add("CLNTGRPID", typeof(int));
				Columns.Add("CLNTNAME", typeof(string));
				Columns.Add("CLNTBIRTHDAY", typeof(string));
				Columns.Add("LOCKED", typeof(int));
				Columns.Add("PROPERTYGRPID", typeof(int));
				Columns.Add("PRIMARYEMAIL", typeof(string));
				Columns.Add("PRIMARYPHONE", typeof(string));
				PrimaryKey = new DataColumn[] { Columns["CLNTID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CLNTRow(builder); }
		}

		public class CLNTRow : DataRow
		{
			internal CLNTRow(DataRowBuilder builder) : base(builder) { }

			public int CLNTID { get { return (int)this["CLNTID"]; } set { this["CLNTID"] = value; } }
			public int CLNTGRPID { get { return (int)this["CLNTGRPID"]; } set { this["CLNTGRPID"] = value; } }
			public string CLNTNAME { get { return (string)this["CLNTNAME"]; } set { this["CLNTNAME"] = value; } }
			public string CLNTBIRTHDAY { get { return (string)this["CLNTBIRTHDAY"]; } set { this["CLNTBIRTHDAY"] = value; } }
			public int LOCKED { get { return (int)this["LOCKED"]; } set { this["LOCKED"] = value; } }
			public int PROPERTYGRPID { get { return (int)this["PROPERTYGRPID"]; } set { this["PROPERTYGRPID"] = value; } }
			public string PRIMARYEMAIL { get { return (string)this["PRIMARYEMAIL"]; } set { this["PRIMARYEMAIL"] = value; } }
			public string PRIMARYPHONE { get { return (string)this["PRIMARYPHONE"]; } set { this["PRIMARYPHONE"] = value; } }
			public bool IsCLNTBIRTHDAYNull() { return IsNull("CLNTBIRTHDAY"); }
			public bool IsPROPERTYGRPIDNull() { return IsNull("PROPERTYGRPID"); }
			public bool IsPRIMARYEMAILNull() { return IsNull("PRIMARYEMAIL"); }
			public bool IsPRIMARYPHONENull() { return IsNull("PRIMARYPHONE"); }
		}

		public class CLNTGRPDataTable : TypedTable<CLNTGRPRow>
		{
			public CLNTGRPDataTable() : base("CLNTGRP")
			{
				Columns.Add("CLNTGRPID", typeof(int));
				Columns.Add("CLNTGRPNAME", typeof(string));
				Columns.Add("DISCID", typeof(int));
				Columns.Add("BONUSID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["CLNTGRPID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CLNTGRPRow(builder); }
		}

		public class CLNTGRPRow : DataRow
		{
			internal CLNTGRPRow(DataRowBuilder builder) : base(builder) { }

			public int CLNTGRPID { get { return (int)this["CLNTGRPID"]; } set { this["CLNTGRPID"] = value; } }
			public string CLNTGRPNAME { get { return (string)this["CLNTGRPNAME"]; } set { this["CLNTGRPNAME"] = value; } }
			public int DISCID { get { return (int)this["DISCID"]; } set { this["DISCID"] = value; } }
			public int BONUSID { get { return (int)this["BONUSID"]; } set { this["BONUSID"] = value; } }
			public bool IsDISCIDNull() { return IsNull("DISCID"); }
			public bool IsBONUSIDNull() { return IsNull("BONUSID"); }
		}

		public class SAREACLNTGRPDataTable : TypedTable<SAREACLNTGRPRow>
		{
			public SAREACLNTGRPDataTable() : base("SAREACLNTGRP")
			{
				Columns.Add("CLNTGRPID", typeof(int));
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("DISCID", typeof(int));
				Columns.Add("BONUSID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["SAREAID"], Columns["CLNTGRPID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SAREACLNTGRPRow(builder); }
		}

		public class SAREACLNTGRPRow : DataRow
		{
			internal SAREACLNTGRPRow(DataRowBuilder builder) : base(builder) { }

			public int CLNTGRPID { get { return (int)this["CLNTGRPID"]; } set { this["CLNTGRPID"] = value; } }
			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int DISCID { get { return (int)this["DISCID"]; } set { this["DISCID"] = value; } }
			public int BONUSID { get { return (int)this["BONUSID"]; } set { this["BONUSID"] = value; } }
			public bool IsDISCIDNull() { return IsNull("DISCID"); }
			public bool IsBONUSIDNull() { return IsNull("BONUSID"); }
		}

		public class DISCDataTable : TypedTable<DISCRow>
		{
			public DISCDataTable() : base("DISC")
			{
				Columns.Add("DISCID", typeof(int));
				Columns.Add("DISCNAME", typeof(string));
				Columns.Add("DISCVAL", typeof(string));
				Columns.Add("DISCCOND", typeof(string));
				Columns.Add("DISCTIME", typeof(string));
				Columns.Add("DISCDATE", typeof(string));
				PrimaryKey = new DataColumn[] { Columns["DISCID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DISCRow(builder); }
		}

		public class DISCRow : DataRow
		{
			internal DISCRow(DataRowBuilder builder) : base(builder) { }

			public int DISCID { get { return (int)this["DISCID"]; } set { this["DISCID"] = value; } }
			public string DISCNAME { get { return (string)this["DISCNAME"]; } set { this["DISCNAME"] = value; } }
			public string DISCVAL { get { return (string)this["DISCVAL"]; } set { this["DISCVAL"] = value; } }
			public string DISCCOND { get { return (string)this["DISCCOND"]; } set { this["DISCCOND"] = value; } }
			public string DISCTIME { get { return (string)this["DISCTIME"]; } set { this["DISCTIME"] = value; } }
			public string DISCDATE { get { return (string)this["DISCDATE"]; } set { this["DISCDATE"] = value; } }
			public bool IsDISCCONDNull() { return IsNull("DISCCOND"); }
			public bool IsDISCTIMENull() { return IsNull("DISCTIME"); }
			public bool IsDISCDATENull() { return IsNull("DISCDATE"); }
		}

		public class BONUSDataTable : TypedTable<BONUSRow>
		{
			public BONUSDataTable() : base("BONUS")
			{
				Columns.Add("BONUSID", typeof(int));
				Columns.Add("BONUSNAME", typeof(string));
				Columns.Add("BONUSVAL", typeof(string));
				Columns.Add("BONUSCOND", typeof(string));
				Columns.Add("BONUSTIME", typeof(string));
				Columns.Add("BONUSDATE", typeof(string));
				PrimaryKey = new DataColumn[] { Columns["BONUSID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BONUSRow(builder); }
		}

		public class BONUSRow : DataRow
		{
			internal BONUSRow(DataRowBuilder builder) : base(builder) { }

			public int BONUSID { get { return (int)this["BONUSID"]; } set { this["BONUSID"] = value; } }
			public string BONUSNAME { get { return (string)this["BONUSNAME"]; } set { this["BONUSNAME"] = value; } }
			public string BONUSVAL { get { return (string)this["BONUSVAL"]; } set { this["BONUSVAL"] = value; } }
			public string BONUSCOND { get { return (string)this["BONUSCOND"]; } set { this["BONUSCOND"] = value; } }
			public string BONUSTIME { get { return (string)this["BONUSTIME"]; } set { this["BONUSTIME"] = value; } }
			public string BONUSDATE { get { return (string)this["BONUSDATE"]; } set { this["BONUSDATE"] = value; } }
			public bool IsBONUSCONDNull() { return IsNull("BONUSCOND"); }
			public bool IsBONUSTIMENull() { return IsNull("BONUSTIME"); }
			public bool IsBONUSDATENull() { return IsNull("BONUSDATE"); }
		}

		public class CLNTSUMDataTable : TypedTable<CLNTSUMRow>
		{
			public CLNTSUMDataTable() : base("CLNTSUM")
			{
				Columns.Add("CLNTID", typeof(int));
				Columns.Add("LOYALTYCLUBID", typeof(int));
				Columns.Add("CURRENCYID", typeof(int));
				Columns.Add("CLNTSUM", typeof(decimal));
				Columns.Add("CLNTBONUS", typeof(decimal));
				Columns.Add("UPDATETIME", typeof(string));
				PrimaryKey = new DataColumn[] { Columns["CLNTID"], Columns["LOYALTYCLUBID"], Columns["CURRENCYID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CLNTSUMRow(builder); }
		}

		public class CLNTSUMRow : DataRow
		{
			internal CLNTSUMRow(DataRowBuilder builder) : base(builder) { }

			public int CLNTID { get { return (int)this["CLNTID"]; } set { this["CLNTID"] = value; } }
			public int LOYALTYCLUBID { get { return (int)this["LOYALTYCLUBID"]; } set { this["LOYALTYCLUBID"] = value; } }
			public int CURRENCYID { get { return (int)this["CURRENCYID"]; } set { this["CURRENCYID"] = value; } }
			public decimal CLNTSUM { get { return (decimal)this["CLNTSUM"]; } set { this["CLNTSUM"] = value; } }
			public decimal CLNTBONUS { get { return (decimal)this["CLNTBONUS"]; } set { this["CLNTBONUS"] = value; } }
			public string UPDATETIME { get { return (string)this["UPDATETIME"]; } set { this["UPDATETIME"] = value; } }
		}

		public class CURRENCYDataTable : TypedTable<CURRENCYRow>
		{
			public CURRENCYDataTable() : base("CURRENCY")
			{
				Columns.Add("CURRENCYID", typeof(int));
				Columns.Add("CURRENCYRATE", typeof(decimal));
				PrimaryKey = new DataColumn[] { Columns["CURRENCYID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CURRENCYRow(builder); }
		}

		public class CURRENCYRow : DataRow
		{
			internal CURRENCYRow(DataRowBuilder builder) : base(builder) { }

			public int CURRENCYID { get { return (int)this["CURRENCYID"]; } set { this["CURRENCYID"] = value; } }
			public decimal CURRENCYRATE { get { return (decimal)this["CURRENCYRATE"]; } set { this["CURRENCYRATE"] = value; } }
		}

		public class PROPERTYGRPDataTable : TypedTable<PROPERTYGRPRow>
		{
			public PROPERTYGRPDataTable() : base("PROPERTYGRP")
			{
				Columns.Add("PROPERTYGRPID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["PROPERTYGRPID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PROPERTYGRPRow(builder); }
		}

		public class PROPERTYGRPRow : DataRow
		{
			internal PROPERTYGRPRow(DataRowBuilder builder) : base(builder) { }

			public int PROPERTYGRPID { get { return (int)this["PROPERTYGRPID"]; } set { this["PROPERTYGRPID"] = value; } }
		}

		public class STRPROPERTYDataTable : TypedTable<STRPROPERTYRow>
		{
			public STRPROPERTYDataTable() : base("STRPROPERTY")
			{
				Columns.Add("STRPROPERTYKEY", typeof(int));
				Columns.Add("PROPERTYGRPID", typeof(int));
				Columns.Add("STRINGID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["PROPERTYGRPID"], Columns["STRPROPERTYKEY"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new STRPROPERTYRow(builder); }
		}

		public class STRPROPERTYRow : DataRow
		{
			internal STRPROPERTYRow(DataRowBuilder builder) : base(builder) { }

			public int STRPROPERTYKEY { get { return (int)this["STRPROPERTYKEY"]; } set { this["STRPROPERTYKEY"] = value; } }
			public int PROPERTYGRPID { get { return (int)this["PROPERTYGRPID"]; } set { this["PROPERTYGRPID"] = value; } }
			public int STRINGID { get { return (int)this["STRINGID"]; } set { this["STRINGID"] = value; } }
		}

		public class STRINGSDataTable : TypedTable<STRINGSRow>
		{
			public STRINGSDataTable() : base("STRINGS")
			{
				Columns.Add("STRINGID", typeof(int));
				Columns.Add("STRINGVALUE", typeof(string));
				PrimaryKey = new DataColumn[] { Columns["STRINGID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new STRINGSRow(builder); }
		}

		public class STRINGSRow : DataRow
		{
			internal STRINGSRow(DataRowBuilder builder) : base(builder) { }

			public int STRINGID { get { return (int)this["STRINGID"]; } set { this["STRINGID"] = value; } }
			public string STRINGVALUE { get { return (string)this["STRINGVALUE"]; } set { this["STRINGVALUE"] = value; } }
			public bool IsSTRINGVALUENull() { return IsNull("STRINGVALUE"); }
		}
	}
}
