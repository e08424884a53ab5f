/*
 * Serves a pack's picture as a bitmap for the PackId query value. The bytes come from the
 * session's data accessor when it has an image for that ID; otherwise a placeholder bitmap from
 * the site's Images folder is sent, with the same image/bmp content type.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.ApplicationLayer;
using QuaneRen.MP2003.Web.WebSupport.Common;
using System.IO;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataAccess;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class PacketImage : IHttpHandler
    {
        
        public void ProcessRequest(HttpContext context)
        {
            var packId = context.Request.QueryString["PackId"];
            // A missing PackId fails the request with an exception instead of sending the
            // placeholder.
            if (packId == null)
            {
                throw new ArgumentNullException("packId");
            }

            byte[] imageBytes;
            if (SessionSingleton<ServicesFactory>.Instance.DataAccessor.TryGetImage(packId, out imageBytes))
            {
                context.Response.ContentType = "image/bmp";
                context.Response.BinaryWrite(imageBytes);
            }
            else
            {
                // The placeholder is read from disk on each miss, not cached.
                var path = HttpContext.Current.Server.MapPath("~/Images/SymbolQuestion72x72.bmp");
                using (var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    imageBytes = new byte[fileStream.Length];
                    fileStream.Read(imageBytes, 0, (int)fileStream.Length);
                    fileStream.Close();
                }
                context.Response.ContentType = "image/bmp";
                context.Response.BinaryWrite(imageBytes);
            } 
        }

        /// <summary>
        /// false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
