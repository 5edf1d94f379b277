using System.Linq;
using UnityEngine;
using Xunit;
using static Montaje;

public class J23_ScreenWidgetsTests : Prueba {
	static void Raton(float x, float y, bool pulsado = false) {
		Input.mousePosition = new Vector3(x, y, 0); Input.botonPulsado = pulsado;
		Host.Frame(1 / 60f);
	}

	[Fact]
	public void J23_ScreenWidgets() {
		Host.construyendo = true;
		GameObject flecha = Escenas.Objeto("Flecha", typeof(GUI_ArrowBaja));
		flecha.GetComponent<GUI_ArrowBaja>().gameO = flecha;
		GUITexture boton = Textura("Boton", new Rect(100, 100, 64, 64));
		GUI_Boton b = boton.gameObject.AddComponent<GUI_Boton>();
		b.texturaObjeto = boton; b.texturaOver = new Texture2D(1, 1) { name = "over" }; b.texturaOut = new Texture2D(1, 1) { name = "out" };
		GUI_barra barra = Textura("Barra", new Rect(0, 580, 960, 60)).gameObject.AddComponent<GUI_barra>();
		barra.texturaOnMouse = Textura("Resalte", new Rect());
		GUI_Texturas vida = Escenas.Objeto("Vida", typeof(GUI_Texturas)).GetComponent<GUI_Texturas>();
		// Negative numbers count from the far side. The x of -100 is drawn at 960 - 100 = 860, and
		// the height of -600 becomes 640 - 600 = 40, as the draw list shows below.
		vida.tex = new Texture2D(1, 1) { name = "vida" }; vida.x = -100; vida.y = 10; vida.size_x = 64; vida.size_y = -600;
		GUI_TextoBasico texto = Escenas.Objeto("Texto", typeof(GUI_TextoBasico)).GetComponent<GUI_TextoBasico>();
		// By the same rule, an x of -200 is drawn at 960 - 200 = 760.
		texto.texto = "Hola"; texto.x = -200; texto.size_x = 100; texto.size_y = 20;
		GameObject bocadillo = Escenas.Objeto("Bocadillo", typeof(GUIText), typeof(GUI_TextBocadillo));
		GameObject fps = Escenas.Objeto("FPS", typeof(GUIText), typeof(FPSContador)), fps2 = Escenas.Objeto("FPS2", typeof(GUIText), typeof(FPS_Counter));
		fps2.GetComponent<FPS_Counter>().label = fps2.guiText;
		GUITexture centro = Textura("Centro", new Rect(0, 0, 100, 50));
		centro.gameObject.AddComponent<PosicionDinamica>().tipoCentrado = 4;
		PosicionDinamica esquina = Escenas.Objeto("Esquina", typeof(GUIText), typeof(PosicionDinamica)).GetComponent<PosicionDinamica>();
		// With tipoCentrado 2 and a shift of -10, the text offset ends at 960 - 10 = 950 on x.
		esquina.tipoCentrado = 2; esquina.tipoTexto = true; esquina.desplazamientoX = -10;
		GUITexture[] herramientas = Enumerable.Range(0, 4).Select(i => Textura("Herramienta" + i, new Rect(860 + 30 * i, 100, 24, 24))).ToArray();
		GUIText[] numeros = Enumerable.Range(0, 3).Select(i => Escenas.Objeto("Numero" + i, typeof(GUIText)).guiText).ToArray();
		V2_GUI_RuedaHerramientas rueda = herramientas[0].gameObject.AddComponent<V2_GUI_RuedaHerramientas>();
		rueda.barraHorizontal = herramientas[0]; rueda.botonVigaHorizontal = herramientas[1]; rueda.botonVigaVertical = herramientas[2]; rueda.botonMadera = herramientas[3];
		rueda.textoNumVigaHorizontal = numeros[0]; rueda.textoNumVigaVertical = numeros[1]; rueda.textoNumMadera = numeros[2];
		Host.construyendo = false;

		// placed by the screen's size, drawn where negative numbers count from the far side
		Raton(0, 0);
		// On x the centred texture sits at (960 - 100) / 2 = 430.
		Assert.Equal(new Rect(430, 270, 100, 50), centro.pixelInset);
		Assert.Equal(new Vector2(950, 0), esquina.guiText.pixelOffset);
		Assert.Contains("texture vida (x:860, y:10, width:64, height:40)", GUI.dibujados);
		Assert.Contains("label Hola (x:760, y:0, width:100, height:20)", GUI.dibujados);
		Assert.Equal(Color.black, bocadillo.guiText.material.color);
		Assert.Equal(new Rect(0, 0, 960, 100), barra.texturaOnMouse.pixelInset);
		// the mouse over a button shows its over image, and its own again when it leaves; over the bar, the bar knows
		Raton(120, 120);
		Assert.Equal("over", boton.texture.name);
		Raton(500, 600);
		Assert.Equal("out", boton.texture.name);
		Assert.True(barra.encimaBarra);
		Raton(500, 300);
		Assert.False(barra.encimaBarra);
		// the arrow bobs up 13 fixed steps at 0.07 a second, then down as many; the frame counters count 60 a second
		float alto = 0, bajo = 1;
		for (int i = 0; i < 60; i++) {
			Host.Frame(1 / 60f);
			alto = Mathf.Max(alto, flecha.transform.position.y); bajo = Mathf.Min(bajo, flecha.transform.position.y);
		}
		Assert.Equal(0.0182f, alto, 4);
		Assert.Equal(0, bajo, 4);
		Assert.Equal(60, float.Parse(fps.guiText.text, System.Globalization.CultureInfo.CurrentCulture), 1);
		Assert.StartsWith("FPS =", fps2.guiText.text);
		// Substring(5) skips the "FPS =" prefix before the number is parsed.
		Assert.Equal(60, float.Parse(fps2.guiText.text.Substring(5)), 2);
		// the tool wheel slides out to the left at 30 px a frame, its tools shown, and back in hiding them
		Raton(870, 110, true);
		Raton(870, 110);
		Assert.True(herramientas[1].gameObject.activeSelf && numeros[0].gameObject.activeSelf);
		Host.Frames(0.5f);
		// The bar has moved 860 - 140 = 720 px to the left, and the first counter's offset follows
		// it by the same -720.
		Assert.Equal(140, rueda.barraHorizontal.pixelInset.x);
		Assert.Equal(new Vector2(-720, 0), numeros[0].pixelOffset);
		// The bar now spans 140 to 164, so this click lands on it again and closes the wheel.
		Raton(150, 110, true);
		Raton(150, 110);
		Host.Frames(0.5f);
		Assert.Equal(850, rueda.barraHorizontal.pixelInset.x);
		Assert.False(herramientas[1].gameObject.activeSelf || numeros[2].gameObject.activeSelf);
		// No widget logged an error at any point in the run.
		Assert.Empty(Host.errores);
	}
}
