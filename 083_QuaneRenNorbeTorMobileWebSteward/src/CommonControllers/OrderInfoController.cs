/*
 * Exposes order information to callers by passing the request straight to the order gateway of the
 * services factory instance. It also fills the mode-controller interfaces with a fixed identifier,
 * an empty name and empty state hooks, and keeps no state of its own.
 */
using System;

using QuaneRen.MP2003.Web.WebSupport.ContentManagment;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;

using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesAccess;
using QuaneRen.NorbeTor.MobileWebSteward.Support;

namespace QuaneRen.NorbeTor.MobileWebSteward.CommonControllers
{
    public class OrderInfoController : InternalSessionSingleton<OrderInfoController>, IOrderInfoController, IMobileStewardController
    {
        public OrderInfoController()
        { }


        #region IBaseModeController Members

        Guid IBaseModeController.Guid
        {
            // A new Guid object is built on each read, but from the same literal, so the value
            // never changes.
            get { return new Guid("A995BE7B-EF60-4fb6-85D0-1975DF49067C"); }
        }

        string IBaseModeController.Name
        {
            get { return string.Empty; }
        }

        #endregion

        #region IContentController Members

        System.Web.UI.Control IContentController.CreateControl(System.Web.UI.TemplateControl parentControl)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void IContentController.SetState()
        {}

        void IContentController.Unload()
        {}

        #endregion

        #region IOrderInfoController Members

        OrderInfo IOrderInfoController.LoadOrderInfo()
        {
            // Nothing is cached here, so each call reaches the gateway again.
            return InternalSessionSingleton<ServicesFactory>.Instance.OrderGateway.GetOrderInfo();
        }

        #endregion
    }
}
