using System.Linq;
using UnityEngine;
using Xunit;

public class J15_ScoreTests : PruebaNivel {
	// The three digit images of a counter, as one string.
	internal static string Cifras(string nombre) {
		// The digits are the objects nombre0 to nombre2, read in that order.
		return string.Concat(Enumerable.Range(0, 3).Select(i => GameObject.Find(nombre + i).guiTexture.texture.name.Substring(3)));
	}

	[Fact]
	public void J15_Score() {
		ConfigEscenario.mordiguitosSalvados = 7;
		Empezar(1, c => c.segundosIdealPasarselo = 10); // 7 pieces: 999 - 7 * 25 = 824 points over 10 s
		Poner("BotonVigaHorizontal", 2, 1);
		Escenas.Esperar(4);
		int t = config.scriptTimer.tiempo;
		Assert.InRange(t, 4, 6);
		// 824 points over 10 s is 82.4 a second; the one beam placed costs 25.
		Assert.Equal(999 - t * 82.4f - 25, config.score, 2);
		Assert.Equal(((int)config.score).ToString("000"), Cifras("CifraScore"));
		Escenas.Esperar(8); // past the level's time, time costs no more
		// 999 - 824 - 25 = 150.
		Assert.Equal(150, config.score, 2);
		Assert.Equal("150", Cifras("CifraScore"));
		Assert.Equal("007", Cifras("CifraSalvados"));
		ConfigEscenario.mordiguitosSalvados = 1234;
		Escenas.UnFrame();
		// 1234 is held to 999.
		Assert.Equal("999", Cifras("CifraSalvados")); // 999 at most
		Assert.Empty(Host.errores);
	}
}
