/*
 * Update modes; AllDir takes 1 implicitly after UpdateNum at 0.
 */
namespace QuaneRen.MP2003.Globals {
	public enum PumpUpdateType {
		UpdateNum=0,
		AllDir
	}
}
