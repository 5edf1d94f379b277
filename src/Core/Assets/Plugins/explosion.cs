using UnityEngine;
[System.Serializable]
public class Explosion : MonoBehaviour {
	
	public GameObject explosionParticle;
	public GameObject objetoVisible;
	public float fuerzaExplosion = 800;
	public float radioExplosion = 10;
	public bool explotar = true;
	public CrearPiezas_Iphone scriptCrearPiezas;
	public GameObject oilExplosion;
	public AudioClip sonido;
	public GameObject objetoColision;
	public bool forzarExplosion=false;
	public bool tipoCuentaAtras=false;
	private Vector3 posicionOriginal;
	public GameObject[] numeros;
	public Tiempo timer;
	public int tiempoExplosion = 60;//Tiempo en caso de ser tipo cuenta atras
	public GameObject contador;//Objeto indicador de la cuenta atras en forma de spheres
	public bool sinSonido = false;//Si no hay tiempo baja la musica de la cancion normal para subir la musica de supervivencia, no debe de sonar al explotar
	
	private int tiempoTimerExplosionTrasRegeneracion;//Tiempo de ejecución del timer, en concreto el tiempo que le indica cuando activarse dcho timer tras regenerarse la explosión
	private int segundosAEsperarTrasTiempoAtras;//Segudnos a esperar tras sobrepasar el tiempo marcado para explotar en caso de tipo cuenta atras y regenerarse
	private int tiempoExplosionOriginal;
	private int tiempoTimerExplosion;
	private float tiempoInicial,tiempoActual;
	
	// Use this for initialization
	void Start () 
	{
		tiempoExplosionOriginal = tiempoExplosion;
		posicionOriginal = transform.position;
		tiempoInicial = Time.time;
	}
	
	void OnTriggerEnter(Collider colli) 
	{
		if(tipoCuentaAtras == false && explotar && colli.gameObject.tag == "Player")
		{
			// Cleared before Morir and Explotar, so later enters do nothing until Activarse sets
			// it again.
			explotar = false;
			((PersonajePrincipal) colli.gameObject.GetComponent(typeof(PersonajePrincipal))).Morir();
			Explotar();
		}
	}
	
	void Update()
	{
		tiempoActual = Time.time-tiempoInicial;
		if(tipoCuentaAtras)
		{
			if(segundosAEsperarTrasTiempoAtras == 0)
			{
				// Seconds left in the current cycle: with tiempoExplosionOriginal 60 and offset 0,
				// 12.7 s elapsed gives (int)47.3 = 47.
				tiempoExplosion = (int)(tiempoExplosionOriginal - (tiempoActual-tiempoTimerExplosionTrasRegeneracion));
				
				// The cast truncates toward zero, so this is 0 anywhere from 59 to 61 seconds
				// after the offset.
				if(tiempoExplosion==0)//Si ha llegado el tiempo de explosión para regenerarse otra vez
				{
					Explotar();
					tiempoTimerExplosion = (int) tiempoActual;//El tiempo que le indica cuando empieza a esperar para activarse explotar
					// This 5-second wait must match the 5 in the wait formula below; the next
					// countdown is measured from when that wait ends.
					segundosAEsperarTrasTiempoAtras = 5;
					tiempoTimerExplosionTrasRegeneracion=tiempoTimerExplosion+segundosAEsperarTrasTiempoAtras;
					tiempoExplosion=tiempoExplosionOriginal;
					contador.SetActiveRecursively(false);
				}else
				CuentaAtras();
			}else
			{
				// Reaches 0 between 4 and 6 seconds after tiempoTimerExplosion, which was
				// truncated to whole seconds.
				segundosAEsperarTrasTiempoAtras = (int)(5-(tiempoActual-tiempoTimerExplosion));
				if(segundosAEsperarTrasTiempoAtras == 0)//Si ha aascendido la bomba y es tiempo de activarse y explotar otra vez
				{
					Activarse();
					contador.SetActiveRecursively(true);
				}
			}	
		}else
		if(!explotar && !scriptCrearPiezas.valoresBotonesGUI[0])
			Activarse();
		
		if(forzarExplosion)
			Explotar();
	}
	
	public virtual void Activarse()
	{
		rigidbody.velocity = new Vector3(0,0,0);
		rigidbody.angularVelocity = new Vector3(0,0,0);//parar de girar
		objetoColision.active = true;
		explotar = true;
		objetoVisible.renderer.enabled = true;
		transform.position = posicionOriginal;
		
		// Each reactivation instantiates a fresh, inactive particle object from oilExplosion;
		// Explotar shows whichever one explosionParticle holds.
		explosionParticle = (GameObject)Instantiate(oilExplosion, posicionOriginal, Quaternion.identity);
		explosionParticle.SetActiveRecursively(false);
	}
	
	public virtual void Explotar()
	{
		// Cleared first so a forced explosion fires only once.
		forzarExplosion = false;
		explotar = false;
		Collider[] colliders = Physics.OverlapSphere(transform.position, radioExplosion);
		foreach (Collider objHit in colliders)
		{
			if (!objHit)
			continue;
 
			// Force is scaled by mass so every body gets the same change in speed; trigger
			// colliders are skipped, and the 3 lifts the push upward.
			if (objHit.rigidbody && !objHit.gameObject.collider.isTrigger)
			objHit.rigidbody.AddExplosionForce(fuerzaExplosion * objHit.rigidbody.mass, transform.position, radioExplosion, 3f);
		}
			objetoColision.active=false;
		
		if(!sinSonido)
		Camera.main.audio.PlayOneShot(sonido,1f);
		explosionParticle.SetActiveRecursively(true);
		explosionParticle.active=true;
		objetoVisible.renderer.enabled=false;
	}
	
	public virtual void CuentaAtras()
	{
		int cuenta = tiempoExplosion;
		// Splits into three digits: 125 gives 5, 2, 1; any thousands digit is dropped, so numeros
		// needs three entries.
		int unidad = cuenta % 10;
        	cuenta/=10;
		int decenas = cuenta % 10;
        	cuenta/=10;
		int centena = cuenta % 10;
        
		numeros[0].renderer.material.mainTexture = timer.texturaNumeros[unidad];
		numeros[1].renderer.material.mainTexture = timer.texturaNumeros[decenas];
		numeros[2].renderer.material.mainTexture = timer.texturaNumeros[centena];
	}
}
