using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;

namespace QuaneRen.MP2003.Globals.CashDesk
{
    /// <summary>
    /// Receipts read back from SALES (header, position and payment rows) with their SALESEXT values, as the
    /// refund search and the data server's refund service hand them on. Only the columns that are read are
    /// kept; Merge with MissingSchemaAction.Ignore drops the rest.
    /// </summary>
    [Serializable]
    public class OfflineReceiptDataSet : DataSet
    {
        private SALESDataTable tableSALES;
        private SALESEXTDataTable tableSALESEXT;

        public OfflineReceiptDataSet()
        {
            InitClass();
        }

        /// <summary>
        /// Rebuilds the typed tables and reads the rows back after remoting.
        /// </summary>
        protected OfflineReceiptDataSet(SerializationInfo info, StreamingContext context) : base(info, context, false)
        {
            InitClass();
            GetSerializationData(info, context);
        }

        public SALESDataTable SALES
        {
            get { return tableSALES; }
        }

        public SALESEXTDataTable SALESEXT
        {
            get { return tableSALESEXT; }
        }

        private void InitClass()
        {
            DataSetName = "OfflineReceiptDataSet";
            tableSALES = new SALESDataTable();
            Tables.Add(tableSALES);
            tableSALESEXT = new SALESEXTDataTable();
            Tables.Add(tableSALESEXT);
            Relations.Add(new DataRelation("SALES_SALESEXT", new DataColumn[] { tableSALES.Columns["SAREAID"], tableSALES.Columns["SYSTEMID"], tableSALES.Columns["SESSID"], tableSALES.Columns["SALESNUM"] }, new DataColumn[] { tableSALESEXT.Columns["SAREAID"], tableSALESEXT.Columns["SYSTEMID"], tableSALESEXT.Columns["SESSID"], tableSALESEXT.Columns["SALESNUM"] }, false));
        }

        [Serializable]
        public class SALESDataTable : DataTable, IEnumerable
        {
            public SALESDataTable() : base("SALES")
            {
                Columns.Add("SAREAID", typeof(int));
                Columns.Add("SYSTEMID", typeof(int));
                Columns.Add("SESSID", typeof(int));
                Columns.Add("SRECNUM", typeof(int));
                Columns.Add("SALESNUM", typeof(int));
                Columns.Add("SALESTAG", typeof(int));
                Columns.Add("CASHIERID", typeof(int));
                Columns.Add("FRECNUM", typeof(string));
                Columns.Add("SALESTIME", typeof(string));
                Columns.Add("SALESCODE", typeof(int));
                Columns.Add("SALESTYPE", typeof(int));
                Columns.Add("SALESCOUNT", typeof(int));
                Columns.Add("SALESPRICE", typeof(decimal));
                Columns.Add("SALESSUM", typeof(decimal));
                Columns.Add("SALESDISC", typeof(decimal));
                Columns.Add("SALESBARC", typeof(string));
                Columns.Add("SALESATTRS", typeof(string));
                Columns.Add("PACKNAME", typeof(string));
                PrimaryKey = new DataColumn[] { Columns["SAREAID"], Columns["SYSTEMID"], Columns["SESSID"], Columns["SALESNUM"] };
            }

            protected SALESDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            public SALESRow NewSALESRow()
            {
                return (SALESRow)NewRow();
            }

            public void AddSALESRow(SALESRow row)
            {
                Rows.Add(row);
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(SALESRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SALESRow(builder);
            }
        }

