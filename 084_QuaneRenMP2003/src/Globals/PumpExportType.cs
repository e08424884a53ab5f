/*
 * Export modes; Stream is 0, so it is the default value.
 */
namespace QuaneRen.MP2003.Globals	{
	public enum PumpExportType {
		Stream=0,
		ByRequest=1
	}
}
