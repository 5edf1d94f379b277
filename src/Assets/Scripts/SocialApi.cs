/*
 * Asks to authenticate the local user on Start; the callback does nothing with the result.
 */
using UnityEngine;

[System.Serializable]
public class SocialApi : MonoBehaviour {
public GameObject globo;
	public void Start () {
			Social.localUser.Authenticate(ProcessAuthentication);
	}

	public void ProcessAuthentication (bool success) {  
  		if (success) {}  
	 }
}
