/*
 * Runs ParentUpdate_2's permission conversion for an SAManager database at version 4.6.
 */
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Update
{
    class SAManagerUpdate_4_6: ParentUpdate_2
    {
        public SAManagerUpdate_4_6(): base("4.6", SystemType.SAManager)
        {
        }
    }
}
