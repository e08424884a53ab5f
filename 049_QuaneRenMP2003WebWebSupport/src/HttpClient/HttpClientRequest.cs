/*
 * Holds the parts of an outgoing HTTP request: URL, query parameters, cookies, a POST flag and a
 * body given either as a raw string or as form parameters.
 */
namespace QuaneRen.MP2003.Web.WebSupport.HttpClient
{
	using System;
	using System.Collections.Specialized;

	public class HttpClientRequest
	{
		private string url = string.Empty;
		private NameValueCollection parameters = new NameValueCollection();
		private NameValueCollection bodyParameters = new NameValueCollection();
		private bool isPostRequest = false;
		private string body = null;
		private NameValueCollection cookies = new NameValueCollection();

		#region Propertis

		/// <summary>
		/// Url
		/// </summary>
		public string Url 
		{
			get
			{
				return url;
			}
			set
			{
				url = value;
			}
		}

		/// <summary>
		/// Parameters
		/// </summary>
		public NameValueCollection Parameters 
		{
			get
			{
				return parameters;
			}
			set
			{
				parameters = value;
			}
		}

		/// <summary>
		/// Body
		/// </summary>
		public string Body 
		{
			// A body set through SetBody wins. Otherwise the body parameters are joined as
			// key=value pairs separated by '&', so a=1 and b=2 give "a=1&b=2"; no encoding is
			// applied, and there is an empty string when there are no parameters.
			get
			{
				if (body != null) 
				{
					return body;
				}
				string result = string.Empty;
				foreach (string key in bodyParameters.Keys)
				{
					result += key + "=" + bodyParameters[key] + "&";
				}
				return result.Length > 0 ? result.Remove(result.Length - 1, 1) : string.Empty;
			}
		}

		public void SetBody(string bodyString)
		{
			if (bodyString == null)
				throw new ArgumentNullException("bodyString");
			// Rejecting null and empty strings keeps a null body as the only sign that the form
			// parameters should be used.
			if (bodyString == string.Empty)
				throw new ArgumentException("bodyString should not be an empty string!");

			body = bodyString;
		}

		public bool HasBody
		{
			get
			{
				return bodyParameters.Count > 0 || body != null;
			}
		}

		public NameValueCollection Cookies 
		{
			get
			{
				return cookies;
			}
		}

		public NameValueCollection BodyParameters 
		{
			get
			{
				return bodyParameters;
			}
		}

		public void AddCookie(string name, string value)
		{
			// Add appends, so a repeated cookie name keeps every value.
			cookies.Add(name, value);
		}

		/// <summary>
		/// IsPostRequest
		/// </summary>
		public bool IsPostRequest
		{
			get
			{
				return this.isPostRequest;
			}
			set
			{
				isPostRequest = value;
			}
		}
		#endregion
	}
}
