/*
 * Creates an explosion out of invisible rigidbody "turtles". Awake launches turtleCount of them
 * from this position. A frame later each one gets a TurtleManager, which flies it and calls Burst
 * every frame to emit particles. When a turtle's life ends it can spawn children through
 * SpawnTurtle, one level deeper each time, up to maxRecursions. CheckParticles destroys the object
 * once the emitter is empty.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class ExplosionManager : MonoBehaviour
{
	public int turtleCount = 5;
	public float turtleCountMulti = 0.5f;
	public int maxRecursions = 3;
	public float turtleLife = 2;
	public float turtleLifeRndPct = 0.25f;
	public float turtleLifeMulti = 1;
	public float turtleForce = 10;
	public Vector3 turtleDirection = Vector3.up;
	public float tutleDirectionRndAngle = 90;
	public float turtleDirRndMulti = 0.5f;
	public Vector3 turtleGravity = new Vector3(0, -1, 0);
	public float pSizeMin = 0.3f;
	public float pSizeMax = 0.8f;
	private int turtleIndex;
	private float pLife;

	public virtual void Awake()
	{
		// Every particle that Burst emits uses this energy.
		pLife = particleEmitter.minEnergy;
		
		// First-level turtles get ri 1 and a life of turtleLife plus up to ±turtleLifeRndPct, with
		// no turtleLifeMulti applied. Example: 5 * 0.5 gives each turtle 2 children, and those
		// children get (int)(2 * 0.5) = 1, which TurtleManager treats as no children.
		for (var i = 0; i < turtleCount; i++)
			SpawnTurtle(transform.position, turtleDirection, tutleDirectionRndAngle, (int)(turtleCount * turtleCountMulti), turtleForce, 1, (turtleLife + UnityEngine.Random.Range(-turtleLifeRndPct, turtleLifeRndPct)));
		
		StartCoroutine_Auto(CheckParticles());
	}

	public virtual void Update()
	{
	}

	public virtual void Burst(Vector3 _pos, int _pCount, float _lifeFactor)
	{
		for (var _i = 0; _i < _pCount; _i++)
		{
			var velo = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f)).normalized * _lifeFactor * 0.2f;
			// Example: _lifeFactor 1 gives speed 0.2 and a size from 0.36 to 0.96; _lifeFactor 0
			// gives zero velocity and a size from 0.06 to 0.16.
			var size = UnityEngine.Random.Range(pSizeMin, pSizeMax) * (_lifeFactor + 0.2f);
			particleEmitter.Emit(_pos, velo, size, pLife, Color.white);
		}
	}

	public virtual IEnumerator CheckParticles()
	{
		yield return new UnityEngine.WaitForSeconds(1);
		
		while (particleEmitter.particleCount > 0)
			yield return null;
		
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void SpawnTurtle(Vector3 _pos, Vector3 _dir, float _dirRnd, int _childCount, float _force, int _ri, float _life)
	{
		var turtleGO = new GameObject("turtle" + turtleIndex);
		turtleGO.transform.position = _pos;
		turtleGO.AddComponent(typeof(Rigidbody));
		turtleGO.rigidbody.drag = 0.5f;
		turtleGO.rigidbody.useGravity = false;
		StartCoroutine_Auto(InitTurtle(turtleGO, _dir, _dirRnd, _childCount, _force, _ri, _life));
		turtleIndex++;
	}

	public virtual IEnumerator InitTurtle(GameObject _turtle, Vector3 _dir, float _dirRnd, int _childCount, float _force, int _ri, float _life)
	{
		// Until Init runs one frame later, the turtle has no TurtleManager, so it neither bursts
		// nor feels turtleGravity.
		yield return null;
		
		var turtleMgr = (TurtleManager)_turtle.AddComponent("TurtleManager");
		turtleMgr.Init((ExplosionManager)transform.GetComponent("ExplosionManager"), _childCount, _life, _dir, _dirRnd, _force, _ri);
	}

	public virtual void Main()
	{
	}
}
