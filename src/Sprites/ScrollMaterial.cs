/*
 * Scrolls the main texture sideways over time while keeping a fixed vertical offset.
 */
using UnityEngine;

#pragma warning disable 0219
#pragma warning disable 0414 
#pragma warning disable 0162 

[System.Serializable]
public class ScrollMaterial : MonoBehaviour
{
	public float framesPerSecond;
	public float correcionDefectoY;
	public float nuevoTime;
	public ScrollMaterial ()
	{
		framesPerSecond = 0.1f;
		correcionDefectoY = -0.01f;
	}
	// Update is called once per frame
	public virtual void  Update ()
	{
		// With framesPerSecond 0.1 and nuevoTime 0, at 12 s the offset is 1.2, which becomes 0.2,
		// and the start time is reset to now.
		float offset = (Time.time - nuevoTime) * framesPerSecond;
		if (offset > 1) {
			offset -= 1;
			nuevoTime = Time.time;
		}
		Vector2 textureOffset = new Vector2(offset, correcionDefectoY);
		renderer.material.SetTextureOffset("_MainTex", textureOffset);
	}
	
	public virtual void  Main ()
	{
	}
}
