// Stand-in for Mono's XSP web server (xsp4): Debian's mono-xsp4 4.2 does not start on Mono 6.8 (its TLS types are
// gone from Mono.Security). It takes the same start (--port, --root, --nonstop) and serves the ASP.NET site in the
// root folder over HTTP on 127.0.0.1: HttpListener hands each request to the ASP.NET runtime (HttpRuntime.ProcessRequest)
// in the site's application domain. No HTTPS, no other options.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Mono.WebServer.XSP
{
	public static class Server
	{
		public static int Main(string[] args)
		{
			int port = 8080;
			string root = Directory.GetCurrentDirectory();
			bool nonstop = false;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--port" && i + 1 < args.Length)
					port = int.Parse(args[++i]);
				else if (args[i] == "--root" && i + 1 < args.Length)
					root = args[++i];
				else if (args[i] == "--nonstop")
					nonstop = true;
			}
			SiteHost host = Start(port, root);
			Console.WriteLine("Listening on port: {0}, root directory: {1}", port, Path.GetFullPath(root));
			if (nonstop)
				Thread.Sleep(Timeout.Infinite);
			Console.WriteLine("Hit Return to stop the server.");
			Console.ReadLine();
			host.Stop();
			return 0;
		}

		/// <summary>Serves the site in root on 127.0.0.1:port from the site's own application domain.</summary>
		public static SiteHost Start(int port, string root)
		{
			root = Path.GetFullPath(root);
			// the host type must load in the site's domain, which looks in its bin folder
			string bin = Path.Combine(root, "bin");
			Directory.CreateDirectory(bin);
			string self = typeof(SiteHost).Assembly.Location;
			string copy = Path.Combine(bin, Path.GetFileName(self));
			if (!File.Exists(copy) || File.GetLastWriteTimeUtc(copy) < File.GetLastWriteTimeUtc(self))
				File.Copy(self, copy, true);
			SiteHost host = (SiteHost)ApplicationHost.CreateApplicationHost(typeof(SiteHost), "/", root);
			host.Listen(port);
			return host;
		}
	}

	public class SiteHost : MarshalByRefObject
	{
		private HttpListener listener;

		public override object InitializeLifetimeService()
		{
			return null;
		}

		public void Listen(int port)
		{
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Prefixes.Add("http://localhost:" + port + "/");
			listener.Start();
			Thread thread = new Thread(Accept);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		private void Accept()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(delegate
				{
					try
					{
						HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context));
					}
					catch (Exception e)
					{
						Console.Error.WriteLine(e);
						context.Response.Abort();
					}
				});
			}
		}
	}

	internal class ListenerWorkerRequest : SimpleWorkerRequest
	{
		private readonly HttpListenerContext context;
		private readonly byte[] body;

		public ListenerWorkerRequest(HttpListenerContext context)
			: base(Page(context.Request.Url.AbsolutePath), context.Request.Url.Query.TrimStart('?'), TextWriter.Null)
		{
			this.context = context;
			using (MemoryStream stream = new MemoryStream())
			{
				if (context.Request.HasEntityBody)
					context.Request.InputStream.CopyTo(stream);
				body = stream.ToArray();
			}
		}

		/// <summary>The page of a path; a folder's page is its Default.aspx, as xsp's default document.</summary>
		private static string Page(string path)
		{
			string page = path.TrimStart('/');
			if ((page.Length == 0 || page.EndsWith("/"))
				&& File.Exists(Path.Combine(HttpRuntime.AppDomainAppPath, page, "Default.aspx")))
				page += "Default.aspx";
			return page;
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
				if (GetKnownRequestHeaderIndex(name) < 0)
					headers.Add(new string[] { name, context.Request.Headers[name] });
			return headers.ToArray();
		}

		public override byte[] GetPreloadedEntityBody() { return body; }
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
			switch (name.ToLowerInvariant())
			{
				case "content-length":
					context.Response.ContentLength64 = long.Parse(value);
					break;
				case "content-type":
					context.Response.ContentType = value;
					break;
				case "transfer-encoding":
				case "connection":
				case "keep-alive":
				case "server":
				case "date":
					break;
				default:
					context.Response.Headers.Add(name, value);
					break;
			}
		}

		public override void SendResponseFromMemory(byte[] data, int length)
		{
			context.Response.OutputStream.Write(data, 0, length);
		}

		public override void SendResponseFromFile(string filename, long offset, long length)
		{
			using (FileStream file = File.OpenRead(filename))
			{
				file.Seek(offset, SeekOrigin.Begin);
				byte[] data = new byte[length < 0 ? file.Length - offset : length];
				int read = file.Read(data, 0, data.Length);
				SendResponseFromMemory(data, read);
			}
		}

		public override void SendResponseFromFile(IntPtr handle, long offset, long length)
		{
			throw new NotSupportedException();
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
