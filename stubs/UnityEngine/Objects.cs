// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform): objects and components in a scene, found by name, tag and
// type, copied, destroyed and messaged the way the engine does it. The frame loop that drives them is
// in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destruido;
		string _nome = "";

		public virtual string name { get => _nome; set => _nome = value; }

		// A destroyed object compares equal to null, as in the engine.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destruido;
		public static bool operator ==(Object a, Object b)
		{
			bool aNulo = !a, bNulo = !b;
			return aNulo || bNulo ? aNulo && bNulo : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object obj ? this == obj : o == null && !this;
		public override int GetHashCode() => base.GetHashCode();

		public static T Instantiate<T>(T original) where T : Object
		{
			var go = original is Component c ? c.gameObject : original as GameObject;
			var mapa = new Dictionary<Object, Object>();
			var copia = GameObject.Copia(go, mapa);
			copia.name = go.name + "(Clone)";
			copia.transform.position = go.transform.position;
			copia.transform.rotation = go.transform.rotation;
			foreach (var comp in mapa.Values.OfType<Component>())
				Remapeia(comp, mapa);
			return (T)mapa[original];
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copia = Instantiate(original);
			Transform t = copia is Component c ? c.transform : (copia as GameObject).transform;
			t.position = position;
			t.rotation = rotation;
			return copia;
		}

		// References that point inside the copied hierarchy are pointed at the copies.
		static void Remapeia(Component comp, Dictionary<Object, Object> mapa)
		{
			// Only fields holding a single Object are redirected; Object references inside arrays
			// or lists still point at the original's objects, where the engine remaps those too.
			for (var tipo = comp.GetType(); tipo != typeof(Component); tipo = tipo.BaseType)
				foreach (var f in tipo.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(comp) is Object v && mapa.TryGetValue(v, out var novo))
						f.SetValue(comp, novo);
		}

		public static void Destroy(Object obj)
		{
			if (obj) Engine.paraDestruir.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			// Neither branch calls OnDisable or OnDestroy, which the engine calls on what it
			// destroys.
			if (obj is GameObject go) go.Destroi();
			else if (obj is Component c && c) { c.gameObject.componentes.Remove(c); c.destruido = true; }
		}

		public static void DontDestroyOnLoad(Object alvo)
		{
			var go = alvo is Component c ? c.gameObject : alvo as GameObject;
			go.transform.root.gameObject.persistente = true;
		}

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

		/// <summary>Only active objects are seen, as in the engine.</summary>
		public static Object FindObjectOfType(Type tipo)
		{
			foreach (var go in Engine.objetos.ToList())
				if (go.activeInHierarchy)
				{
					if (tipo.IsInstanceOfType(go)) return go;
					var c = go.componentes.FirstOrDefault(tipo.IsInstanceOfType);
					if (c) return c;
				}
			return null;
		}

		internal Object Clona() => (Object)MemberwiseClone();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> componentes = new List<Component>();
		internal bool ativo = true, persistente;
		/// <summary>
		/// Any string is taken as a tag here; the engine throws for a tag not defined in its tag
		/// list.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		/// <summary>A RectTransform among the types becomes the object's transform, as for UI objects.</summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			componentes.Add(transform);
			Engine.objetos.Add(this);
			foreach (var tipo in components)
				if (!typeof(Transform).IsAssignableFrom(tipo)) AddComponent(tipo);
		}

		public bool activeSelf => ativo;
		public bool activeInHierarchy => ativo && !destruido && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool valor)
		{
			// Deactivating calls no OnDisable here, unlike the engine.
			bool antes = activeInHierarchy;
			ativo = valor;
			if (!antes && activeInHierarchy)
				foreach (var mb in GetComponentsInChildren<MonoBehaviour>())
					if (mb.acordado && mb.enabled) Engine.Chama(mb, "OnEnable");
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type tipo)
		{
			// The new component gets Awake and OnEnable only at the next Engine.Frame; the engine
			// calls them inside AddComponent when the object is active.
			var c = (Component)Activator.CreateInstance(tipo, true);
			c.gameObject = this;
			Serializacao.Preenche(c);
			componentes.Add(c);
			return c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type tipo) => componentes.FirstOrDefault(c => tipo.IsInstanceOfType(c) && c);

		public T[] GetComponents<T>() => componentes.Where(c => c).OfType<T>().ToArray();
		/// <summary>
		/// Inactive children are searched here too; the engine's GetComponentInChildren and
		/// GetComponentsInChildren without includeInactive skip inactive objects.
		/// </summary>
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

		/// <summary>This object's and its descendants' components of that type, active or not.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			var lista = new List<T>();
			void Junta(GameObject go)
			{
				lista.AddRange(go.componentes.Where(c => c).OfType<T>());
				foreach (Transform filho in go.transform) Junta(filho.gameObject);
			}
			Junta(this);
			return lista.ToArray();
		}

		/// <summary>Finds an active object by name.</summary>
		public static GameObject Find(string name) =>
			Engine.objetos.FirstOrDefault(go => go.name == name && go.activeInHierarchy);

		/// <summary>
		/// An undefined tag gives an empty array here, where the engine throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Engine.objetos.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();

		/// <summary>
		/// Calls the method of that name, whatever its visibility, on every component of this active
		/// object, with the value where it takes a parameter; with no receiver it logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			bool recebeu = false;
			foreach (var c in componentes.ToList())
			{
				var m = Engine.Metodo(c.GetType(), methodName, true);
				if (m == null) continue;
				recebeu = true;
				var parametros = m.GetParameters();
				Engine.Invoca(c, m, parametros.Length == 0 ? null : new[] { Convert.ChangeType(value, parametros[0].ParameterType) });
			}
			if (!recebeu) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal void Destroi()
		{
			if (destruido) return;
			foreach (Transform filho in transform) filho.gameObject.Destroi();
			transform.parent?.filhos.Remove(transform);
			foreach (var c in componentes) c.destruido = true;
			destruido = true;
			Engine.objetos.Remove(this);
		}

		internal static GameObject Copia(GameObject orig, Dictionary<Object, Object> mapa)
		{
			var novo = new GameObject(orig.name, orig.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			novo.tag = orig.tag;
			novo.ativo = orig.ativo;
			mapa[orig] = novo;
			mapa[orig.transform] = novo.transform;
			novo.transform.localPosition = orig.transform.localPosition;
			novo.transform.localRotation = orig.transform.localRotation;
			novo.transform.localScale = orig.transform.localScale;
			foreach (var c in orig.componentes)
			{
				if (c is Transform) continue;
				// MemberwiseClone copies every field, private ones too, and the copy shares its
				// arrays and other reference fields with the original; the engine copies
				// serialized fields only and gives the copy its own arrays.
				var copia = (Component)c.Clona();
				copia.gameObject = novo;
				// The copy's Awake and OnEnable wait for the next Engine.Frame; the engine calls
				// them during Instantiate.
				if (copia is MonoBehaviour mb) { mb.acordado = false; mb.iniciado = false; }
				novo.componentes.Add(copia);
				mapa[c] = copia;
			}
			foreach (Transform filho in orig.transform)
			{
				var f = Copia(filho.gameObject, mapa).transform;
				f.paiInterno = novo.transform;
				novo.transform.filhos.Add(f);
			}
			return novo;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		bool _habilitado = true;
		public bool enabled
		{
			get => _habilitado;
			set
			{
				// Setting enabled to false calls no OnDisable here, unlike the engine.
				bool antes = _habilitado;
				_habilitado = value;
				if (!antes && value && this is MonoBehaviour mb && mb.acordado && gameObject.activeInHierarchy)
					Engine.Chama(mb, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool acordado, iniciado;

		/// <summary>Runs the routine up to its first yield now, and on from there each frame.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { rotina = routine, dono = this, quadroInicio = Time.frameCount };
			if (co.Avanca()) Engine.rotinas.Add(co);
			return co;
		}
	}

	public sealed class Coroutine
	{
		internal IEnumerator rotina;
		internal MonoBehaviour dono;
		internal int quadroInicio;
		internal float esperaAte;

		internal bool Avanca()
		{
			bool segue;
			try { segue = rotina.MoveNext(); }
			catch (Exception e) { Engine.Registra(e); return false; }
			// Only WaitForSeconds delays the routine; any other yielded value, a nested routine or
			// Coroutine included, resumes it next frame, where the engine waits for a nested
			// coroutine to finish.
			esperaAte = segue && rotina.Current is WaitForSeconds w ? Time.time + w.segundos : 0;
			return segue;
		}
	}

	public class YieldInstruction { }

	/// <summary>Waits game time: it does not end while Time.timeScale is 0.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float segundos;
		public WaitForSeconds(float seconds) { segundos = seconds; }
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform paiInterno;
		internal readonly List<Transform> filhos = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting the parent keeps the world pose, as in the engine.</summary>
		public Transform parent { get => paiInterno; set => SetParent(value); }
		public Transform root => paiInterno == null ? this : paiInterno.root;

		public void SetParent(Transform p)
		{
			// Only world position and rotation are kept; the engine also adjusts localScale to
			// keep the world scale.
			Vector3 pos = position;
			Quaternion rot = rotation;
			paiInterno?.filhos.Remove(this);
			paiInterno = p;
			p?.filhos.Add(this);
			position = pos;
			rotation = rot;
		}

		public Vector3 position
		{
			get => paiInterno == null ? localPosition : paiInterno.TransformPoint(localPosition);
			set => localPosition = paiInterno == null ? value : paiInterno.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => paiInterno == null ? localRotation : paiInterno.rotation * localRotation;
			set => localRotation = paiInterno == null ? value : Quaternion.Inverse(paiInterno.rotation) * value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
			return paiInterno == null ? local : paiInterno.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = paiInterno == null ? p : paiInterno.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRotation) * (local - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(eulers);
			else rotation = Quaternion.Euler(eulers) * rotation;
		}
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) => position += rotation * translation;

		public int childCount => filhos.Count;
		public Transform GetChild(int index) => filhos[index];
		public IEnumerator GetEnumerator() => filhos.ToList().GetEnumerator();
	}

	public class RectTransform : Transform { }

	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	/// <summary>
	/// What the engine's serializer leaves in a new component's fields: public and [SerializeField]
	/// arrays empty, strings empty, fields of a [Serializable] class type a new instance.
	/// </summary>
	static class Serializacao
	{
		internal static void Preenche(object obj, int nivel = 0)
		{
			if (nivel > 5) return;
			for (var tipo = obj.GetType(); tipo != null && tipo != typeof(Component); tipo = tipo.BaseType)
				foreach (var f in tipo.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(obj) != null) continue;
					var ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(obj, "");
					else if (ft.IsArray) f.SetValue(obj, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && ft.IsDefined(typeof(SerializableAttribute), false)
						&& ft.GetConstructor(Type.EmptyTypes) != null)
					{
						var v = Activator.CreateInstance(ft);
						Preenche(v, nivel + 1);
						f.SetValue(obj, v);
					}
				}
		}
	}
}
