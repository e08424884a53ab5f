/*
 * Scale sending modes; sendAuto is 0, so it is the default value.
 */
namespace QuaneRen.MP2003.Globals {
	public enum ScaleSendType {
		sendAuto=0,
		sendManual=1
	}
}
