// Stand-in for xsp4, the ASP.NET host the web sites run under (Debian's xsp4 4.2 fails to start under
// Mono 6.8: its TLS types are gone from Mono.Security). Usage: WebHost.exe --port 8081 --root <site folder>.
// The site's bin/ must hold WebHost.exe (the site projects reference it): the application domain that
// System.Web creates for the site loads the listener from there. Requests come in over HttpListener on
// all addresses and go to HttpRuntime with their verb, path, query, headers and body; plain HTTP only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			int port = 8080;
			string root = ".";
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--port") port = int.Parse(args[i + 1]);
				else if (args[i] == "--root") root = args[i + 1];
			}
			// the physical path ends with a separator, as under IIS (the sites add file names to AppDomain.BaseDirectory)
			root = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			SiteHost host = (SiteHost)ApplicationHost.CreateApplicationHost(typeof(SiteHost), "/", root);
			Console.WriteLine("Listening on port: {0}, root: {1}", port, root);
			host.Run(port);
		}
	}

	public class SiteHost : MarshalByRefObject
	{
		public override object InitializeLifetimeService()
		{
			return null;
		}

		public void Run(int port)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(string.Format("http://*:{0}/", port));
			listener.Start();
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				System.Threading.ThreadPool.QueueUserWorkItem(delegate
				{
					try
					{
						HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context));
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex);
						try { context.Response.Abort(); } catch { }
					}
				});
			}
		}
	}

	class ListenerWorkerRequest : SimpleWorkerRequest
	{
		private readonly HttpListenerContext context;
		private readonly byte[] body;
		private readonly string path;

		public ListenerWorkerRequest(HttpListenerContext context)
			: base(PagePath(context).TrimStart('/'), context.Request.Url.Query.TrimStart('?'), null)
		{
			this.context = context;
			path = PagePath(context);
			using (MemoryStream ms = new MemoryStream())
			{
				context.Request.InputStream.CopyTo(ms);
				body = ms.ToArray();
			}
		}

		// a folder's address serves its Default.aspx, as xsp does
		private static string PagePath(HttpListenerContext context)
		{
			string page = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
			if (page.EndsWith("/") && File.Exists(Path.Combine(HttpRuntime.AppDomainAppPath + page.TrimStart('/'), "Default.aspx")))
				page += "Default.aspx";
			return page;
		}

		public override string GetUriPath() { return path; }
		public override string GetFilePath() { return GetUriPath(); }
		public override string GetPathInfo() { return string.Empty; }
		public override string GetFilePathTranslated()
		{
			return Path.Combine(HttpRuntime.AppDomainAppPath, GetUriPath().TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
		}
		public override string GetHttpVerbName() { return context.Request.HttpMethod; }
		public override string GetHttpVersion() { return "HTTP/" + context.Request.ProtocolVersion; }
		public override string GetRawUrl() { return context.Request.RawUrl; }
		public override string GetRemoteAddress() { return context.Request.RemoteEndPoint.Address.ToString(); }
		public override int GetRemotePort() { return context.Request.RemoteEndPoint.Port; }
		public override string GetLocalAddress() { return context.Request.LocalEndPoint.Address.ToString(); }
		public override int GetLocalPort() { return context.Request.LocalEndPoint.Port; }
		public override string GetServerName() { return context.Request.Url.Host; }

		public override string GetKnownRequestHeader(int index)
		{
			return context.Request.Headers[GetKnownRequestHeaderName(index)];
		}

		public override string GetUnknownRequestHeader(string name)
		{
			return context.Request.Headers[name];
		}

		public override string[][] GetUnknownRequestHeaders()
		{
			List<string[]> headers = new List<string[]>();
			foreach (string name in context.Request.Headers.AllKeys)
			{
				if (GetKnownRequestHeaderIndex(name) < 0)
					headers.Add(new string[] { name, context.Request.Headers[name] });
			}
			return headers.ToArray();
		}

		public override byte[] GetPreloadedEntityBody() { return body; }
		public override int GetPreloadedEntityBodyLength() { return body.Length; }
		public override int GetTotalEntityBodyLength() { return body.Length; }
		public override bool IsEntireEntityBodyIsPreloaded() { return true; }
		public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

		public override void SendStatus(int statusCode, string statusDescription)
		{
			context.Response.StatusCode = statusCode;
			context.Response.StatusDescription = statusDescription;
		}

		public override void SendKnownResponseHeader(int index, string value)
		{
			SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
		}

		public override void SendUnknownResponseHeader(string name, string value)
		{
			if (string.Equals(name, "Content-Length", StringComparison.OrdinalIgnoreCase))
				context.Response.ContentLength64 = long.Parse(value);
			else if (string.Equals(name, "Transfer-Encoding", StringComparison.OrdinalIgnoreCase) ||
			         string.Equals(name, "Connection", StringComparison.OrdinalIgnoreCase))
				return;
			else if (string.Equals(name, "Set-Cookie", StringComparison.OrdinalIgnoreCase))
				context.Response.Headers.Add(name, value);
			else
				context.Response.AddHeader(name, value);
		}

		public override void SendResponseFromMemory(byte[] data, int length)
		{
			context.Response.OutputStream.Write(data, 0, length);
		}

		public override void SendResponseFromFile(string filename, long offset, long length)
		{
			using (FileStream fs = File.OpenRead(filename))
			{
				fs.Seek(offset, SeekOrigin.Begin);
				byte[] buffer = new byte[length < 0 ? fs.Length - offset : length];
				int read = fs.Read(buffer, 0, buffer.Length);
				context.Response.OutputStream.Write(buffer, 0, read);
			}
		}

		public override void FlushResponse(bool finalFlush)
		{
			context.Response.OutputStream.Flush();
		}

		public override void EndOfRequest()
		{
			context.Response.Close();
		}
	}
}
