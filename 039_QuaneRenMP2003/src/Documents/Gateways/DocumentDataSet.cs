namespace QuaneRen.MP2003.Documents.Gateways {
    using System;
    using System.Data;
    
    
    public partial class DocumentDataSet : DataSet {
        public partial class LOCALDOCRow : DataRow {
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBLOCKSTATIONNull() {
                this[this.tableLOCALDOC.BLOCKSTATIONColumn] = System.Convert.DBNull;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DOCRow : DataRow {
            private DOCDataTable tableDOC;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DOCRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableDOC = ((DOCDataTable)(this.Table));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAREAID {
                get {
                    return ((int)(this[this.tableDOC.SAREAIDColumn]));
                }
                set {
                    this[this.tableDOC.SAREAIDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SYSTEMID {
                get {
                    return ((int)(this[this.tableDOC.SYSTEMIDColumn]));
                }
                set {
                    this[this.tableDOC.SYSTEMIDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DOCID {
                get {
                    return ((int)(this[this.tableDOC.DOCIDColumn]));
                }
                set {
                    this[this.tableDOC.DOCIDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOCDATE {
                get {
                    return ((string)(this[this.tableDOC.DOCDATEColumn]));
                }
                set {
                    this[this.tableDOC.DOCDATEColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DOCTYPE {
                get {
                    return ((int)(this[this.tableDOC.DOCTYPEColumn]));
                }
                set {
                    this[this.tableDOC.DOCTYPEColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOCNUM {
                get {
                    try {
                        return ((string)(this[this.tableDOC.DOCNUMColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DOCNUM\' in table \'DOC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOC.DOCNUMColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HEADERQTY {
                get {
                    return ((int)(this[this.tableDOC.HEADERQTYColumn]));
                }
                set {
                    this[this.tableDOC.HEADERQTYColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ITEMSQTY {
                get {
                    return ((int)(this[this.tableDOC.ITEMSQTYColumn]));
                }
                set {
                    this[this.tableDOC.ITEMSQTYColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableDOC.DELFLAGColumn]));
                }
                set {
                    this[this.tableDOC.DELFLAGColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableDOC.UPDATENUMColumn]));
                }
                set {
                    this[this.tableDOC.UPDATENUMColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOCNUMNull() {
                return this.IsNull(this.tableDOC.DOCNUMColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOCNUMNull() {
                this[this.tableDOC.DOCNUMColumn] = System.Convert.DBNull;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DOCHEADERRow : DataRow {
            private DOCHEADERDataTable tableDOCHEADER;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DOCHEADERRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableDOCHEADER = ((DOCHEADERDataTable)(this.Table));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAREAID {
                get {
                    return ((int)(this[this.tableDOCHEADER.SAREAIDColumn]));
                }
                set {
                    this[this.tableDOCHEADER.SAREAIDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SYSTEMID {
                get {
                    return ((int)(this[this.tableDOCHEADER.SYSTEMIDColumn]));
                }
                set {
                    this[this.tableDOCHEADER.SYSTEMIDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DOCID {
                get {
                    return ((int)(this[this.tableDOCHEADER.DOCIDColumn]));
                }
                set {
                    this[this.tableDOCHEADER.DOCIDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FIELDKEY {
                get {
                    return ((int)(this[this.tableDOCHEADER.FIELDKEYColumn]));
                }
                set {
                    this[this.tableDOCHEADER.FIELDKEYColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FIELDVALUE {
                get {
                    try {
                        return ((string)(this[this.tableDOCHEADER.FIELDVALUEColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FIELDVALUE\' in table \'DOCHEADER\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOCHEADER.FIELDVALUEColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableDOCHEADER.DELFLAGColumn]));
                }
                set {
                    this[this.tableDOCHEADER.DELFLAGColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    try {
                        return ((int)(this[this.tableDOCHEADER.UPDATENUMColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'UPDATENUM\' in table \'DOCHEADER\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOCHEADER.UPDATENUMColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFIELDVALUENull() {
                return this.IsNull(this.tableDOCHEADER.FIELDVALUEColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFIELDVALUENull() {
                this[this.tableDOCHEADER.FIELDVALUEColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUPDATENUMNull() {
                return this.IsNull(this.tableDOCHEADER.UPDATENUMColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUPDATENUMNull() {
                this[this.tableDOCHEADER.UPDATENUMColumn] = System.Convert.DBNull;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DOCITEMSRow : DataRow {
            private DOCITEMSDataTable tableDOCITEMS;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DOCITEMSRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableDOCITEMS = ((DOCITEMSDataTable)(this.Table));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAREAID {
                get {
                    return ((int)(this[this.tableDOCITEMS.SAREAIDColumn]));
                }
                set {
                    this[this.tableDOCITEMS.SAREAIDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SYSTEMID {
                get {
                    return ((int)(this[this.tableDOCITEMS.SYSTEMIDColumn]));
                }
                set {
                    this[this.tableDOCITEMS.SYSTEMIDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DOCID {
                get {
                    return ((int)(this[this.tableDOCITEMS.DOCIDColumn]));
                }
                set {
                    this[this.tableDOCITEMS.DOCIDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DOCITEMNUM {
                get {
                    return ((int)(this[this.tableDOCITEMS.DOCITEMNUMColumn]));
                }
                set {
                    this[this.tableDOCITEMS.DOCITEMNUMColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ARTID {
                get {
                    return ((int)(this[this.tableDOCITEMS.ARTIDColumn]));
                }
                set {
                    this[this.tableDOCITEMS.ARTIDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ARTCODE {
                get {
                    return ((int)(this[this.tableDOCITEMS.ARTCODEColumn]));
                }
                set {
                    this[this.tableDOCITEMS.ARTCODEColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PACKID {
                get {
                    return ((int)(this[this.tableDOCITEMS.PACKIDColumn]));
                }
                set {
                    this[this.tableDOCITEMS.PACKIDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ARTNAME {
                get {
                    return ((string)(this[this.tableDOCITEMS.ARTNAMEColumn]));
                }
                set {
                    this[this.tableDOCITEMS.ARTNAMEColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PACKNAME {
                get {
                    try {
                        return ((string)(this[this.tableDOCITEMS.PACKNAMEColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PACKNAME\' in table \'DOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOCITEMS.PACKNAMEColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PACKDTYPE {
                get {
                    try {
                        return ((int)(this[this.tableDOCITEMS.PACKDTYPEColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PACKDTYPE\' in table \'DOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOCITEMS.PACKDTYPEColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int QUANTMASK {
                get {
                    try {
                        return ((int)(this[this.tableDOCITEMS.QUANTMASKColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'QUANTMASK\' in table \'DOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOCITEMS.QUANTMASKColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UNITID {
                get {
                    try {
                        return ((int)(this[this.tableDOCITEMS.UNITIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'UNITID\' in table \'DOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOCITEMS.UNITIDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UNITNAME {
                get {
                    try {
                        return ((string)(this[this.tableDOCITEMS.UNITNAMEColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'UNITNAME\' in table \'DOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOCITEMS.UNITNAMEColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TAXGRPRATE {
                get {
                    try {
                        return ((int)(this[this.tableDOCITEMS.TAXGRPRATEColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TAXGRPRATE\' in table \'DOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOCITEMS.TAXGRPRATEColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int QUANTITY {
                get {
                    try {
                        return ((int)(this[this.tableDOCITEMS.QUANTITYColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'QUANTITY\' in table \'DOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOCITEMS.QUANTITYColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PRICE {
                get {
                    try {
                        return ((decimal)(this[this.tableDOCITEMS.PRICEColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PRICE\' in table \'DOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOCITEMS.PRICEColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PRICEVAT {
                get {
                    try {
                        return ((decimal)(this[this.tableDOCITEMS.PRICEVATColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PRICEVAT\' in table \'DOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOCITEMS.PRICEVATColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ITEMSUM {
                get {
                    try {
                        return ((decimal)(this[this.tableDOCITEMS.ITEMSUMColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ITEMSUM\' in table \'DOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOCITEMS.ITEMSUMColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ITEMSUMVAT {
                get {
                    try {
                        return ((decimal)(this[this.tableDOCITEMS.ITEMSUMVATColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ITEMSUMVAT\' in table \'DOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOCITEMS.ITEMSUMVATColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableDOCITEMS.DELFLAGColumn]));
                }
                set {
                    this[this.tableDOCITEMS.DELFLAGColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableDOCITEMS.UPDATENUMColumn]));
                }
                set {
                    this[this.tableDOCITEMS.UPDATENUMColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal DISCSUM {
                get {
                    try {
                        return ((decimal)(this[this.tableDOCITEMS.DISCSUMColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DISCSUM\' in table \'DOCITEMS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOCITEMS.DISCSUMColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPACKNAMENull() {
                return this.IsNull(this.tableDOCITEMS.PACKNAMEColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPACKNAMENull() {
                this[this.tableDOCITEMS.PACKNAMEColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPACKDTYPENull() {
                return this.IsNull(this.tableDOCITEMS.PACKDTYPEColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPACKDTYPENull() {
                this[this.tableDOCITEMS.PACKDTYPEColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQUANTMASKNull() {
                return this.IsNull(this.tableDOCITEMS.QUANTMASKColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQUANTMASKNull() {
                this[this.tableDOCITEMS.QUANTMASKColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUNITIDNull() {
                return this.IsNull(this.tableDOCITEMS.UNITIDColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUNITIDNull() {
                this[this.tableDOCITEMS.UNITIDColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUNITNAMENull() {
                return this.IsNull(this.tableDOCITEMS.UNITNAMEColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUNITNAMENull() {
                this[this.tableDOCITEMS.UNITNAMEColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTAXGRPRATENull() {
                return this.IsNull(this.tableDOCITEMS.TAXGRPRATEColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTAXGRPRATENull() {
                this[this.tableDOCITEMS.TAXGRPRATEColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQUANTITYNull() {
                return this.IsNull(this.tableDOCITEMS.QUANTITYColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQUANTITYNull() {
                this[this.tableDOCITEMS.QUANTITYColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPRICENull() {
                return this.IsNull(this.tableDOCITEMS.PRICEColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPRICENull() {
                this[this.tableDOCITEMS.PRICEColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPRICEVATNull() {
                return this.IsNull(this.tableDOCITEMS.PRICEVATColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPRICEVATNull() {
                this[this.tableDOCITEMS.PRICEVATColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsITEMSUMNull() {
                return this.IsNull(this.tableDOCITEMS.ITEMSUMColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetITEMSUMNull() {
                this[this.tableDOCITEMS.ITEMSUMColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsITEMSUMVATNull() {
                return this.IsNull(this.tableDOCITEMS.ITEMSUMVATColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetITEMSUMVATNull() {
                this[this.tableDOCITEMS.ITEMSUMVATColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISCSUMNull() {
                return this.IsNull(this.tableDOCITEMS.DISCSUMColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISCSUMNull() {
                this[this.tableDOCITEMS.DISCSUMColumn] = System.Convert.DBNull;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PROBLEMDOCRow : DataRow {
            private PROBLEMDOCDataTable tablePROBLEMDOC;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PROBLEMDOCRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tablePROBLEMDOC = ((PROBLEMDOCDataTable)(this.Table));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DOCID {
                get {
                    return ((int)(this[this.tablePROBLEMDOC.DOCIDColumn]));
                }
                set {
                    this[this.tablePROBLEMDOC.DOCIDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAREAID {
                get {
                    return ((int)(this[this.tablePROBLEMDOC.SAREAIDColumn]));
                }
                set {
                    this[this.tablePROBLEMDOC.SAREAIDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TIMEPARSED {
                get {
                    return ((string)(this[this.tablePROBLEMDOC.TIMEPARSEDColumn]));
                }
                set {
                    this[this.tablePROBLEMDOC.TIMEPARSEDColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PARSEMSG {
                get {
                    return ((string)(this[this.tablePROBLEMDOC.PARSEMSGColumn]));
                }
                set {
                    this[this.tablePROBLEMDOC.PARSEMSGColumn] = value;
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class LOCALDOCHEADERRowChangeEvent : EventArgs {
            
            private LOCALDOCHEADERRow eventRow;
            
            private DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCALDOCHEADERRowChangeEvent(LOCALDOCHEADERRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCALDOCHEADERRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TASKRowChangeEvent : EventArgs {
            
            private TASKRow eventRow;
            
            private DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TASKRowChangeEvent(TASKRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TASKRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class LOCALDOCITEMSRowChangeEvent : EventArgs {
            
            private LOCALDOCITEMSRow eventRow;
            
            private DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCALDOCITEMSRowChangeEvent(LOCALDOCITEMSRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCALDOCITEMSRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TASKTRANSLOGRowChangeEvent : EventArgs {
            
            private TASKTRANSLOGRow eventRow;
            
            private DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TASKTRANSLOGRowChangeEvent(TASKTRANSLOGRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TASKTRANSLOGRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DOCREQUESTRowChangeEvent : EventArgs {
            
            private DOCREQUESTRow eventRow;
            
            private DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DOCREQUESTRowChangeEvent(DOCREQUESTRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DOCREQUESTRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DOCREQUESTHEADERRowChangeEvent : EventArgs {
            
            private DOCREQUESTHEADERRow eventRow;
            
            private DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DOCREQUESTHEADERRowChangeEvent(DOCREQUESTHEADERRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DOCREQUESTHEADERRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DOCREQUESTITEMSRowChangeEvent : EventArgs {
            
            private DOCREQUESTITEMSRow eventRow;
            
            private DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DOCREQUESTITEMSRowChangeEvent(DOCREQUESTITEMSRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DOCREQUESTITEMSRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class LOCALDOCRowChangeEvent : EventArgs {
            
            private LOCALDOCRow eventRow;
            
            private DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCALDOCRowChangeEvent(LOCALDOCRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LOCALDOCRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DOCRowChangeEvent : EventArgs {
            
            private DOCRow eventRow;
            
            private DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DOCRowChangeEvent(DOCRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DOCRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DOCHEADERRowChangeEvent : EventArgs {
            
            private DOCHEADERRow eventRow;
            
            private DataRowAction eventAction;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DOCHEADERRowChangeEvent(DOCHEADERRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DOCHEADERRow Row {
                get {
                    return this.eventRow;
                }
            }
        }
    }
}
#pragma warning restore 1591
