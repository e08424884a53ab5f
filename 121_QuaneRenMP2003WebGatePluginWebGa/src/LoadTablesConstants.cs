/*
 * Holds the LoadTables method name, its HallId key, the State column name and the three integer
 * table states: 0 free, 1 blocked and 2 ordered.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class LoadTablesConstants
    {
        public static readonly string MethodName = "LoadTables";
        public static readonly string HallIdParameter = "HallId";
        public static readonly string TableStateColumnName = "State";
        /// <summary>
        /// Being static readonly rather than const, these state values cannot be used as switch
        /// case labels.
        /// </summary>
        public static readonly int FreeState = 0;
        public static readonly int BlockState = 1;
        public static readonly int OrderedState = 2;
    }
}
