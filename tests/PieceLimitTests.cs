// The rules J8 to J10 rest on: each tool makes at most the level's count of its pieces, deleting gives a
// piece back, and a tool with none in the level is hidden.
using UnityEngine;
using Xunit;

public class PieceLimitTests : PruebaNivel {
	/// <summary>
	/// Each row gives the tool's button name, its index in valoresBotonesGUI, the level's count of
	/// that piece and the counter object that shows what is left.
	/// </summary>
	[Theory]
	[InlineData("BotonVigaHorizontal", 3, 3, "NumPieza1")]
	[InlineData("BotonVigaVertical", 4, 2, "NumPieza3")]
	[InlineData("BotonMadera", 5, 1, "NumPieza5")]
	[InlineData("BotonMuelle", 6, 1, "NumPieza7")]
	public void AToolMakesAtMostItsCount(string herramienta, int boton, int cantidad, string contador) {
		Empezar();
		// Places the pieces 5 units apart on y 0. For a count of 3 they go at x -6, -1 and 4.
		for (int i = 0; i < cantidad; i++) Poner(herramienta, -6 + 5 * i, 0);
		Assert.Equal(cantidad, crear.objetosCreados.Count);
		Assert.Equal("num0", GameObject.Find(contador).guiTexture.texture.name);
		Tocar(herramienta);
		Assert.False(crear.valoresBotonesGUI[boton]);
		// Both a tap on the tool followed by a tap on the level and a drag from the tool must
		// leave the number of pieces unchanged.
		Tocar(6, 5);
		Arrastrar(Pixel(herramienta), Pixel(6, 5));
		Escenas.UnFrame();
		Assert.False(crear.creandoPieza);
		Assert.Equal(cantidad, crear.objetosCreados.Count);
	}

	[Fact]
	public void ADeletedPieceGoesBackToItsTool() {
		Empezar();
		Poner("BotonMadera", 0, 0);
		Poner("BotonMuelle", 5, 0);
		Tocar("BotonDelete");
		Tocar(0, 0);
		Tocar("BotonDelete");
		Tocar(5, 0);
		Escenas.UnFrame();
		Assert.Equal(0, config.numPiezasMaderaHorizontalesActuales);
		Assert.Equal(0, config.numPiezasMuelleActuales);
		Assert.Equal("num1", GameObject.Find("NumPieza5").guiTexture.texture.name);
		Assert.Equal("num1", GameObject.Find("NumPieza7").guiTexture.texture.name);
		// The spring that was freed can be made again.
		Assert.NotNull(Crear("BotonMuelle", 3, 3));
	}

	[Fact]
	public void AToolWithNoPiecesIsHidden() {
		// The level gives zero springs, so the spring button and its counter are absent from the
		// start.
		Empezar(1, c => c.numPiezasMuelle = 0);
		Assert.Null(GameObject.Find("BotonMuelle"));
		Assert.Null(GameObject.Find("NumPieza7"));
		Assert.NotNull(GameObject.Find("BotonMadera"));
		Poner("BotonMadera", 0, 0);
		Assert.Null(GameObject.Find("BotonMuelle"));
		Assert.NotNull(GameObject.Find("BotonVigaHorizontal"));
	}
}
