/*
 * Each frame shows the frame rate, one over deltaTime, in a GUIText label.
 */
using UnityEngine;

[System.Serializable]
public class FPS_Counter : MonoBehaviour {
	
	public GUIText label;
	
	public void Update () {
		label.text = "FPS =" + (1/Time.deltaTime);
	}
		
	public void Main() {
	}
}
