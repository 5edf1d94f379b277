/*
 * Drives the InputManager in level scene 2 with presses and releases that each run one frame. It
 * checks input held during the opening pan, touch phases, the object under the finger, double
 * touches and Escape.
 */
using UnityEngine;
using Xunit;

public class J07_TouchInputTests : PruebaNivel {
	/// <summary>
	/// One frame per call lets each phase be checked frame by frame.
	/// </summary>
	static void Pulsar(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); Input.botonPulsado = true; Escenas.UnFrame(); }
	static void Soltar() { Input.botonPulsado = false; Escenas.UnFrame(); }

	[Fact]
	public void J7_TouchInput() {
		Escenas.Cargar(2);
		input = GameObject.Find("_Juego").GetComponent<InputManager>();
		Pulsar(480, 320); // during the opening pan input is controlled: only privatePulsado follows
		Assert.True(input.controlado);
		Assert.True(input.privatePulsado);
		Assert.False(input.pulsado);
		Soltar();
		Assert.False(input.privatePulsado);
		Escenas.Esperar(3);
		Assert.False(input.controlado);

		Pulsar(160, 128); // the character, at world -10,-6
		Assert.Equal(1, input.numeroTouch);
		Assert.Equal(InputPhase.Began, input.inputPhase);
		Assert.True(input.pulsado);
		Assert.Equal("Personaje", input.objetoPulsado.name);
		Pulsar(480, 320);
		Assert.Equal(InputPhase.Moved, input.inputPhase);
		// (480 - 160, 320 - 128).
		Assert.Equal(new Vector2(320, 192), input.deltaPosition);
		Assert.Equal(new Vector2(160, 128), input.posicionInicialTouch);
		Pulsar(480, 320);
		// Same position on the next frame gives Stationary.
		Assert.Equal(InputPhase.Stationary, input.inputPhase);
		Soltar();
		Assert.Equal(InputPhase.Ended, input.inputPhase);
		Assert.False(input.pulsado);
		Assert.Null(input.objetoPulsado);
		Pulsar(480, 320);
		// Nothing pressable lies at the centre, so the background is reported.
		Assert.Equal("Fondo", input.objetoPulsado.name);
		Assert.False(input.doubleTouch);
		Soltar();
		Pulsar(480, 320); // two presses 2 frames apart
		Assert.True(input.doubleTouch);
		Soltar();
		Escenas.Esperar(0.3f);
		Pulsar(480, 320);
		// Fourth press counted since the pan ended.
		Assert.Equal(4, input.numeroTouch);
		Assert.False(input.doubleTouch);
		Soltar();

		Escenas.Tecla(KeyCode.Escape);
		Assert.True(Application.salido);
		Assert.Empty(Host.errores);
	}
}
