// Stand-in for the game's web server and ad sync server: answers what the scripts send and nothing
// else, keeping its state in memory. /clients/DBUpdate.php takes Action 16 (gift upload), 17 (gift
// redeem), 19 (registration), 21 (coupon opened) and 5 (click-through); /clients/ClientSync.php tells a
// client which ad files of a level to add and which of its files to delete, from the folder given at start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace Server
{
	public class GameServer : IDisposable
	{
		readonly HttpListener m_Listener = new HttpListener();
		readonly string m_AdsFolder;
		readonly Dictionary<string, string> m_Gifts = new Dictionary<string, string>();
		readonly object m_Lock = new object();

		/// Coupon texture name to the link the coupon opens.
		public readonly Dictionary<string, string> CouponLinks = new Dictionary<string, string>();
		/// Every form received, in order.
		public readonly List<Dictionary<string, string>> Received = new List<Dictionary<string, string>>();
		public readonly int Port;

		public GameServer(string adsFolder, int port)
		{
			m_AdsFolder = adsFolder;
			Port = port;
			m_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			m_Listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public string BaseUrl { get { return "http://127.0.0.1:" + Port; } }

		void Serve()
		{
			while (m_Listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = m_Listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
				Dictionary<string, string> form = Parse(body);
				string reply;
				lock (m_Lock)
				{
					Received.Add(form);
					reply = Answer(context.Request.Url.AbsolutePath, form);
				}
				byte[] bytes = Encoding.UTF8.GetBytes(reply ?? "");
				context.Response.StatusCode = reply == null ? 404 : 200;
				context.Response.OutputStream.Write(bytes, 0, reply == null ? 0 : bytes.Length);
				context.Response.Close();
			}
		}

		static Dictionary<string, string> Parse(string body)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			foreach (string pair in body.Split('&'))
			{
				int eq = pair.IndexOf('=');
				if (eq > 0)
					form[Uri.UnescapeDataString(pair.Substring(0, eq).Replace('+', ' '))] = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
			}
			return form;
		}

		static string Field(Dictionary<string, string> form, string key)
		{
			string v;
			return form.TryGetValue(key, out v) ? v : "";
		}

		string Answer(string path, Dictionary<string, string> form)
		{
			if (path == "/clients/ClientSync.php")
				return Sync(Field(form, "Level"), Field(form, "Images"));
			if (path != "/clients/DBUpdate.php")
				return null;
			switch (Field(form, "Action"))
			{
			case "16":
				if (Field(form, "Code") == "" || Field(form, "Name") == "")
					return "Failure";
				m_Gifts[Field(form, "Code")] = Field(form, "Name");
				return "Success";
			case "17":
				string weapon;
				if (m_Gifts.TryGetValue(Field(form, "Code"), out weapon) && weapon == Field(form, "Name"))
				{
					m_Gifts.Remove(Field(form, "Code"));
					return "Success";
				}
				return "Failure";
			case "19":
				return Field(form, "Name") != "" && Field(form, "EMail") != "" ? "Success" : "Failure";
			case "21":
				string link;
				return CouponLinks.TryGetValue(Field(form, "TextureName"), out link) ? link : "";
			case "5":
				return "Success";
			}
			return "Failure";
		}

		/// A level's ads are the files whose name starts with "L<level>" followed by no other digit.
		string Sync(string level, string images)
		{
			string[] offered = Directory.Exists(m_AdsFolder) ? Directory.GetFiles(m_AdsFolder).Select(Path.GetFileName).ToArray() : new string[0];
			HashSet<string> have = new HashSet<string>(images.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
			string prefix = "L" + level;
			IEnumerable<string> adds = offered.Where(f => f.StartsWith(prefix) && f.Length > prefix.Length && !char.IsDigit(f[prefix.Length]) && !have.Contains(f));
			IEnumerable<string> deletes = have.Where(f => !offered.Contains(f));
			return string.Join(",", adds) + ":" + string.Join(",", deletes);
		}

		public void Dispose()
		{
			m_Listener.Stop();
			m_Listener.Close();
		}
	}
}
