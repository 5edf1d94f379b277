// Stand-in for the Unity engine's runtime services (UnityEngine: Time, Input, Screen, Application, Debug, Resources, GUI, Social).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time {
		public static float time, deltaTime, timeScale = 1, fixedDeltaTime = 0.02f;
		public static int frameCount;
	}

	public enum KeyCode { None, Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	// The host sets the mouse and the keys; GetTouch(0) follows the mouse.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool botonPulsado;
		public static HashSet<KeyCode> teclasPulsadas = new HashSet<KeyCode>();
		static bool botonAntes;
		static HashSet<KeyCode> teclasAntes = new HashSet<KeyCode>(), teclasAhora = new HashSet<KeyCode>();
		static bool abajo, arriba;
		static Vector3 posicionAntes;
		static Touch toque;

		internal static void NuevoFrame() {
			abajo = botonPulsado && !botonAntes;
			arriba = !botonPulsado && botonAntes;
			botonAntes = botonPulsado;
			teclasAntes = teclasAhora;
			teclasAhora = new HashSet<KeyCode>(teclasPulsadas);
			toque.deltaPosition = abajo ? Vector2.zero : (Vector2)(mousePosition - posicionAntes);
			toque.position = mousePosition;
			toque.phase = abajo ? TouchPhase.Began : arriba ? TouchPhase.Ended : toque.deltaPosition != Vector2.zero ? TouchPhase.Moved : TouchPhase.Stationary;
			posicionAntes = mousePosition;
		}
		/// <summary>
		/// Only button 0 is read here, so the right and middle buttons always give false, unlike
		/// Unity.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && botonAntes; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && abajo; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && arriba; }
		public static bool GetKey(KeyCode key) { return teclasAhora.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return teclasAhora.Contains(key) && !teclasAntes.Contains(key); }
		public static bool GetKey(string name) { return GetKey(Tecla(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Tecla(name)); }
		/// <summary>
		/// Only these six names are known, and any other name throws, even one Unity accepts, such
		/// as a letter key.
		/// </summary>
		static KeyCode Tecla(string name) {
			switch (name) {
				case "escape": return KeyCode.Escape;
				case "space": return KeyCode.Space;
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
			}
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}
		public static int touchCount { get { return botonAntes || arriba ? 1 : 0; } }
		public static Touch GetTouch(int index) {
			if (index >= touchCount) throw new IndexOutOfRangeException("Index out of bounds.");
			return toque;
		}
	}

	public static class Screen {
		public static int width = 960, height = 640;
		public static bool fullScreen, showCursor = true;
		// As in Unity, the switch does not happen at once but when the current frame is finished.
		public static void SetResolution(int width, int height, bool fullscreen) { pedida = new[] { width, height }; fullScreen = fullscreen; }
		static int[] pedida;
		internal static void FinDeFrame() { if (pedida != null) { width = pedida[0]; height = pedida[1]; pedida = null; } }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }
	public enum SystemLanguage { Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Unknown }

	public static class Application {
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static RuntimePlatform platform = RuntimePlatform.IPhonePlayer;
		// As on the phone: <app folder>/<name>.app/Data, so the saved files land in <app folder>/Documents.
		public static string dataPath = AppContext.BaseDirectory.TrimEnd('/', '\\') + "/Game.app/Data";
		public static string persistentDataPath { get { return dataPath.Substring(0, dataPath.LastIndexOf("/")) + "/Documents"; } }
		public static int targetFrameRate = -1, loadedLevel, nivelPedido = -1;
		public static bool salido;
		/// <summary>
		/// No scene is loaded here; the index is only recorded. Quit below only sets a flag instead
		/// of closing the player.
		/// </summary>
		public static void LoadLevel(int index) { nivelPedido = index; loadedLevel = index; }
		public static void Quit() { salido = true; }
	}

	public static class Debug {
		public static bool mostrar;
		/// <summary>
		/// Messages reach the console only when mostrar is set, while Unity logs every message.
		/// </summary>
		public static void Log(object message) { if (mostrar) Console.WriteLine(message); }
	}

	public class TextAsset : Object {
		public string text;
	}

	public class Texture : Object {
		public int width = 1, height = 1;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	// Loads from Assets/Resources, copied beside the build: an image is a blank texture named after the file.
	public static class Resources {
		public static string carpeta = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static Object Load(string path) {
			string dir = Path.GetDirectoryName(Path.Combine(carpeta, path));
			if (!Directory.Exists(dir)) return null;
			foreach (string f in Directory.GetFiles(dir, Path.GetFileName(path) + ".*")) {
				string ext = Path.GetExtension(f).ToLowerInvariant();
				if (ext == ".xml" || ext == ".txt") return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(f) };
				if (ext == ".png" || ext == ".jpg") return new Texture2D(1, 1) { name = Path.GetFileName(path) };
			}
			return null;
		}
	}

	// Keeps what was drawn in the frame; no pixels are drawn.
	public static class GUI {
		public static int depth;
		public static List<string> dibujados = new List<string>();
		public static void DrawTexture(Rect position, Texture image) { dibujados.Add("texture " + (image == null ? "null" : image.name) + " " + position); }
		public static void Label(Rect position, string text) { dibujados.Add("label " + text + " " + position); }
	}

	public interface ILocalUser { void Authenticate(Action<bool> callback); bool authenticated { get; } }

	// No sign-in service here: every request is answered "not signed in".
	public static class Social {
		class UsuarioLocal : ILocalUser {
			public void Authenticate(Action<bool> callback) { callback(false); }
			public bool authenticated { get { return false; } }
		}
		public static ILocalUser localUser = new UsuarioLocal();
	}
}
