// Typed DataSet parts that the .xsd generator would give: the tables, rows and events that the
// gateways and domain classes use and that the other CompanyDataSet files lack (columns as in db/doclibs-local.sql).
namespace QuaneRen.MP2003.Documents.Gateways {
    using System;
    using System.Collections;
    using System.Data;
    using System.Diagnostics;

    public partial class CompanyDataSet {
        private SAUSERDataTable tableSAUSER;
        private SAREASAUSERDataTable tableSAREASAUSER;
        private SAUSERPROFILEDataTable tableSAUSERPROFILE;
        private SAUSERPVGDataTable tableSAUSERPVG;
        private COMPANYGRPDataTable tableCOMPANYGRP;
        private SAREADataTable tableSAREA;
        private CURRENTUSERSDataTable tableCURRENTUSERS;
        private SAUSERLOCALSETTDataTable tableSAUSERLOCALSETT;
        private WAREHOUSEDataTable tableWAREHOUSE;
        private PRCLEVELDataTable tablePRCLEVEL;
        private COMPANYDataTable tableCOMPANY;
        private FIRMDataTable tableFIRM;

        [DebuggerNonUserCode]
        public CompanyDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [DebuggerNonUserCode]
        public SAUSERDataTable SAUSER { get { return this.tableSAUSER; } }

        [DebuggerNonUserCode]
        public SAREASAUSERDataTable SAREASAUSER { get { return this.tableSAREASAUSER; } }

        [DebuggerNonUserCode]
        public SAUSERPROFILEDataTable SAUSERPROFILE { get { return this.tableSAUSERPROFILE; } }

        [DebuggerNonUserCode]
        public SAUSERPVGDataTable SAUSERPVG { get { return this.tableSAUSERPVG; } }

        [DebuggerNonUserCode]
        public COMPANYGRPDataTable COMPANYGRP { get { return this.tableCOMPANYGRP; } }

        [DebuggerNonUserCode]
        public SAREADataTable SAREA { get { return this.tableSAREA; } }

        [DebuggerNonUserCode]
        public CURRENTUSERSDataTable CURRENTUSERS { get { return this.tableCURRENTUSERS; } }

        [DebuggerNonUserCode]
        public SAUSERLOCALSETTDataTable SAUSERLOCALSETT { get { return this.tableSAUSERLOCALSETT; } }

        [DebuggerNonUserCode]
        public WAREHOUSEDataTable WAREHOUSE { get { return this.tableWAREHOUSE; } }

        [DebuggerNonUserCode]
        public PRCLEVELDataTable PRCLEVEL { get { return this.tablePRCLEVEL; } }

        [DebuggerNonUserCode]
        public COMPANYDataTable COMPANY { get { return this.tableCOMPANY; } }

        [DebuggerNonUserCode]
        public FIRMDataTable FIRM { get { return this.tableFIRM; } }

