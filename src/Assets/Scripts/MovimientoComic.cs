/*
 * Slides the GUI texture's left edge from x 0 to 960 over tiempoRecorrido seconds. At 50 of 100
 * seconds x is 480, and after the end it stays at 960.
 */
using UnityEngine;

[System.Serializable]
public class MovimientoComic : MonoBehaviour
{
	public float tiempoInicio;
public float tiempoRecorrido=100;
public Vector2 vector;
	public void Start () {
		tiempoInicio=Time.time;
	}	
	public void Update () {
		vector=Vector2.Lerp(new Vector2(0,0),new Vector2(960,0), (Time.time-tiempoInicio)/tiempoRecorrido);
		Rect inset=guiTexture.pixelInset;
		inset.x=vector.x;
		guiTexture.pixelInset=inset;
	}
}
