// Hand-written part of the typed CashProfileDataSet (its .xsd is not in the sources): the data set
// with its tables and relations, and the typed tables the row classes and CashProfile use. Column
// names and types are those of the row classes; keys are those the FindBy methods name.
namespace QuaneRen.MP2003.CashDesk.Globals {
    
    
    public partial class CashProfileDataSet : global::System.Data.DataSet {
        
        private LOCALCASHDEVICEPARAMDataTable tableLOCALCASHDEVICEPARAM;
        private LOCALCASHSYSTYPEDataTable tableLOCALCASHSYSTYPE;
        private LOCALCASHPROFILEDataTable tableLOCALCASHPROFILE;
        private CASHPROFILECOLORDataTable tableCASHPROFILECOLOR;
        private CASHPROFILEKEYDataTable tableCASHPROFILEKEY;
        private CASHPROFILEDataTable tableCASHPROFILE;
        private CASHPROFILEPVGDataTable tableCASHPROFILEPVG;
        private LOCALCASHDEVICEDataTable tableLOCALCASHDEVICE;
        private SYSLOGEVENTDataTable tableSYSLOGEVENT;
        private SYSLOGPROFILEDataTable tableSYSLOGPROFILE;
        private CASHPROFILESPVGDataTable tableCASHPROFILESPVG;
        private HALLDataTable tableHALL;
        private PLACEDataTable tablePLACE;
        private CASHPROFILEBPVGDataTable tableCASHPROFILEBPVG;
        private LOYALTYCLUBDataTable tableLOYALTYCLUB;
        private SAREADataTable tableSAREA;
        private FIRMDataTable tableFIRM;
        
