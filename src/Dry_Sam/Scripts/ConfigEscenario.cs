/*
 * Holds a level's piece limits and current piece counts. Each frame it derives a score from
 * elapsed time and pieces, and pushes the remaining count of each kind to numPiezas. Start fixes
 * the points lost per second and loads the level banner texture for the system language.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ConfigEscenario : MonoBehaviour
{
	public int numPiezasHorizontales;
	public int numPiezasVerticales;
	public int numPiezasMaderaHorizontales;
	public int numPiezasMuelle;
	public int numPiezasIman;
	public int numPiezasIndefinido;
	public int numPiezasHorizontalesActuales;
	public int numPiezasVerticalesActuales;
	public int numPiezasMaderaHorizontalesActuales;
	public int numPiezasMuelleActuales;
	public int numPiezasImanActuales;
	public int numPiezasIndefinidoActuales;
	public bool nivelPasado;
	public object siguienteNivel;
	public int numNivelActual;
	public float score;
	/// <summary>
	/// Static, so one value is shared by every instance and survives across them.
	/// </summary>
	[NonSerialized]
	public static int mordiguitosSalvados;
	public int scoreASumar;
	public bool resumenScore;
	public int segundosIdealPasarselo;
	public Tiempo scriptTimer;
	public GUITexture imagenNivelEscenario;
	public float valorSegundoScore;
	private int ininumPiezasHorizontales;
	private int ininumPiezasVerticales;
	private int ininumPiezasMaderaHorizontales;
	private int ininumPiezasMuelle;
	private int ininumPiezasIman;
	public NumPiezas numPiezas;
	public int numVecesPlay;
	public int numVecesMuerto;
	public bool noSumarScore;

	public ConfigEscenario()
	{
		numPiezasHorizontales = 4;
		numPiezasVerticales = 4;
		numPiezasMaderaHorizontales = 4;
		numPiezasMuelle = 4;
		numPiezasIman = 4;
		numPiezasIndefinido = 4;
		numNivelActual = 1;
		scoreASumar = 10;
		segundosIdealPasarselo = 60;
	}

	public virtual void Start()
	{
		CrearBaner();
		score = 999;
		// Example: default limits of 4 with all counts at 0 give 5 * 4 * 25 = 500. That leaves 499
		// for time, so valorSegundoScore is 499 / 60 ≈ 8.32.
		var puntosPiezas = (float)((numPiezasHorizontales - numPiezasHorizontalesActuales + (numPiezasVerticales - numPiezasVerticalesActuales) + (numPiezasMaderaHorizontales - numPiezasMaderaHorizontalesActuales) + (numPiezasMuelle - numPiezasMuelleActuales) + (numPiezasIman - numPiezasImanActuales)) * 25);
		var puntosTiempo = 999 - puntosPiezas;
		
		valorSegundoScore = puntosTiempo / segundosIdealPasarselo;
		// With these trackers at 0, CambioPiezas sends an update only for kinds whose count is not
		// 0.
		ininumPiezasHorizontales = 0;
		ininumPiezasVerticales = 0;
		ininumPiezasMaderaHorizontales = 0;
		ininumPiezasMuelle = 0;
		var localizacion = "en";
		
		switch (Application.systemLanguage.ToString())
		{
			case "Spanish":
				localizacion = "es";
				break;
			case "French":
				localizacion = "fr";
				break;
			case "German":
				localizacion = "de";
				break;
			case "Portuguese":
				localizacion = "pt";
				break;
			case "Russian":
				localizacion = "ru";
				break;
			case "Chinese":
				localizacion = "ch";
				break;
			case "Korean":
				localizacion = "ko";
				break;
			case "Italian":
				localizacion = "it";
				break;
			case "Japanese":
				localizacion = "jp";
				break;
			default:
				localizacion = "en";
				break;
		}
		
		// Example: Spanish on level 9 loads "_Localizacion/es/es_level2". If no such resource
		// exists, Resources.Load gives null and the texture is cleared.
		imagenNivelEscenario.texture = (Texture)global::UnityEngine.Resources.Load("_Localizacion/" + localizacion + "/" + localizacion + "_level" + NumeroNivel());
	}

	public virtual void Update()
	{
		if (!nivelPasado)
			CalcularScore();
		
		CambioPiezas();
	}

	public virtual void CalcularScore()
	{
		var descuentoTiempo = 0f;
		score = 999;
		
		// The time deduction stops growing at segundosIdealPasarselo seconds.
		if (segundosIdealPasarselo > scriptTimer.tiempo)
			descuentoTiempo = scriptTimer.tiempo * valorSegundoScore;
		else
			descuentoTiempo = segundosIdealPasarselo * valorSegundoScore;
		
		score -= descuentoTiempo;
		// Example: 30 seconds at 8.32 costs about 249.5, and 2 pieces cost 50, so the score is
		// about 699.5.
		score -= (numPiezasHorizontalesActuales + numPiezasVerticalesActuales + numPiezasMaderaHorizontalesActuales + numPiezasMuelleActuales + numPiezasImanActuales) * 25;
		
		// Written as !(score >= 0), so a NaN score also becomes 0.
		if (!(score >= 0))
			score = 0;
	}

	public virtual void CambioPiezas()
	{
		// Only the first changed kind is sent in a frame, so several changes reach numPiezas over
		// successive frames. The first argument selects the kind, and the second is the limit
		// minus the current count.
		if (ininumPiezasHorizontales != numPiezasHorizontalesActuales)
		{
			ininumPiezasHorizontales = numPiezasHorizontalesActuales;
			numPiezas.CambiarNumero(3, numPiezasHorizontales - numPiezasHorizontalesActuales);
		}
		else if (ininumPiezasVerticales != numPiezasVerticalesActuales)
		{
			ininumPiezasVerticales = numPiezasVerticalesActuales;
			numPiezas.CambiarNumero(4, numPiezasVerticales - numPiezasVerticalesActuales);
		}
		else if (ininumPiezasMaderaHorizontales != numPiezasMaderaHorizontalesActuales)
		{
			ininumPiezasMaderaHorizontales = numPiezasMaderaHorizontalesActuales;
			numPiezas.CambiarNumero(2, numPiezasMaderaHorizontales - numPiezasMaderaHorizontalesActuales);
		}
		else
		{
			if (ininumPiezasMuelle != numPiezasMuelleActuales)
			{
				ininumPiezasMuelle = numPiezasMuelleActuales;
				numPiezas.CambiarNumero(1, numPiezasMuelle - numPiezasMuelleActuales);
			}
		}
	}

	public virtual int NumeroNivel()
	{
		// Maps levels onto 1 to 7: for example 7 gives 7 and 8 gives 1, and 0 gives 7. A negative
		// level gives a negative result, because C# % keeps the sign.
		var nivel = numNivelActual % 7;
		
		if (nivel == 0)
			nivel = 7;
		
		return nivel;
	}

	public virtual void CrearBaner()
	{
	}

	public virtual void Main()
	{
	}
}
