using System;
using System.Data;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	/// <summary>
	/// Typed DataSet of the cash desk's goods (its .xsd was not kept): articles, packs, prices, barcodes,
	/// groups, offers, properties and printer groups, with the columns Article and the domain service read.
	/// Columns as in db/firebird (gateways.sql, cashdesk.sql); rows of other columns are merged without them.
	/// </summary>
	public class ArticleDataSet : DataSet
	{
		private readonly ARTDataTable tableART = new ARTDataTable();
		private readonly PACKDataTable tablePACK = new PACKDataTable();
		private readonly PACKPRCDataTable tablePACKPRC = new PACKPRCDataTable();
		private readonly SAREAPRCDataTable tableSAREAPRC = new SAREAPRCDataTable();
		private readonly UNITDataTable tableUNIT = new UNITDataTable();
		private readonly TAREDataTable tableTARE = new TAREDataTable();
		private readonly TAXGRPDataTable tableTAXGRP = new TAXGRPDataTable();
		private readonly BARCDataTable tableBARC = new BARCDataTable();
		private readonly EXBARCDataTable tableEXBARC = new EXBARCDataTable();
		private readonly GRPDataTable tableGRP = new GRPDataTable();
		private readonly EXTGRPDataTable tableEXTGRP = new EXTGRPDataTable();
		private readonly ARTEXTGRPDataTable tableARTEXTGRP = new ARTEXTGRPDataTable();
		private readonly OFFERDataTable tableOFFER = new OFFERDataTable();
		private readonly SAREAOFFERDataTable tableSAREAOFFER = new SAREAOFFERDataTable();
		private readonly DISCOFFERDataTable tableDISCOFFER = new DISCOFFERDataTable();
		private readonly BONUSOFFERDataTable tableBONUSOFFER = new BONUSOFFERDataTable();
		private readonly SALEOFFERDataTable tableSALEOFFER = new SALEOFFERDataTable();
		private readonly RPARTDIRDataTable tableRPARTDIR = new RPARTDIRDataTable();
		private readonly PROPERTYGRPDataTable tablePROPERTYGRP = new PROPERTYGRPDataTable();
		private readonly STRPROPERTYDataTable tableSTRPROPERTY = new STRPROPERTYDataTable();
		private readonly NUMPROPERTYDataTable tableNUMPROPERTY = new NUMPROPERTYDataTable();
		private readonly BINPROPERTYDataTable tableBINPROPERTY = new BINPROPERTYDataTable();
		private readonly STRINGSDataTable tableSTRINGS = new STRINGSDataTable();
		private readonly NUMBERSDataTable tableNUMBERS = new NUMBERSDataTable();
		private readonly BINARYDATADataTable tableBINARYDATA = new BINARYDATADataTable();
		private readonly MODGRPDataTable tableMODGRP = new MODGRPDataTable();
		private readonly ARTMODGRPDataTable tableARTMODGRP = new ARTMODGRPDataTable();
		private readonly SAREADataTable tableSAREA = new SAREADataTable();
		private readonly HALLDataTable tableHALL = new HALLDataTable();
		private readonly PLACEDataTable tablePLACE = new PLACEDataTable();
		private readonly PRNGRPPRNSCHEMEDataTable tablePRNGRPPRNSCHEME = new PRNGRPPRNSCHEMEDataTable();
		private readonly ARTPRNGRPDataTable tableARTPRNGRP = new ARTPRNGRPDataTable();
		private readonly PRNGRPDataTable tablePRNGRP = new PRNGRPDataTable();
		private readonly PRNPRNGRPDataTable tablePRNPRNGRP = new PRNPRNGRPDataTable();
		private readonly PRNDataTable tablePRN = new PRNDataTable();

		public ArticleDataSet()
		{
			DataSetName = "ArticleDataSet";
			Tables.Add(tableART);
			Tables.Add(tablePACK);
			Tables.Add(tablePACKPRC);
			Tables.Add(tableSAREAPRC);
			Tables.Add(tableUNIT);
			Tables.Add(tableTARE);
			Tables.Add(tableTAXGRP);
			Tables.Add(tableBARC);
			Tables.Add(tableEXBARC);
			Tables.Add(tableGRP);
			Tables.Add(tableEXTGRP);
			Tables.Add(tableARTEXTGRP);
			Tables.Add(tableOFFER);
			Tables.Add(tableSAREAOFFER);
			Tables.Add(tableDISCOFFER);
			Tables.Add(tableBONUSOFFER);
			Tables.Add(tableSALEOFFER);
			Tables.Add(tableRPARTDIR);
			Tables.Add(tablePROPERTYGRP);
			Tables.Add(tableSTRPROPERTY);
			Tables.Add(tableNUMPROPERTY);
			Tables.Add(tableBINPROPERTY);
			Tables.Add(tableSTRINGS);
			Tables.Add(tableNUMBERS);
			Tables.Add(tableBINARYDATA);
			Tables.Add(tableMODGRP);
			Tables.Add(tableARTMODGRP);
			Tables.Add(tableSAREA);
			Tables.Add(tableHALL);
			Tables.Add(tablePLACE);
			Tables.Add(tablePRNGRPPRNSCHEME);
			Tables.Add(tableARTPRNGRP);
			Tables.Add(tablePRNGRP);
			Tables.Add(tablePRNPRNGRP);
			Tables.Add(tablePRN);
		}

		public ARTDataTable ART { get { return tableART; } }
		public PACKDataTable PACK { get { return tablePACK; } }
		public PACKPRCDataTable PACKPRC { get { return tablePACKPRC; } }
		public SAREAPRCDataTable SAREAPRC { get { return tableSAREAPRC; } }
		public UNITDataTable UNIT { get { return tableUNIT; } }
		public TAREDataTable TARE { get { return tableTARE; } }
		public TAXGRPDataTable TAXGRP { get { return tableTAXGRP; } }
		public BARCDataTable BARC { get { return tableBARC; } }
		public EXBARCDataTable EXBARC { get { return tableEXBARC; } }
		public GRPDataTable GRP { get { return tableGRP; } }
		public EXTGRPDataTable EXTGRP { get { return tableEXTGRP; } }
		public ARTEXTGRPDataTable ARTEXTGRP { get { return tableARTEXTGRP; } }
		public OFFERDataTable OFFER { get { return tableOFFER; } }
		public SAREAOFFERDataTable SAREAOFFER { get { return tableSAREAOFFER; } }
		public DISCOFFERDataTable DISCOFFER { get { return tableDISCOFFER; } }
		public BONUSOFFERDataTable BONUSOFFER { get { return tableBONUSOFFER; } }
		public SALEOFFERDataTable SALEOFFER { get { return tableSALEOFFER; } }
		public RPARTDIRDataTable RPARTDIR { get { return tableRPARTDIR; } }
		public PROPERTYGRPDataTable PROPERTYGRP { get { return tablePROPERTYGRP; } }
		public STRPROPERTYDataTable STRPROPERTY { get { return tableSTRPROPERTY; } }
		public NUMPROPERTYDataTable NUMPROPERTY { get { return tableNUMPROPERTY; } }
		public BINPROPERTYDataTable BINPROPERTY { get { return tableBINPROPERTY; } }
		public STRINGSDataTable STRINGS { get { return tableSTRINGS; } }
		public NUMBERSDataTable NUMBERS { get { return tableNUMBERS; } }
		public BINARYDATADataTable BINARYDATA { get { return tableBINARYDATA; } }
		public MODGRPDataTable MODGRP { get { return tableMODGRP; } }
		public ARTMODGRPDataTable ARTMODGRP { get { return tableARTMODGRP; } }
		public SAREADataTable SAREA { get { return tableSAREA; } }
		public HALLDataTable HALL { get { return tableHALL; } }
		public PLACEDataTable PLACE { get { return tablePLACE; } }
		public PRNGRPPRNSCHEMEDataTable PRNGRPPRNSCHEME { get { return tablePRNGRPPRNSCHEME; } }
		public ARTPRNGRPDataTable ARTPRNGRP { get { return tableARTPRNGRP; } }
		public PRNGRPDataTable PRNGRP { get { return tablePRNGRP; } }
		public PRNPRNGRPDataTable PRNPRNGRP { get { return tablePRNPRNGRP; } }
		public PRNDataTable PRN { get { return tablePRN; } }

		public class ARTDataTable : TypedTable<ARTRow>
		{
			public ARTDataTable() : base("ART")
			{
				Columns.Add("ARTID", typeof(int));
				Columns.Add("GRPID", typeof(int));
				Columns.Add("OFFERID", typeof(int));
				Columns.Add("TAXGRPID", typeof(int));
				Columns.Add("ARTCODE", typeof(int));
				Columns.Add("ARTNAME", typeof(string));
				Columns.Add("ARTSNAME", typeof(string));
				Columns["ARTSNAME"].MaxLength = 250;
				Columns.Add("MODGRPID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["ARTID"] };
			}

			public DataColumn ARTSNAMEColumn { get { return Columns["ARTSNAME"]; } }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ARTRow(builder); }
		}

		public class ARTRow : DataRow
		{
			internal ARTRow(DataRowBuilder builder) : base(builder) { }

			public int ARTID { get { return (int)this["ARTID"]; } set { this["ARTID"] = value; } }
			public int GRPID { get { return (int)this["GRPID"]; } set { this["GRPID"] = value; } }
			public int OFFERID { get { return (int)this["OFFERID"]; } set { this["OFFERID"] = value; } }
			public int TAXGRPID { get { return (int)this["TAXGRPID"]; } set { this["TAXGRPID"] = value; } }
			public int ARTCODE { get { return (int)this["ARTCODE"]; } set { this["ARTCODE"] = value; } }
			public string ARTNAME { get { return (string)this["ARTNAME"]; } set { this["ARTNAME"] = value; } }
			public string ARTSNAME { get { return (string)this["ARTSNAME"]; } set { this["ARTSNAME"] = value; } }
			public int MODGRPID { get { return (int)this["MODGRPID"]; } set { this["MODGRPID"] = value; } }
			public bool IsOFFERIDNull() { return IsNull("OFFERID"); }
			public bool IsARTSNAMENull() { return IsNull("ARTSNAME"); }
			public bool IsMODGRPIDNull() { return IsNull("MODGRPID"); }
		}

		public class PACKDataTable : TypedTable<PACKRow>
		{
			public PACKDataTable() : base("PACK")
			{
				Columns.Add("PACKID", typeof(int));
				Columns.Add("ARTID", typeof(int));
				Columns.Add("BARCID", typeof(int));
				Columns.Add("TAREID", typeof(int));
				Columns.Add("UNITID", typeof(int));
				Columns.Add("PROPERTYGRPID", typeof(int));
				Columns.Add("PACKNAME", typeof(string));
				Columns.Add("PACKQUANT", typeof(int));
				Columns.Add("QUANTMASK", typeof(int));
				Columns.Add("PACKDTYPE", typeof(int));
				Columns.Add("ISDEFAULT", typeof(int));
				Columns.Add("OFFERID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["PACKID"] };
			}

			public PACKRow FindByPACKID(int PACKID) { return (PACKRow)Rows.Find(new object[] { PACKID }); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PACKRow(builder); }
		}

		public class PACKRow : DataRow
		{
			internal PACKRow(DataRowBuilder builder) : base(builder) { }

			public int PACKID { get { return (int)this["PACKID"]; } set { this["PACKID"] = value; } }
			public int ARTID { get { return (int)this["ARTID"]; } set { this["ARTID"] = value; } }
			public int BARCID { get { return (int)this["BARCID"]; } set { this["BARCID"] = value; } }
			public int TAREID { get { return (int)this["TAREID"]; } set { this["TAREID"] = value; } }
			public int UNITID { get { return (int)this["UNITID"]; } set { this["UNITID"] = value; } }
			public int PROPERTYGRPID { get { return (int)this["PROPERTYGRPID"]; } set { this["PROPERTYGRPID"] = value; } }
			public string PACKNAME { get { return (string)this["PACKNAME"]; } set { this["PACKNAME"] = value; } }
			public int PACKQUANT { get { return (int)this["PACKQUANT"]; } set { this["PACKQUANT"] = value; } }
			public int QUANTMASK { get { return (int)this["QUANTMASK"]; } set { this["QUANTMASK"] = value; } }
			public int PACKDTYPE { get { return (int)this["PACKDTYPE"]; } set { this["PACKDTYPE"] = value; } }
			public int ISDEFAULT { get { return (int)this["ISDEFAULT"]; } set { this["ISDEFAULT"] = value; } }
			public int OFFERID { get { return (int)this["OFFERID"]; } set { this["OFFERID"] = value; } }
			public bool IsBARCIDNull() { return IsNull("BARCID"); }
			public bool IsTAREIDNull() { return IsNull("TAREID"); }
			public bool IsPROPERTYGRPIDNull() { return IsNull("PROPERTYGRPID"); }
			public bool IsPACKNAMENull() { return IsNull("PACKNAME"); }
			public bool IsOFFERIDNull() { return IsNull("OFFERID"); }
		}

		public class PACKPRCDataTable : TypedTable<PACKPRCRow>
		{
			public PACKPRCDataTable() : base("PACKPRC")
			{
				Columns.Add("PRCLEVELID", typeof(int));
				Columns.Add("PACKID", typeof(int));
				Columns.Add("PACKPRICE", typeof(decimal));
				Columns.Add("TRFSCHEMEID", typeof(int));
				Columns.Add("PACKMINPRICE", typeof(decimal));
				Columns.Add("PACKBONUSMINPRICE", typeof(decimal));
				Columns.Add("PACKEXTMINPRICE", typeof(decimal));
				PrimaryKey = new DataColumn[] { Columns["PACKID"], Columns["PRCLEVELID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PACKPRCRow(builder); }
		}

		public class PACKPRCRow : DataRow
		{
			internal PACKPRCRow(DataRowBuilder builder) : base(builder) { }

			public int PRCLEVELID { get { return (int)this["PRCLEVELID"]; } set { this["PRCLEVELID"] = value; } }
			public int PACKID { get { return (int)this["PACKID"]; } set { this["PACKID"] = value; } }
			public decimal PACKPRICE { get { return (decimal)this["PACKPRICE"]; } set { this["PACKPRICE"] = value; } }
			public int TRFSCHEMEID { get { return (int)this["TRFSCHEMEID"]; } set { this["TRFSCHEMEID"] = value; } }
			public decimal PACKMINPRICE { get { return (decimal)this["PACKMINPRICE"]; } set { this["PACKMINPRICE"] = value; } }
			public decimal PACKBONUSMINPRICE { get { return (decimal)this["PACKBONUSMINPRICE"]; } set { this["PACKBONUSMINPRICE"] = value; } }
			public decimal PACKEXTMINPRICE { get { return (decimal)this["PACKEXTMINPRICE"]; } set { this["PACKEXTMINPRICE"] = value; } }
			public bool IsTRFSCHEMEIDNull() { return IsNull("TRFSCHEMEID"); }
			public bool IsPACKEXTMINPRICENull() { return IsNull("PACKEXTMINPRICE"); }
		}

		public class SAREAPRCDataTable : TypedTable<SAREAPRCRow>
		{
			public SAREAPRCDataTable() : base("SAREAPRC")
			{
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("PRCLEVELID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["SAREAID"], Columns["PRCLEVELID"] };
			}

			public SAREAPRCRow FindBySAREAIDPRCLEVELID(int SAREAID, int PRCLEVELID) { return (SAREAPRCRow)Rows.Find(new object[] { SAREAID, PRCLEVELID }); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SAREAPRCRow(builder); }
		}

		public class SAREAPRCRow : DataRow
		{
			internal SAREAPRCRow(DataRowBuilder builder) : base(builder) { }

			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int PRCLEVELID { get { return (int)this["PRCLEVELID"]; } set { this["PRCLEVELID"] = value; } }
		}

		public class UNITDataTable : TypedTable<UNITRow>
		{
			public UNITDataTable() : base("UNIT")
			{
				Columns.Add("UNITID", typeof(int));
				Columns.Add("UNITNAME", typeof(string));
				PrimaryKey = new DataColumn[] { Columns["UNITID"] };
			}

			public UNITRow FindByUNITID(int UNITID) { return (UNITRow)Rows.Find(new object[] { UNITID }); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UNITRow(builder); }
		}

		public class UNITRow : DataRow
		{
			internal UNITRow(DataRowBuilder builder) : base(builder) { }

			public int UNITID { get { return (int)this["UNITID"]; } set { this["UNITID"] = value; } }
			public string UNITNAME { get { return (string)this["UNITNAME"]; } set { this["UNITNAME"] = value; } }
		}

		public class TAREDataTable : TypedTable<TARERow>
		{
			public TAREDataTable() : base("TARE")
			{
				Columns.Add("TAREID", typeof(int));
				Columns.Add("TAREWEIGHT", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["TAREID"] };
			}

			public TARERow FindByTAREID(int TAREID) { return (TARERow)Rows.Find(new object[] { TAREID }); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TARERow(builder); }
		}

		public class TARERow : DataRow
		{
			internal TARERow(DataRowBuilder builder) : base(builder) { }

			public int TAREID { get { return (int)this["TAREID"]; } set { this["TAREID"] = value; } }
			public int TAREWEIGHT { get { return (int)this["TAREWEIGHT"]; } set { this["TAREWEIGHT"] = value; } }
		}

		public class TAXGRPDataTable : TypedTable<TAXGRPRow>
		{
			public TAXGRPDataTable() : base("TAXGRP")
			{
				Columns.Add("TAXGRPID", typeof(int));
				Columns.Add("TAXGRPNAME", typeof(string));
				Columns.Add("TAXGRPRATE", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["TAXGRPID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TAXGRPRow(builder); }
		}

		public class TAXGRPRow : DataRow
		{
			internal TAXGRPRow(DataRowBuilder builder) : base(builder) { }

			public int TAXGRPID { get { return (int)this["TAXGRPID"]; } set { this["TAXGRPID"] = value; } }
			public string TAXGRPNAME { get { return (string)this["TAXGRPNAME"]; } set { this["TAXGRPNAME"] = value; } }
			public int TAXGRPRATE { get { return (int)this["TAXGRPRATE"]; } set { this["TAXGRPRATE"] = value; } }
			public bool IsTAXGRPNAMENull() { return IsNull("TAXGRPNAME"); }
		}

		public class BARCDataTable : TypedTable<BARCRow>
		{
			public BARCDataTable() : base("BARC")
			{
				Columns.Add("BARCID", typeof(int));
				Columns.Add("BARCMASK", typeof(string));
				Columns.Add("PREFIXLEN", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["BARCID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BARCRow(builder); }
		}

		public class BARCRow : DataRow
		{
			internal BARCRow(DataRowBuilder builder) : base(builder) { }

			public int BARCID { get { return (int)this["BARCID"]; } set { this["BARCID"] = value; } }
			public string BARCMASK { get { return (string)this["BARCMASK"]; } set { this["BARCMASK"] = value; } }
			public int PREFIXLEN { get { return (int)this["PREFIXLEN"]; } set { this["PREFIXLEN"] = value; } }
		}

		public class EXBARCDataTable : TypedTable<EXBARCRow>
		{
			public EXBARCDataTable() : base("EXBARC")
			{
				Columns.Add("EXBARCBODY", typeof(string));
				Columns.Add("EXBARCTYPE", typeof(string));
				Columns.Add("PACKID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["EXBARCBODY"], Columns["PACKID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new EXBARCRow(builder); }
		}

		public class EXBARCRow : DataRow
		{
			internal EXBARCRow(DataRowBuilder builder) : base(builder) { }

			public string EXBARCBODY { get { return (string)this["EXBARCBODY"]; } set { this["EXBARCBODY"] = value; } }
			public string EXBARCTYPE { get { return (string)this["EXBARCTYPE"]; } set { this["EXBARCTYPE"] = value; } }
			public int PACKID { get { return (int)this["PACKID"]; } set { this["PACKID"] = value; } }
		}

		public class GRPDataTable : TypedTable<GRPRow>
		{
			public GRPDataTable() : base("GRP")
			{
				Columns.Add("GRPID", typeof(int));
				Columns.Add("GRPNAME", typeof(string));
				Columns.Add("OFFERID", typeof(int));
				Columns.Add("PARENTGRPID", typeof(int));
				Columns.Add("GRPPICTURE", typeof(byte[]));
				PrimaryKey = new DataColumn[] { Columns["GRPID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GRPRow(builder); }
		}

		public class GRPRow : DataRow
		{
			internal GRPRow(DataRowBuilder builder) : base(builder) { }

			public int GRPID { get { return (int)this["GRPID"]; } set { this["GRPID"] = value; } }
			public string GRPNAME { get { return (string)this["GRPNAME"]; } set { this["GRPNAME"] = value; } }
			public int OFFERID { get { return (int)this["OFFERID"]; } set { this["OFFERID"] = value; } }
			public int PARENTGRPID { get { return (int)this["PARENTGRPID"]; } set { this["PARENTGRPID"] = value; } }
			public byte[] GRPPICTURE { get { return (byte[])this["GRPPICTURE"]; } set { this["GRPPICTURE"] = value; } }
			public bool IsOFFERIDNull() { return IsNull("OFFERID"); }
			public bool IsPARENTGRPIDNull() { return IsNull("PARENTGRPID"); }
			public void SetPARENTGRPIDNull() { this["PARENTGRPID"] = DBNull.Value; }
			public bool IsGRPPICTURENull() { return IsNull("GRPPICTURE"); }
		}

		public class EXTGRPDataTable : TypedTable<EXTGRPRow>
		{
			public EXTGRPDataTable() : base("EXTGRP")
			{
				Columns.Add("EXTGRPID", typeof(int));
				Columns.Add("PARENTEXTGRPID", typeof(int));
				Columns.Add("EXTGRPNAME", typeof(string));
				Columns.Add("EXTGRPPICTURE", typeof(byte[]));
				PrimaryKey = new DataColumn[] { Columns["EXTGRPID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new EXTGRPRow(builder); }
		}

		public class EXTGRPRow : DataRow
		{
			internal EXTGRPRow(DataRowBuilder builder) : base(builder) { }

			public int EXTGRPID { get { return (int)this["EXTGRPID"]; } set { this["EXTGRPID"] = value; } }
			public int PARENTEXTGRPID { get { return (int)this["PARENTEXTGRPID"]; } set { this["PARENTEXTGRPID"] = value; } }
			public string EXTGRPNAME { get { return (string)this["EXTGRPNAME"]; } set { this["EXTGRPNAME"] = value; } }
			public byte[] EXTGRPPICTURE { get { return (byte[])this["EXTGRPPICTURE"]; } set { this["EXTGRPPICTURE"] = value; } }
			public bool IsPARENTEXTGRPIDNull() { return IsNull("PARENTEXTGRPID"); }
			public void SetPARENTEXTGRPIDNull() { this["PARENTEXTGRPID"] = DBNull.Value; }
			public bool IsEXTGRPPICTURENull() { return IsNull("EXTGRPPICTURE"); }
		}

		public class ARTEXTGRPDataTable : TypedTable<ARTEXTGRPRow>
		{
			public ARTEXTGRPDataTable() : base("ARTEXTGRP")
			{
				Columns.Add("EXTGRPID", typeof(int));
				Columns.Add("ARTID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["ARTID"], Columns["EXTGRPID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ARTEXTGRPRow(builder); }
		}

		public class ARTEXTGRPRow : DataRow
		{
			internal ARTEXTGRPRow(DataRowBuilder builder) : base(builder) { }

			public int EXTGRPID { get { return (int)this["EXTGRPID"]; } set { this["EXTGRPID"] = value; } }
			public int ARTID { get { return (int)this["ARTID"]; } set { this["ARTID"] = value; } }
		}

		public class OFFERDataTable : TypedTable<OFFERRow>
		{
			public OFFERDataTable() : base("OFFER")
			{
				Columns.Add("OFFERID", typeof(int));
				Columns.Add("OFFERCODE", typeof(string));
				Columns.Add("OFFERNAME", typeof(string));
				Columns.Add("DISCOFFERID", typeof(int));
				Columns.Add("BONUSOFFERID", typeof(int));
				Columns.Add("SALEOFFERID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["OFFERID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OFFERRow(builder); }
		}

		public class OFFERRow : DataRow
		{
			internal OFFERRow(DataRowBuilder builder) : base(builder) { }

			public int OFFERID { get { return (int)this["OFFERID"]; } set { this["OFFERID"] = value; } }
			public string OFFERCODE { get { return (string)this["OFFERCODE"]; } set { this["OFFERCODE"] = value; } }
			public string OFFERNAME { get { return (string)this["OFFERNAME"]; } set { this["OFFERNAME"] = value; } }
			public int DISCOFFERID { get { return (int)this["DISCOFFERID"]; } set { this["DISCOFFERID"] = value; } }
			public int BONUSOFFERID { get { return (int)this["BONUSOFFERID"]; } set { this["BONUSOFFERID"] = value; } }
			public int SALEOFFERID { get { return (int)this["SALEOFFERID"]; } set { this["SALEOFFERID"] = value; } }
			public bool IsOFFERCODENull() { return IsNull("OFFERCODE"); }
			public bool IsDISCOFFERIDNull() { return IsNull("DISCOFFERID"); }
			public bool IsBONUSOFFERIDNull() { return IsNull("BONUSOFFERID"); }
			public bool IsSALEOFFERIDNull() { return IsNull("SALEOFFERID"); }
		}

		public class SAREAOFFERDataTable : TypedTable<SAREAOFFERRow>
		{
			public SAREAOFFERDataTable() : base("SAREAOFFER")
			{
				Columns.Add("OFFERID", typeof(int));
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("DISCOFFERID", typeof(int));
				Columns.Add("BONUSOFFERID", typeof(int));
				Columns.Add("SALEOFFERID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["OFFERID"], Columns["SAREAID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SAREAOFFERRow(builder); }
		}

		public class SAREAOFFERRow : DataRow
		{
			internal SAREAOFFERRow(DataRowBuilder builder) : base(builder) { }

			public int OFFERID { get { return (int)this["OFFERID"]; } set { this["OFFERID"] = value; } }
			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int DISCOFFERID { get { return (int)this["DISCOFFERID"]; } set { this["DISCOFFERID"] = value; } }
			public int BONUSOFFERID { get { return (int)this["BONUSOFFERID"]; } set { this["BONUSOFFERID"] = value; } }
			public int SALEOFFERID { get { return (int)this["SALEOFFERID"]; } set { this["SALEOFFERID"] = value; } }
			public bool IsDISCOFFERIDNull() { return IsNull("DISCOFFERID"); }
			public bool IsBONUSOFFERIDNull() { return IsNull("BONUSOFFERID"); }
			public bool IsSALEOFFERIDNull() { return IsNull("SALEOFFERID"); }
		}

		public class DISCOFFERDataTable : TypedTable<DISCOFFERRow>
		{
			public DISCOFFERDataTable() : base("DISCOFFER")
			{
				Columns.Add("DISCOFFERID", typeof(int));
				Columns.Add("DISCOFFERNAME", typeof(string));
				Columns.Add("DISCOFFERVAL", typeof(string));
				Columns.Add("DISCOFFERCOND", typeof(string));
				Columns.Add("DISCOFFERTIME", typeof(string));
				Columns.Add("DISCOFFERDATE", typeof(string));
				PrimaryKey = new DataColumn[] { Columns["DISCOFFERID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DISCOFFERRow(builder); }
		}

		public class DISCOFFERRow : DataRow
		{
			internal DISCOFFERRow(DataRowBuilder builder) : base(builder) { }

			public int DISCOFFERID { get { return (int)this["DISCOFFERID"]; } set { this["DISCOFFERID"] = value; } }
			public string DISCOFFERNAME { get { return (string)this["DISCOFFERNAME"]; } set { this["DISCOFFERNAME"] = value; } }
			public string DISCOFFERVAL { get { return (string)this["DISCOFFERVAL"]; } set { this["DISCOFFERVAL"] = value; } }
			public string DISCOFFERCOND { get { return (string)this["DISCOFFERCOND"]; } set { this["DISCOFFERCOND"] = value; } }
			public string DISCOFFERTIME { get { return (string)this["DISCOFFERTIME"]; } set { this["DISCOFFERTIME"] = value; } }
			public string DISCOFFERDATE { get { return (string)this["DISCOFFERDATE"]; } set { this["DISCOFFERDATE"] = value; } }
			public bool IsDISCOFFERCONDNull() { return IsNull("DISCOFFERCOND"); }
			public bool IsDISCOFFERTIMENull() { return IsNull("DISCOFFERTIME"); }
			public bool IsDISCOFFERDATENull() { return IsNull("DISCOFFERDATE"); }
		}

		public class BONUSOFFERDataTable : TypedTable<BONUSOFFERRow>
		{
			public BONUSOFFERDataTable() : base("BONUSOFFER")
			{
				Columns.Add("BONUSOFFERID", typeof(int));
				Columns.Add("BONUSOFFERNAME", typeof(string));
				Columns.Add("BONUSOFFERVAL", typeof(string));
				Columns.Add("BONUSOFFERCOND", typeof(string));
				Columns.Add("BONUSOFFERTIME", typeof(string));
				Columns.Add("BONUSOFFERDATE", typeof(string));
				PrimaryKey = new DataColumn[] { Columns["BONUSOFFERID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BONUSOFFERRow(builder); }
		}

		public class BONUSOFFERRow : DataRow
		{
			internal BONUSOFFERRow(DataRowBuilder builder) : base(builder) { }

			public int BONUSOFFERID { get { return (int)this["BONUSOFFERID"]; } set { this["BONUSOFFERID"] = value; } }
			public string BONUSOFFERNAME { get { return (string)this["BONUSOFFERNAME"]; } set { this["BONUSOFFERNAME"] = value; } }
			public string BONUSOFFERVAL { get { return (string)this["BONUSOFFERVAL"]; } set { this["BONUSOFFERVAL"] = value; } }
			public string BONUSOFFERCOND { get { return (string)this["BONUSOFFERCOND"]; } set { this["BONUSOFFERCOND"] = value; } }
			public string BONUSOFFERTIME { get { return (string)this["BONUSOFFERTIME"]; } set { this["BONUSOFFERTIME"] = value; } }
			public string BONUSOFFERDATE { get { return (string)this["BONUSOFFERDATE"]; } set { this["BONUSOFFERDATE"] = value; } }
			public bool IsBONUSOFFERCONDNull() { return IsNull("BONUSOFFERCOND"); }
			public bool IsBONUSOFFERTIMENull() { return IsNull("BONUSOFFERTIME"); }
			public bool IsBONUSOFFERDATENull() { return IsNull("BONUSOFFERDATE"); }
		}

		public class SALEOFFERDataTable : TypedTable<SALEOFFERRow>
		{
			public SALEOFFERDataTable() : base("SALEOFFER")
			{
				Columns.Add("SALEOFFERID", typeof(int));
				Columns.Add("SALEOFFERNAME", typeof(string));
				Columns.Add("SALEOFFERVAL", typeof(string));
				Columns.Add("SALEOFFERCOND", typeof(string));
				Columns.Add("SALEOFFERTIME", typeof(string));
				Columns.Add("SALEOFFERDATE", typeof(string));
				PrimaryKey = new DataColumn[] { Columns["SALEOFFERID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SALEOFFERRow(builder); }
		}

		public class SALEOFFERRow : DataRow
		{
			internal SALEOFFERRow(DataRowBuilder builder) : base(builder) { }

			public int SALEOFFERID { get { return (int)this["SALEOFFERID"]; } set { this["SALEOFFERID"] = value; } }
			public string SALEOFFERNAME { get { return (string)this["SALEOFFERNAME"]; } set { this["SALEOFFERNAME"] = value; } }
			public string SALEOFFERVAL { get { return (string)this["SALEOFFERVAL"]; } set { this["SALEOFFERVAL"] = value; } }
			public string SALEOFFERCOND { get { return (string)this["SALEOFFERCOND"]; } set { this["SALEOFFERCOND"] = value; } }
			public string SALEOFFERTIME { get { return (string)this["SALEOFFERTIME"]; } set { this["SALEOFFERTIME"] = value; } }
			public string SALEOFFERDATE { get { return (string)this["SALEOFFERDATE"]; } set { this["SALEOFFERDATE"] = value; } }
			public bool IsSALEOFFERCONDNull() { return IsNull("SALEOFFERCOND"); }
			public bool IsSALEOFFERTIMENull() { return IsNull("SALEOFFERTIME"); }
			public bool IsSALEOFFERDATENull() { return IsNull("SALEOFFERDATE"); }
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

		public class NUMPROPERTYDataTable : TypedTable<NUMPROPERTYRow>
		{
			public NUMPROPERTYDataTable() : base("NUMPROPERTY")
			{
				Columns.Add("NUMPROPERTYKEY", typeof(int));
				Columns.Add("PROPERTYGRPID", typeof(int));
				Columns.Add("NUMBERID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["PROPERTYGRPID"], Columns["NUMPROPERTYKEY"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new NUMPROPERTYRow(builder); }
		}

		public class NUMPROPERTYRow : DataRow
		{
			internal NUMPROPERTYRow(DataRowBuilder builder) : base(builder) { }

			public int NUMPROPERTYKEY { get { return (int)this["NUMPROPERTYKEY"]; } set { this["NUMPROPERTYKEY"] = value; } }
			public int PROPERTYGRPID { get { return (int)this["PROPERTYGRPID"]; } set { this["PROPERTYGRPID"] = value; } }
			public int NUMBERID { get { return (int)this["NUMBERID"]; } set { this["NUMBERID"] = value; } }
		}

		public class BINPROPERTYDataTable : TypedTable<BINPROPERTYRow>
		{
			public BINPROPERTYDataTable() : base("BINPROPERTY")
			{
				Columns.Add("BINPROPERTYKEY", typeof(int));
				Columns.Add("PROPERTYGRPID", typeof(int));
				Columns.Add("BINARYDATAID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["PROPERTYGRPID"], Columns["BINPROPERTYKEY"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BINPROPERTYRow(builder); }
		}

		public class BINPROPERTYRow : DataRow
		{
			internal BINPROPERTYRow(DataRowBuilder builder) : base(builder) { }

			public int BINPROPERTYKEY { get { return (int)this["BINPROPERTYKEY"]; } set { this["BINPROPERTYKEY"] = value; } }
			public int PROPERTYGRPID { get { return (int)this["PROPERTYGRPID"]; } set { this["PROPERTYGRPID"] = value; } }
			public int BINARYDATAID { get { return (int)this["BINARYDATAID"]; } set { this["BINARYDATAID"] = value; } }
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

		public class NUMBERSDataTable : TypedTable<NUMBERSRow>
		{
			public NUMBERSDataTable() : base("NUMBERS")
			{
				Columns.Add("NUMBERID", typeof(int));
				Columns.Add("NUMBERVALUE", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["NUMBERID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new NUMBERSRow(builder); }
		}

		public class NUMBERSRow : DataRow
		{
			internal NUMBERSRow(DataRowBuilder builder) : base(builder) { }

			public int NUMBERID { get { return (int)this["NUMBERID"]; } set { this["NUMBERID"] = value; } }
			public int NUMBERVALUE { get { return (int)this["NUMBERVALUE"]; } set { this["NUMBERVALUE"] = value; } }
		}

		public class BINARYDATADataTable : TypedTable<BINARYDATARow>
		{
			public BINARYDATADataTable() : base("BINARYDATA")
			{
				Columns.Add("BINARYDATAID", typeof(int));
				Columns.Add("BINARYDATAVALUE", typeof(byte[]));
				PrimaryKey = new DataColumn[] { Columns["BINARYDATAID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BINARYDATARow(builder); }
		}

		public class BINARYDATARow : DataRow
		{
			internal BINARYDATARow(DataRowBuilder builder) : base(builder) { }

			public int BINARYDATAID { get { return (int)this["BINARYDATAID"]; } set { this["BINARYDATAID"] = value; } }
			public byte[] BINARYDATAVALUE { get { return (byte[])this["BINARYDATAVALUE"]; } set { this["BINARYDATAVALUE"] = value; } }
			public bool IsBINARYDATAVALUENull() { return IsNull("BINARYDATAVALUE"); }
		}

		public class MODGRPDataTable : TypedTable<MODGRPRow>
		{
			public MODGRPDataTable() : base("MODGRP")
			{
				Columns.Add("MODGRPID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["MODGRPID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MODGRPRow(builder); }
		}

		public class MODGRPRow : DataRow
		{
			internal MODGRPRow(DataRowBuilder builder) : base(builder) { }

			public int MODGRPID { get { return (int)this["MODGRPID"]; } set { this["MODGRPID"] = value; } }
		}

		public class ARTMODGRPDataTable : TypedTable<ARTMODGRPRow>
		{
			public ARTMODGRPDataTable() : base("ARTMODGRP")
			{
				Columns.Add("MODGRPID", typeof(int));
				Columns.Add("ARTID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["MODGRPID"], Columns["ARTID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ARTMODGRPRow(builder); }
		}

		public class ARTMODGRPRow : DataRow
		{
			internal ARTMODGRPRow(DataRowBuilder builder) : base(builder) { }

			public int MODGRPID { get { return (int)this["MODGRPID"]; } set { this["MODGRPID"] = value; } }
			public int ARTID { get { return (int)this["ARTID"]; } set { this["ARTID"] = value; } }
		}

		public class SAREADataTable : TypedTable<SAREARow>
		{
			public SAREADataTable() : base("SAREA")
			{
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("PRNSCHEMEID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["SAREAID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SAREARow(builder); }
		}

		public class SAREARow : DataRow
		{
			internal SAREARow(DataRowBuilder builder) : base(builder) { }

			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int PRNSCHEMEID { get { return (int)this["PRNSCHEMEID"]; } set { this["PRNSCHEMEID"] = value; } }
			public bool IsPRNSCHEMEIDNull() { return IsNull("PRNSCHEMEID"); }
		}

		public class HALLDataTable : TypedTable<HALLRow>
		{
			public HALLDataTable() : base("HALL")
			{
				Columns.Add("HALLID", typeof(int));
				Columns.Add("PRNSCHEMEID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["HALLID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new HALLRow(builder); }
		}

		public class HALLRow : DataRow
		{
			internal HALLRow(DataRowBuilder builder) : base(builder) { }

			public int HALLID { get { return (int)this["HALLID"]; } set { this["HALLID"] = value; } }
			public int PRNSCHEMEID { get { return (int)this["PRNSCHEMEID"]; } set { this["PRNSCHEMEID"] = value; } }
			public bool IsPRNSCHEMEIDNull() { return IsNull("PRNSCHEMEID"); }
		}

		public class PLACEDataTable : TypedTable<PLACERow>
		{
			public PLACEDataTable() : base("PLACE")
			{
				Columns.Add("HALLID", typeof(int));
				Columns.Add("PLACEID", typeof(int));
				Columns.Add("PRNSCHEMEID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["HALLID"], Columns["PLACEID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PLACERow(builder); }
		}

		public class PLACERow : DataRow
		{
			internal PLACERow(DataRowBuilder builder) : base(builder) { }

			public int HALLID { get { return (int)this["HALLID"]; } set { this["HALLID"] = value; } }
			public int PLACEID { get { return (int)this["PLACEID"]; } set { this["PLACEID"] = value; } }
			public int PRNSCHEMEID { get { return (int)this["PRNSCHEMEID"]; } set { this["PRNSCHEMEID"] = value; } }
			public bool IsPRNSCHEMEIDNull() { return IsNull("PRNSCHEMEID"); }
		}

		public class PRNGRPPRNSCHEMEDataTable : TypedTable<PRNGRPPRNSCHEMERow>
		{
			public PRNGRPPRNSCHEMEDataTable() : base("PRNGRPPRNSCHEME")
			{
				Columns.Add("PRNGRPID", typeof(int));
				Columns.Add("PRNSCHEMEID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["PRNGRPID"], Columns["PRNSCHEMEID"] };
			}

			public PRNGRPPRNSCHEMERow FindByPRNGRPIDPRNSCHEMEID(int PRNGRPID, int PRNSCHEMEID) { return (PRNGRPPRNSCHEMERow)Rows.Find(new object[] { PRNGRPID, PRNSCHEMEID }); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PRNGRPPRNSCHEMERow(builder); }
		}

		public class PRNGRPPRNSCHEMERow : DataRow
		{
			internal PRNGRPPRNSCHEMERow(DataRowBuilder builder) : base(builder) { }

			public int PRNGRPID { get { return (int)this["PRNGRPID"]; } set { this["PRNGRPID"] = value; } }
			public int PRNSCHEMEID { get { return (int)this["PRNSCHEMEID"]; } set { this["PRNSCHEMEID"] = value; } }
		}

		public class ARTPRNGRPDataTable : TypedTable<ARTPRNGRPRow>
		{
			public ARTPRNGRPDataTable() : base("ARTPRNGRP")
			{
				Columns.Add("ARTID", typeof(int));
				Columns.Add("PRNGRPID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["ARTID"], Columns["PRNGRPID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ARTPRNGRPRow(builder); }
		}

		public class ARTPRNGRPRow : DataRow
		{
			internal ARTPRNGRPRow(DataRowBuilder builder) : base(builder) { }

			public int ARTID { get { return (int)this["ARTID"]; } set { this["ARTID"] = value; } }
			public int PRNGRPID { get { return (int)this["PRNGRPID"]; } set { this["PRNGRPID"] = value; } }
		}

		public class PRNGRPDataTable : TypedTable<PRNGRPRow>
		{
			public PRNGRPDataTable() : base("PRNGRP")
			{
				Columns.Add("PRNGRPID", typeof(int));
				Columns.Add("PRNGRPNAME", typeof(string));
				PrimaryKey = new DataColumn[] { Columns["PRNGRPID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PRNGRPRow(builder); }
		}

		public class PRNGRPRow : DataRow
		{
			internal PRNGRPRow(DataRowBuilder builder) : base(builder) { }

			public int PRNGRPID { get { return (int)this["PRNGRPID"]; } set { this["PRNGRPID"] = value; } }
			public string PRNGRPNAME { get { return (string)this["PRNGRPNAME"]; } set { this["PRNGRPNAME"] = value; } }
		}

		public class PRNPRNGRPDataTable : TypedTable<PRNPRNGRPRow>
		{
			public PRNPRNGRPDataTable() : base("PRNPRNGRP")
			{
				Columns.Add("PRNID", typeof(int));
				Columns.Add("PRNGRPID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["PRNID"], Columns["PRNGRPID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PRNPRNGRPRow(builder); }
		}

		public class PRNPRNGRPRow : DataRow
		{
			internal PRNPRNGRPRow(DataRowBuilder builder) : base(builder) { }

			public int PRNID { get { return (int)this["PRNID"]; } set { this["PRNID"] = value; } }
			public int PRNGRPID { get { return (int)this["PRNGRPID"]; } set { this["PRNGRPID"] = value; } }
		}

		public class PRNDataTable : TypedTable<PRNRow>
		{
			public PRNDataTable() : base("PRN")
			{
				Columns.Add("PRNID", typeof(int));
				Columns.Add("PRNNAME", typeof(string));
				Columns.Add("PRNSRVNAME", typeof(string));
				Columns.Add("PRNSRVPORT", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["PRNID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PRNRow(builder); }
		}

		public class PRNRow : DataRow
		{
			internal PRNRow(DataRowBuilder builder) : base(builder) { }

			public int PRNID { get { return (int)this["PRNID"]; } set { this["PRNID"] = value; } }
			public string PRNNAME { get { return (string)this["PRNNAME"]; } set { this["PRNNAME"] = value; } }
			public string PRNSRVNAME { get { return (string)this["PRNSRVNAME"]; } set { this["PRNSRVNAME"] = value; } }
			public int PRNSRVPORT { get { return (int)this["PRNSRVPORT"]; } set { this["PRNSRVPORT"] = value; } }
		}
	}
}
