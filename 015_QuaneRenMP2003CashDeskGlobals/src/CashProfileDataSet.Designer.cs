namespace QuaneRen.MP2003.CashDesk.Globals {
    using System;
    
    
    public partial class CashProfileDataSet : global::System.Data.DataSet {
        
        public partial class SAREADataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAREARow FindBySAREAID(int SAREAID) {
                return ((SAREARow)(this.Rows.Find(new object[] {
                            SAREAID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SAREADataTable cln = ((SAREADataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SAREADataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnSAREAID = base.Columns["SAREAID"];
                this.columnPRCLEVELID = base.Columns["PRCLEVELID"];
                this.columnCASHPROFILEID = base.Columns["CASHPROFILEID"];
                this.columnARTHOTKEYSETID = base.Columns["ARTHOTKEYSETID"];
                this.columnFIRMID = base.Columns["FIRMID"];
                this.columnWAREHOUSEID = base.Columns["WAREHOUSEID"];
                this.columnPRNSCHEMEID = base.Columns["PRNSCHEMEID"];
                this.columnCURRENCYID = base.Columns["CURRENCYID"];
                this.columnSAREANAME = base.Columns["SAREANAME"];
                this.columnSAREAADDR = base.Columns["SAREAADDR"];
                this.columnASKPINCODE = base.Columns["ASKPINCODE"];
                this.columnRECEIPTHEADER = base.Columns["RECEIPTHEADER"];
                this.columnRECEIPTFOOTER = base.Columns["RECEIPTFOOTER"];
                this.columnRECEIPTFIRSTHEADER = base.Columns["RECEIPTFIRSTHEADER"];
                this.columnRECEIPTENDFOOTER = base.Columns["RECEIPTENDFOOTER"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnSAREAID = new global::System.Data.DataColumn("SAREAID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAREAID);
                this.columnPRCLEVELID = new global::System.Data.DataColumn("PRCLEVELID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRCLEVELID);
                this.columnCASHPROFILEID = new global::System.Data.DataColumn("CASHPROFILEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHPROFILEID);
                this.columnARTHOTKEYSETID = new global::System.Data.DataColumn("ARTHOTKEYSETID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnARTHOTKEYSETID);
                this.columnFIRMID = new global::System.Data.DataColumn("FIRMID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFIRMID);
                this.columnWAREHOUSEID = new global::System.Data.DataColumn("WAREHOUSEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWAREHOUSEID);
                this.columnPRNSCHEMEID = new global::System.Data.DataColumn("PRNSCHEMEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRNSCHEMEID);
                this.columnCURRENCYID = new global::System.Data.DataColumn("CURRENCYID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCURRENCYID);
                this.columnSAREANAME = new global::System.Data.DataColumn("SAREANAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAREANAME);
                this.columnSAREAADDR = new global::System.Data.DataColumn("SAREAADDR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAREAADDR);
                this.columnASKPINCODE = new global::System.Data.DataColumn("ASKPINCODE", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnASKPINCODE);
                this.columnRECEIPTHEADER = new global::System.Data.DataColumn("RECEIPTHEADER", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRECEIPTHEADER);
                this.columnRECEIPTFOOTER = new global::System.Data.DataColumn("RECEIPTFOOTER", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRECEIPTFOOTER);
                this.columnRECEIPTFIRSTHEADER = new global::System.Data.DataColumn("RECEIPTFIRSTHEADER", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRECEIPTFIRSTHEADER);
                this.columnRECEIPTENDFOOTER = new global::System.Data.DataColumn("RECEIPTENDFOOTER", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRECEIPTENDFOOTER);
                this.columnDELFLAG = new global::System.Data.DataColumn("DELFLAG", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new global::System.Data.DataColumn("UPDATENUM", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnSAREAID}, true));
                this.columnSAREAID.AllowDBNull = false;
                this.columnSAREAID.Unique = true;
                this.columnPRCLEVELID.AllowDBNull = false;
                this.columnCASHPROFILEID.AllowDBNull = false;
                this.columnFIRMID.AllowDBNull = false;
                this.columnSAREANAME.AllowDBNull = false;
                this.columnSAREANAME.MaxLength = 50;
                this.columnSAREAADDR.MaxLength = 100;
                this.columnRECEIPTHEADER.MaxLength = 100;
                this.columnRECEIPTFOOTER.MaxLength = 100;
                this.columnRECEIPTFIRSTHEADER.MaxLength = 100;
                this.columnRECEIPTENDFOOTER.MaxLength = 100;
                this.columnDELFLAG.AllowDBNull = false;
                this.columnUPDATENUM.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAREARow NewSAREARow() {
                return ((SAREARow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SAREARow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SAREARow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.bq != null)) {
                    this.bq(this, new SAREARowChangeEvent(((SAREARow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.bp != null)) {
                    this.bp(this, new SAREARowChangeEvent(((SAREARow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.bs != null)) {
                    this.bs(this, new SAREARowChangeEvent(((SAREARow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.br != null)) {
                    this.br(this, new SAREARowChangeEvent(((SAREARow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveSAREARow(SAREARow row) {
                this.Rows.Remove(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                CashProfileDataSet ds = new CashProfileDataSet();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "SAREADataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class FIRMDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnFIRMID;
            
            private global::System.Data.DataColumn columnLOYALTYCLUBID;
            
            private global::System.Data.DataColumn columnFIRMNAME;
            
            private global::System.Data.DataColumn columnCURRENCYID;
            
            private global::System.Data.DataColumn columnFIRMADDR;
            
            private global::System.Data.DataColumn columnDOCPREFIX;
            
            private global::System.Data.DataColumn columnCERTIFICATENUM;
            
            private global::System.Data.DataColumn columnDELFLAG;
            
            private global::System.Data.DataColumn columnMAILADDR;
            
            private global::System.Data.DataColumn columnUPDATENUM;
            
            private global::System.Data.DataColumn columnPHONES;
            
            private global::System.Data.DataColumn columnREGISTRYNUM;
            
            private global::System.Data.DataColumn columnTAXIDENTNUM;
            
            private global::System.Data.DataColumn columnASKPINCODE;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FIRMDataTable() {
                this.TableName = "FIRM";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FIRMDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected FIRMDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FIRMIDColumn {
                get {
                    return this.columnFIRMID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LOYALTYCLUBIDColumn {
                get {
                    return this.columnLOYALTYCLUBID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FIRMNAMEColumn {
                get {
                    return this.columnFIRMNAME;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CURRENCYIDColumn {
                get {
                    return this.columnCURRENCYID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FIRMADDRColumn {
                get {
                    return this.columnFIRMADDR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DOCPREFIXColumn {
                get {
                    return this.columnDOCPREFIX;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CERTIFICATENUMColumn {
                get {
                    return this.columnCERTIFICATENUM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DELFLAGColumn {
                get {
                    return this.columnDELFLAG;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MAILADDRColumn {
                get {
                    return this.columnMAILADDR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UPDATENUMColumn {
                get {
                    return this.columnUPDATENUM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PHONESColumn {
                get {
                    return this.columnPHONES;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn REGISTRYNUMColumn {
                get {
                    return this.columnREGISTRYNUM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TAXIDENTNUMColumn {
                get {
                    return this.columnTAXIDENTNUM;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ASKPINCODEColumn {
                get {
                    return this.columnASKPINCODE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FIRMRow this[int index] {
                get {
                    return ((FIRMRow)(this.Rows[index]));
                }
            }
            
            public event FIRMRowChangeEventHandler FIRMRowChanging;
            
            public event FIRMRowChangeEventHandler FIRMRowChanged;

            public event FIRMRowChangeEventHandler FIRMRowDeleting;
            
            public event FIRMRowChangeEventHandler FIRMRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddFIRMRow(FIRMRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FIRMRow AddFIRMRow(int FIRMID, int LOYALTYCLUBID, string FIRMNAME, int CURRENCYID, string FIRMADDR, string DOCPREFIX, string CERTIFICATENUM, short DELFLAG, string MAILADDR, int UPDATENUM, string PHONES, string REGISTRYNUM, string TAXIDENTNUM, short ASKPINCODE) {
                FIRMRow rowFIRMRow = ((FIRMRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        FIRMID,
                        LOYALTYCLUBID,
                        FIRMNAME,
                        CURRENCYID,
                        FIRMADDR,
                        DOCPREFIX,
                        CERTIFICATENUM,
                        DELFLAG,
                        MAILADDR,
                        UPDATENUM,
                        PHONES,
                        REGISTRYNUM,
                        TAXIDENTNUM,
                        ASKPINCODE};
                rowFIRMRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowFIRMRow);
                return rowFIRMRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FIRMRow FindByFIRMID(int FIRMID) {
                return ((FIRMRow)(this.Rows.Find(new object[] {
                            FIRMID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                FIRMDataTable cln = ((FIRMDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new FIRMDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnFIRMID = base.Columns["FIRMID"];
                this.columnLOYALTYCLUBID = base.Columns["LOYALTYCLUBID"];
                this.columnFIRMNAME = base.Columns["FIRMNAME"];
                this.columnCURRENCYID = base.Columns["CURRENCYID"];
                this.columnFIRMADDR = base.Columns["FIRMADDR"];
                this.columnDOCPREFIX = base.Columns["DOCPREFIX"];
                this.columnCERTIFICATENUM = base.Columns["CERTIFICATENUM"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnMAILADDR = base.Columns["MAILADDR"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
                this.columnPHONES = base.Columns["PHONES"];
                this.columnREGISTRYNUM = base.Columns["REGISTRYNUM"];
                this.columnTAXIDENTNUM = base.Columns["TAXIDENTNUM"];
                this.columnASKPINCODE = base.Columns["ASKPINCODE"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnFIRMID = new global::System.Data.DataColumn("FIRMID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFIRMID);
                this.columnLOYALTYCLUBID = new global::System.Data.DataColumn("LOYALTYCLUBID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOYALTYCLUBID);
                this.columnFIRMNAME = new global::System.Data.DataColumn("FIRMNAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFIRMNAME);
                this.columnCURRENCYID = new global::System.Data.DataColumn("CURRENCYID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCURRENCYID);
                this.columnFIRMADDR = new global::System.Data.DataColumn("FIRMADDR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFIRMADDR);
                this.columnDOCPREFIX = new global::System.Data.DataColumn("DOCPREFIX", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOCPREFIX);
                this.columnCERTIFICATENUM = new global::System.Data.DataColumn("CERTIFICATENUM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCERTIFICATENUM);
                this.columnDELFLAG = new global::System.Data.DataColumn("DELFLAG", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnMAILADDR = new global::System.Data.DataColumn("MAILADDR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMAILADDR);
                this.columnUPDATENUM = new global::System.Data.DataColumn("UPDATENUM", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.columnPHONES = new global::System.Data.DataColumn("PHONES", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPHONES);
                this.columnREGISTRYNUM = new global::System.Data.DataColumn("REGISTRYNUM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnREGISTRYNUM);
                this.columnTAXIDENTNUM = new global::System.Data.DataColumn("TAXIDENTNUM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTAXIDENTNUM);
                this.columnASKPINCODE = new global::System.Data.DataColumn("ASKPINCODE", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnASKPINCODE);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnFIRMID}, true));
                this.columnFIRMID.AllowDBNull = false;
                this.columnFIRMID.Unique = true;
                this.columnFIRMNAME.AllowDBNull = false;
                this.columnFIRMNAME.MaxLength = 100;
                this.columnFIRMADDR.MaxLength = 100;
                this.columnDOCPREFIX.MaxLength = 30;
                this.columnCERTIFICATENUM.MaxLength = 100;
                this.columnDELFLAG.AllowDBNull = false;
                this.columnMAILADDR.MaxLength = 100;
                this.columnUPDATENUM.AllowDBNull = false;
                this.columnPHONES.MaxLength = 50;
                this.columnREGISTRYNUM.MaxLength = 50;
                this.columnTAXIDENTNUM.MaxLength = 50;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FIRMRow NewFIRMRow() {
                return ((FIRMRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FIRMRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(FIRMRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.FIRMRowChanged != null)) {
                    this.FIRMRowChanged(this, new FIRMRowChangeEvent(((FIRMRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.FIRMRowChanging != null)) {
                    this.FIRMRowChanging(this, new FIRMRowChangeEvent(((FIRMRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.FIRMRowDeleted != null)) {
                    this.FIRMRowDeleted(this, new FIRMRowChangeEvent(((FIRMRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.FIRMRowDeleting != null)) {
                    this.FIRMRowDeleting(this, new FIRMRowChangeEvent(((FIRMRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveFIRMRow(FIRMRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}
#pragma warning restore 1591
