/*
 * Declares the main page operations: setting its caption, reloading it, showing a warning text and
 * reporting an exception as an error.
 */
using System;
using System.Web;
using System.Web.UI;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;
using QuaneRen.MP2003.Web.WebSupport.ContentManagment;
using QuaneRen.MP2003.Web.WebSupport.JScriptAPI;
using QuaneRen.NorbeTor.MobileWebSteward.LoginMode;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.Wrappers;

namespace QuaneRen.NorbeTor.MobileWebSteward.ModesManagment
{
    public interface IMainPage
    {
        void SetCaption(string caption);

        void Reload();

        void ShowWarning(string message);

        void ShowError(Exception exception);
    }
}
