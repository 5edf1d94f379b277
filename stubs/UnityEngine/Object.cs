// Stand-in for the Unity engine's object model (UnityEngine: Object, GameObject, Component, Behaviour, MonoBehaviour).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object {
		internal bool destruido;
		public virtual string name { get; set; }
		public static bool operator ==(Object a, Object b) {
			bool an = ReferenceEquals(a, null) || a.destruido, bn = ReferenceEquals(b, null) || b.destruido;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o == null ? destruido : ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public static void Destroy(Object o) { Destroy(o, 0); }
		public static void Destroy(Object o, float t) { Host.Destruir(o, t); }
		public static Object Instantiate(Object original) { return Host.Copiar(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Copiar(original, position, rotation); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal List<Component> componentes = new List<Component>();
		internal bool activoPropio = true, esPrefab;
		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			Añadir(new Transform());
			Host.objetos.Add(this);
		}
		internal Component Añadir(Component c) { c.gameObject = this; componentes.Add(c); return c; }
		public Transform transform { get { return (Transform)componentes[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activoPropio; } }
		public bool activeInHierarchy {
			get { return activoPropio && !esPrefab && !destruido && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { activoPropio = value; } }
		/// <summary>
		/// Only the flag changes here. Unity also sends OnEnable or OnDisable to scripts whose
		/// active state changes.
		/// </summary>
		public void SetActive(bool value) { activoPropio = value; }
		public void SetActiveRecursively(bool state) {
			activoPropio = state;
			foreach (Transform t in transform) t.gameObject.SetActiveRecursively(state);
		}

		public Component GetComponent(Type type) { return componentes.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destruido); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type) { return componentes.FirstOrDefault(c => Host.EsDeTipo(c.GetType(), type) && !c.destruido); }
		public Component[] GetComponents(Type type) { return componentes.Where(c => type.IsInstanceOfType(c) && !c.destruido).ToArray(); }
		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) {
			List<Component> lista = new List<Component>();
			if (includeInactive || activeInHierarchy) lista.AddRange(GetComponents(type));
			foreach (Transform t in transform) lista.AddRange(t.gameObject.GetComponentsInChildren(type, includeInactive));
			return lista.ToArray();
		}
		public Component AddComponent(Type type) { return Host.NuevoComponente(this, type); }
		public Component AddComponent(string className) { return AddComponent(Host.BuscarTipo(className)); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		/// <summary>
		/// The options are ignored, and nothing is reported when no script has the method. Unity
		/// logs an error under RequireReceiver in that case.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			foreach (Component c in componentes.ToArray())
				if (c is MonoBehaviour && !c.destruido) Host.Llamar((MonoBehaviour)c, methodName, value);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ConstantForce constantForce { get { return GetComponent<ConstantForce>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		public static GameObject Find(string name) { return Host.objetos.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public ConstantForce constantForce { get { return gameObject.constantForce; } }
		public Animation animation { get { return gameObject.animation; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
		public Light light { get { return gameObject.light; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return gameObject.GetComponentsInChildren(type, includeInactive); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field in this stub, so setting it sends nothing. In Unity, changing enabled
		/// sends OnEnable or OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool despierto, iniciado;
		public bool useGUILayout = true;
		public Coroutine StartCoroutine(IEnumerator routine) { return Host.IniciarCorrutina(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction {
		internal float segundos;
		public WaitForSeconds(float seconds) { segundos = seconds; }
	}

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour dueño;
		internal Stack<IEnumerator> pila = new Stack<IEnumerator>();
		internal float reanudar;
		internal Coroutine esperando;
		internal int frame;
		internal bool terminada;
	}
}
