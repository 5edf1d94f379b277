using System;
using UnityEngine;
using Xunit;

public class J24_MusicSignInTests : Prueba {
	/// <summary>
	/// Wraps the real local user so that the answer is recorded before it is passed on. It stays
	/// null until an answer comes.
	/// </summary>
	class Usuario : ILocalUser {
		public ILocalUser real = Social.localUser;
		public bool? respuesta;
		public void Authenticate(Action<bool> callback) { real.Authenticate(r => { respuesta = r; callback(r); }); }
		public bool authenticated { get { return real.authenticated; } }
	}

	// The level's camera, playing its intro song on awaking, as a scene holds it.
	static AudioSource Camara() {
		Host.NuevaEscena();
		Host.construyendo = true;
		Escenas.Objeto("_Juego", typeof(InputManager));
		// The first AudioSource plays the music and the second one the effects.
		GameObject camara = Escenas.Objeto("Camara", typeof(Camera), typeof(AudioSource), typeof(AudioSource), typeof(CambiarCancion));
		camara.tag = "MainCamera";
		AudioSource musica = camara.audio;
		musica.clip = new AudioClip("cancionIntro", 10);
		CambiarCancion cancion = camara.GetComponent<CambiarCancion>();
		cancion.audioReproductor = musica; cancion.audioReproductorFinal = new AudioClip("cancionNivel", 60);
		cancion.audioReproductorEfectos = (AudioSource)camara.GetComponents(typeof(AudioSource))[1];
		// The effects source must not play on its own when the camera wakes.
		cancion.audioReproductorEfectos.playOnAwake = false;
		Host.construyendo = false;
		return musica;
	}

	[Fact]
	public void J24_MusicSignIn() {
		// sound on: the intro song gives way to the looping level song after numEspera (6.64 s)
		InputManager.globalData[2] = 1;
		AudioSource musica = Camara();
		Host.Frames(6.5f);
		// 6.5 s is still before numEspera's 6.64 s, so the intro is still playing.
		Assert.True(musica.isPlaying);
		Assert.Equal("cancionIntro", musica.clip.name);
		Host.Frames(0.2f);
		Assert.Equal("cancionNivel", musica.clip.name);
		Assert.True(musica.loop);
		// 61 s is longer than the 60 s level song, so it is still playing only because it loops.
		Host.Frames(61);
		Assert.True(musica.isPlaying);
		// sound off: the music stops at once and stays off
		InputManager.globalData[2] = 0;
		musica = Camara();
		// Waiting past numEspera proves the song never switches while the sound is off.
		Host.Frames(7);
		Assert.False(musica.isPlaying);
		Assert.Equal("cancionIntro", musica.clip.name);
		// a sound asked to play plays
		Host.construyendo = true;
		GameObject malo = Escenas.Objeto("Malo", typeof(AudioSource), typeof(AudioMalo));
		malo.audio.playOnAwake = false; malo.audio.clip = new AudioClip("risaMala", 2);
		Host.construyendo = false;
		Host.Frame(1 / 60f);
		Assert.False(malo.audio.isPlaying);
		malo.SendMessage("Play");
		Assert.True(malo.audio.isPlaying);
		// sign-in is asked at start and answered "not signed in"
		Usuario usuario = new Usuario();
		Social.localUser = usuario;
		try {
			Host.construyendo = true;
			Escenas.Objeto("Social", typeof(SocialApi));
			Host.construyendo = false;
			// No answer is given before the first frame runs.
			Assert.Null(usuario.respuesta);
			Host.Frame(1 / 60f);
			Assert.False(usuario.respuesta);
			Assert.False(Social.localUser.authenticated);
		} finally { Social.localUser = usuario.real; }
		Assert.Empty(Host.errores);
	}
}
