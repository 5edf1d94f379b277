/*
 * Acts as a kill-zone trigger. When the player enters, it is sent back to its start with play
 * cleared, the button deactivated and the camera reset via DobleClick. Building pieces that enter
 * are destroyed and their type counter on the scene config is decremented, but only when no piece
 * is being created or modified.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class PozoInfinito : MonoBehaviour
{
	public ConfigEscenario scriptEscenario;
	public CrearPiezas_Iphone scriptCrearPiezas;
	
	public virtual void OnTriggerEnter(Collider colli)
	{
	    if( colli.gameObject.tag == "Player" )
	    {
	        ((PersonajePrincipal)colli.gameObject.GetComponent(typeof(PersonajePrincipal))).botonPlay.pulsada = false;
	        ((PersonajePrincipal)colli.gameObject.GetComponent(typeof(PersonajePrincipal))).botonPlay.desactivarBoton();
	        ((PersonajePrincipal)colli.gameObject.GetComponent(typeof(PersonajePrincipal))).Vivir();
	        ((CamaraControl)this.scriptCrearPiezas.camaraPrincipal.gameObject.GetComponent(typeof(CamaraControl))).DobleClick();

	    }
	    else
	    {
	        if( colli.gameObject.tag == "VigaVertical" || colli.gameObject.tag == "MaderaHorizontal" || colli.gameObject.tag == "VigaHorizontal" || colli.gameObject.tag == "Muelle" )
	        {
	            // Together with the early return below, this lets a piece through only when
	            // neither creandoPieza nor modificacion is set, so the ultimoCreado comparison
	            // never changes the result.
	            if( !(scriptCrearPiezas.creandoPieza) && !(scriptCrearPiezas.menuPosicionarScript.modificacion) || scriptCrearPiezas.ultimoCreado != colli.gameObject )
	            {
	                if( scriptCrearPiezas.creandoPieza || scriptCrearPiezas.menuPosicionarScript.modificacion )
	                {
	                    return;
	                }
	                if( colli.gameObject.tag == "VigaHorizontal" )
	                {
	                    // MaderaHorizontal pieces are destroyed without touching any counter.
	                    scriptEscenario.numPiezasHorizontalesActuales = scriptEscenario.numPiezasHorizontalesActuales - 1;
	                }
	
	                if( colli.gameObject.tag == "VigaVertical" )
	                {
	                    scriptEscenario.numPiezasVerticalesActuales = scriptEscenario.numPiezasVerticalesActuales - 1;
	                }
	
	                if( colli.gameObject.tag == "Muelle" )
	                {
	                    scriptEscenario.numPiezasMuelleActuales = scriptEscenario.numPiezasMuelleActuales - 1;
	                }
	                // A piece with a parent is removed together with that parent object.
	                if( colli.gameObject.transform.parent == null )
	                {
	                    Destroy(colli.gameObject);
	                }
	                else
	                {
	                    Destroy(colli.gameObject.transform.parent.gameObject);
	                }
	            }
	        }
	    }
	}
	
	public virtual void Main()
	{
	}
	
}
