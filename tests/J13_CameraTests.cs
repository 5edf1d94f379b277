using UnityEngine;
using Xunit;

public class J13_CameraTests : PruebaNivel {
	static float X() { return Camera.main.transform.position.x; }

	[Fact]
	public void J13_Camera() {
		Escenas.Cargar(2);
		input = GameObject.Find("_Juego").GetComponent<InputManager>();
		Tiempo t = GameObject.Find("Timer").GetComponent<Tiempo>();
		// At 1.5 s the pan is halfway from 10 to 0, so x is near 5.
		Escenas.Esperar(1.5f); // the pan: 1 s at the right bound, then 1 s to the left one, input held and timer stopped
		Assert.InRange(X(), 4, 6);
		Assert.True(input.controlado);
		Assert.True(t.parar);
		Escenas.Esperar(0.6f);
		Assert.Equal(0, X());
		Assert.False(input.controlado);
		Assert.False(t.parar);

		// A 100 px drag moves the camera 5 units, which is 20 px a unit.
		Escenas.Arrastrar(700, 320, 600, 320); // dragging scrolls, within the bounds 0 to 10
		Assert.Equal(5, X(), 3);
		// 600 px would be 30 units; the right bound stops the camera at 10.
		Escenas.Arrastrar(700, 320, 100, 320);
		Assert.Equal(10, X());
		Escenas.Arrastrar(100, 320, 900, 320);
		Assert.Equal(0, X());
		Escenas.Arrastrar(700, 320, 600, 320);
		Escenas.Tocar(480, 320); // a double touch: back to the start view
		Escenas.Tocar(480, 320);
		Assert.Equal(0, X());

		Escenas.Cargar(2); // a touch makes the pan 3 times faster
		Escenas.Tocar(480, 320);
		Escenas.Esperar(1.35f);
		Assert.Equal(0, X());
		Assert.False(input.controlado);

		Screen.width = 1024; Screen.height = 768; // an iPad: its view and bounds
		Escenas.Cargar(2);
		// Set before the first frame, so the bounds come in by 2 on each side: from 2 to 8.
		Camera.main.GetComponent<CamaraControl>().RestaXiPad = 2;
		Escenas.UnFrame();
		Assert.Equal(17, Camera.main.orthographicSize);
		Assert.Equal(8, X());
		Escenas.Esperar(2.5f);
		Assert.Equal(2, X());
		Escenas.Arrastrar(700, 320, 600, 320);
		Escenas.Tocar(480, 320);
		Escenas.Tocar(480, 320);
		Assert.Equal(2, X());
		Assert.Empty(Host.errores);
	}
}
