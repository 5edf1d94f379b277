/*
 * Drives one explosion turtle. Init aims it and gives it an impulse, FixedUpdate pulls it by
 * expMgr.turtleGravity, and Update counts down its life while emitting a two-particle Burst every
 * frame. When life runs out, KillMe spawns cCount children through expMgr.SpawnTurtle and then
 * destroys the turtle.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TurtleManager : MonoBehaviour
{
	private Vector3 startPos;
	private ExplosionManager expMgr;
	private float life;
	private float lifeMax;
	private bool init;
	private int cCount;
	private float force;
	private float dirRnd;
	private int ri;

	public virtual void Init(ExplosionManager _expMgr, int _childCount, float _life, Vector3 _dir, float _dirRnd, float _force, int _ri)
	{
		// A child count of 0 or 1 becomes 0, so such a turtle spawns nothing and its bursts fade.
		cCount = _childCount <= 1 ? 0 : _childCount;
		expMgr = _expMgr;
		life = lifeMax = _life;
		force = _force;
		dirRnd = _dirRnd;
		startPos = transform.position;
		ri = _ri;
		transform.forward = _dir;
		// A random roll, then a pitch of up to _dirRnd degrees, scatters the heading within a cone
		// around _dir.
		transform.Rotate(0, 0, UnityEngine.Random.value * 360, UnityEngine.Space.Self);
		transform.Rotate(UnityEngine.Random.value * _dirRnd, 0, 0, UnityEngine.Space.Self);
		rigidbody.AddRelativeForce(0, 0, _force, ForceMode.Impulse);
		init = true;
	}

	public virtual void FixedUpdate()
	{
		rigidbody.AddForce(expMgr.turtleGravity);
	}

	public virtual void Update()
	{
		if (!init)
			return;
		
		life -= Time.deltaTime;
		
		if (!(life > 0))
			KillMe();
		
		// Example: a childless turtle at half its life bursts with factor 0.5. On the last frame
		// life is at or below 0, and Clamp01 turns that into 0.
		var vol = (cCount <= 0 ? (life / lifeMax) : 1);
		
		expMgr.Burst(transform.position, 2, Mathf.Clamp01(vol));
	}

	public virtual void KillMe()
	{
		if (ri < expMgr.maxRecursions)
		{
			for (var _i = 0; _i < cCount; _i++)
			{
				var newLife = (expMgr.turtleLife + UnityEngine.Random.Range(-expMgr.turtleLifeRndPct, expMgr.turtleLifeRndPct)) * expMgr.turtleLifeMulti;
				// Each child inherits the current heading and momentum (speed times mass) as its
				// impulse, with its spread scaled by turtleDirRndMulti.
				expMgr.SpawnTurtle(transform.position, rigidbody.velocity.normalized, expMgr.turtleDirRndMulti * dirRnd, (int)(cCount * expMgr.turtleCountMulti), rigidbody.velocity.magnitude * rigidbody.mass, ri + 1, newLife);
			}
		}
		
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
