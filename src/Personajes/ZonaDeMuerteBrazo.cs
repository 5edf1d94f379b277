/*
 * Plays random arm clips one after another with random pauses between them, and kills the player
 * through MorirSugar on trigger contact.
 */
using UnityEngine;

#pragma warning disable 0219
#pragma warning disable 0414 
#pragma warning disable 0162 

[System.Serializable]
public class ZonaDeMuerteBrazo : MonoBehaviour
{
	private float tiempoInicio;
	private int tiempoDuracion;
	public ZonaDeMuerteBrazo ()
	{
		tiempoDuracion = 7;
	}
	public virtual void  Start ()
	{
		tiempoInicio = Time.time;
	}
	public virtual void  Update ()
	{
		// A new clip starts only once the current one has stopped and more than tiempoDuracion
		// seconds have passed since tiempoInicio; the first wait is 7 seconds from Start.
		if (!animation.isPlaying && !(tiempoInicio+tiempoDuracion >= Time.time))
			CambiarAnimacion();
			
	}
	
	public virtual void  CambiarAnimacion ()
	{
		tiempoInicio = Time.time;
		// Integer Random.Range leaves out its upper bound, so waits are 7 to 9 seconds and clips
		// run from mrsugar_brazo1 to mrsugar_brazo3.
		tiempoDuracion = Random.Range(7, 10);
		animation.clip = animation.GetClip("mrsugar_brazo" + Random.Range(1, 4));
		animation.Play();
	}
	
	public virtual void  OnTriggerEnter (Collider colli)
	{
		if (colli.gameObject.tag == "Player"){
			((PersonajePrincipal)colli.gameObject.GetComponent("PersonajePrincipal")).MorirSugar();
		}
	}
	
	public virtual void  Main ()
	{
	}
}
