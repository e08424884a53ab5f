#pragma warning disable 1591

namespace QuaneRen.MP2003.Documents.Gateways {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DocumentDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class LOCALDOCITEMSRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UNITID {
                get {
                    try {
                        return ((int)(this[this.tableLOCALDOCITEMS.UNITIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UNITID\' in table \'LOCALDOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCALDOCITEMS.UNITIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UNITNAME {
                get {
                    try {
                        return ((string)(this[this.tableLOCALDOCITEMS.UNITNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UNITNAME\' in table \'LOCALDOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCALDOCITEMS.UNITNAMEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TAXGRPRATE {
                get {
                    try {
                        return ((int)(this[this.tableLOCALDOCITEMS.TAXGRPRATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TAXGRPRATE\' in table \'LOCALDOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCALDOCITEMS.TAXGRPRATEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int QUANTITY {
                get {
                    try {
                        return ((int)(this[this.tableLOCALDOCITEMS.QUANTITYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QUANTITY\' in table \'LOCALDOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCALDOCITEMS.QUANTITYColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PRICE {
                get {
                    try {
                        return ((decimal)(this[this.tableLOCALDOCITEMS.PRICEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PRICE\' in table \'LOCALDOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCALDOCITEMS.PRICEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PRICEVAT {
                get {
                    try {
                        return ((decimal)(this[this.tableLOCALDOCITEMS.PRICEVATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PRICEVAT\' in table \'LOCALDOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCALDOCITEMS.PRICEVATColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ITEMSUM {
                get {
                    try {
                        return ((decimal)(this[this.tableLOCALDOCITEMS.ITEMSUMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ITEMSUM\' in table \'LOCALDOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCALDOCITEMS.ITEMSUMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ITEMSUMVAT {
                get {
                    try {
                        return ((decimal)(this[this.tableLOCALDOCITEMS.ITEMSUMVATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ITEMSUMVAT\' in table \'LOCALDOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCALDOCITEMS.ITEMSUMVATColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BARCODE {
                get {
                    try {
                        return ((string)(this[this.tableLOCALDOCITEMS.BARCODEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BARCODE\' in table \'LOCALDOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCALDOCITEMS.BARCODEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal DISCSUM {
                get {
                    try {
                        return ((decimal)(this[this.tableLOCALDOCITEMS.DISCSUMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISCSUM\' in table \'LOCALDOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCALDOCITEMS.DISCSUMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int EXPECTEDQUANTITY {
                get {
                    try {
                        return ((int)(this[this.tableLOCALDOCITEMS.EXPECTEDQUANTITYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EXPECTEDQUANTITY\' in table \'LOCALDOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCALDOCITEMS.EXPECTEDQUANTITYColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsARTIDNull() {
                return this.IsNull(this.tableLOCALDOCITEMS.ARTIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetARTIDNull() {
                this[this.tableLOCALDOCITEMS.ARTIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPACKIDNull() {
                return this.IsNull(this.tableLOCALDOCITEMS.PACKIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPACKIDNull() {
                this[this.tableLOCALDOCITEMS.PACKIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsARTCODENull() {
                return this.IsNull(this.tableLOCALDOCITEMS.ARTCODEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetARTCODENull() {
                this[this.tableLOCALDOCITEMS.ARTCODEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsARTNAMENull() {
                return this.IsNull(this.tableLOCALDOCITEMS.ARTNAMEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetARTNAMENull() {
                this[this.tableLOCALDOCITEMS.ARTNAMEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPACKNAMENull() {
                return this.IsNull(this.tableLOCALDOCITEMS.PACKNAMEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPACKNAMENull() {
                this[this.tableLOCALDOCITEMS.PACKNAMEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQUANTMASKNull() {
                return this.IsNull(this.tableLOCALDOCITEMS.QUANTMASKColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQUANTMASKNull() {
                this[this.tableLOCALDOCITEMS.QUANTMASKColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPACKDTYPENull() {
                return this.IsNull(this.tableLOCALDOCITEMS.PACKDTYPEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPACKDTYPENull() {
                this[this.tableLOCALDOCITEMS.PACKDTYPEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUNITIDNull() {
                return this.IsNull(this.tableLOCALDOCITEMS.UNITIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUNITIDNull() {
                this[this.tableLOCALDOCITEMS.UNITIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUNITNAMENull() {
                return this.IsNull(this.tableLOCALDOCITEMS.UNITNAMEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUNITNAMENull() {
                this[this.tableLOCALDOCITEMS.UNITNAMEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTAXGRPRATENull() {
                return this.IsNull(this.tableLOCALDOCITEMS.TAXGRPRATEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTAXGRPRATENull() {
                this[this.tableLOCALDOCITEMS.TAXGRPRATEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQUANTITYNull() {
                return this.IsNull(this.tableLOCALDOCITEMS.QUANTITYColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQUANTITYNull() {
                this[this.tableLOCALDOCITEMS.QUANTITYColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPRICENull() {
                return this.IsNull(this.tableLOCALDOCITEMS.PRICEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPRICENull() {
                this[this.tableLOCALDOCITEMS.PRICEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPRICEVATNull() {
                return this.IsNull(this.tableLOCALDOCITEMS.PRICEVATColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPRICEVATNull() {
                this[this.tableLOCALDOCITEMS.PRICEVATColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsITEMSUMNull() {
                return this.IsNull(this.tableLOCALDOCITEMS.ITEMSUMColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetITEMSUMNull() {
                this[this.tableLOCALDOCITEMS.ITEMSUMColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsITEMSUMVATNull() {
                return this.IsNull(this.tableLOCALDOCITEMS.ITEMSUMVATColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetITEMSUMVATNull() {
                this[this.tableLOCALDOCITEMS.ITEMSUMVATColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBARCODENull() {
                return this.IsNull(this.tableLOCALDOCITEMS.BARCODEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBARCODENull() {
                this[this.tableLOCALDOCITEMS.BARCODEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISCSUMNull() {
                return this.IsNull(this.tableLOCALDOCITEMS.DISCSUMColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISCSUMNull() {
                this[this.tableLOCALDOCITEMS.DISCSUMColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEXPECTEDQUANTITYNull() {
                return this.IsNull(this.tableLOCALDOCITEMS.EXPECTEDQUANTITYColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEXPECTEDQUANTITYNull() {
                this[this.tableLOCALDOCITEMS.EXPECTEDQUANTITYColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TASKTRANSLOGRow : global::System.Data.DataRow {
            
            private TASKTRANSLOGDataTable tableTASKTRANSLOG;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TASKTRANSLOGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTASKTRANSLOG = ((TASKTRANSLOGDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DOCID {
                get {
                    return ((int)(this[this.tableTASKTRANSLOG.DOCIDColumn]));
                }
                set {
                    this[this.tableTASKTRANSLOG.DOCIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SYNCSTATUS {
                get {
                    return ((int)(this[this.tableTASKTRANSLOG.SYNCSTATUSColumn]));
                }
                set {
                    this[this.tableTASKTRANSLOG.SYNCSTATUSColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ISMODIFIED {
                get {
                    return ((short)(this[this.tableTASKTRANSLOG.ISMODIFIEDColumn]));
                }
                set {
                    this[this.tableTASKTRANSLOG.ISMODIFIEDColumn] = value;
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DOCREQUESTRow : global::System.Data.DataRow {
            private DOCREQUESTDataTable tableDOCREQUEST;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DOCREQUESTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDOCREQUEST = ((DOCREQUESTDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAREAID {
                get {
                    return ((int)(this[this.tableDOCREQUEST.SAREAIDColumn]));
                }
                set {
                    this[this.tableDOCREQUEST.SAREAIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DOCID {
                get {
                    return ((int)(this[this.tableDOCREQUEST.DOCIDColumn]));
                }
                set {
                    this[this.tableDOCREQUEST.DOCIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DOCTYPE {
                get {
                    return ((int)(this[this.tableDOCREQUEST.DOCTYPEColumn]));
                }
                set {
                    this[this.tableDOCREQUEST.DOCTYPEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOCNUM {
                get {
                    return ((string)(this[this.tableDOCREQUEST.DOCNUMColumn]));
                }
                set {
                    this[this.tableDOCREQUEST.DOCNUMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOCDATE {
                get {
                    return ((string)(this[this.tableDOCREQUEST.DOCDATEColumn]));
                }
                set {
                    this[this.tableDOCREQUEST.DOCDATEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PRICETYPE {
                get {
                    return ((int)(this[this.tableDOCREQUEST.PRICETYPEColumn]));
                }
                set {
                    this[this.tableDOCREQUEST.PRICETYPEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HEADERQTY {
                get {
                    return ((int)(this[this.tableDOCREQUEST.HEADERQTYColumn]));
                }
                set {
                    this[this.tableDOCREQUEST.HEADERQTYColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ITEMSQTY {
                get {
                    return ((int)(this[this.tableDOCREQUEST.ITEMSQTYColumn]));
                }
                set {
                    this[this.tableDOCREQUEST.ITEMSQTYColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableDOCREQUEST.DELFLAGColumn]));
                }
                set {
                    this[this.tableDOCREQUEST.DELFLAGColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableDOCREQUEST.UPDATENUMColumn]));
                }
                set {
                    this[this.tableDOCREQUEST.UPDATENUMColumn] = value;
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DOCREQUESTHEADERRow : global::System.Data.DataRow {
            private DOCREQUESTHEADERDataTable tableDOCREQUESTHEADER;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DOCREQUESTHEADERRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDOCREQUESTHEADER = ((DOCREQUESTHEADERDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAREAID {
                get {
                    return ((int)(this[this.tableDOCREQUESTHEADER.SAREAIDColumn]));
                }
                set {
                    this[this.tableDOCREQUESTHEADER.SAREAIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DOCID {
                get {
                    return ((int)(this[this.tableDOCREQUESTHEADER.DOCIDColumn]));
                }
                set {
                    this[this.tableDOCREQUESTHEADER.DOCIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FIELDKEY {
                get {
                    return ((int)(this[this.tableDOCREQUESTHEADER.FIELDKEYColumn]));
                }
                set {
                    this[this.tableDOCREQUESTHEADER.FIELDKEYColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FIELDVALUE {
                get {
                    try {
                        return ((string)(this[this.tableDOCREQUESTHEADER.FIELDVALUEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FIELDVALUE\' in table \'DOCREQUESTHEADER\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOCREQUESTHEADER.FIELDVALUEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableDOCREQUESTHEADER.DELFLAGColumn]));
                }
                set {
                    this[this.tableDOCREQUESTHEADER.DELFLAGColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableDOCREQUESTHEADER.UPDATENUMColumn]));
                }
                set {
                    this[this.tableDOCREQUESTHEADER.UPDATENUMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFIELDVALUENull() {
                return this.IsNull(this.tableDOCREQUESTHEADER.FIELDVALUEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFIELDVALUENull() {
                this[this.tableDOCREQUESTHEADER.FIELDVALUEColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DOCREQUESTITEMSRow : global::System.Data.DataRow {
            private DOCREQUESTITEMSDataTable tableDOCREQUESTITEMS;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DOCREQUESTITEMSRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDOCREQUESTITEMS = ((DOCREQUESTITEMSDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAREAID {
                get {
                    return ((int)(this[this.tableDOCREQUESTITEMS.SAREAIDColumn]));
                }
                set {
                    this[this.tableDOCREQUESTITEMS.SAREAIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DOCID {
                get {
                    return ((int)(this[this.tableDOCREQUESTITEMS.DOCIDColumn]));
                }
                set {
                    this[this.tableDOCREQUESTITEMS.DOCIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DOCITEMNUM {
                get {
                    return ((int)(this[this.tableDOCREQUESTITEMS.DOCITEMNUMColumn]));
                }
                set {
                    this[this.tableDOCREQUESTITEMS.DOCITEMNUMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PACKID {
                get {
                    return ((int)(this[this.tableDOCREQUESTITEMS.PACKIDColumn]));
                }
                set {
                    this[this.tableDOCREQUESTITEMS.PACKIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int QUANTITY {
                get {
                    try {
                        return ((int)(this[this.tableDOCREQUESTITEMS.QUANTITYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QUANTITY\' in table \'DOCREQUESTITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOCREQUESTITEMS.QUANTITYColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PRICE {
                get {
                    try {
                        return ((decimal)(this[this.tableDOCREQUESTITEMS.PRICEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PRICE\' in table \'DOCREQUESTITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOCREQUESTITEMS.PRICEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableDOCREQUESTITEMS.DELFLAGColumn]));
                }
                set {
                    this[this.tableDOCREQUESTITEMS.DELFLAGColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableDOCREQUESTITEMS.UPDATENUMColumn]));
                }
                set {
                    this[this.tableDOCREQUESTITEMS.UPDATENUMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal DISCSUM {
                get {
                    try {
                        return ((decimal)(this[this.tableDOCREQUESTITEMS.DISCSUMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISCSUM\' in table \'DOCREQUESTITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOCREQUESTITEMS.DISCSUMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQUANTITYNull() {
                return this.IsNull(this.tableDOCREQUESTITEMS.QUANTITYColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQUANTITYNull() {
                this[this.tableDOCREQUESTITEMS.QUANTITYColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPRICENull() {
                return this.IsNull(this.tableDOCREQUESTITEMS.PRICEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPRICENull() {
                this[this.tableDOCREQUESTITEMS.PRICEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISCSUMNull() {
                return this.IsNull(this.tableDOCREQUESTITEMS.DISCSUMColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISCSUMNull() {
                this[this.tableDOCREQUESTITEMS.DISCSUMColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LOCALDOCRow : global::System.Data.DataRow {
            private LOCALDOCDataTable tableLOCALDOC;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LOCALDOCRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLOCALDOC = ((LOCALDOCDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DOCID {
                get {
                    return ((int)(this[this.tableLOCALDOC.DOCIDColumn]));
                }
                set {
                    this[this.tableLOCALDOC.DOCIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAREAID {
                get {
                    try {
                        return ((int)(this[this.tableLOCALDOC.SAREAIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SAREAID\' in table \'LOCALDOC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCALDOC.SAREAIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PARENTDOCID {
                get {
                    try {
                        return ((int)(this[this.tableLOCALDOC.PARENTDOCIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PARENTDOCID\' in table \'LOCALDOC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCALDOC.PARENTDOCIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int BLOCKSAUSERID {
                get {
                    try {
                        return ((int)(this[this.tableLOCALDOC.BLOCKSAUSERIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BLOCKSAUSERID\' in table \'LOCALDOC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCALDOC.BLOCKSAUSERIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BLOCKSTATION {
                get {
                    try {
                        return ((string)(this[this.tableLOCALDOC.BLOCKSTATIONColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BLOCKSTATION\' in table \'LOCALDOC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOCALDOC.BLOCKSTATIONColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOCNUM {
                get {
                    return ((string)(this[this.tableLOCALDOC.DOCNUMColumn]));
                }
                set {
                    this[this.tableLOCALDOC.DOCNUMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOCDATE {
                get {
                    return ((string)(this[this.tableLOCALDOC.DOCDATEColumn]));
                }
                set {
                    this[this.tableLOCALDOC.DOCDATEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DOCTYPE {
                get {
                    return ((int)(this[this.tableLOCALDOC.DOCTYPEColumn]));
                }
                set {
                    this[this.tableLOCALDOC.DOCTYPEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DOCSTATUS {
                get {
                    return ((int)(this[this.tableLOCALDOC.DOCSTATUSColumn]));
                }
                set {
                    this[this.tableLOCALDOC.DOCSTATUSColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableLOCALDOC.DELFLAGColumn]));
                }
                set {
                    this[this.tableLOCALDOC.DELFLAGColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSAREAIDNull() {
                return this.IsNull(this.tableLOCALDOC.SAREAIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSAREAIDNull() {
                this[this.tableLOCALDOC.SAREAIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPARENTDOCIDNull() {
                return this.IsNull(this.tableLOCALDOC.PARENTDOCIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPARENTDOCIDNull() {
                this[this.tableLOCALDOC.PARENTDOCIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBLOCKSAUSERIDNull() {
                return this.IsNull(this.tableLOCALDOC.BLOCKSAUSERIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBLOCKSAUSERIDNull() {
                this[this.tableLOCALDOC.BLOCKSAUSERIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBLOCKSTATIONNull() {
                return this.IsNull(this.tableLOCALDOC.BLOCKSTATIONColumn);
            }
        }
    }
}

#pragma warning restore 1591
