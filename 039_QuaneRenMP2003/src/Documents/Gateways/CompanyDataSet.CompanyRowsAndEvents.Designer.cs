namespace QuaneRen.MP2003.Documents.Gateways {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class CompanyDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class COMPANYRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPANYSNAME {
                get {
                    try {
                        return ((string)(this[this.tableCOMPANY.COMPANYSNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPANYSNAME\' in table \'COMPANY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCOMPANY.COMPANYSNAMEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CERTIFICATENUM {
                get {
                    try {
                        return ((string)(this[this.tableCOMPANY.CERTIFICATENUMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CERTIFICATENUM\' in table \'COMPANY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCOMPANY.CERTIFICATENUMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MAILADDR {
                get {
                    try {
                        return ((string)(this[this.tableCOMPANY.MAILADDRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MAILADDR\' in table \'COMPANY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCOMPANY.MAILADDRColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string JURIDICALADDR {
                get {
                    try {
                        return ((string)(this[this.tableCOMPANY.JURIDICALADDRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'JURIDICALADDR\' in table \'COMPANY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCOMPANY.JURIDICALADDRColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PHONES {
                get {
                    try {
                        return ((string)(this[this.tableCOMPANY.PHONESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PHONES\' in table \'COMPANY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCOMPANY.PHONESColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string REGISTRYNUM {
                get {
                    try {
                        return ((string)(this[this.tableCOMPANY.REGISTRYNUMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'REGISTRYNUM\' in table \'COMPANY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCOMPANY.REGISTRYNUMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TAXIDENTNUM {
                get {
                    try {
                        return ((string)(this[this.tableCOMPANY.TAXIDENTNUMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TAXIDENTNUM\' in table \'COMPANY\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCOMPANY.TAXIDENTNUMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short PAYVAT {
                get {
                    return ((short)(this[this.tableCOMPANY.PAYVATColumn]));
                }
                set {
                    this[this.tableCOMPANY.PAYVATColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableCOMPANY.DELFLAGColumn]));
                }
                set {
                    this[this.tableCOMPANY.DELFLAGColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableCOMPANY.UPDATENUMColumn]));
                }
                set {
                    this[this.tableCOMPANY.UPDATENUMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPURCHPRCLEVELIDNull() {
                return this.IsNull(this.tableCOMPANY.PURCHPRCLEVELIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPURCHPRCLEVELIDNull() {
                this[this.tableCOMPANY.PURCHPRCLEVELIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPANYSNAMENull() {
                return this.IsNull(this.tableCOMPANY.COMPANYSNAMEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPANYSNAMENull() {
                this[this.tableCOMPANY.COMPANYSNAMEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCERTIFICATENUMNull() {
                return this.IsNull(this.tableCOMPANY.CERTIFICATENUMColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCERTIFICATENUMNull() {
                this[this.tableCOMPANY.CERTIFICATENUMColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMAILADDRNull() {
                return this.IsNull(this.tableCOMPANY.MAILADDRColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMAILADDRNull() {
                this[this.tableCOMPANY.MAILADDRColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsJURIDICALADDRNull() {
                return this.IsNull(this.tableCOMPANY.JURIDICALADDRColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetJURIDICALADDRNull() {
                this[this.tableCOMPANY.JURIDICALADDRColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPHONESNull() {
                return this.IsNull(this.tableCOMPANY.PHONESColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPHONESNull() {
                this[this.tableCOMPANY.PHONESColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsREGISTRYNUMNull() {
                return this.IsNull(this.tableCOMPANY.REGISTRYNUMColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetREGISTRYNUMNull() {
                this[this.tableCOMPANY.REGISTRYNUMColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTAXIDENTNUMNull() {
                return this.IsNull(this.tableCOMPANY.TAXIDENTNUMColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTAXIDENTNUMNull() {
                this[this.tableCOMPANY.TAXIDENTNUMColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class FIRMRow : global::System.Data.DataRow {
            private FIRMDataTable tableFIRM;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FIRMRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFIRM = ((FIRMDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FIRMID {
                get {
                    return ((int)(this[this.tableFIRM.FIRMIDColumn]));
                }
                set {
                    this[this.tableFIRM.FIRMIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LOYALTYCLUBID {
                get {
                    try {
                        return ((int)(this[this.tableFIRM.LOYALTYCLUBIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOYALTYCLUBID\' in table \'FIRM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFIRM.LOYALTYCLUBIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FIRMNAME {
                get {
                    return ((string)(this[this.tableFIRM.FIRMNAMEColumn]));
                }
                set {
                    this[this.tableFIRM.FIRMNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CURRENCYID {
                get {
                    try {
                        return ((int)(this[this.tableFIRM.CURRENCYIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CURRENCYID\' in table \'FIRM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFIRM.CURRENCYIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FIRMADDR {
                get {
                    try {
                        return ((string)(this[this.tableFIRM.FIRMADDRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FIRMADDR\' in table \'FIRM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFIRM.FIRMADDRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOCPREFIX {
                get {
                    try {
                        return ((string)(this[this.tableFIRM.DOCPREFIXColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOCPREFIX\' in table \'FIRM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFIRM.DOCPREFIXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CERTIFICATENUM {
                get {
                    try {
                        return ((string)(this[this.tableFIRM.CERTIFICATENUMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CERTIFICATENUM\' in table \'FIRM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFIRM.CERTIFICATENUMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableFIRM.DELFLAGColumn]));
                }
                set {
                    this[this.tableFIRM.DELFLAGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MAILADDR {
                get {
                    try {
                        return ((string)(this[this.tableFIRM.MAILADDRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MAILADDR\' in table \'FIRM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFIRM.MAILADDRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableFIRM.UPDATENUMColumn]));
                }
                set {
                    this[this.tableFIRM.UPDATENUMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PHONES {
                get {
                    try {
                        return ((string)(this[this.tableFIRM.PHONESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PHONES\' in table \'FIRM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFIRM.PHONESColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string REGISTRYNUM {
                get {
                    try {
                        return ((string)(this[this.tableFIRM.REGISTRYNUMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'REGISTRYNUM\' in table \'FIRM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFIRM.REGISTRYNUMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TAXIDENTNUM {
                get {
                    try {
                        return ((string)(this[this.tableFIRM.TAXIDENTNUMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TAXIDENTNUM\' in table \'FIRM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFIRM.TAXIDENTNUMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ASKPINCODE {
                get {
                    try {
                        return ((short)(this[this.tableFIRM.ASKPINCODEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ASKPINCODE\' in table \'FIRM\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFIRM.ASKPINCODEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLOYALTYCLUBIDNull() {
                return this.IsNull(this.tableFIRM.LOYALTYCLUBIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLOYALTYCLUBIDNull() {
                this[this.tableFIRM.LOYALTYCLUBIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCURRENCYIDNull() {
                return this.IsNull(this.tableFIRM.CURRENCYIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCURRENCYIDNull() {
                this[this.tableFIRM.CURRENCYIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFIRMADDRNull() {
                return this.IsNull(this.tableFIRM.FIRMADDRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFIRMADDRNull() {
                this[this.tableFIRM.FIRMADDRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOCPREFIXNull() {
                return this.IsNull(this.tableFIRM.DOCPREFIXColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOCPREFIXNull() {
                this[this.tableFIRM.DOCPREFIXColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCERTIFICATENUMNull() {
                return this.IsNull(this.tableFIRM.CERTIFICATENUMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCERTIFICATENUMNull() {
                this[this.tableFIRM.CERTIFICATENUMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMAILADDRNull() {
                return this.IsNull(this.tableFIRM.MAILADDRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMAILADDRNull() {
                this[this.tableFIRM.MAILADDRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPHONESNull() {
                return this.IsNull(this.tableFIRM.PHONESColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPHONESNull() {
                this[this.tableFIRM.PHONESColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsREGISTRYNUMNull() {
                return this.IsNull(this.tableFIRM.REGISTRYNUMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetREGISTRYNUMNull() {
                this[this.tableFIRM.REGISTRYNUMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTAXIDENTNUMNull() {
                return this.IsNull(this.tableFIRM.TAXIDENTNUMColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTAXIDENTNUMNull() {
                this[this.tableFIRM.TAXIDENTNUMColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsASKPINCODENull() {
                return this.IsNull(this.tableFIRM.ASKPINCODEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetASKPINCODENull() {
                this[this.tableFIRM.ASKPINCODEColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SAREARow : global::System.Data.DataRow {
            private SAREADataTable tableSAREA;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SAREARow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSAREA = ((SAREADataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAREAID {
                get {
                    return ((int)(this[this.tableSAREA.SAREAIDColumn]));
                }
                set {
                    this[this.tableSAREA.SAREAIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PRCLEVELID {
                get {
                    return ((int)(this[this.tableSAREA.PRCLEVELIDColumn]));
                }
                set {
                    this[this.tableSAREA.PRCLEVELIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CASHPROFILEID {
                get {
                    return ((int)(this[this.tableSAREA.CASHPROFILEIDColumn]));
                }
                set {
                    this[this.tableSAREA.CASHPROFILEIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ARTHOTKEYSETID {
                get {
                    try {
                        return ((int)(this[this.tableSAREA.ARTHOTKEYSETIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ARTHOTKEYSETID\' in table \'SAREA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAREA.ARTHOTKEYSETIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FIRMID {
                get {
                    return ((int)(this[this.tableSAREA.FIRMIDColumn]));
                }
                set {
                    this[this.tableSAREA.FIRMIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int WAREHOUSEID {
                get {
                    try {
                        return ((int)(this[this.tableSAREA.WAREHOUSEIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WAREHOUSEID\' in table \'SAREA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAREA.WAREHOUSEIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PRNSCHEMEID {
                get {
                    try {
                        return ((int)(this[this.tableSAREA.PRNSCHEMEIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PRNSCHEMEID\' in table \'SAREA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAREA.PRNSCHEMEIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CURRENCYID {
                get {
                    try {
                        return ((int)(this[this.tableSAREA.CURRENCYIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CURRENCYID\' in table \'SAREA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAREA.CURRENCYIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAREANAME {
                get {
                    return ((string)(this[this.tableSAREA.SAREANAMEColumn]));
                }
                set {
                    this[this.tableSAREA.SAREANAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SAREAADDR {
                get {
                    try {
                        return ((string)(this[this.tableSAREA.SAREAADDRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SAREAADDR\' in table \'SAREA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAREA.SAREAADDRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableSAREA.DELFLAGColumn]));
                }
                set {
                    this[this.tableSAREA.DELFLAGColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ASKPINCODE {
                get {
                    try {
                        return ((short)(this[this.tableSAREA.ASKPINCODEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ASKPINCODE\' in table \'SAREA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAREA.ASKPINCODEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableSAREA.UPDATENUMColumn]));
                }
                set {
                    this[this.tableSAREA.UPDATENUMColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RECEIPTHEADER {
                get {
                    try {
                        return ((string)(this[this.tableSAREA.RECEIPTHEADERColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RECEIPTHEADER\' in table \'SAREA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAREA.RECEIPTHEADERColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RECEIPTFOOTER {
                get {
                    try {
                        return ((string)(this[this.tableSAREA.RECEIPTFOOTERColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RECEIPTFOOTER\' in table \'SAREA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAREA.RECEIPTFOOTERColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RECEIPTFIRSTHEADER {
                get {
                    try {
                        return ((string)(this[this.tableSAREA.RECEIPTFIRSTHEADERColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RECEIPTFIRSTHEADER\' in table \'SAREA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAREA.RECEIPTFIRSTHEADERColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RECEIPTENDFOOTER {
                get {
                    try {
                        return ((string)(this[this.tableSAREA.RECEIPTENDFOOTERColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RECEIPTENDFOOTER\' in table \'SAREA\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSAREA.RECEIPTENDFOOTERColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsARTHOTKEYSETIDNull() {
                return this.IsNull(this.tableSAREA.ARTHOTKEYSETIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetARTHOTKEYSETIDNull() {
                this[this.tableSAREA.ARTHOTKEYSETIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWAREHOUSEIDNull() {
                return this.IsNull(this.tableSAREA.WAREHOUSEIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWAREHOUSEIDNull() {
                this[this.tableSAREA.WAREHOUSEIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPRNSCHEMEIDNull() {
                return this.IsNull(this.tableSAREA.PRNSCHEMEIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPRNSCHEMEIDNull() {
                this[this.tableSAREA.PRNSCHEMEIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCURRENCYIDNull() {
                return this.IsNull(this.tableSAREA.CURRENCYIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCURRENCYIDNull() {
                this[this.tableSAREA.CURRENCYIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSAREAADDRNull() {
                return this.IsNull(this.tableSAREA.SAREAADDRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSAREAADDRNull() {
                this[this.tableSAREA.SAREAADDRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsASKPINCODENull() {
                return this.IsNull(this.tableSAREA.ASKPINCODEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetASKPINCODENull() {
                this[this.tableSAREA.ASKPINCODEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRECEIPTHEADERNull() {
                return this.IsNull(this.tableSAREA.RECEIPTHEADERColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRECEIPTHEADERNull() {
                this[this.tableSAREA.RECEIPTHEADERColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRECEIPTFOOTERNull() {
                return this.IsNull(this.tableSAREA.RECEIPTFOOTERColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRECEIPTFOOTERNull() {
                this[this.tableSAREA.RECEIPTFOOTERColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRECEIPTFIRSTHEADERNull() {
                return this.IsNull(this.tableSAREA.RECEIPTFIRSTHEADERColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRECEIPTFIRSTHEADERNull() {
                this[this.tableSAREA.RECEIPTFIRSTHEADERColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRECEIPTENDFOOTERNull() {
                return this.IsNull(this.tableSAREA.RECEIPTENDFOOTERColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRECEIPTENDFOOTERNull() {
                this[this.tableSAREA.RECEIPTENDFOOTERColumn] = global::System.Convert.DBNull;
            }
        }
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CURRENTUSERSRowChangeEvent : global::System.EventArgs {
            
            private CURRENTUSERSRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CURRENTUSERSRowChangeEvent(CURRENTUSERSRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CURRENTUSERSRow Row {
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
        public class SAUSERRowChangeEvent : global::System.EventArgs {
            
            private SAUSERRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAUSERRowChangeEvent(SAUSERRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAUSERRow Row {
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
        public class SAREASAUSERRowChangeEvent : global::System.EventArgs {
            
            private SAREASAUSERRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAREASAUSERRowChangeEvent(SAREASAUSERRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SAREASAUSERRow Row {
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
    }
}
#pragma warning restore 1591
