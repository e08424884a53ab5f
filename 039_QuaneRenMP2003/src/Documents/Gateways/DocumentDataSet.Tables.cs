// Typed DataSet parts that the .xsd generator would give: the tables, rows and events that the
// gateways and domain classes use and that the other DocumentDataSet files lack (columns as in db/doclibs-local.sql).
namespace QuaneRen.MP2003.Documents.Gateways {
    using System;
    using System.Collections;
    using System.Data;
    using System.Diagnostics;

    public partial class DocumentDataSet {
        private LOCALDOCDataTable tableLOCALDOC;
        private LOCALDOCHEADERDataTable tableLOCALDOCHEADER;
        private LOCALDOCITEMSDataTable tableLOCALDOCITEMS;
        private TASKDataTable tableTASK;
        private TASKTRANSLOGDataTable tableTASKTRANSLOG;
        private DOCDataTable tableDOC;
        private DOCHEADERDataTable tableDOCHEADER;
        private DOCITEMSDataTable tableDOCITEMS;
        private PROBLEMDOCDataTable tablePROBLEMDOC;
        private DOCREQUESTDataTable tableDOCREQUEST;
        private DOCREQUESTHEADERDataTable tableDOCREQUESTHEADER;
        private DOCREQUESTITEMSDataTable tableDOCREQUESTITEMS;

        [DebuggerNonUserCode]
        public DocumentDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [DebuggerNonUserCode]
        public LOCALDOCDataTable LOCALDOC { get { return this.tableLOCALDOC; } }

        [DebuggerNonUserCode]
        public LOCALDOCHEADERDataTable LOCALDOCHEADER { get { return this.tableLOCALDOCHEADER; } }

        [DebuggerNonUserCode]
        public LOCALDOCITEMSDataTable LOCALDOCITEMS { get { return this.tableLOCALDOCITEMS; } }

        [DebuggerNonUserCode]
        public TASKDataTable TASK { get { return this.tableTASK; } }

        [DebuggerNonUserCode]
        public TASKTRANSLOGDataTable TASKTRANSLOG { get { return this.tableTASKTRANSLOG; } }

        [DebuggerNonUserCode]
        public DOCDataTable DOC { get { return this.tableDOC; } }

        [DebuggerNonUserCode]
        public DOCHEADERDataTable DOCHEADER { get { return this.tableDOCHEADER; } }

        [DebuggerNonUserCode]
        public DOCITEMSDataTable DOCITEMS { get { return this.tableDOCITEMS; } }

        [DebuggerNonUserCode]
        public PROBLEMDOCDataTable PROBLEMDOC { get { return this.tablePROBLEMDOC; } }

        [DebuggerNonUserCode]
        public DOCREQUESTDataTable DOCREQUEST { get { return this.tableDOCREQUEST; } }

        [DebuggerNonUserCode]
        public DOCREQUESTHEADERDataTable DOCREQUESTHEADER { get { return this.tableDOCREQUESTHEADER; } }

        [DebuggerNonUserCode]
        public DOCREQUESTITEMSDataTable DOCREQUESTITEMS { get { return this.tableDOCREQUESTITEMS; } }

