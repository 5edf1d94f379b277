/*
 * Drives the player ball. Each physics step it picks an animation name and kills the ball after a
 * fall deeper than alturaMaxCaida. It switches the constant force on only while the ball stands on
 * ground, play is pressed and it is not stopped. Ground contact is tracked by adding tagged
 * objects on collision enter and removing them on exit, so an empty list means airborne and the
 * exit height becomes the fall start. Morir and MorirSugar stop the body and start Respawn, which
 * calls Vivir to reset it. Update makes the camera follow the ball within the CamaraControl
 * limits.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;

[System.Serializable]
public class PersonajePrincipal : MonoBehaviour
{
	public bool tocandoSuelo = true;
	public float alturaMaxCaida = 6.5f;
	/// <summary>
	/// Height where the current airborne phase began, truncated to an int by each assignment (y =
	/// 9.8 stores 9); falls are measured from it.
	/// </summary>
	public int alturaInicioCaida;
	public bool muerto;
	/// <summary>
	/// Set by Morir and MorirSugar and cleared only by the Vivir methods; while it is set, springs
	/// no longer revive the ball and further collisions do not call Morir again.
	/// </summary>
	public bool muerto_Muelle;
	public Material materialVida;
	private float maxCamaraMovimientoX;
	private CamaraControl camaraControl;
	/// <summary>
	/// Ground-type objects currently in contact; an empty list after an exit marks the ball as
	/// airborne.
	/// </summary>
	public Array objetosEscenarioTocando = new Array();
	public GUI_seleccionpieza botonPlay;
	public Vector3 posicionInicialBola = new Vector3(-17, 9.345392f, 0);
	public bool parar;
	public string animacion = "parado";
	private SpritePersonaje spritePersonaje;
	public CambiarCancion gestorSonidos;
	public AudioClip[] sonidos;
	public bool sonidoMuerteHecho;
	public bool sonidoTocarSueloHecho;
	private float tiempoUltimoSonidoCaida;
	/// <summary>
	/// Seconds spent airborne below the fall start height; reset on landing and used to skip the
	/// fall sound for short drops.
	/// </summary>
	public float contadorSinTocarSuelo;
	/// <summary>
	/// Object the ball last left; a Muelle tag here exempts the fall from both the fall death and
	/// the fall sound.
	/// </summary>
	public GameObject ultimoObjetoTocado;
	public float backupMovimientoAnteriorPersonaje;
	public bool pulsadoPlayPrimeraVez;
	private Vector2 iniOffSet;
	
	public virtual void Start()
	{
	    // Caches the start position, camera limit, sprite and texture offset once; the other
	    // methods use these cached values.
	    posicionInicialBola = this.transform.position;
	    this.camaraControl = ((CamaraControl)(UnityEngine.Camera.main.GetComponent("CamaraControl")));
	    this.maxCamaraMovimientoX = this.camaraControl.MaxDer_X;
	    this.spritePersonaje = ((SpritePersonaje)this.gameObject.GetComponent(typeof(SpritePersonaje)));
	    this.iniOffSet = this.renderer.material.mainTextureOffset;
	}
	
	public virtual void FixedUpdate()
	{
	    CaparMaximaFuerza();
	    // Animation follows the force: off means parado, on means andando; a dead ball keeps
	    // whatever name Morir set.
	    if( !(this.constantForce.enabled) && ! muerto )
	    {
	        animacion = "parado";
	    }
	    else
	    {
	        if( !(muerto) )
	        {
	            animacion = "andando";
	        }
	    }
	
	
	    // Airborne states override the walk names: below the start height is cayendo and adds to
	    // contadorSinTocarSuelo, above it is saltando, and equal height keeps the earlier name.
	    if( !(muerto) && !( tocandoSuelo) )
	    {
	        if( alturaInicioCaida > this.transform.position.y )
	        {
	            animacion = "cayendo";
	            contadorSinTocarSuelo += UnityEngine.Time.deltaTime;
	        }
	        else
	        {
	            if( !(muerto) && !( tocandoSuelo) )
	            {
	                if( alturaInicioCaida < this.transform.position.y )
	                {
	                    animacion = "saltando";
	                }
	            }
	        }
	    }
	    if( !(tocandoSuelo) )
	    {
	        // Fall death: with start height 10 and y 3.4, 6.6 > 6.5, so the ball is marked dead
	        // and stopped, but Morir waits for the next non-spring collision; tocandoSuelo is
	        // forced true here.
	        if( alturaInicioCaida - this.transform.position.y > alturaMaxCaida && ultimoObjetoTocado.tag != "Muelle" )
	        {
	            muerto = true;
	            tocandoSuelo = true;
	            this.parar = true;
	        }
	    }
	
	    // In the grounded, running case the force is only ever switched on, and only once play is
	    // pressed; any airborne or stopped step switches it off, so the ball cannot push itself in
	    // mid-air.
	    if( tocandoSuelo && ! parar )
	    {
	        if( !(this.constantForce.enabled) && botonPlay.pulsada && !( parar ) )
	        {
	            this.constantForce.enabled = true;
	        }
	    }
	    else
	    {
	        this.constantForce.enabled = false;
	    }
	
	   GestorSonidos();
	}
	
	public virtual void Update()
	{
		SeguirCamara();
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
	    // A ball marked dead by the fall check dies on its first contact with anything but a
	    // spring; once Morir sets muerto_Muelle this branch is skipped.
	    if( muerto && !muerto_Muelle && collision.gameObject.tag != "Muelle" )
	    {
	        Morir();
	    }
	    else
	    {
	        if( collision.gameObject.tag == "Plataforma" || collision.gameObject.tag == "Escenario" || collision.gameObject.tag == "VigaHorizontal" || collision.gameObject.tag == "VigaVertical" || collision.gameObject.tag == "MaderaHorizontal" )
	        {
	            tocandoSuelo = true;
	            contadorSinTocarSuelo = 0	;
	            sonidoTocarSueloHecho = false;
	            objetosEscenarioTocando.Add(collision.gameObject);
	
	        }
	
	        // A spring cancels a pending fall death and restarts fall measurement from the current
	        // height, unless Morir has already run.
	        if( collision.gameObject.tag == "Muelle" && !( muerto_Muelle ) )
	        {
	            muerto = false;
	            parar = false;
	            alturaInicioCaida = (int)transform.position.y;
	            SonidoMuelle();
	        }
	    }
	}
	
	public virtual void OnCollisionExit(Collision collision)
	{
	
	    int index = BuscarArray( objetosEscenarioTocando, collision.gameObject );
	
	    if( index !=  - 1 )
	    {
	        objetosEscenarioTocando.RemoveAt( index );
	    }
	
	    if( objetosEscenarioTocando.length == 0 )
	    {
	        tocandoSuelo = false;
	        alturaInicioCaida = (int)transform.position.y;
	    }
	
	    ultimoObjetoTocado = collision.gameObject;
	}
	
	/// <summary>
	/// Full restart: clears contacts and death flags, teleports to the start with zero velocity,
	/// restores the live material and texture offset, releases the play button, calls DobleClick on
	/// the camera controller and restarts the looping sprite.
	/// </summary>
	public virtual void Vivir()
	{
	   this.renderer.material.mainTextureOffset = iniOffSet;
	    this.objetosEscenarioTocando.Clear();
	    parar = false;
	    muerto = false;
	    this.muerto_Muelle = false;
	    tocandoSuelo = true;
	    this.transform.position = this.posicionInicialBola;
	    this.constantForce.enabled = false;
	    this.rigidbody.velocity = Vector3.zero;
	    this.rigidbody.angularVelocity = Vector3.zero;
	    var meshRenderer = (MeshRenderer)this.GetComponent(typeof(MeshRenderer));
	    meshRenderer.material = materialVida;
	    alturaInicioCaida = (int)posicionInicialBola.y;
	    botonPlay.pulsada = false;
	    ((CamaraControl)gestorSonidos.gameObject.GetComponent(typeof(CamaraControl))).DobleClick();
	    sonidoMuerteHecho = false;
	   spritePersonaje.enabled = true;
	   spritePersonaje.unCiclo = false;
	   spritePersonaje.RestaurarFramesSegundo();
	}
	
	/// <summary>
	/// Same reset as Vivir, but it keeps the current position and leaves the play button and camera
	/// alone; the fall start is still taken from the start position's height.
	/// </summary>
	public virtual void VivirSinCambioDePosicion()
	{
	   this.renderer.material.mainTextureOffset = iniOffSet;
	    this.objetosEscenarioTocando.Clear();
	    parar = false;
	    muerto = false;
	    this.muerto_Muelle = false;
	    tocandoSuelo = true;
	    this.constantForce.enabled = false;
	    this.rigidbody.velocity = Vector3.zero;
	    this.rigidbody.angularVelocity = Vector3.zero;
	    var meshRenderer = (MeshRenderer)this.GetComponent(typeof(MeshRenderer));
	    meshRenderer.material = materialVida;
	    alturaInicioCaida = (int)posicionInicialBola.y;
	    sonidoMuerteHecho = false;
	   spritePersonaje.enabled = true;
	   spritePersonaje.unCiclo = false;
	   spritePersonaje.RestaurarFramesSegundo();
	}
	
	public virtual void Morir()
	{
	    // Counts the death on the scene config; MorirSugar does not.
	    botonPlay.ConfigEscenario().numVecesMuerto = botonPlay.ConfigEscenario().numVecesMuerto + 1;
	    muerto = true;
	    this.parar = true;
	    muerto_Muelle = true;
	    this.animacion = "muerto";
	    this.constantForce.enabled = false;
	    this.rigidbody.velocity = Vector3.zero;
	    this.rigidbody.angularVelocity = Vector3.zero;
	    
	    // The sound plays only once per life and only while InputManager.globalData[2] is
	    // non-zero.
	    if( !(sonidoMuerteHecho) && InputManager.globalData[2] != 0 )
	    {
	        gestorSonidos.audioReproductorEfectos.PlayOneShot(sonidos[1], 1);
	        
	    }
	    
	    sonidoMuerteHecho = true;
	   // Switches the sprite to a single 30 fps cycle starting now; the Vivir methods restore
	   // looping.
	   spritePersonaje.unCiclo = true ;
	   spritePersonaje.tiempoInicial = Time.time;
	   spritePersonaje.framesPorSegundo = 30;
	    
	    StartCoroutine(Respawn());
	}
	
	public virtual void MorirSugar()
	{
	    muerto = true;
	    this.parar = true;
	    muerto_Muelle = true;
	    this.animacion = "muerto";
	    this.constantForce.enabled = false;
	    this.rigidbody.velocity = Vector3.zero;
	    this.rigidbody.angularVelocity = Vector3.zero;
	    
	    if( !(sonidoMuerteHecho) && InputManager.globalData[2] != 0 )
	    {
	        gestorSonidos.audioReproductorEfectos.PlayOneShot(sonidos[4], 1);
	        
	    }
	    sonidoMuerteHecho = true;
	   spritePersonaje.tiempoInicial = Time.time;
	   spritePersonaje.unCiclo = true ;
	   spritePersonaje.framesPorSegundo = 30;
	    StartCoroutine(Respawn());
	}
	
	public virtual void RespawnSinDelay()
	{
	    // Revives only when valoresBotonesGUI[0] is set, then clears it, so one set flag yields
	    // one revive.
	    if( !(botonPlay.scriptCrearPiezas.valoresBotonesGUI[0]) )
	    {
	        return;
	    }
	
	    Vivir();
	
	    botonPlay.scriptCrearPiezas.valoresBotonesGUI[0] = false;
	}

	public virtual IEnumerator Respawn()
	{
	    // After the one-second wait, the same flag check decides whether Vivir runs; if the flag
	    // is clear, the ball stays dead.
	    yield return new WaitForSeconds(1);

	    if( !(botonPlay.scriptCrearPiezas.valoresBotonesGUI[0]) )
	    {
	        yield break;
	    }

	    Vivir();

	    botonPlay.scriptCrearPiezas.valoresBotonesGUI[0] = false;
	}

	
	public virtual void MorirDestruirObjeto()
	{
	    animacion = "muerto";
	    Destroy(this.gameObject);
	    UnityEngine.Debug.Log("Has Muerto");
	}
	
	public virtual void Parar()
	{
	    parar = true;
	    this.constantForce.enabled = false;
	    this.rigidbody.velocity = Vector3.zero;
	    this.rigidbody.angularVelocity = Vector3.zero;
	}
	
	public virtual void GestorSonidos()
	{
	    // The fall sound sonidos[0] needs the ball airborne, play pressed, not stopped, the sound
	    // flag set, the effects player idle and the ball below its start height.
	    if(!( tocandoSuelo ) && botonPlay.pulsada && !( parar ) && InputManager.globalData[2] != 0 )
	    {
	        if(gestorSonidos.audioReproductorEfectos.isPlaying == false)
	        {
	            if(alturaInicioCaida > this.transform.position.y )
	            {
	                // Further gates: more than 0.2 s falling, not launched by a spring, not yet
	                // played since the last landing, and over 1.5 s since the previous one; a
	                // sound at 10.0 blocks until Time.time passes 11.5.
	                if(contadorSinTocarSuelo > 0.2f && ultimoObjetoTocado.tag != "Muelle" && ! sonidoTocarSueloHecho && !(tiempoUltimoSonidoCaida + 1.5f >= Time.time ))
	                {
	                    gestorSonidos.audioReproductorEfectos.clip = sonidos[0];
	                    gestorSonidos.audioReproductorEfectos.Play();
	                    sonidoTocarSueloHecho = true;
	                    tiempoUltimoSonidoCaida = Time.time;
	                }
	            }
	        }
	    }
	}
	
	public virtual void SonidoFinEscenario()
	{
	    if(InputManager.globalData[2] != 0 )
        {
                    gestorSonidos.audioReproductorEfectos.PlayOneShot(sonidos[2], 1);
        }
	}
	
	public virtual void SonidoMuelle()
	{
	    if(InputManager.globalData[2] != 0 )
        {
                gestorSonidos.audioReproductorEfectos.PlayOneShot(sonidos[3], 1);
        }
	}
	
	public virtual void CaparMaximaFuerza()
	{
	    // Drag is forced to zero every physics step; while grounded and non-kinematic, horizontal
	    // speed is clamped to ±9 (12 becomes 9), leaving y and z unchanged.
	    this.rigidbody.drag = 0;
	    if( tocandoSuelo && !( this.rigidbody.isKinematic ) )
	    {
	        if( this.rigidbody.velocity.x > 9 )
	        {
	            var velocidadMaximaX = 9;
	            var tmpVelocidad = this.rigidbody.velocity;
	            tmpVelocidad.x = velocidadMaximaX;
	            this.rigidbody.velocity = tmpVelocidad	;
	        }
	
	        if( this.rigidbody.velocity.x < -9 )
	        {
	            var velocidadMaximaX = -9;
	            var tmpVelocidad = this.rigidbody.velocity;
	            tmpVelocidad.x = velocidadMaximaX;
	            this.rigidbody.velocity = tmpVelocidad	;
	        }
	    }
	}
	
	/// <summary>
	/// Returns the position of the first element that is the same reference as objetoBuscado, or -1
	/// if there is none.
	/// </summary>
	public virtual int BuscarArray(System.Object array, System.Object objetoBuscado)
	{
	    var cont = 0;
	
	    foreach(GameObject objeto in (IEnumerable)array)
	    {
	        if( Object.ReferenceEquals(objeto, objetoBuscado ))
	        {
	            return cont;
	        }
	        cont++;
	    }
	    return -1;
	}
	
	public virtual void EliminarNullsArray(Array array)
	{
	    var i = 0;
	    var aux = 0;
	    // Indices of null entries are collected in ascending order and removed from last to first,
	    // so earlier positions stay valid; nulls at 1 and 3 remove 3, then 1.
	    var borrar = (new int[array.length]);
	
	    foreach(GameObject objeto in array)
	    {
	        if(objeto == null)
	        {
	            borrar[aux] = i;
	            aux++;
	        }
	        i++;
	    }
	    for(var j = aux - 1; j >= 0; j--)
	    {
	        objetosEscenarioTocando.RemoveAt(borrar[j]);
	    }
	}
	
	public virtual void SeguirCamara()
	{
	    // Without play pressed, the follow state resets, so the next press starts again from the
	    // 15-unit threshold.
	    if(!(botonPlay.pulsada))
	    {
	        pulsadoPlayPrimeraVez = false;
	        backupMovimientoAnteriorPersonaje = 0;
	    }
	    Camera camara = (Camera)gestorSonidos.gameObject.GetComponent(typeof(Camera));
	    CamaraControl camaraControl = (CamaraControl)camara.GetComponent(typeof(CamaraControl));
	    if( botonPlay.pulsada )
	    {
	        if( maxCamaraMovimientoX <= camara.transform.position.x || camaraControl.MaxIzq_X > camara.transform.position.x  )
	        {
	        var temporal = camara.transform.position;
	        temporal.x = Mathf.Min(maxCamaraMovimientoX, camara.transform.position.x);
	        camara.transform.position = temporal;
	        
	            if( camaraControl.MaxIzq_X > camara.transform.position.x )
	            {
	                var temporals = camara.transform.position;
	                temporals.x = camaraControl.MaxIzq_X;
	                camara.transform.position = temporals;
	
	            }
	        }
	    }
	
	      float distanciaMovimiento = 0;
	      
	      
	      
	      
	
	    // First phase: the camera stays put until the ball is more than 15 units right of its
	    // start; then it jumps by the excess (17 moves it 2) and records the ball's x.
	    if( botonPlay.pulsada && !pulsadoPlayPrimeraVez )
	    {
	        distanciaMovimiento = this.transform.position.x - posicionInicialBola.x;
	
	        if( distanciaMovimiento > 15 )
	        {
	            var temporal = camara.transform.position;
	            temporal.x += distanciaMovimiento - 15;
	            camara.transform.position = temporal;
	            backupMovimientoAnteriorPersonaje = this.transform.position.x;
	            pulsadoPlayPrimeraVez = true;
	            
	        }
	        
	         if( maxCamaraMovimientoX <= camara.transform.position.x )
	         {
	        var temporal = camara.transform.position;
	        temporal.x = maxCamaraMovimientoX;
	        camara.transform.position = temporal;
	
	         }
	      
	        if( camaraControl.MaxIzq_X >= camara.transform.position.x  )
	        {
	            var temporals = camara.transform.position;
	            temporals.x = camaraControl.MaxIzq_X;
	            camara.transform.position = temporals;
	
	        }
	        
	    }
	    else
	    {
	        // Later phase: the camera moves by the ball's x change since the last recorded x, then
	        // is clamped to the controller limits again.
	        if( pulsadoPlayPrimeraVez && botonPlay.pulsada )
	        {
	            if( backupMovimientoAnteriorPersonaje != this.transform.position.x )
	            {
	                distanciaMovimiento = this.transform.position.x - backupMovimientoAnteriorPersonaje;
	                 var temporal = camara.transform.position;
	                 temporal.x += distanciaMovimiento;
	                 camara.transform.position = temporal;
	                backupMovimientoAnteriorPersonaje = this.transform.position.x;
	
	
	            }
	
	         if( maxCamaraMovimientoX <= camara.transform.position.x )
	         {
	        var temporal = camara.transform.position;
	        temporal.x = maxCamaraMovimientoX;
	        camara.transform.position = temporal;
	
	         }
	      
	        if( camaraControl.MaxIzq_X > camara.transform.position.x  )
	        {
	            var temporals = camara.transform.position;
	            temporals.x = camaraControl.MaxIzq_X;
	            camara.transform.position = temporals;
	
	        }
	        }
	
	    }
	    
	}
	
	public virtual void Main()
	{
	}
}
