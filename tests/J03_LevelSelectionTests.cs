/*
 * Checks that the first run copies the resource XMLs unchanged and that a saved score appears as
 * digit sprites. Locked levels must ignore taps, and a swipe must change the page only past a
 * threshold. The back button returns to the main menu, and level 1 loads scene 2 after a short
 * delay. The second test opens page 2 and expects its first level to load scene 16.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class J03_LevelSelectionTests : PruebaMenu {
	[Fact]
	public void J3_LevelSelection() {
		Abrir();
		foreach (string f in new[] { "niveles.xml", "scores.xml" })
			Assert.Equal(File.ReadAllText(Path.Combine(Resources.carpeta, f)), File.ReadAllText(Guardado(f)));
		Guardar("scores", "nivel1", "734");
		Abrir();
		Jugar();
		Assert.Equal(7, Vistos("nivel_pradera.png").Length);
		Assert.Single(Vistos("1.png"));
		Assert.Equal(6, Vistos("candado.png").Length);
		UISprite uno = Vistos("1.png")[0];
		// Score digits in the first level's column (x under 200), ordered left to right; each file
		// name's first character is the digit, so "7p.png", "3p.png", "4p.png" read "734".
		string cifras = string.Concat(Enumerable.Range(0, 10).SelectMany(i => Vistos(i + "p.png")).Where(s => s.position.x < 200).OrderBy(s => s.position.x).Select(s => s.filename[0]));
		Assert.Equal("734", cifras);

		Tocar(Vistos("candado.png")[0]);
		Escenas.Esperar(0.3f);
		Assert.Equal(1, Escenas.escena);
		float x = Vistos("isla_pradera.png")[0].position.x;
		// A 100-pixel swipe stays on the page and the island returns to its former x; 200 pixels
		// turns the page.
		Pasar(-100);
		Assert.Equal(0, seleccion.paginaActual);
		Assert.Equal(x, Vistos("isla_pradera.png")[0].position.x);
		Pasar(-200);
		Assert.Equal(1, seleccion.paginaActual);
		Assert.Empty(Vistos("nivel_pradera.png"));
		Pasar(200);
		Assert.Equal(0, seleccion.paginaActual);
		Assert.Equal(7, Vistos("nivel_pradera.png").Length);
		// Seven levels times three digits is 21; paging away and back must not leave extra digit
		// sprites (names like "7p.png" have six characters).
		Assert.Equal(21, GameObject.Find("UIToolkit").GetComponent<UIToolkit>().sprites.Count(s => s.filename.Length == 6 && s.filename.EndsWith("p.png"))); // 3 score digits a level, none left over

		Tocar(Vistos("boton_atras.png")[0]);
		Escenas.Esperar(0.2f);
		Assert.Single(Vistos("en_boton_jugar.png"));
		Assert.Empty(Vistos("nivel_pradera.png"));
		Assert.Empty(Vistos("1.png"));
		Jugar();
		Tocar(Vistos("1.png")[0]);
		Escenas.Esperar(0.05f);
		Assert.Equal(1, Escenas.escena);
		Escenas.Esperar(0.1f);
		// At 0.05 s the menu is still loaded, and by 0.15 s level 1 (scene 2) is, so the load
		// waits a little after the tap.
		Assert.Equal(2, Escenas.escena);
		Assert.Empty(Host.errores);
	}

	// Level 1 of page 2 (world 3) is level 15: scene 1 + 7 * 2 + 1.
	[Fact]
	public void J3_LevelOnPage2LoadsScene16() {
		Guardar("compras", "fullVersion", "1");
		Guardar("niveles", "nivel15", "1");
		InputManager.globalData[1] = 2;
		InputManager.globalData[0] = 2;
		Abrir();
		Escenas.Esperar(0.2f);
		Assert.Equal(7, Vistos("nivel_nevado.png").Length);
		Tocar(Vistos("1.png")[0]);
		Escenas.Esperar(0.2f);
		Assert.Equal(16, Escenas.escena);
		// The page stays stored, so returning from level 15 reopens page 2.
		Assert.Equal(2, InputManager.globalData[0]);
	}
}
