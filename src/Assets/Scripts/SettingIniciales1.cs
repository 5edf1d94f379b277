/*
 * Component whose Start and Update do nothing.
 */
using UnityEngine;

[System.Serializable]
public class SettingIniciales1 : MonoBehaviour
{
	public void Start () {
	

	}	
	public void Update () {

	}	
}
