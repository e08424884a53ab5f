/*
 * Serves the image of a pack named by the PackId query value, falling back to a placeholder bitmap
 * from the Images folder when the data layer has none. Both branches send the bytes as image/bmp.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor
{
	using System;
	using System.IO;
	using System.Web;
	using System.Web.Services;

	using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.ApplicationLayer;
	/// <summary>
	/// Возвращает изображения по идентификатору 
	/// </summary>
	[WebService(Namespace = "http://tempuri.org/")]
	[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
	public class PacketImage : IHttpHandler
	{
		public void ProcessRequest(HttpContext context)
		{
			byte[] data;
			string packId = context.Request.QueryString["PackId"];

			// A request without PackId fails with an exception rather than getting the
			// placeholder.
			if (packId == null)
				throw new ArgumentNullException("packId");

			if (ServicesFactory.Instance.DataAccessor.TryGetImage(packId, out data))
			{
				context.Response.ContentType = "image/bmp";
				context.Response.BinaryWrite(data);
			}
			else
			{
				string file = System.Web.HttpContext.Current.Server.MapPath(@"~/Images/SymbolQuestion72x72.bmp");

				using (FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					data = new byte[fileStream.Length];

					fileStream.Read(data, 0, (int)fileStream.Length);

					fileStream.Close();
				}

				context.Response.ContentType = "image/bmp";
				context.Response.BinaryWrite(data);
			}
		}

		public bool IsReusable
		{
			get
			{
				// False makes ASP.NET create a new handler for each request.
				return false;
			}
		}
	}
}
