using UnityEngine;
using Xunit;
using static Montaje;

public class J21_SpriteAnimationsTests : Prueba {
	[Fact]
	public void J21_SpriteAnimations() {
		Host.construyendo = true;
		Sprite sprite = Escenas.Objeto("sprite", typeof(MeshRenderer), typeof(Sprite)).GetComponent<Sprite>();
		sprite.frames = Escenas.Fotogramas("f", 4);
		SpriteNumEjecuciones una = Escenas.Objeto("una", typeof(MeshRenderer), typeof(SpriteNumEjecuciones)).GetComponent<SpriteNumEjecuciones>();
		una.frames = Escenas.Fotogramas("u", 3);
		GameObject color = Escenas.Objeto("color", typeof(MeshRenderer), typeof(SpriteMaterialColor));
		color.renderer.material.color = Color.black;
		GameObject trans = Escenas.Objeto("trans", typeof(MeshRenderer), typeof(SpriteMaterialTrans));
		GameObject scroll = Escenas.Objeto("scroll", typeof(MeshRenderer), typeof(ScrollMaterial));
		NubesColor nubes = Escenas.Objeto("nubes", typeof(NubesColor)).GetComponent<NubesColor>();
		nubes.aplicarColor = true; nubes.color = Color.red;
		GameObject nube = Hijo(nubes.gameObject, "nube", typeof(MeshRenderer));
		GameObject g = Escenas.Objeto("bird", typeof(MeshRenderer), typeof(Animation), typeof(Sprite), typeof(Bird));
		Bird bird = g.GetComponent<Bird>();
		bird.scriptSprite = g.GetComponent<Sprite>();
		bird.scriptSprite.frames = Escenas.Fotogramas("f", 2);
		bird.animaciones = new[] { new AnimationClip { name = "vuelo", length = 10 } };
		bird.animacionDireccionDerecha = new[] { true };
		bird.colores = new[] { Color.red };
		bird.spritesIzquierda = Escenas.Fotogramas("izq", 2);
		bird.spritesDerecha = Escenas.Fotogramas("der", 2);
		Host.construyendo = false;

		Host.Frame(0.25f); // t 0.25: 10 frames a second
		// At 10 frames a second, 0.25 s is frame 2.
		Assert.Equal("f2", Tex(sprite.gameObject));
		// The three-frame one-shot is already on its last frame, u2.
		Assert.Equal("u2", Tex(una.gameObject));
		Assert.Equal(Color.red, nube.renderer.material.color);
		Assert.False(g.animation.isPlaying); // the bird waits 1.5 to 5.5 s
		Host.Frame(0.25f); // t 0.5: the sprite goes round, the one-shot stays on its last frame
		// 5 frames in, 5 mod 4 = 1.
		Assert.Equal("f1", Tex(sprite.gameObject));
		Host.Frame(0.25f); // t 0.75
		// 7 frames in, 7 mod 4 = 3.
		Assert.Equal("f3", Tex(sprite.gameObject));
		Assert.True(sprite.ciclo);
		Assert.Equal("u2", Tex(una.gameObject));
		Assert.False(una.enabled);
		// colour and fade go over 1 s from their start (0.25), then back
		Assert.Equal(0.5f, color.renderer.material.color.r, 2);
		Assert.Equal(0.5f, trans.renderer.material.color.a, 2);
		Host.Frame(0.5f); Host.Frame(0.01f); Host.Frame(0.25f); // t 1.51: colour turned at 1.25, fade at 1.26
		// The colour turned at 1.25, and 0.26 s back down from 1 gives 0.74.
		Assert.Equal(0.74f, color.renderer.material.color.r, 2);
		// The fade turned at 1.26 and has come back up 0.25. It is checked only to one decimal.
		Assert.Equal(0.25f, trans.renderer.material.color.a, 1);
		// The offset along x moves 0.1 a second: 1.51 × 0.1 = 0.151.
		Assert.Equal(new Vector2(0.151f, -0.01f), scroll.renderer.material.mainTextureOffset);
		for (int i = 0; i < 9; i++) Host.Frame(1); // t 10.51: scrolled past 1, starts over
		// At t 10.51, 1.051 wraps past 1 to 0.051.
		Assert.Equal(0.051f, scroll.renderer.material.mainTextureOffset.x, 2);
		// the bird flies its animation with a colour and the frames facing its way
		Assert.True(g.animation.isPlaying);
		Assert.Equal("vuelo", g.animation.clip.name);
		Assert.Equal(Color.red, g.renderer.material.color);
		Assert.StartsWith("der", Tex(g));
		// at 60 frames a second a two-run sprite counts each run once: on after its first run, ended after its second
		SpriteNumEjecuciones dos = Escenas.Objeto("dos", typeof(MeshRenderer), typeof(SpriteNumEjecuciones)).GetComponent<SpriteNumEjecuciones>();
		dos.frames = Escenas.Fotogramas("d", 3); dos.numMaxEjecuciones = 2;
		Host.Frames(0.4f); // t 10.91: the last frame was shown from 10.7 to 10.8
		Assert.True(dos.enabled);
		Host.Frames(0.2f);
		// The second run ends within the next 0.2 s, and the sprite turns itself off.
		Assert.False(dos.enabled);
	}
}
