/*
 * Makes a light flicker and jitter around the position it had at Start. Each frame its colour is
 * the starting colour scaled by a sine between 0.8 and 1.0, and PowerPos offsets each axis from
 * MyPos by a sine of amplitude 0.005.
 */
using System;
using UnityEngine;

[System.Serializable]
public class JetLight : MonoBehaviour
{
	private Color MyColor;
	private Vector3 MyPos;
	private float MyRandom;
	private float MyMove;
	private float MoveX;
	private float MoveY;
	private float MoveZ;

	public virtual void Start()
	{
		MyColor = ((Light)GetComponent(typeof(Light))).color;
		MyPos = transform.position;
		// The random start phases and the different rates in PowerPos keep the three axes out of
		// step.
		MoveX = UnityEngine.Random.Range(0, 1000);
		MoveY = UnityEngine.Random.Range(0, 1000);
		MoveZ = UnityEngine.Random.Range(0, 1000);
	}

	public virtual void Update()
	{
		var light = (Light)GetComponent(typeof(Light));
		light.color = MyColor * PowerCol();
		PowerPos();
	}

	public virtual void PowerPos()
	{
		float MovAmount;
		float MovAmount2;
		float MovAmount3;

		MoveX += 18.6f * Time.deltaTime;
		MoveY += 20.4f * Time.deltaTime;
		MoveZ += 14.9f * Time.deltaTime;
		
		MovAmount = 0.005f * Mathf.Sin(MoveX);
		MovAmount2 = 0.005f * Mathf.Sin(MoveY);
		MovAmount3 = 0.005f * Mathf.Sin(MoveZ);
		
		// Each axis is written from MyPos, so any other movement of this object is overwritten
		// every frame.
		var position = transform.position;
		position.x = MyPos.x + MovAmount;
		transform.position = position;
		position = transform.position;
		position.y = MyPos.y + MovAmount2;
		transform.position = position;
		position = transform.position;
		position.z = MyPos.z + MovAmount3;
		transform.position = position;
	}

	public virtual float PowerCol()
	{
		var x = MyRandom + ((Time.time + 0.2f) * 0.8f);
		float y;
		
		// Only the fractional part is kept, so the flicker repeats every 1.25 seconds (one unit of
		// x per 1.25 seconds of time).
		x -= Mathf.Floor(x);
		y = Mathf.Sin(x * 2 * Mathf.PI);
		return y * 0.1f + 0.9f;
	}

	public virtual void Main()
	{
	}
}
