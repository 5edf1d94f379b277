/*
 * At start, if aplicarColor is set, gives each direct child's material _Color the chosen color.
 */
using UnityEngine;

public class NubesColor : MonoBehaviour {

public bool aplicarColor;
public Color color;

// Use this for initialization
void Start () {
	if(aplicarColor)
	{
		foreach(Transform t in transform)
		{
			t.gameObject.renderer.material.SetColor("_Color", color);
		}
	}
}

}
