using UnityEngine;
using Xunit;

public class J08_MakingPiecesTests : PruebaNivel {
	[Fact]
	public void J8_MakingPieces() {
		Empezar();
		Assert.Null(GameObject.Find("BotonIman")); // no magnets in the level: that tool is hidden
		// NumPieza1 counts the horizontal beams left: 3 before any is made, 2 once one is laid.
		Assert.Equal("num3", GameObject.Find("NumPieza1").guiTexture.texture.name);
		Tocar("BotonVigaHorizontal");
		// Index 3 is the horizontal beam tool's selected flag; with it set, a tap on the board
		// lays a beam.
		Assert.True(crear.valoresBotonesGUI[3]);
		Tocar(2, 1);
		GameObject viga = GameObject.Find("VigaHorizontal(Clone)");
		Assert.Equal(new Vector3(2, 1, 0), viga.transform.position);
		Assert.Equal(1, config.numPiezasHorizontalesActuales);
		Assert.Equal("num2", GameObject.Find("NumPieza1").guiTexture.texture.name);
		// The wheel sits at the piece's x and y, at z 0.6.
		Assert.Equal(new Vector3(2, 1, 0.6f), GameObject.Find("MenuPosicionar(Clone)").transform.position);
		Tocar(-12, 8); // dropped
		Assert.Null(GameObject.Find("MenuPosicionar(Clone)"));

		Arrastrar(Pixel("BotonVigaVertical"), Pixel(6, 3)); // dragged from the tool; the release is read a frame later
		Escenas.UnFrame();
		GameObject vertical = GameObject.Find("VigaVertical(Clone)");
		Assert.Equal(new Vector3(6, 3, 0), vertical.transform.position);
		Assert.Equal("num1", GameObject.Find("NumPieza3").guiTexture.texture.name);
		Assert.Equal(new Vector3(6, 3, 0.6f), GameObject.Find("MenuPosicionar(Clone)").transform.position);
		Tocar(-12, 8);

		Poner("BotonMuelle", -4, -5);
		Assert.Equal("num0", GameObject.Find("NumPieza7").guiTexture.texture.name);
		Tocar("BotonMuelle"); // its only spring is used: the tool does not select
		// Index 6 is the spring tool's flag; with no spring left it stays false.
		Assert.False(crear.valoresBotonesGUI[6]);
		Assert.Empty(Host.errores);
	}
}
