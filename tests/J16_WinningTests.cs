using System.IO;
using UnityEngine;
using Xunit;

public class J16_WinningTests : PruebaNivel {
	// The value of level n's node in a saved file.
	internal static string Nodo(string ruta, int nivel) {
		string xml = File.ReadAllText(ruta), nodo = "<nivel" + nivel + ">";
		// The node must be in the file; its value runs up to the next '<'.
		int i = xml.IndexOf(nodo) + nodo.Length;
		return xml.Substring(i, xml.IndexOf('<', i) - i);
	}

	// Plays level n (score 999 - 7 * 25 = 175 once its 1 s has passed), dies once if asked, and reaches the goal.
	void Ganar(int nivel, bool morir, int segundos = 1) {
		// With 1 s of level time, the time cost is used up before the goal: 999 - 824 = 175.
		Empezar(nivel, c => c.segundosIdealPasarselo = segundos);
		GameObject suelo = GameObject.Find("Suelo"), meta = GameObject.Find("Meta");
		Escenas.Contacto(personaje, meta); // not playing: no win
		Tocar("BotonPlay");
		if (morir) { // it leaves the ground, falls 10 units and lands: a death, back at the start after 1 s
			Host.Mensaje(personaje, "OnCollisionExit", new Collision { collider = suelo.collider });
			Escenas.Contacto(personaje, meta); // off the ground: no win
			// -16 is 10 below the ground at -6, more than the 7 units that kill.
			personaje.transform.position = new Vector3(-4, -16, 0);
			Escenas.UnFrame();
			Escenas.Contacto(personaje, suelo);
			Escenas.Contacto(personaje, meta); // dead: no win
			// 1.2 s passes the 1 s reset.
			Escenas.Esperar(1.2f);
			Tocar("BotonPlay");
		}
		Assert.False(config.nivelPasado);
		Escenas.Contacto(personaje, meta);
	}

	[Fact]
	public void J16_Winning() {
		ConfigEscenario.mordiguitosSalvados = 0;
		Ganar(7, true);
		Assert.True(config.scriptTimer.parar);
		Assert.False(personaje.constantForce.enabled);
		Assert.True(personaje.rigidbody.isKinematic);
		Assert.Equal("en_congratulations", GameObject.Find("Felicidades").guiTexture.texture.name);
		Assert.Equal("175", J15_ScoreTests.Cifras("CifraResumen"));
		Assert.Equal("075", J15_ScoreTests.Cifras("CifraMuerte")); // one death, one play again: 75 + 75
		Assert.Equal("075", J15_ScoreTests.Cifras("CifraPlay"));
		// 175 + 75 + 75 = 325.
		Assert.Equal("325", J15_ScoreTests.Cifras("CifraTotal"));
		Escenas.UnFrame();
		// The saved count moves from 0 to 1 a frame later.
		Assert.Equal("001", J15_ScoreTests.Cifras("CifraSalvados"));
		Assert.Equal("jaulaLiberada", GameObject.Find("Jaula").renderer.material.mainTexture.name);
		Assert.Equal("1", Nodo(Guardado("niveles.xml"), 8)); // the next level is open, the better score and the plays saved
		Assert.Equal("325", Nodo(Guardado("scores.xml"), 7));
		Assert.Equal("2", Nodo(Guardado("vecesPlay.xml"), 7));
		Assert.True(GameObject.Find("_GUI").guiTexture.enabled); // new record
		// After 3.9 s the game is at scene 8; 0.2 s later it is at the selection, scene 1.
		Escenas.Esperar(3.9f);
		Assert.Equal(8, Escenas.escena);
		Escenas.Esperar(0.2f);
		Assert.Equal(1, Escenas.escena); // the selection, on the next world's page
		Assert.Equal(1, InputManager.globalData[0]);

		// The stored score for level 1 is raised to 900 so that the new score is the worse one.
		File.WriteAllText(Guardado("scores.xml"), File.ReadAllText(Guardado("scores.xml")).Replace("<nivel1>0<", "<nivel1>900<"));
		Ganar(1, false); // 375, worse than the saved 900: left, no record
		Assert.Equal("375", J15_ScoreTests.Cifras("CifraTotal"));
		// 375 is below 900, so the file keeps 900.
		Assert.Equal("900", Nodo(Guardado("scores.xml"), 1));
		Assert.False(GameObject.Find("_GUI").guiTexture.enabled);
		Assert.Equal("jaulaLiberada", GameObject.Find("Jaula").renderer.material.mainTexture.name);
		Escenas.Esperar(4.1f);
		Assert.Equal(1, InputManager.globalData[0]);

		Ganar(28, false); // the last level: the final comic, then the selection
		Escenas.Esperar(3.1f);
		Assert.Equal("comicFinal", GameObject.Find("Escenario").guiTexture.texture.name);
		Escenas.Esperar(9.3f);
		// The comic runs to scene 29, then to the selection.
		Assert.Equal(29, Escenas.escena);
		Escenas.Esperar(0.2f);
		Assert.Equal(1, Escenas.escena);

		Application.platform = RuntimePlatform.Android; // on Android the progress is saved in the persistent data folder
		Ganar(2, false);
		// Winning level 2 opens level 3, saved in the persistent folder.
		Assert.Equal("1", Nodo(Application.persistentDataPath + "/niveles.xml", 3));
		Assert.Equal("375", Nodo(Application.persistentDataPath + "/scores.xml", 2));
		Assert.Empty(Host.errores);
	}
}
