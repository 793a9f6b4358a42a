// Stands in for the Unity engine's rendering side: the orthographic camera, meshes, renderers, materials,
// textures and Resources read from the Resources folder beside the binaries. Nothing is drawn.
using System;
using System.IO;

namespace UnityEngine
{
	/// <summary>An orthographic camera looking down the z axis.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 centre = transform.position;
			Vector3 origin = new Vector3(
				centre.x + (position.x - Screen.width * 0.5f) * UnitsPerPixel,
				centre.y + (position.y - Screen.height * 0.5f) * UnitsPerPixel,
				centre.z);
			return new Ray(origin);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 centre = transform.position;
			return new Vector3(
				(position.x - centre.x) / UnitsPerPixel + Screen.width * 0.5f,
				(position.y - centre.y) / UnitsPerPixel + Screen.height * 0.5f,
				position.z - centre.z);
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		public int[] triangles = new int[0];
	}

	public class MeshFilter : Component
	{
		Mesh _mesh;

		/// <summary>A new empty mesh is made on first read, as in Unity.</summary>
		public Mesh mesh {
			get { return _mesh ?? (_mesh = new Mesh()); }
			set { _mesh = value; }
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer {}

	public class Material : Object
	{
		public Texture mainTexture;

		public Material(string name) { this.name = name; }
	}

	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>Loads Resources/&lt;path&gt;.* beside the binaries: a .png as a Texture sized from its header,
		/// a .wav as an AudioClip, a .mat as a Material, else text (as an AnimationClip when that is asked
		/// for); null when no file is there.</summary>
		public static Object Load(string path, Type type = null)
		{
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			foreach (string file in Directory.GetFiles(dir, Path.GetFileName(full) + ".*")) {
				Object asset = Path.GetFileNameWithoutExtension(file) == Path.GetFileName(full) ? Read(file, type) : null;
				if (asset != null && (type == null || type.IsInstanceOfType(asset))) return asset;
			}
			return null;
		}

		public static void UnloadUnusedAssets() {}

		static Object Read(string file, Type type)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			switch (Path.GetExtension(file)) {
				case ".png":
					byte[] png = File.ReadAllBytes(file);
					return new Texture { name = name, width = BigEndian(png, 16), height = BigEndian(png, 20) };
				case ".wav":
					return new AudioClip { name = name };
				case ".mat":
					return new Material(name);
			}
			string text = File.ReadAllText(file);
			if (type == typeof(AnimationClip)) return new AnimationClip(name, text);
			return new TextAsset { name = name, text = text };
		}

		static int BigEndian(byte[] bytes, int at)
		{
			return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
		}
	}
}
