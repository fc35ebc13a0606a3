/*
 * Turns its object 2 degrees about its local y axis on each physics step, and reparents any
 * colliding Player under it so the player is carried along.
 */
using System;
using UnityEngine;

[Serializable]
public class MovingPlatform : MonoBehaviour
{
	public Vector3 target;

	public float duration;

	private Vector3 start;

	private float time;

	private bool goToTarget;

	public MovingPlatform()
	{
		duration = 1f;
		goToTarget = true;
	}

	public virtual void Start()
	{
		start = new Vector3(transform.position.x, transform.position.y, transform.position.z);
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Player")
		{
			collision.gameObject.transform.parent = gameObject.transform;
		}
	}

	public virtual void FixedUpdate()
	{
		transform.Rotate(new Vector3(0f, 2f, 0f));
	}

	/// <summary>
	/// Quintic ease from start to end as val runs 0 to 1. At val=0.5, val becomes 1 and takes the
	/// second branch, returning start+(end-start)/2.
	/// </summary>
	public virtual float easeInOutQuint(float start, float end, float val)
	{
		val /= 0.5f;
		end -= start;
		if (!(val < 1f))
		{
			val -= 2f;
			return end / 2f * (val * val * val * val * val + 2f) + start;
		}
		return end / 2f * val * val * val * val * val + start;
	}

	public virtual void Main()
	{
	}
}
