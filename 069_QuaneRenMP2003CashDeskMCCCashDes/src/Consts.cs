/*
 * Declares an empty internal Consts class with no members.
 */
namespace QuaneRen.MP2003.CashDesk.MCCCashDeskStd
{
    class Consts
    {
    }
}
