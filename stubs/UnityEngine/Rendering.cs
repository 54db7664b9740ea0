// Stand-in for the Unity engine's renderer, sound, particles, navigation, immediate-mode GUI and file
// loading: plain parts that hold what the scripts set (materials, textures, fog, volume, particle rates,
// line points) so the host can read it back. Nothing is drawn or played. WWW reads local files, and
// its texture is decoded by the StbImageSharp package.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageSharp;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class RenderTexture : Texture { }

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public Vector2 pivot;
		public float pixelsPerUnit;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
			new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit };
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Texture mainTexture;
		public Color color = Color.white;
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera tagged "MainCamera".</summary>
		public static Camera main => Engine.objetos.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

		/// <summary>OnPreRender and OnPostRender reach the enabled scripts on the camera.</summary>
		public void Render()
		{
			foreach (var mb in GetComponents<MonoBehaviour>().Where(m => m.enabled)) Engine.Chama(mb, "OnPreRender");
			foreach (var mb in GetComponents<MonoBehaviour>().Where(m => m.enabled)) Engine.Chama(mb, "OnPostRender");
		}
	}

	public enum FogMode { Linear = 1, Exponential, ExponentialSquared }

	public static class RenderSettings
	{
		public static bool fog;
		public static FogMode fogMode;
		public static float fogStartDistance, fogEndDistance;
		internal static void Reinicia() { fog = false; fogMode = FogMode.ExponentialSquared; fogStartDistance = 0; fogEndDistance = 300; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		float _volume = 1;
		public float pitch = 1;
		public readonly List<AudioClip> playedOneShots = new List<AudioClip>();

		/// <summary>Held within 0 to 1, as the engine does.</summary>
		public float volume { get => _volume; set => _volume = Mathf.Clamp01(value); }
		public void PlayOneShot(AudioClip clip) => playedOneShots.Add(clip);
	}

	public class ParticleSystem : Component
	{
		public float startSpeed = 5, emissionRate = 10;
		public Color startColor = Color.white;
	}

	public class LineRenderer : Component
	{
		Vector3[] pontos = new Vector3[0];
		public int positionCount => pontos.Length;
		public void SetVertexCount(int count) => Array.Resize(ref pontos, count);
		public void SetPosition(int index, Vector3 position) => pontos[index] = position;
		public Vector3 GetPosition(int index) => pontos[index];
	}

	public class NavMeshPath
	{
		public Vector3[] corners = new Vector3[0];
	}

	/// <summary>No navigation mesh here: a path runs straight from its start to its end.</summary>
	public static class NavMesh
	{
		public const int AllAreas = -1;
		public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
		{
			path.corners = new[] { sourcePosition, targetPosition };
			return true;
		}
	}

	public class GUIStyle { }

	public class GUISkin : Object
	{
		public GUIStyle GetStyle(string styleName) => new GUIStyle();
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);
		public static GUISkin skin = new GUISkin();

		/// <summary>Draws nothing: the window's function runs, as it would to lay out its contents.</summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			func(id);
			return clientRect;
		}
	}

	public static class GUILayout
	{
		/// <summary>Labels of buttons the host has clicked; each click is taken once.</summary>
		public static readonly HashSet<string> clicked = new HashSet<string>();
		public static void Space(float pixels) { }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void Label(string text) { }
		public static float HorizontalSlider(float value, float leftValue, float rightValue) => value;
		public static bool Button(string text) => clicked.Remove(text);
	}

	/// <summary>Reads a local file ("file://" followed by its path) at once.</summary>
	public class WWW
	{
		readonly byte[] dados = new byte[0];
		/// <summary>Null when the file was read, else why it could not be.</summary>
		public readonly string error;
		public WWW(string url)
		{
			string caminho = url.StartsWith("file://") ? url.Substring(7) : url;
			try { dados = File.ReadAllBytes(caminho); }
			catch (Exception e) { error = e.Message; }
		}

		public Texture2D texture
		{
			get
			{
				try
				{
					var img = ImageResult.FromMemory(dados, ColorComponents.RedGreenBlueAlpha);
					return new Texture2D(img.Width, img.Height);
				}
				catch (Exception) { return new Texture2D(8, 8); }
			}
		}
	}
}
