/*
 * Runs scene 0 frame by frame and checks the intro's timeline. It covers the background appearing,
 * the bitten logo with its sound, the Presents fade-in and the swap to the second logo. It then
 * checks the intro music and a tap that shows Loading, shows an interstitial and asks for scene 1.
 * The second test never taps and expects the intro animation's end event to load the menu.
 */
using UnityEngine;
using Xunit;

public class J01_LogoIntroTests : Prueba {
	static Texture Textura(string objeto) { return GameObject.Find(objeto).guiTexture.texture; }

	[Fact]
	public void J1_LogoIntro() {
		Escenas.Cargar(0);
		AudioSource musica = Camera.main.audio;
		Assert.False(GameObject.Find("Fondo") != null);
		Escenas.Esperar(0.15f);
		Assert.True(GameObject.Find("Fondo") != null);
		Escenas.Esperar(1f);
		Assert.Equal("logoChilliMordido", Textura("LogoMordido").name);
		Assert.Equal("dornerex", musica.ultimoOneShot.name);
		float alfa = GameObject.Find("Presents").guiTexture.color.a;
		Escenas.Esperar(0.5f);
		Assert.True(GameObject.Find("Presents").guiTexture.color.a > alfa);
		Escenas.Esperar(2.1f);
		Assert.Null(GameObject.Find("Presents"));
		Assert.Null(GameObject.Find("LogoMordido"));
		Assert.Equal("logoZaltaNix", Textura("Logo").name);
		Assert.Equal(new Rect(0, 0, 960, 640), GameObject.Find("Logo").guiTexture.pixelInset);
		Escenas.Esperar(2.6f);
		Assert.Equal("musicaIntro", musica.ultimoOneShot.name);
		Assert.False(GameObject.Find("Logo").guiTexture.enabled);
		Assert.Equal(0, Escenas.escena);
		int anuncios = ChartBoostAndroid.calls.Count;
		Input.mousePosition = new Vector3(480, 320, 0);
		Input.botonPulsado = true;
		// Host.Frame instead of Tocar: the requested scene isn't loaded yet, so Loading and
		// nivelPedido can still be checked in scene 0.
		Host.Frame(Escenas.Frame);
		Assert.True(GameObject.Find("Loading") != null);
		Assert.Null(musica.ultimoOneShot);
		Assert.Equal("showInterstitial(null)", ChartBoostAndroid.calls[anuncios]);
		Assert.Equal(1, Application.nivelPedido);
	}

	[Fact]
	public void J1_IntroEndsByItsAnimation() {
		Escenas.Cargar(0);
		Escenas.Esperar(6.2f);
		Assert.Equal(0, Escenas.escena);
		Escenas.Esperar(20f);
		Assert.Equal(1, Escenas.escena);
	}
}
