/*
 * Swaps cameras while an object tagged Player is inside this trigger: entering enables
 * activeCamera and disables defaultCamera, and leaving reverses both.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class CameraChanger : MonoBehaviour
{
	public Camera defaultCamera;

	public Camera activeCamera;

	public virtual void Awake()
	{
		// activeCamera starts off, so it shows nothing until a Player first enters.
		activeCamera.enabled = false;
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		Debug.Log(RuntimeServices.op_Addition("trigger enter : ", collision.gameObject.tag));
		if (collision.gameObject.tag == "Player")
		{
			defaultCamera.enabled = false;
			activeCamera.enabled = true;
		}
	}

	public virtual void OnTriggerExit(Collider collision)
	{
		Debug.Log(RuntimeServices.op_Addition("trigger exit : ", collision.gameObject.tag));
		if (collision.gameObject.tag == "Player")
		{
			defaultCamera.enabled = true;
			activeCamera.enabled = false;
		}
	}

	public virtual void Main()
	{
	}
}
