/*
 * Moves a platform up or down while a "Player"-tagged object stays in its trigger, then lets the
 * player go. OnTriggerStay freezes the player and steps the platform by velocidadPlataforma *
 * Time.deltaTime each physics step until alturaActual reaches alturaMax. OnTriggerExit reverses
 * subiendo and resets alturaActual to 0 so the next trip can run. Update snaps the parent back to
 * the height saved in Start whenever the first GUI button value is false.
 */
using UnityEngine;
[System.Serializable]
public class Ascensor : MonoBehaviour 
{
	public bool modoSubida = true;
	public float alturaMax = 2,alturaActual;
	public bool subiendo = true;
	public GameObject bola;
	public Transform plataforma;
	public int velocidadPlataforma = 2;
	public CrearPiezas_Iphone juego;
	public float posOriginalY;
	
	void Start()
	{
		posOriginalY = transform.parent.transform.position.y;
	}
	
	void Update()
	{
		if(!juego.valoresBotonesGUI[0])
		{
			Vector3 posicion = transform.parent.transform.position;
			posicion.y=posOriginalY;
			transform.parent.transform.position = posicion;
		}
	
	}
	
	void OnTriggerExit(Collider collision)
    {
		if(collision.gameObject.tag == "Player")
		{
			// Resetting to 0 is what re-enables movement, because OnTriggerStay stops once
			// alturaActual equals alturaMax exactly.
			subiendo =! subiendo;
			alturaActual = 0;
		}
    }
	
	void OnTriggerStay(Collider collision)
    {
		if(collision.gameObject.tag == "Player")
		{
			if(modoSubida == true)
			{
				// The player is held still only while a trip is in progress; its constant force is
				// turned back on when the trip ends.
				if(alturaActual != alturaMax)
				{
					collision.gameObject.constantForce.enabled = false;
					collision.gameObject.rigidbody.angularVelocity = new Vector3(0,0,0);
					collision.gameObject.rigidbody.velocity = new Vector3(0,0,0);
				}
				
				if(subiendo == true && alturaActual != alturaMax)
				{
					Vector3 posicionPlataforma = plataforma.position;
					posicionPlataforma.y = plataforma.position.y+(velocidadPlataforma*Time.deltaTime);
					plataforma.position = posicionPlataforma;
					// alturaActual counts distance travelled, so it grows whether the platform
					// rises or falls.
					alturaActual += velocidadPlataforma*Time.deltaTime;
					// The last step can overshoot. With alturaMax 2, speed 2 and deltaTime 0.6,
					// the total reaches 2.4 before clamping, so the platform moves 2.4 units.
					if(alturaMax < alturaActual)
					{
						alturaActual = alturaMax;
						subiendo = false;
						collision.gameObject.constantForce.enabled = true;
					}
				}
				else if(alturaActual != alturaMax)
				{
					Vector3 posicionPlataforma = plataforma.position;
					posicionPlataforma.y = plataforma.position.y-(velocidadPlataforma*Time.deltaTime);
					plataforma.position = posicionPlataforma;
					alturaActual += velocidadPlataforma*Time.deltaTime;
					if(alturaMax < alturaActual)
					{
						alturaActual = alturaMax;
						subiendo = true;
						collision.gameObject.constantForce.enabled = true;
					}
				}
			}
			else
			{
				if(alturaActual != alturaMax)
				{
					collision.gameObject.constantForce.enabled = false;
					collision.gameObject.rigidbody.angularVelocity = new Vector3(0,0,0);
					// In this mode only horizontal velocity is zeroed, so vertical motion is kept.
					Vector3 velocidad = collision.gameObject.rigidbody.velocity;
					velocidad.x = 0;
					collision.gameObject.rigidbody.velocity = velocidad;
				}
				if(subiendo == true && alturaActual != alturaMax)
				{
					// In this mode the directions are swapped: while subiendo is true, the
					// platform moves down.
					Vector3 posicionPlataforma = plataforma.position;
					posicionPlataforma.y = plataforma.position.y-(velocidadPlataforma*Time.deltaTime);
					plataforma.position = posicionPlataforma;
					alturaActual += velocidadPlataforma*Time.deltaTime;
					if(alturaMax < alturaActual)
					{
						alturaActual = alturaMax;
						subiendo = false;
						collision.gameObject.constantForce.enabled = true;
					}
				}
				else if(alturaActual != alturaMax)
				{
					Vector3 posicionPlataforma = plataforma.position;
					posicionPlataforma.y = plataforma.position.y+(velocidadPlataforma*Time.deltaTime);
					plataforma.position = posicionPlataforma;
					alturaActual += velocidadPlataforma*Time.deltaTime;
					if(alturaMax < alturaActual)
					{
						alturaActual = alturaMax;
						subiendo = true;
						collision.gameObject.constantForce.enabled = true;
					}
				}
			}

		}
    }
}
