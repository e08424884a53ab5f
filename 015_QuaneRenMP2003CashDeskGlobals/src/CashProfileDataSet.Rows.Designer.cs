namespace QuaneRen.MP2003.CashDesk.Globals {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class CashProfileDataSet : global::System.Data.DataSet {
        public partial class LOCALCASHDEVICERow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QuaneRen.MP2003.CashDesk.Globals.CashProfileDataSet.LOCALCASHDEVICEPARAMRow[] GetLOCALCASHDEVICEPARAMRows() {
                if ((this.Table.ChildRelations["LOCALCASHDEVICELOCALCASHDEVICEPARAM"] == null)) {
                    return new LOCALCASHDEVICEPARAMRow[0];
                }
                else {
                    return ((LOCALCASHDEVICEPARAMRow[])(base.GetChildRows(this.Table.ChildRelations["LOCALCASHDEVICELOCALCASHDEVICEPARAM"])));
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SYSLOGEVENTRow : global::System.Data.DataRow {

            private SYSLOGEVENTDataTable tableSYSLOGEVENT;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SYSLOGEVENTRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSYSLOGEVENT = ((SYSLOGEVENTDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SYSLOGPROFILEID {
                get {
                    return ((int)(this[this.tableSYSLOGEVENT.SYSLOGPROFILEIDColumn]));
                }
                set {
                    this[this.tableSYSLOGEVENT.SYSLOGPROFILEIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SYSLOGEVENTCODE {
                get {
                    return ((int)(this[this.tableSYSLOGEVENT.SYSLOGEVENTCODEColumn]));
                }
                set {
                    this[this.tableSYSLOGEVENT.SYSLOGEVENTCODEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SYSLOGEVENTVALUE {
                get {
                    return ((short)(this[this.tableSYSLOGEVENT.SYSLOGEVENTVALUEColumn]));
                }
                set {
                    this[this.tableSYSLOGEVENT.SYSLOGEVENTVALUEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableSYSLOGEVENT.DELFLAGColumn]));
                }
                set {
                    this[this.tableSYSLOGEVENT.DELFLAGColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableSYSLOGEVENT.UPDATENUMColumn]));
                }
                set {
                    this[this.tableSYSLOGEVENT.UPDATENUMColumn] = value;
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SYSLOGPROFILERow : global::System.Data.DataRow {

            private SYSLOGPROFILEDataTable tableSYSLOGPROFILE;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SYSLOGPROFILERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSYSLOGPROFILE = ((SYSLOGPROFILEDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SYSLOGPROFILEID {
                get {
                    return ((int)(this[this.tableSYSLOGPROFILE.SYSLOGPROFILEIDColumn]));
                }
                set {
                    this[this.tableSYSLOGPROFILE.SYSLOGPROFILEIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SYSLOGPROFILENAME {
                get {
                    return ((string)(this[this.tableSYSLOGPROFILE.SYSLOGPROFILENAMEColumn]));
                }
                set {
                    this[this.tableSYSLOGPROFILE.SYSLOGPROFILENAMEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SYSLOGPROFILETYPE {
                get {
                    return ((int)(this[this.tableSYSLOGPROFILE.SYSLOGPROFILETYPEColumn]));
                }
                set {
                    this[this.tableSYSLOGPROFILE.SYSLOGPROFILETYPEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableSYSLOGPROFILE.DELFLAGColumn]));
                }
                set {
                    this[this.tableSYSLOGPROFILE.DELFLAGColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableSYSLOGPROFILE.UPDATENUMColumn]));
                }
                set {
                    this[this.tableSYSLOGPROFILE.UPDATENUMColumn] = value;
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CASHPROFILESPVGRow : global::System.Data.DataRow {

            private CASHPROFILESPVGDataTable tableCASHPROFILESPVG;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CASHPROFILESPVGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCASHPROFILESPVG = ((CASHPROFILESPVGDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CASHPROFILESPVGKEY {
                get {
                    return ((int)(this[this.tableCASHPROFILESPVG.CASHPROFILESPVGKEYColumn]));
                }
                set {
                    this[this.tableCASHPROFILESPVG.CASHPROFILESPVGKEYColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CASHPROFILEID {
                get {
                    return ((int)(this[this.tableCASHPROFILESPVG.CASHPROFILEIDColumn]));
                }
                set {
                    this[this.tableCASHPROFILESPVG.CASHPROFILEIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CASHPROFILESPVGVALUE {
                get {
                    try {
                        return ((string)(this[this.tableCASHPROFILESPVG.CASHPROFILESPVGVALUEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CASHPROFILESPVGVALUE\' in table \'CASHPROFILESPVG\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableCASHPROFILESPVG.CASHPROFILESPVGVALUEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableCASHPROFILESPVG.DELFLAGColumn]));
                }
                set {
                    this[this.tableCASHPROFILESPVG.DELFLAGColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableCASHPROFILESPVG.UPDATENUMColumn]));
                }
                set {
                    this[this.tableCASHPROFILESPVG.UPDATENUMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCASHPROFILESPVGVALUENull() {
                return this.IsNull(this.tableCASHPROFILESPVG.CASHPROFILESPVGVALUEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCASHPROFILESPVGVALUENull() {
                this[this.tableCASHPROFILESPVG.CASHPROFILESPVGVALUEColumn] = global::System.Convert.DBNull;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class HALLRow : global::System.Data.DataRow {

            private HALLDataTable tableHALL;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal HALLRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableHALL = ((HALLDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HALLID {
                get {
                    return ((int)(this[this.tableHALL.HALLIDColumn]));
                }
                set {
                    this[this.tableHALL.HALLIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HALLNAME {
                get {
                    return ((string)(this[this.tableHALL.HALLNAMEColumn]));
                }
                set {
                    this[this.tableHALL.HALLNAMEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] HALLPICTURE {
                get {
                    try {
                        return ((byte[])(this[this.tableHALL.HALLPICTUREColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HALLPICTURE\' in table \'HALL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHALL.HALLPICTUREColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableHALL.DELFLAGColumn]));
                }
                set {
                    this[this.tableHALL.DELFLAGColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableHALL.UPDATENUMColumn]));
                }
                set {
                    this[this.tableHALL.UPDATENUMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] HALLMINIPICTURE {
                get {
                    try {
                        return ((byte[])(this[this.tableHALL.HALLMINIPICTUREColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HALLMINIPICTURE\' in table \'HALL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHALL.HALLMINIPICTUREColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HALLFASTKEY {
                get {
                    try {
                        return ((string)(this[this.tableHALL.HALLFASTKEYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HALLFASTKEY\' in table \'HALL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHALL.HALLFASTKEYColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HALLSORTKEY {
                get {
                    try {
                        return ((int)(this[this.tableHALL.HALLSORTKEYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HALLSORTKEY\' in table \'HALL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHALL.HALLSORTKEYColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SAREAID {
                get {
                    return ((int)(this[this.tableHALL.SAREAIDColumn]));
                }
                set {
                    this[this.tableHALL.SAREAIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHALLPICTURENull() {
                return this.IsNull(this.tableHALL.HALLPICTUREColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHALLPICTURENull() {
                this[this.tableHALL.HALLPICTUREColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHALLMINIPICTURENull() {
                return this.IsNull(this.tableHALL.HALLMINIPICTUREColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHALLMINIPICTURENull() {
                this[this.tableHALL.HALLMINIPICTUREColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHALLFASTKEYNull() {
                return this.IsNull(this.tableHALL.HALLFASTKEYColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHALLFASTKEYNull() {
                this[this.tableHALL.HALLFASTKEYColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHALLSORTKEYNull() {
                return this.IsNull(this.tableHALL.HALLSORTKEYColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHALLSORTKEYNull() {
                this[this.tableHALL.HALLSORTKEYColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QuaneRen.MP2003.CashDesk.Globals.CashProfileDataSet.PLACERow[] GetPLACERows() {
                if ((this.Table.ChildRelations["HALL_PLACE"] == null)) {
                    return new PLACERow[0];
                }
                else {
                    return ((PLACERow[])(base.GetChildRows(this.Table.ChildRelations["HALL_PLACE"])));
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PLACERow : global::System.Data.DataRow {

            private PLACEDataTable tablePLACE;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PLACERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePLACE = ((PLACEDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PLACEID {
                get {
                    return ((int)(this[this.tablePLACE.PLACEIDColumn]));
                }
                set {
                    this[this.tablePLACE.PLACEIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HALLID {
                get {
                    return ((int)(this[this.tablePLACE.HALLIDColumn]));
                }
                set {
                    this[this.tablePLACE.HALLIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PLACENAME {
                get {
                    return ((string)(this[this.tablePLACE.PLACENAMEColumn]));
                }
                set {
                    this[this.tablePLACE.PLACENAMEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PLACEX {
                get {
                    return ((int)(this[this.tablePLACE.PLACEXColumn]));
                }
                set {
                    this[this.tablePLACE.PLACEXColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PLACEY {
                get {
                    return ((int)(this[this.tablePLACE.PLACEYColumn]));
                }
                set {
                    this[this.tablePLACE.PLACEYColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PLACESIZEX {
                get {
                    return ((int)(this[this.tablePLACE.PLACESIZEXColumn]));
                }
                set {
                    this[this.tablePLACE.PLACESIZEXColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PLACESIZEY {
                get {
                    return ((int)(this[this.tablePLACE.PLACESIZEYColumn]));
                }
                set {
                    this[this.tablePLACE.PLACESIZEYColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PLACEVIEWTYPE {
                get {
                    return ((int)(this[this.tablePLACE.PLACEVIEWTYPEColumn]));
                }
                set {
                    this[this.tablePLACE.PLACEVIEWTYPEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] PLACEPICTURE {
                get {
                    try {
                        return ((byte[])(this[this.tablePLACE.PLACEPICTUREColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLACEPICTURE\' in table \'PLACE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLACE.PLACEPICTUREColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tablePLACE.DELFLAGColumn]));
                }
                set {
                    this[this.tablePLACE.DELFLAGColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tablePLACE.UPDATENUMColumn]));
                }
                set {
                    this[this.tablePLACE.UPDATENUMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PLACEFONTCOLOR {
                get {
                    try {
                        return ((int)(this[this.tablePLACE.PLACEFONTCOLORColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLACEFONTCOLOR\' in table \'PLACE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLACE.PLACEFONTCOLORColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PLACECOLOR {
                get {
                    try {
                        return ((int)(this[this.tablePLACE.PLACECOLORColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLACECOLOR\' in table \'PLACE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLACE.PLACECOLORColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PLACEFONTSIZE {
                get {
                    return ((int)(this[this.tablePLACE.PLACEFONTSIZEColumn]));
                }
                set {
                    this[this.tablePLACE.PLACEFONTSIZEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PLACEFONTBACKCOLOR {
                get {
                    try {
                        return ((int)(this[this.tablePLACE.PLACEFONTBACKCOLORColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLACEFONTBACKCOLOR\' in table \'PLACE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLACE.PLACEFONTBACKCOLORColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PRNSCHEMEID {
                get {
                    try {
                        return ((int)(this[this.tablePLACE.PRNSCHEMEIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PRNSCHEMEID\' in table \'PLACE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLACE.PRNSCHEMEIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PLACETARIFF {
                get {
                    try {
                        return ((int)(this[this.tablePLACE.PLACETARIFFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLACETARIFF\' in table \'PLACE\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePLACE.PLACETARIFFColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public QuaneRen.MP2003.CashDesk.Globals.CashProfileDataSet.HALLRow HALLRow {
                get {
                    return ((HALLRow)(this.GetParentRow(this.Table.ParentRelations["HALL_PLACE"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["HALL_PLACE"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLACEPICTURENull() {
                return this.IsNull(this.tablePLACE.PLACEPICTUREColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLACEPICTURENull() {
                this[this.tablePLACE.PLACEPICTUREColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLACEFONTCOLORNull() {
                return this.IsNull(this.tablePLACE.PLACEFONTCOLORColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLACEFONTCOLORNull() {
                this[this.tablePLACE.PLACEFONTCOLORColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLACECOLORNull() {
                return this.IsNull(this.tablePLACE.PLACECOLORColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLACECOLORNull() {
                this[this.tablePLACE.PLACECOLORColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLACEFONTBACKCOLORNull() {
                return this.IsNull(this.tablePLACE.PLACEFONTBACKCOLORColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLACEFONTBACKCOLORNull() {
                this[this.tablePLACE.PLACEFONTBACKCOLORColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPRNSCHEMEIDNull() {
                return this.IsNull(this.tablePLACE.PRNSCHEMEIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPRNSCHEMEIDNull() {
                this[this.tablePLACE.PRNSCHEMEIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPLACETARIFFNull() {
                return this.IsNull(this.tablePLACE.PLACETARIFFColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPLACETARIFFNull() {
                this[this.tablePLACE.PLACETARIFFColumn] = global::System.Convert.DBNull;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CASHPROFILEBPVGRow : global::System.Data.DataRow {

            private CASHPROFILEBPVGDataTable tableCASHPROFILEBPVG;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CASHPROFILEBPVGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCASHPROFILEBPVG = ((CASHPROFILEBPVGDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CASHPROFILEBPVGKEY {
                get {
                    return ((int)(this[this.tableCASHPROFILEBPVG.CASHPROFILEBPVGKEYColumn]));
                }
                set {
                    this[this.tableCASHPROFILEBPVG.CASHPROFILEBPVGKEYColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CASHPROFILEID {
                get {
                    return ((int)(this[this.tableCASHPROFILEBPVG.CASHPROFILEIDColumn]));
                }
                set {
                    this[this.tableCASHPROFILEBPVG.CASHPROFILEIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] CASHPROFILEBPVGVALUE {
                get {
                    try {
                        return ((byte[])(this[this.tableCASHPROFILEBPVG.CASHPROFILEBPVGVALUEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CASHPROFILEBPVGVALUE\' in table \'CASHPROFILEBPVG\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableCASHPROFILEBPVG.CASHPROFILEBPVGVALUEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableCASHPROFILEBPVG.DELFLAGColumn]));
                }
                set {
                    this[this.tableCASHPROFILEBPVG.DELFLAGColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableCASHPROFILEBPVG.UPDATENUMColumn]));
                }
                set {
                    this[this.tableCASHPROFILEBPVG.UPDATENUMColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCASHPROFILEBPVGVALUENull() {
                return this.IsNull(this.tableCASHPROFILEBPVG.CASHPROFILEBPVGVALUEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCASHPROFILEBPVGVALUENull() {
                this[this.tableCASHPROFILEBPVG.CASHPROFILEBPVGVALUEColumn] = global::System.Convert.DBNull;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LOYALTYCLUBRow : global::System.Data.DataRow {

            private LOYALTYCLUBDataTable tableLOYALTYCLUB;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LOYALTYCLUBRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLOYALTYCLUB = ((LOYALTYCLUBDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LOYALTYCLUBID {
                get {
                    return ((int)(this[this.tableLOYALTYCLUB.LOYALTYCLUBIDColumn]));
                }
                set {
                    this[this.tableLOYALTYCLUB.LOYALTYCLUBIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CURRENCYID {
                get {
                    return ((int)(this[this.tableLOYALTYCLUB.CURRENCYIDColumn]));
                }
                set {
                    this[this.tableLOYALTYCLUB.CURRENCYIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ACCUMACCOUNTTYPEID {
                get {
                    return ((int)(this[this.tableLOYALTYCLUB.ACCUMACCOUNTTYPEIDColumn]));
                }
                set {
                    this[this.tableLOYALTYCLUB.ACCUMACCOUNTTYPEIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int BONUSACCOUNTTYPEID {
                get {
                    return ((int)(this[this.tableLOYALTYCLUB.BONUSACCOUNTTYPEIDColumn]));
                }
                set {
                    this[this.tableLOYALTYCLUB.BONUSACCOUNTTYPEIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LOYALTYCLUBNAME {
                get {
                    return ((string)(this[this.tableLOYALTYCLUB.LOYALTYCLUBNAMEColumn]));
                }
                set {
                    this[this.tableLOYALTYCLUB.LOYALTYCLUBNAMEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ASKPINCODE {
                get {
                    return ((short)(this[this.tableLOYALTYCLUB.ASKPINCODEColumn]));
                }
                set {
                    this[this.tableLOYALTYCLUB.ASKPINCODEColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DELFLAG {
                get {
                    return ((short)(this[this.tableLOYALTYCLUB.DELFLAGColumn]));
                }
                set {
                    this[this.tableLOYALTYCLUB.DELFLAGColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int UPDATENUM {
                get {
                    return ((int)(this[this.tableLOYALTYCLUB.UPDATENUMColumn]));
                }
                set {
                    this[this.tableLOYALTYCLUB.UPDATENUMColumn] = value;
                }
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SAREARow : global::System.Data.DataRow {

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
        }
    }
}
