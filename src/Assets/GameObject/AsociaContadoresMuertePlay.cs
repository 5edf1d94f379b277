/*
 * Holds inspector links to two ContadorMuertePlay components and a ContadorTotalScore, and runs no
 * logic of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class AsociaContadoresMuertePlay : MonoBehaviour
{
	public ContadorMuertePlay contadorMuerte;
	public ContadorMuertePlay contadorPlay;
	public ContadorTotalScore totalScore;
	public virtual void Main ()
	{
	}
}
