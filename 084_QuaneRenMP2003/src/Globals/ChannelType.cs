/*
 * Channel kinds with explicit numbers 1, 2, 4 and 5; no member has 3.
 */
namespace QuaneRen.MP2003.Globals	{
	
	public enum ChannelType {
		TcpIP=1,
		HTTP=2,
		RAS=4,
		TcpIPSchedule=5
	}
}
