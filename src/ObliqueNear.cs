/*
 * Before each cull, gives the camera an oblique projection whose near plane lies on a horizontal
 * plane through plane.position, so geometry on one side is clipped. OnPreCull builds that plane in
 * camera space, and CalculateObliqueMatrix rewrites the projection's third row.
 */
using System;
using UnityEngine;

[Serializable]
public class ObliqueNear : MonoBehaviour
{
	public Transform plane;

	public virtual Matrix4x4 CalculateObliqueMatrix(Matrix4x4 projection, Vector4 clipPlane)
	{
		// Finds the frustum corner opposite the clip plane in camera space.
		Vector4 corner = projection.inverse * new Vector4(Mathf.Sign(clipPlane.x), Mathf.Sign(clipPlane.y), 1f, 1f);
		// Scales the plane so its dot product with that corner is 2, matching the clip-space far
		// plane.
		Vector4 scaledPlane = clipPlane * (2f / Vector4.Dot(clipPlane, corner));
		projection[2] = scaledPlane.x - projection[3];
		projection[6] = scaledPlane.y - projection[7];
		projection[10] = scaledPlane.z - projection[11];
		projection[14] = scaledPlane.w - projection[15];
		return projection;
	}

	public virtual void OnPreCull()
	{
		Matrix4x4 projectionMatrix = camera.projectionMatrix;
		Matrix4x4 worldToCameraMatrix = camera.worldToCameraMatrix;
		Vector3 planePosition = worldToCameraMatrix.MultiplyPoint(plane.position);
		Vector3 planeNormal = worldToCameraMatrix.MultiplyVector(-Vector3.up);
		planeNormal.Normalize();
		Vector4 cameraSpacePlane = planeNormal;
		// Setting w this way makes dot(normal, point)+w zero at plane.position, so the plane
		// passes through it.
		cameraSpacePlane.w = -Vector3.Dot(planeNormal, planePosition);
		camera.projectionMatrix = CalculateObliqueMatrix(projectionMatrix, cameraSpacePlane);
	}

	public virtual void Main()
	{
	}
}
