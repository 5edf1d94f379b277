// Shared start of every test: the stand-in engine keeps global state, so each test begins from a fresh
// clock, input, application and save folder, and the tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Prueba : IDisposable {
	/// <summary>
	/// A folder of its own per test, so one test's saved files never reach another.
	/// </summary>
	protected string carpeta = Path.Combine(Path.GetTempPath(), "juego-" + Guid.NewGuid().ToString("N"));

	protected Prueba() {
		// Documents (see Guardado) sits beside Game.app under the same folder.
		Directory.CreateDirectory(carpeta + "/Game.app");
		Application.dataPath = carpeta + "/Game.app/Data";
		Application.platform = RuntimePlatform.IPhonePlayer;
		Application.systemLanguage = SystemLanguage.English;
		Application.salido = false;
		Time.time = 0; Time.timeScale = 1; Time.frameCount = 0;
		Input.mousePosition = Vector3.zero; Input.botonPulsado = false; Input.teclasPulsadas.Clear();
		Screen.width = 960; Screen.height = 640;
		// Three slots; SavedDataTests reads slot 2 as the sound setting.
		InputManager.globalData = new int[3];
		Host.errores.Clear();
		// Fixed seed, so random draws repeat from run to run.
		UnityEngine.Random.generador = new System.Random(1);
		Host.NuevaEscena();
		Host.Frame(0);
	}

	protected string Guardado(string fichero) { return carpeta + "/Documents/" + fichero; }

	public void Dispose() {
		Host.NuevaEscena();
		// A file still held open leaves the folder behind instead of failing the test.
		try { Directory.Delete(carpeta, true); } catch (IOException) { }
	}
}
