using UnityEngine;
[System.Serializable]
public class BotonPulsar : MonoBehaviour {
	
	private GameObject objectoColisionando = null;//Almacena el objeto que colisiona con el botón de pulsar. Si se trata de otro pokemon puede ser que finalmente pase lo siguiente, que se pare este pokemon que ha aterrizado sobre el botón pero que por alguna casualidad se active OnTriggerExit y se active la capsula, la desactive, disminuya el tamaño ... Quiero decir que: Tengo que comprobar que el pokemon que ha salido del collider del botón es el mismo que el pokemon que ha entrado(osea el pokemon con el que se orifinó esta colisión)
	public bool pulsado = false;//Si esta pulsado o no
	
	void Update() 
	{
	// A destroyed object compares equal to null in Unity, so this releases the button when the
	// object on it is gone without an exit event.
	if(pulsado && objectoColisionando==null){
		pulsado=false;
		Vector3 escala = transform.parent.transform.localScale;
		escala.y = 0.4f;
		transform.parent.transform.localScale = escala;
		}
	}
	
	/// <summary>
	/// Runs on every physics step while something overlaps; with two objects inside, the last one
	/// reported becomes objectoColisionando.
	/// </summary>
	void OnTriggerStay(Collider collision)
    {
		if(collision.gameObject.tag == "Escenario")
		return;
		objectoColisionando = collision.gameObject;//Para que luego no tengamos problemas cuando salga para ver que sea el mismo que ha entrado
		pulsado = true;//Estado del botón pulsado
		Vector3 escala = transform.parent.transform.localScale;
		escala.y = 0.15f;//Bajamos un poco la base del botón para que se pueda apreciar que se ha pulsado el botón
		transform.parent.transform.localScale = escala;
		Vector3 tamano = gameObject.GetComponent<BoxCollider>().size;
		// Pressed size 3 and rest size 1.3 in OnTriggerExit must stay paired, or the button will
		// not return to its resting box.
		tamano.x = 3;//Aumentamos el tamaño del collider para que este siga tocando el pokemon que ha aterrizado sobre el botón
		gameObject.GetComponent<BoxCollider>().size = tamano;
		tamano = gameObject.GetComponent<BoxCollider>().size;
		tamano.y = 3;//Aumentamos el tamaño del collider para que este siga tocando el pokemon que ha aterrizado sobre el botón
		gameObject.GetComponent<BoxCollider>().size = tamano;
	}
	
	void OnTriggerExit(Collider collision)
    {
		if(collision.gameObject.tag == "Escenario")
		return;
		if(objectoColisionando!=collision.gameObject)//Si el ojeto que sale no es el mismo que entró, el botón sigue pulsado
		return;
		pulsado = false;//Estado del botón pulsado
		objectoColisionando = null;
		Vector3 escala = transform.parent.transform.localScale;
		// Rest height 0.4 must match the value restored in Update.
		escala.y = 0.4f;
		transform.parent.transform.localScale = escala;
		Vector3 tamano = gameObject.GetComponent<BoxCollider>().size;
		tamano.x = 1.3f;//Lo dejamos otra vez en su estado normal
		gameObject.GetComponent<BoxCollider>().size = tamano;
		tamano = gameObject.GetComponent<BoxCollider>().size;
		tamano.y = 1.3f;//Lo dejamos otra vez en su estado normal
		gameObject.GetComponent<BoxCollider>().size = tamano;
	}
}
