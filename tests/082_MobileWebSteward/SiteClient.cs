using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace QuaneRen.Tests.MobileWebSteward
{
	/// <summary>
	/// A browser without script for the waiter's site: keeps the cookies, posts the page's form back
	/// with its hidden fields, as a button click or a postback link (__doPostBack) would.
	/// </summary>
	internal sealed class SiteClient
	{
		private readonly string baseUrl;
		private readonly CookieContainer cookies = new CookieContainer();
		public string Page = string.Empty;

		public SiteClient(string url)
		{
			baseUrl = url;
		}

		private string Send(string path, string body)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(baseUrl + path);
			request.CookieContainer = cookies;
			request.Timeout = 300000;
			// no connection outlives the request: the test's application domain is unloaded after the job
			request.KeepAlive = false;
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
				return Page = reader.ReadToEnd();
		}

		public string Get(string path)
		{
			return Send(path, null);
		}

		private string Post(NameValueCollection fields)
		{
			foreach (Match hidden in Regex.Matches(Page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
				if (fields[hidden.Groups[1].Value] == null)
					fields[hidden.Groups[1].Value] = HttpUtility.HtmlDecode(hidden.Groups[2].Value);
			StringBuilder body = new StringBuilder();
			foreach (string key in fields)
				body.Append(body.Length > 0 ? "&" : "").Append(HttpUtility.UrlEncode(key)).Append('=').Append(HttpUtility.UrlEncode(fields[key]));
			string action = HttpUtility.HtmlDecode(Regex.Match(Page, "<form method=\"post\" action=\"([^\"]+)\"").Groups[1].Value);
			return Send("/" + action.TrimStart('.', '/'), body.ToString());
		}

		private string NameOf(string idEnd)
		{
			// the last one: a pop-up's controls come after the mode's own of the same name
			MatchCollection names = Regex.Matches(Page, "name=\"([^\"]*" + Regex.Escape(idEnd) + ")\"");
			if (names.Count == 0)
				throw new InvalidOperationException("no " + idEnd + " on the page: " + Text);
			return names[names.Count - 1].Groups[1].Value;
		}

		/// <summary>Clicks the button whose name ends with idEnd; inputs: name ending, value, ...</summary>
		public string Click(string idEnd, params string[] inputs)
		{
			NameValueCollection fields = new NameValueCollection();
			for (int i = 0; i < inputs.Length; i += 2)
				fields[NameOf(inputs[i])] = inputs[i + 1];
			string name = NameOf(idEnd);
			if (Page.Contains("type=\"image\" name=\"" + name + "\""))
			{
				fields[name + ".x"] = "1";
				fields[name + ".y"] = "1";
			}
			else
				fields[name] = "x";
			return Post(fields);
		}

		/// <summary>Follows the first postback link whose text holds the given text.</summary>
		public string Link(string text)
		{
			foreach (Match link in Regex.Matches(Page, "<a [^>]*href=\"javascript:__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\"[^>]*>(.*?)</a>", RegexOptions.Singleline))
			{
				if (Regex.Replace(link.Groups[2].Value, "<[^>]+>", "").Contains(text))
				{
					NameValueCollection fields = new NameValueCollection();
					fields["__EVENTTARGET"] = link.Groups[1].Value;
					fields["__EVENTARGUMENT"] = string.Empty;
					return Post(fields);
				}
			}
			throw new InvalidOperationException("no link " + text + " on the page: " + Text);
		}

		/// <summary>The page as its reader sees it: text without tags and scripts.</summary>
		public string Text
		{
			get
			{
				string text = Regex.Replace(Page, "<script.*?</script>|<style.*?</style>", " ", RegexOptions.Singleline);
				text = Regex.Replace(text, "<[^>]+>", " ");
				return Regex.Replace(HttpUtility.HtmlDecode(text), "\\s+", " ").Trim();
			}
		}
	}
}
