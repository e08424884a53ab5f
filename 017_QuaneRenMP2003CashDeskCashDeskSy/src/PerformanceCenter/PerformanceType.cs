/*
 * Internal enum with four operations: add article, add client, open receipt, close receipt.
 */
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.PerformanceCenter
{
    enum PerformanceType
    {
        AddArticle,
        AddClient,
        OpenReceipt,
        CloseReceipt
    }
}
