// Stand-in for the Unity player loop: the host (the example or a test) builds a scene in code,
// then runs frames; this class keeps the scene, sends the messages and runs the coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host {
		internal static List<GameObject> objetos = new List<GameObject>();
		internal static List<Coroutine> corrutinas = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> porDestruir = new List<KeyValuePair<Object, float>>();
		static float acumuladoFijo;
		static GameObject bajoRaton, pulsadoRaton;
		public static List<string> errores = new List<string>();
		// While the host builds a scene, new scripts wait for the first frame to wake, as a loaded scene's do.
		public static bool construyendo;

		// Empties the scene, as loading another scene does.
		public static void NuevaEscena() {
			foreach (GameObject g in objetos) g.destruido = true;
			objetos.Clear(); corrutinas.Clear(); porDestruir.Clear();
			bajoRaton = pulsadoRaton = null;
			acumuladoFijo = 0;
			Application.nivelPedido = -1;
		}

		public static GameObject[] Objetos() { return objetos.ToArray(); }

		// Takes an object and its children out of the running scene: a prefab to be instantiated.
		public static GameObject HacerPrefab(GameObject g) {
			g.esPrefab = true;
			foreach (GameObject h in Jerarquia(g)) objetos.Remove(h);
			return g;
		}

		public static void Frame(float segundos) {
			Time.frameCount++;
			Time.deltaTime = segundos * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.NuevoFrame();
			Iniciar();
			acumuladoFijo += Time.deltaTime;
			// Fixed steps here have no catch-up cap and leave Time.time at the frame's value.
			// Unity limits catch-up with Time.maximumDeltaTime and returns the fixed time from
			// Time.time inside FixedUpdate.
			while (acumuladoFijo >= Time.fixedDeltaTime) {
				acumuladoFijo -= Time.fixedDeltaTime;
				float dt = Time.deltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Enviar("FixedUpdate");
				Time.deltaTime = dt;
			}
			MensajesRaton();
			Enviar("Update");
			foreach (Coroutine c in corrutinas.ToArray())
				if (c.frame != Time.frameCount && (c.esperando == null ? Time.time + 1e-4f >= c.reanudar : c.esperando.terminada)) Avanzar(c);
			foreach (GameObject g in objetos.ToArray())
				if (g.activeInHierarchy) foreach (Component c in g.componentes.ToArray()) if (c is IAvanzable) ((IAvanzable)c).Avanzar(Time.deltaTime);
			Enviar("LateUpdate");
			GUI.dibujados.Clear();
			// In this stub OnGUI goes out once per frame. Unity calls it several times a frame,
			// once for each GUI event such as layout and repaint.
			Enviar("OnGUI");
			FinDeFrame();
		}

		public static void Frames(float segundos, float porFrame = 1 / 60f) {
			for (float t = 0; t < segundos - 1e-5f; t += porFrame) Frame(porFrame);
		}

		static IEnumerable<MonoBehaviour> Activos(bool iniciados) {
			foreach (GameObject g in objetos.ToArray())
				if (g.activeInHierarchy) foreach (Component c in g.componentes.ToArray()) {
					MonoBehaviour m = c as MonoBehaviour;
					if (m != null && !m.destruido && m.enabled && (!iniciados || m.iniciado) && g.activeInHierarchy) yield return m;
				}
		}

		/// <summary>
		/// Only Awake and Start are sent on wake-up. This stub never sends OnEnable or OnDisable,
		/// which Unity sends when a script or its object becomes active or inactive.
		/// </summary>
		static void Iniciar() {
			foreach (GameObject g in objetos.ToArray())
				if (g.activeInHierarchy) foreach (AudioSource a in g.componentes.OfType<AudioSource>()) a.Despertar();
			foreach (GameObject g in objetos.ToArray())
				if (g.activeInHierarchy) foreach (Component c in g.componentes.ToArray()) Despertar(c as MonoBehaviour);
			foreach (MonoBehaviour m in Activos(false).ToArray())
				if (!m.iniciado && !m.destruido) { m.iniciado = true; Llamar(m, "Start", null); }
		}

		static void Despertar(MonoBehaviour m) {
			if (m != null && !m.despierto) { m.despierto = true; Llamar(m, "Awake", null); }
		}

		static void Enviar(string mensaje) {
			foreach (MonoBehaviour m in Activos(true).ToArray()) if (!m.destruido && m.enabled) Llamar(m, mensaje, null);
		}

		// Sends a message to every script of an object, as the engine does for contacts and the mouse.
		public static void Mensaje(GameObject g, string mensaje, object valor) {
			if (g != null && g.activeInHierarchy) g.SendMessage(mensaje, valor);
		}

		static Dictionary<string, MethodInfo> metodos = new Dictionary<string, MethodInfo>();
		static MethodInfo Metodo(Type t, string nombre) {
			string clave = t.FullName + "." + nombre;
			MethodInfo m;
			if (metodos.TryGetValue(clave, out m)) return m;
			for (Type b = t; b != null && m == null; b = b.BaseType)
				m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == nombre && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
			return metodos[clave] = m;
		}

		// Calls a message method by name whatever its access; one that returns IEnumerator runs as a coroutine.
		internal static object Llamar(MonoBehaviour m, string nombre, object valor) {
			MethodInfo metodo = Metodo(m.GetType(), nombre);
			if (metodo == null) return null;
			object r = null;
			try {
				r = metodo.Invoke(m, metodo.GetParameters().Length == 0 ? null : new object[] { valor });
			} catch (TargetInvocationException e) {
				Error(m.GetType().Name + "." + nombre, e.InnerException);
			}
			if (r is IEnumerator) return IniciarCorrutina(m, (IEnumerator)r);
			return r;
		}

		static void Error(string donde, Exception e) {
			errores.Add(donde + ": " + e.Message);
			Console.Error.WriteLine("Exception in " + donde + ": " + e);
		}

		internal static Coroutine IniciarCorrutina(MonoBehaviour dueño, IEnumerator rutina) {
			Coroutine c = new Coroutine();
			c.dueño = dueño;
			c.pila.Push(rutina);
			corrutinas.Add(c);
			Avanzar(c);
			return c;
		}

		static void Avanzar(Coroutine c) {
			c.frame = Time.frameCount;
			c.esperando = null;
			c.reanudar = 0;
			while (c.pila.Count > 0) {
				if (c.dueño.destruido || !c.dueño.gameObject.activeInHierarchy) break;
				IEnumerator e = c.pila.Peek();
				bool sigue;
				try { sigue = e.MoveNext(); } catch (Exception ex) { Error(c.dueño.GetType().Name + " coroutine", ex); break; }
				if (!sigue) { c.pila.Pop(); continue; }
				object actual = e.Current;
				if (actual is IEnumerator) { c.pila.Push((IEnumerator)actual); continue; }
				if (actual is WaitForSeconds) c.reanudar = Time.time + ((WaitForSeconds)actual).segundos;
				else if (actual is Coroutine) c.esperando = (Coroutine)actual;
				else c.reanudar = Time.time + 1e-3f;
				return;
			}
			c.terminada = true;
			corrutinas.Remove(c);
		}

		/// <summary>
		/// Only enter, over, exit, down and up are sent. Unity also sends OnMouseDrag while the
		/// button is held and OnMouseUpAsButton on release over the pressed object.
		/// </summary>
		static void MensajesRaton() {
			GameObject bajo = null;
			foreach (GUIElement e in objetos.Where(g => g.activeInHierarchy).SelectMany(g => g.componentes).OfType<GUIElement>())
				if (e.enabled && e.HitTest(Input.mousePosition)) bajo = e.gameObject;
			if (bajo == null && Camera.main != null) {
				RaycastHit hit;
				if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) bajo = hit.collider.gameObject;
			}
			if (bajo != bajoRaton) {
				if (bajoRaton != null) Mensaje(bajoRaton, "OnMouseExit", null);
				if (bajo != null) Mensaje(bajo, "OnMouseEnter", null);
				bajoRaton = bajo;
			}
			if (bajo != null) Mensaje(bajo, "OnMouseOver", null);
			if (Input.GetMouseButtonDown(0) && bajo != null) { pulsadoRaton = bajo; Mensaje(bajo, "OnMouseDown", null); }
			if (Input.GetMouseButtonUp(0) && pulsadoRaton != null) { Mensaje(pulsadoRaton, "OnMouseUp", null); pulsadoRaton = null; }
		}

		internal static void Destruir(Object o, float t) {
			if (!ReferenceEquals(o, null)) porDestruir.Add(new KeyValuePair<Object, float>(o, Time.time + t));
		}

		static void FinDeFrame() {
			Screen.FinDeFrame();
			foreach (KeyValuePair<Object, float> d in porDestruir.ToArray()) {
				if (d.Value > Time.time + 1e-4f) continue;
				porDestruir.Remove(d);
				if (d.Key.destruido) continue;
				GameObject g = d.Key as GameObject;
				if (g != null) {
					foreach (GameObject h in Jerarquia(g)) {
						foreach (Component c in h.componentes.ToArray()) Quitar(c);
						h.destruido = true;
						objetos.Remove(h);
					}
					if (g.transform.padre != null) g.transform.padre.hijos.Remove(g.transform);
				} else Quitar((Component)d.Key);
			}
		}

		static void Quitar(Component c) {
			if (c is MonoBehaviour && ((MonoBehaviour)c).despierto) Llamar((MonoBehaviour)c, "OnDestroy", null);
			c.destruido = true;
			corrutinas.RemoveAll(x => x.dueño == c);
			if (!(c is Transform)) c.gameObject.componentes.Remove(c);
		}

		internal static List<GameObject> Jerarquia(GameObject g) {
			List<GameObject> lista = new List<GameObject> { g };
			foreach (Transform t in g.transform) lista.AddRange(Jerarquia(t.gameObject));
			return lista;
		}

		internal static Component NuevoComponente(GameObject g, Type tipo) {
			Component c = g.Añadir((Component)Activator.CreateInstance(tipo));
			if (g.activeInHierarchy && !construyendo) Despertar(c as MonoBehaviour);
			return c;
		}

		static Dictionary<string, Type> tipos;
		internal static Type BuscarTipo(string nombre) {
			if (tipos == null) {
				tipos = new Dictionary<string, Type>();
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
					try { foreach (Type t in a.GetTypes()) if (typeof(Component).IsAssignableFrom(t)) tipos[t.Name] = t; } catch (ReflectionTypeLoadException) { }
			}
			Type r;
			return tipos.TryGetValue(nombre, out r) ? r : null;
		}

		internal static bool EsDeTipo(Type t, string nombre) {
			for (; t != null; t = t.BaseType) if (t.Name == nombre) return true;
			return false;
		}

		// Instantiate: copies the hierarchy with its components' fields, and points references inside it at the copies.
		internal static Object Copiar(Object original, Vector3? posicion, Quaternion? rotacion) {
			GameObject raiz = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<object, object> mapa = new Dictionary<object, object>();
			GameObject copia = CopiarObjeto(raiz, null, mapa);
			copia.name = raiz.name + "(Clone)";
			if (posicion.HasValue) copia.transform.position = posicion.Value;
			if (rotacion.HasValue) copia.transform.rotation = rotacion.Value;
			foreach (KeyValuePair<object, object> par in mapa.ToArray())
				if (par.Value is Component) CopiarCampos((Component)par.Key, (Component)par.Value, mapa);
			foreach (GameObject h in Jerarquia(copia))
				if (h.activeInHierarchy) foreach (Component c in h.componentes.ToArray()) Despertar(c as MonoBehaviour);
			return (Object)mapa[original];
		}

		static GameObject CopiarObjeto(GameObject g, Transform padre, Dictionary<object, object> mapa) {
			GameObject n = new GameObject(g.name);
			n.tag = g.tag; n.layer = g.layer; n.activoPropio = g.activoPropio;
			mapa[g] = n;
			mapa[g.transform] = n.transform;
			n.transform.padre = padre;
			if (padre != null) padre.hijos.Add(n.transform);
			n.transform.localPosition = g.transform.localPosition;
			n.transform.localRotation = g.transform.localRotation;
			n.transform.localScale = g.transform.localScale;
			foreach (Component c in g.componentes) if (!(c is Transform)) mapa[c] = n.Añadir((Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform t in g.transform) CopiarObjeto(t.gameObject, n.transform, mapa);
			return n;
		}

		static void CopiarCampos(Component de, Component a, Dictionary<object, object> mapa) {
			if (de is Transform) return;
			bool motor = de.GetType().Assembly == typeof(Host).Assembly;
			for (Type t = de.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.Name == "despierto" || f.Name == "iniciado") continue;
					if (!motor && (f.IsDefined(typeof(NonSerializedAttribute), false) || !f.IsPublic && !f.IsDefined(typeof(SerializeField), true))) continue;
					f.SetValue(a, CopiarValor(f.GetValue(de), mapa));
				}
		}

		static object CopiarValor(object v, Dictionary<object, object> mapa) {
			object r;
			if (v != null && mapa.TryGetValue(v, out r)) return r;
			if (v is Material) return ((Material)v).Copia();
			Array arr = v as Array;
			if (arr != null) {
				Array n = (Array)arr.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(CopiarValor(n.GetValue(i), mapa), i);
				return n;
			}
			return v;
		}
	}

	public interface IAvanzable { void Avanzar(float segundos); }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
