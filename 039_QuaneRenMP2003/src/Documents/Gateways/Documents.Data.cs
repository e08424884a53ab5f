/*
 * Holds the event-argument classes and handler delegates for row changes in the document tables of
 * a typed DataSet. The DOCITEMS and PROBLEMDOC argument classes take a typed row and its
 * DataRowAction in the constructor and expose both read-only. Each delegate takes a sender and one
 * of these argument classes, so the type of e ties a handler to one table.
 */
namespace QuaneRen.MP2003.Documents.Gateways {
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DocumentDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Row event argument class
        ///</summary>
        public partial class DOCHEADERRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// DebuggerNonUserCode makes the debugger step over this getter by default; Action
            /// reports which DataRowAction (such as Add, Change or Delete) the row event was raised
            /// for.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DOCITEMSRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Row and action sit in private fields with getters only, so an event object cannot be
            /// altered after it is built, and every handler reading it sees the same values.
            /// </summary>
            private DOCITEMSRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DOCITEMSRowChangeEvent(DOCITEMSRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DOCITEMSRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PROBLEMDOCRowChangeEvent : global::System.EventArgs {
            
            private PROBLEMDOCRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PROBLEMDOCRowChangeEvent(PROBLEMDOCRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PROBLEMDOCRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        /// A handler of one delegate type cannot be attached where another is expected, because
        /// each delegate's second parameter is a different argument class.
        /// </summary>
        public delegate void DOCHEADERRowChangeEventHandler(object sender, DOCHEADERRowChangeEvent e);
        
        public delegate void DOCITEMSRowChangeEventHandler(object sender, DOCITEMSRowChangeEvent e);
        
        public delegate void DOCREQUESTHEADERRowChangeEventHandler(object sender, DOCREQUESTHEADERRowChangeEvent e);
        
        public delegate void DOCREQUESTITEMSRowChangeEventHandler(object sender, DOCREQUESTITEMSRowChangeEvent e);
        
        public delegate void DOCREQUESTRowChangeEventHandler(object sender, DOCREQUESTRowChangeEvent e);
        
        public delegate void DOCRowChangeEventHandler(object sender, DOCRowChangeEvent e);
        
        public delegate void LOCALDOCHEADERRowChangeEventHandler(object sender, LOCALDOCHEADERRowChangeEvent e);
        
        public delegate void LOCALDOCITEMSRowChangeEventHandler(object sender, LOCALDOCITEMSRowChangeEvent e);
        
        public delegate void LOCALDOCRowChangeEventHandler(object sender, LOCALDOCRowChangeEvent e);
        
        public delegate void PROBLEMDOCRowChangeEventHandler(object sender, PROBLEMDOCRowChangeEvent e);
        
        public delegate void TASKRowChangeEventHandler(object sender, TASKRowChangeEvent e);
        
        public delegate void TASKTRANSLOGRowChangeEventHandler(object sender, TASKTRANSLOGRowChangeEvent e);
    }
}
