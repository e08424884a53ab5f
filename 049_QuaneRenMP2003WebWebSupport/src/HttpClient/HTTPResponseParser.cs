/*
 * Parses raw HTTP/1.1 response bytes into HTTPResponse objects with a byte-by-byte state machine
 * whose position lives in fields. One response may therefore arrive over several Add calls, and
 * one call may finish several responses. Add walks through version, status code, description,
 * header keys and values and a Content-Length body. On reaching Eof it builds a response unless
 * the response was marked bad, then calls ResetState. The class is marked obsolete as an error, so
 * code that uses it fails to compile.
 */
namespace QuaneRen.MP2003.Web.WebSupport.HttpClient
{
	using System;
	using System.Collections.Specialized;
	using System.Collections.Generic;

	/// <summary>
	/// Парсер http-пакета
	/// </summary>
	[Obsolete("Now it is not in use", true)]
	public sealed class HTTPResponseParser
	{
		#region объявление используемых переменных

		/// <summary>
		/// bodySize is the length the Content-Length header promises and lastBodyIndex counts the
		/// bytes copied so far; entityBody holds the array they fill.
		/// </summary>
		int bodySize;
		object entityBody;
		int lastBodyIndex;
		NameValueCollection cookies;
		/// <summary>
		/// Set by a duplicate header, an unreadable Content-Length, a failed body copy or a status
		/// code that parses to 0; a bad response is dropped, not returned.
		/// </summary>
		bool isBadResponse;

		private ParamType paramType;
		string version;
		string statusCode;
		string statusDescription;
		string headerValue;
		string headerKey;
		NameValueCollection headers;

		#endregion

		#region Constructor

		/// <summary>
		/// Конструктор
		/// </summary>
		public HTTPResponseParser()
		{
			paramType = ParamType.Version;
			version = string.Empty;
			statusCode = string.Empty;
			statusDescription = string.Empty;
			headerValue = string.Empty;
			headerKey = string.Empty;
			headers = new NameValueCollection();
		}

		#endregion

