/*
 * Shows the average frame rate in the GUIText, refreshed about every updateInterval seconds with
 * two decimals.
 */
using System;
using UnityEngine;

[Serializable]
public class FPSContador : MonoBehaviour
{
	public float updateInterval;
	private float accum;
	private int frames;
	private float timeleft;
	public  FPSContador ()
	{
		updateInterval = 0.5F;
	}

	public virtual void Start ()
	{
		// Without a GUIText the script disables itself, so Update never runs.
		if (!GetComponent<GUIText> ()) {
			print ("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}

	public virtual void Update ()
	{
		timeleft -= Time.deltaTime;
		// Frames at 0.02 s with timeScale 1 each add 50, so the average shown is 50.00.
		accum += Time.timeScale / Time.deltaTime;
		++frames;
		if (timeleft > 0) {
			return;
		}
		GetComponent<GUIText> ().text = (accum / frames).ToString ("f2");
		timeleft = updateInterval;
		accum = 0;
		frames = 0;
	}

	public virtual void Main ()
	{
	}
}
