// Stand-in for the Unity engine's services: Time, Input, Screen, PlayerPrefs (kept in memory),
// Application, Debug (to the console) and SceneManager (records the scene asked for). What the player or
// the platform would give, the host sets here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static int frameCount { get; private set; }
		static float _escala = 1;
		public static float timeScale { get => _escala; set => _escala = Math.Max(0, value); }

		internal static void Avanca(float dt)
		{
			frameCount++;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}

		internal static void Reinicia() { time = 0; deltaTime = 0; frameCount = 0; _escala = 1; }
	}

	public enum KeyCode { None, Escape, F, N, R, T, V, X, Z, RightArrow, LeftShift, RightShift, Mouse0, Mouse1 }

	/// <summary>Reads what the host sets; Down and Up are true in the frame the key changes.</summary>
	public static class Input
	{
		static HashSet<string> seguras = new HashSet<string>(), antes = new HashSet<string>();
		static readonly Dictionary<string, float> eixos = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		public static void SetKey(KeyCode key, bool held) => SetKey(key.ToString(), held);
		public static void SetKey(string name, bool held) { if (held) seguras.Add(name); else seguras.Remove(name); }
		public static void SetAxis(string axisName, float value) => eixos[axisName] = value;

		public static bool GetKey(KeyCode key) => GetKey(key.ToString());
		public static bool GetKey(string name) => seguras.Contains(name);
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString());
		public static bool GetKeyDown(string name) => seguras.Contains(name) && !antes.Contains(name);
		public static bool GetKeyUp(KeyCode key) => GetKeyUp(key.ToString());
		public static bool GetKeyUp(string name) => !seguras.Contains(name) && antes.Contains(name);
		public static bool GetButton(string buttonName) => GetKey(buttonName);
		public static float GetAxis(string axisName) => eixos.TryGetValue(axisName, out var v) ? v : 0;

		internal static void FimDoQuadro() => antes = new HashSet<string>(seguras);
		internal static void Reinicia() { seguras.Clear(); antes.Clear(); eixos.Clear(); mousePosition = Vector3.zero; }
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	/// <summary>Kept in memory for the run; a value is read back only as the type it was saved as.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> valores = new Dictionary<string, object>();
		public static void SetInt(string key, int value) => valores[key] = value;
		public static void SetFloat(string key, float value) => valores[key] = value;
		public static void SetString(string key, string value) => valores[key] = value;
		public static int GetInt(string key, int defaultValue = 0) => valores.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => valores.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => valores.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static bool HasKey(string key) => valores.ContainsKey(key);
		public static void DeleteAll() => valores.Clear();
	}

	/// <summary>Records what the scripts ask of the platform.</summary>
	public static class Application
	{
		public static bool quitRequested;
		public static string openedURL;
		public static void Quit() => quitRequested = true;
		public static void OpenURL(string url) => openedURL = url;
		internal static void Reinicia() { quitRequested = false; openedURL = null; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Loading a scene records its name and clears the objects that DontDestroyOnLoad does not keep.</summary>
	public static class SceneManager
	{
		public static readonly List<string> loadedScenes = new List<string>();

		public static void LoadScene(string sceneName)
		{
			loadedScenes.Add(sceneName);
			foreach (var go in Engine.objetos.ToArray())
				if (go.transform.parent == null && !go.persistente) go.Destroi();
		}
	}
}
