namespace QuaneRen.MP2003.Documents.Gateways
{
    using System;

    public partial class CompanyDataSet : global::System.Data.DataSet
    {


        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class SAUSERDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable
        {

            /// <summary>
            /// DELFLAG: Delete Flag - whether the record was deleted
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DELFLAGColumn
            {
                get
                {
                    return this.columnDELFLAG;
                }
            }

            /// <summary>
            /// UPDATENUM: Update Number - UPD when modification
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn UPDATENUMColumn
            {
                get
                {
                    return this.columnUPDATENUM;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SAUSERRow this[int index]
            {
                get
                {
                    return ((SAUSERRow)(this.Rows[index]));
                }
            }

            public event SAUSERRowChangeEventHandler SAUSERRowChanging
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add{    this.bg   += value;}
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove{this.bg   -= value;}
            }

            public event SAUSERRowChangeEventHandler SAUSERRowChanged
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add{    this.bh    += value;}
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove{this.bh    -= value;}
            }

            public event SAUSERRowChangeEventHandler SAUSERRowDeleting
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add{    this.bi   += value;}
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove{this.bi   -= value;}
            }

            public event SAUSERRowChangeEventHandler SAUSERRowDeleted
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add{    this.bj    += value;}
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove{this.bj    -= value;}
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddSAUSERRow(SAUSERRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SAUSERRow AddSAUSERRow(int SAUSERID, int SAUSERPROFILEID, string SAUSERPASSWORD, string SAUSERNAME, short SAUSERDISABLED, short USERSAREACONTROL, short DELFLAG, int UPDATENUM) {
                SAUSERRow rowSAUSERRow = ((SAUSERRow)(this.NewRow()));
                rowSAUSERRow.ItemArray = new object[] {
                        SAUSERID,
                        SAUSERPROFILEID,
                        SAUSERPASSWORD,
                        SAUSERNAME,
                        SAUSERDISABLED,
                        USERSAREACONTROL,
                        DELFLAG,
                        UPDATENUM};
                this.Rows.Add(rowSAUSERRow);
                return rowSAUSERRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SAUSERRow FindBySAUSERID(int SAUSERID) {
                return ((SAUSERRow)(this.Rows.Find(new object[] {
                            SAUSERID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                SAUSERDataTable cln = ((SAUSERDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SAUSERDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnSAUSERID = base.Columns["SAUSERID"];
                this.columnSAUSERPROFILEID = base.Columns["SAUSERPROFILEID"];
                this.columnSAUSERPASSWORD = base.Columns["SAUSERPASSWORD"];
                this.columnSAUSERNAME = base.Columns["SAUSERNAME"];
                this.columnSAUSERDISABLED = base.Columns["SAUSERDISABLED"];
                this.columnUSERSAREACONTROL = base.Columns["USERSAREACONTROL"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnSAUSERID = new global::System.Data.DataColumn("SAUSERID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAUSERID);
                this.columnSAUSERPROFILEID = new global::System.Data.DataColumn("SAUSERPROFILEID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAUSERPROFILEID);
                this.columnSAUSERPASSWORD = new global::System.Data.DataColumn("SAUSERPASSWORD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAUSERPASSWORD);
                this.columnSAUSERNAME = new global::System.Data.DataColumn("SAUSERNAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAUSERNAME);
                this.columnSAUSERDISABLED = new global::System.Data.DataColumn("SAUSERDISABLED", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAUSERDISABLED);
                this.columnUSERSAREACONTROL = new global::System.Data.DataColumn("USERSAREACONTROL", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUSERSAREACONTROL);
                this.columnDELFLAG = new global::System.Data.DataColumn("DELFLAG", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new global::System.Data.DataColumn("UPDATENUM", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnSAUSERID}, true));
                this.columnSAUSERID.AllowDBNull = false;
                this.columnSAUSERID.Unique = true;
                this.columnSAUSERPROFILEID.AllowDBNull = false;
                this.columnSAUSERPASSWORD.AllowDBNull = false;
                this.columnSAUSERPASSWORD.MaxLength = 30;
                this.columnSAUSERNAME.AllowDBNull = false;
                this.columnSAUSERNAME.MaxLength = 50;
                this.columnSAUSERDISABLED.AllowDBNull = false;
                this.columnUSERSAREACONTROL.AllowDBNull = false;
                this.columnDELFLAG.AllowDBNull = false;
                this.columnUPDATENUM.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SAUSERRow NewSAUSERRow() {
                return ((SAUSERRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SAUSERRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(SAUSERRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.bh != null)) {
                    this.bh(this, new SAUSERRowChangeEvent(((SAUSERRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.bg != null)) {
                    this.bg(this, new SAUSERRowChangeEvent(((SAUSERRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.bj != null)) {
                    this.bj(this, new SAUSERRowChangeEvent(((SAUSERRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.bi != null)) {
                    this.bi(this, new SAUSERRowChangeEvent(((SAUSERRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void RemoveSAUSERRow(SAUSERRow row) {
                this.Rows.Remove(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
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
                attribute2.FixedValue = "SAUSERDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }




        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SAREASAUSERDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable
        {

            private global::System.Data.DataColumn columnSAREAID;

            private global::System.Data.DataColumn columnSAUSERID;

            private global::System.Data.DataColumn columnDELFLAG;

            private global::System.Data.DataColumn columnUPDATENUM;

            private SAREASAUSERRowChangeEventHandler SAREASAUSERRowChangingEvent;

            private SAREASAUSERRowChangeEventHandler SAREASAUSERRowChangedEvent;

            private SAREASAUSERRowChangeEventHandler SAREASAUSERRowDeletingEvent;

            private SAREASAUSERRowChangeEventHandler SAREASAUSERRowDeletedEvent;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SAREASAUSERDataTable() {
                this.TableName = "SAREASAUSER";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal SAREASAUSERDataTable(global::System.Data.DataTable table) {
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

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn SAREAIDColumn
            {
                get
                {
                    return this.columnSAREAID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn SAUSERIDColumn
            {
                get
                {
                    return this.columnSAUSERID;
                }
            }

            /// <summary>
            /// DELFLAG: Delete Flag - whether the record was deleted
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DELFLAGColumn
            {
                get
                {
                    return this.columnDELFLAG;
                }
            }

            /// <summary>
            /// UPDATENUM: Update Number - UPD when modification
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn UPDATENUMColumn
            {
                get
                {
                    return this.columnUPDATENUM;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SAREASAUSERRow this[int index]
            {
                get
                {
                    return ((SAREASAUSERRow)(this.Rows[index]));
                }
            }

            public event SAREASAUSERRowChangeEventHandler SAREASAUSERRowChanging
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add{    this.SAREASAUSERRowChangingEvent   += value;}
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove{this.SAREASAUSERRowChangingEvent   -= value;}
            }

            public event SAREASAUSERRowChangeEventHandler SAREASAUSERRowChanged
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add{    this.SAREASAUSERRowChangedEvent    += value;}
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove{this.SAREASAUSERRowChangedEvent    -= value;}
            }

            public event SAREASAUSERRowChangeEventHandler SAREASAUSERRowDeleting
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add{    this.SAREASAUSERRowDeletingEvent   += value;}
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove{this.SAREASAUSERRowDeletingEvent   -= value;}
            }

            public event SAREASAUSERRowChangeEventHandler SAREASAUSERRowDeleted
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add{    this.SAREASAUSERRowDeletedEvent    += value;}
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove{this.SAREASAUSERRowDeletedEvent    -= value;}
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddSAREASAUSERRow(SAREASAUSERRow row) {
                this.Rows.Add(row);
            }


            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SAREASAUSERRow AddSAREASAUSERRow(int SAREAID, int SAUSERID, short DELFLAG, int UPDATENUM) {
                SAREASAUSERRow rowSAREASAUSERRow = ((SAREASAUSERRow)(this.NewRow()));
                rowSAREASAUSERRow.ItemArray = new object[] {
                        SAREAID,
                        SAUSERID,
                        DELFLAG,
                        UPDATENUM};
                this.Rows.Add(rowSAREASAUSERRow);
                return rowSAREASAUSERRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SAREASAUSERRow FindBySAREAIDSAUSERID(int SAREAID, int SAUSERID) {
                return ((SAREASAUSERRow)(this.Rows.Find(new object[] {
                            SAREAID,
                            SAUSERID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }


            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                SAREASAUSERDataTable cln = ((SAREASAUSERDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SAREASAUSERDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnSAREAID = base.Columns["SAREAID"];
                this.columnSAUSERID = base.Columns["SAUSERID"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnSAREAID = new global::System.Data.DataColumn("SAREAID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAREAID);
                this.columnSAUSERID = new global::System.Data.DataColumn("SAUSERID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSAUSERID);
                this.columnDELFLAG = new global::System.Data.DataColumn("DELFLAG", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new global::System.Data.DataColumn("UPDATENUM", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnSAREAID,
                                this.columnSAUSERID}, true));
                this.columnSAREAID.AllowDBNull = false;
                this.columnSAUSERID.AllowDBNull = false;
                this.columnDELFLAG.AllowDBNull = false;
                this.columnUPDATENUM.AllowDBNull = false;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SAREASAUSERRow NewSAREASAUSERRow() {
                return ((SAREASAUSERRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SAREASAUSERRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(SAREASAUSERRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.SAREASAUSERRowChangedEvent != null)) {
                    this.SAREASAUSERRowChangedEvent(this, new SAREASAUSERRowChangeEvent(((SAREASAUSERRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.SAREASAUSERRowChangingEvent != null)) {
                    this.SAREASAUSERRowChangingEvent(this, new SAREASAUSERRowChangeEvent(((SAREASAUSERRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.SAREASAUSERRowDeletedEvent != null)) {
                    this.SAREASAUSERRowDeletedEvent(this, new SAREASAUSERRowChangeEvent(((SAREASAUSERRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.SAREASAUSERRowDeletingEvent != null)) {
                    this.SAREASAUSERRowDeletingEvent(this, new SAREASAUSERRowChangeEvent(((SAREASAUSERRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void RemoveSAREASAUSERRow(SAREASAUSERRow row) {
                this.Rows.Remove(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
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
                attribute2.FixedValue = "SAREASAUSERDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }


        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SAUSERPROFILEDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable
        {

            private global::System.Data.DataColumn columnSAUSERPROFILEID;

            private global::System.Data.DataColumn columnSAUSERPROFILENAME;

            private global::System.Data.DataColumn columnDELFLAG;

            private global::System.Data.DataColumn columnUPDATENUM;

            private SAUSERPROFILERowChangeEventHandler SAUSERPROFILERowChangingEvent;

            private SAUSERPROFILERowChangeEventHandler SAUSERPROFILERowChangedEvent;

            private SAUSERPROFILERowChangeEventHandler SAUSERPROFILERowDeletingEvent;

            private SAUSERPROFILERowChangeEventHandler SAUSERPROFILERowDeletedEvent;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SAUSERPROFILEDataTable() {
                this.TableName = "SAUSERPROFILE";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal SAUSERPROFILEDataTable(global::System.Data.DataTable table) {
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

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn SAUSERPROFILEIDColumn
            {
                get
                {
                    return this.columnSAUSERPROFILEID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn SAUSERPROFILENAMEColumn
            {
                get
                {
                    return this.columnSAUSERPROFILENAME;
                }
            }

            /// <summary>
            /// DELFLAG: Delete Flag - whether the record was deleted
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn DELFLAGColumn
            {
                get
                {
                    return this.columnDELFLAG;
                }
            }

            /// <summary>
            /// UPDATENUM: Update Number - UPD when modification
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn UPDATENUMColumn
            {
                get
                {
                    return this.columnUPDATENUM;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SAUSERPROFILERow this[int index]
            {
                get
                {
                    return ((SAUSERPROFILERow)(this.Rows[index]));
                }
            }

            public event SAUSERPROFILERowChangeEventHandler SAUSERPROFILERowChanging
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add{    this.SAUSERPROFILERowChangingEvent   += value;}
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove{this.SAUSERPROFILERowChangingEvent   -= value;}
            }

            public event SAUSERPROFILERowChangeEventHandler SAUSERPROFILERowChanged
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add{    this.SAUSERPROFILERowChangedEvent    += value;}
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove{this.SAUSERPROFILERowChangedEvent    -= value;}
            }

            public event SAUSERPROFILERowChangeEventHandler SAUSERPROFILERowDeleting
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add{    this.SAUSERPROFILERowDeletingEvent   += value;}
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove{this.SAUSERPROFILERowDeletingEvent   -= value;}
            }

            public event SAUSERPROFILERowChangeEventHandler SAUSERPROFILERowDeleted
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add{    this.SAUSERPROFILERowDeletedEvent    += value;}
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove{this.SAUSERPROFILERowDeletedEvent    -= value;}
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddSAUSERPROFILERow(SAUSERPROFILERow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SAUSERPROFILERow AddSAUSERPROFILERow(int SAUSERPROFILEID, string SAUSERPROFILENAME, short DELFLAG, int UPDATENUM) {
                SAUSERPROFILERow rowSAUSERPROFILERow = ((SAUSERPROFILERow)(this.NewRow()));
                rowSAUSERPROFILERow.ItemArray = new object[] {
                        SAUSERPROFILEID,
                        SAUSERPROFILENAME,
                        DELFLAG,
                        UPDATENUM};
                this.Rows.Add(rowSAUSERPROFILERow);
                return rowSAUSERPROFILERow;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SAUSERPROFILERow FindBySAUSERPROFILEID(int SAUSERPROFILEID) {
                return ((SAUSERPROFILERow)(this.Rows.Find(new object[] {
                            SAUSERPROFILEID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

        }

    }
}
