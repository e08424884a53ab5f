/*
 * Runs ParentUpdate_1's index rebuild for an SAManager database at version 4.3.
 */
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Update
{
    class SAManagerUpdate_4_3: ParentUpdate_1
    {
        public SAManagerUpdate_4_3(): base("4.3", SystemType.SAManager)
        {
        }
    }
}
