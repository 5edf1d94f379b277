// Stand-in for the Unity engine's components (UnityEngine: Camera, colliders, Physics, Rigidbody, renderers,
// GUI elements, audio, animation, particles, lights). No physics simulation and no pixels: state only,
// advanced with the frames where Unity runs it over time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour {
		public bool orthographic = true;
		public float orthographicSize = 5;
		public static Camera main {
			get { return Host.objetos.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.camera).FirstOrDefault(c => c != null && c.enabled); }
		}
		public static Camera mainCamera { get { return main; } }
		float Unidad { get { return orthographicSize * 2 / Screen.height; } }
		/// <summary>
		/// This stub always treats the camera as orthographic and unrotated. Unity instead uses the
		/// camera's projection and rotation.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * Unidad, c.y + (p.y - Screen.height / 2f) * Unidad, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / Unidad + Screen.width / 2f, (p.y - c.y) / Unidad + Screen.height / 2f, p.z - c.z);
		}
		/// <summary>
		/// Here the ray starts in the camera's own plane. In Unity it starts on the near clip
		/// plane.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward); }
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public class Collider : Component {
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody { get { return rigidbody; } }
		internal virtual Vector3 Centro { get { return Vector3.zero; } }
		internal virtual Vector3 Tamaño { get { return Vector3.one; } }
		// A point in its own rotated frame, and its box's corners there.
		internal Vector3 Local(Vector3 p) { return transform.rotation.inverse * (p - transform.position); }
		internal void Caja(out Vector3 lo, out Vector3 hi) {
			Vector3 s = transform.lossyScale, c = Vector3.Scale(Centro, s), m = Vector3.Scale(Tamaño, s) / 2;
			m = new Vector3(Math.Abs(m.x), Math.Abs(m.y), Math.Abs(m.z));
			lo = c - m; hi = c + m;
		}
		// The distance along the ray to this collider's box, or -1.
		internal float Corte(Ray ray) {
			Vector3 o = Local(ray.origin), d = transform.rotation.inverse * ray.direction, lo, hi;
			Caja(out lo, out hi);
			float tmin = 0, tmax = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(d[i]) < 1e-6f) { if (o[i] < lo[i] || o[i] > hi[i]) return -1; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2)); tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			// When the ray starts inside the box, this returns 0 and counts as a hit. Unity's
			// Raycast does not detect a collider that contains the ray's origin.
			return tmin <= tmax ? tmin : -1;
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center, size = Vector3.one;
		internal override Vector3 Centro { get { return center; } }
		internal override Vector3 Tamaño { get { return size; } }
	}

	public class SphereCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 Centro { get { return center; } }
		/// <summary>
		/// This stub tests a sphere as its bounding cube. Unity tests the sphere itself.
		/// </summary>
		internal override Vector3 Tamaño { get { return Vector3.one * radius * 2; } }
	}

	public class Collision {
		public Collider collider;
		public Vector3 relativeVelocity;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public static class Physics {
		static IEnumerable<Collider> Colliders() {
			return Host.objetos.Where(g => g.activeInHierarchy).SelectMany(g => g.componentes).OfType<Collider>().Where(c => c.enabled);
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			float mejor = distance;
			foreach (Collider c in Colliders()) {
				float t = c.Corte(ray);
				if (t >= 0 && t <= mejor) { mejor = t; hitInfo.collider = c; hitInfo.distance = t; hitInfo.point = ray.GetPoint(t); }
			}
			return hitInfo.collider != null;
		}
		/// <summary>
		/// This stub ignores the layer mask. Unity tests only colliders on the layers in the mask.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) { return Raycast(ray, out hitInfo, distance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(new Ray(origin, direction), out hitInfo, distance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, distance); }
		public static Collider[] OverlapSphere(Vector3 position, float radius) {
			return Colliders().Where(c => {
				Vector3 l = c.Local(position), lo, hi;
				c.Caja(out lo, out hi);
				Vector3 cerca = new Vector3(Mathf.Clamp(l.x, lo.x, hi.x), Mathf.Clamp(l.y, lo.y, hi.y), Mathf.Clamp(l.z, lo.z, hi.z));
				return (cerca - l).magnitude <= radius;
			}).ToArray();
		}
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	// Forces change the velocity by Unity's rules for the ForceMode; nothing moves by itself.
	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag;
		public bool isKinematic, useGravity = true;
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode) {
			if (isKinematic) return;
			switch (mode) {
				case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				default: velocity += force; break;
			}
		}
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddRelativeForce(Vector3 force) { AddForce(transform.rotation * force); }
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.rotation * force, mode); }
		public void AddRelativeForce(float x, float y, float z, ForceMode mode) { AddRelativeForce(new Vector3(x, y, z), mode); }
		/// <summary>
		/// This stub ignores the position. In Unity, a force applied off the centre of mass also
		/// adds torque.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) { AddForce(force, mode); }
		// Falls off linearly to nothing at the radius, as Unity's explosion force does.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) { AddExplosionForce(explosionForce, explosionPosition, explosionRadius, 0); }
		/// <summary>
		/// This stub ignores upwardsModifier. In Unity it shifts the explosion point downward,
		/// which lifts the object.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) {
			Vector3 d = transform.position - explosionPosition;
			if (d.magnitude > explosionRadius) return;
			AddForce(d.normalized * explosionForce * (1 - d.magnitude / explosionRadius), ForceMode.Force);
		}
	}

	public class HingeJoint : Component {
		public Rigidbody connectedBody;
	}

	public class ConstantForce : Behaviour {
		public Vector3 force;
	}

	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		Dictionary<string, Color> colores = new Dictionary<string, Color>();
		public Material() { }
		public Material(Material source) { color = source.color; mainTexture = source.mainTexture; mainTextureOffset = source.mainTextureOffset; colores = new Dictionary<string, Color>(source.colores); name = source.name; }
		internal Material Copia() { return new Material(this); }
		public void SetColor(string propertyName, Color c) { if (propertyName == "_Color") color = c; else colores[propertyName] = c; }
		public Color GetColor(string propertyName) { return propertyName == "_Color" ? color : colores.ContainsKey(propertyName) ? colores[propertyName] : Color.black; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { if (propertyName == "_MainTex") mainTextureOffset = offset; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class GUIElement : Behaviour {
		/// <summary>
		/// This stub always returns false here, including for GUIText. Unity tests the element's
		/// screen rectangle.
		/// </summary>
		public virtual bool HitTest(Vector3 screenPosition) { return false; }
	}

	// Its screen rectangle: transform.position in screen fractions, plus pixelInset (and localScale in screen fractions).
	public class GUITexture : GUIElement {
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public Rect GetScreenRect() {
			Vector3 p = transform.position, s = transform.localScale;
			float w = pixelInset.width + s.x * Screen.width, h = pixelInset.height + s.y * Screen.height;
			return new Rect(p.x * Screen.width - s.x * Screen.width / 2 + pixelInset.x, p.y * Screen.height - s.y * Screen.height / 2 + pixelInset.y, w, h);
		}
		public override bool HitTest(Vector3 screenPosition) { return gameObject.activeInHierarchy && GetScreenRect().Contains(screenPosition); }
	}

	public class GUIText : GUIElement {
		public string text = "";
		public Vector2 pixelOffset;
		public Material material = new Material();
	}

	public class AudioClip : Object {
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	// Plays its clip for the clip's length (time advances with the frames) unless it loops.
	public class AudioSource : Behaviour, IAvanzable {
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		public float volume = 1, time;
		public AudioClip ultimoOneShot;
		bool sonando, arrancado;
		public bool isPlaying { get { return sonando; } }
		public void Play() { sonando = clip != null; time = 0; }
		public void Stop() { sonando = false; time = 0; ultimoOneShot = null; }
		public void Pause() { sonando = false; }
		public void PlayOneShot(AudioClip clip) { ultimoOneShot = clip; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { ultimoOneShot = clip; }
		// Play On Awake: starts when its object first runs, before the scripts' Awake (a Stop there silences it).
		internal void Despertar() { if (!arrancado && (arrancado = true) && playOnAwake && enabled) Play(); }
		public void Avanzar(float segundos) {
			if (!arrancado) { Despertar(); return; }
			if (!sonando) return;
			time += segundos;
			if (time >= clip.length) { if (loop) time -= clip.length; else Stop(); }
		}
	}

	public sealed class AnimationEvent {
		public string functionName;
		public float time;
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationClip : Object {
		public float length;
		public WrapMode wrapMode;
		public List<AnimationEvent> eventos = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent evt) { eventos.Add(evt); }
	}

	// Plays its clip for the clip's length, sending the clip's events to the object when reached.
	public class Animation : Behaviour, IAvanzable {
		public AnimationClip clip;
		public List<AnimationClip> clips = new List<AnimationClip>();
		public bool playAutomatically = true;
		AnimationClip sonando;
		bool arrancada;
		float tiempo;
		public bool isPlaying { get { return sonando != null; } }
		public AnimationClip GetClip(string name) { return clips.Concat(new[] { clip }).FirstOrDefault(c => c != null && c.name == name); }
		public bool Play() { return Play(clip); }
		public bool Play(string animation) { return Play(GetClip(animation)); }
		bool Play(AnimationClip c) { sonando = c; tiempo = 0; return c != null; }
		public void Stop() { sonando = null; }
		public void Avanzar(float segundos) {
			if (!arrancada && (arrancada = true) && playAutomatically) Play();
			if (sonando == null || !enabled) return;
			AnimationClip c = sonando;
			float antes = tiempo;
			tiempo += segundos;
			foreach (AnimationEvent e in c.eventos.ToArray())
				if (e.time > antes - (antes == 0 ? 1e-4f : 0) && e.time <= tiempo) gameObject.SendMessage(e.functionName);
			if (tiempo >= c.length) { if (c.wrapMode == WrapMode.Loop) tiempo -= c.length; else if (sonando == c) sonando = null; }
		}
	}

	public struct Particle {
		public Vector3 position, velocity;
		public float energy, startEnergy, size;
		public Color color;
	}

	// Emitted particles lose energy with time and go when it runs out.
	public class ParticleEmitter : Component, IAvanzable {
		public bool emit = true, enabled = true;
		public float minEnergy = 1, maxEnergy = 1;
		public Particle[] particles = new Particle[0];
		public int particleCount { get { return particles.Length; } }
		public void Emit(int count) {
			List<Particle> l = particles.ToList();
			for (int i = 0; i < count; i++) {
				float e = Random.Range(minEnergy, maxEnergy);
				l.Add(new Particle { position = transform.position, energy = e, startEnergy = e, color = Color.white });
			}
			particles = l.ToArray();
		}
		public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color) {
			particles = particles.Concat(new[] { new Particle { position = pos, velocity = velocity, size = size, energy = energy, startEnergy = energy, color = color } }).ToArray();
		}
		public void Avanzar(float segundos) {
			particles = particles.Select(p => { p.energy -= segundos; p.position += p.velocity * segundos; return p; }).Where(p => p.energy > 0).ToArray();
		}
	}

	public class Light : Behaviour {
		public Color color = Color.white;
	}
}
