using System.Linq;
using UnityEngine;
using Xunit;

public class J22_ParticlesLightsTests : Prueba {
	static int Tortugas() { return Host.Objetos().Count(g => g.name.StartsWith("turtle")); }

	[Fact]
	public void J22_ParticlesLights() {
		Host.construyendo = true;
		GameObject camara = Escenas.Objeto("Camara", typeof(Camera));
		camara.tag = "MainCamera";
		camara.transform.position = new Vector3(0, 0, -10);
		GameObject explosion = Host.HacerPrefab(Escenas.Objeto("explosion", typeof(ParticleEmitter), typeof(ExplosionManager)));
		Escenas.Objeto("_Fx", typeof(InitExp)).GetComponent<InitExp>().expPrefab = explosion.transform;
		GameObject jet = Escenas.Objeto("jet", typeof(Light), typeof(JetLight));
		jet.transform.position = new Vector3(2, 3, 0);
		GameObject lluvia = Escenas.Objeto("lluvia", typeof(ParticleEmitter), typeof(rainscript));
		lluvia.GetComponent<rainscript>().explosionObject = Host.HacerPrefab(Escenas.Objeto("salpicadura")).transform;
		Host.construyendo = false;

		// a click sets off an explosion 7 units along the camera's view: turtles fly off bursting particles
		Input.mousePosition = new Vector3(480, 320, 0);
		Input.botonPulsado = true;
		Host.Frame(1 / 60f);
		// The button is down for one frame only, so a single explosion is made.
		Input.botonPulsado = false;
		GameObject copia = GameObject.Find("explosion(Clone)");
		Assert.Equal(new Vector3(0, 0, -3), copia.transform.position);
		Assert.Equal(5, Tortugas());
		Host.Frames(1);
		Assert.True(copia.particleEmitter.particleCount > 0);
		Assert.Equal(5, Host.Objetos().Count(g => g.GetComponent<TurtleManager>() != null));
		Host.Frames(2);
		Assert.True(Tortugas() > 5); // the first turtles die into children
		Host.Frames(6);
		Assert.Equal(0, Tortugas()); // all burnt out, and the explosion is gone with its last particle
		// == is used because a destroyed object still compares equal to null even though the C#
		// reference remains.
		Assert.True(copia == null);
		Assert.Null(GameObject.Find("explosion(Clone)"));

		// the jet light flickers between 80% and 100% of its colour and trembles by 0.005 at most
		Light luz = jet.GetComponent<Light>();
		float antes = luz.color.r;
		Host.Frames(0.3f);
		Assert.NotEqual(antes, luz.color.r);
		Assert.InRange(luz.color.r, 0.8f, 1f);
		Assert.NotEqual(new Vector3(2, 3, 0), jet.transform.position);
		// The bound of 0.009 allows 0.005 on each of three axes at once: 0.005 × √3 ≈ 0.0087.
		Assert.InRange((jet.transform.position - new Vector3(2, 3, 0)).magnitude, 0, 0.009f);

		// rain: drops with more energy than burstEnergy burst where they are, the rest fall on
		lluvia.particleEmitter.Emit(new Vector3(1, 2, 0), Vector3.zero, 1, 20, Color.white);
		lluvia.particleEmitter.Emit(new Vector3(3, 4, 0), Vector3.zero, 1, 5, Color.white);
		Host.Frame(1 / 60f);
		Assert.Equal(1, lluvia.particleEmitter.particleCount);
		Assert.Equal(new Vector3(3, 4, 0), lluvia.particleEmitter.particles[0].position);
		Assert.Equal(new Vector3(1, 2, 0), GameObject.Find("salpicadura(Clone)").transform.position);
	}
}
