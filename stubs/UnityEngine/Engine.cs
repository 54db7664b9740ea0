// Stand-in for the Unity engine's player loop: the host (the example, or a test) builds a scene in code
// and calls Engine.Frame once a frame. Not part of the engine's API; the scripts never call it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objetos = new List<GameObject>();
		internal static readonly List<Object> paraDestruir = new List<Object>();
		internal static readonly List<Coroutine> rotinas = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Exceptions the scripts threw; the engine logs them and goes on, as Unity does.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		/// <summary>A new scene: no objects, prefs, input or time left from before.</summary>
		public static void Reset()
		{
			foreach (var go in objetos.ToList()) go.Destroi();
			paraDestruir.Clear();
			rotinas.Clear();
			Errors.Clear();
			PlayerPrefs.DeleteAll();
			Time.Reinicia();
			Input.Reinicia();
			Screen.width = 1920;
			Screen.height = 1080;
			RenderSettings.Reinicia();
			Application.Reinicia();
			SceneManagement.SceneManager.loadedScenes.Clear();
			GUILayout.clicked.Clear();
			Advertisements.Advertisement.Reinicia();
		}

		/// <summary>
		/// One frame of deltaTime seconds: time advances first, then new components get Awake,
		/// OnEnable and Start; then FixedUpdate, Update, coroutines, LateUpdate, OnGUI, each active
		/// camera renders, and what was destroyed goes at the end of the frame.
		/// </summary>
		public static void Frame(float deltaTime = 0.02f)
		{
			Time.Avanca(deltaTime);
			var novos = Vivos().Where(mb => !mb.acordado).ToList();
			foreach (var mb in novos)
			{
				mb.acordado = true;
				Chama(mb, "Awake");
				if (mb.enabled && mb.gameObject.activeInHierarchy) Chama(mb, "OnEnable");
			}
			foreach (var mb in Vivos().Where(mb => mb.acordado && !mb.iniciado && mb.enabled).ToList())
			{
				mb.iniciado = true;
				Chama(mb, "Start");
			}
			if (Time.deltaTime > 0) Todos("FixedUpdate");
			Todos("Update");
			foreach (var co in rotinas.ToList())
			{
				if (!co.dono || !co.dono.gameObject.activeInHierarchy) { rotinas.Remove(co); continue; }
				if (co.quadroInicio == Time.frameCount || Time.time < co.esperaAte) continue;
				if (!co.Avanca()) rotinas.Remove(co);
			}
			Todos("LateUpdate");
			Todos("OnGUI");
			foreach (var cam in objetos.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<Camera>()).Where(c => c.enabled).ToList())
				cam.Render();
			Input.FimDoQuadro();
			foreach (var obj in paraDestruir.ToList()) Object.DestroyImmediate(obj);
			paraDestruir.Clear();
		}

		/// <summary>Steps frames of deltaTime until the given game time has passed.</summary>
		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			for (float t = 0; t < seconds; t += deltaTime) Frame(deltaTime);
		}

		/// <summary>What the physics does when a collider enters a trigger: both objects hear of it.</summary>
		public static void TriggerEnter(Collider trigger, Collider other) => Contato("OnTriggerEnter", trigger, other);
		public static void TriggerExit(Collider trigger, Collider other) => Contato("OnTriggerExit", trigger, other);

		static void Contato(string evento, Collider trigger, Collider other)
		{
			foreach (var (alvo, arg) in new[] { (trigger, other), (other, trigger) })
				foreach (var mb in alvo.GetComponents<MonoBehaviour>().Where(m => m.enabled))
					if (Metodo(mb.GetType(), evento, true) is MethodInfo m) Invoca(mb, m, new object[] { arg });
		}

		static IEnumerable<MonoBehaviour> Vivos() =>
			objetos.ToList().Where(go => go.activeInHierarchy).SelectMany(go => go.componentes.OfType<MonoBehaviour>().ToList());

		static void Todos(string evento)
		{
			foreach (var mb in Vivos().ToList())
				if (mb && mb.iniciado && mb.enabled && mb.gameObject.activeInHierarchy) Chama(mb, evento);
		}

		internal static void Chama(MonoBehaviour mb, string evento)
		{
			if (Metodo(mb.GetType(), evento, false) is MethodInfo m) Invoca(mb, m, null);
		}

		internal static void Invoca(object alvo, MethodInfo m, object[] args)
		{
			try
			{
				var r = m.Invoke(alvo, args);
				if (r is System.Collections.IEnumerator rotina && alvo is MonoBehaviour mb) mb.StartCoroutine(rotina);
			}
			catch (TargetInvocationException e) { Registra(e.InnerException); }
		}

		internal static void Registra(Exception e)
		{
			Errors.Add(e);
			Debug.LogError(e.GetType().Name + ": " + e.Message);
		}

		/// <summary>The script's own method of that name, any visibility, whatever assembly holds the script; comParametro allows one parameter.</summary>
		internal static MethodInfo Metodo(Type tipo, string nome, bool comParametro)
		{
			var chave = (tipo, nome + comParametro);
			if (metodos.TryGetValue(chave, out var m)) return m;
			for (var t = tipo; m == null && t != null && t != typeof(object) && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == nome && x.GetParameters().Length <= (comParametro ? 1 : 0));
			return metodos[chave] = m;
		}
	}
}
