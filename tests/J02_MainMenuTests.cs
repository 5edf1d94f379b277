/*
 * Checks the main menu for two languages and both sound settings. It also checks that taps away
 * from the play button and a drag open nothing. A return from a level, with the full version saved
 * as bought, must open the selection at the stored page.
 */
using UnityEngine;
using Xunit;

public class J02_MainMenuTests : PruebaMenu {
	[Fact]
	public void J2_MainMenu() {
		Application.systemLanguage = SystemLanguage.Spanish;
		Guardar("settings", "sonido", "0");
		Abrir();
		Assert.Single(Vistos("es_boton_jugar.png"));
		Assert.Equal(0, InputManager.globalData[2]);
		Assert.Equal(0, Camera.main.audio.volume);
		Assert.False(Camera.main.audio.isPlaying);
		// On a 960x640 screen the centred 256x128 button spans x 352 to 608 and 256 to 384 from
		// the top; each point here falls outside it (480,200 is 440 from the top).
		foreach (Vector2 p in new[] { new Vector2(100, 100), new Vector2(900, 600), new Vector2(480, 200), new Vector2(300, 320) }) {
			Escenas.Tocar(p.x, p.y);
			Escenas.Esperar(0.3f);
			Assert.Single(Vistos("es_boton_jugar.png"));
			Assert.Empty(Vistos("isla_pradera.png"));
		}
		Escenas.Arrastrar(600, 100, 300, 100);
		Assert.Empty(Vistos("isla_pradera.png"));
		Jugar();
		Assert.Empty(Vistos("es_boton_jugar.png"));
		Assert.Single(Vistos("isla_pradera.png"));
		Assert.Equal(7, Vistos("nivel_pradera.png").Length);
		Assert.Empty(Host.errores);

		Application.systemLanguage = SystemLanguage.English;
		Guardar("settings", "sonido", "1");
		Abrir();
		Assert.Single(Vistos("en_boton_jugar.png"));
		Assert.Equal(1, InputManager.globalData[2]);
		Assert.True(Camera.main.audio.isPlaying && Camera.main.audio.volume == 1);

		// Back from a level of world 2 (the full version bought): the selection opens at that page.
		Guardar("compras", "fullVersion", "1");
		// As after a level: the flag for a return, then the page that was open.
		InputManager.globalData[1] = 2;
		InputManager.globalData[0] = 1;
		Abrir();
		Escenas.Esperar(0.2f);
		Assert.Empty(Vistos("en_boton_jugar.png"));
		Assert.Equal(1, seleccion.paginaActual);
		Assert.Single(Vistos("isla_desierto.png"));
		Assert.Equal(7, Vistos("nivel_desierto.png").Length);
	}
}
