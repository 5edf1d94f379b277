using System.IO;
using UnityEngine;
using Xunit;
using static Montaje;

public class J20_MovingPartsTests : PruebaNivel {
	[Fact]
	public void J20_MovingParts() {
		Empezar();
		Host.construyendo = true;
		Teletransporte tele = Pieza<Teletransporte>("Teletransporte", new Vector3(0, -6, 0), true);
		// With these settings, a push of 100 shows up as a velocity of 2 along x.
		tele.posicionATeletransportar = new Vector3(20, 5, 0); tele.fuerzaAEjercer = new Vector3(100, 0, 0); tele.camaraMoverY = 4;
		TeletransporteMrSugar teleSugar = Pieza<TeletransporteMrSugar>("TeletransporteSugar", new Vector3(20, 5, 0), true);
		// This sends the character back to x -5, one unit above the lift at -7.
		teleSugar.posicionATeletransportar = new Vector3(-5, -6, 0);
		GameObject ascensor = Pieza("Ascensor", new Vector3(-5, -7, 0), false);
		Ascensor sube = Sensor<Ascensor>(ascensor, "Sube");
		sube.plataforma = ascensor.transform; sube.juego = crear;
		GameObject polea = Pieza("Polea", new Vector3(14, -6, 0), false);
		PlataformaPolea pesa = Sensor<PlataformaPolea>(polea, "Peso");
		pesa.objetoPasarela = polea; pesa.crearPiezasIphone = crear;
		GameObject boton = Escenas.Objeto("Boton");
		// 0.4 is the button's rest height, which it returns to after it is pressed.
		boton.transform.localScale = new Vector3(1, 0.4f, 1);
		BotonPulsar pulsador = Sensor<BotonPulsar>(boton, "Pulsador");
		PasrelaPolea pasarela = Escenas.Objeto("Pasarela", typeof(PasrelaPolea)).GetComponent<PasrelaPolea>();
		pasarela.scriptBoton = pulsador;
		Molinillo molinillo = Pieza<Molinillo>("Molinillo", new Vector3(-12, -5, 0), false);
		molinillo.crearPiezas = crear;
		Iman iman = Pieza<Iman>("Iman", new Vector3(8, -5, 0), false, typeof(Rigidbody));
		ImanInfluencia campo = Sensor<ImanInfluencia>(iman.gameObject, "Campo");
		campo.imanObject = iman.gameObject; campo.scriptIman = iman;
		GameObject hierro = Pieza("Hierro", new Vector3(11, -5, 0), false, typeof(Rigidbody));
		hierro.tag = "Viga";
		GameObject muelle = Pieza("MuelleEscenario", new Vector3(3, -7, 0), true, typeof(MuelleEscenario));
		muelle.GetComponent<MuelleEscenario>().fuerza = new Vector3(0, 500, 0);
		GameObject hielo = Pieza("Hielo", new Vector3(6, -7, 0), false, typeof(HieloSinFuerzaConstante), typeof(Trigger));
		Colisioncubo losa = Pieza<Colisioncubo>("Losa", new Vector3(-8, -7, 0), true);
		GameObject cubo = losa.cubo = Escenas.Objeto("Cubo");
		pared muro = Escenas.Objeto("Pared", typeof(pared)).GetComponent<pared>();
		muro.scriptLosa = losa; muro.transform.position = new Vector3(0, 0, 3);
		GameObject bola = Pieza("Bola", new Vector3(-8, -6, 0), false, typeof(Rigidbody), typeof(pruebasam));
		bola.tag = "bola";
		GameObject bola2 = Escenas.Objeto("Bola2", typeof(Rigidbody), typeof(pruebasam)), otra = Escenas.Objeto("Otra", typeof(Rigidbody), typeof(Scriptmovimiento));
		bola.GetComponent<pruebasam>().pruebasam2 = bola2.GetComponent<pruebasam>();
		Host.construyendo = false;
		GameObject viga = Poner("BotonVigaVertical", -3, 2);

		Tocar("BotonPlay");
		// teleports: to their place, with their push, the camera at their height
		Escenas.Contacto(personaje, tele.gameObject);
		Assert.Equal(new Vector3(20, 5, 0), personaje.transform.position);
		Assert.Equal(new Vector3(2, 0, 0), personaje.rigidbody.velocity);
		// The fall is measured from the arrival height, 5.
		Assert.Equal(5, personaje.GetComponent<PersonajePrincipal>().alturaInicioCaida);
		// The camera moves to camaraMoverY, 4, not to the arrival height.
		Assert.Equal(4, Camera.main.transform.position.y);
		Escenas.Contacto(personaje, teleSugar.gameObject);
		Assert.Equal(new Vector3(-5, -6, 0), personaje.transform.position);
		// the lift holds it while carrying it up its 2 units; stopping play puts it back down
		Quedarse(sube.gameObject, personaje, 1.5f);
		// The lift rises its 2 units, from -7 to about -5.
		Assert.InRange(ascensor.transform.position.y, -5f, -4.9f);
		Assert.Equal(Vector3.zero, personaje.rigidbody.velocity);
		Sale(sube.gameObject, personaje);
		// springs push, ice stops its walking force
		Escenas.Contacto(personaje, muelle);
		// The spring's fuerza of 500 up gives a vertical velocity of 10.
		Assert.Equal(10, personaje.rigidbody.velocity.y, 3);
		Host.Mensaje(hielo, "OnCollisionStay", new Collision { collider = personaje.collider });
		Assert.False(personaje.constantForce.enabled);
		// This second touch stops play.
		Tocar("BotonPlay");
		Assert.Equal(-7, ascensor.transform.position.y);
		// a vertical beam weighs the pulley down by 8 (counted once), and it comes back up when it goes
		Quedarse(pesa.gameObject, viga, 3);
		// 3 s of contact take the pulley from -6 to -14, 8 down. The beam is counted once even
		// though a stay message came every frame.
		Assert.Equal(-14, polea.transform.position.y);
		Assert.Equal(1, pesa.objetosTocando.Size());
		Sale(pesa.gameObject, viga);
		Escenas.Esperar(3);
		Assert.Equal(-6, polea.transform.position.y);
		// the button goes down while pressed and the walkway turns up, then back
		Quedarse(pulsador.gameObject, personaje, 1);
		Assert.True(pulsador.pulsado && boton.transform.localScale.y == 0.15f);
		Assert.Equal(new Vector3(3, 3, 1), ((BoxCollider)pulsador.collider).size);
		// While pressed, the walkway turns up to about 20 degrees.
		Assert.InRange(pasarela.transform.localEulerAngles.z, 19, 21);
		Sale(pulsador.gameObject, personaje);
		Escenas.Esperar(1.5f);
		Assert.Equal(0.4f, boton.transform.localScale.y);
		Assert.Equal(0, pasarela.transform.localEulerAngles.z, 3);
		// the windmill turns, and stops while a beam holds it
		Quedarse(molinillo.gameObject, viga, 0.1f, true);
		float z = molinillo.transform.localEulerAngles.z;
		Assert.NotEqual(0, z);
		Quedarse(molinillo.gameObject, viga, 1, true);
		Assert.Equal(z, molinillo.transform.localEulerAngles.z);
		Sale(molinillo.gameObject, viga, true);
		Escenas.UnFrame();
		// One frame after the beam leaves is enough for it to turn again.
		Assert.NotEqual(z, molinillo.transform.localEulerAngles.z);
		// the magnet pulls itself toward iron in its field, and holds what it touches
		Quedarse(campo.gameObject, hierro, 0.1f);
		// The magnet at x 8 moves toward the iron at x 11, so along positive x.
		Assert.True(iman.rigidbody.velocity.x > 0);
		Escenas.Contacto(iman.gameObject, hierro);
		Assert.True(iman.pegado);
		Assert.Equal(hierro.rigidbody, iman.GetComponent<HingeJoint>().connectedBody);
		// the slab, pressed by the ball, lowers its block and slides the wall back; pressed again, forward
		Escenas.Contacto(bola, losa.gameObject);
		// The pressed slab lowers its block to a quarter of its height.
		Assert.Equal(new Vector3(1, 0.25f, 1), cubo.transform.localScale);
		Escenas.Esperar(5.1f);
		// In 5.1 s the wall slides from z 3 back to about -2.
		Assert.InRange(muro.transform.position.z, -2.03f, -2);
		Sale(losa.gameObject, bola);
		Assert.Equal(new Vector3(0, 0.25f, 0), cubo.transform.position);
		Escenas.Contacto(bola, losa.gameObject);
		Escenas.Esperar(5.1f);
		Assert.InRange(muro.transform.position.z, 3, 3.03f);
		// the test balls: a push per arrow press, a push every step while held, space breaks the other ball
		Input.teclasPulsadas.Add(KeyCode.RightArrow);
		Escenas.Esperar(0.5f);
		Input.teclasPulsadas.Clear();
		Assert.Equal(0.6f, bola.rigidbody.velocity.x, 3);
		// The body with Scriptmovimiento is pushed every step while the key is held and reaches 5.
		// The test ball got a single 0.6 from that one press.
		Assert.Equal(5, otra.rigidbody.velocity.x, 3);
		Escenas.Tecla(KeyCode.Space);
		Assert.True(bola2.Equals(null));
		// the trigger only writes what stays in it
		StringWriter salida = new StringWriter();
		TextWriter antes = System.Console.Out;
		System.Console.SetOut(salida); Debug.mostrar = true;
		Host.Mensaje(hielo, "OnTriggerStay", personaje.collider);
		// The console and Debug.mostrar are put back before asserting, so later output is not
		// captured.
		System.Console.SetOut(antes); Debug.mostrar = false;
		Assert.Equal("D Player", salida.ToString().Trim());
		Assert.Empty(Host.errores);
	}
}