		/// <summary>
		/// добавление пакета, декодирование и формирование HTTPResponse класса
		/// </summary>
		/// <param name="buffer">параметр пакета</param>
		/// <returns>параметр возмодного ответа</returns>
		public List<HTTPResponse> Add(byte[] buffer, int packetLen)
		{
			// Only the first packetLen bytes of the buffer are scanned.
			if (packetLen > buffer.Length)
			{
				throw new ArgumentOutOfRangeException(
					"PacketLength", packetLen, "Packet length is long");
			}

			List<HTTPResponse> responseList = new List<HTTPResponse>();
			int lastPos = 0;
			while (lastPos < packetLen)
			{
				switch (paramType)
				{
					//HTTP-see
					case ParamType.Version:
						if (buffer[lastPos] != ' ')
						{
							version += (char)buffer[lastPos++];
						}
						else
						{
							lastPos++;
							// A token without HTTP/1.1 is discarded and scanning stays in Version,
							// so the bytes up to the next space are tried as a version again.
							if (version.Contains("HTTP/1.1"))
							{
								paramType = ParamType.StatusCode;
							}
							else
							{
								version = string.Empty;
								break;
							}
						}
						break;
					//Code-see
					case ParamType.StatusCode:
						if (buffer[lastPos] != ' ')
						{
							statusCode += (char)buffer[lastPos++];
						}
						else
						{
							lastPos++;
							paramType = ParamType.StatusDescription;
						}
						break;
					//Description-see 
					case ParamType.StatusDescription:
						if (buffer[lastPos] == '\r')
						{
							lastPos++;
						}
						else if (buffer[lastPos] != '\n')
						{
							statusDescription += (char)buffer[lastPos++];
						}
						else
						{
							lastPos++;
							headerKey = string.Empty;
							paramType = ParamType.HeaderKey;
						}
						break;
					//headerkey	
					case ParamType.HeaderKey:
						// Header keys end at the first space and colons are dropped, so
						// "Content-Length: 12" yields key Content-Length and value 12. A line
						// break at the start of a key is the blank line that ends the headers.
						if (buffer[lastPos] == '\r')
						{
							lastPos++;
						}
						else if (buffer[lastPos] == '\n')
						{
							lastPos++;
							// With no Content-Length header the response has no body and ends at
							// the blank line.
							if (headers["Content-Length"] != null)
							{
								try
								{
									bodySize = Convert.ToInt32(headers["Content-Length"]);
									paramType = ParamType.Body;
								}
								catch (Exception error)
								{
									QuaneRen.Globals.Log.Write(error, this);
									paramType = ParamType.Eof;
									isBadResponse = true;
								}
							}
							else
							{
								paramType = ParamType.Eof;
							}
						}
						else if (buffer[lastPos] == ':')
						{
							lastPos++;
						}
						else if (buffer[lastPos] != ' ')
						{
							headerKey += (char)buffer[lastPos++];
						}
						else
						{
							lastPos++;
							headerValue = string.Empty;
							paramType = ParamType.HeaderValue;
						}
						break;
					//headerValue
					case ParamType.HeaderValue:
						if (buffer[lastPos] == '\r')
						{
							lastPos++;
						}
						else if (buffer[lastPos] != '\n')
						{
							headerValue += (char)buffer[lastPos++];
						}
						else
						{
							lastPos++;
							// A header name seen twice in one response marks the response bad
							// rather than adding a second value.
							if (headers[headerKey] == null)
							{
								headers.Add(headerKey, headerValue);
								if (headerKey == "Set-Cookie")
								{
									cookies = Parse(headerValue);
								}
							}
							else
							{
								isBadResponse = true;
							}
							headerKey = string.Empty;
							paramType = ParamType.HeaderKey;
						}
						break;
					//body
					case ParamType.Body:
						// Copies the smaller of the bytes left in the buffer array and the bytes
						// still owed. For example, with bodySize 10, 4 bytes already copied and 6
						// bytes left in the buffer, all 6 are taken and the body completes.
						int actualPacketLaneth = (buffer.Length - lastPos) < 
							(bodySize - lastBodyIndex) ?
							(buffer.Length - lastPos) : (bodySize - lastBodyIndex);

						byte[] entityBody = this.entityBody == null ? 
							new byte[bodySize] : (byte[])this.entityBody;
						try
						{
							Array.Copy(buffer, lastPos, 
								entityBody, lastBodyIndex, actualPacketLaneth);

							lastPos += actualPacketLaneth;
							lastBodyIndex += actualPacketLaneth;

							this.entityBody = entityBody;
							if (lastBodyIndex == bodySize)
							{
								paramType = ParamType.Eof;
							}
						}
						catch (Exception error)
						{
							QuaneRen.Globals.Log.Write(error, this);
							lastPos += actualPacketLaneth;
							paramType = ParamType.Eof;
							isBadResponse = true;
						}
						break;		
						// other .. 
					default:
						lastPos++;
						break;

				}

				if (paramType == ParamType.Eof)
				{
					try
					{
						int statusCode;
						// TryParse leaves 0 on failure, so a non-numeric status code marks the
						// response bad.
						int.TryParse(this.statusCode, out statusCode);
						if (statusCode == 0)
						{
							isBadResponse = true;
						}

						if (!isBadResponse)
						{
							HTTPResponse httpResponse =
								new HTTPResponse(statusCode, headers, cookies);
							httpResponse.EntityBody = entityBody == null ? null : (byte[])entityBody;
							httpResponse.Version = version.Replace("HTTP/", "");
							responseList.Add(httpResponse);
						}
					}
					catch (Exception error)
					{
						QuaneRen.Globals.Log.Write(error, this);
					}
					// The reset runs whether or not a response was built, so scanning resumes at
					// Version with the next byte.
					ResetState();
				}
			}

			return responseList;
		}

		/// <summary>
		/// ResetState
		/// </summary>
		public void ResetState()
		{
			paramType = ParamType.Version;
			version = string.Empty;
			statusCode = string.Empty;
			statusDescription = string.Empty;
			headerValue = string.Empty;
			headerKey = string.Empty;
			bodySize = 0;

			entityBody = null;
			lastBodyIndex = 0;

			isBadResponse = false;

			headers.Clear();
		}

		/// <summary>
		/// Parse cookie's.
		/// </summary>
		private static NameValueCollection Parse(string inputString)
		{
			NameValueCollection cookies = new NameValueCollection();

			char splitter1 = ';';
			char splitter2 = '=';

			List<string> keyValueList = new List<string>();

			// Splits on every ';' and keeps a piece only if it has a non-empty name before its
			// first '=', a non-empty value after it and no second '='. For example, "id=42;
			// path=/; HttpOnly" gives id=42 and path=/, both trimmed.
			int pos = inputString.IndexOf(splitter1);

			while (pos >= 0)
			{
				string pair = inputString.Substring(0, pos);
				inputString = inputString.Substring(pos + 1, inputString.Length - (pos + 1));
				keyValueList.Add(pair);
				pos = inputString.IndexOf(splitter1);
			}
			keyValueList.Add(inputString);

			foreach (string pair in keyValueList)
			{
				int pos2 = pair.IndexOf(splitter2);

				if (pos2 >= 1 && pos2 != pair.Length - 1)
				{
					string key = pair.Substring(0, pos2);
					string value = pair.Substring(pos2 + 1, pair.Length - (pos2 + 1));

					if (value.IndexOf(splitter2) == -1)
					{
						cookies.Add(key.Trim(), value.Trim());
					}
				}
			}
			return cookies;
		}

		private enum ParamType
		{
			Version = 1,
			StatusCode = 2,
			StatusDescription = 3,
			HeaderKey = 4,
			HeaderValue = 5,
			Body = 6,
			Eof = 7,
		}
	}
}
