/*
 * Holds a scene's piece counts, level progress flags and scoring values as Unity component fields,
 * with defaults set in the constructor.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ConfigEscenarioNoInicial : MonoBehaviour
{
	public int numPiezasHorizontales;
	public int numPiezasVerticales;
	public int numPiezasMaderaHorizontales;
	public int numPiezasHorizontalesActuales;
	public int numPiezasVerticalesActuales;
	public int numPiezasMaderaHorizontalesActuales;
	public bool nivelPasado;
	public object siguienteNivel;
	public int numNivelActual;
	[NonSerialized]
	public static int score;
	[NonSerialized]
	public static int mordiguitosSalvados;
	public int scoreASumar;
	public bool resumenScore;

	/// <summary>
	/// Inspector-serialized values replace these defaults after construction.
	/// </summary>
	public ConfigEscenarioNoInicial()
	{
		numPiezasHorizontales = 4;
		numPiezasVerticales = 4;
		numPiezasMaderaHorizontales = 4;
		numNivelActual = 1;
		scoreASumar = 10;
	}

	public virtual void Main()
	{
	}
}
