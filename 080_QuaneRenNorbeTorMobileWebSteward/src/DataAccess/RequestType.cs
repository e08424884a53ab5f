/*
 * Names the two request kinds, Get and Post, that gateways build requests with.
 */
namespace QuaneRen.NorbeTor.MobileWebSteward.DataAccess
{
	public enum RequestType
	{
		Get,
		Post
	}
}
