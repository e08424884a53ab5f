#pragma warning disable 1591

namespace QuaneRen.MP2003.Documents.Gateways {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class CompanyDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class SAREADataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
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
                this.columnDELFLAG = new global::System.Data.DataColumn("DELFLAG", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnASKPINCODE = new global::System.Data.DataColumn("ASKPINCODE", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnASKPINCODE);
                this.columnUPDATENUM = new global::System.Data.DataColumn("UPDATENUM", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.columnRECEIPTHEADER = new global::System.Data.DataColumn("RECEIPTHEADER", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRECEIPTHEADER);
                this.columnRECEIPTFOOTER = new global::System.Data.DataColumn("RECEIPTFOOTER", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRECEIPTFOOTER);
                this.columnRECEIPTFIRSTHEADER = new global::System.Data.DataColumn("RECEIPTFIRSTHEADER", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRECEIPTFIRSTHEADER);
                this.columnRECEIPTENDFOOTER = new global::System.Data.DataColumn("RECEIPTENDFOOTER", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRECEIPTENDFOOTER);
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
                this.columnDELFLAG.AllowDBNull = false;
                this.columnUPDATENUM.AllowDBNull = false;
                this.columnRECEIPTHEADER.MaxLength = 100;
                this.columnRECEIPTFOOTER.MaxLength = 100;
                this.columnRECEIPTFIRSTHEADER.MaxLength = 100;
                this.columnRECEIPTENDFOOTER.MaxLength = 100;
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
                if ((this.cw != null)) {
                    this.cw(this, new SAREARowChangeEvent(((SAREARow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.cv != null)) {
                    this.cv(this, new SAREARowChangeEvent(((SAREARow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.cy != null)) {
                    this.cy(this, new SAREARowChangeEvent(((SAREARow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.cx != null)) {
                    this.cx(this, new SAREARowChangeEvent(((SAREARow)(e.Row)), e.Action));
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
                CompanyDataSet ds = new CompanyDataSet();
                xs.Add(ds.GetSchemaSerializable());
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
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CURRENTUSERSRow : global::System.Data.DataRow {
            
            private CURRENTUSERSDataTable tableCURRENTUSERS;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CURRENTUSERSRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCURRENTUSERS = ((CURRENTUSERSDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAUSERID {
                get {
                    return ((int)(this[this.tableCURRENTUSERS.SAUSERIDColumn]));
                }
                set {
                    this[this.tableCURRENTUSERS.SAUSERIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ACTIVITYTIME {
                get {
                    return ((string)(this[this.tableCURRENTUSERS.ACTIVITYTIMEColumn]));
                }
                set {
                    this[this.tableCURRENTUSERS.ACTIVITYTIMEColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SAUSERRow : global::System.Data.DataRow {
            
            private SAUSERDataTable tableSAUSER;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SAUSERRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSAUSER = ((SAUSERDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAUSERID {
                get {
                    return ((int)(this[this.tableSAUSER.SAUSERIDColumn]));
                }
                set {
                    this[this.tableSAUSER.SAUSERIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAUSERPROFILEID {
                get {
                    return ((int)(this[this.tableSAUSER.SAUSERPROFILEIDColumn]));
                }
                set {
                    this[this.tableSAUSER.SAUSERPROFILEIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAUSERPASSWORD {
                get {
                    return ((string)(this[this.tableSAUSER.SAUSERPASSWORDColumn]));
                }
                set {
                    this[this.tableSAUSER.SAUSERPASSWORDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAUSERNAME {
                get {
                    return ((string)(this[this.tableSAUSER.SAUSERNAMEColumn]));
                }
                set {
                    this[this.tableSAUSER.SAUSERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SAUSERDISABLED {
                get {
                    return ((short)(this[this.tableSAUSER.SAUSERDISABLEDColumn]));
                }
                set {
                    this[this.tableSAUSER.SAUSERDISABLEDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short USERSAREACONTROL {
                get {
                    return ((short)(this[this.tableSAUSER.USERSAREACONTROLColumn]));
                }
                set {
                    this[this.tableSAUSER.USERSAREACONTROLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableSAUSER.DELFLAGColumn]));
                }
                set {
                    this[this.tableSAUSER.DELFLAGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableSAUSER.UPDATENUMColumn]));
                }
                set {
                    this[this.tableSAUSER.UPDATENUMColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SAREASAUSERRow : global::System.Data.DataRow {
            
            private SAREASAUSERDataTable tableSAREASAUSER;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SAREASAUSERRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSAREASAUSER = ((SAREASAUSERDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAREAID {
                get {
                    return ((int)(this[this.tableSAREASAUSER.SAREAIDColumn]));
                }
                set {
                    this[this.tableSAREASAUSER.SAREAIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAUSERID {
                get {
                    return ((int)(this[this.tableSAREASAUSER.SAUSERIDColumn]));
                }
                set {
                    this[this.tableSAREASAUSER.SAUSERIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableSAREASAUSER.DELFLAGColumn]));
                }
                set {
                    this[this.tableSAREASAUSER.DELFLAGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableSAREASAUSER.UPDATENUMColumn]));
                }
                set {
                    this[this.tableSAREASAUSER.UPDATENUMColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SAUSERPROFILERow : global::System.Data.DataRow {
            
            private SAUSERPROFILEDataTable tableSAUSERPROFILE;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SAUSERPROFILERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSAUSERPROFILE = ((SAUSERPROFILEDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAUSERPROFILEID {
                get {
                    return ((int)(this[this.tableSAUSERPROFILE.SAUSERPROFILEIDColumn]));
                }
                set {
                    this[this.tableSAUSERPROFILE.SAUSERPROFILEIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAUSERPROFILENAME {
                get {
                    try {
                        return ((string)(this[this.tableSAUSERPROFILE.SAUSERPROFILENAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SAUSERPROFILENAME\' in table \'SAUSERPROFILE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAUSERPROFILE.SAUSERPROFILENAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableSAUSERPROFILE.DELFLAGColumn]));
                }
                set {
                    this[this.tableSAUSERPROFILE.DELFLAGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableSAUSERPROFILE.UPDATENUMColumn]));
                }
                set {
                    this[this.tableSAUSERPROFILE.UPDATENUMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSAUSERPROFILENAMENull() {
                return this.IsNull(this.tableSAUSERPROFILE.SAUSERPROFILENAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSAUSERPROFILENAMENull() {
                this[this.tableSAUSERPROFILE.SAUSERPROFILENAMEColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SAUSERPVGRow : global::System.Data.DataRow {
            
            private SAUSERPVGDataTable tableSAUSERPVG;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SAUSERPVGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSAUSERPVG = ((SAUSERPVGDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAUSERPVGKEY {
                get {
                    return ((int)(this[this.tableSAUSERPVG.SAUSERPVGKEYColumn]));
                }
                set {
                    this[this.tableSAUSERPVG.SAUSERPVGKEYColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAUSERPROFILEID {
                get {
                    return ((int)(this[this.tableSAUSERPVG.SAUSERPROFILEIDColumn]));
                }
                set {
                    this[this.tableSAUSERPVG.SAUSERPROFILEIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAUSERPVGVALUE {
                get {
                    return ((int)(this[this.tableSAUSERPVG.SAUSERPVGVALUEColumn]));
                }
                set {
                    this[this.tableSAUSERPVG.SAUSERPVGVALUEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableSAUSERPVG.DELFLAGColumn]));
                }
                set {
                    this[this.tableSAUSERPVG.DELFLAGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableSAUSERPVG.UPDATENUMColumn]));
                }
                set {
                    this[this.tableSAUSERPVG.UPDATENUMColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class COMPANYGRPRow : global::System.Data.DataRow {
            
            private COMPANYGRPDataTable tableCOMPANYGRP;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal COMPANYGRPRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCOMPANYGRP = ((COMPANYGRPDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int COMPANYGRPID {
                get {
                    return ((int)(this[this.tableCOMPANYGRP.COMPANYGRPIDColumn]));
                }
                set {
                    this[this.tableCOMPANYGRP.COMPANYGRPIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPANYGRPNAME {
                get {
                    return ((string)(this[this.tableCOMPANYGRP.COMPANYGRPNAMEColumn]));
                }
                set {
                    this[this.tableCOMPANYGRP.COMPANYGRPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PARENTCOMPANYGRPID {
                get {
                    try {
                        return ((int)(this[this.tableCOMPANYGRP.PARENTCOMPANYGRPIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PARENTCOMPANYGRPID\' in table \'COMPANYGRP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCOMPANYGRP.PARENTCOMPANYGRPIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableCOMPANYGRP.DELFLAGColumn]));
                }
                set {
                    this[this.tableCOMPANYGRP.DELFLAGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableCOMPANYGRP.UPDATENUMColumn]));
                }
                set {
                    this[this.tableCOMPANYGRP.UPDATENUMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPARENTCOMPANYGRPIDNull() {
                return this.IsNull(this.tableCOMPANYGRP.PARENTCOMPANYGRPIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPARENTCOMPANYGRPIDNull() {
                this[this.tableCOMPANYGRP.PARENTCOMPANYGRPIDColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SAUSERLOCALSETTRow : global::System.Data.DataRow {
            
            private SAUSERLOCALSETTDataTable tableSAUSERLOCALSETT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SAUSERLOCALSETTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSAUSERLOCALSETT = ((SAUSERLOCALSETTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int USERID {
                get {
                    return ((int)(this[this.tableSAUSERLOCALSETT.USERIDColumn]));
                }
                set {
                    this[this.tableSAUSERLOCALSETT.USERIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CFGKEY {
                get {
                    return ((int)(this[this.tableSAUSERLOCALSETT.CFGKEYColumn]));
                }
                set {
                    this[this.tableSAUSERLOCALSETT.CFGKEYColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CFGVALUE {
                get {
                    try {
                        return ((string)(this[this.tableSAUSERLOCALSETT.CFGVALUEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CFGVALUE\' in table \'SAUSERLOCALSETT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAUSERLOCALSETT.CFGVALUEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] CFGEXTVALUE {
                get {
                    try {
                        return ((byte[])(this[this.tableSAUSERLOCALSETT.CFGEXTVALUEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CFGEXTVALUE\' in table \'SAUSERLOCALSETT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAUSERLOCALSETT.CFGEXTVALUEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCFGVALUENull() {
                return this.IsNull(this.tableSAUSERLOCALSETT.CFGVALUEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCFGVALUENull() {
                this[this.tableSAUSERLOCALSETT.CFGVALUEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCFGEXTVALUENull() {
                return this.IsNull(this.tableSAUSERLOCALSETT.CFGEXTVALUEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCFGEXTVALUENull() {
                this[this.tableSAUSERLOCALSETT.CFGEXTVALUEColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class WAREHOUSERow : global::System.Data.DataRow {
            
            private WAREHOUSEDataTable tableWAREHOUSE;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal WAREHOUSERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableWAREHOUSE = ((WAREHOUSEDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int WAREHOUSEID {
                get {
                    return ((int)(this[this.tableWAREHOUSE.WAREHOUSEIDColumn]));
                }
                set {
                    this[this.tableWAREHOUSE.WAREHOUSEIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WAREHOUSENAME {
                get {
                    return ((string)(this[this.tableWAREHOUSE.WAREHOUSENAMEColumn]));
                }
                set {
                    this[this.tableWAREHOUSE.WAREHOUSENAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableWAREHOUSE.DELFLAGColumn]));
                }
                set {
                    this[this.tableWAREHOUSE.DELFLAGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableWAREHOUSE.UPDATENUMColumn]));
                }
                set {
                    this[this.tableWAREHOUSE.UPDATENUMColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PRCLEVELRow : global::System.Data.DataRow {
            
            private PRCLEVELDataTable tablePRCLEVEL;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PRCLEVELRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePRCLEVEL = ((PRCLEVELDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PRCLEVELID {
                get {
                    return ((int)(this[this.tablePRCLEVEL.PRCLEVELIDColumn]));
                }
                set {
                    this[this.tablePRCLEVEL.PRCLEVELIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PRCLEVELNAME {
                get {
                    return ((string)(this[this.tablePRCLEVEL.PRCLEVELNAMEColumn]));
                }
                set {
                    this[this.tablePRCLEVEL.PRCLEVELNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PRCLEVELKEY {
                get {
                    try {
                        return ((int)(this[this.tablePRCLEVEL.PRCLEVELKEYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PRCLEVELKEY\' in table \'PRCLEVEL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePRCLEVEL.PRCLEVELKEYColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tablePRCLEVEL.DELFLAGColumn]));
                }
                set {
                    this[this.tablePRCLEVEL.DELFLAGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tablePRCLEVEL.UPDATENUMColumn]));
                }
                set {
                    this[this.tablePRCLEVEL.UPDATENUMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPRCLEVELKEYNull() {
                return this.IsNull(this.tablePRCLEVEL.PRCLEVELKEYColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPRCLEVELKEYNull() {
                this[this.tablePRCLEVEL.PRCLEVELKEYColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class COMPANYRow : global::System.Data.DataRow {
            
            private COMPANYDataTable tableCOMPANY;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal COMPANYRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCOMPANY = ((COMPANYDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int COMPANYID {
                get {
                    return ((int)(this[this.tableCOMPANY.COMPANYIDColumn]));
                }
                set {
                    this[this.tableCOMPANY.COMPANYIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int COMPANYGRPID {
                get {
                    return ((int)(this[this.tableCOMPANY.COMPANYGRPIDColumn]));
                }
                set {
                    this[this.tableCOMPANY.COMPANYGRPIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PURCHPRCLEVELID {
                get {
                    try {
                        return ((int)(this[this.tableCOMPANY.PURCHPRCLEVELIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PURCHPRCLEVELID\' in table \'COMPANY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCOMPANY.PURCHPRCLEVELIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPANYNAME {
                get {
                    return ((string)(this[this.tableCOMPANY.COMPANYNAMEColumn]));
                }
                set {
                    this[this.tableCOMPANY.COMPANYNAMEColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
