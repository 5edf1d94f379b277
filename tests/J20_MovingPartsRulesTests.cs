/*
 * Checks single rules of moving parts: a magnet sticks to at most three iron pieces, a pulley
 * weight forgets beams removed with Clear, a downward lift stops after its 2 units, a button stays
 * pressed while one of two objects remains, and a test ball takes each key press once however many
 * physics steps the frame holds.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Montaje;

public class J20_MovingPartsRulesTests : PruebaNivel {
	[Fact]
	public void MagnetHoldsThreePiecesAtMost() {
		Host.construyendo = true;
		Iman iman = Pieza<Iman>("Iman", Vector3.zero, false, typeof(Rigidbody));
		ImanInfluencia campo = Sensor<ImanInfluencia>(iman.gameObject, "Campo");
		campo.imanObject = iman.gameObject; campo.scriptIman = iman;
		GameObject tabla = Pieza("Tabla", new Vector3(-2, 0, 0), false, typeof(Rigidbody));
		// This tag does not stick; the four iron pieces below are tagged Viga instead.
		tabla.tag = "VigaHorizontal";
		GameObject[] hierros = Enumerable.Range(0, 4).Select(i => Pieza("Hierro" + i, new Vector3(2 + i, 0, 0), false, typeof(Rigidbody))).ToArray();
		foreach (GameObject h in hierros) h.tag = "Viga";
		Host.construyendo = false;
		Host.Frame(1 / 60f);
		Escenas.Contacto(iman.gameObject, tabla); // only iron sticks
		Assert.False(iman.pegado);
		Assert.Null(iman.GetComponent<HingeJoint>());
		foreach (GameObject h in hierros) Escenas.Contacto(iman.gameObject, h);
		Assert.True(iman.pegado);
		// One HingeJoint per stuck piece, in touching order; the fourth piece gets none.
		Assert.Equal(hierros.Take(3).Select(h => h.rigidbody), iman.GetComponents(typeof(HingeJoint)).Select(j => ((HingeJoint)j).connectedBody));
		Host.Mensaje(campo.gameObject, "OnTriggerStay", hierros[3].collider); // once stuck it pulls no more
		// The magnet's velocity stays zero, so its field no longer pulls it.
		Assert.Equal(Vector3.zero, iman.rigidbody.velocity);
		Assert.Empty(Host.errores);
	}

	[Fact]
	public void PulleyLetsGoOfTwoBeamsClearedTogether() {
		Empezar();
		Host.construyendo = true;
		GameObject polea = Pieza("Polea", new Vector3(14, -6, 0), false);
		PlataformaPolea pesa = Sensor<PlataformaPolea>(polea, "Peso");
		pesa.objetoPasarela = polea; pesa.crearPiezasIphone = crear;
		Host.construyendo = false;
		GameObject[] vigas = { Poner("BotonVigaVertical", -3, 2), Poner("BotonVigaVertical", 3, 2) };
		// Both beams stay in the weight's trigger and are listed in objetosTocando.
		foreach (GameObject v in vigas) Host.Mensaje(pesa.gameObject, "OnTriggerStay", v.collider);
		Assert.Equal(2, pesa.objetosTocando.Size());
		Tocar("BotonClear");
		Escenas.UnFrame();
		Assert.Empty(Host.errores);
		// Clearing the beams must also empty the weight's list, with no error from the removed
		// objects.
		Assert.Equal(0, pesa.objetosTocando.Size());
		Assert.Equal(0, pesa.movimiento);
	}

	// A lift in downward mode carries the character down its 2 units; sent back mid-trip, it goes back up.
	[Fact]
	public void DownwardLiftGoesItsWholeWayAndBack() {
		Empezar();
		Host.construyendo = true;
		GameObject ascensor = Pieza("Ascensor", new Vector3(-5, -7, 0), false);
		Ascensor baja = Sensor<Ascensor>(ascensor, "Baja");
		baja.plataforma = ascensor.transform; baja.juego = crear; baja.modoSubida = false;
		Host.construyendo = false;
		Tocar("BotonPlay");
		Quedarse(baja.gameObject, personaje, 0.5f);
		// 0.5 s brings it from -7 to -8, so it moves 2 units a second.
		Assert.Equal(-8, ascensor.transform.position.y, 2);
		Sale(baja.gameObject, personaje);
		Quedarse(baja.gameObject, personaje, 0.5f);
		// Left and then stayed on again, the lift goes back up to -7 in 0.5 s.
		Assert.Equal(-7, ascensor.transform.position.y, 2);
		Sale(baja.gameObject, personaje);
		Quedarse(baja.gameObject, personaje, 1.5f);
		// 1.5 s at 2 units a second would be 3 units, but it stops near -9, its 2 units below -7.
		Assert.InRange(ascensor.transform.position.y, -9.04f, -8.96f);
	}

	// The button stays down while what pressed it stays, whatever else leaves it.
	[Fact]
	public void ButtonStaysPressedWhenAnotherObjectLeaves() {
		Empezar();
		Host.construyendo = true;
		GameObject boton = Escenas.Objeto("Boton");
		BotonPulsar pulsador = Sensor<BotonPulsar>(boton, "Pulsador");
		Host.construyendo = false;
		GameObject viga = Poner("BotonVigaVertical", -3, 2);
		// The beam presses first, for one frame; the character then stays on as well.
		Quedarse(pulsador.gameObject, viga, Escenas.Frame);
		Quedarse(pulsador.gameObject, personaje, 0.1f);
		Sale(pulsador.gameObject, viga);
		Assert.True(pulsador.pulsado);
		Assert.Equal(0.15f, boton.transform.localScale.y);
		Assert.Equal(new Vector3(3, 3, 1), ((BoxCollider)pulsador.collider).size);
	}

	// The test ball takes each key press once, in a frame with no physics step or with several.
	[Fact]
	public void TestBallTakesEachKeyPressOnce() {
		Host.construyendo = true;
		GameObject bola = Escenas.Objeto("Bola", typeof(Rigidbody), typeof(pruebasam)), bola2 = Escenas.Objeto("Bola2", typeof(pruebasam));
		bola.GetComponent<pruebasam>().pruebasam2 = bola2.GetComponent<pruebasam>();
		Host.construyendo = false;
		Host.Frame(0.001f);
		Input.teclasPulsadas.Add(KeyCode.Space);
		// 0.005 s adds no physics step, yet the space press must still remove bola2.
		Host.Frame(0.005f); // no physics step
		Input.teclasPulsadas.Clear();
		Assert.True(bola2.Equals(null));
		Input.teclasPulsadas.Add(KeyCode.RightArrow);
		Host.Frame(0.05f); // two physics steps
		Input.teclasPulsadas.Clear();
		// 0.6 comes from one push; had the press been taken on each of the two steps it would be
		// 1.2.
		Assert.Equal(0.6f, bola.rigidbody.velocity.x, 3);
	}
}
