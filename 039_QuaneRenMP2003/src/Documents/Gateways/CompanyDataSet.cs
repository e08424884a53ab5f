using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace QuaneRen.MP2003.Documents.Gateways {
    public partial class CompanyDataSet {
        public partial class SAUSERPROFILEDataTable {
            [DebuggerNonUserCode]
            public override DataTable Clone() {
                SAUSERPROFILEDataTable clone = (SAUSERPROFILEDataTable)base.Clone();
                clone.InitVars();
                return clone;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() {
                return new SAUSERPROFILEDataTable();
            }

            [DebuggerNonUserCode]
            internal void InitVars() {
                columnSAUSERPROFILEID = Columns["SAUSERPROFILEID"];
                columnSAUSERPROFILENAME = Columns["SAUSERPROFILENAME"];
                columnDELFLAG = Columns["DELFLAG"];
                columnUPDATENUM = Columns["UPDATENUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                columnSAUSERPROFILEID = new DataColumn("SAUSERPROFILEID", typeof(int), null, MappingType.Element);
                Columns.Add(columnSAUSERPROFILEID);
                columnSAUSERPROFILENAME = new DataColumn("SAUSERPROFILENAME", typeof(string), null, MappingType.Element);
                Columns.Add(columnSAUSERPROFILENAME);
                columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                Columns.Add(columnDELFLAG);
                columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                Columns.Add(columnUPDATENUM);
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnSAUSERPROFILEID }, true));
                columnSAUSERPROFILEID.AllowDBNull = false;
                columnSAUSERPROFILEID.Unique = true;
                columnSAUSERPROFILENAME.MaxLength = 50;
                columnDELFLAG.AllowDBNull = false;
                columnUPDATENUM.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            public SAUSERPROFILERow NewSAUSERPROFILERow() {
                return (SAUSERPROFILERow)NewRow();
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new SAUSERPROFILERow(builder);
            }

            [DebuggerNonUserCode]
            protected override Type GetRowType() {
                return typeof(SAUSERPROFILERow);
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (bp != null) {
                    bp(this, new SAUSERPROFILERowChangeEvent((SAUSERPROFILERow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (bo != null) {
                    bo(this, new SAUSERPROFILERowChangeEvent((SAUSERPROFILERow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (br != null) {
                    br(this, new SAUSERPROFILERowChangeEvent((SAUSERPROFILERow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (bq != null) {
                    bq(this, new SAUSERPROFILERowChangeEvent((SAUSERPROFILERow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            public void RemoveSAUSERPROFILERow(SAUSERPROFILERow row) {
                Rows.Remove(row);
            }

            [DebuggerNonUserCode]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                XmlSchemaComplexType type = new XmlSchemaComplexType();
                XmlSchemaSequence sequence = new XmlSchemaSequence();
                CompanyDataSet dataSet = new CompanyDataSet();
                xs.Add(dataSet.GetSchemaSerializable());
                XmlSchemaAny any1 = new XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = 0m;
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                XmlSchemaAny any2 = new XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = 1m;
                any2.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                XmlSchemaAttribute attribute1 = new XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = dataSet.Namespace;
                type.Attributes.Add(attribute1);
                XmlSchemaAttribute attribute2 = new XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "SAUSERPROFILEDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }

        [Serializable]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [XmlSchemaProvider("GetTypedTableSchema")]
        public class SAUSERPVGDataTable : DataTable, IEnumerable {
            private DataColumn columnSAUSERPVGKEY;
            private DataColumn columnSAUSERPROFILEID;
            private DataColumn columnSAUSERPVGVALUE;
            private DataColumn columnDELFLAG;
            private DataColumn columnUPDATENUM;
            private SAUSERPVGRowChangeEventHandler rowChangingHandler;
            private SAUSERPVGRowChangeEventHandler rowChangedHandler;
            private SAUSERPVGRowChangeEventHandler rowDeletingHandler;
            private SAUSERPVGRowChangeEventHandler rowDeletedHandler;

            [DebuggerNonUserCode]
            public SAUSERPVGDataTable() {
                TableName = "SAUSERPVG";
                BeginInit();
                InitClass();
                EndInit();
            }

            [DebuggerNonUserCode]
            internal SAUSERPVGDataTable(DataTable table) {
                TableName = table.TableName;
                if (table.CaseSensitive != table.DataSet.CaseSensitive) {
                    CaseSensitive = table.CaseSensitive;
                }
                if (table.Locale.ToString() != table.DataSet.Locale.ToString()) {
                    Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace) {
                    Namespace = table.Namespace;
                }
                Prefix = table.Prefix;
                MinimumCapacity = table.MinimumCapacity;
            }

            [DebuggerNonUserCode]
            public DataColumn SAUSERPVGKEYColumn {
                get { return columnSAUSERPVGKEY; }
            }

            [DebuggerNonUserCode]
            public DataColumn SAUSERPROFILEIDColumn {
                get { return columnSAUSERPROFILEID; }
            }

            [DebuggerNonUserCode]
            public DataColumn SAUSERPVGVALUEColumn {
                get { return columnSAUSERPVGVALUE; }
            }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn {
                get { return columnDELFLAG; }
            }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn {
                get { return columnUPDATENUM; }
            }

            [DebuggerNonUserCode]
            public int Count {
                get { return Rows.Count; }
            }

            [DebuggerNonUserCode]
            public SAUSERPVGRow this[int index] {
                get { return (SAUSERPVGRow)Rows[index]; }
            }

            public event SAUSERPVGRowChangeEventHandler SAUSERPVGRowChanging {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add { rowChangingHandler += value; }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove { rowChangingHandler -= value; }
            }

            public event SAUSERPVGRowChangeEventHandler SAUSERPVGRowChanged {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add { rowChangedHandler += value; }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove { rowChangedHandler -= value; }
            }

            public event SAUSERPVGRowChangeEventHandler SAUSERPVGRowDeleting {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add { rowDeletingHandler += value; }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove { rowDeletingHandler -= value; }
            }

            public event SAUSERPVGRowChangeEventHandler SAUSERPVGRowDeleted {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add { rowDeletedHandler += value; }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove { rowDeletedHandler -= value; }
            }

            [DebuggerNonUserCode]
            public void AddSAUSERPVGRow(SAUSERPVGRow row) {
                Rows.Add(row);
            }

            [DebuggerNonUserCode]
            public SAUSERPVGRow AddSAUSERPVGRow(int SAUSERPVGKEY, int SAUSERPROFILEID, int SAUSERPVGVALUE, short DELFLAG, int UPDATENUM) {
                SAUSERPVGRow row = (SAUSERPVGRow)NewRow();
                row.ItemArray = new object[] { SAUSERPVGKEY, SAUSERPROFILEID, SAUSERPVGVALUE, DELFLAG, UPDATENUM };
                Rows.Add(row);
                return row;
            }

            [DebuggerNonUserCode]
            public SAUSERPVGRow FindBySAUSERPVGKEYSAUSERPROFILEID(int SAUSERPVGKEY, int SAUSERPROFILEID) {
                return (SAUSERPVGRow)Rows.Find(new object[] { SAUSERPVGKEY, SAUSERPROFILEID });
            }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() {
                return Rows.GetEnumerator();
            }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                SAUSERPVGDataTable clone = (SAUSERPVGDataTable)base.Clone();
                clone.InitVars();
                return clone;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() {
                return new SAUSERPVGDataTable();
            }

            [DebuggerNonUserCode]
            internal void InitVars() {
                columnSAUSERPVGKEY = Columns["SAUSERPVGKEY"];
                columnSAUSERPROFILEID = Columns["SAUSERPROFILEID"];
                columnSAUSERPVGVALUE = Columns["SAUSERPVGVALUE"];
                columnDELFLAG = Columns["DELFLAG"];
                columnUPDATENUM = Columns["UPDATENUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                columnSAUSERPVGKEY = new DataColumn("SAUSERPVGKEY", typeof(int), null, MappingType.Element);
                Columns.Add(columnSAUSERPVGKEY);
                columnSAUSERPROFILEID = new DataColumn("SAUSERPROFILEID", typeof(int), null, MappingType.Element);
                Columns.Add(columnSAUSERPROFILEID);
                columnSAUSERPVGVALUE = new DataColumn("SAUSERPVGVALUE", typeof(int), null, MappingType.Element);
                Columns.Add(columnSAUSERPVGVALUE);
                columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                Columns.Add(columnDELFLAG);
                columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                Columns.Add(columnUPDATENUM);
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnSAUSERPVGKEY, columnSAUSERPROFILEID }, true));
                columnSAUSERPVGKEY.AllowDBNull = false;
                columnSAUSERPROFILEID.AllowDBNull = false;
                columnSAUSERPVGVALUE.AllowDBNull = false;
                columnDELFLAG.AllowDBNull = false;
                columnUPDATENUM.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            public SAUSERPVGRow NewSAUSERPVGRow() {
                return (SAUSERPVGRow)NewRow();
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new SAUSERPVGRow(builder);
            }

            [DebuggerNonUserCode]
            protected override Type GetRowType() {
                return typeof(SAUSERPVGRow);
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (rowChangedHandler != null) {
                    rowChangedHandler(this, new SAUSERPVGRowChangeEvent((SAUSERPVGRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (rowChangingHandler != null) {
                    rowChangingHandler(this, new SAUSERPVGRowChangeEvent((SAUSERPVGRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (rowDeletedHandler != null) {
                    rowDeletedHandler(this, new SAUSERPVGRowChangeEvent((SAUSERPVGRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (rowDeletingHandler != null) {
                    rowDeletingHandler(this, new SAUSERPVGRowChangeEvent((SAUSERPVGRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            public void RemoveSAUSERPVGRow(SAUSERPVGRow row) {
                Rows.Remove(row);
            }

            [DebuggerNonUserCode]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                XmlSchemaComplexType type = new XmlSchemaComplexType();
                XmlSchemaSequence sequence = new XmlSchemaSequence();
                CompanyDataSet dataSet = new CompanyDataSet();
                xs.Add(dataSet.GetSchemaSerializable());
                XmlSchemaAny any1 = new XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = 0m;
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                XmlSchemaAny any2 = new XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = 1m;
                any2.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                XmlSchemaAttribute attribute1 = new XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = dataSet.Namespace;
                type.Attributes.Add(attribute1);
                XmlSchemaAttribute attribute2 = new XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "SAUSERPVGDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }

        [Serializable]
        [XmlSchemaProvider("GetTypedTableSchema")]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class COMPANYGRPDataTable : DataTable, IEnumerable {
            private DataColumn columnCOMPANYGRPID;
            private DataColumn columnCOMPANYGRPNAME;
            private DataColumn columnPARENTCOMPANYGRPID;
            private DataColumn columnDELFLAG;
            private DataColumn columnUPDATENUM;
            private COMPANYGRPRowChangeEventHandler rowChangingHandler;
            private COMPANYGRPRowChangeEventHandler rowChangedHandler;
            private COMPANYGRPRowChangeEventHandler rowDeletingHandler;
            private COMPANYGRPRowChangeEventHandler rowDeletedHandler;

            [DebuggerNonUserCode]
            public COMPANYGRPDataTable() {
                TableName = "COMPANYGRP";
                BeginInit();
                InitClass();
                EndInit();
            }

            [DebuggerNonUserCode]
            internal COMPANYGRPDataTable(DataTable table) {
                TableName = table.TableName;
                if (table.CaseSensitive != table.DataSet.CaseSensitive) {
                    CaseSensitive = table.CaseSensitive;
                }
                if (table.Locale.ToString() != table.DataSet.Locale.ToString()) {
                    Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace) {
                    Namespace = table.Namespace;
                }
                Prefix = table.Prefix;
                MinimumCapacity = table.MinimumCapacity;
            }

            [DebuggerNonUserCode]
            public DataColumn COMPANYGRPIDColumn {
                get { return columnCOMPANYGRPID; }
            }

            [DebuggerNonUserCode]
            public DataColumn COMPANYGRPNAMEColumn {
                get { return columnCOMPANYGRPNAME; }
            }

            [DebuggerNonUserCode]
            public DataColumn PARENTCOMPANYGRPIDColumn {
                get { return columnPARENTCOMPANYGRPID; }
            }

            [DebuggerNonUserCode]
            public DataColumn DELFLAGColumn {
                get { return columnDELFLAG; }
            }

            [DebuggerNonUserCode]
            public DataColumn UPDATENUMColumn {
                get { return columnUPDATENUM; }
            }

            [DebuggerNonUserCode]
            public int Count {
                get { return Rows.Count; }
            }

            [DebuggerNonUserCode]
            public COMPANYGRPRow this[int index] {
                get { return (COMPANYGRPRow)Rows[index]; }
            }

            public event COMPANYGRPRowChangeEventHandler COMPANYGRPRowChanging {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add { rowChangingHandler += value; }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove { rowChangingHandler -= value; }
            }

            public event COMPANYGRPRowChangeEventHandler COMPANYGRPRowChanged {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add { rowChangedHandler += value; }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove { rowChangedHandler -= value; }
            }

            public event COMPANYGRPRowChangeEventHandler COMPANYGRPRowDeleting {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add { rowDeletingHandler += value; }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove { rowDeletingHandler -= value; }
            }

            public event COMPANYGRPRowChangeEventHandler COMPANYGRPRowDeleted {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add { rowDeletedHandler += value; }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove { rowDeletedHandler -= value; }
            }

            [DebuggerNonUserCode]
            public void AddCOMPANYGRPRow(COMPANYGRPRow row) {
                Rows.Add(row);
            }

            [DebuggerNonUserCode]
            public COMPANYGRPRow AddCOMPANYGRPRow(int COMPANYGRPID, string COMPANYGRPNAME, int PARENTCOMPANYGRPID, short DELFLAG, int UPDATENUM) {
                COMPANYGRPRow row = (COMPANYGRPRow)NewRow();
                row.ItemArray = new object[] { COMPANYGRPID, COMPANYGRPNAME, PARENTCOMPANYGRPID, DELFLAG, UPDATENUM };
                Rows.Add(row);
                return row;
            }

            [DebuggerNonUserCode]
            public COMPANYGRPRow FindByCOMPANYGRPID(int COMPANYGRPID) {
                return (COMPANYGRPRow)Rows.Find(new object[] { COMPANYGRPID });
            }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator() {
                return Rows.GetEnumerator();
            }

            [DebuggerNonUserCode]
            public override DataTable Clone() {
                COMPANYGRPDataTable clone = (COMPANYGRPDataTable)base.Clone();
                clone.InitVars();
                return clone;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance() {
                return new COMPANYGRPDataTable();
            }

            [DebuggerNonUserCode]
            internal void InitVars() {
                columnCOMPANYGRPID = Columns["COMPANYGRPID"];
                columnCOMPANYGRPNAME = Columns["COMPANYGRPNAME"];
                columnPARENTCOMPANYGRPID = Columns["PARENTCOMPANYGRPID"];
                columnDELFLAG = Columns["DELFLAG"];
                columnUPDATENUM = Columns["UPDATENUM"];
            }

            [DebuggerNonUserCode]
            private void InitClass() {
                columnCOMPANYGRPID = new DataColumn("COMPANYGRPID", typeof(int), null, MappingType.Element);
                Columns.Add(columnCOMPANYGRPID);
                columnCOMPANYGRPNAME = new DataColumn("COMPANYGRPNAME", typeof(string), null, MappingType.Element);
                Columns.Add(columnCOMPANYGRPNAME);
                columnPARENTCOMPANYGRPID = new DataColumn("PARENTCOMPANYGRPID", typeof(int), null, MappingType.Element);
                Columns.Add(columnPARENTCOMPANYGRPID);
                columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, MappingType.Element);
                Columns.Add(columnDELFLAG);
                columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, MappingType.Element);
                Columns.Add(columnUPDATENUM);
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnCOMPANYGRPID }, true));
                columnCOMPANYGRPID.AllowDBNull = false;
                columnCOMPANYGRPID.Unique = true;
                columnCOMPANYGRPNAME.AllowDBNull = false;
                columnCOMPANYGRPNAME.MaxLength = 50;
                columnDELFLAG.AllowDBNull = false;
                columnUPDATENUM.AllowDBNull = false;
            }

            [DebuggerNonUserCode]
            public COMPANYGRPRow NewCOMPANYGRPRow() {
                return (COMPANYGRPRow)NewRow();
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new COMPANYGRPRow(builder);
            }

            [DebuggerNonUserCode]
            protected override Type GetRowType() {
                return typeof(COMPANYGRPRow);
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (rowChangedHandler != null) {
                    rowChangedHandler(this, new COMPANYGRPRowChangeEvent((COMPANYGRPRow)e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (rowChangingHandler != null) {
                    rowChangingHandler(this, new COMPANYGRPRowChangeEvent((COMPANYGRPRow)e.Row, e.Action));
                }
            }
        }
    }
}
