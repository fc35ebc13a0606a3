/*
 * Pushes the rigidbody with force from device tilt each frame and, in LateUpdate, rotates it by
 * the distance moved so it appears to roll.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[Serializable]
public class RollABall : MonoBehaviour
{
	public Vector3 tilt;

	public float speed;

	private float circ;

	private Vector3 previousPosition;

	public RollABall()
	{
		tilt = Vector3.zero;
	}

	public virtual void Start()
	{
		circ = (float)Math.PI * 2f * collider.bounds.extents.x;
		previousPosition = transform.position;
	}

	public virtual void Update()
	{
		tilt.x = -Input.acceleration.y;
		tilt.z = Input.acceleration.x;
		rigidbody.AddForce(tilt * speed * Time.deltaTime);
	}

	public virtual void LateUpdate()
	{
		Vector3 travel = transform.position - previousPosition;
		travel = new Vector3(travel.z, 0f, -travel.x);
		// The angle is travel divided by circumference, times 360, so moving one full
		// circumference turns the ball one full 360 degrees.
		transform.Rotate(travel / circ * 360f, Space.World);
		previousPosition = transform.position;
	}

	public virtual void Main()
	{
	}
}
