/*
 * On wake, requests a 960x640 fullscreen resolution and a 60 fps target. At start, it waits 0.1
 * seconds and then activates each object in objetosActivar together with all its children.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ScreenSizeiPhone : MonoBehaviour {
	public GameObject[] objetosActivar;
	
	public virtual void Awake () {
		Screen.SetResolution(960,640,true);
		Application.targetFrameRate = 60;
		
	}
	
	public virtual void Start () {
		StartCoroutine_Auto(ActivarObjetos());	
		
	}
	
	public virtual IEnumerator ActivarObjetos(){
		
		yield return new WaitForSeconds(0.1f);
		
		for(int i = 0;i<objetosActivar.Length;i++)
			objetosActivar[i].SetActiveRecursively(true);
	}
	
	public virtual void Main(){
	}
}
