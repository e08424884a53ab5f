/*
 * Holds, per session, packs paired with a description text and moves the user to the
 * NotEstimatedPacks page to show them. That page reads NotEstimatedPacks after the redirect, so
 * the dictionary is stored first.
 */
using System;
using System.Collections.Generic;
using System.Web;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers
{
    class NotEstimatedPacksController : SessionSingleton<NotEstimatedPacksController>
    {
        private Dictionary<CapturedArticlePack, string> notEstimatedPacks; 

        public NotEstimatedPacksController()
        {
        }

        public Dictionary<CapturedArticlePack, string> NotEstimatedPacks
        {
            get { return notEstimatedPacks; }
        }

        public void ShowNotEstimatedItems(Dictionary<CapturedArticlePack, string> eNotEstimatedPacks)
        {
            // Null is refused, so a null NotEstimatedPacks means this method has not run in the
            // session.
            if (eNotEstimatedPacks == null)
            {
                throw new ArgumentNullException("eNotEstimatedPacks");
            }

            notEstimatedPacks = eNotEstimatedPacks;
            ApplicationGlobal.Instance.Redirect(UrlHelper.NotEstimatedPacks);
        }
    }
}
