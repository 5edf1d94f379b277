/*
 * Throws a snowball every eight seconds. Each throw puts the ball back at this object's start
 * position with no motion and pushes it up and left with a random force. The throwing sprite shows
 * for 0.6 seconds. A player entering this trigger dies.
 */
using UnityEngine;

public class MrSugarNieve : MonoBehaviour {
	
	private Sprite[] sprites;
	
	public GameObject bolaNieve;
	public bool lanzada = false;
	private float ultimaLanzadaTiempo;
	private Vector3 posicionInicio;
	public Vector3 direccion;
	
	private bool cambiarSprite;
	
	// Use this for initialization
	void Start () {
		sprites = new Sprite[2];
		posicionInicio = gameObject.transform.position;
		
		int cont = 0;
		// Takes the first two Sprite components on the parent, in GetComponents order. Index 1 is
		// the one shown while throwing.
		foreach(Sprite spr in transform.parent.gameObject.GetComponents(typeof(Sprite)))
		{
			sprites[cont] = spr;
			cont++;
		}		
	}
	
	// Update is called once per frame
	void Update () {
		if(!lanzada)
		{
			sprites[0].enabled = false;
			sprites[1].enabled = true;
			
			bolaNieve.rigidbody.velocity = Vector3.zero;
			bolaNieve.rigidbody.angularVelocity = Vector3.zero;
			bolaNieve.transform.position = posicionInicio;
			
			ultimaLanzadaTiempo = Time.time;
			
			bolaNieve.active = true;
			lanzada = true;
			
			direccion = new Vector3(Random.Range(-8,-14),
				Random.Range(7,11),0);
			
			bolaNieve.rigidbody.AddForce(direccion.normalized * Random.Range(650,850), ForceMode.Force);
		}
		else if(ultimaLanzadaTiempo + 0.6f < Time.time)
		{
			sprites[0].enabled = true;
			sprites[1].enabled = false;
		}
		
		// For example, a throw at Time.time 10 swaps the sprites back after 10.6 and clears
		// lanzada after 18, so the next Update throws again.
		if(ultimaLanzadaTiempo + 8 < Time.time)
		{
			lanzada = false;
		}
	}
	
	void OnTriggerEnter(Collider c)
	{
		if(c.gameObject.tag.Equals("Player"))
		{
			PersonajePrincipal perso = c.gameObject.GetComponent(typeof(PersonajePrincipal)) as PersonajePrincipal;
			perso.MorirSugar();
		}
	}
}
