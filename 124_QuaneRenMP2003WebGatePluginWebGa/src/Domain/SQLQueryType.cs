namespace QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Domain
{
        /// <summary>
        /// The SQL query types
        /// </summary>
        public enum SQLQueryType
        {
            /// <summary>
            /// Select-based query
            /// </summary>
            SelectQuerySQL = 0,

            /// <summary>
            /// Select query, returning single value
            /// </summary>
            SelectScalarQuerySQL = 1,

            /// <summary>
            /// Non-query (UPDATE, DELETE, INSERT and etc.)
            /// </summary>
            NonQuerySQL = 2
        }
}
