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
		Assert.Equal(hierros.Take(3).Select(h => h.rigidbody), iman.GetComponents(typeof(HingeJoint)).Select(j => ((HingeJoint)j).connectedBody));
		Host.Mensaje(campo.gameObject, "OnTriggerStay", hierros[3].collider); // once stuck it pulls no more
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
		foreach (GameObject v in vigas) Host.Mensaje(pesa.gameObject, "OnTriggerStay", v.collider);
		Assert.Equal(2, pesa.objetosTocando.Size());
		Tocar("BotonClear");
		Escenas.UnFrame();
		Assert.Empty(Host.errores);
		Assert.Equal(0, pesa.objetosTocando.Size());
		Assert.Equal(0, pesa.movimiento);
	}
}
