/*
 * Declares one operation that loads an order's summary information.
 */
namespace QuaneRen.NorbeTor.MobileWebSteward.CommonControllers
{
    public interface IOrderInfoController
    {
        OrderInfo LoadOrderInfo();
    }
}
