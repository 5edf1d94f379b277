/*
 * Each LateUpdate, keeps only the particles whose energy is at most burstEnergy. Every particle
 * above that is dropped, and if explosionObject is set, an explosion is spawned at its position.
 */
using System;
using UnityEngine;

[System.Serializable]
public class rainscript : MonoBehaviour
{
	public float burstEnergy;
	public Transform explosionObject;

	public rainscript()
	{
		burstEnergy = 10;
	}

	public virtual void LateUpdate()
	{
		var particles = particleEmitter.particles;
		// The buffer is sized to the whole array so that it can hold every index.
		var burstIndexes = new int[particles.Length];
		int _i;
		int _j;
		var burstCount = 0;
		
		for (_i = 0; _i < particleEmitter.particleCount; _i++)
			if (particles[_i].energy <= burstEnergy)
			{
				burstIndexes[burstCount] = _i;
				burstCount++;
			}
			else
			{
				particles[_i].color = Color.yellow;
				if (explosionObject)
					UnityEngine.Object.Instantiate(explosionObject, particles[_i].position, Quaternion.identity);
			}
		
		var parts = new Particle[burstCount];
		
		for (_j = 0; _j < burstCount; _j++)
			parts[_j] = particles[burstIndexes[_j]];
		
		particleEmitter.particles = parts;
	}

	public virtual void Main()
	{
	}
}
