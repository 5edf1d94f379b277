// The rules the score and the win summary rest on: the score formula and its floor, the bonus steps and
// the 999 cap, and the zero score after the solution was shown.
using UnityEngine;
using Xunit;

public class ScoreRulesTests : PruebaNivel {
	[Fact]
	public void ScoreFormulaAndFloor() {
		Empezar(1, c => c.numPiezasHorizontales = 50); // 54 pieces: a level whose pieces cost more than 999
		// The timer is stopped so the time set below stays as given.
		config.scriptTimer.parar = true;
		config.scriptTimer.tiempo = 0;
		config.numPiezasHorizontalesActuales = 50;
		Escenas.UnFrame();
		Assert.Equal(0, config.score); // 999 - 1250, never below 0

		Empezar(); // 7 pieces: 999 - 7 * 25 = 824 points over the level's 60 s
		config.scriptTimer.parar = true;
		// seconds, pieces used (beams, upright beams, planks, springs), score
		foreach (int[] caso in new[] { new[] { 30, 1, 0, 0, 0, 562 }, new[] { 90, 1, 0, 0, 0, 150 }, new[] { 15, 2, 1, 0, 0, 718 }, new[] { 60, 3, 2, 1, 1, 0 } }) {
			config.scriptTimer.tiempo = caso[0];
			config.numPiezasHorizontalesActuales = caso[1]; config.numPiezasVerticalesActuales = caso[2];
			config.numPiezasMaderaHorizontalesActuales = caso[3]; config.numPiezasMuelleActuales = caso[4];
			Escenas.UnFrame();
			// Compared to 2 decimal places.
			Assert.Equal(caso[5], config.score, 2);
			// The digits shown are the score padded to three, e.g. 0 shows "000".
			Assert.Equal(caso[5].ToString("000"), J15_ScoreTests.Cifras("CifraScore"));
		}
		Assert.Empty(Host.errores);
	}

	void Ganar(int segundos, int muertes, int plays) {
		// The ideal time is set before the first frame.
		Empezar(1, c => c.segundosIdealPasarselo = segundos);
		Tocar("BotonPlay");
		// Set after the tap on Play, so these are the counts the win reads.
		config.numVecesMuerto = muertes;
		config.numVecesPlay = plays;
		// Touching the goal wins the level.
		Escenas.Contacto(personaje, GameObject.Find("Meta"));
	}

	[Theory]
	[InlineData(1, 0, 1, "100", "100", "375")] // score 175 after the level's 1 s, bonuses 100 less 25 each
	[InlineData(1, 1, 3, "075", "050", "300")]
	[InlineData(1, 3, 4, "025", "025", "225")]
	[InlineData(1, 4, 9, "000", "000", "175")] // never below 0
	[InlineData(1000, 0, 1, "100", "100", "999")] // 998 + 200: 999 at most
	public void BonusStepsAndCap(int segundos, int muertes, int plays, string muerte, string play, string total) {
		Ganar(segundos, muertes, plays);
		Assert.Equal(muerte, J15_ScoreTests.Cifras("CifraMuerte"));
		Assert.Equal(play, J15_ScoreTests.Cifras("CifraPlay"));
		Assert.Equal(total, J15_ScoreTests.Cifras("CifraTotal"));
		// The saved score is the total without padding, e.g. "075" would be saved as "75".
		Assert.Equal(int.Parse(total).ToString(), J16_WinningTests.Nodo(Guardado("scores.xml"), 1));
		Assert.Empty(Host.errores);
	}

	[Fact]
	public void SolutionScoresZero() {
		Empezar(1, c => c.segundosIdealPasarselo = 1000);
		Tocar("BotonPausa");
		Tocar("VerSolucion");
		Escenas.UnFrame(); // the release is read a frame later
		Assert.NotNull(GameObject.Find("Solucion"));
		Tocar("Solucion");
		// Enough time for the solution to be removed.
		Escenas.Esperar(0.05f);
		Assert.Null(GameObject.Find("Solucion"));
		Tocar("BotonPlay");
		Escenas.Contacto(personaje, GameObject.Find("Meta"));
		Assert.True(config.nivelPasado);
		Assert.Equal("000", J15_ScoreTests.Cifras("CifraTotal"));
		Assert.Equal("0", J16_WinningTests.Nodo(Guardado("scores.xml"), 1)); // nothing saved, no record
		Assert.Equal("1", J16_WinningTests.Nodo(Guardado("niveles.xml"), 2)); // the next level opens all the same
		// The _GUI texture is off after winning.
		Assert.False(GameObject.Find("_GUI").guiTexture.enabled);
		Assert.Empty(Host.errores);
	}
}
