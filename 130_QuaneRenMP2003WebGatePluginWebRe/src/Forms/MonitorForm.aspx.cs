/*
 * Page through which a user starts and stops the background monitor and sees its latest result.
 * Each load stamps MonitorProcessor.Instance.LastActivityTime, which the monitor's inactivity
 * check reads, and sets the buttons from IsRunning. It then renders the current report: the body
 * as raw markup when the status is OK, otherwise the encoded message. Start and Stop change the
 * monitor state and then redirect back here, so the next GET shows the new state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using QuaneRen.Globals;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.WebReportMonitor.Properties;

namespace QuaneRen.MP2003.WebGate.Plugin.WebReportMonitor.Forms
{
    public class MonitorForm : Page
    {
        protected Button buttonStart;
        protected Button buttonStop;
        protected HyperLink hyperLinkSysyLog;
        protected Literal literalError;
        protected PlaceHolder placeHolder;

        #region Event Handlers

        protected void Page_Load(object sender, EventArgs e)
        {
            MonitorProcessor.Instance.LastActivityTime = DateTime.Now;

            // Exactly one of the two buttons is enabled, matching whether a run is active.
            this.buttonStart.Enabled = !MonitorProcessor.Instance.IsRunning;
            this.buttonStop.Enabled = MonitorProcessor.Instance.IsRunning;

            if (!IsPostBack)
            {
                this.literalError.Text = string.Empty;
                this.hyperLinkSysyLog.NavigateUrl = Properties.Settings.Default.SysLogUrl;
            }

            Control reportContent;
            this.placeHolder.Controls.Clear();
            // An OK body goes into the page unencoded, as markup; any other status shows
            // ResultMessage encoded, for example the waiting text set after Start until the first
            // poll returns.
            if (MonitorProcessor.Instance.CurrentReportContent.StatusCode == System.Net.HttpStatusCode.OK)
            {
                reportContent = new LiteralControl(MonitorProcessor.Instance.CurrentReportContent.Body);
            }
            else
            {
                reportContent = new LiteralControl(HttpUtility.HtmlEncode(MonitorProcessor.Instance.CurrentReportContent.ResultMessage));
            }
            this.placeHolder.Controls.Add(reportContent);

            // The flag is set by Start and cleared by Stop, so every load during a run emits a
            // call to the client function doRefresh().
            if (!this.Page.ClientScript.IsStartupScriptRegistered("alert")
                && MonitorProcessor.Instance.NeedRegisterStartupScript)
            {
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "alert", "doRefresh();", true);
            }

            MonitorProcessor.Instance.LastActivityTime = DateTime.Now;
        }

        protected void buttonStart_Click(object sender, EventArgs e)
        {
            try
            {
                // Start throws when the page is null or a run is already active; either exception
                // is logged and its message is put in literalError.
                MonitorProcessor.Instance.Start(this.Page, this.Page.Response);
                MonitorProcessor.Instance.NeedRegisterStartupScript = true;
                MonitorProcessor.Instance.CurrentReportContent.ResultMessage = AppHelper.WaitingMessage;
            }
            catch (Exception exc)
            {
                Log.Write(exc);
                this.literalError.Text = exc.Message;
            }
            // Redirecting turns the postback into a plain GET, so reloading the browser does not
            // resubmit the click.
            Response.Redirect(AppHelper.MonitorFormPath);
        }

        protected void buttonStop_Click(object sender, EventArgs e)
        {
            try
            {
                MonitorProcessor.Instance.Stop();
                MonitorProcessor.Instance.NeedRegisterStartupScript = false;
            }
            catch (Exception exc)
            {
                Log.Write(exc);
                this.literalError.Text = exc.Message;
            }

            Response.Redirect(AppHelper.MonitorFormPath);
        }

        #endregion

    }
}
