namespace QuaneRen.MP2003.DataProviders.MSSqlDataProvider
{
    using System;

    /// <summary>
    ///    Class provides accss to string values, stored in resourses.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class CultureStrings
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;
        /// <summary>
        ///    Default constructor.
        /// </summary>
        internal CultureStrings() { }

        /// <summary>
        ///    Gets resource manager.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("QuaneRen.MP2003.DataProviders.MSSqlDataProvider.CultureStrings", typeof(CultureStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///    Gets current culture info.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///    Column by ColID and TableName Not Found.
        /// </summary>
        internal static string ColumnByColIDAndTableNameNotFound
        {
            get
            {
                return ResourceManager.GetString("ColumnByColIDAndTableNameNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///    Column Not Found.
        /// </summary>
        internal static string ColumnNotFound
        {
            get
            {
                return ResourceManager.GetString("ColumnNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Database not opened.
        /// </summary>
        internal static string DBNotOpen
        {
            get
            {
                return ResourceManager.GetString("DBNotOpen", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Database object '{0}' not found.
        /// </summary>
        internal static string DBObjectNotFound
        {
            get
            {
                return ResourceManager.GetString("DBObjectNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to DbType '{0}' is not supported in the current schema version.
        /// </summary>
        internal static string DbTypeNotSupported
        {
            get
            {
                return ResourceManager.GetString("DbTypeNotSupported", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Directory '{0}' not found.
        /// </summary>
        internal static string DirAbsent
        {
            get
            {
                return ResourceManager.GetString("DirAbsent", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Field '{0}' in directory '{1}' does not exists.
        /// </summary>
        internal static string DirColumnNotFound
        {
            get
            {
                return ResourceManager.GetString("DirColumnNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Database connection already exists.
        /// </summary>
        internal static string ErrAlreadyConnected
        {
            get
            {
                return ResourceManager.GetString("ErrAlreadyConnected", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Transaction commit error.
        ///</summary>
        internal static string ErrCommit
        {
            get
            {
                return ResourceManager.GetString("ErrCommit", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to SQL Connection ConnectionString property was not initialized.
        ///</summary>
        internal static string ErrConnectionParam
        {
            get
            {
                return ResourceManager.GetString("ErrConnectionParam", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Not found one or several connecting parameters: ServerName, DBName.
        ///</summary>
        internal static string ErrConnectionParamMissed
        {
            get
            {
                return ResourceManager.GetString("ErrConnectionParamMissed", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Create database operation not supported by the provider.
        ///</summary>
        internal static string ErrCreateDatabaseNotSupported
        {
            get
            {
                return ResourceManager.GetString("ErrCreateDatabaseNotSupported", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Database '{0}' is version '{1}' different from the required version '{2}'.
        ///</summary>
        internal static string ErrDBVersion
        {
            get
            {
                return ResourceManager.GetString("ErrDBVersion", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Delete database operation not supported by the provider.
        ///</summary>
        internal static string ErrDeleteDatabaseNotSupported
        {
            get
            {
                return ResourceManager.GetString("ErrDeleteDatabaseNotSupported", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Directory {0}: Clear error.
        ///</summary>
        internal static string ErrDirClear
        {
            get
            {
                return ResourceManager.GetString("ErrDirClear", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Directory {0}: Read error.
        ///</summary>
        internal static string ErrDirRead
        {
            get
            {
                return ResourceManager.GetString("ErrDirRead", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Directory {0}: Update error.
        ///</summary>
        internal static string ErrDirUpdate
        {
            get
            {
                return ResourceManager.GetString("ErrDirUpdate", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Directory {0}: Directory DataRow RowState equals {1} (empty field name).
        ///</summary>
        internal static string ErrDirUpdateFieldNameEmpty
        {
            get
            {
                return ResourceManager.GetString("ErrDirUpdateFieldNameEmpty", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Directory {0}: Directory DataRow RowState equals {1} (empty fields).
        ///</summary>
        internal static string ErrDirUpdateFieldsEmpty
        {
            get
            {
                return ResourceManager.GetString("ErrDirUpdateFieldsEmpty", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Specified number of records read is invalid: RecCount = {0}.
        ///</summary>
        internal static string ErrInvalidRecCount
        {
            get
            {
                return ResourceManager.GetString("ErrInvalidRecCount", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Log write error.
        ///</summary>
        internal static string ErrLogWrite
        {
            get
            {
                return ResourceManager.GetString("ErrLogWrite", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Directory {0}: Can not compute read state.
        ///</summary>
        internal static string ErrMarkRead
        {
            get
            {
                return ResourceManager.GetString("ErrMarkRead", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Read stream open error. Query: {0}.
        ///</summary>
        internal static string ErrOpenRS
        {
            get
            {
                return ResourceManager.GetString("ErrOpenRS", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Read stream open error for directory {0}.
        ///</summary>
        internal static string ErrOpenRSForDir
        {
            get
            {
                return ResourceManager.GetString("ErrOpenRSForDir", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Write stream open error. Query: {0} .
        ///</summary>
        internal static string ErrOpenWS
        {
            get
            {
                return ResourceManager.GetString("ErrOpenWS", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Write stream open error for directory {0}.
        ///</summary>
        internal static string ErrOpenWSDir
        {
            get
            {
                return ResourceManager.GetString("ErrOpenWSDir", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Primary key field(s) not found: TableName = {0}.
        ///</summary>
        internal static string ErrPKAbsent
        {
            get
            {
                return ResourceManager.GetString("ErrPKAbsent", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Field '{0}' is Colum.Ignore = true: TableName = {1}.
        ///</summary>
        internal static string ErrPKIsIgnoredField
        {
            get
            {
                return ResourceManager.GetString("ErrPKIsIgnoredField", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Primary key value reserve error.
        ///</summary>
        internal static string ErrPKReserve
        {
            get
            {
                return ResourceManager.GetString("ErrPKReserve", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Field '{0}' not found: SyncTable = {1}.
        ///</summary>
        internal static string ErrPKReserveColNotFound
        {
            get
            {
                return ResourceManager.GetString("ErrPKReserveColNotFound", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Can't reserve zero or negative count of records: PKTableName = {0}.
        ///</summary>
        internal static string ErrPKReserveNumZerro
        {
            get
            {
                return ResourceManager.GetString("ErrPKReserveNumZerro", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Sync table '{0}' does not exists.
        ///</summary>
        internal static string ErrPKReserveTableAbsent
        {
            get
            {
                return ResourceManager.GetString("ErrPKReserveTableAbsent", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Primary key value reserve not possible. Transaction opened.
        ///</summary>
        internal static string ErrPKReserveTransOpened
        {
            get
            {
                return ResourceManager.GetString("ErrPKReserveTransOpened", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Primary key sync operation error.
        ///</summary>
        internal static string ErrPKSync
        {
            get
            {
                return ResourceManager.GetString("ErrPKSync", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Field '{0}' not found: SyncTable = {1}.
        ///</summary>
        internal static string ErrPKSyncColNotFound
        {
            get
            {
                return ResourceManager.GetString("ErrPKSyncColNotFound", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Field '{0}': Column.DataType do not equal to SqlDbType.BigInt: SyncTable = {1}.
        ///</summary>
        internal static string ErrPKSyncColTypeInvalid
        {
            get
            {
                return ResourceManager.GetString("ErrPKSyncColTypeInvalid", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Database Server operation not supported by the provider.
        ///</summary>
        internal static string ErrPKSyncNotSupported
        {
            get
            {
                return ResourceManager.GetString("ErrPKSyncNotSupported", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Record not found: SyncTable = {0}.
        ///</summary>
        internal static string ErrPKSyncRecNotFound
        {
            get
            {
                return ResourceManager.GetString("ErrPKSyncRecNotFound", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Sync table '{0}' does not exists.
        ///</summary>
        internal static string ErrPKSyncTableAbsent
        {
            get
            {
                return ResourceManager.GetString("ErrPKSyncTableAbsent", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Primary key sync operation not possible. Transaction opened.
        ///</summary>
        internal static string ErrPKSyncTransOpen
        {
            get
            {
                return ResourceManager.GetString("ErrPKSyncTransOpen", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to DirSchemaRetrieve: Dir {0}.
        ///</summary>
        internal static string ErrPrepQuery
        {
            get
            {
                return ResourceManager.GetString("ErrPrepQuery", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Specified query timeout is invalid.
        ///</summary>
        internal static string ErrQueryTimeoutInvalid
        {
            get
            {
                return ResourceManager.GetString("ErrQueryTimeoutInvalid", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Read stream is open. Can't change query timeout.
        ///</summary>
        internal static string ErrQueryTimeoutRSOpen
        {
            get
            {
                return ResourceManager.GetString("ErrQueryTimeoutRSOpen", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Write stream is open. Can't change query timeout.
        ///</summary>
        internal static string ErrQueryTimeoutWSOpen
        {
            get
            {
                return ResourceManager.GetString("ErrQueryTimeoutWSOpen", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Directory {0}: Error delete records. Directory condition (CondWhere) is empty or not set.
        ///</summary>
        internal static string ErrRecordsDel
        {
            get
            {
                return ResourceManager.GetString("ErrRecordsDel", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Read stream not oped.
        ///</summary>
        internal static string ErrRSNotOpen
        {
            get
            {
                return ResourceManager.GetString("ErrRSNotOpen", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Read stream open error for directory {0}.
        ///</summary>
        internal static string ErrRSOpenDir
        {
            get
            {
                return ResourceManager.GetString("ErrRSOpenDir", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Read stream is open. Query: {0} .
        ///</summary>
        internal static string ErrRSOpenQuery
        {
            get
            {
                return ResourceManager.GetString("ErrRSOpenQuery", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Directory {0} in sale area '{1}' not found.
        ///</summary>
        internal static string ErrSchemaDirNotFound
        {
            get
            {
                return ResourceManager.GetString("ErrSchemaDirNotFound", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Schema retrieve error.
        ///</summary>
        internal static string ErrSchemaRetrieve
        {
            get
            {
                return ResourceManager.GetString("ErrSchemaRetrieve", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to SQL execute error.
        ///</summary>
        internal static string ErrSQLExecute
        {
            get
            {
                return ResourceManager.GetString("ErrSQLExecute", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to For SQL query {0} can&apos;t retrieve required parameter visual names.
        ///</summary>
        internal static string ErrSQLParamSearch
        {
            get
            {
                return ResourceManager.GetString("ErrSQLParamSearch", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Table '{0}' for log message does not exists.
        ///</summary>
        internal static string ErrSyslogAbsent
        {
            get
            {
                return ResourceManager.GetString("ErrSyslogAbsent", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Table &apos;{0}&apos; does not converted to Data.DataSet (ITable &gt; DataSet).
        ///</summary>
        internal static string ErrTableMapping
        {
            get
            {
                return ResourceManager.GetString("ErrTableMapping", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Transaction already opened.
        ///</summary>
        internal static string ErrTransAlreadyOpen
        {
            get
            {
                return ResourceManager.GetString("ErrTransAlreadyOpen", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Database not opened. Transaction can&apos;t use.
        ///</summary>
        internal static string ErrTransDBNotOpen
        {
            get
            {
                return ResourceManager.GetString("ErrTransDBNotOpen", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Read stram is open. Transaction can&apos;t use.
        ///</summary>
        internal static string ErrTransRSOpen
        {
            get
            {
                return ResourceManager.GetString("ErrTransRSOpen", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Write stram is open. Transaction can&apos;t use.
        ///</summary>
        internal static string ErrTransWSOpen
        {
            get
            {
                return ResourceManager.GetString("ErrTransWSOpen", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to External type &apos;{0}&apos; is not native type: Type converting.
        ///</summary>
        internal static string ErrTypeConverting
        {
            get
            {
                return ResourceManager.GetString("ErrTypeConverting", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Directory {0}: Update error(s):
        ///</summary>
        internal static string ErrUpdateDir
        {
            get
            {
                return ResourceManager.GetString("ErrUpdateDir", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Directory {0}: Update records or Write schema error(s). Not writed {1} record(s).
        ///</summary>
        internal static string ErrWSDirWrite
        {
            get
            {
                return ResourceManager.GetString("ErrWSDirWrite", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Write schema error.
        ///</summary>
        internal static string ErrWSWriteSchema
        {
            get
            {
                return ResourceManager.GetString("ErrWSWriteSchema", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Foreign keys found many times. Primary table: {0}, foreign table: {1}.
        ///</summary>
        internal static string FKRefFoundMany
        {
            get
            {
                return ResourceManager.GetString("FKRefFoundMany", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Foreign key not found. Primary table: {0}, foreign table: {1}.
        ///</summary>
        internal static string FKRefNotFound
        {
            get
            {
                return ResourceManager.GetString("FKRefNotFound", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Input DataRow does not contain column: &apos;{0}&apos;.
        ///</summary>
        internal static string InputColAbsent
        {
            get
            {
                return ResourceManager.GetString("InputColAbsent", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Read stream already open.
        ///</summary>
        internal static string RSAlreadyOpen
        {
            get
            {
                return ResourceManager.GetString("RSAlreadyOpen", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Field '{0}': Unknown column data type: {1}.
        ///</summary>
        internal static string UnknownFldType
        {
            get
            {
                return ResourceManager.GetString("UnknownFldType", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Write stream already open.
        ///</summary>
        internal static string WSAlreadyOpen
        {
            get
            {
                return ResourceManager.GetString("WSAlreadyOpen", resourceCulture);
            }
        }
    }
}