        public class SALESRow : DataRow
        {
            internal SALESRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
            public int SYSTEMID { get { return (int)this["SYSTEMID"]; } set { this["SYSTEMID"] = value; } }
            public int SESSID { get { return (int)this["SESSID"]; } set { this["SESSID"] = value; } }
            public int SRECNUM { get { return (int)this["SRECNUM"]; } set { this["SRECNUM"] = value; } }
            public int SALESNUM { get { return (int)this["SALESNUM"]; } set { this["SALESNUM"] = value; } }
            public int SALESTAG { get { return (int)this["SALESTAG"]; } set { this["SALESTAG"] = value; } }
            public int CASHIERID { get { return (int)this["CASHIERID"]; } set { this["CASHIERID"] = value; } }
            public string FRECNUM { get { return (string)this["FRECNUM"]; } set { this["FRECNUM"] = value; } }
            public string SALESTIME { get { return (string)this["SALESTIME"]; } set { this["SALESTIME"] = value; } }
            public int SALESCODE { get { return (int)this["SALESCODE"]; } set { this["SALESCODE"] = value; } }
            public int SALESTYPE { get { return (int)this["SALESTYPE"]; } set { this["SALESTYPE"] = value; } }
            public int SALESCOUNT { get { return (int)this["SALESCOUNT"]; } set { this["SALESCOUNT"] = value; } }
            public decimal SALESPRICE { get { return (decimal)this["SALESPRICE"]; } set { this["SALESPRICE"] = value; } }
            public decimal SALESSUM { get { return (decimal)this["SALESSUM"]; } set { this["SALESSUM"] = value; } }
            public decimal SALESDISC { get { return (decimal)this["SALESDISC"]; } set { this["SALESDISC"] = value; } }
            public string SALESBARC { get { return (string)this["SALESBARC"]; } set { this["SALESBARC"] = value; } }
            public string SALESATTRS { get { return (string)this["SALESATTRS"]; } set { this["SALESATTRS"] = value; } }
            public string PACKNAME { get { return (string)this["PACKNAME"]; } set { this["PACKNAME"] = value; } }

            public bool IsFRECNUMNull()
            {
                return IsNull("FRECNUM");
            }

            public bool IsSALESTIMENull()
            {
                return IsNull("SALESTIME");
            }

            public bool IsSALESCODENull()
            {
                return IsNull("SALESCODE");
            }

            public bool IsSALESTYPENull()
            {
                return IsNull("SALESTYPE");
            }

            public bool IsSALESCOUNTNull()
            {
                return IsNull("SALESCOUNT");
            }

            public bool IsSALESPRICENull()
            {
                return IsNull("SALESPRICE");
            }

            public bool IsSALESSUMNull()
            {
                return IsNull("SALESSUM");
            }

            public bool IsSALESDISCNull()
            {
                return IsNull("SALESDISC");
            }

            public bool IsSALESBARCNull()
            {
                return IsNull("SALESBARC");
            }

            public bool IsSALESATTRSNull()
            {
                return IsNull("SALESATTRS");
            }

            public bool IsPACKNAMENull()
            {
                return IsNull("PACKNAME");
            }

            public SALESEXTRow[] GetSALESEXTRows()
            {
                return (SALESEXTRow[])GetChildRows(Table.DataSet.Relations["SALES_SALESEXT"]);
            }

        }

        [Serializable]
        public class SALESEXTDataTable : DataTable, IEnumerable
        {
            public SALESEXTDataTable() : base("SALESEXT")
            {
                Columns.Add("SAREAID", typeof(int));
                Columns.Add("SYSTEMID", typeof(int));
                Columns.Add("SESSID", typeof(int));
                Columns.Add("SALESNUM", typeof(int));
                Columns.Add("SALESEXTKEY", typeof(int));
                Columns.Add("SALESEXTVALUE", typeof(string));
                PrimaryKey = new DataColumn[] { Columns["SALESNUM"], Columns["SESSID"], Columns["SALESEXTKEY"], Columns["SYSTEMID"], Columns["SAREAID"] };
            }

            protected SALESEXTDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            public SALESEXTRow NewSALESEXTRow()
            {
                return (SALESEXTRow)NewRow();
            }

            public void AddSALESEXTRow(SALESEXTRow row)
            {
                Rows.Add(row);
            }

            public SALESEXTRow FindBySALESNUMSESSIDSALESEXTKEYSYSTEMIDSAREAID(int SALESNUM, int SESSID, int SALESEXTKEY, int SYSTEMID, int SAREAID)
            {
                return (SALESEXTRow)Rows.Find(new object[] { SALESNUM, SESSID, SALESEXTKEY, SYSTEMID, SAREAID });
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override Type GetRowType()
            {
                return typeof(SALESEXTRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SALESEXTRow(builder);
            }
        }

        public class SALESEXTRow : DataRow
        {
            internal SALESEXTRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
            public int SYSTEMID { get { return (int)this["SYSTEMID"]; } set { this["SYSTEMID"] = value; } }
            public int SESSID { get { return (int)this["SESSID"]; } set { this["SESSID"] = value; } }
            public int SALESNUM { get { return (int)this["SALESNUM"]; } set { this["SALESNUM"] = value; } }
            public int SALESEXTKEY { get { return (int)this["SALESEXTKEY"]; } set { this["SALESEXTKEY"] = value; } }
            public string SALESEXTVALUE { get { return (string)this["SALESEXTVALUE"]; } set { this["SALESEXTVALUE"] = value; } }

        }

    }
}