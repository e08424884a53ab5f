/*
 * Runs ParentUpdate_1's index rebuild on a data server database for version 4.4.
 */
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;


namespace QuaneRen.MP2003.Update
{
    class DataServerUpdate_4_4: ParentUpdate_1
    {
        public DataServerUpdate_4_4()
            : base("4.4", SystemType.DataServer)
        {

        }
    }
}
