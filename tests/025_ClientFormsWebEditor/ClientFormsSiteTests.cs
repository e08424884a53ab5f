using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using FirebirdSql.Data.FirebirdClient;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Host;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using QuaneRen.Tests.WebSites;
using Xunit;

namespace QuaneRen.Tests.ClientFormsWebEditor
{
	/// <summary>
	/// The ClientFormsWebEditor site as README runs it: WebGate with the client forms plug-in (023) on the
	/// cash desk example's database and programs/WebGate/ClientForms.sql, the site folder (a copy whose
	/// Web.config names the gateway's port) served by the xsp4 stand-in stubs/WebHost; a browser-like client
	/// with a cookie container logs on, lists the forms, fills the questionnaire and saves it.
	/// </summary>
	public class ClientFormsSiteTests
	{
		private static readonly CookieContainer cookies = new CookieContainer();

		/// <summary>GET (fields null) or a post-back of the page's form with its hidden state.</summary>
		private static string Open(string url, string page, string fields)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.CookieContainer = cookies;
			if (fields != null)
			{
				foreach (Match m in Regex.Matches(page, "name=\"(__VIEWSTATE|__EVENTVALIDATION)\" id=\"\\w+\" value=\"([^\"]*)\""))
					fields += "&" + m.Groups[1].Value + "=" + Uri.EscapeDataString(m.Groups[2].Value);
				byte[] body = Encoding.UTF8.GetBytes(fields);
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				using (Stream stream = request.GetRequestStream())
					stream.Write(body, 0, body.Length);
			}
			using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			using (StreamReader reader = new StreamReader(response.GetResponseStream()))
				return response.ResponseUri.AbsolutePath + "\n" + reader.ReadToEnd();
		}

		/// <summary>The client's way through the site, with WebGate running in a process of its own (tests/StewardGate).</summary>
		private static string[] SiteJob(string site)
		{
			string login = Open(site + "ClientForms.aspx", null, null);
			string wrong = Open(site + "Login.aspx", login, "cardCodeTextBox=7779999999999&loginButton=OK");
			string forms = Open(site + "Login.aspx", wrong, "cardCodeTextBox=7770000000001&loginButton=OK");
			string info = Open(site + "ClientInfo.aspx", null, null);
			string form = Open(site + "ClientFormEdit.aspx?form=1", null, null);
			string saved = Open(site + "ClientFormEdit.aspx?form=1", form,
				"itemsRepeater%24ctl01%24valueTextBox=1990-05-01&itemsRepeater%24ctl02%24valueTextBox=Kefir&itemsRepeater%24ctl03%24valueTextBox=&saveButton=OK");
			string again = Open(site + "ClientFormEdit.aspx?form=1", null, null);
			return new string[] { login, wrong, forms, form, saved, info, again };
		}

		[Fact]
		public void AClientFillsAQuestionnaireOnTheSite()
		{
			string path = FirebirdTestDb.Create("cfsite", "programs/CashDeskExample/CashDeskExample.sql", "programs/WebGate/ClientForms.sql");
			string connection = string.Format("DataSource={0};Database={1};User=SYSDBA;Password={2};Charset=UTF8",
				FirebirdTestDb.Server, path, FirebirdTestDb.Password);
			int gatePort = WebSite.FreePort();
			string[] r;
			string answers = "";
			WebSite site = null;
			Process gate = null;
			try
			{
				using (FbConnection con = new FbConnection(connection))
				{
					con.Open();
					using (FbCommand cmd = new FbCommand("update WEBGATECFG set CFGVALUE = @P0 where CFGKEY = 'Port'", con))
					{
						cmd.Parameters.AddWithValue("@P0", gatePort.ToString());
						cmd.ExecuteNonQuery();
					}
					using (FbCommand cmd = new FbCommand("update WGPLUGINSETTINGS set DATA = replace(replace(DATA, '@DB@', @P0), '@PSW@', @P1)", con))
					{
						cmd.Parameters.AddWithValue("@P0", path);
						cmd.Parameters.AddWithValue("@P1", FirebirdTestDb.Password);
						cmd.ExecuteNonQuery();
					}
				}
				Hashtable prms = FirebirdTestDb.Params(path);
				string args = string.Empty;
				foreach (string key in new[] { DBConst.dbType, DBConst.srvLocation, DBConst.dbName, DBConst.login, DBConst.psw })
					args += string.Format(" \"{0}={1}\"", key, prms[key]);
				ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(FirebirdTestDb.RepoRoot, "tests/StewardGate/bin/Debug/StewardGate.exe") + "\"" + args);
				psi.UseShellExecute = false;
				psi.RedirectStandardInput = true;
				psi.RedirectStandardOutput = true;
				psi.EnvironmentVariables["MONO_IOMAP"] = "all";
				gate = Process.Start(psi);
				string line;
				while ((line = gate.StandardOutput.ReadLine()) != null && !line.StartsWith("WebGate listens"))
				{
				}
				Assert.NotNull(line);

				site = new WebSite("ClientFormsWebEditor", gatePort);
				r = SiteJob(site.Url + "/");

				using (FbConnection con = new FbConnection(connection))
				{
					con.Open();
					using (FbCommand cmd = new FbCommand("select r.CLNTID, i.CLNTFORMITEMID, i.CLNTFORMITEMVAL from CLNTFORMRESULT r " +
						"join CLNTFORMRESULTITEMS i on i.CLNTFORMRESULTID = r.CLNTFORMRESULTID and i.SAREAID = r.SAREAID " +
						"where r.CLNTFORMID = 1 order by i.CLNTFORMITEMID", con))
					using (FbDataReader reader = cmd.ExecuteReader())
						while (reader.Read())
							answers += string.Format("{0}/{1}={2};", reader[0], reader[1], reader[2]);
				}
			}
			finally
			{
				if (site != null) site.Dispose();
				if (gate != null && !gate.HasExited) { gate.Kill(); gate.WaitForExit(); }
				FbConnection.ClearAllPools();
				FbConnection.DropDatabase(connection);
			}

			// without a session the site sends the client to the log-on page
			Assert.StartsWith("/Login.aspx", r[0]);
			// an unknown card: the log-on page says so
			Assert.Contains("Карта с таким кодом и PIN-кодом не найдена.", r[1]);
			// the page the client came from: the forms of the site's sales area
			Assert.StartsWith("/ClientForms.aspx", r[2]);
			Assert.Contains("<a href=\"ClientFormEdit.aspx?form=1\">Questionnaire</a>", r[2]);
			// the client's page: name and group
			Assert.StartsWith("/ClientInfo.aspx", r[5]);
			Assert.Contains("Card holders", r[5]);
			Assert.Contains("Date of birth *", r[3]);
			Assert.StartsWith("/OperationCompleted.aspx", r[4]);
			// saved: the form opens again with the stored answers, not the edits just sent
			Assert.DoesNotContain("Kefir", r[6]);
			Assert.Equal("1/1=1990-05-01;1/2=Kefir;1/3=;", answers);
		}
	}
}
