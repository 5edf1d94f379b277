/*
 * On each left-click, places an unrotated expPrefab 7 units along the camera ray through the
 * cursor.
 */
using System;
using UnityEngine;

[System.Serializable]
public class InitExp : MonoBehaviour
{
	public Transform expPrefab;

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			UnityEngine.Object.Instantiate(expPrefab, mouseRay.GetPoint(7), Quaternion.identity);
		}
	}

	public virtual void Main()
	{
	}
}
