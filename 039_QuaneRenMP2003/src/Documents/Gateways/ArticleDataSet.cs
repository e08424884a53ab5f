namespace QuaneRen.MP2003.Documents.Gateways {
    using System;
    using System.Data;
    using System.Xml;
    using System.Xml.Serialization;
    using System.ComponentModel;
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [XmlRootAttribute("ArticleDataSet")]
        public partial class ArticleDataSet : DataSet {
        
        private UNITDataTable tableUNIT;

        private TAXGRPDataTable tableTAXGRP;

        private EXBARCDataTable tableEXBARC;

        private BARCDataTable tableBARC;

        private GRPDataTable tableGRP;

        private PACKDataTable tablePACK;

        private PACKPRCDataTable tablePACKPRC;

        private ARTDataTable tableART;

        private RESTDataTable tableREST;

        private COMPOSCARDDataTable tableCOMPOSCARD;

        private COMPOSINGRDataTable tableCOMPOSINGR;

        private EXTGRPDataTable tableEXTGRP;

        private ARTEXTGRPDataTable tableARTEXTGRP;

        private SchemaSerializationMode _schemaSerializationMode = SchemaSerializationMode.IncludeSchema;

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public ArticleDataSet()
		{
			this.BeginInit();
			this.InitClass();
			System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
			base.Tables.CollectionChanged += schemaChangedHandler1;
			base.Relations.CollectionChanged += schemaChangedHandler1;
			this.EndInit();
		}
        
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public UNITDataTable UNIT
        {
			get {
                    return this.tableUNIT;
            }
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TAXGRPDataTable TAXGRP
        {
			get {
                    return this.tableTAXGRP;
            }
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public EXBARCDataTable EXBARC
        {
			get {
                    return this.tableEXBARC;
            }
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public BARCDataTable BARC
        {
			get {
                    return this.tableBARC;
            }
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public GRPDataTable GRP
        {
			get {
                    return this.tableGRP;
            }
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public PACKDataTable PACK
        {
			get {
                    return this.tablePACK;
            }
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public PACKPRCDataTable PACKPRC
        {
			get {
                    return this.tablePACKPRC;
            }
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ARTDataTable ART
        {
			get {
                    return this.tableART;
            }
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public RESTDataTable REST
        {
			get {
                    return this.tableREST;
            }
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public COMPOSCARDDataTable COMPOSCARD
        {
			get {
                    return this.tableCOMPOSCARD;
            }
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public COMPOSINGRDataTable COMPOSINGR
        {
			get {
                    return this.tableCOMPOSINGR;
            }
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public EXTGRPDataTable EXTGRP
        {
			get {
                    return this.tableEXTGRP;
            }
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ARTEXTGRPDataTable ARTEXTGRP
        {
			get {
                    return this.tableARTEXTGRP;
            }
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override SchemaSerializationMode SchemaSerializationMode
        {
			get {
                    return this._schemaSerializationMode;
            }
			set {
                    this._schemaSerializationMode = value;
            }
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public new DataTableCollection Tables
        {
			get {
                    return base.Tables;
            }
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public new DataRelationCollection Relations
        {
			get {
                    return base.Relations;
            }
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeDerivedDataSet()
		{
			this.BeginInit();
			this.InitClass();
			this.EndInit();
		}
        
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override DataSet Clone()
        {
            ArticleDataSet cln = ((ArticleDataSet)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override bool ShouldSerializeTables()
        {
            return false;
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override bool ShouldSerializeRelations()
        {
            return false;
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void ReadXmlSerializable(XmlReader reader)
        {
            if ((this.DetermineSchemaSerializationMode(reader) == SchemaSerializationMode.IncludeSchema))
            {
                this.Reset();
                DataSet ds = new DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["UNIT"] != null))
                {
                    base.Tables.Add(new UNITDataTable(ds.Tables["UNIT"]));
                }
                if ((ds.Tables["TAXGRP"] != null))
                {
                    base.Tables.Add(new TAXGRPDataTable(ds.Tables["TAXGRP"]));
                }
                if ((ds.Tables["EXBARC"] != null))
                {
                    base.Tables.Add(new EXBARCDataTable(ds.Tables["EXBARC"]));
                }
                if ((ds.Tables["BARC"] != null))
                {
                    base.Tables.Add(new BARCDataTable(ds.Tables["BARC"]));
                }
                if ((ds.Tables["GRP"] != null))
                {
                    base.Tables.Add(new GRPDataTable(ds.Tables["GRP"]));
                }
                if ((ds.Tables["PACK"] != null))
                {
                    base.Tables.Add(new PACKDataTable(ds.Tables["PACK"]));
                }
                if ((ds.Tables["PACKPRC"] != null))
                {
                    base.Tables.Add(new PACKPRCDataTable(ds.Tables["PACKPRC"]));
                }
                if ((ds.Tables["ART"] != null))
                {
                    base.Tables.Add(new ARTDataTable(ds.Tables["ART"]));
                }
                if ((ds.Tables["REST"] != null))
                {
                    base.Tables.Add(new RESTDataTable(ds.Tables["REST"]));
                }
                if ((ds.Tables["COMPOSCARD"] != null))
                {
                    base.Tables.Add(new COMPOSCARDDataTable(ds.Tables["COMPOSCARD"]));
                }
                if ((ds.Tables["COMPOSINGR"] != null))
                {
                    base.Tables.Add(new COMPOSINGRDataTable(ds.Tables["COMPOSINGR"]));
                }
                if ((ds.Tables["EXTGRP"] != null))
                {
                    base.Tables.Add(new EXTGRPDataTable(ds.Tables["EXTGRP"]));
                }
                if ((ds.Tables["ARTEXTGRP"] != null))
                {
                    base.Tables.Add(new ARTEXTGRPDataTable(ds.Tables["ARTEXTGRP"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else
            {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override System.Xml.Schema.XmlSchema GetSchemaSerializable()
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            this.WriteXmlSchema(new XmlTextWriter(stream, null));
            stream.Position = 0;
            return System.Xml.Schema.XmlSchema.Read(new XmlTextReader(stream), null);
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		internal void InitVars()
		{
			this.InitVars(true);
		}
        
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		internal void InitVars(bool initTable)
		{
			this.tableUNIT = ((UNITDataTable)(base.Tables["UNIT"]));
			if ((initTable == true))
			{
				if ((this.tableUNIT != null))
				{
					this.tableUNIT.InitVars();
				}
			}
			this.tableTAXGRP = ((TAXGRPDataTable)(base.Tables["TAXGRP"]));
			if ((initTable == true))
			{
				if ((this.tableTAXGRP != null))
				{
					this.tableTAXGRP.InitVars();
				}
			}
			this.tableEXBARC = ((EXBARCDataTable)(base.Tables["EXBARC"]));
			if ((initTable == true))
			{
				if ((this.tableEXBARC != null))
				{
					this.tableEXBARC.InitVars();
				}
			}
			this.tableBARC = ((BARCDataTable)(base.Tables["BARC"]));
			if ((initTable == true))
			{
				if ((this.tableBARC != null))
				{
					this.tableBARC.InitVars();
				}
			}
			this.tableGRP = ((GRPDataTable)(base.Tables["GRP"]));
			if ((initTable == true))
			{
				if ((this.tableGRP != null))
				{
					this.tableGRP.InitVars();
				}
			}
			this.tablePACK = ((PACKDataTable)(base.Tables["PACK"]));
			if ((initTable == true))
			{
				if ((this.tablePACK != null))
				{
					this.tablePACK.InitVars();
				}
			}
			this.tablePACKPRC = ((PACKPRCDataTable)(base.Tables["PACKPRC"]));
			if ((initTable == true))
			{
				if ((this.tablePACKPRC != null))
				{
					this.tablePACKPRC.InitVars();
				}
			}
			this.tableART = ((ARTDataTable)(base.Tables["ART"]));
			if ((initTable == true))
			{
				if ((this.tableART != null))
				{
					this.tableART.InitVars();
				}
			}
			this.tableREST = ((RESTDataTable)(base.Tables["REST"]));
			if ((initTable == true))
			{
				if ((this.tableREST != null))
				{
					this.tableREST.InitVars();
				}
			}
			this.tableCOMPOSCARD = ((COMPOSCARDDataTable)(base.Tables["COMPOSCARD"]));
			if ((initTable == true))
			{
				if ((this.tableCOMPOSCARD != null))
				{
					this.tableCOMPOSCARD.InitVars();
				}
			}
			this.tableCOMPOSINGR = ((COMPOSINGRDataTable)(base.Tables["COMPOSINGR"]));
			if ((initTable == true))
			{
				if ((this.tableCOMPOSINGR != null))
				{
					this.tableCOMPOSINGR.InitVars();
				}
			}
			this.tableEXTGRP = ((EXTGRPDataTable)(base.Tables["EXTGRP"]));
			if ((initTable == true))
			{
				if ((this.tableEXTGRP != null))
				{
					this.tableEXTGRP.InitVars();
				}
			}
			this.tableARTEXTGRP = ((ARTEXTGRPDataTable)(base.Tables["ARTEXTGRP"]));
			if ((initTable == true))
			{
				if ((this.tableARTEXTGRP != null))
				{
					this.tableARTEXTGRP.InitVars();
				}
			}
		}
        
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private void InitClass()
		{
			this.DataSetName = "ArticleDataSet";
			this.Prefix = "";
			this.Namespace = "http://tempuri.org/ArticleDataSet.xsd";
			this.EnforceConstraints = true;
			this.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
			this.tableUNIT = new UNITDataTable();
			base.Tables.Add(this.tableUNIT);
	   		this.tableTAXGRP = new TAXGRPDataTable();
			base.Tables.Add(this.tableTAXGRP);
	   		this.tableEXBARC = new EXBARCDataTable();
			base.Tables.Add(this.tableEXBARC);
	   		this.tableBARC = new BARCDataTable();
			base.Tables.Add(this.tableBARC);
	   		this.tableGRP = new GRPDataTable();
			base.Tables.Add(this.tableGRP);
	   		this.tablePACK = new PACKDataTable();
			base.Tables.Add(this.tablePACK);
	   		this.tablePACKPRC = new PACKPRCDataTable();
			base.Tables.Add(this.tablePACKPRC);
	   		this.tableART = new ARTDataTable();
			base.Tables.Add(this.tableART);
	   		this.tableREST = new RESTDataTable();
			base.Tables.Add(this.tableREST);
	   		this.tableCOMPOSCARD = new COMPOSCARDDataTable();
			base.Tables.Add(this.tableCOMPOSCARD);
	   		this.tableCOMPOSINGR = new COMPOSINGRDataTable();
			base.Tables.Add(this.tableCOMPOSINGR);
	   		this.tableEXTGRP = new EXTGRPDataTable();
			base.Tables.Add(this.tableEXTGRP);
	   		this.tableARTEXTGRP = new ARTEXTGRPDataTable();
			base.Tables.Add(this.tableARTEXTGRP);
		}
        
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private bool ShouldSerializeUNIT()
        {
            return false;
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private bool ShouldSerializeTAXGRP()
        {
            return false;
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private bool ShouldSerializeEXBARC()
        {
            return false;
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private bool ShouldSerializeBARC()
        {
            return false;
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private bool ShouldSerializeGRP()
        {
            return false;
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private bool ShouldSerializePACK()
        {
            return false;
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private bool ShouldSerializePACKPRC()
        {
            return false;
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private bool ShouldSerializeART()
        {
            return false;
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private bool ShouldSerializeREST()
        {
            return false;
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private bool ShouldSerializeCOMPOSCARD()
        {
            return false;
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private bool ShouldSerializeCOMPOSINGR()
        {
            return false;
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private bool ShouldSerializeEXTGRP()
        {
            return false;
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private bool ShouldSerializeARTEXTGRP()
        {
            return false;
        }

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		private void SchemaChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
		{
			if ((e.Action == System.ComponentModel.CollectionChangeAction.Remove))
			{
				this.InitVars();
			}
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public static System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(System.Xml.Schema.XmlSchemaSet xs)
		{
			ArticleDataSet ds = new ArticleDataSet();
			System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
			System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
			xs.Add(ds.GetSchemaSerializable());
			System.Xml.Schema.XmlSchemaAny any = new System.Xml.Schema.XmlSchemaAny();
			any.Namespace = ds.Namespace;
			sequence.Items.Add(any);
			type.Particle = sequence;
			return type;
		}
        
        [Serializable()]
        [XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class UNITDataTable : DataTable, System.Collections.IEnumerable {
			
            private DataColumn columnUNITID;
			
            private DataColumn columnUNITNAME;
			
            private DataColumn columnDELFLAG;
			
            private DataColumn columnUPDATENUM;

			private DataColumn columnUNITFULLNAME;
			
            private UNITRowChangeEventHandler UNITRowChangingEvent;
			
            private UNITRowChangeEventHandler UNITRowChangedEvent;
			
            private UNITRowChangeEventHandler UNITRowDeletingEvent;
			
            private UNITRowChangeEventHandler UNITRowDeletedEvent;
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public UNITDataTable()
			{
				this.TableName = "UNIT";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			internal UNITDataTable(DataTable table)
			{
				this.TableName = table.TableName;
				if ((table.CaseSensitive != table.DataSet.CaseSensitive))
				{
					this.CaseSensitive = table.CaseSensitive;
				}
				if ((table.Locale.ToString() != table.DataSet.Locale.ToString()))
				{
					this.Locale = table.Locale;
				}
				if ((table.Namespace != table.DataSet.Namespace))
				{
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public DataColumn UNITIDColumn
			{
				get {
                    return this.columnUNITID;
                }
			}

			[System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public DataColumn UNITNAMEColumn
			{
				get {
                    return this.columnUNITNAME;
                }
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public DataColumn DELFLAGColumn
			{
				get {
                    return this.columnDELFLAG;
                }
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public DataColumn UPDATENUMColumn
			{
				get {
                    return this.columnUPDATENUM;
                }
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public DataColumn UNITFULLNAMEColumn
			{
				get {
                    return this.columnUNITFULLNAME;
                }
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public int Count {
				get {
					return this.Rows.Count;
				}
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public UNITRow this[int index] {
				get {
					return ((UNITRow)(this.Rows[index]));
				}
			}
			
            public event UNITRowChangeEventHandler UNITRowChanging {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add {
					this.UNITRowChangingEvent = ((UNITRowChangeEventHandler)(System.Delegate.Combine(this.UNITRowChangingEvent, value)));
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove {
					this.UNITRowChangingEvent = ((UNITRowChangeEventHandler)(System.Delegate.Remove(this.UNITRowChangingEvent, value)));
				}
			}
			
            public event UNITRowChangeEventHandler UNITRowChanged {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add {
					this.UNITRowChangedEvent = ((UNITRowChangeEventHandler)(System.Delegate.Combine(this.UNITRowChangedEvent, value)));
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove {
					this.UNITRowChangedEvent = ((UNITRowChangeEventHandler)(System.Delegate.Remove(this.UNITRowChangedEvent, value)));
				}
			}
			
            public event UNITRowChangeEventHandler UNITRowDeleting {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add {
					this.UNITRowDeletingEvent = ((UNITRowChangeEventHandler)(System.Delegate.Combine(this.UNITRowDeletingEvent, value)));
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove {
					this.UNITRowDeletingEvent = ((UNITRowChangeEventHandler)(System.Delegate.Remove(this.UNITRowDeletingEvent, value)));
				}
			}
			
            public event UNITRowChangeEventHandler UNITRowDeleted {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add {
					this.UNITRowDeletedEvent = ((UNITRowChangeEventHandler)(System.Delegate.Combine(this.UNITRowDeletedEvent, value)));
				}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove {
					this.UNITRowDeletedEvent = ((UNITRowChangeEventHandler)(System.Delegate.Remove(this.UNITRowDeletedEvent, value)));
				}
			}
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void AddUNITRow(UNITRow row)
			{
				this.Rows.Add(row);
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public UNITRow AddUNITRow(int UNITID, string UNITNAME, short DELFLAG, int UPDATENUM, string UNITFULLNAME)
			{
				UNITRow rowUNITRow = ((UNITRow)(this.NewRow()));
				rowUNITRow.ItemArray = new object[] {
                        UNITID,
                        UNITNAME,
                        DELFLAG,
                        UPDATENUM,
						UNITFULLNAME};
				this.Rows.Add(rowUNITRow);
				return rowUNITRow;
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public UNITRow FindByUNITID(int UNITID)
			{
				return ((UNITRow)(this.Rows.Find(new object[] {
                            UNITID})));
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public virtual System.Collections.IEnumerator GetEnumerator()
			{
				return this.Rows.GetEnumerator();
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public override DataTable Clone()
			{
                UNITDataTable cln = ((UNITDataTable)(base.Clone()));
				cln.InitVars();
				return cln;
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override DataTable CreateInstance()
			{
				return new UNITDataTable();
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			internal void InitVars()
			{
                this.columnUNITID = base.Columns["UNITID"];
                this.columnUNITNAME = base.Columns["UNITNAME"];
                this.columnDELFLAG = base.Columns["DELFLAG"];
                this.columnUPDATENUM = base.Columns["UPDATENUM"];
				this.columnUNITFULLNAME = base.Columns["UNITFULLNAME"];
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			private void InitClass()
			{
				this.columnUNITID = new DataColumn("UNITID", typeof(int), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnUNITID);
				this.columnUNITNAME = new DataColumn("UNITNAME", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnUNITNAME);
				this.columnDELFLAG = new DataColumn("DELFLAG", typeof(short), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnDELFLAG);
                this.columnUPDATENUM = new DataColumn("UPDATENUM", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnUPDATENUM);
				this.columnUNITFULLNAME = new DataColumn("UNITFULLNAME", typeof(string), null, System.Data.MappingType.Element);
				base.Columns.Add(this.columnUNITFULLNAME);
				this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.columnUNITID}, true));
				this.columnUNITID.AllowDBNull = false;
				this.columnUNITID.Unique = true;
				this.columnUNITNAME.AllowDBNull = false;
				this.columnUNITNAME.MaxLength = 50;
				this.columnDELFLAG.AllowDBNull = false;
				this.columnUPDATENUM.AllowDBNull = false;
				this.columnUNITFULLNAME.MaxLength = 50;
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public UNITRow NewUNITRow()
			{
				return ((UNITRow)(this.NewRow()));
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new UNITRow(builder);
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override System.Type GetRowType()
			{
				return typeof(UNITRow);
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override void OnRowChanged(DataRowChangeEventArgs e)
			{
				base.OnRowChanged(e);
				if ((this.UNITRowChangedEvent != null))
				{
					this.UNITRowChangedEvent(this, new UNITRowChangeEvent(((UNITRow)(e.Row)), e.Action));
				}
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override void OnRowChanging(DataRowChangeEventArgs e)
			{
				base.OnRowChanging(e);
				if ((this.UNITRowChangingEvent != null))
				{
					this.UNITRowChangingEvent(this, new UNITRowChangeEvent(((UNITRow)(e.Row)), e.Action));
				}
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override void OnRowDeleted(DataRowChangeEventArgs e)
			{
				base.OnRowDeleted(e);
				if ((this.UNITRowDeletedEvent != null))
				{
					this.UNITRowDeletedEvent(this, new UNITRowChangeEvent(((UNITRow)(e.Row)), e.Action));
				}
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override void OnRowDeleting(DataRowChangeEventArgs e)
			{
				base.OnRowDeleting(e);
				if ((this.UNITRowDeletingEvent != null))
				{
					this.UNITRowDeletingEvent(this, new UNITRowChangeEvent(((UNITRow)(e.Row)), e.Action));
				}
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void RemoveUNITRow(UNITRow row)
			{
				this.Rows.Remove(row);
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public static System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(System.Xml.Schema.XmlSchemaSet xs)
			{
				System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
				System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
				ArticleDataSet ds = new ArticleDataSet();
				xs.Add(ds.GetSchemaSerializable());
				System.Xml.Schema.XmlSchemaAny any = new System.Xml.Schema.XmlSchemaAny();
				any.Namespace = "http://www.w3.org/2001/XMLSchema";
				any.MinOccurs = new decimal(0);
				any.MaxOccurs = decimal.MaxValue;
				any.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
				sequence.Items.Add(any);
                System.Xml.Schema.XmlSchemaAny any1 = new System.Xml.Schema.XmlSchemaAny();
				any1.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
				any1.MinOccurs = new decimal(1);
				any1.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
				sequence.Items.Add(any1);
                System.Xml.Schema.XmlSchemaAttribute attribute1 = new System.Xml.Schema.XmlSchemaAttribute();
				attribute1.Name = "namespace";
				attribute1.FixedValue = ds.Namespace;
				type.Attributes.Add(attribute1);
                System.Xml.Schema.XmlSchemaAttribute attribute2 = new System.Xml.Schema.XmlSchemaAttribute();
				attribute2.Name = "tableTypeName";
				attribute2.FixedValue = "UNITDataTable";
				type.Attributes.Add(attribute2);
				type.Particle = sequence;
				return type;
			}
        }

        [Serializable()]
        [XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class TAXGRPDataTable : DataTable, System.Collections.IEnumerable {
			
            private DataColumn columnTAXGRPID;
			
            private DataColumn columnTAXGRPNAME;
			
            private DataColumn columnTAXGRPRATE;
			
            private DataColumn columnTAXGRPTYPE;
			
            private DataColumn columnDELFLAG;
			
            private DataColumn columnUPDATENUM;
			
            private TAXGRPRowChangeEventHandler TAXGRPRowChangingEvent;
			
            private TAXGRPRowChangeEventHandler TAXGRPRowChangedEvent;
			
            private TAXGRPRowChangeEventHandler TAXGRPRowDeletingEvent;
			
            private TAXGRPRowChangeEventHandler TAXGRPRowDeletedEvent;
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public TAXGRPDataTable()
			{
				this.TableName = "TAXGRP";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			internal TAXGRPDataTable(DataTable table)
			{
				this.TableName = table.TableName;
				if ((table.CaseSensitive != table.DataSet.CaseSensitive))
				{
					this.CaseSensitive = table.CaseSensitive;
				}
				if ((table.Locale.ToString() != table.DataSet.Locale.ToString()))
				{
					this.Locale = table.Locale;
				}
				if ((table.Namespace != table.DataSet.Namespace))
				{
					this.Namespace = table.Namespace;
				}
				this.Prefix = table.Prefix;
				this.MinimumCapacity = table.MinimumCapacity;
			}
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public DataColumn TAXGRPIDColumn
			{
				get {
                    return this.columnTAXGRPID;
                }
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public DataColumn TAXGRPNAMEColumn
			{
				get {
                    return this.columnTAXGRPNAME;
                }
			}
			
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public DataColumn TAXGRPRATEColumn
			{
				get {
                    return this.columnTAXGRPRATE;
                }
			}
        }
    }
}
