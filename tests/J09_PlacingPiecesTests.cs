using UnityEngine;
using Xunit;

public class J09_PlacingPiecesTests : PruebaNivel {
	[Fact]
	public void J9_PlacingPieces() {
		InputManager.globalData[2] = 1; // sound on
		Empezar();
		GameObject viga = Crear("BotonVigaHorizontal", 2, 0);
		GameObject rueda = GameObject.Find("MenuPosicionar(Clone)");
		// The drag starts on the piece's own pixel, which lies inside the inner wheel.
		Arrastrar(Pixel(2, 0), Pixel(4, 2)); // the inner wheel moves it with the finger
		Assert.Equal(new Vector3(4, 2, 0), viga.transform.position);
		Assert.Equal(new Vector3(4, 2, 0.6f), rueda.transform.position);
		// From 2.5 units right of the centre (4, 2) to 2.5 units above it: a 90 degree turn.
		Arrastrar(Pixel(6.5f, 2), Pixel(4, 4.5f)); // the outer ring turns it a quarter
		// A right vector with y of 1 or -1, to 3 decimals, means a quarter turn either way.
		Assert.Equal(1, Mathf.Abs(viga.transform.right.y), 3);
		Assert.Equal(90, rueda.transform.Find("RuedaExterna").eulerAngles.z, 1);
		// While being placed it is a trigger, so it overlaps other bodies without pushing them.
		Assert.True(viga.collider.isTrigger);
		Tocar(-12, 8); // a touch elsewhere drops it: solid, falling, with the place sound
		Assert.False(viga.collider.isTrigger);
		Assert.False(viga.rigidbody.isKinematic);
		Assert.True(viga.rigidbody.useGravity);
		Assert.False(rueda.activeSelf);
		Assert.Equal("colocar", Camera.main.GetComponent<CambiarCancion>().audioReproductorEfectos.ultimoOneShot.name);

		Tocar(4, 2); // tapping the placed piece opens the wheel on it again
		Assert.True(rueda.activeSelf);
		Assert.True(crear.menuPosicionarScript.modificacion);
		Assert.Same(viga, crear.menuPosicionarScript.objetoModificar);
		Tocar(-12, 8);
		Assert.False(rueda.activeSelf);

		GameObject otra = Crear("BotonVigaHorizontal", 4, 3); // laid over the first
		// The contact sets up the overlap that the next checks look for.
		Escenas.Contacto(otra, viga);
		Assert.Equal("colision", otra.renderer.material.name);
		// The outer ring turns this red while the piece overlaps another.
		Assert.Equal(new Color(0.85f, 0.2f, 0, 1), rueda.transform.Find("RuedaExterna").renderer.material.color);
		Tocar(-12, 8); // refused while it overlaps
		Assert.True(otra.collider.isTrigger);
		Assert.True(rueda.activeSelf);
		Escenas.Separar(otra, viga); // moved off, it drops
		Tocar(-12, 8);
		Assert.False(otra.collider.isTrigger);
		Assert.Empty(Host.errores);
	}

	[Fact]
	public void J9_TappedPieceOfTwoMoves() {
		Empezar();
		GameObject vertical = Poner("BotonVigaVertical", 0, 0);
		GameObject horizontal = Poner("BotonVigaHorizontal", -5, 3);
		Tocar(0, 0); // the wheel opens on the tapped piece, not the last one laid
		Assert.Same(vertical, crear.menuPosicionarScript.objetoModificar);
		// Only the tapped vertical beam moves; the horizontal one keeps (-5, 3).
		Arrastrar(Pixel(0, 0), Pixel(2, -1));
		Assert.Equal(new Vector3(2, -1, 0), vertical.transform.position);
		Assert.Equal(new Vector3(-5, 3, 0), horizontal.transform.position);
	}
}
