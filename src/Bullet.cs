/*
 * Spins the object about its local up axis by a fixed per-frame step.
 */
using System;
using UnityEngine;

[Serializable]
public class Bullet : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.RotateAroundLocal(Vector3.up, 0.1f);
	}

	public virtual void Main()
	{
	}
}