        [DebuggerNonUserCode]
        public override DataSet Clone() {
            DocumentDataSet cln = ((DocumentDataSet)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        [DebuggerNonUserCode]
        internal void InitVars() {
            this.tableLOCALDOC = ((LOCALDOCDataTable)(base.Tables["LOCALDOC"]));
            if ((this.tableLOCALDOC != null)) {
                this.tableLOCALDOC.InitVars();
            }
            this.tableLOCALDOCHEADER = ((LOCALDOCHEADERDataTable)(base.Tables["LOCALDOCHEADER"]));
            if ((this.tableLOCALDOCHEADER != null)) {
                this.tableLOCALDOCHEADER.InitVars();
            }
            this.tableLOCALDOCITEMS = ((LOCALDOCITEMSDataTable)(base.Tables["LOCALDOCITEMS"]));
            if ((this.tableLOCALDOCITEMS != null)) {
                this.tableLOCALDOCITEMS.InitVars();
            }
            this.tableTASK = ((TASKDataTable)(base.Tables["TASK"]));
            if ((this.tableTASK != null)) {
                this.tableTASK.InitVars();
            }
            this.tableTASKTRANSLOG = ((TASKTRANSLOGDataTable)(base.Tables["TASKTRANSLOG"]));
            if ((this.tableTASKTRANSLOG != null)) {
                this.tableTASKTRANSLOG.InitVars();
            }
            this.tableDOC = ((DOCDataTable)(base.Tables["DOC"]));
            if ((this.tableDOC != null)) {
                this.tableDOC.InitVars();
            }
            this.tableDOCHEADER = ((DOCHEADERDataTable)(base.Tables["DOCHEADER"]));
            if ((this.tableDOCHEADER != null)) {
                this.tableDOCHEADER.InitVars();
            }
            this.tableDOCITEMS = ((DOCITEMSDataTable)(base.Tables["DOCITEMS"]));
            if ((this.tableDOCITEMS != null)) {
                this.tableDOCITEMS.InitVars();
            }
            this.tablePROBLEMDOC = ((PROBLEMDOCDataTable)(base.Tables["PROBLEMDOC"]));
            if ((this.tablePROBLEMDOC != null)) {
                this.tablePROBLEMDOC.InitVars();
            }
            this.tableDOCREQUEST = ((DOCREQUESTDataTable)(base.Tables["DOCREQUEST"]));
            if ((this.tableDOCREQUEST != null)) {
                this.tableDOCREQUEST.InitVars();
            }
            this.tableDOCREQUESTHEADER = ((DOCREQUESTHEADERDataTable)(base.Tables["DOCREQUESTHEADER"]));
            if ((this.tableDOCREQUESTHEADER != null)) {
                this.tableDOCREQUESTHEADER.InitVars();
            }
            this.tableDOCREQUESTITEMS = ((DOCREQUESTITEMSDataTable)(base.Tables["DOCREQUESTITEMS"]));
            if ((this.tableDOCREQUESTITEMS != null)) {
                this.tableDOCREQUESTITEMS.InitVars();
            }
        }

        [DebuggerNonUserCode]
        private void InitClass() {
            this.DataSetName = "DocumentDataSet";
            this.Prefix = "";
            this.EnforceConstraints = true;
            this.tableLOCALDOC = new LOCALDOCDataTable();
            base.Tables.Add(this.tableLOCALDOC);
            this.tableLOCALDOCHEADER = new LOCALDOCHEADERDataTable();
            base.Tables.Add(this.tableLOCALDOCHEADER);
            this.tableLOCALDOCITEMS = new LOCALDOCITEMSDataTable();
            base.Tables.Add(this.tableLOCALDOCITEMS);
            this.tableTASK = new TASKDataTable();
            base.Tables.Add(this.tableTASK);
            this.tableTASKTRANSLOG = new TASKTRANSLOGDataTable();
            base.Tables.Add(this.tableTASKTRANSLOG);
            this.tableDOC = new DOCDataTable();
            base.Tables.Add(this.tableDOC);
            this.tableDOCHEADER = new DOCHEADERDataTable();
            base.Tables.Add(this.tableDOCHEADER);
            this.tableDOCITEMS = new DOCITEMSDataTable();
            base.Tables.Add(this.tableDOCITEMS);
            this.tablePROBLEMDOC = new PROBLEMDOCDataTable();
            base.Tables.Add(this.tablePROBLEMDOC);
            this.tableDOCREQUEST = new DOCREQUESTDataTable();
            base.Tables.Add(this.tableDOCREQUEST);
            this.tableDOCREQUESTHEADER = new DOCREQUESTHEADERDataTable();
            base.Tables.Add(this.tableDOCREQUESTHEADER);
            this.tableDOCREQUESTITEMS = new DOCREQUESTITEMSDataTable();
            base.Tables.Add(this.tableDOCREQUESTITEMS);
        }

        [Serializable]
        public partial class LOCALDOCDataTable : DataTable, IEnumerable {
            private DataColumn columnDOCID;

            private DataColumn columnSAREAID;

            private DataColumn columnPARENTDOCID;

            private DataColumn columnBLOCKSAUSERID;

            private DataColumn columnBLOCKSTATION;

            private DataColumn columnDOCNUM;

            private DataColumn columnDOCDATE;

            private DataColumn columnDOCTYPE;

            private DataColumn columnDOCSTATUS;

            private DataColumn columnDELFLAG;

            private LOCALDOCRowChangeEventHandler LOCALDOCRowChangingEvent;

            private LOCALDOCRowChangeEventHandler LOCALDOCRowChangedEvent;

            private LOCALDOCRowChangeEventHandler LOCALDOCRowDeletingEvent;

            private LOCALDOCRowChangeEventHandler LOCALDOCRowDeletedEvent;

            [DebuggerNonUserCode]
            public LOCALDOCDataTable() {
                this.TableName = "LOCALDOC";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal LOCALDOCDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn DOCIDColumn { get { return this.columnDOCID; } }

            [DebuggerNonUserCode]
            public DataColumn SAREAIDColumn { get { return this.columnSAREAID; } }

            [DebuggerNonUserCode]
            public DataColumn PARENTDOCIDColumn { get { return this.columnPARENTDOCID; } }

            [DebuggerNonUserCode]
            public DataColumn BLOCKSAUSERIDColumn { get { return this.columnBLOCKSAUSERID; } }

            [DebuggerNonUserCode]
            public DataColumn BLOCKSTATIONColumn { get { return this.columnBLOCKSTATION; } }

            [DebuggerNonUserCode]
            public DataColumn DOCNUMColumn { get { return this.columnDOCNUM; } }

            [DebuggerNonUserCode]
            public DataColumn DOCDATEColumn { get { return this.columnDOCDATE; } }

            [DebuggerNonUserCode]
            public DataColumn DOCTYPEColumn { get { return this.columnDOCTYPE; } }

            [DebuggerNonUserCode]
            public DataColumn DOCSTATUSColumn { get { return this.columnDOCSTATUS; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public LOCALDOCRow this[int index] { get { return ((LOCALDOCRow)(this.Rows[index])); } }

            public event LOCALDOCRowChangeEventHandler LOCALDOCRowChanging {
                add { this.LOCALDOCRowChangingEvent += value; }
                remove { this.LOCALDOCRowChangingEvent -= value; }
            }

            public event LOCALDOCRowChangeEventHandler LOCALDOCRowChanged {
                add { this.LOCALDOCRowChangedEvent += value; }
                remove { this.LOCALDOCRowChangedEvent -= value; }
            }

            public event LOCALDOCRowChangeEventHandler LOCALDOCRowDeleting {
                add { this.LOCALDOCRowDeletingEvent += value; }
                remove { this.LOCALDOCRowDeletingEvent -= value; }
            }

            public event LOCALDOCRowChangeEventHandler LOCALDOCRowDeleted {
                add { this.LOCALDOCRowDeletedEvent += value; }
                remove { this.LOCALDOCRowDeletedEvent -= value; }
            }

            [DebuggerNonUserCode]
            public void AddLOCALDOCRow(LOCALDOCRow row) { this.Rows.Add(row); }

            [DebuggerNonUserCode]
            public LOCALDOCRow FindByDOCID(int DOCID) {
                return ((LOCALDOCRow)(this.Rows.Find(new object[] { DOCID })));
            }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                LOCALDOCDataTable cln = ((LOCALDOCDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new LOCALDOCDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnDOCID = base.Columns["DOCID"];
                this.columnSAREAID = base.Columns["SAREAID"];
                this.columnPARENTDOCID = base.Columns["PARENTDOCID"];
                this.columnBLOCKSAUSERID = base.Columns["BLOCKSAUSERID"];
                this.columnBLOCKSTATION = base.Columns["BLOCKSTATION"];
                this.columnDOCNUM = base.Columns["DOCNUM"];
                this.columnDOCDATE = base.Columns["DOCDATE"];
                this.columnDOCTYPE = base.Columns["DOCTYPE"];
                this.columnDOCSTATUS = base.Columns["DOCSTATUS"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnDOCID = new DataColumn("DOCID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDOCID);
                this.columnSAREAID = new DataColumn("SAREAID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnSAREAID);
                this.columnPARENTDOCID = new DataColumn("PARENTDOCID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPARENTDOCID);
                this.columnBLOCKSAUSERID = new DataColumn("BLOCKSAUSERID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnBLOCKSAUSERID);
                this.columnBLOCKSTATION = new DataColumn("BLOCKSTATION", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnBLOCKSTATION);
                this.columnDOCNUM = new DataColumn("DOCNUM", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDOCNUM);
                this.columnDOCDATE = new DataColumn("DOCDATE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDOCDATE);
                this.columnDOCTYPE = new DataColumn("DOCTYPE", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDOCTYPE);
                this.columnDOCSTATUS = new DataColumn("DOCSTATUS", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDOCSTATUS);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnDOCID }, true));
                this.columnDOCID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            public LOCALDOCRow NewLOCALDOCRow() { return ((LOCALDOCRow)(this.NewRow())); }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LOCALDOCRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(LOCALDOCRow); }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.LOCALDOCRowChangedEvent != null)) {
                    this.LOCALDOCRowChangedEvent(this, new LOCALDOCRowChangeEvent(((LOCALDOCRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.LOCALDOCRowChangingEvent != null)) {
                    this.LOCALDOCRowChangingEvent(this, new LOCALDOCRowChangeEvent(((LOCALDOCRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.LOCALDOCRowDeletedEvent != null)) {
                    this.LOCALDOCRowDeletedEvent(this, new LOCALDOCRowChangeEvent(((LOCALDOCRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.LOCALDOCRowDeletingEvent != null)) {
                    this.LOCALDOCRowDeletingEvent(this, new LOCALDOCRowChangeEvent(((LOCALDOCRow)(e.Row)), e.Action));
                }
            }
        }

        [Serializable]
        public partial class LOCALDOCHEADERDataTable : DataTable, IEnumerable {
            private DataColumn columnDOCID;

            private DataColumn columnFIELDKEY;

            private DataColumn columnFIELDVALUE;

            private LOCALDOCHEADERRowChangeEventHandler LOCALDOCHEADERRowChangingEvent;

            private LOCALDOCHEADERRowChangeEventHandler LOCALDOCHEADERRowChangedEvent;

            private LOCALDOCHEADERRowChangeEventHandler LOCALDOCHEADERRowDeletingEvent;

            private LOCALDOCHEADERRowChangeEventHandler LOCALDOCHEADERRowDeletedEvent;

            [DebuggerNonUserCode]
            public LOCALDOCHEADERDataTable() {
                this.TableName = "LOCALDOCHEADER";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal LOCALDOCHEADERDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn DOCIDColumn { get { return this.columnDOCID; } }

            [DebuggerNonUserCode]
            public DataColumn FIELDKEYColumn { get { return this.columnFIELDKEY; } }

            [DebuggerNonUserCode]
            public DataColumn FIELDVALUEColumn { get { return this.columnFIELDVALUE; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public LOCALDOCHEADERRow this[int index] { get { return ((LOCALDOCHEADERRow)(this.Rows[index])); } }

            public event LOCALDOCHEADERRowChangeEventHandler LOCALDOCHEADERRowChanging {
                add { this.LOCALDOCHEADERRowChangingEvent += value; }
                remove { this.LOCALDOCHEADERRowChangingEvent -= value; }
            }

            public event LOCALDOCHEADERRowChangeEventHandler LOCALDOCHEADERRowChanged {
                add { this.LOCALDOCHEADERRowChangedEvent += value; }
                remove { this.LOCALDOCHEADERRowChangedEvent -= value; }
            }

            public event LOCALDOCHEADERRowChangeEventHandler LOCALDOCHEADERRowDeleting {
                add { this.LOCALDOCHEADERRowDeletingEvent += value; }
                remove { this.LOCALDOCHEADERRowDeletingEvent -= value; }
            }

            public event LOCALDOCHEADERRowChangeEventHandler LOCALDOCHEADERRowDeleted {
                add { this.LOCALDOCHEADERRowDeletedEvent += value; }
                remove { this.LOCALDOCHEADERRowDeletedEvent -= value; }
            }

            [DebuggerNonUserCode]
            public void AddLOCALDOCHEADERRow(LOCALDOCHEADERRow row) { this.Rows.Add(row); }

            [DebuggerNonUserCode]
            public LOCALDOCHEADERRow FindByDOCIDFIELDKEY(int DOCID, int FIELDKEY) {
                return ((LOCALDOCHEADERRow)(this.Rows.Find(new object[] { DOCID, FIELDKEY })));
            }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                LOCALDOCHEADERDataTable cln = ((LOCALDOCHEADERDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new LOCALDOCHEADERDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnDOCID = base.Columns["DOCID"];
                this.columnFIELDKEY = base.Columns["FIELDKEY"];
                this.columnFIELDVALUE = base.Columns["FIELDVALUE"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnDOCID = new DataColumn("DOCID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDOCID);
                this.columnFIELDKEY = new DataColumn("FIELDKEY", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnFIELDKEY);
                this.columnFIELDVALUE = new DataColumn("FIELDVALUE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFIELDVALUE);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnDOCID, this.columnFIELDKEY }, true));
                this.columnDOCID.AllowDBNull = false;
                this.columnFIELDKEY.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            public LOCALDOCHEADERRow NewLOCALDOCHEADERRow() { return ((LOCALDOCHEADERRow)(this.NewRow())); }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LOCALDOCHEADERRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(LOCALDOCHEADERRow); }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.LOCALDOCHEADERRowChangedEvent != null)) {
                    this.LOCALDOCHEADERRowChangedEvent(this, new LOCALDOCHEADERRowChangeEvent(((LOCALDOCHEADERRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.LOCALDOCHEADERRowChangingEvent != null)) {
                    this.LOCALDOCHEADERRowChangingEvent(this, new LOCALDOCHEADERRowChangeEvent(((LOCALDOCHEADERRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.LOCALDOCHEADERRowDeletedEvent != null)) {
                    this.LOCALDOCHEADERRowDeletedEvent(this, new LOCALDOCHEADERRowChangeEvent(((LOCALDOCHEADERRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.LOCALDOCHEADERRowDeletingEvent != null)) {
                    this.LOCALDOCHEADERRowDeletingEvent(this, new LOCALDOCHEADERRowChangeEvent(((LOCALDOCHEADERRow)(e.Row)), e.Action));
                }
            }
        }

        public partial class LOCALDOCHEADERRow : DataRow {
            private LOCALDOCHEADERDataTable tableLOCALDOCHEADER;

            [DebuggerNonUserCode]
            internal LOCALDOCHEADERRow(DataRowBuilder rb) : base(rb) {
                this.tableLOCALDOCHEADER = ((LOCALDOCHEADERDataTable)(this.Table));
            }

            [DebuggerNonUserCode]
            public int DOCID {
                get {
                    return ((int)(this[this.tableLOCALDOCHEADER.DOCIDColumn]));
                }
                set { this[this.tableLOCALDOCHEADER.DOCIDColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int FIELDKEY {
                get {
                    return ((int)(this[this.tableLOCALDOCHEADER.FIELDKEYColumn]));
                }
                set { this[this.tableLOCALDOCHEADER.FIELDKEYColumn] = value; }
            }

            [DebuggerNonUserCode]
            public string FIELDVALUE {
                get {
                    try { return ((string)(this[this.tableLOCALDOCHEADER.FIELDVALUEColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FIELDVALUE' in table 'LOCALDOCHEADER' is DBNull.", e); }
                }
                set { this[this.tableLOCALDOCHEADER.FIELDVALUEColumn] = value; }
            }

            [DebuggerNonUserCode]
            public bool IsFIELDVALUENull() { return this.IsNull(this.tableLOCALDOCHEADER.FIELDVALUEColumn); }

            [DebuggerNonUserCode]
            public void SetFIELDVALUENull() { this[this.tableLOCALDOCHEADER.FIELDVALUEColumn] = Convert.DBNull; }
        }

        [Serializable]
        public partial class LOCALDOCITEMSDataTable : DataTable, IEnumerable {
            private DataColumn columnDOCID;

            private DataColumn columnDOCITEMNUM;

            private DataColumn columnARTID;

            private DataColumn columnARTCODE;

            private DataColumn columnARTNAME;

            private DataColumn columnPACKID;

            private DataColumn columnPACKNAME;

            private DataColumn columnQUANTMASK;

            private DataColumn columnPACKDTYPE;

            private DataColumn columnUNITID;

            private DataColumn columnUNITNAME;

            private DataColumn columnTAXGRPRATE;

            private DataColumn columnQUANTITY;

            private DataColumn columnPRICE;

            private DataColumn columnPRICEVAT;

            private DataColumn columnITEMSUM;

            private DataColumn columnITEMSUMVAT;

            private DataColumn columnBARCODE;

            private DataColumn columnDISCSUM;

            private DataColumn columnEXPECTEDQUANTITY;

            private LOCALDOCITEMSRowChangeEventHandler LOCALDOCITEMSRowChangingEvent;

            private LOCALDOCITEMSRowChangeEventHandler LOCALDOCITEMSRowChangedEvent;

            private LOCALDOCITEMSRowChangeEventHandler LOCALDOCITEMSRowDeletingEvent;

            private LOCALDOCITEMSRowChangeEventHandler LOCALDOCITEMSRowDeletedEvent;

            [DebuggerNonUserCode]
            public LOCALDOCITEMSDataTable() {
                this.TableName = "LOCALDOCITEMS";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal LOCALDOCITEMSDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn DOCIDColumn { get { return this.columnDOCID; } }

            [DebuggerNonUserCode]
            public DataColumn DOCITEMNUMColumn { get { return this.columnDOCITEMNUM; } }

            [DebuggerNonUserCode]
            public DataColumn ARTIDColumn { get { return this.columnARTID; } }

            [DebuggerNonUserCode]
            public DataColumn ARTCODEColumn { get { return this.columnARTCODE; } }

            [DebuggerNonUserCode]
            public DataColumn ARTNAMEColumn { get { return this.columnARTNAME; } }

            [DebuggerNonUserCode]
            public DataColumn PACKIDColumn { get { return this.columnPACKID; } }

            [DebuggerNonUserCode]
            public DataColumn PACKNAMEColumn { get { return this.columnPACKNAME; } }

            [DebuggerNonUserCode]
            public DataColumn QUANTMASKColumn { get { return this.columnQUANTMASK; } }

            [DebuggerNonUserCode]
            public DataColumn PACKDTYPEColumn { get { return this.columnPACKDTYPE; } }

            [DebuggerNonUserCode]
            public DataColumn UNITIDColumn { get { return this.columnUNITID; } }

            [DebuggerNonUserCode]
            public DataColumn UNITNAMEColumn { get { return this.columnUNITNAME; } }

            [DebuggerNonUserCode]
            public DataColumn TAXGRPRATEColumn { get { return this.columnTAXGRPRATE; } }

            [DebuggerNonUserCode]
            public DataColumn QUANTITYColumn { get { return this.columnQUANTITY; } }

            [DebuggerNonUserCode]
            public DataColumn PRICEColumn { get { return this.columnPRICE; } }

            [DebuggerNonUserCode]
            public DataColumn PRICEVATColumn { get { return this.columnPRICEVAT; } }

            [DebuggerNonUserCode]
            public DataColumn ITEMSUMColumn { get { return this.columnITEMSUM; } }

            [DebuggerNonUserCode]
            public DataColumn ITEMSUMVATColumn { get { return this.columnITEMSUMVAT; } }

            [DebuggerNonUserCode]
            public DataColumn BARCODEColumn { get { return this.columnBARCODE; } }

            [DebuggerNonUserCode]
            public DataColumn DISCSUMColumn { get { return this.columnDISCSUM; } }

            [DebuggerNonUserCode]
            public DataColumn EXPECTEDQUANTITYColumn { get { return this.columnEXPECTEDQUANTITY; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public LOCALDOCITEMSRow this[int index] { get { return ((LOCALDOCITEMSRow)(this.Rows[index])); } }

            public event LOCALDOCITEMSRowChangeEventHandler LOCALDOCITEMSRowChanging {
                add { this.LOCALDOCITEMSRowChangingEvent += value; }
                remove { this.LOCALDOCITEMSRowChangingEvent -= value; }
            }

            public event LOCALDOCITEMSRowChangeEventHandler LOCALDOCITEMSRowChanged {
                add { this.LOCALDOCITEMSRowChangedEvent += value; }
                remove { this.LOCALDOCITEMSRowChangedEvent -= value; }
            }

            public event LOCALDOCITEMSRowChangeEventHandler LOCALDOCITEMSRowDeleting {
                add { this.LOCALDOCITEMSRowDeletingEvent += value; }
                remove { this.LOCALDOCITEMSRowDeletingEvent -= value; }
            }

            public event LOCALDOCITEMSRowChangeEventHandler LOCALDOCITEMSRowDeleted {
                add { this.LOCALDOCITEMSRowDeletedEvent += value; }
                remove { this.LOCALDOCITEMSRowDeletedEvent -= value; }
            }

            [DebuggerNonUserCode]
            public void AddLOCALDOCITEMSRow(LOCALDOCITEMSRow row) { this.Rows.Add(row); }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                LOCALDOCITEMSDataTable cln = ((LOCALDOCITEMSDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new LOCALDOCITEMSDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnDOCID = base.Columns["DOCID"];
                this.columnDOCITEMNUM = base.Columns["DOCITEMNUM"];
                this.columnARTID = base.Columns["ARTID"];
                this.columnARTCODE = base.Columns["ARTCODE"];
                this.columnARTNAME = base.Columns["ARTNAME"];
                this.columnPACKID = base.Columns["PACKID"];
                this.columnPACKNAME = base.Columns["PACKNAME"];
                this.columnQUANTMASK = base.Columns["QUANTMASK"];
                this.columnPACKDTYPE = base.Columns["PACKDTYPE"];
                this.columnUNITID = base.Columns["UNITID"];
                this.columnUNITNAME = base.Columns["UNITNAME"];
                this.columnTAXGRPRATE = base.Columns["TAXGRPRATE"];
                this.columnQUANTITY = base.Columns["QUANTITY"];
                this.columnPRICE = base.Columns["PRICE"];
                this.columnPRICEVAT = base.Columns["PRICEVAT"];
                this.columnITEMSUM = base.Columns["ITEMSUM"];
                this.columnITEMSUMVAT = base.Columns["ITEMSUMVAT"];
                this.columnBARCODE = base.Columns["BARCODE"];
                this.columnDISCSUM = base.Columns["DISCSUM"];
                this.columnEXPECTEDQUANTITY = base.Columns["EXPECTEDQUANTITY"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnDOCID = new DataColumn("DOCID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDOCID);
                this.columnDOCITEMNUM = new DataColumn("DOCITEMNUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDOCITEMNUM);
                this.columnARTID = new DataColumn("ARTID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnARTID);
                this.columnARTCODE = new DataColumn("ARTCODE", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnARTCODE);
                this.columnARTNAME = new DataColumn("ARTNAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnARTNAME);
                this.columnPACKID = new DataColumn("PACKID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPACKID);
                this.columnPACKNAME = new DataColumn("PACKNAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPACKNAME);
                this.columnQUANTMASK = new DataColumn("QUANTMASK", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnQUANTMASK);
                this.columnPACKDTYPE = new DataColumn("PACKDTYPE", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPACKDTYPE);
                this.columnUNITID = new DataColumn("UNITID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUNITID);
                this.columnUNITNAME = new DataColumn("UNITNAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnUNITNAME);
                this.columnTAXGRPRATE = new DataColumn("TAXGRPRATE", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnTAXGRPRATE);
                this.columnQUANTITY = new DataColumn("QUANTITY", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnQUANTITY);
                this.columnPRICE = new DataColumn("PRICE", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnPRICE);
                this.columnPRICEVAT = new DataColumn("PRICEVAT", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnPRICEVAT);
                this.columnITEMSUM = new DataColumn("ITEMSUM", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnITEMSUM);
                this.columnITEMSUMVAT = new DataColumn("ITEMSUMVAT", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnITEMSUMVAT);
                this.columnBARCODE = new DataColumn("BARCODE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnBARCODE);
                this.columnDISCSUM = new DataColumn("DISCSUM", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnDISCSUM);
                this.columnEXPECTEDQUANTITY = new DataColumn("EXPECTEDQUANTITY", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnEXPECTEDQUANTITY);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnDOCID, this.columnDOCITEMNUM }, true));
                this.columnDOCID.AllowDBNull = false;
                this.columnDOCITEMNUM.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            public LOCALDOCITEMSRow NewLOCALDOCITEMSRow() { return ((LOCALDOCITEMSRow)(this.NewRow())); }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LOCALDOCITEMSRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(LOCALDOCITEMSRow); }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.LOCALDOCITEMSRowChangedEvent != null)) {
                    this.LOCALDOCITEMSRowChangedEvent(this, new LOCALDOCITEMSRowChangeEvent(((LOCALDOCITEMSRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.LOCALDOCITEMSRowChangingEvent != null)) {
                    this.LOCALDOCITEMSRowChangingEvent(this, new LOCALDOCITEMSRowChangeEvent(((LOCALDOCITEMSRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.LOCALDOCITEMSRowDeletedEvent != null)) {
                    this.LOCALDOCITEMSRowDeletedEvent(this, new LOCALDOCITEMSRowChangeEvent(((LOCALDOCITEMSRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.LOCALDOCITEMSRowDeletingEvent != null)) {
                    this.LOCALDOCITEMSRowDeletingEvent(this, new LOCALDOCITEMSRowChangeEvent(((LOCALDOCITEMSRow)(e.Row)), e.Action));
                }
            }
        }

        public partial class LOCALDOCITEMSRow {
            private LOCALDOCITEMSDataTable tableLOCALDOCITEMS;

            [DebuggerNonUserCode]
            internal LOCALDOCITEMSRow(DataRowBuilder rb) : base(rb) {
                this.tableLOCALDOCITEMS = ((LOCALDOCITEMSDataTable)(this.Table));
            }

            [DebuggerNonUserCode]
            public int DOCID {
                get {
                    return ((int)(this[this.tableLOCALDOCITEMS.DOCIDColumn]));
                }
                set { this[this.tableLOCALDOCITEMS.DOCIDColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int DOCITEMNUM {
                get {
                    return ((int)(this[this.tableLOCALDOCITEMS.DOCITEMNUMColumn]));
                }
                set { this[this.tableLOCALDOCITEMS.DOCITEMNUMColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int ARTID {
                get {
                    try { return ((int)(this[this.tableLOCALDOCITEMS.ARTIDColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ARTID' in table 'LOCALDOCITEMS' is DBNull.", e); }
                }
                set { this[this.tableLOCALDOCITEMS.ARTIDColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int ARTCODE {
                get {
                    try { return ((int)(this[this.tableLOCALDOCITEMS.ARTCODEColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ARTCODE' in table 'LOCALDOCITEMS' is DBNull.", e); }
                }
                set { this[this.tableLOCALDOCITEMS.ARTCODEColumn] = value; }
            }

            [DebuggerNonUserCode]
            public string ARTNAME {
                get {
                    try { return ((string)(this[this.tableLOCALDOCITEMS.ARTNAMEColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ARTNAME' in table 'LOCALDOCITEMS' is DBNull.", e); }
                }
                set { this[this.tableLOCALDOCITEMS.ARTNAMEColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int PACKID {
                get {
                    try { return ((int)(this[this.tableLOCALDOCITEMS.PACKIDColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PACKID' in table 'LOCALDOCITEMS' is DBNull.", e); }
                }
                set { this[this.tableLOCALDOCITEMS.PACKIDColumn] = value; }
            }

            [DebuggerNonUserCode]
            public string PACKNAME {
                get {
                    try { return ((string)(this[this.tableLOCALDOCITEMS.PACKNAMEColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PACKNAME' in table 'LOCALDOCITEMS' is DBNull.", e); }
                }
                set { this[this.tableLOCALDOCITEMS.PACKNAMEColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int QUANTMASK {
                get {
                    try { return ((int)(this[this.tableLOCALDOCITEMS.QUANTMASKColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'QUANTMASK' in table 'LOCALDOCITEMS' is DBNull.", e); }
                }
                set { this[this.tableLOCALDOCITEMS.QUANTMASKColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int PACKDTYPE {
                get {
                    try { return ((int)(this[this.tableLOCALDOCITEMS.PACKDTYPEColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PACKDTYPE' in table 'LOCALDOCITEMS' is DBNull.", e); }
                }
                set { this[this.tableLOCALDOCITEMS.PACKDTYPEColumn] = value; }
            }
        }

        [Serializable]
        public partial class TASKDataTable : DataTable, IEnumerable {
            private DataColumn columnDOCID;

            private DataColumn columnTASKUSERID;

            private DataColumn columnTASKUSERFULLNAME;

            private DataColumn columnTASKDATE;

            private DataColumn columnTASKSTATUS;

            private TASKRowChangeEventHandler TASKRowChangingEvent;

            private TASKRowChangeEventHandler TASKRowChangedEvent;

            private TASKRowChangeEventHandler TASKRowDeletingEvent;

            private TASKRowChangeEventHandler TASKRowDeletedEvent;

            [DebuggerNonUserCode]
            public TASKDataTable() {
                this.TableName = "TASK";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal TASKDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn DOCIDColumn { get { return this.columnDOCID; } }

            [DebuggerNonUserCode]
            public DataColumn TASKUSERIDColumn { get { return this.columnTASKUSERID; } }

            [DebuggerNonUserCode]
            public DataColumn TASKUSERFULLNAMEColumn { get { return this.columnTASKUSERFULLNAME; } }

            [DebuggerNonUserCode]
            public DataColumn TASKDATEColumn { get { return this.columnTASKDATE; } }

            [DebuggerNonUserCode]
            public DataColumn TASKSTATUSColumn { get { return this.columnTASKSTATUS; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public TASKRow this[int index] { get { return ((TASKRow)(this.Rows[index])); } }

            public event TASKRowChangeEventHandler TASKRowChanging {
                add { this.TASKRowChangingEvent += value; }
                remove { this.TASKRowChangingEvent -= value; }
            }

            public event TASKRowChangeEventHandler TASKRowChanged {
                add { this.TASKRowChangedEvent += value; }
                remove { this.TASKRowChangedEvent -= value; }
            }

            public event TASKRowChangeEventHandler TASKRowDeleting {
                add { this.TASKRowDeletingEvent += value; }
                remove { this.TASKRowDeletingEvent -= value; }
            }

            public event TASKRowChangeEventHandler TASKRowDeleted {
                add { this.TASKRowDeletedEvent += value; }
                remove { this.TASKRowDeletedEvent -= value; }
            }

            [DebuggerNonUserCode]
            public TASKRow FindByDOCID(int DOCID) {
                return ((TASKRow)(this.Rows.Find(new object[] { DOCID })));
            }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                TASKDataTable cln = ((TASKDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new TASKDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnDOCID = base.Columns["DOCID"];
                this.columnTASKUSERID = base.Columns["TASKUSERID"];
                this.columnTASKUSERFULLNAME = base.Columns["TASKUSERFULLNAME"];
                this.columnTASKDATE = base.Columns["TASKDATE"];
                this.columnTASKSTATUS = base.Columns["TASKSTATUS"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnDOCID = new DataColumn("DOCID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDOCID);
                this.columnTASKUSERID = new DataColumn("TASKUSERID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnTASKUSERID);
                this.columnTASKUSERFULLNAME = new DataColumn("TASKUSERFULLNAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTASKUSERFULLNAME);
                this.columnTASKDATE = new DataColumn("TASKDATE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTASKDATE);
                this.columnTASKSTATUS = new DataColumn("TASKSTATUS", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnTASKSTATUS);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnDOCID }, true));
                this.columnDOCID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            public TASKRow NewTASKRow() { return ((TASKRow)(this.NewRow())); }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TASKRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(TASKRow); }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.TASKRowChangedEvent != null)) {
                    this.TASKRowChangedEvent(this, new TASKRowChangeEvent(((TASKRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.TASKRowChangingEvent != null)) {
                    this.TASKRowChangingEvent(this, new TASKRowChangeEvent(((TASKRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.TASKRowDeletedEvent != null)) {
                    this.TASKRowDeletedEvent(this, new TASKRowChangeEvent(((TASKRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.TASKRowDeletingEvent != null)) {
                    this.TASKRowDeletingEvent(this, new TASKRowChangeEvent(((TASKRow)(e.Row)), e.Action));
                }
            }
        }

        public partial class TASKRow : DataRow {
            private TASKDataTable tableTASK;

            [DebuggerNonUserCode]
            internal TASKRow(DataRowBuilder rb) : base(rb) {
                this.tableTASK = ((TASKDataTable)(this.Table));
            }

            [DebuggerNonUserCode]
            public int DOCID {
                get {
                    return ((int)(this[this.tableTASK.DOCIDColumn]));
                }
                set { this[this.tableTASK.DOCIDColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int TASKUSERID {
                get {
                    return ((int)(this[this.tableTASK.TASKUSERIDColumn]));
                }
                set { this[this.tableTASK.TASKUSERIDColumn] = value; }
            }

            [DebuggerNonUserCode]
            public string TASKUSERFULLNAME {
                get {
                    try { return ((string)(this[this.tableTASK.TASKUSERFULLNAMEColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TASKUSERFULLNAME' in table 'TASK' is DBNull.", e); }
                }
                set { this[this.tableTASK.TASKUSERFULLNAMEColumn] = value; }
            }

            [DebuggerNonUserCode]
            public string TASKDATE {
                get {
                    return ((string)(this[this.tableTASK.TASKDATEColumn]));
                }
                set { this[this.tableTASK.TASKDATEColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int TASKSTATUS {
                get {
                    return ((int)(this[this.tableTASK.TASKSTATUSColumn]));
                }
                set { this[this.tableTASK.TASKSTATUSColumn] = value; }
            }

        }

        [Serializable]
        public partial class TASKTRANSLOGDataTable : DataTable, IEnumerable {
            private DataColumn columnDOCID;

            private DataColumn columnSYNCSTATUS;

            private DataColumn columnISMODIFIED;

            private TASKTRANSLOGRowChangeEventHandler TASKTRANSLOGRowChangingEvent;

            private TASKTRANSLOGRowChangeEventHandler TASKTRANSLOGRowChangedEvent;

            private TASKTRANSLOGRowChangeEventHandler TASKTRANSLOGRowDeletingEvent;

            private TASKTRANSLOGRowChangeEventHandler TASKTRANSLOGRowDeletedEvent;

            [DebuggerNonUserCode]
            public TASKTRANSLOGDataTable() {
                this.TableName = "TASKTRANSLOG";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal TASKTRANSLOGDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn DOCIDColumn { get { return this.columnDOCID; } }

            [DebuggerNonUserCode]
            public DataColumn SYNCSTATUSColumn { get { return this.columnSYNCSTATUS; } }

            [DebuggerNonUserCode]
            public DataColumn ISMODIFIEDColumn { get { return this.columnISMODIFIED; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public TASKTRANSLOGRow this[int index] { get { return ((TASKTRANSLOGRow)(this.Rows[index])); } }

            public event TASKTRANSLOGRowChangeEventHandler TASKTRANSLOGRowChanging {
                add { this.TASKTRANSLOGRowChangingEvent += value; }
                remove { this.TASKTRANSLOGRowChangingEvent -= value; }
            }

            public event TASKTRANSLOGRowChangeEventHandler TASKTRANSLOGRowChanged {
                add { this.TASKTRANSLOGRowChangedEvent += value; }
                remove { this.TASKTRANSLOGRowChangedEvent -= value; }
            }

            public event TASKTRANSLOGRowChangeEventHandler TASKTRANSLOGRowDeleting {
                add { this.TASKTRANSLOGRowDeletingEvent += value; }
                remove { this.TASKTRANSLOGRowDeletingEvent -= value; }
            }

            public event TASKTRANSLOGRowChangeEventHandler TASKTRANSLOGRowDeleted {
                add { this.TASKTRANSLOGRowDeletedEvent += value; }
                remove { this.TASKTRANSLOGRowDeletedEvent -= value; }
            }

            [DebuggerNonUserCode]
            public TASKTRANSLOGRow FindByDOCID(int DOCID) {
                return ((TASKTRANSLOGRow)(this.Rows.Find(new object[] { DOCID })));
            }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                TASKTRANSLOGDataTable cln = ((TASKTRANSLOGDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new TASKTRANSLOGDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnDOCID = base.Columns["DOCID"];
                this.columnSYNCSTATUS = base.Columns["SYNCSTATUS"];
                this.columnISMODIFIED = base.Columns["ISMODIFIED"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnDOCID = new DataColumn("DOCID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDOCID);
                this.columnSYNCSTATUS = new DataColumn("SYNCSTATUS", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnSYNCSTATUS);
                this.columnISMODIFIED = new DataColumn("ISMODIFIED", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnISMODIFIED);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnDOCID }, true));
                this.columnDOCID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            public TASKTRANSLOGRow NewTASKTRANSLOGRow() { return ((TASKTRANSLOGRow)(this.NewRow())); }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TASKTRANSLOGRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(TASKTRANSLOGRow); }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.TASKTRANSLOGRowChangedEvent != null)) {
                    this.TASKTRANSLOGRowChangedEvent(this, new TASKTRANSLOGRowChangeEvent(((TASKTRANSLOGRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.TASKTRANSLOGRowChangingEvent != null)) {
                    this.TASKTRANSLOGRowChangingEvent(this, new TASKTRANSLOGRowChangeEvent(((TASKTRANSLOGRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.TASKTRANSLOGRowDeletedEvent != null)) {
                    this.TASKTRANSLOGRowDeletedEvent(this, new TASKTRANSLOGRowChangeEvent(((TASKTRANSLOGRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.TASKTRANSLOGRowDeletingEvent != null)) {
                    this.TASKTRANSLOGRowDeletingEvent(this, new TASKTRANSLOGRowChangeEvent(((TASKTRANSLOGRow)(e.Row)), e.Action));
                }
            }
        }

        [Serializable]
        public partial class DOCDataTable : DataTable, IEnumerable {
            private DataColumn columnSAREAID;

            private DataColumn columnSYSTEMID;

            private DataColumn columnDOCID;

            private DataColumn columnDOCDATE;

            private DataColumn columnDOCTYPE;

            private DataColumn columnDOCNUM;

            private DataColumn columnHEADERQTY;

            private DataColumn columnITEMSQTY;

            private DataColumn columnDELFLAG;

            private DataColumn columnUPDATENUM;

            private DOCRowChangeEventHandler DOCRowChangingEvent;

            private DOCRowChangeEventHandler DOCRowChangedEvent;

            private DOCRowChangeEventHandler DOCRowDeletingEvent;

            private DOCRowChangeEventHandler DOCRowDeletedEvent;

            [DebuggerNonUserCode]
            public DOCDataTable() {
                this.TableName = "DOC";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal DOCDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn SAREAIDColumn { get { return this.columnSAREAID; } }

            [DebuggerNonUserCode]
            public DataColumn SYSTEMIDColumn { get { return this.columnSYSTEMID; } }

            [DebuggerNonUserCode]
            public DataColumn DOCIDColumn { get { return this.columnDOCID; } }

            [DebuggerNonUserCode]
            public DataColumn DOCDATEColumn { get { return this.columnDOCDATE; } }

            [DebuggerNonUserCode]
            public DataColumn DOCTYPEColumn { get { return this.columnDOCTYPE; } }

            [DebuggerNonUserCode]
            public DataColumn DOCNUMColumn { get { return this.columnDOCNUM; } }

            [DebuggerNonUserCode]
            public DataColumn HEADERQTYColumn { get { return this.columnHEADERQTY; } }

            [DebuggerNonUserCode]
            public DataColumn ITEMSQTYColumn { get { return this.columnITEMSQTY; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public DOCRow this[int index] { get { return ((DOCRow)(this.Rows[index])); } }

            public event DOCRowChangeEventHandler DOCRowChanging {
                add { this.DOCRowChangingEvent += value; }
                remove { this.DOCRowChangingEvent -= value; }
            }

            public event DOCRowChangeEventHandler DOCRowChanged {
                add { this.DOCRowChangedEvent += value; }
                remove { this.DOCRowChangedEvent -= value; }
            }

            public event DOCRowChangeEventHandler DOCRowDeleting {
                add { this.DOCRowDeletingEvent += value; }
                remove { this.DOCRowDeletingEvent -= value; }
            }

            public event DOCRowChangeEventHandler DOCRowDeleted {
                add { this.DOCRowDeletedEvent += value; }
                remove { this.DOCRowDeletedEvent -= value; }
            }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                DOCDataTable cln = ((DOCDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new DOCDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnSAREAID = base.Columns["SAREAID"];
                this.columnSYSTEMID = base.Columns["SYSTEMID"];
                this.columnDOCID = base.Columns["DOCID"];
                this.columnDOCDATE = base.Columns["DOCDATE"];
                this.columnDOCTYPE = base.Columns["DOCTYPE"];
                this.columnDOCNUM = base.Columns["DOCNUM"];
                this.columnHEADERQTY = base.Columns["HEADERQTY"];
                this.columnITEMSQTY = base.Columns["ITEMSQTY"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnSAREAID = new DataColumn("SAREAID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnSAREAID);
                this.columnSYSTEMID = new DataColumn("SYSTEMID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnSYSTEMID);
                this.columnDOCID = new DataColumn("DOCID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDOCID);
                this.columnDOCDATE = new DataColumn("DOCDATE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDOCDATE);
                this.columnDOCTYPE = new DataColumn("DOCTYPE", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDOCTYPE);
                this.columnDOCNUM = new DataColumn("DOCNUM", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDOCNUM);
                this.columnHEADERQTY = new DataColumn("HEADERQTY", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnHEADERQTY);
                this.columnITEMSQTY = new DataColumn("ITEMSQTY", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnITEMSQTY);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnSAREAID, this.columnSYSTEMID, this.columnDOCID }, true));
                this.columnSAREAID.AllowDBNull = false;
                this.columnSYSTEMID.AllowDBNull = false;
                this.columnDOCID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DOCRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(DOCRow); }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.DOCRowChangedEvent != null)) {
                    this.DOCRowChangedEvent(this, new DOCRowChangeEvent(((DOCRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.DOCRowChangingEvent != null)) {
                    this.DOCRowChangingEvent(this, new DOCRowChangeEvent(((DOCRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.DOCRowDeletedEvent != null)) {
                    this.DOCRowDeletedEvent(this, new DOCRowChangeEvent(((DOCRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.DOCRowDeletingEvent != null)) {
                    this.DOCRowDeletingEvent(this, new DOCRowChangeEvent(((DOCRow)(e.Row)), e.Action));
                }
            }
        }

        [Serializable]
        public partial class DOCHEADERDataTable : DataTable, IEnumerable {
            private DataColumn columnSAREAID;

            private DataColumn columnSYSTEMID;

            private DataColumn columnDOCID;

            private DataColumn columnFIELDKEY;

            private DataColumn columnFIELDVALUE;

            private DataColumn columnDELFLAG;

            private DataColumn columnUPDATENUM;

            private DOCHEADERRowChangeEventHandler DOCHEADERRowChangingEvent;

            private DOCHEADERRowChangeEventHandler DOCHEADERRowChangedEvent;

            private DOCHEADERRowChangeEventHandler DOCHEADERRowDeletingEvent;

            private DOCHEADERRowChangeEventHandler DOCHEADERRowDeletedEvent;

            [DebuggerNonUserCode]
            public DOCHEADERDataTable() {
                this.TableName = "DOCHEADER";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal DOCHEADERDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn SAREAIDColumn { get { return this.columnSAREAID; } }

            [DebuggerNonUserCode]
            public DataColumn SYSTEMIDColumn { get { return this.columnSYSTEMID; } }

            [DebuggerNonUserCode]
            public DataColumn DOCIDColumn { get { return this.columnDOCID; } }

            [DebuggerNonUserCode]
            public DataColumn FIELDKEYColumn { get { return this.columnFIELDKEY; } }

            [DebuggerNonUserCode]
            public DataColumn FIELDVALUEColumn { get { return this.columnFIELDVALUE; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public DOCHEADERRow this[int index] { get { return ((DOCHEADERRow)(this.Rows[index])); } }

            public event DOCHEADERRowChangeEventHandler DOCHEADERRowChanging {
                add { this.DOCHEADERRowChangingEvent += value; }
                remove { this.DOCHEADERRowChangingEvent -= value; }
            }

            public event DOCHEADERRowChangeEventHandler DOCHEADERRowChanged {
                add { this.DOCHEADERRowChangedEvent += value; }
                remove { this.DOCHEADERRowChangedEvent -= value; }
            }

            public event DOCHEADERRowChangeEventHandler DOCHEADERRowDeleting {
                add { this.DOCHEADERRowDeletingEvent += value; }
                remove { this.DOCHEADERRowDeletingEvent -= value; }
            }

            public event DOCHEADERRowChangeEventHandler DOCHEADERRowDeleted {
                add { this.DOCHEADERRowDeletedEvent += value; }
                remove { this.DOCHEADERRowDeletedEvent -= value; }
            }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                DOCHEADERDataTable cln = ((DOCHEADERDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new DOCHEADERDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnSAREAID = base.Columns["SAREAID"];
                this.columnSYSTEMID = base.Columns["SYSTEMID"];
                this.columnDOCID = base.Columns["DOCID"];
                this.columnFIELDKEY = base.Columns["FIELDKEY"];
                this.columnFIELDVALUE = base.Columns["FIELDVALUE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnSAREAID = new DataColumn("SAREAID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnSAREAID);
                this.columnSYSTEMID = new DataColumn("SYSTEMID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnSYSTEMID);
                this.columnDOCID = new DataColumn("DOCID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDOCID);
                this.columnFIELDKEY = new DataColumn("FIELDKEY", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnFIELDKEY);
                this.columnFIELDVALUE = new DataColumn("FIELDVALUE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFIELDVALUE);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnSAREAID, this.columnSYSTEMID, this.columnDOCID, this.columnFIELDKEY }, true));
                this.columnSAREAID.AllowDBNull = false;
                this.columnSYSTEMID.AllowDBNull = false;
                this.columnDOCID.AllowDBNull = false;
                this.columnFIELDKEY.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DOCHEADERRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(DOCHEADERRow); }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.DOCHEADERRowChangedEvent != null)) {
                    this.DOCHEADERRowChangedEvent(this, new DOCHEADERRowChangeEvent(((DOCHEADERRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.DOCHEADERRowChangingEvent != null)) {
                    this.DOCHEADERRowChangingEvent(this, new DOCHEADERRowChangeEvent(((DOCHEADERRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.DOCHEADERRowDeletedEvent != null)) {
                    this.DOCHEADERRowDeletedEvent(this, new DOCHEADERRowChangeEvent(((DOCHEADERRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.DOCHEADERRowDeletingEvent != null)) {
                    this.DOCHEADERRowDeletingEvent(this, new DOCHEADERRowChangeEvent(((DOCHEADERRow)(e.Row)), e.Action));
                }
            }
        }

        [Serializable]
        public partial class DOCITEMSDataTable : DataTable, IEnumerable {
            private DataColumn columnSAREAID;

            private DataColumn columnSYSTEMID;

            private DataColumn columnDOCID;

            private DataColumn columnDOCITEMNUM;

            private DataColumn columnARTID;

            private DataColumn columnARTCODE;

            private DataColumn columnPACKID;

            private DataColumn columnARTNAME;

            private DataColumn columnPACKNAME;

            private DataColumn columnPACKDTYPE;

            private DataColumn columnQUANTMASK;

            private DataColumn columnUNITID;

            private DataColumn columnUNITNAME;

            private DataColumn columnTAXGRPRATE;

            private DataColumn columnQUANTITY;

            private DataColumn columnPRICE;

            private DataColumn columnPRICEVAT;

            private DataColumn columnITEMSUM;

            private DataColumn columnITEMSUMVAT;

            private DataColumn columnDELFLAG;

            private DataColumn columnUPDATENUM;

            private DataColumn columnDISCSUM;

            private DOCITEMSRowChangeEventHandler DOCITEMSRowChangingEvent;

            private DOCITEMSRowChangeEventHandler DOCITEMSRowChangedEvent;

            private DOCITEMSRowChangeEventHandler DOCITEMSRowDeletingEvent;

            private DOCITEMSRowChangeEventHandler DOCITEMSRowDeletedEvent;

            [DebuggerNonUserCode]
            public DOCITEMSDataTable() {
                this.TableName = "DOCITEMS";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal DOCITEMSDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn SAREAIDColumn { get { return this.columnSAREAID; } }

            [DebuggerNonUserCode]
            public DataColumn SYSTEMIDColumn { get { return this.columnSYSTEMID; } }

            [DebuggerNonUserCode]
            public DataColumn DOCIDColumn { get { return this.columnDOCID; } }

            [DebuggerNonUserCode]
            public DataColumn DOCITEMNUMColumn { get { return this.columnDOCITEMNUM; } }

            [DebuggerNonUserCode]
            public DataColumn ARTIDColumn { get { return this.columnARTID; } }

            [DebuggerNonUserCode]
            public DataColumn ARTCODEColumn { get { return this.columnARTCODE; } }

            [DebuggerNonUserCode]
            public DataColumn PACKIDColumn { get { return this.columnPACKID; } }

            [DebuggerNonUserCode]
            public DataColumn ARTNAMEColumn { get { return this.columnARTNAME; } }

            [DebuggerNonUserCode]
            public DataColumn PACKNAMEColumn { get { return this.columnPACKNAME; } }

            [DebuggerNonUserCode]
            public DataColumn PACKDTYPEColumn { get { return this.columnPACKDTYPE; } }

            [DebuggerNonUserCode]
            public DataColumn QUANTMASKColumn { get { return this.columnQUANTMASK; } }

            [DebuggerNonUserCode]
            public DataColumn UNITIDColumn { get { return this.columnUNITID; } }

            [DebuggerNonUserCode]
            public DataColumn UNITNAMEColumn { get { return this.columnUNITNAME; } }

            [DebuggerNonUserCode]
            public DataColumn TAXGRPRATEColumn { get { return this.columnTAXGRPRATE; } }

            [DebuggerNonUserCode]
            public DataColumn QUANTITYColumn { get { return this.columnQUANTITY; } }

            [DebuggerNonUserCode]
            public DataColumn PRICEColumn { get { return this.columnPRICE; } }

            [DebuggerNonUserCode]
            public DataColumn PRICEVATColumn { get { return this.columnPRICEVAT; } }

            [DebuggerNonUserCode]
            public DataColumn ITEMSUMColumn { get { return this.columnITEMSUM; } }

            [DebuggerNonUserCode]
            public DataColumn ITEMSUMVATColumn { get { return this.columnITEMSUMVAT; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public DataColumn DISCSUMColumn { get { return this.columnDISCSUM; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public DOCITEMSRow this[int index] { get { return ((DOCITEMSRow)(this.Rows[index])); } }

            public event DOCITEMSRowChangeEventHandler DOCITEMSRowChanging {
                add { this.DOCITEMSRowChangingEvent += value; }
                remove { this.DOCITEMSRowChangingEvent -= value; }
            }

            public event DOCITEMSRowChangeEventHandler DOCITEMSRowChanged {
                add { this.DOCITEMSRowChangedEvent += value; }
                remove { this.DOCITEMSRowChangedEvent -= value; }
            }

            public event DOCITEMSRowChangeEventHandler DOCITEMSRowDeleting {
                add { this.DOCITEMSRowDeletingEvent += value; }
                remove { this.DOCITEMSRowDeletingEvent -= value; }
            }

            public event DOCITEMSRowChangeEventHandler DOCITEMSRowDeleted {
                add { this.DOCITEMSRowDeletedEvent += value; }
                remove { this.DOCITEMSRowDeletedEvent -= value; }
            }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                DOCITEMSDataTable cln = ((DOCITEMSDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new DOCITEMSDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnSAREAID = base.Columns["SAREAID"];
                this.columnSYSTEMID = base.Columns["SYSTEMID"];
                this.columnDOCID = base.Columns["DOCID"];
                this.columnDOCITEMNUM = base.Columns["DOCITEMNUM"];
                this.columnARTID = base.Columns["ARTID"];
                this.columnARTCODE = base.Columns["ARTCODE"];
                this.columnPACKID = base.Columns["PACKID"];
                this.columnARTNAME = base.Columns["ARTNAME"];
                this.columnPACKNAME = base.Columns["PACKNAME"];
                this.columnPACKDTYPE = base.Columns["PACKDTYPE"];
                this.columnQUANTMASK = base.Columns["QUANTMASK"];
                this.columnUNITID = base.Columns["UNITID"];
                this.columnUNITNAME = base.Columns["UNITNAME"];
                this.columnTAXGRPRATE = base.Columns["TAXGRPRATE"];
                this.columnQUANTITY = base.Columns["QUANTITY"];
                this.columnPRICE = base.Columns["PRICE"];
                this.columnPRICEVAT = base.Columns["PRICEVAT"];
                this.columnITEMSUM = base.Columns["ITEMSUM"];
                this.columnITEMSUMVAT = base.Columns["ITEMSUMVAT"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
                this.columnDISCSUM = base.Columns["DISCSUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnSAREAID = new DataColumn("SAREAID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnSAREAID);
                this.columnSYSTEMID = new DataColumn("SYSTEMID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnSYSTEMID);
                this.columnDOCID = new DataColumn("DOCID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDOCID);
                this.columnDOCITEMNUM = new DataColumn("DOCITEMNUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDOCITEMNUM);
                this.columnARTID = new DataColumn("ARTID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnARTID);
                this.columnARTCODE = new DataColumn("ARTCODE", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnARTCODE);
                this.columnPACKID = new DataColumn("PACKID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPACKID);
                this.columnARTNAME = new DataColumn("ARTNAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnARTNAME);
                this.columnPACKNAME = new DataColumn("PACKNAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPACKNAME);
                this.columnPACKDTYPE = new DataColumn("PACKDTYPE", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPACKDTYPE);
                this.columnQUANTMASK = new DataColumn("QUANTMASK", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnQUANTMASK);
                this.columnUNITID = new DataColumn("UNITID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUNITID);
                this.columnUNITNAME = new DataColumn("UNITNAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnUNITNAME);
                this.columnTAXGRPRATE = new DataColumn("TAXGRPRATE", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnTAXGRPRATE);
                this.columnQUANTITY = new DataColumn("QUANTITY", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnQUANTITY);
                this.columnPRICE = new DataColumn("PRICE", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnPRICE);
                this.columnPRICEVAT = new DataColumn("PRICEVAT", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnPRICEVAT);
                this.columnITEMSUM = new DataColumn("ITEMSUM", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnITEMSUM);
                this.columnITEMSUMVAT = new DataColumn("ITEMSUMVAT", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnITEMSUMVAT);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.columnDISCSUM = new DataColumn("DISCSUM", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnDISCSUM);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnSAREAID, this.columnSYSTEMID, this.columnDOCID, this.columnDOCITEMNUM }, true));
                this.columnSAREAID.AllowDBNull = false;
                this.columnSYSTEMID.AllowDBNull = false;
                this.columnDOCID.AllowDBNull = false;
                this.columnDOCITEMNUM.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DOCITEMSRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(DOCITEMSRow); }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.DOCITEMSRowChangedEvent != null)) {
                    this.DOCITEMSRowChangedEvent(this, new DOCITEMSRowChangeEvent(((DOCITEMSRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.DOCITEMSRowChangingEvent != null)) {
                    this.DOCITEMSRowChangingEvent(this, new DOCITEMSRowChangeEvent(((DOCITEMSRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.DOCITEMSRowDeletedEvent != null)) {
                    this.DOCITEMSRowDeletedEvent(this, new DOCITEMSRowChangeEvent(((DOCITEMSRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.DOCITEMSRowDeletingEvent != null)) {
                    this.DOCITEMSRowDeletingEvent(this, new DOCITEMSRowChangeEvent(((DOCITEMSRow)(e.Row)), e.Action));
                }
            }
        }

        [Serializable]
        public partial class PROBLEMDOCDataTable : DataTable, IEnumerable {
            private DataColumn columnDOCID;

            private DataColumn columnSAREAID;

            private DataColumn columnTIMEPARSED;

            private DataColumn columnPARSEMSG;

            private PROBLEMDOCRowChangeEventHandler PROBLEMDOCRowChangingEvent;

            private PROBLEMDOCRowChangeEventHandler PROBLEMDOCRowChangedEvent;

            private PROBLEMDOCRowChangeEventHandler PROBLEMDOCRowDeletingEvent;

            private PROBLEMDOCRowChangeEventHandler PROBLEMDOCRowDeletedEvent;

            [DebuggerNonUserCode]
            public PROBLEMDOCDataTable() {
                this.TableName = "PROBLEMDOC";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal PROBLEMDOCDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn DOCIDColumn { get { return this.columnDOCID; } }

            [DebuggerNonUserCode]
            public DataColumn SAREAIDColumn { get { return this.columnSAREAID; } }

            [DebuggerNonUserCode]
            public DataColumn TIMEPARSEDColumn { get { return this.columnTIMEPARSED; } }

            [DebuggerNonUserCode]
            public DataColumn PARSEMSGColumn { get { return this.columnPARSEMSG; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public PROBLEMDOCRow this[int index] { get { return ((PROBLEMDOCRow)(this.Rows[index])); } }

            public event PROBLEMDOCRowChangeEventHandler PROBLEMDOCRowChanging {
                add { this.PROBLEMDOCRowChangingEvent += value; }
                remove { this.PROBLEMDOCRowChangingEvent -= value; }
            }

            public event PROBLEMDOCRowChangeEventHandler PROBLEMDOCRowChanged {
                add { this.PROBLEMDOCRowChangedEvent += value; }
                remove { this.PROBLEMDOCRowChangedEvent -= value; }
            }

            public event PROBLEMDOCRowChangeEventHandler PROBLEMDOCRowDeleting {
                add { this.PROBLEMDOCRowDeletingEvent += value; }
                remove { this.PROBLEMDOCRowDeletingEvent -= value; }
            }

            public event PROBLEMDOCRowChangeEventHandler PROBLEMDOCRowDeleted {
                add { this.PROBLEMDOCRowDeletedEvent += value; }
                remove { this.PROBLEMDOCRowDeletedEvent -= value; }
            }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                PROBLEMDOCDataTable cln = ((PROBLEMDOCDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new PROBLEMDOCDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnDOCID = base.Columns["DOCID"];
                this.columnSAREAID = base.Columns["SAREAID"];
                this.columnTIMEPARSED = base.Columns["TIMEPARSED"];
                this.columnPARSEMSG = base.Columns["PARSEMSG"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnDOCID = new DataColumn("DOCID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDOCID);
                this.columnSAREAID = new DataColumn("SAREAID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnSAREAID);
                this.columnTIMEPARSED = new DataColumn("TIMEPARSED", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTIMEPARSED);
                this.columnPARSEMSG = new DataColumn("PARSEMSG", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPARSEMSG);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnDOCID, this.columnSAREAID }, true));
                this.columnDOCID.AllowDBNull = false;
                this.columnSAREAID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PROBLEMDOCRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(PROBLEMDOCRow); }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.PROBLEMDOCRowChangedEvent != null)) {
                    this.PROBLEMDOCRowChangedEvent(this, new PROBLEMDOCRowChangeEvent(((PROBLEMDOCRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.PROBLEMDOCRowChangingEvent != null)) {
                    this.PROBLEMDOCRowChangingEvent(this, new PROBLEMDOCRowChangeEvent(((PROBLEMDOCRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.PROBLEMDOCRowDeletedEvent != null)) {
                    this.PROBLEMDOCRowDeletedEvent(this, new PROBLEMDOCRowChangeEvent(((PROBLEMDOCRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.PROBLEMDOCRowDeletingEvent != null)) {
                    this.PROBLEMDOCRowDeletingEvent(this, new PROBLEMDOCRowChangeEvent(((PROBLEMDOCRow)(e.Row)), e.Action));
                }
            }
        }

        [Serializable]
        public partial class DOCREQUESTDataTable : DataTable, IEnumerable {
            private DataColumn columnSAREAID;

            private DataColumn columnDOCID;

            private DataColumn columnDOCTYPE;

            private DataColumn columnDOCNUM;

            private DataColumn columnDOCDATE;

            private DataColumn columnPRICETYPE;

            private DataColumn columnHEADERQTY;

            private DataColumn columnITEMSQTY;

            private DataColumn columnDELFLAG;

            private DataColumn columnUPDATENUM;

            private DOCREQUESTRowChangeEventHandler DOCREQUESTRowChangingEvent;

            private DOCREQUESTRowChangeEventHandler DOCREQUESTRowChangedEvent;

            private DOCREQUESTRowChangeEventHandler DOCREQUESTRowDeletingEvent;

            private DOCREQUESTRowChangeEventHandler DOCREQUESTRowDeletedEvent;

            [DebuggerNonUserCode]
            public DOCREQUESTDataTable() {
                this.TableName = "DOCREQUEST";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal DOCREQUESTDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn SAREAIDColumn { get { return this.columnSAREAID; } }

            [DebuggerNonUserCode]
            public DataColumn DOCIDColumn { get { return this.columnDOCID; } }

            [DebuggerNonUserCode]
            public DataColumn DOCTYPEColumn { get { return this.columnDOCTYPE; } }

            [DebuggerNonUserCode]
            public DataColumn DOCNUMColumn { get { return this.columnDOCNUM; } }

            [DebuggerNonUserCode]
            public DataColumn DOCDATEColumn { get { return this.columnDOCDATE; } }

            [DebuggerNonUserCode]
            public DataColumn PRICETYPEColumn { get { return this.columnPRICETYPE; } }

            [DebuggerNonUserCode]
            public DataColumn HEADERQTYColumn { get { return this.columnHEADERQTY; } }

            [DebuggerNonUserCode]
            public DataColumn ITEMSQTYColumn { get { return this.columnITEMSQTY; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public DOCREQUESTRow this[int index] { get { return ((DOCREQUESTRow)(this.Rows[index])); } }

            public event DOCREQUESTRowChangeEventHandler DOCREQUESTRowChanging {
                add { this.DOCREQUESTRowChangingEvent += value; }
                remove { this.DOCREQUESTRowChangingEvent -= value; }
            }

            public event DOCREQUESTRowChangeEventHandler DOCREQUESTRowChanged {
                add { this.DOCREQUESTRowChangedEvent += value; }
                remove { this.DOCREQUESTRowChangedEvent -= value; }
            }

            public event DOCREQUESTRowChangeEventHandler DOCREQUESTRowDeleting {
                add { this.DOCREQUESTRowDeletingEvent += value; }
                remove { this.DOCREQUESTRowDeletingEvent -= value; }
            }

            public event DOCREQUESTRowChangeEventHandler DOCREQUESTRowDeleted {
                add { this.DOCREQUESTRowDeletedEvent += value; }
                remove { this.DOCREQUESTRowDeletedEvent -= value; }
            }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                DOCREQUESTDataTable cln = ((DOCREQUESTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new DOCREQUESTDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnSAREAID = base.Columns["SAREAID"];
                this.columnDOCID = base.Columns["DOCID"];
                this.columnDOCTYPE = base.Columns["DOCTYPE"];
                this.columnDOCNUM = base.Columns["DOCNUM"];
                this.columnDOCDATE = base.Columns["DOCDATE"];
                this.columnPRICETYPE = base.Columns["PRICETYPE"];
                this.columnHEADERQTY = base.Columns["HEADERQTY"];
                this.columnITEMSQTY = base.Columns["ITEMSQTY"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnSAREAID = new DataColumn("SAREAID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnSAREAID);
                this.columnDOCID = new DataColumn("DOCID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDOCID);
                this.columnDOCTYPE = new DataColumn("DOCTYPE", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDOCTYPE);
                this.columnDOCNUM = new DataColumn("DOCNUM", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDOCNUM);
                this.columnDOCDATE = new DataColumn("DOCDATE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDOCDATE);
                this.columnPRICETYPE = new DataColumn("PRICETYPE", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPRICETYPE);
                this.columnHEADERQTY = new DataColumn("HEADERQTY", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnHEADERQTY);
                this.columnITEMSQTY = new DataColumn("ITEMSQTY", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnITEMSQTY);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnSAREAID, this.columnDOCID }, true));
                this.columnSAREAID.AllowDBNull = false;
                this.columnDOCID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DOCREQUESTRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(DOCREQUESTRow); }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.DOCREQUESTRowChangedEvent != null)) {
                    this.DOCREQUESTRowChangedEvent(this, new DOCREQUESTRowChangeEvent(((DOCREQUESTRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.DOCREQUESTRowChangingEvent != null)) {
                    this.DOCREQUESTRowChangingEvent(this, new DOCREQUESTRowChangeEvent(((DOCREQUESTRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.DOCREQUESTRowDeletedEvent != null)) {
                    this.DOCREQUESTRowDeletedEvent(this, new DOCREQUESTRowChangeEvent(((DOCREQUESTRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.DOCREQUESTRowDeletingEvent != null)) {
                    this.DOCREQUESTRowDeletingEvent(this, new DOCREQUESTRowChangeEvent(((DOCREQUESTRow)(e.Row)), e.Action));
                }
            }
        }

        [Serializable]
        public partial class DOCREQUESTHEADERDataTable : DataTable, IEnumerable {
            private DataColumn columnSAREAID;

            private DataColumn columnDOCID;

            private DataColumn columnFIELDKEY;

            private DataColumn columnFIELDVALUE;

            private DataColumn columnDELFLAG;

            private DataColumn columnUPDATENUM;

            private DOCREQUESTHEADERRowChangeEventHandler DOCREQUESTHEADERRowChangingEvent;

            private DOCREQUESTHEADERRowChangeEventHandler DOCREQUESTHEADERRowChangedEvent;

            private DOCREQUESTHEADERRowChangeEventHandler DOCREQUESTHEADERRowDeletingEvent;

            private DOCREQUESTHEADERRowChangeEventHandler DOCREQUESTHEADERRowDeletedEvent;

            [DebuggerNonUserCode]
            public DOCREQUESTHEADERDataTable() {
                this.TableName = "DOCREQUESTHEADER";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal DOCREQUESTHEADERDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn SAREAIDColumn { get { return this.columnSAREAID; } }

            [DebuggerNonUserCode]
            public DataColumn DOCIDColumn { get { return this.columnDOCID; } }

            [DebuggerNonUserCode]
            public DataColumn FIELDKEYColumn { get { return this.columnFIELDKEY; } }

            [DebuggerNonUserCode]
            public DataColumn FIELDVALUEColumn { get { return this.columnFIELDVALUE; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public DOCREQUESTHEADERRow this[int index] { get { return ((DOCREQUESTHEADERRow)(this.Rows[index])); } }

            public event DOCREQUESTHEADERRowChangeEventHandler DOCREQUESTHEADERRowChanging {
                add { this.DOCREQUESTHEADERRowChangingEvent += value; }
                remove { this.DOCREQUESTHEADERRowChangingEvent -= value; }
            }

            public event DOCREQUESTHEADERRowChangeEventHandler DOCREQUESTHEADERRowChanged {
                add { this.DOCREQUESTHEADERRowChangedEvent += value; }
                remove { this.DOCREQUESTHEADERRowChangedEvent -= value; }
            }

            public event DOCREQUESTHEADERRowChangeEventHandler DOCREQUESTHEADERRowDeleting {
                add { this.DOCREQUESTHEADERRowDeletingEvent += value; }
                remove { this.DOCREQUESTHEADERRowDeletingEvent -= value; }
            }

            public event DOCREQUESTHEADERRowChangeEventHandler DOCREQUESTHEADERRowDeleted {
                add { this.DOCREQUESTHEADERRowDeletedEvent += value; }
                remove { this.DOCREQUESTHEADERRowDeletedEvent -= value; }
            }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                DOCREQUESTHEADERDataTable cln = ((DOCREQUESTHEADERDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new DOCREQUESTHEADERDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnSAREAID = base.Columns["SAREAID"];
                this.columnDOCID = base.Columns["DOCID"];
                this.columnFIELDKEY = base.Columns["FIELDKEY"];
                this.columnFIELDVALUE = base.Columns["FIELDVALUE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnSAREAID = new DataColumn("SAREAID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnSAREAID);
                this.columnDOCID = new DataColumn("DOCID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDOCID);
                this.columnFIELDKEY = new DataColumn("FIELDKEY", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnFIELDKEY);
                this.columnFIELDVALUE = new DataColumn("FIELDVALUE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFIELDVALUE);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnSAREAID, this.columnDOCID, this.columnFIELDKEY }, true));
                this.columnSAREAID.AllowDBNull = false;
                this.columnDOCID.AllowDBNull = false;
                this.columnFIELDKEY.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DOCREQUESTHEADERRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(DOCREQUESTHEADERRow); }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.DOCREQUESTHEADERRowChangedEvent != null)) {
                    this.DOCREQUESTHEADERRowChangedEvent(this, new DOCREQUESTHEADERRowChangeEvent(((DOCREQUESTHEADERRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.DOCREQUESTHEADERRowChangingEvent != null)) {
                    this.DOCREQUESTHEADERRowChangingEvent(this, new DOCREQUESTHEADERRowChangeEvent(((DOCREQUESTHEADERRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.DOCREQUESTHEADERRowDeletedEvent != null)) {
                    this.DOCREQUESTHEADERRowDeletedEvent(this, new DOCREQUESTHEADERRowChangeEvent(((DOCREQUESTHEADERRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.DOCREQUESTHEADERRowDeletingEvent != null)) {
                    this.DOCREQUESTHEADERRowDeletingEvent(this, new DOCREQUESTHEADERRowChangeEvent(((DOCREQUESTHEADERRow)(e.Row)), e.Action));
                }
            }
        }

        [Serializable]
        public partial class DOCREQUESTITEMSDataTable : DataTable, IEnumerable {
            private DataColumn columnSAREAID;

            private DataColumn columnDOCID;

            private DataColumn columnDOCITEMNUM;

            private DataColumn columnPACKID;

            private DataColumn columnQUANTITY;

            private DataColumn columnPRICE;

            private DataColumn columnDELFLAG;

            private DataColumn columnUPDATENUM;

            private DataColumn columnDISCSUM;

            private DOCREQUESTITEMSRowChangeEventHandler DOCREQUESTITEMSRowChangingEvent;

            private DOCREQUESTITEMSRowChangeEventHandler DOCREQUESTITEMSRowChangedEvent;

            private DOCREQUESTITEMSRowChangeEventHandler DOCREQUESTITEMSRowDeletingEvent;

            private DOCREQUESTITEMSRowChangeEventHandler DOCREQUESTITEMSRowDeletedEvent;

            [DebuggerNonUserCode]
            public DOCREQUESTITEMSDataTable() {
                this.TableName = "DOCREQUESTITEMS";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal DOCREQUESTITEMSDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn SAREAIDColumn { get { return this.columnSAREAID; } }

            [DebuggerNonUserCode]
            public DataColumn DOCIDColumn { get { return this.columnDOCID; } }

            [DebuggerNonUserCode]
            public DataColumn DOCITEMNUMColumn { get { return this.columnDOCITEMNUM; } }

            [DebuggerNonUserCode]
            public DataColumn PACKIDColumn { get { return this.columnPACKID; } }

            [DebuggerNonUserCode]
            public DataColumn QUANTITYColumn { get { return this.columnQUANTITY; } }

            [DebuggerNonUserCode]
            public DataColumn PRICEColumn { get { return this.columnPRICE; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public DataColumn DISCSUMColumn { get { return this.columnDISCSUM; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public DOCREQUESTITEMSRow this[int index] { get { return ((DOCREQUESTITEMSRow)(this.Rows[index])); } }

            public event DOCREQUESTITEMSRowChangeEventHandler DOCREQUESTITEMSRowChanging {
                add { this.DOCREQUESTITEMSRowChangingEvent += value; }
                remove { this.DOCREQUESTITEMSRowChangingEvent -= value; }
            }

            public event DOCREQUESTITEMSRowChangeEventHandler DOCREQUESTITEMSRowChanged {
                add { this.DOCREQUESTITEMSRowChangedEvent += value; }
                remove { this.DOCREQUESTITEMSRowChangedEvent -= value; }
            }

            public event DOCREQUESTITEMSRowChangeEventHandler DOCREQUESTITEMSRowDeleting {
                add { this.DOCREQUESTITEMSRowDeletingEvent += value; }
                remove { this.DOCREQUESTITEMSRowDeletingEvent -= value; }
            }

            public event DOCREQUESTITEMSRowChangeEventHandler DOCREQUESTITEMSRowDeleted {
                add { this.DOCREQUESTITEMSRowDeletedEvent += value; }
                remove { this.DOCREQUESTITEMSRowDeletedEvent -= value; }
            }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                DOCREQUESTITEMSDataTable cln = ((DOCREQUESTITEMSDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new DOCREQUESTITEMSDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnSAREAID = base.Columns["SAREAID"];
                this.columnDOCID = base.Columns["DOCID"];
                this.columnDOCITEMNUM = base.Columns["DOCITEMNUM"];
                this.columnPACKID = base.Columns["PACKID"];
                this.columnQUANTITY = base.Columns["QUANTITY"];
                this.columnPRICE = base.Columns["PRICE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
                this.columnDISCSUM = base.Columns["DISCSUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnSAREAID = new DataColumn("SAREAID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnSAREAID);
                this.columnDOCID = new DataColumn("DOCID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDOCID);
                this.columnDOCITEMNUM = new DataColumn("DOCITEMNUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDOCITEMNUM);
                this.columnPACKID = new DataColumn("PACKID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPACKID);
                this.columnQUANTITY = new DataColumn("QUANTITY", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnQUANTITY);
                this.columnPRICE = new DataColumn("PRICE", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnPRICE);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.columnDISCSUM = new DataColumn("DISCSUM", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnDISCSUM);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnSAREAID, this.columnDOCID, this.columnDOCITEMNUM }, true));
                this.columnSAREAID.AllowDBNull = false;
                this.columnDOCID.AllowDBNull = false;
                this.columnDOCITEMNUM.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DOCREQUESTITEMSRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(DOCREQUESTITEMSRow); }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.DOCREQUESTITEMSRowChangedEvent != null)) {
                    this.DOCREQUESTITEMSRowChangedEvent(this, new DOCREQUESTITEMSRowChangeEvent(((DOCREQUESTITEMSRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.DOCREQUESTITEMSRowChangingEvent != null)) {
                    this.DOCREQUESTITEMSRowChangingEvent(this, new DOCREQUESTITEMSRowChangeEvent(((DOCREQUESTITEMSRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.DOCREQUESTITEMSRowDeletedEvent != null)) {
                    this.DOCREQUESTITEMSRowDeletedEvent(this, new DOCREQUESTITEMSRowChangeEvent(((DOCREQUESTITEMSRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.DOCREQUESTITEMSRowDeletingEvent != null)) {
                    this.DOCREQUESTITEMSRowDeletingEvent(this, new DOCREQUESTITEMSRowChangeEvent(((DOCREQUESTITEMSRow)(e.Row)), e.Action));
                }
            }
        }
    }
}
