using System.Collections;

namespace QuaneRen.MP2003.Globals
{
	/// <summary>
    /// Summary description for IMPClientsList.
    /// </summary>
    public interface IMPClientsList
    {
        /// <summary>
        /// Untyped Hashtable; this interface fixes neither key nor value types.
        /// </summary>
        Hashtable ClientsList { get; }
        /// <summary>
        /// Kept separately from ClientsList.Count; nothing here ties the two together.
        /// </summary>
        int NumClients { get; }
    }
}
