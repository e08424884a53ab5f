/*
 * Holds the period, packet size and packet-count limit for loyalty integration.
 */
namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    internal struct LoyaltyIntegrationParam
	{
		public int ProcessingPeriod;
		public int PacketSize;
        public int MaxPacketsCount;
	}
}
