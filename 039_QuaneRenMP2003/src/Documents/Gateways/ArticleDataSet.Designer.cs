namespace QuaneRen.MP2003.Documents.Gateways {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ArticleDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class BARCRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBARCNAMENull() {
                return this.IsNull(this.tableBARC.BARCNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBARCNAMENull() {
                this[this.tableBARC.BARCNAMEColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class GRPRow : global::System.Data.DataRow {
            private GRPDataTable tableGRP;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GRPRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableGRP = ((GRPDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int GRPID {
                get {
                    return ((int)(this[this.tableGRP.GRPIDColumn]));
                }
                set {
                    this[this.tableGRP.GRPIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OFFERID {
                get {
                    try {
                        return ((int)(this[this.tableGRP.OFFERIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OFFERID\' in table \'GRP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRP.OFFERIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PARENTGRPID {
                get {
                    try {
                        return ((int)(this[this.tableGRP.PARENTGRPIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PARENTGRPID\' in table \'GRP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRP.PARENTGRPIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GRPNAME {
                get {
                    return ((string)(this[this.tableGRP.GRPNAMEColumn]));
                }
                set {
                    this[this.tableGRP.GRPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] GRPPICTURE {
                get {
                    try {
                        return ((byte[])(this[this.tableGRP.GRPPICTUREColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GRPPICTURE\' in table \'GRP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGRP.GRPPICTUREColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableGRP.DELFLAGColumn]));
                }
                set {
                    this[this.tableGRP.DELFLAGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableGRP.UPDATENUMColumn]));
                }
                set {
                    this[this.tableGRP.UPDATENUMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOFFERIDNull() {
                return this.IsNull(this.tableGRP.OFFERIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOFFERIDNull() {
                this[this.tableGRP.OFFERIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPARENTGRPIDNull() {
                return this.IsNull(this.tableGRP.PARENTGRPIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPARENTGRPIDNull() {
                this[this.tableGRP.PARENTGRPIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGRPPICTURENull() {
                return this.IsNull(this.tableGRP.GRPPICTUREColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGRPPICTURENull() {
                this[this.tableGRP.GRPPICTUREColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PACKRow : global::System.Data.DataRow {
            private PACKDataTable tablePACK;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PACKRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePACK = ((PACKDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PACKID {
                get {
                    return ((int)(this[this.tablePACK.PACKIDColumn]));
                }
                set {
                    this[this.tablePACK.PACKIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ARTID {
                get {
                    return ((int)(this[this.tablePACK.ARTIDColumn]));
                }
                set {
                    this[this.tablePACK.ARTIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int BARCID {
                get {
                    try {
                        return ((int)(this[this.tablePACK.BARCIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BARCID\' in table \'PACK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePACK.BARCIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TAREID {
                get {
                    try {
                        return ((int)(this[this.tablePACK.TAREIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TAREID\' in table \'PACK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePACK.TAREIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OFFERID {
                get {
                    try {
                        return ((int)(this[this.tablePACK.OFFERIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OFFERID\' in table \'PACK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePACK.OFFERIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UNITID {
                get {
                    return ((int)(this[this.tablePACK.UNITIDColumn]));
                }
                set {
                    this[this.tablePACK.UNITIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PROPERTYGRPID {
                get {
                    try {
                        return ((int)(this[this.tablePACK.PROPERTYGRPIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PROPERTYGRPID\' in table \'PACK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePACK.PROPERTYGRPIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PACKNAME {
                get {
                    try {
                        return ((string)(this[this.tablePACK.PACKNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PACKNAME\' in table \'PACK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePACK.PACKNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PACKQUANT {
                get {
                    return ((int)(this[this.tablePACK.PACKQUANTColumn]));
                }
                set {
                    this[this.tablePACK.PACKQUANTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int QUANTMASK {
                get {
                    return ((int)(this[this.tablePACK.QUANTMASKColumn]));
                }
                set {
                    this[this.tablePACK.QUANTMASKColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PACKDTYPE {
                get {
                    return ((int)(this[this.tablePACK.PACKDTYPEColumn]));
                }
                set {
                    this[this.tablePACK.PACKDTYPEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PACKSHELFLIFE {
                get {
                    return ((int)(this[this.tablePACK.PACKSHELFLIFEColumn]));
                }
                set {
                    this[this.tablePACK.PACKSHELFLIFEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ISDEFAULT {
                get {
                    return ((short)(this[this.tablePACK.ISDEFAULTColumn]));
                }
                set {
                    this[this.tablePACK.ISDEFAULTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tablePACK.DELFLAGColumn]));
                }
                set {
                    this[this.tablePACK.DELFLAGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tablePACK.UPDATENUMColumn]));
                }
                set {
                    this[this.tablePACK.UPDATENUMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBARCIDNull() {
                return this.IsNull(this.tablePACK.BARCIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBARCIDNull() {
                this[this.tablePACK.BARCIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTAREIDNull() {
                return this.IsNull(this.tablePACK.TAREIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTAREIDNull() {
                this[this.tablePACK.TAREIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOFFERIDNull() {
                return this.IsNull(this.tablePACK.OFFERIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOFFERIDNull() {
                this[this.tablePACK.OFFERIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPROPERTYGRPIDNull() {
                return this.IsNull(this.tablePACK.PROPERTYGRPIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPROPERTYGRPIDNull() {
                this[this.tablePACK.PROPERTYGRPIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPACKNAMENull() {
                return this.IsNull(this.tablePACK.PACKNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPACKNAMENull() {
                this[this.tablePACK.PACKNAMEColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PACKPRCRow : global::System.Data.DataRow {
            private PACKPRCDataTable tablePACKPRC;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PACKPRCRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePACKPRC = ((PACKPRCDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PACKID {
                get {
                    return ((int)(this[this.tablePACKPRC.PACKIDColumn]));
                }
                set {
                    this[this.tablePACKPRC.PACKIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PRCLEVELID {
                get {
                    return ((int)(this[this.tablePACKPRC.PRCLEVELIDColumn]));
                }
                set {
                    this[this.tablePACKPRC.PRCLEVELIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TRFSCHEMEID {
                get {
                    try {
                        return ((int)(this[this.tablePACKPRC.TRFSCHEMEIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TRFSCHEMEID\' in table \'PACKPRC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePACKPRC.TRFSCHEMEIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PACKPRICE {
                get {
                    return ((decimal)(this[this.tablePACKPRC.PACKPRICEColumn]));
                }
                set {
                    this[this.tablePACKPRC.PACKPRICEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PACKMINPRICE {
                get {
                    return ((decimal)(this[this.tablePACKPRC.PACKMINPRICEColumn]));
                }
                set {
                    this[this.tablePACKPRC.PACKMINPRICEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tablePACKPRC.DELFLAGColumn]));
                }
                set {
                    this[this.tablePACKPRC.DELFLAGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tablePACKPRC.UPDATENUMColumn]));
                }
                set {
                    this[this.tablePACKPRC.UPDATENUMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PACKBONUSMINPRICE {
                get {
                    return ((decimal)(this[this.tablePACKPRC.PACKBONUSMINPRICEColumn]));
                }
                set {
                    this[this.tablePACKPRC.PACKBONUSMINPRICEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PACKEXTMINPRICE {
                get {
                    try {
                        return ((decimal)(this[this.tablePACKPRC.PACKEXTMINPRICEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PACKEXTMINPRICE\' in table \'PACKPRC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePACKPRC.PACKEXTMINPRICEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTRFSCHEMEIDNull() {
                return this.IsNull(this.tablePACKPRC.TRFSCHEMEIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTRFSCHEMEIDNull() {
                this[this.tablePACKPRC.TRFSCHEMEIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPACKEXTMINPRICENull() {
                return this.IsNull(this.tablePACKPRC.PACKEXTMINPRICEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPACKEXTMINPRICENull() {
                this[this.tablePACKPRC.PACKEXTMINPRICEColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ARTRow : global::System.Data.DataRow {
            private ARTDataTable tableART;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ARTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableART = ((ARTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ARTID {
                get {
                    return ((int)(this[this.tableART.ARTIDColumn]));
                }
                set {
                    this[this.tableART.ARTIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int GRPID {
                get {
                    return ((int)(this[this.tableART.GRPIDColumn]));
                }
                set {
                    this[this.tableART.GRPIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OFFERID {
                get {
                    try {
                        return ((int)(this[this.tableART.OFFERIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OFFERID\' in table \'ART\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableART.OFFERIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TAXGRPID {
                get {
                    return ((int)(this[this.tableART.TAXGRPIDColumn]));
                }
                set {
                    this[this.tableART.TAXGRPIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MODGRPID {
                get {
                    try {
                        return ((int)(this[this.tableART.MODGRPIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MODGRPID\' in table \'ART\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableART.MODGRPIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ARTNAME {
                get {
                    return ((string)(this[this.tableART.ARTNAMEColumn]));
                }
                set {
                    this[this.tableART.ARTNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int COMPOSCARDID {
                get {
                    try {
                        return ((int)(this[this.tableART.COMPOSCARDIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPOSCARDID\' in table \'ART\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableART.COMPOSCARDIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ARTSNAME {
                get {
                    try {
                        return ((string)(this[this.tableART.ARTSNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ARTSNAME\' in table \'ART\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableART.ARTSNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ARTCODE {
                get {
                    return ((int)(this[this.tableART.ARTCODEColumn]));
                }
                set {
                    this[this.tableART.ARTCODEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableART.DELFLAGColumn]));
                }
                set {
                    this[this.tableART.DELFLAGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableART.UPDATENUMColumn]));
                }
                set {
                    this[this.tableART.UPDATENUMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOFFERIDNull() {
                return this.IsNull(this.tableART.OFFERIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOFFERIDNull() {
                this[this.tableART.OFFERIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMODGRPIDNull() {
                return this.IsNull(this.tableART.MODGRPIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMODGRPIDNull() {
                this[this.tableART.MODGRPIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPOSCARDIDNull() {
                return this.IsNull(this.tableART.COMPOSCARDIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPOSCARDIDNull() {
                this[this.tableART.COMPOSCARDIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsARTSNAMENull() {
                return this.IsNull(this.tableART.ARTSNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetARTSNAMENull() {
                this[this.tableART.ARTSNAMEColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class RESTRow : global::System.Data.DataRow {
            private RESTDataTable tableREST;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RESTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableREST = ((RESTDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAREAID {
                get {
                    return ((int)(this[this.tableREST.SAREAIDColumn]));
                }
                set {
                    this[this.tableREST.SAREAIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PACKID {
                get {
                    return ((int)(this[this.tableREST.PACKIDColumn]));
                }
                set {
                    this[this.tableREST.PACKIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RESTQUANT {
                get {
                    return ((int)(this[this.tableREST.RESTQUANTColumn]));
                }
                set {
                    this[this.tableREST.RESTQUANTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RESTDATE {
                get {
                    return ((string)(this[this.tableREST.RESTDATEColumn]));
                }
                set {
                    this[this.tableREST.RESTDATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableREST.DELFLAGColumn]));
                }
                set {
                    this[this.tableREST.DELFLAGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableREST.UPDATENUMColumn]));
                }
                set {
                    this[this.tableREST.UPDATENUMColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class COMPOSCARDRow : global::System.Data.DataRow {
            private COMPOSCARDDataTable tableCOMPOSCARD;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal COMPOSCARDRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCOMPOSCARD = ((COMPOSCARDDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int COMPOSCARDID {
                get {
                    return ((int)(this[this.tableCOMPOSCARD.COMPOSCARDIDColumn]));
                }
                set {
                    this[this.tableCOMPOSCARD.COMPOSCARDIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TASTE {
                get {
                    try {
                        return ((string)(this[this.tableCOMPOSCARD.TASTEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TASTE\' in table \'COMPOSCARD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCOMPOSCARD.TASTEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APPEARANCE {
                get {
                    try {
                        return ((string)(this[this.tableCOMPOSCARD.APPEARANCEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPEARANCE\' in table \'COMPOSCARD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCOMPOSCARD.APPEARANCEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NORMMB {
                get {
                    try {
                        return ((string)(this[this.tableCOMPOSCARD.NORMMBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NORMMB\' in table \'COMPOSCARD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCOMPOSCARD.NORMMBColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NORMFX {
                get {
                    try {
                        return ((string)(this[this.tableCOMPOSCARD.NORMFXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NORMFX\' in table \'COMPOSCARD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCOMPOSCARD.NORMFXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPOSCARDNUM {
                get {
                    return ((string)(this[this.tableCOMPOSCARD.COMPOSCARDNUMColumn]));
                }
                set {
                    this[this.tableCOMPOSCARD.COMPOSCARDNUMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CARDCOMMENT {
                get {
                    try {
                        return ((string)(this[this.tableCOMPOSCARD.CARDCOMMENTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CARDCOMMENT\' in table \'COMPOSCARD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCOMPOSCARD.CARDCOMMENTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PRODUCTION {
                get {
                    try {
                        return ((string)(this[this.tableCOMPOSCARD.PRODUCTIONColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PRODUCTION\' in table \'COMPOSCARD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCOMPOSCARD.PRODUCTIONColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FEATURE {
                get {
                    try {
                        return ((string)(this[this.tableCOMPOSCARD.FEATUREColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FEATURE\' in table \'COMPOSCARD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCOMPOSCARD.FEATUREColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MENUWEIGHT {
                get {
                    try {
                        return ((string)(this[this.tableCOMPOSCARD.MENUWEIGHTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MENUWEIGHT\' in table \'COMPOSCARD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCOMPOSCARD.MENUWEIGHTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPOSCARDDATE {
                get {
                    return ((string)(this[this.tableCOMPOSCARD.COMPOSCARDDATEColumn]));
                }
                set {
                    this[this.tableCOMPOSCARD.COMPOSCARDDATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableCOMPOSCARD.DELFLAGColumn]));
                }
                set {
                    this[this.tableCOMPOSCARD.DELFLAGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableCOMPOSCARD.UPDATENUMColumn]));
                }
                set {
                    this[this.tableCOMPOSCARD.UPDATENUMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTASTENull() {
                return this.IsNull(this.tableCOMPOSCARD.TASTEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTASTENull() {
                this[this.tableCOMPOSCARD.TASTEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPEARANCENull() {
                return this.IsNull(this.tableCOMPOSCARD.APPEARANCEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPEARANCENull() {
                this[this.tableCOMPOSCARD.APPEARANCEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNORMMBNull() {
                return this.IsNull(this.tableCOMPOSCARD.NORMMBColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNORMMBNull() {
                this[this.tableCOMPOSCARD.NORMMBColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNORMFXNull() {
                return this.IsNull(this.tableCOMPOSCARD.NORMFXColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNORMFXNull() {
                this[this.tableCOMPOSCARD.NORMFXColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCARDCOMMENTNull() {
                return this.IsNull(this.tableCOMPOSCARD.CARDCOMMENTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCARDCOMMENTNull() {
                this[this.tableCOMPOSCARD.CARDCOMMENTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPRODUCTIONNull() {
                return this.IsNull(this.tableCOMPOSCARD.PRODUCTIONColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPRODUCTIONNull() {
                this[this.tableCOMPOSCARD.PRODUCTIONColumn] = global::System.Convert.DBNull;
            }
        }
    }
}
