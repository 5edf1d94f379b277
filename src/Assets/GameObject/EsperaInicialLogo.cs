/*
 * Plays the opening logo sequence and then moves to the next level. Start makes the "presents"
 * text transparent and starts Activar, which runs the steps on timers. After 1.05 s it swaps in
 * the second logo texture, plays a sound and sets mordisco, so Update fades the text in. At 3.55 s
 * it destroys both logo objects and turns this element into a full-size logo. At 6.05 s it starts
 * the intro music and activates intro. From then on, a held mouse button or introFinalizo shows
 * loading, stops the camera audio, shows an interstitial ad and loads the next scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EsperaInicialLogo : MonoBehaviour
{
	public GameObject[] objetosActivar;
	public AudioSource musica;
	public Texture logoZaltaNix;
	public AudioClip dornerexAudio;
	public Texture logoChilliMordido;
	public GameObject logoTextoPresentsGO;
	public GameObject logoChilliMordidoGO;
	public GameObject intro;
	private PosicionDinamica posDinamicaScript;
	private bool mordisco;
	private float tiempoInicioMordisco;
	public float tiempoInicioAlpha;
	public bool introFinalizo;
	public AudioClip musicaIntro;
	public GameObject loading;
	public virtual void Start ()
	{
		posDinamicaScript = (PosicionDinamica)GetComponent (typeof(PosicionDinamica));
		Color co = logoTextoPresentsGO.guiTexture.color;
		co.a = 0;
		logoTextoPresentsGO.guiTexture.color = co;
		StartCoroutine (Activar ());
	}

	public virtual void Update ()
	{
		if (mordisco) {
			Color co = logoTextoPresentsGO.guiTexture.color;
			// Lerp clamps its factor, so alpha climbs from 0 to 1 over the first second (0.5 at
			// half a second) and then stays at 1.
			co.a = Mathf.Lerp (0, 1, Time.time - tiempoInicioMordisco);
			logoTextoPresentsGO.guiTexture.color = co;
		}
		if (intro.active) {
			// GetMouseButton is true on every frame the button is held, so any press skips the
			// intro once it is active.
			if (Input.GetMouseButton (0) || introFinalizo) {
				loading.active = true;
				Camera.main.audio.Stop ();
				ChartBoostAndroid.showInterstitial (null);
				// The next scene is picked by build index, one past the current one.
				Application.LoadLevel (Application.loadedLevel + 1);
			}
		}
	}

	public virtual IEnumerator Activar ()
	{
		yield return new WaitForSeconds (0.05f);
		posDinamicaScript.Redimensionar ();
		((PosicionDinamica)logoTextoPresentsGO.GetComponent (typeof(PosicionDinamica))).Redimensionar ();
		((PosicionDinamica)logoChilliMordidoGO.GetComponent (typeof(PosicionDinamica))).Redimensionar ();
		yield return new WaitForSeconds (1f);
		tiempoInicioMordisco = Time.time;
		mordisco = true;
		logoChilliMordidoGO.guiTexture.texture = logoChilliMordido;
		Camera.main.audio.PlayOneShot (dornerexAudio);
		yield return new WaitForSeconds (2.5f);
		mordisco = false;
		UnityEngine.Object.Destroy (logoTextoPresentsGO);
		UnityEngine.Object.Destroy (logoChilliMordidoGO);
		// Rect is a struct, so each change is made on a copy of pixelInset and written back.
		Rect ml = GetComponent<GUITexture> ().pixelInset;
		ml.x = 0;
		GetComponent<GUITexture> ().pixelInset = ml;
		Rect ql = GetComponent<GUITexture> ().pixelInset;
		ql.y = 0;
		GetComponent<GUITexture> ().pixelInset = ql;
		Rect tl = GetComponent<GUITexture> ().pixelInset;
		tl.width = 960;
		GetComponent<GUITexture> ().pixelInset = tl;
		Rect wl = GetComponent<GUITexture> ().pixelInset;
		wl.height = 640;
		GetComponent<GUITexture> ().pixelInset = wl;
		GetComponent<GUITexture> ().texture = logoZaltaNix;
		// The offsets are set before Redimensionar so that the resize uses them.
		posDinamicaScript.desplazamientoX = 0;
		posDinamicaScript.desplazamientoY = 320;
		posDinamicaScript.Redimensionar ();
		yield return new WaitForSeconds (2.5f);
		Camera.main.audio.PlayOneShot (musicaIntro);
		intro.active = true;
		guiTexture.enabled = false;
	}

	public virtual void Main ()
	{
	}
}
