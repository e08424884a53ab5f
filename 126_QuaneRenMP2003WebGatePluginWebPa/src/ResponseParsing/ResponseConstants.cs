/*
 * Fixed section and node names for result codes and result tables, exposed as static read-only
 * strings.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ResponseParsing {
	public static class ResponseConstants {
		public static readonly string resultCodeSectionName = @"ResultCodeSection";
		public static readonly string resultCodeNodeName = @"ResultCode";
		public static readonly string resultTableSectionName = @"ResultTableSection";
		public static readonly string resultTableName = @"ResultTable";
	}
}