        [DebuggerNonUserCode]
        public override DataSet Clone() {
            CompanyDataSet cln = ((CompanyDataSet)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        [DebuggerNonUserCode]
        internal void InitVars() {
            this.tableSAUSER = ((SAUSERDataTable)(base.Tables["SAUSER"]));
            if ((this.tableSAUSER != null)) {
                this.tableSAUSER.InitVars();
            }
            this.tableSAREASAUSER = ((SAREASAUSERDataTable)(base.Tables["SAREASAUSER"]));
            if ((this.tableSAREASAUSER != null)) {
                this.tableSAREASAUSER.InitVars();
            }
            this.tableSAUSERPROFILE = ((SAUSERPROFILEDataTable)(base.Tables["SAUSERPROFILE"]));
            if ((this.tableSAUSERPROFILE != null)) {
                this.tableSAUSERPROFILE.InitVars();
            }
            this.tableSAUSERPVG = ((SAUSERPVGDataTable)(base.Tables["SAUSERPVG"]));
            if ((this.tableSAUSERPVG != null)) {
                this.tableSAUSERPVG.InitVars();
            }
            this.tableCOMPANYGRP = ((COMPANYGRPDataTable)(base.Tables["COMPANYGRP"]));
            if ((this.tableCOMPANYGRP != null)) {
                this.tableCOMPANYGRP.InitVars();
            }
            this.tableSAREA = ((SAREADataTable)(base.Tables["SAREA"]));
            if ((this.tableSAREA != null)) {
                this.tableSAREA.InitVars();
            }
            this.tableCURRENTUSERS = ((CURRENTUSERSDataTable)(base.Tables["CURRENTUSERS"]));
            if ((this.tableCURRENTUSERS != null)) {
                this.tableCURRENTUSERS.InitVars();
            }
            this.tableSAUSERLOCALSETT = ((SAUSERLOCALSETTDataTable)(base.Tables["SAUSERLOCALSETT"]));
            if ((this.tableSAUSERLOCALSETT != null)) {
                this.tableSAUSERLOCALSETT.InitVars();
            }
            this.tableWAREHOUSE = ((WAREHOUSEDataTable)(base.Tables["WAREHOUSE"]));
            if ((this.tableWAREHOUSE != null)) {
                this.tableWAREHOUSE.InitVars();
            }
            this.tablePRCLEVEL = ((PRCLEVELDataTable)(base.Tables["PRCLEVEL"]));
            if ((this.tablePRCLEVEL != null)) {
                this.tablePRCLEVEL.InitVars();
            }
            this.tableCOMPANY = ((COMPANYDataTable)(base.Tables["COMPANY"]));
            if ((this.tableCOMPANY != null)) {
                this.tableCOMPANY.InitVars();
            }
            this.tableFIRM = ((FIRMDataTable)(base.Tables["FIRM"]));
            if ((this.tableFIRM != null)) {
                this.tableFIRM.InitVars();
            }
        }

        [DebuggerNonUserCode]
        private void InitClass() {
            this.DataSetName = "CompanyDataSet";
            this.Prefix = "";
            this.EnforceConstraints = true;
            this.tableSAUSER = new SAUSERDataTable();
            base.Tables.Add(this.tableSAUSER);
            this.tableSAREASAUSER = new SAREASAUSERDataTable();
            base.Tables.Add(this.tableSAREASAUSER);
            this.tableSAUSERPROFILE = new SAUSERPROFILEDataTable();
            base.Tables.Add(this.tableSAUSERPROFILE);
            this.tableSAUSERPVG = new SAUSERPVGDataTable();
            base.Tables.Add(this.tableSAUSERPVG);
            this.tableCOMPANYGRP = new COMPANYGRPDataTable();
            base.Tables.Add(this.tableCOMPANYGRP);
            this.tableSAREA = new SAREADataTable();
            base.Tables.Add(this.tableSAREA);
            this.tableCURRENTUSERS = new CURRENTUSERSDataTable();
            base.Tables.Add(this.tableCURRENTUSERS);
            this.tableSAUSERLOCALSETT = new SAUSERLOCALSETTDataTable();
            base.Tables.Add(this.tableSAUSERLOCALSETT);
            this.tableWAREHOUSE = new WAREHOUSEDataTable();
            base.Tables.Add(this.tableWAREHOUSE);
            this.tablePRCLEVEL = new PRCLEVELDataTable();
            base.Tables.Add(this.tablePRCLEVEL);
            this.tableCOMPANY = new COMPANYDataTable();
            base.Tables.Add(this.tableCOMPANY);
            this.tableFIRM = new FIRMDataTable();
            base.Tables.Add(this.tableFIRM);
        }

        public partial class SAUSERDataTable {
            private DataColumn columnSAUSERID;

            private DataColumn columnSAUSERPROFILEID;

            private DataColumn columnSAUSERPASSWORD;

            private DataColumn columnSAUSERNAME;

            private DataColumn columnSAUSERDISABLED;

            private DataColumn columnUSERSAREACONTROL;

            private DataColumn columnDELFLAG;

            private DataColumn columnUPDATENUM;

            private SAUSERRowChangeEventHandler bg;

            private SAUSERRowChangeEventHandler bh;

            private SAUSERRowChangeEventHandler bi;

            private SAUSERRowChangeEventHandler bj;

            [DebuggerNonUserCode]
            public SAUSERDataTable() {
                this.TableName = "SAUSER";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal SAUSERDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn SAUSERIDColumn { get { return this.columnSAUSERID; } }

            [DebuggerNonUserCode]
            public DataColumn SAUSERPROFILEIDColumn { get { return this.columnSAUSERPROFILEID; } }

            [DebuggerNonUserCode]
            public DataColumn SAUSERPASSWORDColumn { get { return this.columnSAUSERPASSWORD; } }

            [DebuggerNonUserCode]
            public DataColumn SAUSERNAMEColumn { get { return this.columnSAUSERNAME; } }

            [DebuggerNonUserCode]
            public DataColumn SAUSERDISABLEDColumn { get { return this.columnSAUSERDISABLED; } }

            [DebuggerNonUserCode]
            public DataColumn USERSAREACONTROLColumn { get { return this.columnUSERSAREACONTROL; } }
        }

        public delegate void SAUSERRowChangeEventHandler(object sender, SAUSERRowChangeEvent e);

        public delegate void SAREASAUSERRowChangeEventHandler(object sender, SAREASAUSERRowChangeEvent e);

        public partial class SAUSERPROFILEDataTable {
            private SAUSERPROFILERowChangeEventHandler bo;

            private SAUSERPROFILERowChangeEventHandler bp;

            private SAUSERPROFILERowChangeEventHandler bq;

            private SAUSERPROFILERowChangeEventHandler br;
        }

        public class SAUSERPROFILERowChangeEvent : EventArgs {
            private SAUSERPROFILERow eventRow;
            private DataRowAction eventAction;

            [DebuggerNonUserCode]
            public SAUSERPROFILERowChangeEvent(SAUSERPROFILERow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [DebuggerNonUserCode]
            public SAUSERPROFILERow Row { get { return this.eventRow; } }

            [DebuggerNonUserCode]
            public DataRowAction Action { get { return this.eventAction; } }
        }

        public delegate void SAUSERPROFILERowChangeEventHandler(object sender, SAUSERPROFILERowChangeEvent e);

        public class SAUSERPVGRowChangeEvent : EventArgs {
            private SAUSERPVGRow eventRow;
            private DataRowAction eventAction;

            [DebuggerNonUserCode]
            public SAUSERPVGRowChangeEvent(SAUSERPVGRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [DebuggerNonUserCode]
            public SAUSERPVGRow Row { get { return this.eventRow; } }

            [DebuggerNonUserCode]
            public DataRowAction Action { get { return this.eventAction; } }
        }

        public delegate void SAUSERPVGRowChangeEventHandler(object sender, SAUSERPVGRowChangeEvent e);

        public partial class COMPANYGRPDataTable {
            private COMPANYGRPRowChangeEventHandler COMPANYGRPRowDeletingEvent;

            private COMPANYGRPRowChangeEventHandler COMPANYGRPRowDeletedEvent;

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.COMPANYGRPRowDeletedEvent != null)) {
                    this.COMPANYGRPRowDeletedEvent(this, new COMPANYGRPRowChangeEvent(((COMPANYGRPRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.COMPANYGRPRowDeletingEvent != null)) {
                    this.COMPANYGRPRowDeletingEvent(this, new COMPANYGRPRowChangeEvent(((COMPANYGRPRow)(e.Row)), e.Action));
                }
            }
        }

        public class COMPANYGRPRowChangeEvent : EventArgs {
            private COMPANYGRPRow eventRow;
            private DataRowAction eventAction;

            [DebuggerNonUserCode]
            public COMPANYGRPRowChangeEvent(COMPANYGRPRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [DebuggerNonUserCode]
            public COMPANYGRPRow Row { get { return this.eventRow; } }

            [DebuggerNonUserCode]
            public DataRowAction Action { get { return this.eventAction; } }
        }

        public delegate void COMPANYGRPRowChangeEventHandler(object sender, COMPANYGRPRowChangeEvent e);

        public partial class SAREADataTable {
            private DataColumn columnSAREAID;

            private DataColumn columnPRCLEVELID;

            private DataColumn columnCASHPROFILEID;

            private DataColumn columnARTHOTKEYSETID;

            private DataColumn columnFIRMID;

            private DataColumn columnWAREHOUSEID;

            private DataColumn columnPRNSCHEMEID;

            private DataColumn columnCURRENCYID;

            private DataColumn columnSAREANAME;

            private DataColumn columnSAREAADDR;

            private DataColumn columnDELFLAG;

            private DataColumn columnASKPINCODE;

            private DataColumn columnUPDATENUM;

            private DataColumn columnRECEIPTHEADER;

            private DataColumn columnRECEIPTFOOTER;

            private DataColumn columnRECEIPTFIRSTHEADER;

            private DataColumn columnRECEIPTENDFOOTER;

            private SAREARowChangeEventHandler cv;

            private SAREARowChangeEventHandler cw;

            private SAREARowChangeEventHandler cx;

            private SAREARowChangeEventHandler cy;

            [DebuggerNonUserCode]
            public SAREADataTable() {
                this.TableName = "SAREA";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal SAREADataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn SAREAIDColumn { get { return this.columnSAREAID; } }

            [DebuggerNonUserCode]
            public DataColumn PRCLEVELIDColumn { get { return this.columnPRCLEVELID; } }

            [DebuggerNonUserCode]
            public DataColumn CASHPROFILEIDColumn { get { return this.columnCASHPROFILEID; } }

            [DebuggerNonUserCode]
            public DataColumn ARTHOTKEYSETIDColumn { get { return this.columnARTHOTKEYSETID; } }

            [DebuggerNonUserCode]
            public DataColumn FIRMIDColumn { get { return this.columnFIRMID; } }

            [DebuggerNonUserCode]
            public DataColumn WAREHOUSEIDColumn { get { return this.columnWAREHOUSEID; } }

            [DebuggerNonUserCode]
            public DataColumn PRNSCHEMEIDColumn { get { return this.columnPRNSCHEMEID; } }

            [DebuggerNonUserCode]
            public DataColumn CURRENCYIDColumn { get { return this.columnCURRENCYID; } }

            [DebuggerNonUserCode]
            public DataColumn SAREANAMEColumn { get { return this.columnSAREANAME; } }

            [DebuggerNonUserCode]
            public DataColumn SAREAADDRColumn { get { return this.columnSAREAADDR; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn ASKPINCODEColumn { get { return this.columnASKPINCODE; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public DataColumn RECEIPTHEADERColumn { get { return this.columnRECEIPTHEADER; } }

            [DebuggerNonUserCode]
            public DataColumn RECEIPTFOOTERColumn { get { return this.columnRECEIPTFOOTER; } }

            [DebuggerNonUserCode]
            public DataColumn RECEIPTFIRSTHEADERColumn { get { return this.columnRECEIPTFIRSTHEADER; } }

            [DebuggerNonUserCode]
            public DataColumn RECEIPTENDFOOTERColumn { get { return this.columnRECEIPTENDFOOTER; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public SAREARow this[int index] { get { return ((SAREARow)(this.Rows[index])); } }

            public event SAREARowChangeEventHandler SAREARowChanging {
                add { this.cv += value; }
                remove { this.cv -= value; }
            }

            public event SAREARowChangeEventHandler SAREARowChanged {
                add { this.cw += value; }
                remove { this.cw -= value; }
            }

            public event SAREARowChangeEventHandler SAREARowDeleting {
                add { this.cx += value; }
                remove { this.cx -= value; }
            }

            public event SAREARowChangeEventHandler SAREARowDeleted {
                add { this.cy += value; }
                remove { this.cy -= value; }
            }

            [DebuggerNonUserCode]
            public SAREARow FindBySAREAID(int SAREAID) {
                return ((SAREARow)(this.Rows.Find(new object[] { SAREAID })));
            }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                SAREADataTable cln = ((SAREADataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new SAREADataTable(); }

            [DebuggerNonUserCode]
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
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnASKPINCODE = base.Columns["ASKPINCODE"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
                this.columnRECEIPTHEADER = base.Columns["RECEIPTHEADER"];
                this.columnRECEIPTFOOTER = base.Columns["RECEIPTFOOTER"];
                this.columnRECEIPTFIRSTHEADER = base.Columns["RECEIPTFIRSTHEADER"];
                this.columnRECEIPTENDFOOTER = base.Columns["RECEIPTENDFOOTER"];
            }
        }

        public class SAREARowChangeEvent : EventArgs {
            private SAREARow eventRow;
            private DataRowAction eventAction;

            [DebuggerNonUserCode]
            public SAREARowChangeEvent(SAREARow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [DebuggerNonUserCode]
            public SAREARow Row { get { return this.eventRow; } }

            [DebuggerNonUserCode]
            public DataRowAction Action { get { return this.eventAction; } }
        }

        public delegate void SAREARowChangeEventHandler(object sender, SAREARowChangeEvent e);

        [Serializable]
        public partial class CURRENTUSERSDataTable : DataTable, IEnumerable {
            private DataColumn columnSAUSERID;

            private DataColumn columnACTIVITYTIME;

            private CURRENTUSERSRowChangeEventHandler CURRENTUSERSRowChangingEvent;

            private CURRENTUSERSRowChangeEventHandler CURRENTUSERSRowChangedEvent;

            private CURRENTUSERSRowChangeEventHandler CURRENTUSERSRowDeletingEvent;

            private CURRENTUSERSRowChangeEventHandler CURRENTUSERSRowDeletedEvent;

            [DebuggerNonUserCode]
            public CURRENTUSERSDataTable() {
                this.TableName = "CURRENTUSERS";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal CURRENTUSERSDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn SAUSERIDColumn { get { return this.columnSAUSERID; } }

            [DebuggerNonUserCode]
            public DataColumn ACTIVITYTIMEColumn { get { return this.columnACTIVITYTIME; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public CURRENTUSERSRow this[int index] { get { return ((CURRENTUSERSRow)(this.Rows[index])); } }

            public event CURRENTUSERSRowChangeEventHandler CURRENTUSERSRowChanging {
                add { this.CURRENTUSERSRowChangingEvent += value; }
                remove { this.CURRENTUSERSRowChangingEvent -= value; }
            }

            public event CURRENTUSERSRowChangeEventHandler CURRENTUSERSRowChanged {
                add { this.CURRENTUSERSRowChangedEvent += value; }
                remove { this.CURRENTUSERSRowChangedEvent -= value; }
            }

            public event CURRENTUSERSRowChangeEventHandler CURRENTUSERSRowDeleting {
                add { this.CURRENTUSERSRowDeletingEvent += value; }
                remove { this.CURRENTUSERSRowDeletingEvent -= value; }
            }

            public event CURRENTUSERSRowChangeEventHandler CURRENTUSERSRowDeleted {
                add { this.CURRENTUSERSRowDeletedEvent += value; }
                remove { this.CURRENTUSERSRowDeletedEvent -= value; }
            }

            [DebuggerNonUserCode]
            public CURRENTUSERSRow FindBySAUSERID(int SAUSERID) {
                return ((CURRENTUSERSRow)(this.Rows.Find(new object[] { SAUSERID })));
            }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                CURRENTUSERSDataTable cln = ((CURRENTUSERSDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new CURRENTUSERSDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnSAUSERID = base.Columns["SAUSERID"];
                this.columnACTIVITYTIME = base.Columns["ACTIVITYTIME"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnSAUSERID = new DataColumn("SAUSERID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnSAUSERID);
                this.columnACTIVITYTIME = new DataColumn("ACTIVITYTIME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnACTIVITYTIME);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnSAUSERID }, true));
                this.columnSAUSERID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CURRENTUSERSRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(CURRENTUSERSRow); }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.CURRENTUSERSRowChangedEvent != null)) {
                    this.CURRENTUSERSRowChangedEvent(this, new CURRENTUSERSRowChangeEvent(((CURRENTUSERSRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.CURRENTUSERSRowChangingEvent != null)) {
                    this.CURRENTUSERSRowChangingEvent(this, new CURRENTUSERSRowChangeEvent(((CURRENTUSERSRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.CURRENTUSERSRowDeletedEvent != null)) {
                    this.CURRENTUSERSRowDeletedEvent(this, new CURRENTUSERSRowChangeEvent(((CURRENTUSERSRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.CURRENTUSERSRowDeletingEvent != null)) {
                    this.CURRENTUSERSRowDeletingEvent(this, new CURRENTUSERSRowChangeEvent(((CURRENTUSERSRow)(e.Row)), e.Action));
                }
            }
        }

        public delegate void CURRENTUSERSRowChangeEventHandler(object sender, CURRENTUSERSRowChangeEvent e);

        [Serializable]
        public partial class SAUSERLOCALSETTDataTable : DataTable, IEnumerable {
            private DataColumn columnUSERID;

            private DataColumn columnCFGKEY;

            private DataColumn columnCFGVALUE;

            private DataColumn columnCFGEXTVALUE;

            [DebuggerNonUserCode]
            public SAUSERLOCALSETTDataTable() {
                this.TableName = "SAUSERLOCALSETT";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal SAUSERLOCALSETTDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn USERIDColumn { get { return this.columnUSERID; } }

            [DebuggerNonUserCode]
            public DataColumn CFGKEYColumn { get { return this.columnCFGKEY; } }

            [DebuggerNonUserCode]
            public DataColumn CFGVALUEColumn { get { return this.columnCFGVALUE; } }

            [DebuggerNonUserCode]
            public DataColumn CFGEXTVALUEColumn { get { return this.columnCFGEXTVALUE; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public SAUSERLOCALSETTRow this[int index] { get { return ((SAUSERLOCALSETTRow)(this.Rows[index])); } }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                SAUSERLOCALSETTDataTable cln = ((SAUSERLOCALSETTDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new SAUSERLOCALSETTDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnUSERID = base.Columns["USERID"];
                this.columnCFGKEY = base.Columns["CFGKEY"];
                this.columnCFGVALUE = base.Columns["CFGVALUE"];
                this.columnCFGEXTVALUE = base.Columns["CFGEXTVALUE"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnUSERID = new DataColumn("USERID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUSERID);
                this.columnCFGKEY = new DataColumn("CFGKEY", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnCFGKEY);
                this.columnCFGVALUE = new DataColumn("CFGVALUE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnCFGVALUE);
                this.columnCFGEXTVALUE = new DataColumn("CFGEXTVALUE", typeof(byte[]), null, MappingType.Element);
                base.Columns.Add(this.columnCFGEXTVALUE);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnUSERID, this.columnCFGKEY }, true));
                this.columnUSERID.AllowDBNull = false;
                this.columnCFGKEY.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SAUSERLOCALSETTRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(SAUSERLOCALSETTRow); }

        }

        [Serializable]
        public partial class WAREHOUSEDataTable : DataTable, IEnumerable {
            private DataColumn columnWAREHOUSEID;

            private DataColumn columnWAREHOUSENAME;

            private DataColumn columnDELFLAG;

            private DataColumn columnUPDATENUM;

            [DebuggerNonUserCode]
            public WAREHOUSEDataTable() {
                this.TableName = "WAREHOUSE";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal WAREHOUSEDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn WAREHOUSEIDColumn { get { return this.columnWAREHOUSEID; } }

            [DebuggerNonUserCode]
            public DataColumn WAREHOUSENAMEColumn { get { return this.columnWAREHOUSENAME; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public WAREHOUSERow this[int index] { get { return ((WAREHOUSERow)(this.Rows[index])); } }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                WAREHOUSEDataTable cln = ((WAREHOUSEDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new WAREHOUSEDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnWAREHOUSEID = base.Columns["WAREHOUSEID"];
                this.columnWAREHOUSENAME = base.Columns["WAREHOUSENAME"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnWAREHOUSEID = new DataColumn("WAREHOUSEID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnWAREHOUSEID);
                this.columnWAREHOUSENAME = new DataColumn("WAREHOUSENAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnWAREHOUSENAME);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnWAREHOUSEID }, true));
                this.columnWAREHOUSEID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WAREHOUSERow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(WAREHOUSERow); }

        }

        [Serializable]
        public partial class PRCLEVELDataTable : DataTable, IEnumerable {
            private DataColumn columnPRCLEVELID;

            private DataColumn columnPRCLEVELNAME;

            private DataColumn columnPRCLEVELKEY;

            private DataColumn columnDELFLAG;

            private DataColumn columnUPDATENUM;

            [DebuggerNonUserCode]
            public PRCLEVELDataTable() {
                this.TableName = "PRCLEVEL";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal PRCLEVELDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn PRCLEVELIDColumn { get { return this.columnPRCLEVELID; } }

            [DebuggerNonUserCode]
            public DataColumn PRCLEVELNAMEColumn { get { return this.columnPRCLEVELNAME; } }

            [DebuggerNonUserCode]
            public DataColumn PRCLEVELKEYColumn { get { return this.columnPRCLEVELKEY; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public PRCLEVELRow this[int index] { get { return ((PRCLEVELRow)(this.Rows[index])); } }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                PRCLEVELDataTable cln = ((PRCLEVELDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new PRCLEVELDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnPRCLEVELID = base.Columns["PRCLEVELID"];
                this.columnPRCLEVELNAME = base.Columns["PRCLEVELNAME"];
                this.columnPRCLEVELKEY = base.Columns["PRCLEVELKEY"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnPRCLEVELID = new DataColumn("PRCLEVELID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPRCLEVELID);
                this.columnPRCLEVELNAME = new DataColumn("PRCLEVELNAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPRCLEVELNAME);
                this.columnPRCLEVELKEY = new DataColumn("PRCLEVELKEY", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPRCLEVELKEY);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnPRCLEVELID }, true));
                this.columnPRCLEVELID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PRCLEVELRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(PRCLEVELRow); }

        }

        [Serializable]
        public partial class COMPANYDataTable : DataTable, IEnumerable {
            private DataColumn columnCOMPANYID;

            private DataColumn columnCOMPANYGRPID;

            private DataColumn columnPURCHPRCLEVELID;

            private DataColumn columnCOMPANYNAME;

            private DataColumn columnCOMPANYSNAME;

            private DataColumn columnCERTIFICATENUM;

            private DataColumn columnMAILADDR;

            private DataColumn columnJURIDICALADDR;

            private DataColumn columnPHONES;

            private DataColumn columnREGISTRYNUM;

            private DataColumn columnTAXIDENTNUM;

            private DataColumn columnPAYVAT;

            private DataColumn columnDELFLAG;

            private DataColumn columnUPDATENUM;

            [DebuggerNonUserCode]
            public COMPANYDataTable() {
                this.TableName = "COMPANY";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal COMPANYDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn COMPANYIDColumn { get { return this.columnCOMPANYID; } }

            [DebuggerNonUserCode]
            public DataColumn COMPANYGRPIDColumn { get { return this.columnCOMPANYGRPID; } }

            [DebuggerNonUserCode]
            public DataColumn PURCHPRCLEVELIDColumn { get { return this.columnPURCHPRCLEVELID; } }

            [DebuggerNonUserCode]
            public DataColumn COMPANYNAMEColumn { get { return this.columnCOMPANYNAME; } }

            [DebuggerNonUserCode]
            public DataColumn COMPANYSNAMEColumn { get { return this.columnCOMPANYSNAME; } }

            [DebuggerNonUserCode]
            public DataColumn CERTIFICATENUMColumn { get { return this.columnCERTIFICATENUM; } }

            [DebuggerNonUserCode]
            public DataColumn MAILADDRColumn { get { return this.columnMAILADDR; } }

            [DebuggerNonUserCode]
            public DataColumn JURIDICALADDRColumn { get { return this.columnJURIDICALADDR; } }

            [DebuggerNonUserCode]
            public DataColumn PHONESColumn { get { return this.columnPHONES; } }

            [DebuggerNonUserCode]
            public DataColumn REGISTRYNUMColumn { get { return this.columnREGISTRYNUM; } }

            [DebuggerNonUserCode]
            public DataColumn TAXIDENTNUMColumn { get { return this.columnTAXIDENTNUM; } }

            [DebuggerNonUserCode]
            public DataColumn PAYVATColumn { get { return this.columnPAYVAT; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public COMPANYRow this[int index] { get { return ((COMPANYRow)(this.Rows[index])); } }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                COMPANYDataTable cln = ((COMPANYDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new COMPANYDataTable(); }

            [DebuggerNonUserCode]
            internal void InitVars() {
                this.columnCOMPANYID = base.Columns["COMPANYID"];
                this.columnCOMPANYGRPID = base.Columns["COMPANYGRPID"];
                this.columnPURCHPRCLEVELID = base.Columns["PURCHPRCLEVELID"];
                this.columnCOMPANYNAME = base.Columns["COMPANYNAME"];
                this.columnCOMPANYSNAME = base.Columns["COMPANYSNAME"];
                this.columnCERTIFICATENUM = base.Columns["CERTIFICATENUM"];
                this.columnMAILADDR = base.Columns["MAILADDR"];
                this.columnJURIDICALADDR = base.Columns["JURIDICALADDR"];
                this.columnPHONES = base.Columns["PHONES"];
                this.columnREGISTRYNUM = base.Columns["REGISTRYNUM"];
                this.columnTAXIDENTNUM = base.Columns["TAXIDENTNUM"];
                this.columnPAYVAT = base.Columns["PAYVAT"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnCOMPANYID = new DataColumn("COMPANYID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnCOMPANYID);
                this.columnCOMPANYGRPID = new DataColumn("COMPANYGRPID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnCOMPANYGRPID);
                this.columnPURCHPRCLEVELID = new DataColumn("PURCHPRCLEVELID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPURCHPRCLEVELID);
                this.columnCOMPANYNAME = new DataColumn("COMPANYNAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnCOMPANYNAME);
                this.columnCOMPANYSNAME = new DataColumn("COMPANYSNAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnCOMPANYSNAME);
                this.columnCERTIFICATENUM = new DataColumn("CERTIFICATENUM", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnCERTIFICATENUM);
                this.columnMAILADDR = new DataColumn("MAILADDR", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnMAILADDR);
                this.columnJURIDICALADDR = new DataColumn("JURIDICALADDR", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnJURIDICALADDR);
                this.columnPHONES = new DataColumn("PHONES", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPHONES);
                this.columnREGISTRYNUM = new DataColumn("REGISTRYNUM", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnREGISTRYNUM);
                this.columnTAXIDENTNUM = new DataColumn("TAXIDENTNUM", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTAXIDENTNUM);
                this.columnPAYVAT = new DataColumn("PAYVAT", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnPAYVAT);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnCOMPANYID }, true));
                this.columnCOMPANYID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new COMPANYRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(COMPANYRow); }

        }

        [Serializable]
        public partial class FIRMDataTable : DataTable, IEnumerable {
            private DataColumn columnFIRMID;

            private DataColumn columnLOYALTYCLUBID;

            private DataColumn columnFIRMNAME;

            private DataColumn columnCURRENCYID;

            private DataColumn columnFIRMADDR;

            private DataColumn columnDOCPREFIX;

            private DataColumn columnCERTIFICATENUM;

            private DataColumn columnDELFLAG;

            private DataColumn columnMAILADDR;

            private DataColumn columnUPDATENUM;

            private DataColumn columnPHONES;

            private DataColumn columnREGISTRYNUM;

            private DataColumn columnTAXIDENTNUM;

            private DataColumn columnASKPINCODE;

            private FIRMRowChangeEventHandler FIRMRowChangingEvent;

            private FIRMRowChangeEventHandler FIRMRowChangedEvent;

            private FIRMRowChangeEventHandler FIRMRowDeletingEvent;

            private FIRMRowChangeEventHandler FIRMRowDeletedEvent;

            [DebuggerNonUserCode]
            public FIRMDataTable() {
                this.TableName = "FIRM";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal FIRMDataTable(DataTable table) {
                this.TableName = table.TableName;
            }

            [DebuggerNonUserCode]
            public DataColumn FIRMIDColumn { get { return this.columnFIRMID; } }

            [DebuggerNonUserCode]
            public DataColumn LOYALTYCLUBIDColumn { get { return this.columnLOYALTYCLUBID; } }

            [DebuggerNonUserCode]
            public DataColumn FIRMNAMEColumn { get { return this.columnFIRMNAME; } }

            [DebuggerNonUserCode]
            public DataColumn CURRENCYIDColumn { get { return this.columnCURRENCYID; } }

            [DebuggerNonUserCode]
            public DataColumn FIRMADDRColumn { get { return this.columnFIRMADDR; } }

            [DebuggerNonUserCode]
            public DataColumn DOCPREFIXColumn { get { return this.columnDOCPREFIX; } }

            [DebuggerNonUserCode]
            public DataColumn CERTIFICATENUMColumn { get { return this.columnCERTIFICATENUM; } }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn { get { return this.columnDELFLAG; } }

            [DebuggerNonUserCode]
            public DataColumn MAILADDRColumn { get { return this.columnMAILADDR; } }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn { get { return this.columnUPDATENUM; } }

            [DebuggerNonUserCode]
            public DataColumn PHONESColumn { get { return this.columnPHONES; } }

            [DebuggerNonUserCode]
            public DataColumn REGISTRYNUMColumn { get { return this.columnREGISTRYNUM; } }

            [DebuggerNonUserCode]
            public DataColumn TAXIDENTNUMColumn { get { return this.columnTAXIDENTNUM; } }

            [DebuggerNonUserCode]
            public DataColumn ASKPINCODEColumn { get { return this.columnASKPINCODE; } }

            [DebuggerNonUserCode]
            public int Count { get { return this.Rows.Count; } }

            [DebuggerNonUserCode]
            public FIRMRow this[int index] { get { return ((FIRMRow)(this.Rows[index])); } }

            public event FIRMRowChangeEventHandler FIRMRowChanging {
                add { this.FIRMRowChangingEvent += value; }
                remove { this.FIRMRowChangingEvent -= value; }
            }

            public event FIRMRowChangeEventHandler FIRMRowChanged {
                add { this.FIRMRowChangedEvent += value; }
                remove { this.FIRMRowChangedEvent -= value; }
            }

            public event FIRMRowChangeEventHandler FIRMRowDeleting {
                add { this.FIRMRowDeletingEvent += value; }
                remove { this.FIRMRowDeletingEvent -= value; }
            }

            public event FIRMRowChangeEventHandler FIRMRowDeleted {
                add { this.FIRMRowDeletedEvent += value; }
                remove { this.FIRMRowDeletedEvent -= value; }
            }

            [DebuggerNonUserCode]
            public void AddFIRMRow(FIRMRow row) { this.Rows.Add(row); }

            [DebuggerNonUserCode]
            public FIRMRow FindByFIRMID(int FIRMID) {
                return ((FIRMRow)(this.Rows.Find(new object[] { FIRMID })));
            }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                FIRMDataTable cln = ((FIRMDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() { return new FIRMDataTable(); }

            [DebuggerNonUserCode]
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

            [DebuggerNonUserCode]
            private void InitClass() {
                this.columnFIRMID = new DataColumn("FIRMID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnFIRMID);
                this.columnLOYALTYCLUBID = new DataColumn("LOYALTYCLUBID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnLOYALTYCLUBID);
                this.columnFIRMNAME = new DataColumn("FIRMNAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFIRMNAME);
                this.columnCURRENCYID = new DataColumn("CURRENCYID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnCURRENCYID);
                this.columnFIRMADDR = new DataColumn("FIRMADDR", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFIRMADDR);
                this.columnDOCPREFIX = new DataColumn("DOCPREFIX", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDOCPREFIX);
                this.columnCERTIFICATENUM = new DataColumn("CERTIFICATENUM", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnCERTIFICATENUM);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnMAILADDR = new DataColumn("MAILADDR", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnMAILADDR);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.columnPHONES = new DataColumn("PHONES", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPHONES);
                this.columnREGISTRYNUM = new DataColumn("REGISTRYNUM", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnREGISTRYNUM);
                this.columnTAXIDENTNUM = new DataColumn("TAXIDENTNUM", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTAXIDENTNUM);
                this.columnASKPINCODE = new DataColumn("ASKPINCODE", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnASKPINCODE);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnFIRMID }, true));
                this.columnFIRMID.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            public FIRMRow NewFIRMRow() { return ((FIRMRow)(this.NewRow())); }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FIRMRow(builder); }

            [DebuggerNonUserCode]
            protected override Type GetRowType() { return typeof(FIRMRow); }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.FIRMRowChangedEvent != null)) {
                    this.FIRMRowChangedEvent(this, new FIRMRowChangeEvent(((FIRMRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.FIRMRowChangingEvent != null)) {
                    this.FIRMRowChangingEvent(this, new FIRMRowChangeEvent(((FIRMRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.FIRMRowDeletedEvent != null)) {
                    this.FIRMRowDeletedEvent(this, new FIRMRowChangeEvent(((FIRMRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.FIRMRowDeletingEvent != null)) {
                    this.FIRMRowDeletingEvent(this, new FIRMRowChangeEvent(((FIRMRow)(e.Row)), e.Action));
                }
            }

            [DebuggerNonUserCode]
            public void RemoveFIRMRow(FIRMRow row) { this.Rows.Remove(row); }
        }

        public class FIRMRowChangeEvent : EventArgs {
            private FIRMRow eventRow;
            private DataRowAction eventAction;

            [DebuggerNonUserCode]
            public FIRMRowChangeEvent(FIRMRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [DebuggerNonUserCode]
            public FIRMRow Row { get { return this.eventRow; } }

            [DebuggerNonUserCode]
            public DataRowAction Action { get { return this.eventAction; } }
        }

        public delegate void FIRMRowChangeEventHandler(object sender, FIRMRowChangeEvent e);
    }
}
