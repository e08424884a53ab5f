using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using QuaneRen.MP2003.Web.WebSupport.HttpClient;
using Xunit;

namespace QuaneRen.Tests.WebSupport
{
	public class HttpClientTests
	{
		[Fact]
		public void ChunkedReplyWithTwoCookiesComesBackWholeAndTheQueryKeepsEveryValue()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			string query = null;
			listener.BeginGetContext(delegate(IAsyncResult ar)
			{
				HttpListenerContext context = listener.EndGetContext(ar);
				query = string.Join("|", context.Request.QueryString.GetValues("a")) + "|" + context.Request.QueryString["n"];
				context.Response.SendChunked = true;
				context.Response.AppendHeader("Set-Cookie", "sid=42");
				context.Response.AppendHeader("Set-Cookie", "lang=ru");
				byte[] body = Encoding.UTF8.GetBytes("<ok/>");
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}, null);
			try
			{
				HttpClient client = new HttpClient("127.0.0.1", port);
				client.Timeout = 10000;
				HttpClientRequest request = new HttpClientRequest();
				request.Url = "/plugin/query";
				request.Parameters.Add("a", "1");
				request.Parameters.Add("a", "2");
				request.Parameters.Add("n", "R&D 1+1");

				HTTPResponse response = client.GetFirstResponse(request);

				Assert.Equal("<ok/>", Encoding.UTF8.GetString(response.EntityBody));
				Assert.Equal("42", response.Cookies["sid"]);
				Assert.Equal("ru", response.Cookies["lang"]);
				Assert.Equal("1|2|R&D 1+1", query);
			}
			finally
			{
				listener.Close();
			}
		}
	}
}
