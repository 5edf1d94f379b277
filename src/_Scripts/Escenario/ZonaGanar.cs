/*
 * Ends a level when the player stands still in this trigger. Start picks a language code and
 * builds a hidden blurred overlay, so it must run before OnTriggerStay, which reads
 * scriptPersonaje, fondoDifuminado and asociacionContador. On a win, the coroutine stops the timer
 * and scores the level with bonuses. It shows the overlay's counters, saves progress through
 * xmlManager and waits. It then either plays the final comic for level 28 or loads the scene at
 * index siguienteNivel.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ZonaGanar : MonoBehaviour {

	public GameObject personajePrincipal;
	
	public GUITexture guiTextGanar;//textura de victoria
	
	public ConfigEscenario scriptConfigEscenario;
	public CrearPiezas_Iphone scriptCrearPiezas;
	
	public int tiempoEspera = 3;
	/// <summary>
	/// Never reassigned here, so every win loads scene index 1.
	/// </summary>
	int siguienteNivel = 1;
	
	/// <summary>
	/// Set before the first yield, so the later OnTriggerStay calls made while the coroutine waits
	/// fail the check and the win runs once.
	/// </summary>
	public bool ganado = false;
	
	private PersonajePrincipal scriptPersonaje;
	
	public XMLManager xmlManager;
	
	public int calculo = 0;
	
	private Tiempo scriptTimer;
	
	public GameObject fondoDifuminado;
	public GameObject prefabFondoDifuminado;
	
	private AsociaContadoresMuertePlay asociacionContador;
	
	public AudioClip musicaGanar;
	
	/// <summary>
	/// Stays "en" for any system language not listed in Start, and forms the folder and prefix of
	/// the localized texture path.
	/// </summary>
	private string idioma = "en";

	public void Start () {
		
		
		scriptPersonaje = personajePrincipal.GetComponent<PersonajePrincipal>();
		
		if(Application.systemLanguage == SystemLanguage.English)
		idioma = "en";
		else if(Application.systemLanguage == SystemLanguage.Spanish)
		idioma = "es";
		else if(Application.systemLanguage == SystemLanguage.French)
		idioma = "fr";
		else if(Application.systemLanguage == SystemLanguage.German)
		idioma = "de";
		else if(Application.systemLanguage == SystemLanguage.Portuguese)
		idioma = "pt";
		else if(Application.systemLanguage == SystemLanguage.Russian)
		idioma = "ru";
		else if(Application.systemLanguage == SystemLanguage.Chinese)
		idioma = "ch";
		else if(Application.systemLanguage == SystemLanguage.Korean)
		idioma = "ko";
		else if(Application.systemLanguage == SystemLanguage.Italian)
		idioma = "it";
		else if(Application.systemLanguage == SystemLanguage.Japanese)
		idioma = "jp";
		
		// The overlay is placed at the origin, moved to z = 1 and kept inactive until a win
		// switches it on.
		fondoDifuminado = (GameObject)Instantiate(prefabFondoDifuminado, Vector3.zero, prefabFondoDifuminado.transform.rotation);
		
		Vector3 posicionFondo = fondoDifuminado.transform.position;
		posicionFondo.z = 1;
		fondoDifuminado.transform.position = posicionFondo;
		
		asociacionContador = fondoDifuminado.GetComponent<AsociaContadoresMuertePlay>();

		fondoDifuminado.SetActiveRecursively(false);
	}
	/// <summary>
	/// Returning IEnumerator makes Unity run each call as a coroutine, started again every physics
	/// step while the player is inside.
	/// </summary>
	public IEnumerator OnTriggerStay (Collider collision) {
		
		if (collision.gameObject.tag == "Player" && ganado == false && scriptPersonaje.tocandoSuelo == true && !scriptPersonaje.muerto && scriptCrearPiezas.SeleccionadoCualquierBotonBarra(0)) {
			
			ganado = true;
			
			scriptConfigEscenario.scriptTimer.parar = true;
			
			// For example, idioma "es" loads "_Localizacion/es/es_congratulations".
			guiTextGanar.texture = (Texture) Resources.Load("_Localizacion/"+idioma+"/"+idioma+"_congratulations");
			// Must come before the total at 165, which adds the scoreASumar set here.
			CalculoScore();
			
			
			(personajePrincipal.GetComponent(typeof(PersonajePrincipal)) as PersonajePrincipal).Parar ();
			
			
			(personajePrincipal.GetComponent(typeof(PersonajePrincipal)) as PersonajePrincipal).SonidoFinEscenario ();
			
			personajePrincipal.rigidbody.isKinematic = true;
			
			scriptConfigEscenario.nivelPasado = true;
			
			
			ganado = true;
			
			fondoDifuminado.SetActiveRecursively (true);
			
			asociacionContador.contadorMuerte.ScoreMuertePlay(scriptConfigEscenario.numVecesMuerto);
			asociacionContador.contadorPlay.ScoreMuertePlay(scriptConfigEscenario.numVecesPlay - 1);
			
			// Each death or extra play removes 25 points. Two deaths give 100 - 50 = 50, and five
			// give -25, which is clamped to 0. One play gives a bonusPlay of 100.
			int bonusMuerto = 100 - (scriptConfigEscenario.numVecesMuerto * 25);
			int bonusPlay = 100 - ((scriptConfigEscenario.numVecesPlay - 1) * 25);
			
			if(bonusMuerto < 0){
			bonusMuerto = 0;
			}
			if(bonusPlay < 0){
			bonusPlay = 0;
			}
			
			int totalScore = scriptConfigEscenario.scoreASumar + bonusMuerto + bonusPlay;
			
			// For example, 850 + 100 + 50 = 1000 is capped to 999. The cap runs before
			// noSumarScore, which can still force 0.
			if(totalScore > 999) totalScore = 999;
			
			if(scriptConfigEscenario.noSumarScore) totalScore = 0;
			
			
			
			asociacionContador.totalScore.TotalScore(totalScore);
	
			xmlManager.EscribirNiveles(scriptConfigEscenario.numNivelActual + 1);
			xmlManager.EscribirScores(scriptConfigEscenario.numNivelActual, totalScore);
			xmlManager.EscribirVecesPlay(scriptConfigEscenario.numNivelActual, scriptConfigEscenario.numVecesPlay);
			
			
			// newRecord is read after EscribirScores, so it reflects the score just written.
			if(xmlManager.newRecord && !scriptConfigEscenario.noSumarScore){
				GameObject go = GameObject.Find("_GUI");
				go.guiTexture.enabled = true;
			}
			
			// Set before the wait, so the piece input stays under control during the delay.
			scriptCrearPiezas.input.controlado = true;
			yield return new WaitForSeconds(tiempoEspera);
			
			if(scriptConfigEscenario.numNivelActual == 28){
				Camera.main.audio.Stop();
				
				// The win clip plays only when globalData[2] is nonzero.
				if(InputManager.globalData[2] != 0) 
					Camera.mainCamera.audio.PlayOneShot(musicaGanar);
				
				GameObject padre = scriptConfigEscenario.gameObject.transform.parent.gameObject;
				
				padre.AddComponent("GUITexture");
				padre.guiTexture.texture = (Texture) Resources.Load("comicFinal");
				
				
				
				// Rect is a struct, so each field is changed on a copy and written back.
				Rect inset = padre.guiTexture.pixelInset;
				inset.x = 0;
				padre.guiTexture.pixelInset = inset;
				inset = padre.guiTexture.pixelInset;
				inset.y = 0;
				padre.guiTexture.pixelInset = inset;
				
				// Only an exact 1024x768 screen gets a full-size inset. Every other size uses
				// 960x640.
				if(Screen.width == 1024 && Screen.height == 768){
					inset = padre.guiTexture.pixelInset;
					inset.width = 1024;
					padre.guiTexture.pixelInset = inset;
					inset = padre.guiTexture.pixelInset;
					inset.height = 768;
					padre.guiTexture.pixelInset = inset;
				}
				else{
					inset = padre.guiTexture.pixelInset;
					inset.width = 960;
					padre.guiTexture.pixelInset = inset;
					inset = padre.guiTexture.pixelInset;
					inset.height = 640;
					padre.guiTexture.pixelInset = inset;
				}
			
			
				// A zero scale makes the GUITexture's size come from pixelInset alone.
				Vector3 posicionPadre = padre.transform.position;
				posicionPadre.z = 50;
				padre.transform.position = posicionPadre;
				Vector3 escalaPadre = padre.transform.localScale;
				escalaPadre.x = 0;
				padre.transform.localScale = escalaPadre;
				escalaPadre = padre.transform.localScale;
				escalaPadre.y = 0;
				padre.transform.localScale = escalaPadre;
				
				yield return new WaitForSeconds(9.5f);
				Application.LoadLevel(siguienteNivel);	
			}
			else{
			
				// Levels 7, 14 and 21 add one to globalData[0], matching the seven levels per
				// world in CalcularMundo.
				if(scriptConfigEscenario.numNivelActual % 7 == 0)
					InputManager.globalData[0] = InputManager.globalData[0] + 1;
				Screen.showCursor = true;
				yield return new WaitForSeconds(1);
				Application.LoadLevel(siguienteNivel);	
				
			}
		}
	}
	
	/// <summary>
	/// Truncates the float score to int into both calculo and scoreASumar, and counts one more
	/// saved character in the static counter.
	/// </summary>
	public virtual void CalculoScore () {
		calculo = (int)(scriptConfigEscenario.score);
		
		ConfigEscenario.mordiguitosSalvados ++;	
		scriptConfigEscenario.scoreASumar = (int)(scriptConfigEscenario.score);
		scriptConfigEscenario.resumenScore = true;
	}
	
	/// <summary>
	/// Counts one world per seven levels. Level 7 gives 1; level 8 goes 8→cont 2, 1 stops, so 2;
	/// level 15 gives 3. Levels of 7 or less give 1.
	/// </summary>
	public virtual int CalcularMundo () {
		
		int cont = 1;
		for (int i = scriptConfigEscenario.numNivelActual; i > 7; i -= 7) {
			cont += 1;
		}
		return cont;
	}
	
	virtual public void Main() {
	}
}
