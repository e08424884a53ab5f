/*
 * Pairs a ClientKey with its BlockType flags, which may hold several bits.
 */
namespace QuaneRen.MP2003.Globals	{	
	public struct ClientBlockType	{
		public ClientKey clientKey;
		public BlockType	blockType;
	}
}
