using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.Tests.Firebird;

namespace QuaneRen.Tests.WebSites
{
	/// <summary>
	/// A web site of programs/ as README starts it: a copy of its folder (markup, Web.config, bin) with
	/// WebGate's port in its settings, served by its bin/WebHost.exe on a free port.
	/// </summary>
	internal class WebSite : IDisposable
	{
		private readonly string folder;
		private readonly Process host;
		public readonly string Url;

		public WebSite(string name, int gatePort)
		{
			string from = Path.Combine(FirebirdTestDb.RepoRoot, "programs/" + name);
			folder = Path.Combine(Path.GetTempPath(), "quaneren-site-" + Guid.NewGuid().ToString("N"));
			foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
			{
				string rel = file.Substring(from.Length + 1);
				if (rel.StartsWith("obj") || rel.EndsWith(".cs") || rel.EndsWith(".csproj")) continue;
				Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, rel)));
				File.Copy(file, Path.Combine(folder, rel));
			}
			string config = Path.Combine(folder, "Web.config");
			File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), "(name=\"(Server|Plugin)?Port\"[^>]*>\\s*<value>)\\d+", "${1}" + gatePort));
			int port = FreePort();
			ProcessStartInfo psi = new ProcessStartInfo("mono", string.Format("bin/WebHost.exe --port {0} --root .", port));
			psi.WorkingDirectory = folder;
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			host = Process.Start(psi);
			host.StandardOutput.ReadLine();
			// WebHost says so just before it opens the port
			for (int i = 0; i < 100; i++)
			{
				try
				{
					using (new TcpClient("127.0.0.1", port))
						break;
				}
				catch (SocketException)
				{
					System.Threading.Thread.Sleep(100);
				}
			}
			Url = "http://127.0.0.1:" + port;
		}

		public void Dispose()
		{
			host.Kill();
			host.WaitForExit();
			Directory.Delete(folder, true);
		}

		public static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		/// <summary>WebGate's port in the database's WEBGATECFG.</summary>
		public static void SetGatePort(System.Collections.Hashtable prms, int port)
		{
			MPBaseMediator db = new MPBaseMediator();
			db.Open(prms);
			QueryParamCollection qp = new QueryParamCollection();
			qp.Add(new QueryParam(SyncConst.WebGateCfg.TableName, SyncConst.WebGateCfg.CfgValue, "VAL", port.ToString()));
			db.ExecuteNonQuery(new PrepQuery(string.Format("update WEBGATECFG set CFGVALUE = {0}VAL where CFGKEY = 'Port'", QueryParam.ParamsPref), qp));
			db.Close();
		}
	}

	/// <summary>A browser: cookies, redirects, and the post-back of a form by a link button or a submit button.</summary>
	internal class Browser
	{
		private readonly CookieContainer cookies = new CookieContainer();
		private readonly string site;
		public string Url;
		public string Page;

		public Browser(string site) { this.site = site; }

		public string Get(string path) { return Send(path.StartsWith("http") ? path : site + path, null); }

		/// <summary>A click on the link button whose name ends so; fieldValues: name ends and values typed in.</summary>
		public string Click(string idEnd, params string[] fieldValues)
		{
			Match target = Regex.Match(Page, "__doPostBack\\(&#39;([^&]*" + Regex.Escape(idEnd) + ")&#39;");
			if (!target.Success)
				throw new InvalidOperationException(idEnd + " not on " + Url + ": " + Page);
			Dictionary<string, string> fields = Fields(fieldValues);
			fields["__EVENTTARGET"] = target.Groups[1].Value;
			fields["__EVENTARGUMENT"] = "";
			return Post(fields);
		}

		/// <summary>A click on the submit button whose name ends so.</summary>
		public string Submit(string nameEnd, params string[] fieldValues)
		{
			Dictionary<string, string> fields = Fields(fieldValues);
			fields[FieldName(nameEnd)] = "x";
			return Post(fields);
		}

		private string FieldName(string nameEnd)
		{
			Match name = Regex.Match(Page, "name=\"([^\"]*" + Regex.Escape(nameEnd) + ")\"");
			if (!name.Success)
				throw new InvalidOperationException(nameEnd + " not on " + Url + ": " + Page);
			return name.Groups[1].Value;
		}

		private Dictionary<string, string> Fields(string[] fieldValues)
		{
			Dictionary<string, string> fields = new Dictionary<string, string>();
			foreach (Match input in Regex.Matches(Page, "<input[^>]*type=\"(?:hidden|text)\"[^>]*name=\"([^\"]*)\"[^>]*value=\"([^\"]*)\"|<input[^>]*name=\"([^\"]*)\"[^>]*type=\"(?:hidden|text)\"[^>]*value=\"([^\"]*)\""))
				fields[HttpUtility.HtmlDecode(input.Groups[1].Value + input.Groups[3].Value)] = HttpUtility.HtmlDecode(input.Groups[2].Value + input.Groups[4].Value);
			for (int i = 0; i + 1 < fieldValues.Length; i += 2)
				fields[FieldName(fieldValues[i])] = fieldValues[i + 1];
			return fields;
		}

		private string Post(Dictionary<string, string> fields)
		{
			StringBuilder body = new StringBuilder("a=");
			foreach (KeyValuePair<string, string> field in fields)
				body.Append("&" + HttpUtility.UrlEncode(field.Key) + "=" + HttpUtility.UrlEncode(field.Value));
			return Send(new Uri(new Uri(Url), HttpUtility.HtmlDecode(Regex.Match(Page, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value)).ToString(), body.ToString());
		}

		private string Send(string url, string body)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.CookieContainer = cookies;
			request.Timeout = 120000;
			if (body != null)
			{
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				byte[] data = Encoding.UTF8.GetBytes(body);
				using (Stream stream = request.GetRequestStream())
					stream.Write(data, 0, data.Length);
			}
			using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
			{
				Url = response.ResponseUri.ToString();
				return Page = reader.ReadToEnd();
			}
		}
	}
}
