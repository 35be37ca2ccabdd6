// Stand-in for Unity's cameras and renderers (engine not available here): Camera with a real orthographic or perspective projection; Renderer, Mesh, Material and Texture hold their values, nothing is drawn.
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public int cullingMask = -1;
		Rect _rect = new Rect(0f, 0f, 1f, 1f);

		/// <summary>The first enabled camera tagged MainCamera on an active object.</summary>
		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera"); } }

		/// <summary>The viewport in pixels; kept as parts of the screen, like Unity's rect.</summary>
		public Rect pixelRect
		{
			get { return new Rect(_rect.x * Screen.width, _rect.y * Screen.height, _rect.width * Screen.width, _rect.height * Screen.height); }
			set { _rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}
		public int pixelWidth { get { return (int)pixelRect.width; } }
		public int pixelHeight { get { return (int)pixelRect.height; } }

		// Half the view's height at a distance along the view.
		float HalfHeight(float distance) { return orthographic ? orthographicSize : distance * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }

		/// <summary>A pixel position and a distance in front of the camera (z) to the world.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Rect r = pixelRect;
			float k = HalfHeight(position.z) / (r.height * 0.5f);
			var local = new Vector3((position.x - r.center.x) * k, (position.y - r.center.y) * k, position.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Rect r = pixelRect;
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float k = (r.height * 0.5f) / HalfHeight(local.z);
			return new Vector3(r.center.x + local.x * k, r.center.y + local.y * k, local.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return ScreenToWorldPoint(new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z));
		}
		/// <summary>From the near plane, along the view (orthographic) or away from the camera (perspective).</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(near, orthographic ? transform.forward : (near - transform.position).normalized);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public bool castShadows = true;
		public bool useLightProbes;
		Material _material;

		public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }

		/// <summary>The mesh's box in world space (empty, at the object's position, when it has no mesh).</summary>
		public Bounds bounds
		{
			get
			{
				Vector3[] v = GetComponent<MeshFilter>()?.mesh.vertices;
				if (v == null || v.Length == 0) return new Bounds(transform.position, Vector3.zero);
				var b = new Bounds(transform.TransformPoint(v[0]), Vector3.zero);
				foreach (Vector3 p in v) b.Encapsulate(transform.TransformPoint(p));
				return b;
			}
		}
	}

	public sealed class LineRenderer : Renderer
	{
		internal Vector3[] _positions = new Vector3[0];
		internal float _startWidth = 1f, _endWidth = 1f;
		internal Color _startColor = Color.white, _endColor = Color.white;
		public bool useWorldSpace = true;

		public void SetVertexCount(int count) { System.Array.Resize(ref _positions, count); }
		public void SetPosition(int index, Vector3 position) { _positions[index] = position; }
		public void SetWidth(float start, float end) { _startWidth = start; _endWidth = end; }
		public void SetColors(Color start, Color end) { _startColor = start; _endColor = end; }
	}

	public sealed class MeshFilter : Component
	{
		Mesh _mesh;
		public Mesh mesh { get { return _mesh ?? (_mesh = new Mesh()); } set { _mesh = value; } }
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		readonly Color32[] _pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			_pixels = new Color32[width * height];
		}

		/// <summary>Nothing is drawn: the pixels read from the screen stay blank.</summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }

		/// <summary>The pixels as a PNG file (8-bit RGBA, rows unfiltered, top row first).</summary>
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
				for (int y = height - 1; y >= 0; y--)
				{
					z.WriteByte(0);
					for (int x = 0; x < width; x++)
					{
						Color32 c = _pixels[y * width + x];
						z.Write(new[] { c.r, c.g, c.b, c.a }, 0, 4);
					}
				}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var header = new MemoryStream();
			Write32(header, (uint)width);
			Write32(header, (uint)height);
			header.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
			Chunk(png, "IHDR", header.ToArray());
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = Encoding.ASCII.GetBytes(type);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in head.Concat(data))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
			}
			Write32(s, (uint)data.Length);
			s.Write(head, 0, 4);
			s.Write(data, 0, data.Length);
			Write32(s, ~crc);
		}
		static void Write32(Stream s, uint v) { s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4); }
	}
}
