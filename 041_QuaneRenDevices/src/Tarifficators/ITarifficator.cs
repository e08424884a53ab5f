/*
 * A tarifficator that starts, stops and checks named channels and resets.
 */
using QuaneRen.Globals;

namespace QuaneRen.Devices.Tarifficators
{
	public interface ITarifficator : IDevice
	{
		void Start(string channelName);
		void Stop(string channelName);
		bool CheckChannelName(string channelName);
		void Reset();

	}
}
