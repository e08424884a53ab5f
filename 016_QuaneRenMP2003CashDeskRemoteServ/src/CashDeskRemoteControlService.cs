/*
 * Exposes a cash desk to remote clients through a web request handler. Start stores the control
 * object, subscribes to request events and begins listening on a port, and Stop shuts the listener
 * down. Each incoming request is dispatched by its ID to the matching control call: request data
 * is cast to the type that function expects, and any result is placed in the response. Hotkey
 * articles are turned into transferable records that carry PNG thumbnails.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Collections;

using QuaneRen.Globals;
using QuaneRen.CashDesk.WebService.Messaging;
using QuaneRen.CashDesk.WebService.Environment;
using QuaneRen.CashDesk.WebService.Environment.Domain;
using QuaneRen.CashDesk.WebService.Environment.Mapping;
using QuaneRen.MP2003.Globals.CashDesk;
using static QuaneRen.MP2003.Globals.SyncConst;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;


namespace QuaneRen.MP2003.CashDesk.RemoteService
{
    public class CashDeskRemoteControlService : ICashDeskRemoteControlService
    {
        private WebRequestHandler webService;

        private ICashDeskRemoteControl cashDeskRemoteControl;


        public void Start(int port, ICashDeskRemoteControl cashDeskRemoteControl)
        {
            // The check runs before anything is created, so a failed Start leaves no listener
            // running.
            if (cashDeskRemoteControl == null)
            {
                throw new ArgumentNullException("cashDeskRemoteControl");
            }

            this.cashDeskRemoteControl = cashDeskRemoteControl;
            webService = new WebRequestHandler();
            // The handler is subscribed before listening starts, so no early request arrives
            // unhandled.
            webService.InputRequest += new EventHandler<WebRequestEventArgs>(WebService_InputRequest);
            webService.Start(port);
        }

        public void Stop()
        {
            if (webService != null)
            {
                webService.Stop();
                // Clearing the field makes a second Stop call do nothing; the control reference is
                // kept.
                webService = null;
            }
        }

        #region Web service overrides

        private void WebService_InputRequest(object sender, WebRequestEventArgs e)
        {
            try
            {
                // Request IDs not listed here fall through and leave the response data unchanged,
                // as do commands that return nothing.
                switch ((WebRequestFunc)e.RequestID)
                {
                    case WebRequestFunc.GetCashDeskState:
                        e.ResponseData = cashDeskRemoteControl.GetState();
                        break;
                    case WebRequestFunc.CashDeskStateReset:
                        cashDeskRemoteControl.ResetState();
                        break;
                    case WebRequestFunc.FastKeyInput:
                        // The request payload is cast to the type this function expects; a payload
                        // of another type throws, and the catch below handles it.
                        cashDeskRemoteControl.FastKeyInput((FastKeys)((FastKeyData)e.RequestData).KeyID);
                        break;
                    case WebRequestFunc.DataInput:
                        cashDeskRemoteControl.DataInput(((DataInput)e.RequestData).Data, ((DataInput)e.RequestData).PieceOfMessage);
                        break;
                    case WebRequestFunc.GetCurrentReceipt:
                        e.ResponseData = ReceiptMapper.GetDto(cashDeskRemoteControl.GetCurrentReceipt());
                        break;
                    case WebRequestFunc.SetCurrentReceiptItem:
                        cashDeskRemoteControl.SetCurrentReceiptItem(((SetCurrentReceiptItemData)e.RequestData).ReceiptItemId);
                        break;
                    case WebRequestFunc.ShowFromTray:
                        cashDeskRemoteControl.ShowFromTray();
                        break;
                    case WebRequestFunc.HideToTray:
                        cashDeskRemoteControl.HideToTray();
                        break;
                    case WebRequestFunc.SetPaymentType:
                        cashDeskRemoteControl.SetPaymentType(((PaymentTypeInfo)e.RequestData).PaymentType);
                        break;
                    case WebRequestFunc.GetArticlesForHotkeys:
                        e.ResponseData = ParseHotKeys(cashDeskRemoteControl.GetFastKeysForArt());
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether a bad cast or an error inside the control, is logged and
                // the response cleared, so the client receives null rather than a partial result.
                Log.Write(ex, Log.MessageType.Error, null);
                e.ResponseData = null;
            }
        }

        #endregion

        private Hashtable ParseHotKeys(Hashtable keys)
        {
            Hashtable retVal = new Hashtable();
            // Keys are cast to string here, outside the per-item try, so a non-string key aborts
            // the whole conversion and ends in the caller's null response.
            foreach (string key in keys.Keys)
            {
                // Each article is converted inside its own try, so one faulty entry is logged and
                // skipped while the rest are still returned.
                try
                {
                    Article a = (Article)keys[key];
                    ArticleInfo ai = new ArticleInfo();
                    ai.ArticleName = a.ArticleName;
                    ai.ArticleShortName = a.ShortArticleName;
                    ai.HotKey = key;
                    using (MemoryStream image = new MemoryStream())
                    {
                        Image articleImage = a.Pack.GetImage(BinaryProperty.PropertyKey.min);
                        // Articles without a small image keep Image unset instead of failing.
                        if (articleImage != null)
                        {
                            articleImage.Save(image, ImageFormat.Png);
                            ai.Image = image.GetBuffer();
                        }
                    }

                    // Keys come from another Hashtable and so are unique, which means Add cannot
                    // meet a duplicate here.
                    retVal.Add(key, ai);
                }
                catch (Exception ex)
                {
                    Log.Write(ex, null);
                }
            }

            return retVal;
        }
    }
}
