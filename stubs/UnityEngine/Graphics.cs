// Stand-in for the Unity engine: textures, materials, renderers, cameras, GUI elements and WWW. Nothing is drawn:
// each element holds its values, and the host prints what is visible.
using System;
using System.IO;
using System.IO.Compression;
using System.Net.Http;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, ARGB4444, RGB24, RGBA32, ARGB32 }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class Texture : Object
	{
		internal int m_Width = 1;
		internal int m_Height = 1;

		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
	}

	/// Keeps a pixel array; LoadImage keeps the bytes and reads a PNG's size. Missing art is a blank texture.
	public class Texture2D : Texture
	{
		Color[] m_Pixels;
		byte[] m_Bytes;

		public Texture2D(int width, int height)
		{
			m_Width = width;
			m_Height = height;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		Color[] Pixels
		{
			get
			{
				if (m_Pixels == null || m_Pixels.Length != m_Width * m_Height)
					m_Pixels = new Color[m_Width * m_Height];
				return m_Pixels;
			}
		}

		public Color[] GetPixels() { return (Color[])Pixels.Clone(); }
		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < m_Width && y < m_Height)
				Pixels[y * m_Width + x] = color;
		}

		public void SetPixels(Color[] colors) { SetPixels(0, 0, m_Width, m_Height, colors); }

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					if (j * blockWidth + i < colors.Length)
						SetPixel(x + i, y + j, colors[j * blockWidth + i]);
		}

		public void Apply() { }

		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length == 0)
				return false;
			m_Bytes = data;
			m_Pixels = null;
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G')
			{
				m_Width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				m_Height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			}
			else
			{
				m_Width = 8;
				m_Height = 8;
			}
			return true;
		}

		/// The loaded bytes if any, else the pixels as an RGBA PNG.
		public byte[] EncodeToPNG()
		{
			if (m_Bytes != null)
				return m_Bytes;
			MemoryStream raw = new MemoryStream();
			Color[] px = Pixels;
			for (int y = m_Height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < m_Width; x++)
				{
					Color c = px[y * m_Width + x];
					raw.WriteByte((byte)(Mathf.Clamp01(c.r) * 255));
					raw.WriteByte((byte)(Mathf.Clamp01(c.g) * 255));
					raw.WriteByte((byte)(Mathf.Clamp01(c.b) * 255));
					raw.WriteByte((byte)(Mathf.Clamp01(c.a) * 255));
				}
			}
			MemoryStream z = new MemoryStream();
			using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Fastest, true))
				raw.WriteTo(zs);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
			byte[] ihdr = new byte[13];
			BigEndian(ihdr, 0, m_Width);
			BigEndian(ihdr, 4, m_Height);
			ihdr[8] = 8;
			ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] len = new byte[4];
			BigEndian(len, 0, data.Length);
			s.Write(len, 0, 4);
			byte[] body = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++)
				body[i] = (byte)type[i];
			Array.Copy(data, 0, body, 4, data.Length);
			s.Write(body, 0, body.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			byte[] c = new byte[4];
			BigEndian(c, 0, (int)~crc);
			s.Write(c, 0, 4);
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Shader shader;

		public Material() { }
		public Material(Material source)
		{
			color = source.color;
			mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale;
			shader = source.shader;
			name = source.name;
		}
	}

	public class Font : Object
	{
		public Material material = new Material();
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material m_Material;

		public Material material
		{
			get
			{
				if (m_Material == null)
					m_Material = new Material();
				return m_Material;
			}
			set { m_Material = value; }
		}

		internal override Component CloneEngineState()
		{
			Renderer r = (Renderer)MemberwiseClone();
			if (m_Material != null)
				r.m_Material = new Material(m_Material);
			return r;
		}
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer { }

	public class Light : Behaviour { }

	public class ParticleSystem : Component
	{
		public void Play() { }
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public Texture texture;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Font font;
		public FontStyle fontStyle;
		public Material material = new Material();
		public Vector2 pixelOffset;

		internal override Component CloneEngineState()
		{
			GUIText t = (GUIText)MemberwiseClone();
			t.material = new Material(material);
			return t;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// The first enabled camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in World.s_Objects)
				{
					if (go.m_Destroyed || go.tag != "MainCamera" || !go.activeInHierarchy)
						continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled)
						return c;
				}
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float nx = position.x / Screen.width * 2f - 1f;
			float ny = position.y / Screen.height * 2f - 1f;
			Vector3 dir = transform.forward + transform.right * (nx * tan * Aspect) + transform.up * (ny * tan);
			return new Ray(transform.position, dir);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float tan = Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 local = transform.InverseTransformDirection(position - transform.position);
			if (Math.Abs(local.z) < 1e-6f)
				local.z = 1e-6f;
			float nx = local.x / (local.z * tan * Aspect);
			float ny = local.y / (local.z * tan);
			return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, local.z);
		}
	}

	/// file:// paths are read; other URLs are fetched. Either way the request is done when the constructor returns.
	public class WWW
	{
		byte[] m_Bytes = new byte[0];
		string m_Error;

		static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public WWW(string url)
		{
			try
			{
				if (url.StartsWith("file://"))
					m_Bytes = File.ReadAllBytes(url.Substring("file://".Length));
				else if (url.StartsWith("http://") || url.StartsWith("https://"))
				{
					HttpResponseMessage reply = s_Client.GetAsync(url).GetAwaiter().GetResult();
					m_Bytes = reply.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
					if (!reply.IsSuccessStatusCode)
						m_Error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
				}
				else
					m_Bytes = File.ReadAllBytes(url);
			}
			catch (Exception e)
			{
				m_Error = e.Message;
			}
		}

		public bool isDone { get { return true; } }
		public string error { get { return m_Error; } }
		public byte[] bytes { get { return m_Bytes; } }

		public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(m_Bytes); }
	}
}
