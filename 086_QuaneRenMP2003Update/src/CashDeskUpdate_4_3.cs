/*
 * Runs ParentUpdate_1's index rebuild for a cash desk at version 4.3.
 */
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Update
{
    class CashDeskUpdate_4_3: ParentUpdate_1
    {
        public CashDeskUpdate_4_3()
            : base("4.3", SystemType.CashDesk)
        {
        }
    }
}
