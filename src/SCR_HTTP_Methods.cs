using UnityEngine;
using System;
using System.Net.Http;
using System.Text;

/// <summary>
/// Blocking web requests to the game's server scripts.
/// </summary>
public class SCR_HTTP_Methods
{
	/// <summary>
	/// One form-encoded request, sent when it is made (the body is written in the constructor, as
	/// with a request stream); GetResponse returns the reply body, or an empty string when the
	/// request failed. When the environment variable GAME_SERVER is set (e.g.
	/// http://127.0.0.1:8642), the request goes to that base with the URL's path and query instead
	/// of the host named in the URL.
	/// </summary>
	public class MyWebRequest
	{
		private string m_Url;
		private string m_Response = string.Empty;

		public MyWebRequest(string url, string method, string body)
		{
			m_Url = url;

			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			if(!string.IsNullOrEmpty(server))
			{
				m_Url = server.TrimEnd('/') + new Uri(url).PathAndQuery;
			}

			try
			{
				using(HttpClient client = new HttpClient())
				{
					HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(method), m_Url);
					if(method.ToUpper() != "GET")
					{
						request.Content = new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded");
					}
					HttpResponseMessage response = client.Send(request);
					response.EnsureSuccessStatusCode();
					m_Response = response.Content.ReadAsStringAsync().Result;
				}
			}
			catch(Exception e)
			{
				Debug.Log("MyWebRequest " + m_Url + " failed: " + e.Message);
			}
		}

		public string GetResponse()
		{
			return m_Response;
		}
	}
}
