/*
 * Enum with two members, fldSArea and fldPrcLevel, numbered 0 and 1 implicitly.
 */
namespace QuaneRen.MP2003.Globals {
	public enum BackDirFieldType {
		fldSArea,
		fldPrcLevel
	}
}