        public CashProfileDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LOCALCASHDEVICEPARAMDataTable LOCALCASHDEVICEPARAM {
            get {
                return this.tableLOCALCASHDEVICEPARAM;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LOCALCASHSYSTYPEDataTable LOCALCASHSYSTYPE {
            get {
                return this.tableLOCALCASHSYSTYPE;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LOCALCASHPROFILEDataTable LOCALCASHPROFILE {
            get {
                return this.tableLOCALCASHPROFILE;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CASHPROFILECOLORDataTable CASHPROFILECOLOR {
            get {
                return this.tableCASHPROFILECOLOR;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CASHPROFILEKEYDataTable CASHPROFILEKEY {
            get {
                return this.tableCASHPROFILEKEY;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CASHPROFILEDataTable CASHPROFILE {
            get {
                return this.tableCASHPROFILE;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CASHPROFILEPVGDataTable CASHPROFILEPVG {
            get {
                return this.tableCASHPROFILEPVG;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LOCALCASHDEVICEDataTable LOCALCASHDEVICE {
            get {
                return this.tableLOCALCASHDEVICE;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SYSLOGEVENTDataTable SYSLOGEVENT {
            get {
                return this.tableSYSLOGEVENT;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SYSLOGPROFILEDataTable SYSLOGPROFILE {
            get {
                return this.tableSYSLOGPROFILE;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CASHPROFILESPVGDataTable CASHPROFILESPVG {
            get {
                return this.tableCASHPROFILESPVG;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public HALLDataTable HALL {
            get {
                return this.tableHALL;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PLACEDataTable PLACE {
            get {
                return this.tablePLACE;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CASHPROFILEBPVGDataTable CASHPROFILEBPVG {
            get {
                return this.tableCASHPROFILEBPVG;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LOYALTYCLUBDataTable LOYALTYCLUB {
            get {
                return this.tableLOYALTYCLUB;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SAREADataTable SAREA {
            get {
                return this.tableSAREA;
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public FIRMDataTable FIRM {
            get {
                return this.tableFIRM;
            }
        }
        
        private void InitClass() {
            this.DataSetName = "CashProfileDataSet";
            this.tableLOCALCASHDEVICEPARAM = new LOCALCASHDEVICEPARAMDataTable();
            base.Tables.Add(this.tableLOCALCASHDEVICEPARAM);
            this.tableLOCALCASHSYSTYPE = new LOCALCASHSYSTYPEDataTable();
            base.Tables.Add(this.tableLOCALCASHSYSTYPE);
            this.tableLOCALCASHPROFILE = new LOCALCASHPROFILEDataTable();
            base.Tables.Add(this.tableLOCALCASHPROFILE);
            this.tableCASHPROFILECOLOR = new CASHPROFILECOLORDataTable();
            base.Tables.Add(this.tableCASHPROFILECOLOR);
            this.tableCASHPROFILEKEY = new CASHPROFILEKEYDataTable();
            base.Tables.Add(this.tableCASHPROFILEKEY);
            this.tableCASHPROFILE = new CASHPROFILEDataTable();
            base.Tables.Add(this.tableCASHPROFILE);
            this.tableCASHPROFILEPVG = new CASHPROFILEPVGDataTable();
            base.Tables.Add(this.tableCASHPROFILEPVG);
            this.tableLOCALCASHDEVICE = new LOCALCASHDEVICEDataTable();
            base.Tables.Add(this.tableLOCALCASHDEVICE);
            this.tableSYSLOGEVENT = new SYSLOGEVENTDataTable();
            base.Tables.Add(this.tableSYSLOGEVENT);
            this.tableSYSLOGPROFILE = new SYSLOGPROFILEDataTable();
            base.Tables.Add(this.tableSYSLOGPROFILE);
            this.tableCASHPROFILESPVG = new CASHPROFILESPVGDataTable();
            base.Tables.Add(this.tableCASHPROFILESPVG);
            this.tableHALL = new HALLDataTable();
            base.Tables.Add(this.tableHALL);
            this.tablePLACE = new PLACEDataTable();
            base.Tables.Add(this.tablePLACE);
            this.tableCASHPROFILEBPVG = new CASHPROFILEBPVGDataTable();
            base.Tables.Add(this.tableCASHPROFILEBPVG);
            this.tableLOYALTYCLUB = new LOYALTYCLUBDataTable();
            base.Tables.Add(this.tableLOYALTYCLUB);
            this.tableSAREA = new SAREADataTable();
            base.Tables.Add(this.tableSAREA);
            this.tableFIRM = new FIRMDataTable();
            base.Tables.Add(this.tableFIRM);
            base.Relations.Add(new global::System.Data.DataRelation("LOCALCASHDEVICELOCALCASHDEVICEPARAM", new global::System.Data.DataColumn[] {
                        this.tableLOCALCASHDEVICE.LOCALCASHDEVICEIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLOCALCASHDEVICEPARAM.LOCALCASHDEVICEIDColumn}, false));
            base.Relations.Add(new global::System.Data.DataRelation("LOCALCASHDEVICELOCALCASHSYSTYPE", new global::System.Data.DataColumn[] {
                        this.tableLOCALCASHDEVICE.LOCALCASHDEVICEIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLOCALCASHSYSTYPE.LOCALCASHDEVICEIDColumn}, false));
            base.Relations.Add(new global::System.Data.DataRelation("LOCALCASHPROFILELOCALCASHDEVICE", new global::System.Data.DataColumn[] {
                        this.tableLOCALCASHPROFILE.LOCALCASHPROFILEIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableLOCALCASHDEVICE.LOCALCASHPROFILEIDColumn}, false));
            base.Relations.Add(new global::System.Data.DataRelation("CASHPROFILECASHPROFILECOLOR", new global::System.Data.DataColumn[] {
                        this.tableCASHPROFILE.CASHPROFILEIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCASHPROFILECOLOR.CASHPROFILEIDColumn}, false));
            base.Relations.Add(new global::System.Data.DataRelation("CASHPROFILECASHPROFILEKEY", new global::System.Data.DataColumn[] {
                        this.tableCASHPROFILE.CASHPROFILEIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCASHPROFILEKEY.CASHPROFILEIDColumn}, false));
            base.Relations.Add(new global::System.Data.DataRelation("CASHPROFILECASHPROFILEPVG", new global::System.Data.DataColumn[] {
                        this.tableCASHPROFILE.CASHPROFILEIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCASHPROFILEPVG.CASHPROFILEIDColumn}, false));
            base.Relations.Add(new global::System.Data.DataRelation("HALL_PLACE", new global::System.Data.DataColumn[] {
                        this.tableHALL.HALLIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePLACE.HALLIDColumn}, false));
        }
        
        public partial class LOCALCASHDEVICEPARAMDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOCALCASHDEVICEID;
            private global::System.Data.DataColumn columnLOCALCASHDEVICEPARAMKEY;
            private global::System.Data.DataColumn columnLOCALCASHDEVICEPARAMVALUE;
            
            public LOCALCASHDEVICEPARAMDataTable() {
                this.TableName = "LOCALCASHDEVICEPARAM";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public global::System.Data.DataColumn LOCALCASHDEVICEIDColumn {
                get {
                    return this.columnLOCALCASHDEVICEID;
                }
            }
            
            public global::System.Data.DataColumn LOCALCASHDEVICEPARAMKEYColumn {
                get {
                    return this.columnLOCALCASHDEVICEPARAMKEY;
                }
            }
            
            public global::System.Data.DataColumn LOCALCASHDEVICEPARAMVALUEColumn {
                get {
                    return this.columnLOCALCASHDEVICEPARAMVALUE;
                }
            }
            
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            public LOCALCASHDEVICEPARAMRow this[int index] {
                get {
                    return ((LOCALCASHDEVICEPARAMRow)(this.Rows[index]));
                }
            }
            
            public void AddLOCALCASHDEVICEPARAMRow(LOCALCASHDEVICEPARAMRow row) {
                this.Rows.Add(row);
            }
            
            public LOCALCASHDEVICEPARAMRow FindByLOCALCASHDEVICEIDLOCALCASHDEVICEPARAMKEY(int LOCALCASHDEVICEID, int LOCALCASHDEVICEPARAMKEY) {
                return ((LOCALCASHDEVICEPARAMRow)(this.Rows.Find(new object[] {
                            LOCALCASHDEVICEID,
                            LOCALCASHDEVICEPARAMKEY})));
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                LOCALCASHDEVICEPARAMDataTable cln = ((LOCALCASHDEVICEPARAMDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new LOCALCASHDEVICEPARAMDataTable();
            }
            
            internal void InitVars() {
                this.columnLOCALCASHDEVICEID = base.Columns["LOCALCASHDEVICEID"];
                this.columnLOCALCASHDEVICEPARAMKEY = base.Columns["LOCALCASHDEVICEPARAMKEY"];
                this.columnLOCALCASHDEVICEPARAMVALUE = base.Columns["LOCALCASHDEVICEPARAMVALUE"];
            }
            
            private void InitClass() {
                this.columnLOCALCASHDEVICEID = new global::System.Data.DataColumn("LOCALCASHDEVICEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCALCASHDEVICEID);
                this.columnLOCALCASHDEVICEPARAMKEY = new global::System.Data.DataColumn("LOCALCASHDEVICEPARAMKEY", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCALCASHDEVICEPARAMKEY);
                this.columnLOCALCASHDEVICEPARAMVALUE = new global::System.Data.DataColumn("LOCALCASHDEVICEPARAMVALUE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCALCASHDEVICEPARAMVALUE);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnLOCALCASHDEVICEID,
                                this.columnLOCALCASHDEVICEPARAMKEY}, true));
                this.columnLOCALCASHDEVICEID.AllowDBNull = false;
                this.columnLOCALCASHDEVICEPARAMKEY.AllowDBNull = false;
            }
            
            public LOCALCASHDEVICEPARAMRow NewLOCALCASHDEVICEPARAMRow() {
                return ((LOCALCASHDEVICEPARAMRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LOCALCASHDEVICEPARAMRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(LOCALCASHDEVICEPARAMRow);
            }
            
            public void RemoveLOCALCASHDEVICEPARAMRow(LOCALCASHDEVICEPARAMRow row) {
                this.Rows.Remove(row);
            }
        }
        
        public partial class LOCALCASHSYSTYPEDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOCALCASHDEVICEID;
            private global::System.Data.DataColumn columnLOCALCASHSYSTYPEID;
            
            public LOCALCASHSYSTYPEDataTable() {
                this.TableName = "LOCALCASHSYSTYPE";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public global::System.Data.DataColumn LOCALCASHDEVICEIDColumn {
                get {
                    return this.columnLOCALCASHDEVICEID;
                }
            }
            
            public global::System.Data.DataColumn LOCALCASHSYSTYPEIDColumn {
                get {
                    return this.columnLOCALCASHSYSTYPEID;
                }
            }
            
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            public LOCALCASHSYSTYPERow this[int index] {
                get {
                    return ((LOCALCASHSYSTYPERow)(this.Rows[index]));
                }
            }
            
            public void AddLOCALCASHSYSTYPERow(LOCALCASHSYSTYPERow row) {
                this.Rows.Add(row);
            }
            
            public LOCALCASHSYSTYPERow AddLOCALCASHSYSTYPERow(LOCALCASHDEVICERow parentLOCALCASHDEVICERowByLOCALCASHDEVICELOCALCASHSYSTYPE, string LOCALCASHSYSTYPEID) {
                LOCALCASHSYSTYPERow rowLOCALCASHSYSTYPERow = ((LOCALCASHSYSTYPERow)(this.NewRow()));
                rowLOCALCASHSYSTYPERow.LOCALCASHDEVICERow = parentLOCALCASHDEVICERowByLOCALCASHDEVICELOCALCASHSYSTYPE;
                rowLOCALCASHSYSTYPERow.LOCALCASHSYSTYPEID = LOCALCASHSYSTYPEID;
                this.Rows.Add(rowLOCALCASHSYSTYPERow);
                return rowLOCALCASHSYSTYPERow;
            }
            
            public LOCALCASHSYSTYPERow FindByLOCALCASHDEVICEIDLOCALCASHSYSTYPEID(int LOCALCASHDEVICEID, string LOCALCASHSYSTYPEID) {
                return ((LOCALCASHSYSTYPERow)(this.Rows.Find(new object[] {
                            LOCALCASHDEVICEID,
                            LOCALCASHSYSTYPEID})));
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                LOCALCASHSYSTYPEDataTable cln = ((LOCALCASHSYSTYPEDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new LOCALCASHSYSTYPEDataTable();
            }
            
            internal void InitVars() {
                this.columnLOCALCASHDEVICEID = base.Columns["LOCALCASHDEVICEID"];
                this.columnLOCALCASHSYSTYPEID = base.Columns["LOCALCASHSYSTYPEID"];
            }
            
            private void InitClass() {
                this.columnLOCALCASHDEVICEID = new global::System.Data.DataColumn("LOCALCASHDEVICEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCALCASHDEVICEID);
                this.columnLOCALCASHSYSTYPEID = new global::System.Data.DataColumn("LOCALCASHSYSTYPEID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCALCASHSYSTYPEID);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnLOCALCASHDEVICEID,
                                this.columnLOCALCASHSYSTYPEID}, true));
                this.columnLOCALCASHDEVICEID.AllowDBNull = false;
                this.columnLOCALCASHSYSTYPEID.AllowDBNull = false;
            }
            
            public LOCALCASHSYSTYPERow NewLOCALCASHSYSTYPERow() {
                return ((LOCALCASHSYSTYPERow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LOCALCASHSYSTYPERow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(LOCALCASHSYSTYPERow);
            }
            
            public void RemoveLOCALCASHSYSTYPERow(LOCALCASHSYSTYPERow row) {
                this.Rows.Remove(row);
            }
        }
        
        public partial class LOCALCASHPROFILEDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOCALCASHPROFILEID;
            private global::System.Data.DataColumn columnLOCALCASHPROFILENAME;
            private global::System.Data.DataColumn columnISACTIVE;
            private global::System.Data.DataColumn columnCASHDESKID;
            private global::System.Data.DataColumn columnCASHDESKNAME;
            private global::System.Data.DataColumn columnSAREAID;
            private global::System.Data.DataColumn columnDATASERVERNAME;
            private global::System.Data.DataColumn columnTRAININGMODE;
            private global::System.Data.DataColumn columnASEXPLORER;
            private global::System.Data.DataColumn columnSHOTDOWNCOMP;
            private global::System.Data.DataColumn columnGUINAME;
            private global::System.Data.DataColumn columnCASHDESKEXTID;
            
            public LOCALCASHPROFILEDataTable() {
                this.TableName = "LOCALCASHPROFILE";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public global::System.Data.DataColumn LOCALCASHPROFILEIDColumn {
                get {
                    return this.columnLOCALCASHPROFILEID;
                }
            }
            
            public global::System.Data.DataColumn LOCALCASHPROFILENAMEColumn {
                get {
                    return this.columnLOCALCASHPROFILENAME;
                }
            }
            
            public global::System.Data.DataColumn ISACTIVEColumn {
                get {
                    return this.columnISACTIVE;
                }
            }
            
            public global::System.Data.DataColumn CASHDESKIDColumn {
                get {
                    return this.columnCASHDESKID;
                }
            }
            
            public global::System.Data.DataColumn CASHDESKNAMEColumn {
                get {
                    return this.columnCASHDESKNAME;
                }
            }
            
            public global::System.Data.DataColumn SAREAIDColumn {
                get {
                    return this.columnSAREAID;
                }
            }
            
            public global::System.Data.DataColumn DATASERVERNAMEColumn {
                get {
                    return this.columnDATASERVERNAME;
                }
            }
            
            public global::System.Data.DataColumn TRAININGMODEColumn {
                get {
                    return this.columnTRAININGMODE;
                }
            }
            
            public global::System.Data.DataColumn ASEXPLORERColumn {
                get {
                    return this.columnASEXPLORER;
                }
            }
            
            public global::System.Data.DataColumn SHOTDOWNCOMPColumn {
                get {
                    return this.columnSHOTDOWNCOMP;
                }
            }
            
            public global::System.Data.DataColumn GUINAMEColumn {
                get {
                    return this.columnGUINAME;
                }
            }
            
            public global::System.Data.DataColumn CASHDESKEXTIDColumn {
                get {
                    return this.columnCASHDESKEXTID;
                }
            }
            
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            public LOCALCASHPROFILERow this[int index] {
                get {
                    return ((LOCALCASHPROFILERow)(this.Rows[index]));
                }
            }
            
            public void AddLOCALCASHPROFILERow(LOCALCASHPROFILERow row) {
                this.Rows.Add(row);
            }
            
            public LOCALCASHPROFILERow FindByLOCALCASHPROFILEID(int LOCALCASHPROFILEID) {
                return ((LOCALCASHPROFILERow)(this.Rows.Find(new object[] {
                            LOCALCASHPROFILEID})));
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                LOCALCASHPROFILEDataTable cln = ((LOCALCASHPROFILEDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new LOCALCASHPROFILEDataTable();
            }
            
            internal void InitVars() {
                this.columnLOCALCASHPROFILEID = base.Columns["LOCALCASHPROFILEID"];
                this.columnLOCALCASHPROFILENAME = base.Columns["LOCALCASHPROFILENAME"];
                this.columnISACTIVE = base.Columns["ISACTIVE"];
                this.columnCASHDESKID = base.Columns["CASHDESKID"];
                this.columnCASHDESKNAME = base.Columns["CASHDESKNAME"];
                this.columnSAREAID = base.Columns["SAREAID"];
                this.columnDATASERVERNAME = base.Columns["DATASERVERNAME"];
                this.columnTRAININGMODE = base.Columns["TRAININGMODE"];
                this.columnASEXPLORER = base.Columns["ASEXPLORER"];
                this.columnSHOTDOWNCOMP = base.Columns["SHOTDOWNCOMP"];
                this.columnGUINAME = base.Columns["GUINAME"];
                this.columnCASHDESKEXTID = base.Columns["CASHDESKEXTID"];
            }
            
            private void InitClass() {
                this.columnLOCALCASHPROFILEID = new global::System.Data.DataColumn("LOCALCASHPROFILEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCALCASHPROFILEID);
                this.columnLOCALCASHPROFILENAME = new global::System.Data.DataColumn("LOCALCASHPROFILENAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCALCASHPROFILENAME);
                this.columnISACTIVE = new global::System.Data.DataColumn("ISACTIVE", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISACTIVE);
                this.columnCASHDESKID = new global::System.Data.DataColumn("CASHDESKID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHDESKID);
                this.columnCASHDESKNAME = new global::System.Data.DataColumn("CASHDESKNAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHDESKNAME);
                this.columnSAREAID = new global::System.Data.DataColumn("SAREAID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAREAID);
                this.columnDATASERVERNAME = new global::System.Data.DataColumn("DATASERVERNAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATASERVERNAME);
                this.columnTRAININGMODE = new global::System.Data.DataColumn("TRAININGMODE", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTRAININGMODE);
                this.columnASEXPLORER = new global::System.Data.DataColumn("ASEXPLORER", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnASEXPLORER);
                this.columnSHOTDOWNCOMP = new global::System.Data.DataColumn("SHOTDOWNCOMP", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSHOTDOWNCOMP);
                this.columnGUINAME = new global::System.Data.DataColumn("GUINAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGUINAME);
                this.columnCASHDESKEXTID = new global::System.Data.DataColumn("CASHDESKEXTID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHDESKEXTID);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnLOCALCASHPROFILEID}, true));
                this.columnLOCALCASHPROFILEID.AllowDBNull = false;
                this.columnLOCALCASHPROFILEID.AutoIncrement = true;
                this.columnLOCALCASHPROFILEID.AutoIncrementSeed = 1;
            }
            
            public LOCALCASHPROFILERow NewLOCALCASHPROFILERow() {
                return ((LOCALCASHPROFILERow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LOCALCASHPROFILERow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(LOCALCASHPROFILERow);
            }
            
            public void RemoveLOCALCASHPROFILERow(LOCALCASHPROFILERow row) {
                this.Rows.Remove(row);
            }
        }
        
        public partial class CASHPROFILECOLORDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnCASHPROFILECOLORKEY;
            private global::System.Data.DataColumn columnCASHPROFILEID;
            private global::System.Data.DataColumn columnCASHPROFILECOLORVALUE;
            private global::System.Data.DataColumn columnDELFLAG;
            private global::System.Data.DataColumn columnUPDATENUM;
            
            public CASHPROFILECOLORDataTable() {
                this.TableName = "CASHPROFILECOLOR";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public global::System.Data.DataColumn CASHPROFILECOLORKEYColumn {
                get {
                    return this.columnCASHPROFILECOLORKEY;
                }
            }
            
            public global::System.Data.DataColumn CASHPROFILEIDColumn {
                get {
                    return this.columnCASHPROFILEID;
                }
            }
            
            public global::System.Data.DataColumn CASHPROFILECOLORVALUEColumn {
                get {
                    return this.columnCASHPROFILECOLORVALUE;
                }
            }
            
            public global::System.Data.DataColumn DELFLAGColumn {
                get {
                    return this.columnDELFLAG;
                }
            }
            
            public global::System.Data.DataColumn UPDATENUMColumn {
                get {
                    return this.columnUPDATENUM;
                }
            }
            
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            public CASHPROFILECOLORRow this[int index] {
                get {
                    return ((CASHPROFILECOLORRow)(this.Rows[index]));
                }
            }
            
            public void AddCASHPROFILECOLORRow(CASHPROFILECOLORRow row) {
                this.Rows.Add(row);
            }
            
            public CASHPROFILECOLORRow FindByCASHPROFILECOLORKEYCASHPROFILEID(int CASHPROFILECOLORKEY, int CASHPROFILEID) {
                return ((CASHPROFILECOLORRow)(this.Rows.Find(new object[] {
                            CASHPROFILECOLORKEY,
                            CASHPROFILEID})));
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                CASHPROFILECOLORDataTable cln = ((CASHPROFILECOLORDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new CASHPROFILECOLORDataTable();
            }
            
            internal void InitVars() {
                this.columnCASHPROFILECOLORKEY = base.Columns["CASHPROFILECOLORKEY"];
                this.columnCASHPROFILEID = base.Columns["CASHPROFILEID"];
                this.columnCASHPROFILECOLORVALUE = base.Columns["CASHPROFILECOLORVALUE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }
            
            private void InitClass() {
                this.columnCASHPROFILECOLORKEY = new global::System.Data.DataColumn("CASHPROFILECOLORKEY", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHPROFILECOLORKEY);
                this.columnCASHPROFILEID = new global::System.Data.DataColumn("CASHPROFILEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHPROFILEID);
                this.columnCASHPROFILECOLORVALUE = new global::System.Data.DataColumn("CASHPROFILECOLORVALUE", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHPROFILECOLORVALUE);
                this.columnDELFLAG = new global::System.Data.DataColumn("DELFLAG", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new global::System.Data.DataColumn("UPDATENUM", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnCASHPROFILECOLORKEY,
                                this.columnCASHPROFILEID}, true));
                this.columnCASHPROFILECOLORKEY.AllowDBNull = false;
                this.columnCASHPROFILEID.AllowDBNull = false;
            }
            
            public CASHPROFILECOLORRow NewCASHPROFILECOLORRow() {
                return ((CASHPROFILECOLORRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CASHPROFILECOLORRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(CASHPROFILECOLORRow);
            }
            
            public void RemoveCASHPROFILECOLORRow(CASHPROFILECOLORRow row) {
                this.Rows.Remove(row);
            }
        }
        
        public partial class CASHPROFILEKEYDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnCASHPROFILEKEYKEY;
            private global::System.Data.DataColumn columnCASHPROFILEID;
            private global::System.Data.DataColumn columnCASHPROFILEKEYVALUE;
            private global::System.Data.DataColumn columnDELFLAG;
            private global::System.Data.DataColumn columnUPDATENUM;
            
            public CASHPROFILEKEYDataTable() {
                this.TableName = "CASHPROFILEKEY";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public global::System.Data.DataColumn CASHPROFILEKEYKEYColumn {
                get {
                    return this.columnCASHPROFILEKEYKEY;
                }
            }
            
            public global::System.Data.DataColumn CASHPROFILEIDColumn {
                get {
                    return this.columnCASHPROFILEID;
                }
            }
            
            public global::System.Data.DataColumn CASHPROFILEKEYVALUEColumn {
                get {
                    return this.columnCASHPROFILEKEYVALUE;
                }
            }
            
            public global::System.Data.DataColumn DELFLAGColumn {
                get {
                    return this.columnDELFLAG;
                }
            }
            
            public global::System.Data.DataColumn UPDATENUMColumn {
                get {
                    return this.columnUPDATENUM;
                }
            }
            
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            public CASHPROFILEKEYRow this[int index] {
                get {
                    return ((CASHPROFILEKEYRow)(this.Rows[index]));
                }
            }
            
            public void AddCASHPROFILEKEYRow(CASHPROFILEKEYRow row) {
                this.Rows.Add(row);
            }
            
            public CASHPROFILEKEYRow FindByCASHPROFILEKEYKEYCASHPROFILEID(int CASHPROFILEKEYKEY, int CASHPROFILEID) {
                return ((CASHPROFILEKEYRow)(this.Rows.Find(new object[] {
                            CASHPROFILEKEYKEY,
                            CASHPROFILEID})));
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                CASHPROFILEKEYDataTable cln = ((CASHPROFILEKEYDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new CASHPROFILEKEYDataTable();
            }
            
            internal void InitVars() {
                this.columnCASHPROFILEKEYKEY = base.Columns["CASHPROFILEKEYKEY"];
                this.columnCASHPROFILEID = base.Columns["CASHPROFILEID"];
                this.columnCASHPROFILEKEYVALUE = base.Columns["CASHPROFILEKEYVALUE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }
            
            private void InitClass() {
                this.columnCASHPROFILEKEYKEY = new global::System.Data.DataColumn("CASHPROFILEKEYKEY", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHPROFILEKEYKEY);
                this.columnCASHPROFILEID = new global::System.Data.DataColumn("CASHPROFILEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHPROFILEID);
                this.columnCASHPROFILEKEYVALUE = new global::System.Data.DataColumn("CASHPROFILEKEYVALUE", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHPROFILEKEYVALUE);
                this.columnDELFLAG = new global::System.Data.DataColumn("DELFLAG", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new global::System.Data.DataColumn("UPDATENUM", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnCASHPROFILEKEYKEY,
                                this.columnCASHPROFILEID}, true));
                this.columnCASHPROFILEKEYKEY.AllowDBNull = false;
                this.columnCASHPROFILEID.AllowDBNull = false;
            }
            
            public CASHPROFILEKEYRow NewCASHPROFILEKEYRow() {
                return ((CASHPROFILEKEYRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CASHPROFILEKEYRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(CASHPROFILEKEYRow);
            }
            
            public void RemoveCASHPROFILEKEYRow(CASHPROFILEKEYRow row) {
                this.Rows.Remove(row);
            }
        }
        
        public partial class CASHPROFILEDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnCASHPROFILEID;
            private global::System.Data.DataColumn columnCASHPROFILENAME;
            private global::System.Data.DataColumn columnDELFLAG;
            private global::System.Data.DataColumn columnUPDATENUM;
            private global::System.Data.DataColumn columnSYSLOGPROFILEID;
            
            public CASHPROFILEDataTable() {
                this.TableName = "CASHPROFILE";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public global::System.Data.DataColumn CASHPROFILEIDColumn {
                get {
                    return this.columnCASHPROFILEID;
                }
            }
            
            public global::System.Data.DataColumn CASHPROFILENAMEColumn {
                get {
                    return this.columnCASHPROFILENAME;
                }
            }
            
            public global::System.Data.DataColumn DELFLAGColumn {
                get {
                    return this.columnDELFLAG;
                }
            }
            
            public global::System.Data.DataColumn UPDATENUMColumn {
                get {
                    return this.columnUPDATENUM;
                }
            }
            
            public global::System.Data.DataColumn SYSLOGPROFILEIDColumn {
                get {
                    return this.columnSYSLOGPROFILEID;
                }
            }
            
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            public CASHPROFILERow this[int index] {
                get {
                    return ((CASHPROFILERow)(this.Rows[index]));
                }
            }
            
            public void AddCASHPROFILERow(CASHPROFILERow row) {
                this.Rows.Add(row);
            }
            
            public CASHPROFILERow FindByCASHPROFILEID(int CASHPROFILEID) {
                return ((CASHPROFILERow)(this.Rows.Find(new object[] {
                            CASHPROFILEID})));
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                CASHPROFILEDataTable cln = ((CASHPROFILEDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new CASHPROFILEDataTable();
            }
            
            internal void InitVars() {
                this.columnCASHPROFILEID = base.Columns["CASHPROFILEID"];
                this.columnCASHPROFILENAME = base.Columns["CASHPROFILENAME"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
                this.columnSYSLOGPROFILEID = base.Columns["SYSLOGPROFILEID"];
            }
            
            private void InitClass() {
                this.columnCASHPROFILEID = new global::System.Data.DataColumn("CASHPROFILEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHPROFILEID);
                this.columnCASHPROFILENAME = new global::System.Data.DataColumn("CASHPROFILENAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHPROFILENAME);
                this.columnDELFLAG = new global::System.Data.DataColumn("DELFLAG", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new global::System.Data.DataColumn("UPDATENUM", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.columnSYSLOGPROFILEID = new global::System.Data.DataColumn("SYSLOGPROFILEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSYSLOGPROFILEID);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnCASHPROFILEID}, true));
                this.columnCASHPROFILEID.AllowDBNull = false;
            }
            
            public CASHPROFILERow NewCASHPROFILERow() {
                return ((CASHPROFILERow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CASHPROFILERow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(CASHPROFILERow);
            }
            
            public void RemoveCASHPROFILERow(CASHPROFILERow row) {
                this.Rows.Remove(row);
            }
        }
        
        public partial class CASHPROFILEPVGDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnCASHPROFILEPVGKEY;
            private global::System.Data.DataColumn columnCASHPROFILEID;
            private global::System.Data.DataColumn columnCASHPROFILEPVGVALUE;
            private global::System.Data.DataColumn columnDELFLAG;
            private global::System.Data.DataColumn columnUPDATENUM;
            
            public CASHPROFILEPVGDataTable() {
                this.TableName = "CASHPROFILEPVG";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public global::System.Data.DataColumn CASHPROFILEPVGKEYColumn {
                get {
                    return this.columnCASHPROFILEPVGKEY;
                }
            }
            
            public global::System.Data.DataColumn CASHPROFILEIDColumn {
                get {
                    return this.columnCASHPROFILEID;
                }
            }
            
            public global::System.Data.DataColumn CASHPROFILEPVGVALUEColumn {
                get {
                    return this.columnCASHPROFILEPVGVALUE;
                }
            }
            
            public global::System.Data.DataColumn DELFLAGColumn {
                get {
                    return this.columnDELFLAG;
                }
            }
            
            public global::System.Data.DataColumn UPDATENUMColumn {
                get {
                    return this.columnUPDATENUM;
                }
            }
            
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            public CASHPROFILEPVGRow this[int index] {
                get {
                    return ((CASHPROFILEPVGRow)(this.Rows[index]));
                }
            }
            
            public void AddCASHPROFILEPVGRow(CASHPROFILEPVGRow row) {
                this.Rows.Add(row);
            }
            
            public CASHPROFILEPVGRow FindByCASHPROFILEPVGKEYCASHPROFILEID(int CASHPROFILEPVGKEY, int CASHPROFILEID) {
                return ((CASHPROFILEPVGRow)(this.Rows.Find(new object[] {
                            CASHPROFILEPVGKEY,
                            CASHPROFILEID})));
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                CASHPROFILEPVGDataTable cln = ((CASHPROFILEPVGDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new CASHPROFILEPVGDataTable();
            }
            
            internal void InitVars() {
                this.columnCASHPROFILEPVGKEY = base.Columns["CASHPROFILEPVGKEY"];
                this.columnCASHPROFILEID = base.Columns["CASHPROFILEID"];
                this.columnCASHPROFILEPVGVALUE = base.Columns["CASHPROFILEPVGVALUE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }
            
            private void InitClass() {
                this.columnCASHPROFILEPVGKEY = new global::System.Data.DataColumn("CASHPROFILEPVGKEY", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHPROFILEPVGKEY);
                this.columnCASHPROFILEID = new global::System.Data.DataColumn("CASHPROFILEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHPROFILEID);
                this.columnCASHPROFILEPVGVALUE = new global::System.Data.DataColumn("CASHPROFILEPVGVALUE", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHPROFILEPVGVALUE);
                this.columnDELFLAG = new global::System.Data.DataColumn("DELFLAG", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new global::System.Data.DataColumn("UPDATENUM", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnCASHPROFILEPVGKEY,
                                this.columnCASHPROFILEID}, true));
                this.columnCASHPROFILEPVGKEY.AllowDBNull = false;
                this.columnCASHPROFILEID.AllowDBNull = false;
            }
            
            public CASHPROFILEPVGRow NewCASHPROFILEPVGRow() {
                return ((CASHPROFILEPVGRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CASHPROFILEPVGRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(CASHPROFILEPVGRow);
            }
            
            public void RemoveCASHPROFILEPVGRow(CASHPROFILEPVGRow row) {
                this.Rows.Remove(row);
            }
        }
        
        public partial class LOCALCASHDEVICEDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOCALCASHDEVICEID;
            private global::System.Data.DataColumn columnLOCALCASHPROFILEID;
            private global::System.Data.DataColumn columnDEVICENAME;
            private global::System.Data.DataColumn columnDEVICETYPE;
            private global::System.Data.DataColumn columnPORTTYPE;
            private global::System.Data.DataColumn columnPORTNUMBER;
            private global::System.Data.DataColumn columnPORTADDRESS;
            
            public LOCALCASHDEVICEDataTable() {
                this.TableName = "LOCALCASHDEVICE";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public global::System.Data.DataColumn LOCALCASHDEVICEIDColumn {
                get {
                    return this.columnLOCALCASHDEVICEID;
                }
            }
            
            public global::System.Data.DataColumn LOCALCASHPROFILEIDColumn {
                get {
                    return this.columnLOCALCASHPROFILEID;
                }
            }
            
            public global::System.Data.DataColumn DEVICENAMEColumn {
                get {
                    return this.columnDEVICENAME;
                }
            }
            
            public global::System.Data.DataColumn DEVICETYPEColumn {
                get {
                    return this.columnDEVICETYPE;
                }
            }
            
            public global::System.Data.DataColumn PORTTYPEColumn {
                get {
                    return this.columnPORTTYPE;
                }
            }
            
            public global::System.Data.DataColumn PORTNUMBERColumn {
                get {
                    return this.columnPORTNUMBER;
                }
            }
            
            public global::System.Data.DataColumn PORTADDRESSColumn {
                get {
                    return this.columnPORTADDRESS;
                }
            }
            
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            public LOCALCASHDEVICERow this[int index] {
                get {
                    return ((LOCALCASHDEVICERow)(this.Rows[index]));
                }
            }
            
            public void AddLOCALCASHDEVICERow(LOCALCASHDEVICERow row) {
                this.Rows.Add(row);
            }
            
            public LOCALCASHDEVICERow AddLOCALCASHDEVICERow(LOCALCASHPROFILERow parentLOCALCASHPROFILERowByLOCALCASHPROFILELOCALCASHDEVICE, string DEVICENAME, string DEVICETYPE, string PORTTYPE, int PORTNUMBER, string PORTADDRESS) {
                LOCALCASHDEVICERow rowLOCALCASHDEVICERow = ((LOCALCASHDEVICERow)(this.NewRow()));
                rowLOCALCASHDEVICERow.LOCALCASHPROFILERow = parentLOCALCASHPROFILERowByLOCALCASHPROFILELOCALCASHDEVICE;
                rowLOCALCASHDEVICERow.DEVICENAME = DEVICENAME;
                rowLOCALCASHDEVICERow.DEVICETYPE = DEVICETYPE;
                rowLOCALCASHDEVICERow.PORTTYPE = PORTTYPE;
                rowLOCALCASHDEVICERow.PORTNUMBER = PORTNUMBER;
                rowLOCALCASHDEVICERow.PORTADDRESS = PORTADDRESS;
                this.Rows.Add(rowLOCALCASHDEVICERow);
                return rowLOCALCASHDEVICERow;
            }
            
            public LOCALCASHDEVICERow FindByLOCALCASHDEVICEID(int LOCALCASHDEVICEID) {
                return ((LOCALCASHDEVICERow)(this.Rows.Find(new object[] {
                            LOCALCASHDEVICEID})));
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                LOCALCASHDEVICEDataTable cln = ((LOCALCASHDEVICEDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new LOCALCASHDEVICEDataTable();
            }
            
            internal void InitVars() {
                this.columnLOCALCASHDEVICEID = base.Columns["LOCALCASHDEVICEID"];
                this.columnLOCALCASHPROFILEID = base.Columns["LOCALCASHPROFILEID"];
                this.columnDEVICENAME = base.Columns["DEVICENAME"];
                this.columnDEVICETYPE = base.Columns["DEVICETYPE"];
                this.columnPORTTYPE = base.Columns["PORTTYPE"];
                this.columnPORTNUMBER = base.Columns["PORTNUMBER"];
                this.columnPORTADDRESS = base.Columns["PORTADDRESS"];
            }
            
            private void InitClass() {
                this.columnLOCALCASHDEVICEID = new global::System.Data.DataColumn("LOCALCASHDEVICEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCALCASHDEVICEID);
                this.columnLOCALCASHPROFILEID = new global::System.Data.DataColumn("LOCALCASHPROFILEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOCALCASHPROFILEID);
                this.columnDEVICENAME = new global::System.Data.DataColumn("DEVICENAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDEVICENAME);
                this.columnDEVICETYPE = new global::System.Data.DataColumn("DEVICETYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDEVICETYPE);
                this.columnPORTTYPE = new global::System.Data.DataColumn("PORTTYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPORTTYPE);
                this.columnPORTNUMBER = new global::System.Data.DataColumn("PORTNUMBER", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPORTNUMBER);
                this.columnPORTADDRESS = new global::System.Data.DataColumn("PORTADDRESS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPORTADDRESS);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnLOCALCASHDEVICEID}, true));
                this.columnLOCALCASHDEVICEID.AllowDBNull = false;
                this.columnLOCALCASHDEVICEID.AutoIncrement = true;
                this.columnLOCALCASHDEVICEID.AutoIncrementSeed = 1;
            }
            
            public LOCALCASHDEVICERow NewLOCALCASHDEVICERow() {
                return ((LOCALCASHDEVICERow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LOCALCASHDEVICERow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(LOCALCASHDEVICERow);
            }
            
            public void RemoveLOCALCASHDEVICERow(LOCALCASHDEVICERow row) {
                this.Rows.Remove(row);
            }
        }
        
        public partial class SYSLOGEVENTDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnSYSLOGPROFILEID;
            private global::System.Data.DataColumn columnSYSLOGEVENTCODE;
            private global::System.Data.DataColumn columnSYSLOGEVENTVALUE;
            private global::System.Data.DataColumn columnDELFLAG;
            private global::System.Data.DataColumn columnUPDATENUM;
            
            public SYSLOGEVENTDataTable() {
                this.TableName = "SYSLOGEVENT";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public global::System.Data.DataColumn SYSLOGPROFILEIDColumn {
                get {
                    return this.columnSYSLOGPROFILEID;
                }
            }
            
            public global::System.Data.DataColumn SYSLOGEVENTCODEColumn {
                get {
                    return this.columnSYSLOGEVENTCODE;
                }
            }
            
            public global::System.Data.DataColumn SYSLOGEVENTVALUEColumn {
                get {
                    return this.columnSYSLOGEVENTVALUE;
                }
            }
            
            public global::System.Data.DataColumn DELFLAGColumn {
                get {
                    return this.columnDELFLAG;
                }
            }
            
            public global::System.Data.DataColumn UPDATENUMColumn {
                get {
                    return this.columnUPDATENUM;
                }
            }
            
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            public SYSLOGEVENTRow this[int index] {
                get {
                    return ((SYSLOGEVENTRow)(this.Rows[index]));
                }
            }
            
            public void AddSYSLOGEVENTRow(SYSLOGEVENTRow row) {
                this.Rows.Add(row);
            }
            
            public SYSLOGEVENTRow FindBySYSLOGPROFILEIDSYSLOGEVENTCODE(int SYSLOGPROFILEID, int SYSLOGEVENTCODE) {
                return ((SYSLOGEVENTRow)(this.Rows.Find(new object[] {
                            SYSLOGPROFILEID,
                            SYSLOGEVENTCODE})));
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                SYSLOGEVENTDataTable cln = ((SYSLOGEVENTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new SYSLOGEVENTDataTable();
            }
            
            internal void InitVars() {
                this.columnSYSLOGPROFILEID = base.Columns["SYSLOGPROFILEID"];
                this.columnSYSLOGEVENTCODE = base.Columns["SYSLOGEVENTCODE"];
                this.columnSYSLOGEVENTVALUE = base.Columns["SYSLOGEVENTVALUE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }
            
            private void InitClass() {
                this.columnSYSLOGPROFILEID = new global::System.Data.DataColumn("SYSLOGPROFILEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSYSLOGPROFILEID);
                this.columnSYSLOGEVENTCODE = new global::System.Data.DataColumn("SYSLOGEVENTCODE", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSYSLOGEVENTCODE);
                this.columnSYSLOGEVENTVALUE = new global::System.Data.DataColumn("SYSLOGEVENTVALUE", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSYSLOGEVENTVALUE);
                this.columnDELFLAG = new global::System.Data.DataColumn("DELFLAG", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new global::System.Data.DataColumn("UPDATENUM", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnSYSLOGPROFILEID,
                                this.columnSYSLOGEVENTCODE}, true));
                this.columnSYSLOGPROFILEID.AllowDBNull = false;
                this.columnSYSLOGEVENTCODE.AllowDBNull = false;
            }
            
            public SYSLOGEVENTRow NewSYSLOGEVENTRow() {
                return ((SYSLOGEVENTRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SYSLOGEVENTRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(SYSLOGEVENTRow);
            }
            
            public void RemoveSYSLOGEVENTRow(SYSLOGEVENTRow row) {
                this.Rows.Remove(row);
            }
        }
        
        public partial class SYSLOGPROFILEDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnSYSLOGPROFILEID;
            private global::System.Data.DataColumn columnSYSLOGPROFILENAME;
            private global::System.Data.DataColumn columnSYSLOGPROFILETYPE;
            private global::System.Data.DataColumn columnDELFLAG;
            private global::System.Data.DataColumn columnUPDATENUM;
            
            public SYSLOGPROFILEDataTable() {
                this.TableName = "SYSLOGPROFILE";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public global::System.Data.DataColumn SYSLOGPROFILEIDColumn {
                get {
                    return this.columnSYSLOGPROFILEID;
                }
            }
            
            public global::System.Data.DataColumn SYSLOGPROFILENAMEColumn {
                get {
                    return this.columnSYSLOGPROFILENAME;
                }
            }
            
            public global::System.Data.DataColumn SYSLOGPROFILETYPEColumn {
                get {
                    return this.columnSYSLOGPROFILETYPE;
                }
            }
            
            public global::System.Data.DataColumn DELFLAGColumn {
                get {
                    return this.columnDELFLAG;
                }
            }
            
            public global::System.Data.DataColumn UPDATENUMColumn {
                get {
                    return this.columnUPDATENUM;
                }
            }
            
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            public SYSLOGPROFILERow this[int index] {
                get {
                    return ((SYSLOGPROFILERow)(this.Rows[index]));
                }
            }
            
            public void AddSYSLOGPROFILERow(SYSLOGPROFILERow row) {
                this.Rows.Add(row);
            }
            
            public SYSLOGPROFILERow FindBySYSLOGPROFILEID(int SYSLOGPROFILEID) {
                return ((SYSLOGPROFILERow)(this.Rows.Find(new object[] {
                            SYSLOGPROFILEID})));
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                SYSLOGPROFILEDataTable cln = ((SYSLOGPROFILEDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new SYSLOGPROFILEDataTable();
            }
            
            internal void InitVars() {
                this.columnSYSLOGPROFILEID = base.Columns["SYSLOGPROFILEID"];
                this.columnSYSLOGPROFILENAME = base.Columns["SYSLOGPROFILENAME"];
                this.columnSYSLOGPROFILETYPE = base.Columns["SYSLOGPROFILETYPE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }
            
            private void InitClass() {
                this.columnSYSLOGPROFILEID = new global::System.Data.DataColumn("SYSLOGPROFILEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSYSLOGPROFILEID);
                this.columnSYSLOGPROFILENAME = new global::System.Data.DataColumn("SYSLOGPROFILENAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSYSLOGPROFILENAME);
                this.columnSYSLOGPROFILETYPE = new global::System.Data.DataColumn("SYSLOGPROFILETYPE", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSYSLOGPROFILETYPE);
                this.columnDELFLAG = new global::System.Data.DataColumn("DELFLAG", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new global::System.Data.DataColumn("UPDATENUM", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnSYSLOGPROFILEID}, true));
                this.columnSYSLOGPROFILEID.AllowDBNull = false;
            }
            
            public SYSLOGPROFILERow NewSYSLOGPROFILERow() {
                return ((SYSLOGPROFILERow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SYSLOGPROFILERow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(SYSLOGPROFILERow);
            }
            
            public void RemoveSYSLOGPROFILERow(SYSLOGPROFILERow row) {
                this.Rows.Remove(row);
            }
        }
        
        public partial class CASHPROFILESPVGDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnCASHPROFILESPVGKEY;
            private global::System.Data.DataColumn columnCASHPROFILEID;
            private global::System.Data.DataColumn columnCASHPROFILESPVGVALUE;
            private global::System.Data.DataColumn columnDELFLAG;
            private global::System.Data.DataColumn columnUPDATENUM;
            
            public CASHPROFILESPVGDataTable() {
                this.TableName = "CASHPROFILESPVG";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public global::System.Data.DataColumn CASHPROFILESPVGKEYColumn {
                get {
                    return this.columnCASHPROFILESPVGKEY;
                }
            }
            
            public global::System.Data.DataColumn CASHPROFILEIDColumn {
                get {
                    return this.columnCASHPROFILEID;
                }
            }
            
            public global::System.Data.DataColumn CASHPROFILESPVGVALUEColumn {
                get {
                    return this.columnCASHPROFILESPVGVALUE;
                }
            }
            
            public global::System.Data.DataColumn DELFLAGColumn {
                get {
                    return this.columnDELFLAG;
                }
            }
            
            public global::System.Data.DataColumn UPDATENUMColumn {
                get {
                    return this.columnUPDATENUM;
                }
            }
            
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            public CASHPROFILESPVGRow this[int index] {
                get {
                    return ((CASHPROFILESPVGRow)(this.Rows[index]));
                }
            }
            
            public void AddCASHPROFILESPVGRow(CASHPROFILESPVGRow row) {
                this.Rows.Add(row);
            }
            
            public CASHPROFILESPVGRow FindByCASHPROFILESPVGKEYCASHPROFILEID(int CASHPROFILESPVGKEY, int CASHPROFILEID) {
                return ((CASHPROFILESPVGRow)(this.Rows.Find(new object[] {
                            CASHPROFILESPVGKEY,
                            CASHPROFILEID})));
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                CASHPROFILESPVGDataTable cln = ((CASHPROFILESPVGDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new CASHPROFILESPVGDataTable();
            }
            
            internal void InitVars() {
                this.columnCASHPROFILESPVGKEY = base.Columns["CASHPROFILESPVGKEY"];
                this.columnCASHPROFILEID = base.Columns["CASHPROFILEID"];
                this.columnCASHPROFILESPVGVALUE = base.Columns["CASHPROFILESPVGVALUE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }
            
            private void InitClass() {
                this.columnCASHPROFILESPVGKEY = new global::System.Data.DataColumn("CASHPROFILESPVGKEY", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHPROFILESPVGKEY);
                this.columnCASHPROFILEID = new global::System.Data.DataColumn("CASHPROFILEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHPROFILEID);
                this.columnCASHPROFILESPVGVALUE = new global::System.Data.DataColumn("CASHPROFILESPVGVALUE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHPROFILESPVGVALUE);
                this.columnDELFLAG = new global::System.Data.DataColumn("DELFLAG", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new global::System.Data.DataColumn("UPDATENUM", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnCASHPROFILESPVGKEY,
                                this.columnCASHPROFILEID}, true));
                this.columnCASHPROFILESPVGKEY.AllowDBNull = false;
                this.columnCASHPROFILEID.AllowDBNull = false;
            }
            
            public CASHPROFILESPVGRow NewCASHPROFILESPVGRow() {
                return ((CASHPROFILESPVGRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CASHPROFILESPVGRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(CASHPROFILESPVGRow);
            }
            
            public void RemoveCASHPROFILESPVGRow(CASHPROFILESPVGRow row) {
                this.Rows.Remove(row);
            }
        }
        
        public partial class HALLDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnHALLID;
            private global::System.Data.DataColumn columnHALLNAME;
            private global::System.Data.DataColumn columnHALLPICTURE;
            private global::System.Data.DataColumn columnDELFLAG;
            private global::System.Data.DataColumn columnUPDATENUM;
            private global::System.Data.DataColumn columnHALLMINIPICTURE;
            private global::System.Data.DataColumn columnHALLFASTKEY;
            private global::System.Data.DataColumn columnHALLSORTKEY;
            private global::System.Data.DataColumn columnSAREAID;
            
            public HALLDataTable() {
                this.TableName = "HALL";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public global::System.Data.DataColumn HALLIDColumn {
                get {
                    return this.columnHALLID;
                }
            }
            
            public global::System.Data.DataColumn HALLNAMEColumn {
                get {
                    return this.columnHALLNAME;
                }
            }
            
            public global::System.Data.DataColumn HALLPICTUREColumn {
                get {
                    return this.columnHALLPICTURE;
                }
            }
            
            public global::System.Data.DataColumn DELFLAGColumn {
                get {
                    return this.columnDELFLAG;
                }
            }
            
            public global::System.Data.DataColumn UPDATENUMColumn {
                get {
                    return this.columnUPDATENUM;
                }
            }
            
            public global::System.Data.DataColumn HALLMINIPICTUREColumn {
                get {
                    return this.columnHALLMINIPICTURE;
                }
            }
            
            public global::System.Data.DataColumn HALLFASTKEYColumn {
                get {
                    return this.columnHALLFASTKEY;
                }
            }
            
            public global::System.Data.DataColumn HALLSORTKEYColumn {
                get {
                    return this.columnHALLSORTKEY;
                }
            }
            
            public global::System.Data.DataColumn SAREAIDColumn {
                get {
                    return this.columnSAREAID;
                }
            }
            
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            public HALLRow this[int index] {
                get {
                    return ((HALLRow)(this.Rows[index]));
                }
            }
            
            public void AddHALLRow(HALLRow row) {
                this.Rows.Add(row);
            }
            
            public HALLRow FindByHALLID(int HALLID) {
                return ((HALLRow)(this.Rows.Find(new object[] {
                            HALLID})));
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                HALLDataTable cln = ((HALLDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new HALLDataTable();
            }
            
            internal void InitVars() {
                this.columnHALLID = base.Columns["HALLID"];
                this.columnHALLNAME = base.Columns["HALLNAME"];
                this.columnHALLPICTURE = base.Columns["HALLPICTURE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
                this.columnHALLMINIPICTURE = base.Columns["HALLMINIPICTURE"];
                this.columnHALLFASTKEY = base.Columns["HALLFASTKEY"];
                this.columnHALLSORTKEY = base.Columns["HALLSORTKEY"];
                this.columnSAREAID = base.Columns["SAREAID"];
            }
            
            private void InitClass() {
                this.columnHALLID = new global::System.Data.DataColumn("HALLID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHALLID);
                this.columnHALLNAME = new global::System.Data.DataColumn("HALLNAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHALLNAME);
                this.columnHALLPICTURE = new global::System.Data.DataColumn("HALLPICTURE", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHALLPICTURE);
                this.columnDELFLAG = new global::System.Data.DataColumn("DELFLAG", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new global::System.Data.DataColumn("UPDATENUM", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.columnHALLMINIPICTURE = new global::System.Data.DataColumn("HALLMINIPICTURE", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHALLMINIPICTURE);
                this.columnHALLFASTKEY = new global::System.Data.DataColumn("HALLFASTKEY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHALLFASTKEY);
                this.columnHALLSORTKEY = new global::System.Data.DataColumn("HALLSORTKEY", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHALLSORTKEY);
                this.columnSAREAID = new global::System.Data.DataColumn("SAREAID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAREAID);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnHALLID}, true));
                this.columnHALLID.AllowDBNull = false;
            }
            
            public HALLRow NewHALLRow() {
                return ((HALLRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new HALLRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(HALLRow);
            }
            
            public void RemoveHALLRow(HALLRow row) {
                this.Rows.Remove(row);
            }
        }
        
        public partial class PLACEDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnPLACEID;
            private global::System.Data.DataColumn columnHALLID;
            private global::System.Data.DataColumn columnPLACENAME;
            private global::System.Data.DataColumn columnPLACEX;
            private global::System.Data.DataColumn columnPLACEY;
            private global::System.Data.DataColumn columnPLACESIZEX;
            private global::System.Data.DataColumn columnPLACESIZEY;
            private global::System.Data.DataColumn columnPLACEVIEWTYPE;
            private global::System.Data.DataColumn columnPLACEPICTURE;
            private global::System.Data.DataColumn columnDELFLAG;
            private global::System.Data.DataColumn columnUPDATENUM;
            private global::System.Data.DataColumn columnPLACEFONTCOLOR;
            private global::System.Data.DataColumn columnPLACECOLOR;
            private global::System.Data.DataColumn columnPLACEFONTSIZE;
            private global::System.Data.DataColumn columnPLACEFONTBACKCOLOR;
            private global::System.Data.DataColumn columnPRNSCHEMEID;
            private global::System.Data.DataColumn columnPLACETARIFF;
            
            public PLACEDataTable() {
                this.TableName = "PLACE";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public global::System.Data.DataColumn PLACEIDColumn {
                get {
                    return this.columnPLACEID;
                }
            }
            
            public global::System.Data.DataColumn HALLIDColumn {
                get {
                    return this.columnHALLID;
                }
            }
            
            public global::System.Data.DataColumn PLACENAMEColumn {
                get {
                    return this.columnPLACENAME;
                }
            }
            
            public global::System.Data.DataColumn PLACEXColumn {
                get {
                    return this.columnPLACEX;
                }
            }
            
            public global::System.Data.DataColumn PLACEYColumn {
                get {
                    return this.columnPLACEY;
                }
            }
            
            public global::System.Data.DataColumn PLACESIZEXColumn {
                get {
                    return this.columnPLACESIZEX;
                }
            }
            
            public global::System.Data.DataColumn PLACESIZEYColumn {
                get {
                    return this.columnPLACESIZEY;
                }
            }
            
            public global::System.Data.DataColumn PLACEVIEWTYPEColumn {
                get {
                    return this.columnPLACEVIEWTYPE;
                }
            }
            
            public global::System.Data.DataColumn PLACEPICTUREColumn {
                get {
                    return this.columnPLACEPICTURE;
                }
            }
            
            public global::System.Data.DataColumn DELFLAGColumn {
                get {
                    return this.columnDELFLAG;
                }
            }
            
            public global::System.Data.DataColumn UPDATENUMColumn {
                get {
                    return this.columnUPDATENUM;
                }
            }
            
            public global::System.Data.DataColumn PLACEFONTCOLORColumn {
                get {
                    return this.columnPLACEFONTCOLOR;
                }
            }
            
            public global::System.Data.DataColumn PLACECOLORColumn {
                get {
                    return this.columnPLACECOLOR;
                }
            }
            
            public global::System.Data.DataColumn PLACEFONTSIZEColumn {
                get {
                    return this.columnPLACEFONTSIZE;
                }
            }
            
            public global::System.Data.DataColumn PLACEFONTBACKCOLORColumn {
                get {
                    return this.columnPLACEFONTBACKCOLOR;
                }
            }
            
            public global::System.Data.DataColumn PRNSCHEMEIDColumn {
                get {
                    return this.columnPRNSCHEMEID;
                }
            }
            
            public global::System.Data.DataColumn PLACETARIFFColumn {
                get {
                    return this.columnPLACETARIFF;
                }
            }
            
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            public PLACERow this[int index] {
                get {
                    return ((PLACERow)(this.Rows[index]));
                }
            }
            
            public void AddPLACERow(PLACERow row) {
                this.Rows.Add(row);
            }
            
            public PLACERow FindByPLACEID(int PLACEID) {
                return ((PLACERow)(this.Rows.Find(new object[] {
                            PLACEID})));
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                PLACEDataTable cln = ((PLACEDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new PLACEDataTable();
            }
            
            internal void InitVars() {
                this.columnPLACEID = base.Columns["PLACEID"];
                this.columnHALLID = base.Columns["HALLID"];
                this.columnPLACENAME = base.Columns["PLACENAME"];
                this.columnPLACEX = base.Columns["PLACEX"];
                this.columnPLACEY = base.Columns["PLACEY"];
                this.columnPLACESIZEX = base.Columns["PLACESIZEX"];
                this.columnPLACESIZEY = base.Columns["PLACESIZEY"];
                this.columnPLACEVIEWTYPE = base.Columns["PLACEVIEWTYPE"];
                this.columnPLACEPICTURE = base.Columns["PLACEPICTURE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
                this.columnPLACEFONTCOLOR = base.Columns["PLACEFONTCOLOR"];
                this.columnPLACECOLOR = base.Columns["PLACECOLOR"];
                this.columnPLACEFONTSIZE = base.Columns["PLACEFONTSIZE"];
                this.columnPLACEFONTBACKCOLOR = base.Columns["PLACEFONTBACKCOLOR"];
                this.columnPRNSCHEMEID = base.Columns["PRNSCHEMEID"];
                this.columnPLACETARIFF = base.Columns["PLACETARIFF"];
            }
            
            private void InitClass() {
                this.columnPLACEID = new global::System.Data.DataColumn("PLACEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLACEID);
                this.columnHALLID = new global::System.Data.DataColumn("HALLID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHALLID);
                this.columnPLACENAME = new global::System.Data.DataColumn("PLACENAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLACENAME);
                this.columnPLACEX = new global::System.Data.DataColumn("PLACEX", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLACEX);
                this.columnPLACEY = new global::System.Data.DataColumn("PLACEY", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLACEY);
                this.columnPLACESIZEX = new global::System.Data.DataColumn("PLACESIZEX", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLACESIZEX);
                this.columnPLACESIZEY = new global::System.Data.DataColumn("PLACESIZEY", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLACESIZEY);
                this.columnPLACEVIEWTYPE = new global::System.Data.DataColumn("PLACEVIEWTYPE", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLACEVIEWTYPE);
                this.columnPLACEPICTURE = new global::System.Data.DataColumn("PLACEPICTURE", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLACEPICTURE);
                this.columnDELFLAG = new global::System.Data.DataColumn("DELFLAG", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new global::System.Data.DataColumn("UPDATENUM", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.columnPLACEFONTCOLOR = new global::System.Data.DataColumn("PLACEFONTCOLOR", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLACEFONTCOLOR);
                this.columnPLACECOLOR = new global::System.Data.DataColumn("PLACECOLOR", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLACECOLOR);
                this.columnPLACEFONTSIZE = new global::System.Data.DataColumn("PLACEFONTSIZE", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLACEFONTSIZE);
                this.columnPLACEFONTBACKCOLOR = new global::System.Data.DataColumn("PLACEFONTBACKCOLOR", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLACEFONTBACKCOLOR);
                this.columnPRNSCHEMEID = new global::System.Data.DataColumn("PRNSCHEMEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRNSCHEMEID);
                this.columnPLACETARIFF = new global::System.Data.DataColumn("PLACETARIFF", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLACETARIFF);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnPLACEID}, true));
                this.columnPLACEID.AllowDBNull = false;
            }
            
            public PLACERow NewPLACERow() {
                return ((PLACERow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PLACERow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(PLACERow);
            }
            
            public void RemovePLACERow(PLACERow row) {
                this.Rows.Remove(row);
            }
        }
        
        public partial class CASHPROFILEBPVGDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnCASHPROFILEBPVGKEY;
            private global::System.Data.DataColumn columnCASHPROFILEID;
            private global::System.Data.DataColumn columnCASHPROFILEBPVGVALUE;
            private global::System.Data.DataColumn columnDELFLAG;
            private global::System.Data.DataColumn columnUPDATENUM;
            
            public CASHPROFILEBPVGDataTable() {
                this.TableName = "CASHPROFILEBPVG";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public global::System.Data.DataColumn CASHPROFILEBPVGKEYColumn {
                get {
                    return this.columnCASHPROFILEBPVGKEY;
                }
            }
            
            public global::System.Data.DataColumn CASHPROFILEIDColumn {
                get {
                    return this.columnCASHPROFILEID;
                }
            }
            
            public global::System.Data.DataColumn CASHPROFILEBPVGVALUEColumn {
                get {
                    return this.columnCASHPROFILEBPVGVALUE;
                }
            }
            
            public global::System.Data.DataColumn DELFLAGColumn {
                get {
                    return this.columnDELFLAG;
                }
            }
            
            public global::System.Data.DataColumn UPDATENUMColumn {
                get {
                    return this.columnUPDATENUM;
                }
            }
            
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            public CASHPROFILEBPVGRow this[int index] {
                get {
                    return ((CASHPROFILEBPVGRow)(this.Rows[index]));
                }
            }
            
            public void AddCASHPROFILEBPVGRow(CASHPROFILEBPVGRow row) {
                this.Rows.Add(row);
            }
            
            public CASHPROFILEBPVGRow FindByCASHPROFILEBPVGKEYCASHPROFILEID(int CASHPROFILEBPVGKEY, int CASHPROFILEID) {
                return ((CASHPROFILEBPVGRow)(this.Rows.Find(new object[] {
                            CASHPROFILEBPVGKEY,
                            CASHPROFILEID})));
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                CASHPROFILEBPVGDataTable cln = ((CASHPROFILEBPVGDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new CASHPROFILEBPVGDataTable();
            }
            
            internal void InitVars() {
                this.columnCASHPROFILEBPVGKEY = base.Columns["CASHPROFILEBPVGKEY"];
                this.columnCASHPROFILEID = base.Columns["CASHPROFILEID"];
                this.columnCASHPROFILEBPVGVALUE = base.Columns["CASHPROFILEBPVGVALUE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }
            
            private void InitClass() {
                this.columnCASHPROFILEBPVGKEY = new global::System.Data.DataColumn("CASHPROFILEBPVGKEY", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHPROFILEBPVGKEY);
                this.columnCASHPROFILEID = new global::System.Data.DataColumn("CASHPROFILEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHPROFILEID);
                this.columnCASHPROFILEBPVGVALUE = new global::System.Data.DataColumn("CASHPROFILEBPVGVALUE", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCASHPROFILEBPVGVALUE);
                this.columnDELFLAG = new global::System.Data.DataColumn("DELFLAG", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new global::System.Data.DataColumn("UPDATENUM", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnCASHPROFILEBPVGKEY,
                                this.columnCASHPROFILEID}, true));
                this.columnCASHPROFILEBPVGKEY.AllowDBNull = false;
                this.columnCASHPROFILEID.AllowDBNull = false;
            }
            
            public CASHPROFILEBPVGRow NewCASHPROFILEBPVGRow() {
                return ((CASHPROFILEBPVGRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CASHPROFILEBPVGRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(CASHPROFILEBPVGRow);
            }
            
            public void RemoveCASHPROFILEBPVGRow(CASHPROFILEBPVGRow row) {
                this.Rows.Remove(row);
            }
        }
        
        public partial class LOYALTYCLUBDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnLOYALTYCLUBID;
            private global::System.Data.DataColumn columnCURRENCYID;
            private global::System.Data.DataColumn columnACCUMACCOUNTTYPEID;
            private global::System.Data.DataColumn columnBONUSACCOUNTTYPEID;
            private global::System.Data.DataColumn columnLOYALTYCLUBNAME;
            private global::System.Data.DataColumn columnASKPINCODE;
            private global::System.Data.DataColumn columnDELFLAG;
            private global::System.Data.DataColumn columnUPDATENUM;
            
            public LOYALTYCLUBDataTable() {
                this.TableName = "LOYALTYCLUB";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public global::System.Data.DataColumn LOYALTYCLUBIDColumn {
                get {
                    return this.columnLOYALTYCLUBID;
                }
            }
            
            public global::System.Data.DataColumn CURRENCYIDColumn {
                get {
                    return this.columnCURRENCYID;
                }
            }
            
            public global::System.Data.DataColumn ACCUMACCOUNTTYPEIDColumn {
                get {
                    return this.columnACCUMACCOUNTTYPEID;
                }
            }
            
            public global::System.Data.DataColumn BONUSACCOUNTTYPEIDColumn {
                get {
                    return this.columnBONUSACCOUNTTYPEID;
                }
            }
            
            public global::System.Data.DataColumn LOYALTYCLUBNAMEColumn {
                get {
                    return this.columnLOYALTYCLUBNAME;
                }
            }
            
            public global::System.Data.DataColumn ASKPINCODEColumn {
                get {
                    return this.columnASKPINCODE;
                }
            }
            
            public global::System.Data.DataColumn DELFLAGColumn {
                get {
                    return this.columnDELFLAG;
                }
            }
            
            public global::System.Data.DataColumn UPDATENUMColumn {
                get {
                    return this.columnUPDATENUM;
                }
            }
            
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            public LOYALTYCLUBRow this[int index] {
                get {
                    return ((LOYALTYCLUBRow)(this.Rows[index]));
                }
            }
            
            public void AddLOYALTYCLUBRow(LOYALTYCLUBRow row) {
                this.Rows.Add(row);
            }
            
            public LOYALTYCLUBRow FindByLOYALTYCLUBID(int LOYALTYCLUBID) {
                return ((LOYALTYCLUBRow)(this.Rows.Find(new object[] {
                            LOYALTYCLUBID})));
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                LOYALTYCLUBDataTable cln = ((LOYALTYCLUBDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new LOYALTYCLUBDataTable();
            }
            
            internal void InitVars() {
                this.columnLOYALTYCLUBID = base.Columns["LOYALTYCLUBID"];
                this.columnCURRENCYID = base.Columns["CURRENCYID"];
                this.columnACCUMACCOUNTTYPEID = base.Columns["ACCUMACCOUNTTYPEID"];
                this.columnBONUSACCOUNTTYPEID = base.Columns["BONUSACCOUNTTYPEID"];
                this.columnLOYALTYCLUBNAME = base.Columns["LOYALTYCLUBNAME"];
                this.columnASKPINCODE = base.Columns["ASKPINCODE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }
            
            private void InitClass() {
                this.columnLOYALTYCLUBID = new global::System.Data.DataColumn("LOYALTYCLUBID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOYALTYCLUBID);
                this.columnCURRENCYID = new global::System.Data.DataColumn("CURRENCYID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCURRENCYID);
                this.columnACCUMACCOUNTTYPEID = new global::System.Data.DataColumn("ACCUMACCOUNTTYPEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACCUMACCOUNTTYPEID);
                this.columnBONUSACCOUNTTYPEID = new global::System.Data.DataColumn("BONUSACCOUNTTYPEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBONUSACCOUNTTYPEID);
                this.columnLOYALTYCLUBNAME = new global::System.Data.DataColumn("LOYALTYCLUBNAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOYALTYCLUBNAME);
                this.columnASKPINCODE = new global::System.Data.DataColumn("ASKPINCODE", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnASKPINCODE);
                this.columnDELFLAG = new global::System.Data.DataColumn("DELFLAG", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new global::System.Data.DataColumn("UPDATENUM", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnLOYALTYCLUBID}, true));
                this.columnLOYALTYCLUBID.AllowDBNull = false;
            }
            
            public LOYALTYCLUBRow NewLOYALTYCLUBRow() {
                return ((LOYALTYCLUBRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LOYALTYCLUBRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(LOYALTYCLUBRow);
            }
            
            public void RemoveLOYALTYCLUBRow(LOYALTYCLUBRow row) {
                this.Rows.Remove(row);
            }
        }
        
        public partial class SAREADataTable {
            
            private global::System.Data.DataColumn columnSAREAID;
            private global::System.Data.DataColumn columnPRCLEVELID;
            private global::System.Data.DataColumn columnCASHPROFILEID;
            private global::System.Data.DataColumn columnARTHOTKEYSETID;
            private global::System.Data.DataColumn columnFIRMID;
            private global::System.Data.DataColumn columnWAREHOUSEID;
            private global::System.Data.DataColumn columnPRNSCHEMEID;
            private global::System.Data.DataColumn columnCURRENCYID;
            private global::System.Data.DataColumn columnSAREANAME;
            private global::System.Data.DataColumn columnSAREAADDR;
            private global::System.Data.DataColumn columnASKPINCODE;
            private global::System.Data.DataColumn columnRECEIPTHEADER;
            private global::System.Data.DataColumn columnRECEIPTFOOTER;
            private global::System.Data.DataColumn columnRECEIPTFIRSTHEADER;
            private global::System.Data.DataColumn columnRECEIPTENDFOOTER;
            private global::System.Data.DataColumn columnDELFLAG;
            private global::System.Data.DataColumn columnUPDATENUM;
            
            public SAREADataTable() {
                this.TableName = "SAREA";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public global::System.Data.DataColumn SAREAIDColumn {
                get {
                    return this.columnSAREAID;
                }
            }
            
            public global::System.Data.DataColumn PRCLEVELIDColumn {
                get {
                    return this.columnPRCLEVELID;
                }
            }
            
            public global::System.Data.DataColumn CASHPROFILEIDColumn {
                get {
                    return this.columnCASHPROFILEID;
                }
            }
            
            public global::System.Data.DataColumn ARTHOTKEYSETIDColumn {
                get {
                    return this.columnARTHOTKEYSETID;
                }
            }
            
            public global::System.Data.DataColumn FIRMIDColumn {
                get {
                    return this.columnFIRMID;
                }
            }
            
            public global::System.Data.DataColumn WAREHOUSEIDColumn {
                get {
                    return this.columnWAREHOUSEID;
                }
            }
            
            public global::System.Data.DataColumn PRNSCHEMEIDColumn {
                get {
                    return this.columnPRNSCHEMEID;
                }
            }
            
            public global::System.Data.DataColumn CURRENCYIDColumn {
                get {
                    return this.columnCURRENCYID;
                }
            }
            
            public global::System.Data.DataColumn SAREANAMEColumn {
                get {
                    return this.columnSAREANAME;
                }
            }
            
            public global::System.Data.DataColumn SAREAADDRColumn {
                get {
                    return this.columnSAREAADDR;
                }
            }
            
            public global::System.Data.DataColumn ASKPINCODEColumn {
                get {
                    return this.columnASKPINCODE;
                }
            }
            
            public global::System.Data.DataColumn RECEIPTHEADERColumn {
                get {
                    return this.columnRECEIPTHEADER;
                }
            }
            
            public global::System.Data.DataColumn RECEIPTFOOTERColumn {
                get {
                    return this.columnRECEIPTFOOTER;
                }
            }
            
            public global::System.Data.DataColumn RECEIPTFIRSTHEADERColumn {
                get {
                    return this.columnRECEIPTFIRSTHEADER;
                }
            }
            
            public global::System.Data.DataColumn RECEIPTENDFOOTERColumn {
                get {
                    return this.columnRECEIPTENDFOOTER;
                }
            }
            
            public global::System.Data.DataColumn DELFLAGColumn {
                get {
                    return this.columnDELFLAG;
                }
            }
            
            public global::System.Data.DataColumn UPDATENUMColumn {
                get {
                    return this.columnUPDATENUM;
                }
            }
            
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            public SAREARow this[int index] {
                get {
                    return ((SAREARow)(this.Rows[index]));
                }
            }
            
            public event SAREARowChangeEventHandler bp;
            
            public event SAREARowChangeEventHandler bq;
            
            public event SAREARowChangeEventHandler br;
            
            public event SAREARowChangeEventHandler bs;
        }
        
        public partial class SAREARow {
            
            public int CURRENCYID {
                get {
                    return ((int)(this[this.tableSAREA.CURRENCYIDColumn]));
                }
                set {
                    this[this.tableSAREA.CURRENCYIDColumn] = value;
                }
            }
            
            public bool IsCURRENCYIDNull() {
                return this.IsNull(this.tableSAREA.CURRENCYIDColumn);
            }
            
            public string RECEIPTHEADER {
                get {
                    return ((string)(this[this.tableSAREA.RECEIPTHEADERColumn]));
                }
                set {
                    this[this.tableSAREA.RECEIPTHEADERColumn] = value;
                }
            }
            
            public bool IsRECEIPTHEADERNull() {
                return this.IsNull(this.tableSAREA.RECEIPTHEADERColumn);
            }
            
            public string RECEIPTFOOTER {
                get {
                    return ((string)(this[this.tableSAREA.RECEIPTFOOTERColumn]));
                }
                set {
                    this[this.tableSAREA.RECEIPTFOOTERColumn] = value;
                }
            }
            
            public bool IsRECEIPTFOOTERNull() {
                return this.IsNull(this.tableSAREA.RECEIPTFOOTERColumn);
            }
            
            public string RECEIPTFIRSTHEADER {
                get {
                    return ((string)(this[this.tableSAREA.RECEIPTFIRSTHEADERColumn]));
                }
                set {
                    this[this.tableSAREA.RECEIPTFIRSTHEADERColumn] = value;
                }
            }
            
            public bool IsRECEIPTFIRSTHEADERNull() {
                return this.IsNull(this.tableSAREA.RECEIPTFIRSTHEADERColumn);
            }
            
            public string RECEIPTENDFOOTER {
                get {
                    return ((string)(this[this.tableSAREA.RECEIPTENDFOOTERColumn]));
                }
                set {
                    this[this.tableSAREA.RECEIPTENDFOOTERColumn] = value;
                }
            }
            
            public bool IsRECEIPTENDFOOTERNull() {
                return this.IsNull(this.tableSAREA.RECEIPTENDFOOTERColumn);
            }
        }
        
        public partial class FIRMRow : global::System.Data.DataRow {
            
            private FIRMDataTable tableFIRM;
            
            internal FIRMRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFIRM = ((FIRMDataTable)(this.Table));
            }
            
            public int FIRMID {
                get {
                    return ((int)(this[this.tableFIRM.FIRMIDColumn]));
                }
                set {
                    this[this.tableFIRM.FIRMIDColumn] = value;
                }
            }
            
            public int LOYALTYCLUBID {
                get {
                    return ((int)(this[this.tableFIRM.LOYALTYCLUBIDColumn]));
                }
                set {
                    this[this.tableFIRM.LOYALTYCLUBIDColumn] = value;
                }
            }
            
            public int CURRENCYID {
                get {
                    return ((int)(this[this.tableFIRM.CURRENCYIDColumn]));
                }
                set {
                    this[this.tableFIRM.CURRENCYIDColumn] = value;
                }
            }
            
            public bool IsLOYALTYCLUBIDNull() {
                return this.IsNull(this.tableFIRM.LOYALTYCLUBIDColumn);
            }
            
            public bool IsCURRENCYIDNull() {
                return this.IsNull(this.tableFIRM.CURRENCYIDColumn);
            }
        }
        
        public delegate void FIRMRowChangeEventHandler(object sender, FIRMRowChangeEvent e);
        
        public class FIRMRowChangeEvent : global::System.EventArgs {
            
            private FIRMRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public FIRMRowChangeEvent(FIRMRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public FIRMRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public delegate void SAREARowChangeEventHandler(object sender, SAREARowChangeEvent e);
        
        public class SAREARowChangeEvent : global::System.EventArgs {
            
            private SAREARow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public SAREARowChangeEvent(SAREARow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public SAREARow Row {
                get {
                    return this.eventRow;
                }
            }
            
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
