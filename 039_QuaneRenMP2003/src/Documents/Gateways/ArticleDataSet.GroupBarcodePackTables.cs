/*
 * Defines typed DataTable classes nested in ArticleDataSet for the GRP, BARC and PACK tables, so
 * callers work with typed rows and typed column properties instead of column name strings. The
 * constructor builds a table's columns and key in InitClass, and InitVars later rebinds the column
 * fields by name; Clone depends on that second step after the base class copies the schema into a
 * fresh instance from CreateInstance. Rows come from NewRow, which the base class routes to
 * NewRowFromBuilder so each row it builds has the table's row type, and the Add...Row methods fill
 * values by column position. Row change and delete notifications pass through the base handlers
 * first and are then re-raised with the row cast to its typed class. GetTypedTableSchema supplies
 * the XML schema that serialization asks for through the XmlSchemaProvider attribute.
 */
namespace QuaneRen.MP2003.Documents.Gateways {
    using System;
    using System.Data;
    using System.Xml;
    using System.Xml.Schema;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ArticleDataSet : DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class GRPDataTable : DataTable, System.Collections.IEnumerable {
            /// <summary>
            /// Each column field is set either when InitClass creates the column or when InitVars
            /// looks it up by name. The matching ...Column property returns the field unchanged, so
            /// it is null until one of those has run.
            /// </summary>
            private DataColumn columnGRPID;
            
            private DataColumn columnOFFERID;
            
            private DataColumn columnPARENTGRPID;
            
            private DataColumn columnGRPNAME;
            
            private DataColumn columnGRPPICTURE;
            
            private DataColumn columnDELFLAG;
            
            private DataColumn columnUPDATENUM;

            /// <summary>
            /// Builds an empty GRP table with its full column set. InitClass runs between BeginInit
            /// and EndInit, so the table is treated as initializing while the columns and the
            /// primary key constraint are added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GRPDataTable() {
                this.TableName = "GRP";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Takes settings, not schema, from an existing table. No columns or rows are copied
            /// and InitClass is not called, so the column fields stay null until InitVars runs. The
            /// source table must belong to a DataSet, because table.DataSet is read in every
            /// comparison.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GRPDataTable(DataTable table) {
                this.TableName = table.TableName;
                // CaseSensitive, Locale and Namespace are copied only where the source table
                // overrides its DataSet's value. Otherwise this table keeps its default and
                // follows whichever DataSet it joins.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their culture names through ToString rather than by
                // reference. Two separate CultureInfo objects for the same culture therefore count
                // as equal.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// The column properties let callers reach a column without looking it up by name. Each
            /// returns whatever its field currently holds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn GRPIDColumn {
                get {
                    return this.columnGRPID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn OFFERIDColumn {
                get {
                    return this.columnOFFERID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PARENTGRPIDColumn {
                get {
                    return this.columnPARENTGRPID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn GRPNAMEColumn {
                get {
                    return this.columnGRPNAME;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn GRPPICTUREColumn {
                get {
                    return this.columnGRPPICTURE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DELFLAGColumn {
                get {
                    return this.columnDELFLAG;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn UPDATENUMColumn {
                get {
                    return this.columnUPDATENUM;
                }
            }

            /// <summary>
            /// Count is the number of entries in Rows. This includes rows marked Deleted that have
            /// not yet been accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Returns the row at a position in Rows, cast to GRPRow. The cast holds for rows this
            /// table builds, because NewRowFromBuilder only makes GRPRow objects. An index outside
            /// 0 to Count - 1 throws IndexOutOfRangeException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GRPRow this[int index] {
                get {
                    return ((GRPRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// These typed events are raised from the OnRow... overrides below, each after the base
            /// class has raised its untyped counterpart.
            /// </summary>
            public event GRPRowChangeEventHandler GRPRowChanging;
            
            public event GRPRowChangeEventHandler GRPRowChanged;
            
            public event GRPRowChangeEventHandler GRPRowDeleting;
            
            public event GRPRowChangeEventHandler GRPRowDeleted;
            
            /// <summary>
            /// Adds a row made by NewGRPRow. Rows.Add throws if the row already belongs to a table,
            /// breaks a not-null or length rule, or repeats an existing GRPID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddGRPRow(GRPRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Creates, fills and adds a row in one call, with parameters placed into ItemArray in
            /// the order InitClass adds the columns. For example, AddGRPRow(7, 1, 0, "A", pic, 0,
            /// 1) stores GRPID 7. A second call with GRPID 7 fails in Rows.Add with a
            /// ConstraintException, and its new row stays detached.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GRPRow AddGRPRow(int GRPID, int OFFERID, int PARENTGRPID, string GRPNAME, byte[] GRPPICTURE, short DELFLAG, int UPDATENUM) {
                GRPRow rowGRPRow = ((GRPRow)(this.NewRow()));
                // Setting ItemArray checks each value against its column's type and MaxLength as
                // it is written. A GRPNAME longer than 50 characters therefore fails here, before
                // the row is added.
                rowGRPRow.ItemArray = new object[] {
                        GRPID,
                        OFFERID,
                        PARENTGRPID,
                        GRPNAME,
                        GRPPICTURE,
                        DELFLAG,
                        UPDATENUM};
                this.Rows.Add(rowGRPRow);
                return rowGRPRow;
            }
            
            /// <summary>
            /// Rows.Find searches by the primary key that InitClass puts on GRPID. It returns null
            /// when no row has that value, so callers must check the result.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GRPRow FindByGRPID(int GRPID) {
                return ((GRPRow)(this.Rows.Find(new object[] {
                            GRPID})));
            }
            
            /// <summary>
            /// Enumerates the entries of Rows. Items come back as object and must be cast to
            /// GRPRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone gets a new table from CreateInstance and copies this table's schema into
            /// it without rows. InitVars then points the column fields at the clone's own columns,
            /// so the clone's typed properties do not return this table's DataColumn objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                ArticleDataSet.GRPDataTable cln = ((ArticleDataSet.GRPDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// The base class calls this whenever it needs a new table of the same kind, as in
            /// Clone. The result is therefore a GRPDataTable and not a plain DataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new GRPDataTable();
            }
            
            /// <summary>
            /// Rebinds each column field by looking up its column name. A name missing from Columns
            /// leaves the field null instead of throwing, so renaming a column in InitClass must be
            /// matched here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnGRPID = base.Columns["GRPID"];
                this.columnOFFERID = base.Columns["OFFERID"];
                this.columnPARENTGRPID = base.Columns["PARENTGRPID"];
                this.columnGRPNAME = base.Columns["GRPNAME"];
                this.columnGRPPICTURE = base.Columns["GRPPICTURE"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }
            
            /// <summary>
            /// Defines the schema in the column order that AddGRPRow's ItemArray relies on. GRPID,
            /// GRPNAME, DELFLAG and UPDATENUM reject null, while OFFERID, PARENTGRPID and
            /// GRPPICTURE accept it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnGRPID = new DataColumn("GRPID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRPID);
                this.columnOFFERID = new DataColumn("OFFERID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnOFFERID);
                this.columnPARENTGRPID = new DataColumn("PARENTGRPID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPARENTGRPID);
                this.columnGRPNAME = new DataColumn("GRPNAME", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRPNAME);
                this.columnGRPPICTURE = new DataColumn("GRPPICTURE", typeof(byte[]), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRPPICTURE);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                // The true argument makes this unique constraint the table's primary key, which
                // FindByGRPID's call to Rows.Find depends on.
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.columnGRPID}, true));
                this.columnGRPID.AllowDBNull = false;
                this.columnGRPID.Unique = true;
                this.columnGRPNAME.AllowDBNull = false;
                // GRPNAME is capped at 50 characters. A longer string is rejected as soon as it is
                // assigned to a row.
                this.columnGRPNAME.MaxLength = 50;
                this.columnDELFLAG.AllowDBNull = false;
                this.columnUPDATENUM.AllowDBNull = false;
            }
            
            /// <summary>
            /// Returns a detached row with this table's columns and their default values. It is not
            /// part of Rows until passed to AddGRPRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GRPRow NewGRPRow() {
                return ((GRPRow)(this.NewRow()));
            }
            
            /// <summary>
            /// NewRow and the other row-creating paths of the base class call this, so every row
            /// the table builds is a GRPRow wrapping the given builder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new GRPRow(builder);
            }
            
            /// <summary>
            /// Tells the base class which row type to use when it creates arrays of rows. This
            /// matches the type NewRowFromBuilder produces.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(GRPRow);
            }
            
            /// <summary>
            /// The base handler runs first, so the untyped RowChanged event fires before
            /// GRPRowChanged. The row is then cast to GRPRow and passed on with the same action.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.GRPRowChanged != null)) {
                    this.GRPRowChanged(this, new GRPRowChangeEvent(((GRPRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// GRPRowChanging fires before the change is committed. An exception thrown by a
            /// handler propagates to the code that is changing the row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.GRPRowChanging != null)) {
                    this.GRPRowChanging(this, new GRPRowChangeEvent(((GRPRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// GRPRowDeleted is raised after the base RowDeleted event. By then the row has been
            /// deleted, so its current values can no longer be read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.GRPRowDeleted != null)) {
                    this.GRPRowDeleted(this, new GRPRowChangeEvent(((GRPRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// GRPRowDeleting runs before the deletion takes effect, while the row's current values
            /// can still be read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.GRPRowDeleting != null)) {
                    this.GRPRowDeleting(this, new GRPRowChangeEvent(((GRPRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove deletes the row and accepts that change at once. The row leaves the
            /// table with no pending deletion left to save.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveGRPRow(GRPRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Called through this class's XmlSchemaProvider attribute when XML serialization needs
            /// the table's schema. It adds the whole ArticleDataSet schema to xs. The returned type
            /// holds any number of elements from the XML Schema namespace, then a diffgram element,
            /// plus two fixed attributes naming the namespace and the table type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                XmlSchemaComplexType type = new XmlSchemaComplexType();
                XmlSchemaSequence sequence = new XmlSchemaSequence();
                // A new ArticleDataSet is created only to read its schema and its Namespace. It
                // holds none of this table's data.
                ArticleDataSet ds = new ArticleDataSet();
                xs.Add(ds.GetSchemaSerializable());
                // MinOccurs 0 and MaxOccurs decimal.MaxValue make the XML Schema elements optional
                // and unbounded. Lax processing validates an element only where a declaration for
                // it is available.
                XmlSchemaAny any1 = new XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // The diffgram element has MinOccurs 1 and the default MaxOccurs of 1, so exactly
                // one is expected.
                XmlSchemaAny any2 = new XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                // The namespace attribute is fixed to the new dataset's Namespace, not to that of
                // any live instance whose Namespace may have been changed.
                XmlSchemaAttribute attribute1 = new XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                XmlSchemaAttribute attribute2 = new XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "GRPDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        public partial class BARCDataTable : DataTable, System.Collections.IEnumerable {
            /// <summary>
            /// Follows the same clone pattern as the GRP table: the base copy is made through
            /// CreateInstance, then InitVars rebinds the six column fields to the clone's columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                ArticleDataSet.BARCDataTable cln = ((ArticleDataSet.BARCDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Gives the base class a BARCDataTable whenever it needs a fresh table of this kind.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new BARCDataTable();
            }
            
            /// <summary>
            /// Looks up the six BARC columns by name. A name that is not present leaves its field
            /// null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBARCID = base.Columns["BARCID"];
                this.columnBARCNAME = base.Columns["BARCNAME"];
                this.columnBARCMASK = base.Columns["BARCMASK"];
                this.columnPREFIXLEN = base.Columns["PREFIXLEN"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }
            
            /// <summary>
            /// Adds six columns in the order their values take in a row's ItemArray. BARCID is the
            /// primary key, and BARCNAME is the only column that accepts null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBARCID = new DataColumn("BARCID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnBARCID);
                this.columnBARCNAME = new DataColumn("BARCNAME", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnBARCNAME);
                this.columnBARCMASK = new DataColumn("BARCMASK", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnBARCMASK);
                this.columnPREFIXLEN = new DataColumn("PREFIXLEN", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPREFIXLEN);
                this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
                // As with GRP, the true flag makes this constraint on BARCID the primary key, so
                // Rows.Find can look rows up by BARCID.
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.columnBARCID}, true));
                this.columnBARCID.AllowDBNull = false;
                this.columnBARCID.Unique = true;
                // BARCNAME may be null but is capped at 50 characters. BARCMASK is required and
                // capped at 30.
                this.columnBARCNAME.MaxLength = 50;
                this.columnBARCMASK.AllowDBNull = false;
                this.columnBARCMASK.MaxLength = 30;
                this.columnPREFIXLEN.AllowDBNull = false;
                this.columnDELFLAG.AllowDBNull = false;
                this.columnUPDATENUM.AllowDBNull = false;
            }
            
            /// <summary>
            /// Returns a detached BARCRow, which joins the table only when added to Rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BARCRow NewBARCRow() {
                return ((BARCRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Called by NewRow, so rows built by this table are BARCRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new BARCRow(builder);
            }
            
            /// <summary>
            /// Reports BARCRow as the row type the base class uses for row arrays.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(BARCRow);
            }
            
            /// <summary>
            /// After the base RowChanged handling, the row and action are wrapped in a
            /// BARCRowChangeEvent and passed to o, but only when o is not null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.o != null)) {
                    this.o(this, new BARCRowChangeEvent(((BARCRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Follows the same pattern for the changing notification: base handling first, then n
            /// receives a BARCRowChangeEvent if it is not null. This happens before the change is
            /// committed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.n != null)) {
                    this.n(this, new BARCRowChangeEvent(((BARCRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// For the deleted notification, base handling comes first, then q is invoked with the
            /// wrapped row when it is not null. The row is already deleted at this point.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.q != null)) {
                    this.q(this, new BARCRowChangeEvent(((BARCRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// For the deleting notification, base handling comes first, then p is invoked when it
            /// is not null. This happens before the deletion takes effect.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.p != null)) {
                    this.p(this, new BARCRowChangeEvent(((BARCRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove deletes and accepts in one step, leaving no pending deletion on the row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveBARCRow(BARCRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Builds the same schema shape as GRPDataTable.GetTypedTableSchema. Only the fixed
            /// tableTypeName value differs.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                XmlSchemaComplexType type = new XmlSchemaComplexType();
                XmlSchemaSequence sequence = new XmlSchemaSequence();
                ArticleDataSet ds = new ArticleDataSet();
                xs.Add(ds.GetSchemaSerializable());
                XmlSchemaAny any1 = new XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                XmlSchemaAny any2 = new XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                XmlSchemaAttribute attribute1 = new XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                XmlSchemaAttribute attribute2 = new XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "BARCDataTable";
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
        public partial class PACKDataTable : DataTable, System.Collections.IEnumerable {
            /// <summary>
            /// There are fifteen column fields, one per PACK column. Each ...Column property
            /// returns its field and is null until the constructor or InitVars sets it.
            /// </summary>
            private DataColumn columnPACKID;
            
            private DataColumn columnARTID;
            
            private DataColumn columnBARCID;
            
            private DataColumn columnTAREID;
            
            private DataColumn columnOFFERID;
            
            private DataColumn columnUNITID;
            
            private DataColumn columnPROPERTYGRPID;
            
            private DataColumn columnPACKNAME;
            
            private DataColumn columnPACKQUANT;
            
            private DataColumn columnQUANTMASK;
            
            private DataColumn columnPACKDTYPE;
            
            private DataColumn columnPACKSHELFLIFE;
            
            private DataColumn columnISDEFAULT;
            
            private DataColumn columnDELFLAG;
            
            private DataColumn columnUPDATENUM;

            /// <summary>
            /// Names the table PACK and builds its schema inside a BeginInit and EndInit pair, as
            /// the GRP constructor does.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PACKDataTable() {
                this.TableName = "PACK";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies table settings, not columns or rows, from an existing table. CaseSensitive,
            /// Locale and Namespace are taken only where they differ from the source's DataSet,
            /// which must therefore not be null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PACKDataTable(DataTable table) {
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
            public DataColumn PACKIDColumn {
                get {
                    return this.columnPACKID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ARTIDColumn {
                get {
                    return this.columnARTID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn BARCIDColumn {
                get {
                    return this.columnBARCID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TAREIDColumn {
                get {
                    return this.columnTAREID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn OFFERIDColumn {
                get {
                    return this.columnOFFERID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn UNITIDColumn {
                get {
                    return this.columnUNITID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PROPERTYGRPIDColumn {
                get {
                    return this.columnPROPERTYGRPID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PACKNAMEColumn {
                get {
                    return this.columnPACKNAME;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PACKQUANTColumn {
                get {
                    return this.columnPACKQUANT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn QUANTMASKColumn {
                get {
                    return this.columnQUANTMASK;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PACKDTYPEColumn {
                get {
                    return this.columnPACKDTYPE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PACKSHELFLIFEColumn {
                get {
                    return this.columnPACKSHELFLIFE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ISDEFAULTColumn {
                get {
                    return this.columnISDEFAULT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DELFLAGColumn {
                get {
                    return this.columnDELFLAG;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn UPDATENUMColumn {
                get {
                    return this.columnUPDATENUM;
                }
            }

            /// <summary>
            /// Row count, including rows marked Deleted that have not yet been accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Positional access cast to PACKRow. Indexes outside 0 to Count - 1 throw
            /// IndexOutOfRangeException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PACKRow this[int index] {
                get {
                    return ((PACKRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Typed counterparts of the base row events for PACK rows, each raised after its base
            /// event.
            /// </summary>
            public event PACKRowChangeEventHandler PACKRowChanging;
            
            public event PACKRowChangeEventHandler PACKRowChanged;
            
            public event PACKRowChangeEventHandler PACKRowDeleting;
            
            public event PACKRowChangeEventHandler PACKRowDeleted;
            
            /// <summary>
            /// Adds an existing PACKRow. This fails if the row already belongs to a table or breaks
            /// a constraint.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddPACKRow(PACKRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Builds a row from fifteen values and adds it. The arguments go into ItemArray by
            /// position, so their order must match the table's column order. For example, swapping
            /// ARTID and BARCID in a call stores each in the other's column with no error, since
            /// both are int.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PACKRow AddPACKRow(int PACKID, int ARTID, int BARCID, int TAREID, int OFFERID, int UNITID, int PROPERTYGRPID, string PACKNAME, int PACKQUANT, int QUANTMASK, int PACKDTYPE, int PACKSHELFLIFE, short ISDEFAULT, short DELFLAG, int UPDATENUM) {
                PACKRow rowPACKRow = ((PACKRow)(this.NewRow()));
                // ISDEFAULT and DELFLAG are short and the other numeric values are int. Each value
                // is checked against its column's type as ItemArray is set.
                rowPACKRow.ItemArray = new object[] {
                        PACKID,
                        ARTID,
                        BARCID,
                        TAREID,
                        OFFERID,
                        UNITID,
                        PROPERTYGRPID,
                        PACKNAME,
                        PACKQUANT,
                        QUANTMASK,
                        PACKDTYPE,
                        PACKSHELFLIFE,
                        ISDEFAULT,
                        DELFLAG,
                        UPDATENUM};
                // Constraint checks happen here. If Rows.Add throws, the filled row is left
                // detached and the table is unchanged.
                this.Rows.Add(rowPACKRow);
                return rowPACKRow;
            }
            
            /// <summary>
            /// Rows.Find needs PACKID to be the table's primary key. It returns null when no row
            /// matches and throws MissingPrimaryKeyException if the table has no primary key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PACKRow FindByPACKID(int PACKID) {
                return ((PACKRow)(this.Rows.Find(new object[] {
                            PACKID})));
            }
            
            /// <summary>
            /// Enumerates the entries of Rows. Callers cast each item to PACKRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// Copies the schema through CreateInstance, then InitVars rebinds all fifteen column
            /// fields to the clone's own columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                ArticleDataSet.PACKDataTable cln = ((ArticleDataSet.PACKDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Supplies a PACKDataTable to the base class for Clone and other copies that need a
            /// fresh table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new PACKDataTable();
            }
            
            /// <summary>
            /// Rebinds all fifteen fields by column name, in the order the fields are declared. A
            /// missing name leaves its field null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPACKID = base.Columns["PACKID"];
                this.columnARTID = base.Columns["ARTID"];
                this.columnBARCID = base.Columns["BARCID"];
                this.columnTAREID = base.Columns["TAREID"];
                this.columnOFFERID = base.Columns["OFFERID"];
                this.columnUNITID = base.Columns["UNITID"];
                this.columnPROPERTYGRPID = base.Columns["PROPERTYGRPID"];
                this.columnPACKNAME = base.Columns["PACKNAME"];
                this.columnPACKQUANT = base.Columns["PACKQUANT"];
                this.columnQUANTMASK = base.Columns["QUANTMASK"];
                this.columnPACKDTYPE = base.Columns["PACKDTYPE"];
                this.columnPACKSHELFLIFE = base.Columns["PACKSHELFLIFE"];
                this.columnISDEFAULT = base.Columns["ISDEFAULT"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
            }
        }
    }
}
