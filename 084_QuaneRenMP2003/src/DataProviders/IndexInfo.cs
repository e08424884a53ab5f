/*
 * Describes one index of a table: the table and index names, whether it is unique, and its column
 * names. All values come from the constructor unchecked and are read-only afterwards.
 */
namespace QuaneRen.MP2003.DataProviders
{
    /// <summary>
    /// Summary description for IndexInfo.
    /// </summary>
    public class IndexInfo
    {
        private string tableName;
        private string indexName;
        private bool isUnique;

        private string[] indexColumns;

        public IndexInfo(string tableName, string indexName, bool isUnique, string[] indexColumns)
        {
            this.tableName = tableName;
            this.indexName = indexName;
            this.isUnique = isUnique;
            // The array is stored as passed, so the IndexColumns getter returns that same array
            // object.
            this.indexColumns = indexColumns;
        }

        public string[] IndexColumns
        {
            get { return indexColumns; }
        }
        
        public string TableName
        {
            get { return tableName; }
        }

        public string IndexName
        {
            get { return indexName; }
        }

        public bool IsUnique
        {
            get { return isUnique; }
        }

    }
}
