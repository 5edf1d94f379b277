using UnityEngine;

public class ObjetosEscenario : MonoBehaviour {
	
	public bool colocada = false;
	public GameObject camaraPrincipal;
	public Texture texturaIconoRotar;
	public Material materialColision;
	public bool rotando = false;
	public bool congela = false;
	public float retardo;
	public float retardoRotacion = 0.03f;
	public bool retardadoYa;
	public bool colisionando = false;
	public GameObject juego;
	public CrearPiezas_Iphone scriptCrearPiezas;
	public ConfigEscenario scriptConfigEscenario;
	Material materialSinColision;
	MeshRenderer meshRenderer;
	public bool tocandoEscenario = false;
	bool bloqueoMaterial = false;

	
	// Use this for initialization
	public void  Start () {
	
		camaraPrincipal = GameObject.Find("Camara");
		juego = GameObject.Find("_Juego");
		scriptCrearPiezas = juego.GetComponent(typeof (CrearPiezas_Iphone)) as CrearPiezas_Iphone;
		scriptConfigEscenario = (ConfigEscenario) GameObject.Find("_ConfigEscenario").GetComponent(typeof (ConfigEscenario));

		meshRenderer = this.GetComponent(typeof (MeshRenderer)) as MeshRenderer;
		
		if (meshRenderer != null) {
			materialSinColision = meshRenderer.material;
		}

	}
	
	// Update is called once per frame
	public void  Update () {

	}
	
	public void OnCollisionEnter(Collision collider) {
		if (collider.gameObject.tag == "Escenario") {
			tocandoEscenario = true;
		}
	}
	
	public void OnCollisionExit(Collision collider) {
		if (collider.gameObject.tag == "Escenario") {
			tocandoEscenario = false;
		}
	}
	
	public void OnTriggerStay(Collider collision) {
		//sin colision con nubes
		if (colocada || collision.gameObject.tag == "FondoEscenario" || collision.gameObject.transform.parent != null && collision.gameObject.transform.parent.gameObject == this.gameObject) return;
		
		//activa botón no dejar
		scriptCrearPiezas.piezaColisionandoAlPonerla = true;
		colisionando = true;
		//cambiar material a rojo si toca otra pieza
		if (!bloqueoMaterial && meshRenderer != null) meshRenderer.material = materialColision;
	}

	public void OnTriggerExit(Collider collision) {
		//sin colision con nubes
		if (colocada || collision.gameObject.tag == "FondoEscenario" || collision.gameObject.transform.parent != null && collision.gameObject.transform.parent.gameObject == this.gameObject) return;
		//activa botón no dejar
		scriptCrearPiezas.piezaColisionandoAlPonerla = false;
		colisionando = false;
		//cambiar material a normal si se queda sin tocar otra pieza
		if (!bloqueoMaterial && meshRenderer != null) meshRenderer.material = materialSinColision;
	}

	public void BloquearMaterialSinColision () {
		bloqueoMaterial = true;
		//si es pieza de madera
		if (meshRenderer != null) meshRenderer.material = materialSinColision;
		else {
			//recorro piezas hijas y les mando bloquear material
			foreach (Transform child in transform) {
				((MaderaHijaBorrar) child.gameObject.GetComponent(typeof (MaderaHijaBorrar))).BloquearMaterialSinColision();
			}
		}
	}

	public void DesbloquearMaterialColision () {
		bloqueoMaterial = false;
		//recorro piezas hijas y les mando desbloquear material
		if (meshRenderer == null) foreach (Transform child in transform) {
			((MaderaHijaBorrar) child.gameObject.GetComponent(typeof (MaderaHijaBorrar))).DesbloquearMaterialColision();
		}
	}
	
	public void OnDestroy () {
		if (this.gameObject.tag == "MaderaHorizontal") scriptConfigEscenario.numPiezasMaderaHorizontalesActuales--;
	}
}
