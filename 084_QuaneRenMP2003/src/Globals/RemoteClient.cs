/*
 * Remote client entry: a name, a connection parameter string and a channel type.
 */
namespace QuaneRen.MP2003.Globals	{	
	
	public	struct RemoteClient	{
		public	string	entryName;
		public	string	connParam;
		public	ChannelType	channelType;
	}
}
