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
	/// One form-encoded request. GetResponse sends it and returns the reply body, or an empty
	/// string when the request fails. When the environment variable GAME_SERVER is set (e.g.
	/// http://127.0.0.1:8642), the request goes to that base with the URL's path and query instead
	/// of the host named in the URL.
	/// </summary>
	public class MyWebRequest
	{
		private string m_Url;
		private string m_Method;
		private string m_Body;

		public MyWebRequest(string url, string method, string body)
		{
			m_Url = url;
			m_Method = method;
			m_Body = body;

			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			if(!string.IsNullOrEmpty(server))
			{
				m_Url = server.TrimEnd('/') + new Uri(url).PathAndQuery;
			}
		}

		public string GetResponse()
		{
			try
			{
				using(HttpClient client = new HttpClient())
				{
					HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(m_Method), m_Url);
					if(m_Method.ToUpper() != "GET")
					{
						request.Content = new StringContent(m_Body, Encoding.UTF8, "application/x-www-form-urlencoded");
					}
					HttpResponseMessage response = client.Send(request);
					response.EnsureSuccessStatusCode();
					return response.Content.ReadAsStringAsync().Result;
				}
			}
			catch(Exception e)
			{
				Debug.Log("MyWebRequest " + m_Url + " failed: " + e.Message);
				return string.Empty;
			}
		}
	}
}
