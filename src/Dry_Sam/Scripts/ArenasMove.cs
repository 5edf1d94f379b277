/*
 * Unity component whose per-frame Update and Main hooks are both empty.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ArenasMove : MonoBehaviour
{
	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
