/*
 * Works as a sinking trap: while the player stays in this trigger, its constant force is turned
 * off and its main texture's vertical offset grows by a quarter per second from the offset saved
 * on entry. At 0.8, reached after 3.2 seconds, the texture is restored, the player respawns and
 * configEscenario's death count goes up.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ArenasMovedizas : MonoBehaviour
{
private float timeInicio;
private Vector3 iniTextureOffset;
private bool hecho=false;
public ConfigEscenario configEscenario;
	public void Start () {
		
	
	}
	public void OnTriggerEnter(Collider colli)
	{
		if (colli.gameObject.tag=="Player"){
						timeInicio=Time.time;
						iniTextureOffset=colli.gameObject.renderer.material.mainTextureOffset;				
		}
	}
	public void OnTriggerStay(Collider colli)
	{
		if (colli.gameObject.tag=="Player" && !hecho)
		{
		
		colli.gameObject.renderer.material.SetTextureOffset("_MainTex", new Vector2(iniTextureOffset.x,(Time.time-timeInicio)/4));
		colli.gameObject.constantForce.enabled=false;
		
		if (colli.gameObject.renderer.material.mainTextureOffset.y>=0.8f){
		StartCoroutine(Respawn(colli.gameObject));
		// hecho blocks repeat triggers until Respawn clears it 0.1 seconds later.
		hecho=true;
		configEscenario.numVecesMuerto=configEscenario.numVecesMuerto+1;
		}
		}
	}
	
	public IEnumerator Respawn(GameObject perso)
	{
		perso.renderer.material.SetTextureOffset("_MainTex", iniTextureOffset);
			((PersonajePrincipal)perso.GetComponent(typeof(PersonajePrincipal))).RespawnSinDelay();
		yield return new WaitForSeconds(0.1f);
		hecho=false;
	}
}
