/*
 * Holds cash-desk profile data in memory as a DataSet whose nested row classes give typed access
 * to each table's columns. The rows form two hierarchies joined by named relations: a local cash
 * profile owns local cash devices, and each device owns parameter and system-type rows; a cash
 * profile owns PVG, key and color rows. Each row takes a reference to its typed table once, in its
 * constructor, and every column property reads or writes the underlying DataRow through that
 * table's column objects. Parent properties and child-array methods look their relation up by name
 * on every call. The FIRM table builds the XML schema type used when it is serialized.
 */
namespace QuaneRen.MP2003.CashDesk.Globals {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("CashProfileDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class CashProfileDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class FIRMDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Builds the schema type that XML serialization uses for a FIRMDataTable; the
            /// XmlSchemaProviderAttribute on the class names this method. The method also adds the
            /// dataset's own schema to the caller's set, unless a schema already in that set under
            /// the same target namespace compares equal byte for byte. The same complex type is
            /// returned on every path, so the schema-set check changes only what ends up in xs.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                // Describes one serialized table element: a sequence of wildcard children plus two
                // fixed attributes that identify the dataset namespace and the table type.
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A throwaway dataset instance, used only to read its Namespace and its
                // serializable schema; no rows are ever put into it.
                CashProfileDataSet ds = new CashProfileDataSet();
                // The first wildcard takes inline schema elements (the XSD namespace), from zero
                // up to any number of them.
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                // decimal.MaxValue is how System.Xml.Schema expresses maxOccurs="unbounded".
                any1.MaxOccurs = decimal.MaxValue;
                // Lax processing validates the wildcard content only where a matching schema is
                // known and otherwise lets it through.
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // The second wildcard requires at least one element from the diffgram namespace,
                // which carries the row data. MaxOccurs keeps its default of 1.
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                // The namespace attribute is fixed to the dataset's namespace, so a serialized
                // table names the dataset it belongs to.
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                // The tableTypeName attribute is fixed to the literal class name. It must be
                // edited by hand if this table class is renamed.
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "FIRMDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                // The full dataset schema; it is either found already present in xs or added at
                // the end.
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // The byte comparison below runs only when xs already holds some schema for this
                // target namespace. Otherwise the code falls straight through to the Add.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    // s1 receives the dataset schema once. s2 is reused and refilled for each
                    // candidate schema from the set.
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        // Walks every schema in xs that shares the dataset schema's target
                        // namespace, comparing each in turn until one is taken as a match.
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            // Truncating s2 discards the previous candidate's bytes. Without it,
                            // each new Write would append, the lengths would never agree after the
                            // first candidate, and the set would receive a duplicate.
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Streams of different length cannot match, so the byte walk is
                            // skipped for them. For example, 1200 bytes against 1180 moves
                            // straight on to the next schema.
                            if ((s1.Length == s2.Length)) {
                                // Both Write calls left the positions at the end of their streams,
                                // so both must be rewound before reading.
                                s1.Position = 0;
                                s2.Position = 0;
                                // Reads one byte from each stream in step and keeps going while
                                // the bytes agree and s1 has bytes left. All the work happens in
                                // the condition.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    // The empty statement is the loop body; the reads and
                                    // comparisons are all in the condition.
                                    ;
                                }
                                // The walk counts as a match when it has consumed all of s1. The
                                // method then returns without adding, so the set does not get a
                                // second copy of the same schema.
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // The finally block closes both buffers on every exit: the early return
                        // inside the loop, an exception from Write, or normal completion.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when the namespace was absent from xs or no stored schema was taken as a
                // match. The dataset schema is then registered so that the wildcard content above
                // can resolve against it.
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class LOCALCASHDEVICEPARAMRow : global::System.Data.DataRow {
            /// <summary>
            /// The typed table this row belongs to, cached so that each property can reach its
            /// column objects without casting Table again.
            /// </summary>
            private LOCALCASHDEVICEPARAMDataTable tableLOCALCASHDEVICEPARAM;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LOCALCASHDEVICEPARAMRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast fails with InvalidCastException if the builder belongs to a table of
                // another class. Every accessor below relies on this field being set.
                this.tableLOCALCASHDEVICEPARAM = ((LOCALCASHDEVICEPARAMDataTable)(this.Table));
            }
            
            /// <summary>
            /// The getter unboxes straight to int. A DBNull or a value of any other boxed type
            /// raises a plain InvalidCastException that is not wrapped.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LOCALCASHDEVICEID {
                get {
                    return ((int)(this[this.tableLOCALCASHDEVICEPARAM.LOCALCASHDEVICEIDColumn]));
                }
                set {
                    this[this.tableLOCALCASHDEVICEPARAM.LOCALCASHDEVICEIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Same unboxing pattern as the device ID: the column's stored type must be exactly
            /// int.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LOCALCASHDEVICEPARAMKEY {
                get {
                    return ((int)(this[this.tableLOCALCASHDEVICEPARAM.LOCALCASHDEVICEPARAMKEYColumn]));
                }
                set {
                    this[this.tableLOCALCASHDEVICEPARAM.LOCALCASHDEVICEPARAMKEYColumn] = value;
                }
            }
            
            /// <summary>
            /// The only column on this row with null handling. A DBNull value makes the cast fail,
            /// and the getter rethrows that as StrongTypingException naming the column. Callers
            /// should test IsLOCALCASHDEVICEPARAMVALUENull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCALCASHDEVICEPARAMVALUE {
                get {
                    try {
                        return ((string)(this[this.tableLOCALCASHDEVICEPARAM.LOCALCASHDEVICEPARAMVALUEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOCALCASHDEVICEPARAMVALUE\' in table \'LOCALCASHDEVICEPARAM\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCALCASHDEVICEPARAM.LOCALCASHDEVICEPARAMVALUEColumn] = value;
                }
            }
            
            /// <summary>
            /// Resolves the owning device through the relation named here on each access. The
            /// setter hands the relation to SetParentRow, which copies the parent's key values into
            /// this row's related columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCALCASHDEVICERow LOCALCASHDEVICERow {
                get {
                    return ((LOCALCASHDEVICERow)(this.GetParentRow(this.Table.ParentRelations["LOCALCASHDEVICELOCALCASHDEVICEPARAM"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["LOCALCASHDEVICELOCALCASHDEVICEPARAM"]);
                }
            }
            
            /// <summary>
            /// Lets callers test for DBNull before reading LOCALCASHDEVICEPARAMVALUE, so that the
            /// getter's StrongTypingException is avoided.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOCALCASHDEVICEPARAMVALUENull() {
                return this.IsNull(this.tableLOCALCASHDEVICEPARAM.LOCALCASHDEVICEPARAMVALUEColumn);
            }
            
            /// <summary>
            /// Clearing the value stores Convert.DBNull, not a null reference, so
            /// IsLOCALCASHDEVICEPARAMVALUENull reports true afterwards.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOCALCASHDEVICEPARAMVALUENull() {
                this[this.tableLOCALCASHDEVICEPARAM.LOCALCASHDEVICEPARAMVALUEColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class LOCALCASHSYSTYPERow : global::System.Data.DataRow {
            /// <summary>
            /// Cached typed table for system-type rows, filled in by the constructor below.
            /// </summary>
            private LOCALCASHSYSTYPEDataTable tableLOCALCASHSYSTYPE;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LOCALCASHSYSTYPERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Same construction rule as the other rows: the row must come from a
                // LOCALCASHSYSTYPEDataTable or this cast throws.
                this.tableLOCALCASHSYSTYPE = ((LOCALCASHSYSTYPEDataTable)(this.Table));
            }
            
            /// <summary>
            /// This device ID is read as an int, so a DBNull here surfaces as a raw
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LOCALCASHDEVICEID {
                get {
                    return ((int)(this[this.tableLOCALCASHSYSTYPE.LOCALCASHDEVICEIDColumn]));
                }
                set {
                    this[this.tableLOCALCASHSYSTYPE.LOCALCASHDEVICEIDColumn] = value;
                }
            }
            
            /// <summary>
            /// The string ID has no null guard. Reading it while it holds DBNull throws
            /// InvalidCastException and not StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCALCASHSYSTYPEID {
                get {
                    return ((string)(this[this.tableLOCALCASHSYSTYPE.LOCALCASHSYSTYPEIDColumn]));
                }
                set {
                    this[this.tableLOCALCASHSYSTYPE.LOCALCASHSYSTYPEIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Navigates to the owning device through the relation named here, which is the same
            /// relation that LOCALCASHDEVICERow.GetLOCALCASHSYSTYPERows uses from the parent side.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCALCASHDEVICERow LOCALCASHDEVICERow {
                get {
                    return ((LOCALCASHDEVICERow)(this.GetParentRow(this.Table.ParentRelations["LOCALCASHDEVICELOCALCASHSYSTYPE"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["LOCALCASHDEVICELOCALCASHSYSTYPE"]);
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class LOCALCASHPROFILERow : global::System.Data.DataRow {
            /// <summary>
            /// Cached typed table for local cash profile rows.
            /// </summary>
            private LOCALCASHPROFILEDataTable tableLOCALCASHPROFILE;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LOCALCASHPROFILERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast ties the row to LOCALCASHPROFILEDataTable; every column property below
                // depends on it.
                this.tableLOCALCASHPROFILE = ((LOCALCASHPROFILEDataTable)(this.Table));
            }
            
            /// <summary>
            /// The profile's integer ID, read by unboxing to int.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LOCALCASHPROFILEID {
                get {
                    return ((int)(this[this.tableLOCALCASHPROFILE.LOCALCASHPROFILEIDColumn]));
                }
                set {
                    this[this.tableLOCALCASHPROFILE.LOCALCASHPROFILEIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOCALCASHPROFILENAME {
                get {
                    return ((string)(this[this.tableLOCALCASHPROFILE.LOCALCASHPROFILENAMEColumn]));
                }
                set {
                    this[this.tableLOCALCASHPROFILE.LOCALCASHPROFILENAMEColumn] = value;
                }
            }
            
            /// <summary>
            /// Stored as short, not bool. Unboxing needs the exact boxed type, so the column must
            /// hold Int16 values, and callers compare numbers, not true or false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ISACTIVE {
                get {
                    return ((short)(this[this.tableLOCALCASHPROFILE.ISACTIVEColumn]));
                }
                set {
                    this[this.tableLOCALCASHPROFILE.ISACTIVEColumn] = value;
                }
            }
            
            /// <summary>
            /// An integer column read without any null guard; a DBNull value makes the unboxing
            /// cast throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CASHDESKID {
                get {
                    return ((int)(this[this.tableLOCALCASHPROFILE.CASHDESKIDColumn]));
                }
                set {
                    this[this.tableLOCALCASHPROFILE.CASHDESKIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CASHDESKNAME {
                get {
                    return ((string)(this[this.tableLOCALCASHPROFILE.CASHDESKNAMEColumn]));
                }
                set {
                    this[this.tableLOCALCASHPROFILE.CASHDESKNAMEColumn] = value;
                }
            }
            
            /// <summary>
            /// Another int column without a null guard; DBNull throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAREAID {
                get {
                    return ((int)(this[this.tableLOCALCASHPROFILE.SAREAIDColumn]));
                }
                set {
                    this[this.tableLOCALCASHPROFILE.SAREAIDColumn] = value;
                }
            }
            
            /// <summary>
            /// A string column read by direct cast; DBNull is not handled and throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DATASERVERNAME {
                get {
                    return ((string)(this[this.tableLOCALCASHPROFILE.DATASERVERNAMEColumn]));
                }
                set {
                    this[this.tableLOCALCASHPROFILE.DATASERVERNAMEColumn] = value;
                }
            }
            
            /// <summary>
            /// Short-typed like ISACTIVE; the same exact-type unboxing rule applies.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short TRAININGMODE {
                get {
                    return ((short)(this[this.tableLOCALCASHPROFILE.TRAININGMODEColumn]));
                }
                set {
                    this[this.tableLOCALCASHPROFILE.TRAININGMODEColumn] = value;
                }
            }
            
            /// <summary>
            /// Short-typed column, read with the same exact-type unboxing rule.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ASEXPLORER {
                get {
                    return ((short)(this[this.tableLOCALCASHPROFILE.ASEXPLORERColumn]));
                }
                set {
                    this[this.tableLOCALCASHPROFILE.ASEXPLORERColumn] = value;
                }
            }
            
            /// <summary>
            /// Short-typed column, used as it stands under its existing name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SHOTDOWNCOMP {
                get {
                    return ((short)(this[this.tableLOCALCASHPROFILE.SHOTDOWNCOMPColumn]));
                }
                set {
                    this[this.tableLOCALCASHPROFILE.SHOTDOWNCOMPColumn] = value;
                }
            }
            
            /// <summary>
            /// A string column read without a null guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GUINAME {
                get {
                    return ((string)(this[this.tableLOCALCASHPROFILE.GUINAMEColumn]));
                }
                set {
                    this[this.tableLOCALCASHPROFILE.GUINAMEColumn] = value;
                }
            }
            
            /// <summary>
            /// The only nullable column on this row. A DBNull value turns the failed unboxing into
            /// a StrongTypingException, so check IsCASHDESKEXTIDNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CASHDESKEXTID {
                get {
                    try {
                        return ((int)(this[this.tableLOCALCASHPROFILE.CASHDESKEXTIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CASHDESKEXTID\' in table \'LOCALCASHPROFILE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCALCASHPROFILE.CASHDESKEXTIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Reports whether CASHDESKEXTID holds DBNull, which is the only safe way to know
            /// whether its getter will succeed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCASHDESKEXTIDNull() {
                return this.IsNull(this.tableLOCALCASHPROFILE.CASHDESKEXTIDColumn);
            }
            
            /// <summary>
            /// Stores DBNull in CASHDESKEXTID; writing through the int setter cannot express a
            /// missing value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCASHDESKEXTIDNull() {
                this[this.tableLOCALCASHPROFILE.CASHDESKEXTIDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns the devices that belong to this profile. If the named relation is missing
            /// from the table, the method returns an empty array and does not throw, so callers can
            /// iterate the result without a null check.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCALCASHDEVICERow[] GetLOCALCASHDEVICERows() {
                if ((this.Table.ChildRelations["LOCALCASHPROFILELOCALCASHDEVICE"] == null)) {
                    return new LOCALCASHDEVICERow[0];
                }
                else {
                    // The cast to the typed array relies on GetChildRows returning an array whose
                    // element type is the child row class.
                    return ((LOCALCASHDEVICERow[])(base.GetChildRows(this.Table.ChildRelations["LOCALCASHPROFILELOCALCASHDEVICE"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CASHPROFILECOLORRow : global::System.Data.DataRow {
            /// <summary>
            /// Cached typed table for cash profile color rows.
            /// </summary>
            private CASHPROFILECOLORDataTable tableCASHPROFILECOLOR;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CASHPROFILECOLORRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Binds the row to CASHPROFILECOLORDataTable; a mismatched table throws here.
                this.tableCASHPROFILECOLOR = ((CASHPROFILECOLORDataTable)(this.Table));
            }
            
            /// <summary>
            /// Every int column on this row unboxes directly, so a DBNull in any of them throws
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CASHPROFILECOLORKEY {
                get {
                    return ((int)(this[this.tableCASHPROFILECOLOR.CASHPROFILECOLORKEYColumn]));
                }
                set {
                    this[this.tableCASHPROFILECOLOR.CASHPROFILECOLORKEYColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CASHPROFILEID {
                get {
                    return ((int)(this[this.tableCASHPROFILECOLOR.CASHPROFILEIDColumn]));
                }
                set {
                    this[this.tableCASHPROFILECOLOR.CASHPROFILEIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CASHPROFILECOLORVALUE {
                get {
                    return ((int)(this[this.tableCASHPROFILECOLOR.CASHPROFILECOLORVALUEColumn]));
                }
                set {
                    this[this.tableCASHPROFILECOLOR.CASHPROFILECOLORVALUEColumn] = value;
                }
            }
            
            /// <summary>
            /// Short-typed flag; reads need the column to hold Int16 exactly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableCASHPROFILECOLOR.DELFLAGColumn]));
                }
                set {
                    this[this.tableCASHPROFILECOLOR.DELFLAGColumn] = value;
                }
            }
            
            /// <summary>
            /// UPDATENUM is an int read without a null guard, like the other non-nullable columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableCASHPROFILECOLOR.UPDATENUMColumn]));
                }
                set {
                    this[this.tableCASHPROFILECOLOR.UPDATENUMColumn] = value;
                }
            }
            
            /// <summary>
            /// Looks up the owning cash profile through the relation named here. The same relation
            /// is used by CASHPROFILERow.GetCASHPROFILECOLORRows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CASHPROFILERow CASHPROFILERow {
                get {
                    return ((CASHPROFILERow)(this.GetParentRow(this.Table.ParentRelations["CASHPROFILECASHPROFILECOLOR"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["CASHPROFILECASHPROFILECOLOR"]);
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CASHPROFILEKEYRow : global::System.Data.DataRow {
            /// <summary>
            /// Cached typed table for cash profile key rows.
            /// </summary>
            private CASHPROFILEKEYDataTable tableCASHPROFILEKEY;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CASHPROFILEKEYRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Binds the row to CASHPROFILEKEYDataTable; every accessor below reads columns
                // through it.
                this.tableCASHPROFILEKEY = ((CASHPROFILEKEYDataTable)(this.Table));
            }
            
            /// <summary>
            /// None of this row's columns has a null guard; a DBNull in any of them makes the
            /// getter's cast throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CASHPROFILEKEYKEY {
                get {
                    return ((int)(this[this.tableCASHPROFILEKEY.CASHPROFILEKEYKEYColumn]));
                }
                set {
                    this[this.tableCASHPROFILEKEY.CASHPROFILEKEYKEYColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CASHPROFILEID {
                get {
                    return ((int)(this[this.tableCASHPROFILEKEY.CASHPROFILEIDColumn]));
                }
                set {
                    this[this.tableCASHPROFILEKEY.CASHPROFILEIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CASHPROFILEKEYVALUE {
                get {
                    return ((int)(this[this.tableCASHPROFILEKEY.CASHPROFILEKEYVALUEColumn]));
                }
                set {
                    this[this.tableCASHPROFILEKEY.CASHPROFILEKEYVALUEColumn] = value;
                }
            }
            
            /// <summary>
            /// Short-typed flag, read with exact-type unboxing like the color row's DELFLAG.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableCASHPROFILEKEY.DELFLAGColumn]));
                }
                set {
                    this[this.tableCASHPROFILEKEY.DELFLAGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableCASHPROFILEKEY.UPDATENUMColumn]));
                }
                set {
                    this[this.tableCASHPROFILEKEY.UPDATENUMColumn] = value;
                }
            }
            
            /// <summary>
            /// Navigates to the owning cash profile by relation name. Setting the property re-links
            /// the row through SetParentRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CASHPROFILERow CASHPROFILERow {
                get {
                    return ((CASHPROFILERow)(this.GetParentRow(this.Table.ParentRelations["CASHPROFILECASHPROFILEKEY"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["CASHPROFILECASHPROFILEKEY"]);
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CASHPROFILERow : global::System.Data.DataRow {
            /// <summary>
            /// Cached typed table for cash profile rows, the parent of the PVG, key and color rows.
            /// </summary>
            private CASHPROFILEDataTable tableCASHPROFILE;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CASHPROFILERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast fails unless the row was built for a CASHPROFILEDataTable.
                this.tableCASHPROFILE = ((CASHPROFILEDataTable)(this.Table));
            }
            
            /// <summary>
            /// The profile ID is read as an int without a null guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CASHPROFILEID {
                get {
                    return ((int)(this[this.tableCASHPROFILE.CASHPROFILEIDColumn]));
                }
                set {
                    this[this.tableCASHPROFILE.CASHPROFILEIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CASHPROFILENAME {
                get {
                    return ((string)(this[this.tableCASHPROFILE.CASHPROFILENAMEColumn]));
                }
                set {
                    this[this.tableCASHPROFILE.CASHPROFILENAMEColumn] = value;
                }
            }
            
            /// <summary>
            /// Short-typed flag; the column must hold Int16 for the unboxing to succeed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableCASHPROFILE.DELFLAGColumn]));
                }
                set {
                    this[this.tableCASHPROFILE.DELFLAGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableCASHPROFILE.UPDATENUMColumn]));
                }
                set {
                    this[this.tableCASHPROFILE.UPDATENUMColumn] = value;
                }
            }
            
            /// <summary>
            /// The nullable column of this row. A DBNull value is reported as StrongTypingException
            /// naming SYSLOGPROFILEID, so guard with IsSYSLOGPROFILEIDNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SYSLOGPROFILEID {
                get {
                    try {
                        return ((int)(this[this.tableCASHPROFILE.SYSLOGPROFILEIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SYSLOGPROFILEID\' in table \'CASHPROFILE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCASHPROFILE.SYSLOGPROFILEIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns true when SYSLOGPROFILEID is DBNull; call it before the getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSYSLOGPROFILEIDNull() {
                return this.IsNull(this.tableCASHPROFILE.SYSLOGPROFILEIDColumn);
            }
            
            /// <summary>
            /// Marks SYSLOGPROFILEID as missing by storing DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSYSLOGPROFILEIDNull() {
                this[this.tableCASHPROFILE.SYSLOGPROFILEIDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Each of the three child getters looks its relation up by name and returns an empty
            /// array when the relation is absent, so none of them returns null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CASHPROFILEPVGRow[] GetCASHPROFILEPVGRows() {
                if ((this.Table.ChildRelations["CASHPROFILECASHPROFILEPVG"] == null)) {
                    return new CASHPROFILEPVGRow[0];
                }
                else {
                    return ((CASHPROFILEPVGRow[])(base.GetChildRows(this.Table.ChildRelations["CASHPROFILECASHPROFILEPVG"])));
                }
            }
            
            /// <summary>
            /// Key rows attached to this profile, resolved through the key relation; the result is
            /// empty when that relation is not defined.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CASHPROFILEKEYRow[] GetCASHPROFILEKEYRows() {
                if ((this.Table.ChildRelations["CASHPROFILECASHPROFILEKEY"] == null)) {
                    return new CASHPROFILEKEYRow[0];
                }
                else {
                    return ((CASHPROFILEKEYRow[])(base.GetChildRows(this.Table.ChildRelations["CASHPROFILECASHPROFILEKEY"])));
                }
            }
            
            /// <summary>
            /// Color rows attached to this profile; the same empty-array fallback applies.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CASHPROFILECOLORRow[] GetCASHPROFILECOLORRows() {
                if ((this.Table.ChildRelations["CASHPROFILECASHPROFILECOLOR"] == null)) {
                    return new CASHPROFILECOLORRow[0];
                }
                else {
                    return ((CASHPROFILECOLORRow[])(base.GetChildRows(this.Table.ChildRelations["CASHPROFILECASHPROFILECOLOR"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CASHPROFILEPVGRow : global::System.Data.DataRow {
            /// <summary>
            /// Cached typed table for cash profile PVG rows.
            /// </summary>
            private CASHPROFILEPVGDataTable tableCASHPROFILEPVG;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CASHPROFILEPVGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Binds the row to CASHPROFILEPVGDataTable so the column properties can reach its
                // columns.
                this.tableCASHPROFILEPVG = ((CASHPROFILEPVGDataTable)(this.Table));
            }
            
            /// <summary>
            /// As on the key and color rows, no column here handles DBNull; a null value throws on
            /// read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CASHPROFILEPVGKEY {
                get {
                    return ((int)(this[this.tableCASHPROFILEPVG.CASHPROFILEPVGKEYColumn]));
                }
                set {
                    this[this.tableCASHPROFILEPVG.CASHPROFILEPVGKEYColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CASHPROFILEID {
                get {
                    return ((int)(this[this.tableCASHPROFILEPVG.CASHPROFILEIDColumn]));
                }
                set {
                    this[this.tableCASHPROFILEPVG.CASHPROFILEIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CASHPROFILEPVGVALUE {
                get {
                    return ((int)(this[this.tableCASHPROFILEPVG.CASHPROFILEPVGVALUEColumn]));
                }
                set {
                    this[this.tableCASHPROFILEPVG.CASHPROFILEPVGVALUEColumn] = value;
                }
            }
            
            /// <summary>
            /// Short-typed flag; the exact-type unboxing rule applies.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableCASHPROFILEPVG.DELFLAGColumn]));
                }
                set {
                    this[this.tableCASHPROFILEPVG.DELFLAGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableCASHPROFILEPVG.UPDATENUMColumn]));
                }
                set {
                    this[this.tableCASHPROFILEPVG.UPDATENUMColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns the owning cash profile through the PVG relation, which
            /// CASHPROFILERow.GetCASHPROFILEPVGRows walks from the other side.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CASHPROFILERow CASHPROFILERow {
                get {
                    return ((CASHPROFILERow)(this.GetParentRow(this.Table.ParentRelations["CASHPROFILECASHPROFILEPVG"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["CASHPROFILECASHPROFILEPVG"]);
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LOCALCASHDEVICERow : global::System.Data.DataRow {
            /// <summary>
            /// Cached typed table for local cash device rows. These rows sit in the middle of the
            /// local hierarchy: child of a local profile, parent of parameter and system-type rows.
            /// </summary>
            private LOCALCASHDEVICEDataTable tableLOCALCASHDEVICE;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LOCALCASHDEVICERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast must succeed for every accessor below; a row from another table class
                // fails here.
                this.tableLOCALCASHDEVICE = ((LOCALCASHDEVICEDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LOCALCASHDEVICEID {
                get {
                    return ((int)(this[this.tableLOCALCASHDEVICE.LOCALCASHDEVICEIDColumn]));
                }
                set {
                    this[this.tableLOCALCASHDEVICE.LOCALCASHDEVICEIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Holds the owning profile's ID as an int; the relation used by LOCALCASHPROFILERow is
            /// looked up by name, not through this property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LOCALCASHPROFILEID {
                get {
                    return ((int)(this[this.tableLOCALCASHDEVICE.LOCALCASHPROFILEIDColumn]));
                }
                set {
                    this[this.tableLOCALCASHDEVICE.LOCALCASHPROFILEIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DEVICENAME {
                get {
                    return ((string)(this[this.tableLOCALCASHDEVICE.DEVICENAMEColumn]));
                }
                set {
                    this[this.tableLOCALCASHDEVICE.DEVICENAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DEVICETYPE {
                get {
                    return ((string)(this[this.tableLOCALCASHDEVICE.DEVICETYPEColumn]));
                }
                set {
                    this[this.tableLOCALCASHDEVICE.DEVICETYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PORTTYPE {
                get {
                    return ((string)(this[this.tableLOCALCASHDEVICE.PORTTYPEColumn]));
                }
                set {
                    this[this.tableLOCALCASHDEVICE.PORTTYPEColumn] = value;
                }
            }
            
            /// <summary>
            /// An int column without a null guard; DBNull throws InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PORTNUMBER {
                get {
                    return ((int)(this[this.tableLOCALCASHDEVICE.PORTNUMBERColumn]));
                }
                set {
                    this[this.tableLOCALCASHDEVICE.PORTNUMBERColumn] = value;
                }
            }
            
            /// <summary>
            /// The only nullable column of the device row. A DBNull value makes the getter throw
            /// StrongTypingException, so test IsPORTADDRESSNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PORTADDRESS {
                get {
                    try {
                        return ((string)(this[this.tableLOCALCASHDEVICE.PORTADDRESSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PORTADDRESS\' in table \'LOCALCASHDEVICE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCALCASHDEVICE.PORTADDRESSColumn] = value;
                }
            }
            
            /// <summary>
            /// Navigates up to the owning local profile through the relation that
            /// GetLOCALCASHDEVICERows uses from the parent side.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCALCASHPROFILERow LOCALCASHPROFILERow {
                get {
                    return ((LOCALCASHPROFILERow)(this.GetParentRow(this.Table.ParentRelations["LOCALCASHPROFILELOCALCASHDEVICE"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["LOCALCASHPROFILELOCALCASHDEVICE"]);
                }
            }
            
            /// <summary>
            /// Reports whether PORTADDRESS is DBNull before its getter is called.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPORTADDRESSNull() {
                return this.IsNull(this.tableLOCALCASHDEVICE.PORTADDRESSColumn);
            }
            
            /// <summary>
            /// Stores DBNull in PORTADDRESS, which is how a device is left without an address.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPORTADDRESSNull() {
                this[this.tableLOCALCASHDEVICE.PORTADDRESSColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns this device's system-type rows, or an empty array when the named relation is
            /// not on the table. The parameter rows have a parent property on their own row class
            /// but no matching child getter on this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCALCASHSYSTYPERow[] GetLOCALCASHSYSTYPERows() {
                if ((this.Table.ChildRelations["LOCALCASHDEVICELOCALCASHSYSTYPE"] == null)) {
                    return new LOCALCASHSYSTYPERow[0];
                }
                else {
                    return ((LOCALCASHSYSTYPERow[])(base.GetChildRows(this.Table.ChildRelations["LOCALCASHDEVICELOCALCASHSYSTYPE"])));
                }
            }
        }
    }
}
