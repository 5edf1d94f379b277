/*
 * Places three pieces and removes them in two ways. The delete tool removes the tapped horizontal
 * beam and returns it to its counter. Clear removes the rest and returns the character to its
 * start.
 */
using UnityEngine;
using Xunit;

public class J10_DeletingTests : PruebaNivel {
	[Fact]
	public void J10_Deleting() {
		InputManager.globalData[2] = 1; // sound on
		Empezar();
		GameObject viga = Poner("BotonVigaHorizontal", 2, 0);
		Poner("BotonVigaVertical", -3, 2);
		Poner("BotonMadera", 6, 4);
		Tocar("BotonDelete");
		Assert.True(crear.valoresBotonesGUI[2]);
		Tocar(2, 0); // removed and given back to its tool
		Assert.Null(GameObject.Find("VigaHorizontal(Clone)"));
		// A destroyed Unity object compares equal to null though the reference remains.
		Assert.True(viga.Equals(null));
		Assert.Equal(0, config.numPiezasHorizontalesActuales);
		// The counter is back at its full 3.
		Assert.Equal("num3", GameObject.Find("NumPieza1").guiTexture.texture.name);
		Assert.Equal("borrar", Camera.main.GetComponent<CambiarCancion>().audioReproductorEfectos.ultimoOneShot.name);
		Assert.NotNull(GameObject.Find("VigaVertical(Clone)"));

		personaje.transform.position = new Vector3(3, -5, 0); // pushed by the host's physics
		Tocar("BotonClear"); // clear removes all and resets the character
		Escenas.Esperar(0.1f); // the counters show one change a frame
		Assert.Null(GameObject.Find("VigaVertical(Clone)"));
		Assert.Null(GameObject.Find("MaderaHorizontal(Clone)"));
		Assert.Equal(0, config.numPiezasVerticalesActuales);
		Assert.Equal(0, config.numPiezasMaderaHorizontalesActuales);
		Assert.Equal(0, crear.objetosCreados.Count);
		Assert.Equal(new Vector3(-10, -6, 0), personaje.transform.position);
		// The vertical counter returns to num2 and the wood counter to num1.
		Assert.Equal("num2", GameObject.Find("NumPieza3").guiTexture.texture.name);
		Assert.Equal("num1", GameObject.Find("NumPieza5").guiTexture.texture.name);
		Assert.Empty(Host.errores);
	}
}
