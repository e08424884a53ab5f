using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using QuaneRen.CashDesk.WebService.Environment;
using QuaneRen.Globals;

namespace QuaneRen.CashDesk.WebService.Messaging
{
	/// <summary>
	/// HTTP transport of the request service: a request is a POST to http://host:port/?RequestID=N whose body is
	/// the request data (binary serialised, empty for none); the reply body is the response data the
	/// InputRequest handler set.
	/// </summary>
	public class WebRequestHandler : IWebRequestService
	{
		private HttpListener listener;
		private RequestServiceSettings settings = new RequestServiceSettings();

		public event EventHandler<WebRequestEventArgs> InputRequest;

		public bool IsRunning
		{
			get { return listener != null && listener.IsListening; }
		}

		public void Start(int port)
		{
			RequestServiceSettings portSettings = new RequestServiceSettings();
			portSettings.LocalServerPort = port;
			Start(portSettings);
		}

		public void Start(RequestServiceSettings settings)
		{
			this.settings = settings;
			listener = new HttpListener();
			listener.Prefixes.Add(string.Format("http://+:{0}/", settings.LocalServerPort));
			listener.Start();
			Thread thread = new Thread(Listen);
			thread.IsBackground = true;
			thread.Start(listener);
		}

		public void Stop()
		{
			if (listener != null)
			{
				listener.Close();
				listener = null;
			}
		}

		private void Listen(object state)
		{
			HttpListener current = (HttpListener)state;
			while (current.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = current.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				try
				{
					Answer(context);
				}
				catch (Exception ex)
				{
					Log.Write(ex, this);
				}
			}
		}

		private void Answer(HttpListenerContext context)
		{
			if (!Allowed(context.Request.RemoteEndPoint.Address))
			{
				context.Response.StatusCode = (int)HttpStatusCode.Forbidden;
				context.Response.Close();
				return;
			}
			int requestID;
			if (!int.TryParse(context.Request.QueryString[EnvironmentConst.RequestIDParamName], out requestID))
			{
				context.Response.StatusCode = (int)HttpStatusCode.BadRequest;
				context.Response.Close();
				return;
			}
			WebRequestEventArgs e = new WebRequestEventArgs(requestID, Read(context.Request.InputStream));
			if (InputRequest != null)
			{
				InputRequest(this, e);
			}
			byte[] reply = Write(e.ResponseData);
			context.Response.ContentLength64 = reply.Length;
			context.Response.OutputStream.Write(reply, 0, reply.Length);
			context.Response.Close();
		}

		private bool Allowed(IPAddress address)
		{
			if (settings.IPFilter.Length == 0)
			{
				return true;
			}
			return Array.IndexOf(settings.IPFilter, address) >= 0;
		}

		/// <summary>
		/// Sends a request to the remote server of the settings and returns its reply.
		/// </summary>
		public Hashtable SendRequest(int requestID, Hashtable requestParams)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(string.Format("http://{0}:{1}/?{2}={3}",
				settings.RemoteServerAddress, settings.RemoteServerPort, EnvironmentConst.RequestIDParamName, requestID));
			request.Method = "POST";
			request.Timeout = settings.RemoteServerTimeout;
			byte[] data = Write(requestParams);
			request.ContentLength = data.Length;
			using (Stream stream = request.GetRequestStream())
			{
				stream.Write(data, 0, data.Length);
			}
			using (WebResponse response = request.GetResponse())
			{
				return Read(response.GetResponseStream()) as Hashtable;
			}
		}

		private static object Read(Stream stream)
		{
			MemoryStream data = new MemoryStream();
			byte[] buffer = new byte[4096];
			int count;
			while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
			{
				data.Write(buffer, 0, count);
			}
			if (data.Length == 0)
			{
				return null;
			}
			data.Position = 0;
			return new BinaryFormatter().Deserialize(data);
		}

		private static byte[] Write(object data)
		{
			if (data == null)
			{
				return new byte[0];
			}
			MemoryStream stream = new MemoryStream();
			new BinaryFormatter().Serialize(stream, data);
			return stream.ToArray();
		}
	}
}
