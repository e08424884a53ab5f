/*
 * Runs ParentUpdate_2's permission conversion for a data server at version 4.10.
 */
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Update
{
    class DataServerUpdate_4_10 : ParentUpdate_2
    {
        public DataServerUpdate_4_10(): base("4.10", SystemType.DataServer)
        {
        }
    }
}
