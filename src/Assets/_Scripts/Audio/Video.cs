/*
 * Empty MonoBehaviour component; both Start and Main do nothing.
 */
using UnityEngine;

[System.Serializable]
public class Video : MonoBehaviour {
	
	public void Start(){
	}
	
	public void Main() {
	}
	
}
