// Typed DataSet parts that the .xsd generator would give: the tables, rows and events that the
// gateways and domain classes use and that the other ArticleDataSet files lack (columns as in db/doclibs-local.sql).
namespace QuaneRen.MP2003.Documents.Gateways {
    using System;
    using System.Collections;
    using System.Data;
    using System.Diagnostics;

    public partial class ArticleDataSet {
        public partial class UNITRow : DataRow {
            private UNITDataTable tableUNIT;

            [DebuggerNonUserCode]
            internal UNITRow(DataRowBuilder rb) : base(rb) {
                this.tableUNIT = ((UNITDataTable)(this.Table));
            }

            [DebuggerNonUserCode]
            public int UNITID {
                get {
                    return ((int)(this[this.tableUNIT.UNITIDColumn]));
                }
                set { this[this.tableUNIT.UNITIDColumn] = value; }
            }

            [DebuggerNonUserCode]
            public string UNITNAME {
                get {
                    return ((string)(this[this.tableUNIT.UNITNAMEColumn]));
                }
                set { this[this.tableUNIT.UNITNAMEColumn] = value; }
            }

            [DebuggerNonUserCode]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableUNIT.DELFLAGColumn]));
                }
                set { this[this.tableUNIT.DELFLAGColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableUNIT.UPDATENUMColumn]));
                }
                set { this[this.tableUNIT.UPDATENUMColumn] = value; }
            }

            [DebuggerNonUserCode]
            public string UNITFULLNAME {
                get {
                    try { return ((string)(this[this.tableUNIT.UNITFULLNAMEColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'UNITFULLNAME' in table 'UNIT' is DBNull.", e); }
                }
                set { this[this.tableUNIT.UNITFULLNAMEColumn] = value; }
            }

            [DebuggerNonUserCode]
            public bool IsUNITFULLNAMENull() { return this.IsNull(this.tableUNIT.UNITFULLNAMEColumn); }
        }

        public class UNITRowChangeEvent : EventArgs {
            private UNITRow eventRow;
            private DataRowAction eventAction;

            [DebuggerNonUserCode]
            public UNITRowChangeEvent(UNITRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [DebuggerNonUserCode]
            public UNITRow Row { get { return this.eventRow; } }

            [DebuggerNonUserCode]
            public DataRowAction Action { get { return this.eventAction; } }
        }

        public delegate void UNITRowChangeEventHandler(object sender, UNITRowChangeEvent e);

        public partial class TAXGRPDataTable {
            [DebuggerNonUserCode]
            public DataColumn TAXGRPTYPEColumn { get { return this.columnTAXGRPTYPE; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public TAXGRPRow this[int index] { get { return ((TAXGRPRow)(this.Rows[index])); } }

            public event TAXGRPRowChangeEventHandler TAXGRPRowChanging {
                add { this.TAXGRPRowChangingEvent += value; }
                remove { this.TAXGRPRowChangingEvent -= value; }
            }

            public event TAXGRPRowChangeEventHandler TAXGRPRowChanged {
                add { this.TAXGRPRowChangedEvent += value; }
                remove { this.TAXGRPRowChangedEvent -= value; }
            }

            public event TAXGRPRowChangeEventHandler TAXGRPRowDeleting {
                add { this.TAXGRPRowDeletingEvent += value; }
                remove { this.TAXGRPRowDeletingEvent -= value; }
            }

            public event TAXGRPRowChangeEventHandler TAXGRPRowDeleted {
                add { this.TAXGRPRowDeletedEvent += value; }
                remove { this.TAXGRPRowDeletedEvent -= value; }
            }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                TAXGRPDataTable cln = ((TAXGRPDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new TAXGRPDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnTAXGRPID = base.Columns["TAXGRPID"];
                this.columnTAXGRPNAME = base.Columns["TAXGRPNAME"];
                this.columnTAXGRPRATE = base.Columns["TAXGRPRATE"];
                this.columnTAXGRPTYPE = base.Columns["TAXGRPTYPE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnTAXGRPID = new DataColumn("TAXGRPID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnTAXGRPID);
                this.columnTAXGRPNAME = new DataColumn("TAXGRPNAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTAXGRPNAME);
                this.columnTAXGRPRATE = new DataColumn("TAXGRPRATE", typeof(double), null, MappingType.Element);
                base.Columns.Add(this.columnTAXGRPRATE);
                this.columnTAXGRPTYPE = new DataColumn("TAXGRPTYPE", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnTAXGRPTYPE);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnTAXGRPID }, true));
                this.columnTAXGRPID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            public TAXGRPRow NewTAXGRPRow() { return ((TAXGRPRow)(this.NewRow())); }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TAXGRPRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(TAXGRPRow); }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.TAXGRPRowChangedEvent != null)) {
                    this.TAXGRPRowChangedEvent(this, new TAXGRPRowChangeEvent(((TAXGRPRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.TAXGRPRowChangingEvent != null)) {
                    this.TAXGRPRowChangingEvent(this, new TAXGRPRowChangeEvent(((TAXGRPRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.TAXGRPRowDeletedEvent != null)) {
                    this.TAXGRPRowDeletedEvent(this, new TAXGRPRowChangeEvent(((TAXGRPRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.TAXGRPRowDeletingEvent != null)) {
                    this.TAXGRPRowDeletingEvent(this, new TAXGRPRowChangeEvent(((TAXGRPRow)(e.Row)), e.Action));
                }
            }
        }

        public partial class TAXGRPRow : DataRow {
            private TAXGRPDataTable tableTAXGRP;

            [DebuggerNonUserCode]
            internal TAXGRPRow(DataRowBuilder rb) : base(rb) {
                this.tableTAXGRP = ((TAXGRPDataTable)(this.Table));
            }

            [DebuggerNonUserCode]
            public int TAXGRPID {
                get {
                    return ((int)(this[this.tableTAXGRP.TAXGRPIDColumn]));
                }
                set { this[this.tableTAXGRP.TAXGRPIDColumn] = value; }
            }

            [DebuggerNonUserCode]
            public string TAXGRPNAME {
                get {
                    try { return ((string)(this[this.tableTAXGRP.TAXGRPNAMEColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TAXGRPNAME' in table 'TAXGRP' is DBNull.", e); }
                }
                set { this[this.tableTAXGRP.TAXGRPNAMEColumn] = value; }
            }

            [DebuggerNonUserCode]
            public double TAXGRPRATE {
                get {
                    return ((double)(this[this.tableTAXGRP.TAXGRPRATEColumn]));
                }
                set { this[this.tableTAXGRP.TAXGRPRATEColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int TAXGRPTYPE {
                get {
                    return ((int)(this[this.tableTAXGRP.TAXGRPTYPEColumn]));
                }
                set { this[this.tableTAXGRP.TAXGRPTYPEColumn] = value; }
            }

            [DebuggerNonUserCode]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableTAXGRP.DELFLAGColumn]));
                }
                set { this[this.tableTAXGRP.DELFLAGColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableTAXGRP.UPDATENUMColumn]));
                }
                set { this[this.tableTAXGRP.UPDATENUMColumn] = value; }
            }

            [DebuggerNonUserCode]
            public bool IsTAXGRPNAMENull() { return this.IsNull(this.tableTAXGRP.TAXGRPNAMEColumn); }
        }

        public class TAXGRPRowChangeEvent : EventArgs {
            private TAXGRPRow eventRow;
            private DataRowAction eventAction;

            [DebuggerNonUserCode]
            public TAXGRPRowChangeEvent(TAXGRPRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [DebuggerNonUserCode]
            public TAXGRPRow Row { get { return this.eventRow; } }

            [DebuggerNonUserCode]
            public DataRowAction Action { get { return this.eventAction; } }
        }

        public delegate void TAXGRPRowChangeEventHandler(object sender, TAXGRPRowChangeEvent e);

        [Serializable]
        public partial class EXBARCDataTable : DataTable, IEnumerable {
            private DataColumn columnEXBARCID;

            private DataColumn columnPACKID;

            private DataColumn columnEXBARCTYPE;

            private DataColumn columnEXBARCBODY;

            private DataColumn columnDELFLAG;

            private DataColumn columnUPDATENUM;

            [DebuggerNonUserCode]
            public EXBARCDataTable() {
                this.TableName = "EXBARC";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal EXBARCDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn EXBARCIDColumn { get { return this.columnEXBARCID; } }

            [DebuggerNonUserCode]
            public DataColumn PACKIDColumn { get { return this.columnPACKID; } }

            [DebuggerNonUserCode]
            public DataColumn EXBARCTYPEColumn { get { return this.columnEXBARCTYPE; } }

            [DebuggerNonUserCode]
            public DataColumn EXBARCBODYColumn { get { return this.columnEXBARCBODY; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public EXBARCRow this[int index] { get { return ((EXBARCRow)(this.Rows[index])); } }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                EXBARCDataTable cln = ((EXBARCDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new EXBARCDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnEXBARCID = base.Columns["EXBARCID"];
                this.columnPACKID = base.Columns["PACKID"];
                this.columnEXBARCTYPE = base.Columns["EXBARCTYPE"];
                this.columnEXBARCBODY = base.Columns["EXBARCBODY"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnEXBARCID = new DataColumn("EXBARCID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnEXBARCID);
                this.columnPACKID = new DataColumn("PACKID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPACKID);
                this.columnEXBARCTYPE = new DataColumn("EXBARCTYPE", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnEXBARCTYPE);
                this.columnEXBARCBODY = new DataColumn("EXBARCBODY", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnEXBARCBODY);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnEXBARCID }, true));
                this.columnEXBARCID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new EXBARCRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(EXBARCRow); }

        }

        public partial class EXBARCRow : DataRow {
            private EXBARCDataTable tableEXBARC;

            [DebuggerNonUserCode]
            internal EXBARCRow(DataRowBuilder rb) : base(rb) {
                this.tableEXBARC = ((EXBARCDataTable)(this.Table));
            }

            [DebuggerNonUserCode]
            public int EXBARCID {
                get {
                    return ((int)(this[this.tableEXBARC.EXBARCIDColumn]));
                }
                set { this[this.tableEXBARC.EXBARCIDColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int PACKID {
                get {
                    return ((int)(this[this.tableEXBARC.PACKIDColumn]));
                }
                set { this[this.tableEXBARC.PACKIDColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int EXBARCTYPE {
                get {
                    return ((int)(this[this.tableEXBARC.EXBARCTYPEColumn]));
                }
                set { this[this.tableEXBARC.EXBARCTYPEColumn] = value; }
            }

            [DebuggerNonUserCode]
            public string EXBARCBODY {
                get {
                    return ((string)(this[this.tableEXBARC.EXBARCBODYColumn]));
                }
                set { this[this.tableEXBARC.EXBARCBODYColumn] = value; }
            }

            [DebuggerNonUserCode]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableEXBARC.DELFLAGColumn]));
                }
                set { this[this.tableEXBARC.DELFLAGColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableEXBARC.UPDATENUMColumn]));
                }
                set { this[this.tableEXBARC.UPDATENUMColumn] = value; }
            }
        }

        public partial class BARCDataTable {
            private DataColumn columnBARCID;

            private DataColumn columnBARCNAME;

            private DataColumn columnBARCMASK;

            private DataColumn columnPREFIXLEN;

            private DataColumn columnDELFLAG;

            private DataColumn columnUPDATENUM;

            private BARCRowChangeEventHandler n;

            private BARCRowChangeEventHandler o;

            private BARCRowChangeEventHandler p;

            private BARCRowChangeEventHandler q;

            [DebuggerNonUserCode]
            public BARCDataTable() {
                this.TableName = "BARC";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal BARCDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn BARCIDColumn { get { return this.columnBARCID; } }

            [DebuggerNonUserCode]
            public DataColumn BARCNAMEColumn { get { return this.columnBARCNAME; } }

            [DebuggerNonUserCode]
            public DataColumn BARCMASKColumn { get { return this.columnBARCMASK; } }

            [DebuggerNonUserCode]
            public DataColumn PREFIXLENColumn { get { return this.columnPREFIXLEN; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public BARCRow this[int index] { get { return ((BARCRow)(this.Rows[index])); } }

            public event BARCRowChangeEventHandler BARCRowChanging {
                add { this.n += value; }
                remove { this.n -= value; }
            }

            public event BARCRowChangeEventHandler BARCRowChanged {
                add { this.o += value; }
                remove { this.o -= value; }
            }

            public event BARCRowChangeEventHandler BARCRowDeleting {
                add { this.p += value; }
                remove { this.p -= value; }
            }

            public event BARCRowChangeEventHandler BARCRowDeleted {
                add { this.q += value; }
                remove { this.q -= value; }
            }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
        }

        public partial class BARCRow {
            private BARCDataTable tableBARC;

            [DebuggerNonUserCode]
            internal BARCRow(DataRowBuilder rb) : base(rb) {
                this.tableBARC = ((BARCDataTable)(this.Table));
            }

            [DebuggerNonUserCode]
            public int BARCID {
                get {
                    return ((int)(this[this.tableBARC.BARCIDColumn]));
                }
                set { this[this.tableBARC.BARCIDColumn] = value; }
            }

            [DebuggerNonUserCode]
            public string BARCNAME {
                get {
                    try { return ((string)(this[this.tableBARC.BARCNAMEColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BARCNAME' in table 'BARC' is DBNull.", e); }
                }
                set { this[this.tableBARC.BARCNAMEColumn] = value; }
            }

            [DebuggerNonUserCode]
            public string BARCMASK {
                get {
                    return ((string)(this[this.tableBARC.BARCMASKColumn]));
                }
                set { this[this.tableBARC.BARCMASKColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int PREFIXLEN {
                get {
                    try { return ((int)(this[this.tableBARC.PREFIXLENColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PREFIXLEN' in table 'BARC' is DBNull.", e); }
                }
                set { this[this.tableBARC.PREFIXLENColumn] = value; }
            }

            [DebuggerNonUserCode]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableBARC.DELFLAGColumn]));
                }
                set { this[this.tableBARC.DELFLAGColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableBARC.UPDATENUMColumn]));
                }
                set { this[this.tableBARC.UPDATENUMColumn] = value; }
            }

        }

        public class BARCRowChangeEvent : EventArgs {
            private BARCRow eventRow;
            private DataRowAction eventAction;

            [DebuggerNonUserCode]
            public BARCRowChangeEvent(BARCRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [DebuggerNonUserCode]
            public BARCRow Row { get { return this.eventRow; } }

            [DebuggerNonUserCode]
            public DataRowAction Action { get { return this.eventAction; } }
        }

        public delegate void BARCRowChangeEventHandler(object sender, BARCRowChangeEvent e);

        public class GRPRowChangeEvent : EventArgs {
            private GRPRow eventRow;
            private DataRowAction eventAction;

            [DebuggerNonUserCode]
            public GRPRowChangeEvent(GRPRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [DebuggerNonUserCode]
            public GRPRow Row { get { return this.eventRow; } }

            [DebuggerNonUserCode]
            public DataRowAction Action { get { return this.eventAction; } }
        }

        public delegate void GRPRowChangeEventHandler(object sender, GRPRowChangeEvent e);

        public partial class PACKDataTable {
            private PACKRowChangeEventHandler PACKRowChangingEvent;

            private PACKRowChangeEventHandler PACKRowChangedEvent;

            private PACKRowChangeEventHandler PACKRowDeletingEvent;

            private PACKRowChangeEventHandler PACKRowDeletedEvent;

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnPACKID = new DataColumn("PACKID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPACKID);
                this.columnARTID = new DataColumn("ARTID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnARTID);
                this.columnBARCID = new DataColumn("BARCID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnBARCID);
                this.columnTAREID = new DataColumn("TAREID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnTAREID);
                this.columnOFFERID = new DataColumn("OFFERID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnOFFERID);
                this.columnUNITID = new DataColumn("UNITID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUNITID);
                this.columnPROPERTYGRPID = new DataColumn("PROPERTYGRPID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPROPERTYGRPID);
                this.columnPACKNAME = new DataColumn("PACKNAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPACKNAME);
                this.columnPACKQUANT = new DataColumn("PACKQUANT", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPACKQUANT);
                this.columnQUANTMASK = new DataColumn("QUANTMASK", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnQUANTMASK);
                this.columnPACKDTYPE = new DataColumn("PACKDTYPE", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPACKDTYPE);
                this.columnPACKSHELFLIFE = new DataColumn("PACKSHELFLIFE", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPACKSHELFLIFE);
                this.columnISDEFAULT = new DataColumn("ISDEFAULT", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnISDEFAULT);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnPACKID }, true));
                this.columnPACKID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            public PACKRow NewPACKRow() { return ((PACKRow)(this.NewRow())); }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PACKRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(PACKRow); }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.PACKRowChangedEvent != null)) {
                    this.PACKRowChangedEvent(this, new PACKRowChangeEvent(((PACKRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.PACKRowChangingEvent != null)) {
                    this.PACKRowChangingEvent(this, new PACKRowChangeEvent(((PACKRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.PACKRowDeletedEvent != null)) {
                    this.PACKRowDeletedEvent(this, new PACKRowChangeEvent(((PACKRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.PACKRowDeletingEvent != null)) {
                    this.PACKRowDeletingEvent(this, new PACKRowChangeEvent(((PACKRow)(e.Row)), e.Action));
                }
            }
        }

        public class PACKRowChangeEvent : EventArgs {
            private PACKRow eventRow;
            private DataRowAction eventAction;

            [DebuggerNonUserCode]
            public PACKRowChangeEvent(PACKRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [DebuggerNonUserCode]
            public PACKRow Row { get { return this.eventRow; } }

            [DebuggerNonUserCode]
            public DataRowAction Action { get { return this.eventAction; } }
        }

        public delegate void PACKRowChangeEventHandler(object sender, PACKRowChangeEvent e);

        [Serializable]
        public partial class PACKPRCDataTable : DataTable, IEnumerable {
            private DataColumn columnPACKID;

            private DataColumn columnPRCLEVELID;

            private DataColumn columnTRFSCHEMEID;

            private DataColumn columnPACKPRICE;

            private DataColumn columnPACKMINPRICE;

            private DataColumn columnDELFLAG;

            private DataColumn columnUPDATENUM;

            private DataColumn columnPACKBONUSMINPRICE;

            private DataColumn columnPACKEXTMINPRICE;

            [DebuggerNonUserCode]
            public PACKPRCDataTable() {
                this.TableName = "PACKPRC";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal PACKPRCDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn PACKIDColumn { get { return this.columnPACKID; } }

            [DebuggerNonUserCode]
            public DataColumn PRCLEVELIDColumn { get { return this.columnPRCLEVELID; } }

            [DebuggerNonUserCode]
            public DataColumn TRFSCHEMEIDColumn { get { return this.columnTRFSCHEMEID; } }

            [DebuggerNonUserCode]
            public DataColumn PACKPRICEColumn { get { return this.columnPACKPRICE; } }

            [DebuggerNonUserCode]
            public DataColumn PACKMINPRICEColumn { get { return this.columnPACKMINPRICE; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public DataColumn PACKBONUSMINPRICEColumn { get { return this.columnPACKBONUSMINPRICE; } }

            [DebuggerNonUserCode]
            public DataColumn PACKEXTMINPRICEColumn { get { return this.columnPACKEXTMINPRICE; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public PACKPRCRow this[int index] { get { return ((PACKPRCRow)(this.Rows[index])); } }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                PACKPRCDataTable cln = ((PACKPRCDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new PACKPRCDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnPACKID = base.Columns["PACKID"];
                this.columnPRCLEVELID = base.Columns["PRCLEVELID"];
                this.columnTRFSCHEMEID = base.Columns["TRFSCHEMEID"];
                this.columnPACKPRICE = base.Columns["PACKPRICE"];
                this.columnPACKMINPRICE = base.Columns["PACKMINPRICE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
                this.columnPACKBONUSMINPRICE = base.Columns["PACKBONUSMINPRICE"];
                this.columnPACKEXTMINPRICE = base.Columns["PACKEXTMINPRICE"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnPACKID = new DataColumn("PACKID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPACKID);
                this.columnPRCLEVELID = new DataColumn("PRCLEVELID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPRCLEVELID);
                this.columnTRFSCHEMEID = new DataColumn("TRFSCHEMEID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnTRFSCHEMEID);
                this.columnPACKPRICE = new DataColumn("PACKPRICE", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnPACKPRICE);
                this.columnPACKMINPRICE = new DataColumn("PACKMINPRICE", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnPACKMINPRICE);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.columnPACKBONUSMINPRICE = new DataColumn("PACKBONUSMINPRICE", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnPACKBONUSMINPRICE);
                this.columnPACKEXTMINPRICE = new DataColumn("PACKEXTMINPRICE", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnPACKEXTMINPRICE);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnPACKID, this.columnPRCLEVELID }, true));
                this.columnPACKID.AllowDBNull = false;
                this.columnPRCLEVELID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PACKPRCRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(PACKPRCRow); }

        }

        [Serializable]
        public partial class ARTDataTable : DataTable, IEnumerable {
            private DataColumn columnARTID;

            private DataColumn columnGRPID;

            private DataColumn columnOFFERID;

            private DataColumn columnTAXGRPID;

            private DataColumn columnMODGRPID;

            private DataColumn columnARTNAME;

            private DataColumn columnCOMPOSCARDID;

            private DataColumn columnARTSNAME;

            private DataColumn columnARTCODE;

            private DataColumn columnDELFLAG;

            private DataColumn columnUPDATENUM;

            [DebuggerNonUserCode]
            public ARTDataTable() {
                this.TableName = "ART";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal ARTDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn ARTIDColumn { get { return this.columnARTID; } }

            [DebuggerNonUserCode]
            public DataColumn GRPIDColumn { get { return this.columnGRPID; } }

            [DebuggerNonUserCode]
            public DataColumn OFFERIDColumn { get { return this.columnOFFERID; } }

            [DebuggerNonUserCode]
            public DataColumn TAXGRPIDColumn { get { return this.columnTAXGRPID; } }

            [DebuggerNonUserCode]
            public DataColumn MODGRPIDColumn { get { return this.columnMODGRPID; } }

            [DebuggerNonUserCode]
            public DataColumn ARTNAMEColumn { get { return this.columnARTNAME; } }

            [DebuggerNonUserCode]
            public DataColumn COMPOSCARDIDColumn { get { return this.columnCOMPOSCARDID; } }

            [DebuggerNonUserCode]
            public DataColumn ARTSNAMEColumn { get { return this.columnARTSNAME; } }

            [DebuggerNonUserCode]
            public DataColumn ARTCODEColumn { get { return this.columnARTCODE; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public ARTRow this[int index] { get { return ((ARTRow)(this.Rows[index])); } }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                ARTDataTable cln = ((ARTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new ARTDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnARTID = base.Columns["ARTID"];
                this.columnGRPID = base.Columns["GRPID"];
                this.columnOFFERID = base.Columns["OFFERID"];
                this.columnTAXGRPID = base.Columns["TAXGRPID"];
                this.columnMODGRPID = base.Columns["MODGRPID"];
                this.columnARTNAME = base.Columns["ARTNAME"];
                this.columnCOMPOSCARDID = base.Columns["COMPOSCARDID"];
                this.columnARTSNAME = base.Columns["ARTSNAME"];
                this.columnARTCODE = base.Columns["ARTCODE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnARTID = new DataColumn("ARTID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnARTID);
                this.columnGRPID = new DataColumn("GRPID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnGRPID);
                this.columnOFFERID = new DataColumn("OFFERID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnOFFERID);
                this.columnTAXGRPID = new DataColumn("TAXGRPID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnTAXGRPID);
                this.columnMODGRPID = new DataColumn("MODGRPID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnMODGRPID);
                this.columnARTNAME = new DataColumn("ARTNAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnARTNAME);
                this.columnCOMPOSCARDID = new DataColumn("COMPOSCARDID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnCOMPOSCARDID);
                this.columnARTSNAME = new DataColumn("ARTSNAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnARTSNAME);
                this.columnARTCODE = new DataColumn("ARTCODE", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnARTCODE);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnARTID }, true));
                this.columnARTID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            public ARTRow NewARTRow() { return ((ARTRow)(this.NewRow())); }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ARTRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(ARTRow); }

        }

        [Serializable]
        public partial class RESTDataTable : DataTable, IEnumerable {
            private DataColumn columnSAREAID;

            private DataColumn columnPACKID;

            private DataColumn columnRESTQUANT;

            private DataColumn columnRESTDATE;

            private DataColumn columnDELFLAG;

            private DataColumn columnUPDATENUM;

            [DebuggerNonUserCode]
            public RESTDataTable() {
                this.TableName = "REST";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal RESTDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn SAREAIDColumn { get { return this.columnSAREAID; } }

            [DebuggerNonUserCode]
            public DataColumn PACKIDColumn { get { return this.columnPACKID; } }

            [DebuggerNonUserCode]
            public DataColumn RESTQUANTColumn { get { return this.columnRESTQUANT; } }

            [DebuggerNonUserCode]
            public DataColumn RESTDATEColumn { get { return this.columnRESTDATE; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public RESTRow this[int index] { get { return ((RESTRow)(this.Rows[index])); } }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                RESTDataTable cln = ((RESTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new RESTDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnSAREAID = base.Columns["SAREAID"];
                this.columnPACKID = base.Columns["PACKID"];
                this.columnRESTQUANT = base.Columns["RESTQUANT"];
                this.columnRESTDATE = base.Columns["RESTDATE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnSAREAID = new DataColumn("SAREAID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnSAREAID);
                this.columnPACKID = new DataColumn("PACKID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPACKID);
                this.columnRESTQUANT = new DataColumn("RESTQUANT", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnRESTQUANT);
                this.columnRESTDATE = new DataColumn("RESTDATE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnRESTDATE);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnSAREAID, this.columnPACKID }, true));
                this.columnSAREAID.AllowDBNull = false;
                this.columnPACKID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RESTRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(RESTRow); }

        }

        [Serializable]
        public partial class COMPOSCARDDataTable : DataTable, IEnumerable {
            private DataColumn columnCOMPOSCARDID;

            private DataColumn columnTASTE;

            private DataColumn columnAPPEARANCE;

            private DataColumn columnNORMMB;

            private DataColumn columnNORMFX;

            private DataColumn columnCOMPOSCARDNUM;

            private DataColumn columnCARDCOMMENT;

            private DataColumn columnPRODUCTION;

            private DataColumn columnFEATURE;

            private DataColumn columnMENUWEIGHT;

            private DataColumn columnCOMPOSCARDDATE;

            private DataColumn columnDELFLAG;

            private DataColumn columnUPDATENUM;

            [DebuggerNonUserCode]
            public COMPOSCARDDataTable() {
                this.TableName = "COMPOSCARD";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal COMPOSCARDDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn COMPOSCARDIDColumn { get { return this.columnCOMPOSCARDID; } }

            [DebuggerNonUserCode]
            public DataColumn TASTEColumn { get { return this.columnTASTE; } }

            [DebuggerNonUserCode]
            public DataColumn APPEARANCEColumn { get { return this.columnAPPEARANCE; } }

            [DebuggerNonUserCode]
            public DataColumn NORMMBColumn { get { return this.columnNORMMB; } }

            [DebuggerNonUserCode]
            public DataColumn NORMFXColumn { get { return this.columnNORMFX; } }

            [DebuggerNonUserCode]
            public DataColumn COMPOSCARDNUMColumn { get { return this.columnCOMPOSCARDNUM; } }

            [DebuggerNonUserCode]
            public DataColumn CARDCOMMENTColumn { get { return this.columnCARDCOMMENT; } }

            [DebuggerNonUserCode]
            public DataColumn PRODUCTIONColumn { get { return this.columnPRODUCTION; } }

            [DebuggerNonUserCode]
            public DataColumn FEATUREColumn { get { return this.columnFEATURE; } }

            [DebuggerNonUserCode]
            public DataColumn MENUWEIGHTColumn { get { return this.columnMENUWEIGHT; } }

            [DebuggerNonUserCode]
            public DataColumn COMPOSCARDDATEColumn { get { return this.columnCOMPOSCARDDATE; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public COMPOSCARDRow this[int index] { get { return ((COMPOSCARDRow)(this.Rows[index])); } }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                COMPOSCARDDataTable cln = ((COMPOSCARDDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new COMPOSCARDDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnCOMPOSCARDID = base.Columns["COMPOSCARDID"];
                this.columnTASTE = base.Columns["TASTE"];
                this.columnAPPEARANCE = base.Columns["APPEARANCE"];
                this.columnNORMMB = base.Columns["NORMMB"];
                this.columnNORMFX = base.Columns["NORMFX"];
                this.columnCOMPOSCARDNUM = base.Columns["COMPOSCARDNUM"];
                this.columnCARDCOMMENT = base.Columns["CARDCOMMENT"];
                this.columnPRODUCTION = base.Columns["PRODUCTION"];
                this.columnFEATURE = base.Columns["FEATURE"];
                this.columnMENUWEIGHT = base.Columns["MENUWEIGHT"];
                this.columnCOMPOSCARDDATE = base.Columns["COMPOSCARDDATE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnCOMPOSCARDID = new DataColumn("COMPOSCARDID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnCOMPOSCARDID);
                this.columnTASTE = new DataColumn("TASTE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTASTE);
                this.columnAPPEARANCE = new DataColumn("APPEARANCE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnAPPEARANCE);
                this.columnNORMMB = new DataColumn("NORMMB", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnNORMMB);
                this.columnNORMFX = new DataColumn("NORMFX", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnNORMFX);
                this.columnCOMPOSCARDNUM = new DataColumn("COMPOSCARDNUM", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnCOMPOSCARDNUM);
                this.columnCARDCOMMENT = new DataColumn("CARDCOMMENT", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnCARDCOMMENT);
                this.columnPRODUCTION = new DataColumn("PRODUCTION", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPRODUCTION);
                this.columnFEATURE = new DataColumn("FEATURE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFEATURE);
                this.columnMENUWEIGHT = new DataColumn("MENUWEIGHT", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnMENUWEIGHT);
                this.columnCOMPOSCARDDATE = new DataColumn("COMPOSCARDDATE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnCOMPOSCARDDATE);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnCOMPOSCARDID }, true));
                this.columnCOMPOSCARDID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new COMPOSCARDRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(COMPOSCARDRow); }

        }

        [Serializable]
        public partial class COMPOSINGRDataTable : DataTable, IEnumerable {
            private DataColumn columnCOMPOSINGRID;

            private DataColumn columnCOMPOSCARDID;

            private DataColumn columnARTID;

            private DataColumn columnNETWEIGHT;

            private DataColumn columnGROSSWEIGHT;

            private DataColumn columnWEIGHT;

            private DataColumn columnPURCHPRICE;

            private DataColumn columnCOMPOSINGRDATE;

            private DataColumn columnDELFLAG;

            private DataColumn columnUPDATENUM;

            [DebuggerNonUserCode]
            public COMPOSINGRDataTable() {
                this.TableName = "COMPOSINGR";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal COMPOSINGRDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn COMPOSINGRIDColumn { get { return this.columnCOMPOSINGRID; } }

            [DebuggerNonUserCode]
            public DataColumn COMPOSCARDIDColumn { get { return this.columnCOMPOSCARDID; } }

            [DebuggerNonUserCode]
            public DataColumn ARTIDColumn { get { return this.columnARTID; } }

            [DebuggerNonUserCode]
            public DataColumn NETWEIGHTColumn { get { return this.columnNETWEIGHT; } }

            [DebuggerNonUserCode]
            public DataColumn GROSSWEIGHTColumn { get { return this.columnGROSSWEIGHT; } }

            [DebuggerNonUserCode]
            public DataColumn WEIGHTColumn { get { return this.columnWEIGHT; } }

            [DebuggerNonUserCode]
            public DataColumn PURCHPRICEColumn { get { return this.columnPURCHPRICE; } }

            [DebuggerNonUserCode]
            public DataColumn COMPOSINGRDATEColumn { get { return this.columnCOMPOSINGRDATE; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public COMPOSINGRRow this[int index] { get { return ((COMPOSINGRRow)(this.Rows[index])); } }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                COMPOSINGRDataTable cln = ((COMPOSINGRDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new COMPOSINGRDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnCOMPOSINGRID = base.Columns["COMPOSINGRID"];
                this.columnCOMPOSCARDID = base.Columns["COMPOSCARDID"];
                this.columnARTID = base.Columns["ARTID"];
                this.columnNETWEIGHT = base.Columns["NETWEIGHT"];
                this.columnGROSSWEIGHT = base.Columns["GROSSWEIGHT"];
                this.columnWEIGHT = base.Columns["WEIGHT"];
                this.columnPURCHPRICE = base.Columns["PURCHPRICE"];
                this.columnCOMPOSINGRDATE = base.Columns["COMPOSINGRDATE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnCOMPOSINGRID = new DataColumn("COMPOSINGRID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnCOMPOSINGRID);
                this.columnCOMPOSCARDID = new DataColumn("COMPOSCARDID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnCOMPOSCARDID);
                this.columnARTID = new DataColumn("ARTID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnARTID);
                this.columnNETWEIGHT = new DataColumn("NETWEIGHT", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnNETWEIGHT);
                this.columnGROSSWEIGHT = new DataColumn("GROSSWEIGHT", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnGROSSWEIGHT);
                this.columnWEIGHT = new DataColumn("WEIGHT", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnWEIGHT);
                this.columnPURCHPRICE = new DataColumn("PURCHPRICE", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnPURCHPRICE);
                this.columnCOMPOSINGRDATE = new DataColumn("COMPOSINGRDATE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnCOMPOSINGRDATE);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnCOMPOSINGRID }, true));
                this.columnCOMPOSINGRID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new COMPOSINGRRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(COMPOSINGRRow); }

        }

        public partial class COMPOSINGRRow : DataRow {
            private COMPOSINGRDataTable tableCOMPOSINGR;

            [DebuggerNonUserCode]
            internal COMPOSINGRRow(DataRowBuilder rb) : base(rb) {
                this.tableCOMPOSINGR = ((COMPOSINGRDataTable)(this.Table));
            }

            [DebuggerNonUserCode]
            public int COMPOSINGRID {
                get {
                    return ((int)(this[this.tableCOMPOSINGR.COMPOSINGRIDColumn]));
                }
                set { this[this.tableCOMPOSINGR.COMPOSINGRIDColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int COMPOSCARDID {
                get {
                    return ((int)(this[this.tableCOMPOSINGR.COMPOSCARDIDColumn]));
                }
                set { this[this.tableCOMPOSINGR.COMPOSCARDIDColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int ARTID {
                get {
                    return ((int)(this[this.tableCOMPOSINGR.ARTIDColumn]));
                }
                set { this[this.tableCOMPOSINGR.ARTIDColumn] = value; }
            }

            [DebuggerNonUserCode]
            public decimal NETWEIGHT {
                get {
                    try { return ((decimal)(this[this.tableCOMPOSINGR.NETWEIGHTColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'NETWEIGHT' in table 'COMPOSINGR' is DBNull.", e); }
                }
                set { this[this.tableCOMPOSINGR.NETWEIGHTColumn] = value; }
            }

            [DebuggerNonUserCode]
            public decimal GROSSWEIGHT {
                get {
                    try { return ((decimal)(this[this.tableCOMPOSINGR.GROSSWEIGHTColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'GROSSWEIGHT' in table 'COMPOSINGR' is DBNull.", e); }
                }
                set { this[this.tableCOMPOSINGR.GROSSWEIGHTColumn] = value; }
            }

            [DebuggerNonUserCode]
            public decimal WEIGHT {
                get {
                    try { return ((decimal)(this[this.tableCOMPOSINGR.WEIGHTColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WEIGHT' in table 'COMPOSINGR' is DBNull.", e); }
                }
                set { this[this.tableCOMPOSINGR.WEIGHTColumn] = value; }
            }

            [DebuggerNonUserCode]
            public decimal PURCHPRICE {
                get {
                    try { return ((decimal)(this[this.tableCOMPOSINGR.PURCHPRICEColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PURCHPRICE' in table 'COMPOSINGR' is DBNull.", e); }
                }
                set { this[this.tableCOMPOSINGR.PURCHPRICEColumn] = value; }
            }

            [DebuggerNonUserCode]
            public string COMPOSINGRDATE {
                get {
                    return ((string)(this[this.tableCOMPOSINGR.COMPOSINGRDATEColumn]));
                }
                set { this[this.tableCOMPOSINGR.COMPOSINGRDATEColumn] = value; }
            }

            [DebuggerNonUserCode]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableCOMPOSINGR.DELFLAGColumn]));
                }
                set { this[this.tableCOMPOSINGR.DELFLAGColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableCOMPOSINGR.UPDATENUMColumn]));
                }
                set { this[this.tableCOMPOSINGR.UPDATENUMColumn] = value; }
            }

        }

        [Serializable]
        public partial class EXTGRPDataTable : DataTable, IEnumerable {
            private DataColumn columnEXTGRPID;

            private DataColumn columnSAREAID;

            private DataColumn columnPARENTEXTGRPID;

            private DataColumn columnEXTGRPNAME;

            private DataColumn columnEXTGRPPICTURE;

            private DataColumn columnDELFLAG;

            private DataColumn columnUPDATENUM;

            [DebuggerNonUserCode]
            public EXTGRPDataTable() {
                this.TableName = "EXTGRP";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal EXTGRPDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn EXTGRPIDColumn { get { return this.columnEXTGRPID; } }

            [DebuggerNonUserCode]
            public DataColumn SAREAIDColumn { get { return this.columnSAREAID; } }

            [DebuggerNonUserCode]
            public DataColumn PARENTEXTGRPIDColumn { get { return this.columnPARENTEXTGRPID; } }

            [DebuggerNonUserCode]
            public DataColumn EXTGRPNAMEColumn { get { return this.columnEXTGRPNAME; } }

            [DebuggerNonUserCode]
            public DataColumn EXTGRPPICTUREColumn { get { return this.columnEXTGRPPICTURE; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public EXTGRPRow this[int index] { get { return ((EXTGRPRow)(this.Rows[index])); } }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                EXTGRPDataTable cln = ((EXTGRPDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new EXTGRPDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnEXTGRPID = base.Columns["EXTGRPID"];
                this.columnSAREAID = base.Columns["SAREAID"];
                this.columnPARENTEXTGRPID = base.Columns["PARENTEXTGRPID"];
                this.columnEXTGRPNAME = base.Columns["EXTGRPNAME"];
                this.columnEXTGRPPICTURE = base.Columns["EXTGRPPICTURE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnEXTGRPID = new DataColumn("EXTGRPID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnEXTGRPID);
                this.columnSAREAID = new DataColumn("SAREAID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnSAREAID);
                this.columnPARENTEXTGRPID = new DataColumn("PARENTEXTGRPID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPARENTEXTGRPID);
                this.columnEXTGRPNAME = new DataColumn("EXTGRPNAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnEXTGRPNAME);
                this.columnEXTGRPPICTURE = new DataColumn("EXTGRPPICTURE", typeof(byte[]), null, MappingType.Element);
                base.Columns.Add(this.columnEXTGRPPICTURE);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnEXTGRPID }, true));
                this.columnEXTGRPID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new EXTGRPRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(EXTGRPRow); }

        }

        public partial class EXTGRPRow : DataRow {
            private EXTGRPDataTable tableEXTGRP;

            [DebuggerNonUserCode]
            internal EXTGRPRow(DataRowBuilder rb) : base(rb) {
                this.tableEXTGRP = ((EXTGRPDataTable)(this.Table));
            }

            [DebuggerNonUserCode]
            public int EXTGRPID {
                get {
                    return ((int)(this[this.tableEXTGRP.EXTGRPIDColumn]));
                }
                set { this[this.tableEXTGRP.EXTGRPIDColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int SAREAID {
                get {
                    try { return ((int)(this[this.tableEXTGRP.SAREAIDColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'SAREAID' in table 'EXTGRP' is DBNull.", e); }
                }
                set { this[this.tableEXTGRP.SAREAIDColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int PARENTEXTGRPID {
                get {
                    try { return ((int)(this[this.tableEXTGRP.PARENTEXTGRPIDColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PARENTEXTGRPID' in table 'EXTGRP' is DBNull.", e); }
                }
                set { this[this.tableEXTGRP.PARENTEXTGRPIDColumn] = value; }
            }

            [DebuggerNonUserCode]
            public string EXTGRPNAME {
                get {
                    return ((string)(this[this.tableEXTGRP.EXTGRPNAMEColumn]));
                }
                set { this[this.tableEXTGRP.EXTGRPNAMEColumn] = value; }
            }

            [DebuggerNonUserCode]
            public byte[] EXTGRPPICTURE {
                get {
                    try { return ((byte[])(this[this.tableEXTGRP.EXTGRPPICTUREColumn])); }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EXTGRPPICTURE' in table 'EXTGRP' is DBNull.", e); }
                }
                set { this[this.tableEXTGRP.EXTGRPPICTUREColumn] = value; }
            }

            [DebuggerNonUserCode]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableEXTGRP.DELFLAGColumn]));
                }
                set { this[this.tableEXTGRP.DELFLAGColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableEXTGRP.UPDATENUMColumn]));
                }
                set { this[this.tableEXTGRP.UPDATENUMColumn] = value; }
            }

            [DebuggerNonUserCode]
            public bool IsSAREAIDNull() { return this.IsNull(this.tableEXTGRP.SAREAIDColumn); }

            [DebuggerNonUserCode]
            public void SetSAREAIDNull() { this[this.tableEXTGRP.SAREAIDColumn] = Convert.DBNull; }

            [DebuggerNonUserCode]
            public bool IsPARENTEXTGRPIDNull() { return this.IsNull(this.tableEXTGRP.PARENTEXTGRPIDColumn); }

            [DebuggerNonUserCode]
            public void SetPARENTEXTGRPIDNull() { this[this.tableEXTGRP.PARENTEXTGRPIDColumn] = Convert.DBNull; }

            [DebuggerNonUserCode]
            public bool IsEXTGRPPICTURENull() { return this.IsNull(this.tableEXTGRP.EXTGRPPICTUREColumn); }
        }

        [Serializable]
        public partial class ARTEXTGRPDataTable : DataTable, IEnumerable {
            private DataColumn columnEXTGRPID;

            private DataColumn columnARTID;

            private DataColumn columnDELFLAG;

            private DataColumn columnUPDATENUM;

            [DebuggerNonUserCode]
            public ARTEXTGRPDataTable() {
                this.TableName = "ARTEXTGRP";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal ARTEXTGRPDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn EXTGRPIDColumn { get { return this.columnEXTGRPID; } }

            [DebuggerNonUserCode]
            public DataColumn ARTIDColumn { get { return this.columnARTID; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public ARTEXTGRPRow this[int index] { get { return ((ARTEXTGRPRow)(this.Rows[index])); } }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                ARTEXTGRPDataTable cln = ((ARTEXTGRPDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new ARTEXTGRPDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnEXTGRPID = base.Columns["EXTGRPID"];
                this.columnARTID = base.Columns["ARTID"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnEXTGRPID = new DataColumn("EXTGRPID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnEXTGRPID);
                this.columnARTID = new DataColumn("ARTID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnARTID);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnEXTGRPID, this.columnARTID }, true));
                this.columnEXTGRPID.AllowDBNull = false;
                this.columnARTID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ARTEXTGRPRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(ARTEXTGRPRow); }

        }

        public partial class ARTEXTGRPRow : DataRow {
            private ARTEXTGRPDataTable tableARTEXTGRP;

            [DebuggerNonUserCode]
            internal ARTEXTGRPRow(DataRowBuilder rb) : base(rb) {
                this.tableARTEXTGRP = ((ARTEXTGRPDataTable)(this.Table));
            }

            [DebuggerNonUserCode]
            public int EXTGRPID {
                get {
                    return ((int)(this[this.tableARTEXTGRP.EXTGRPIDColumn]));
                }
                set { this[this.tableARTEXTGRP.EXTGRPIDColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int ARTID {
                get {
                    return ((int)(this[this.tableARTEXTGRP.ARTIDColumn]));
                }
                set { this[this.tableARTEXTGRP.ARTIDColumn] = value; }
            }

            [DebuggerNonUserCode]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableARTEXTGRP.DELFLAGColumn]));
                }
                set { this[this.tableARTEXTGRP.DELFLAGColumn] = value; }
            }

            [DebuggerNonUserCode]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableARTEXTGRP.UPDATENUMColumn]));
                }
                set { this[this.tableARTEXTGRP.UPDATENUMColumn] = value; }
            }
        }

    }
}
