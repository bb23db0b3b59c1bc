/*
 * Before each cull, replaces the camera's projection with one whose near plane is the horizontal
 * plane through a given transform, so geometry on one side of that plane is clipped.
 */
using System;
using UnityEngine;

	[Serializable]
	public class ObliqueNear : MonoBehaviour
	{
		public Transform plane;
		public Matrix4x4 CalculateObliqueMatrix (Matrix4x4 projection, Vector4 clipPlane)
        {
            // q is the clip-space corner on the far side of the clip plane, mapped back into
            // camera space.
            var q = projection.inverse * new Vector4(
                Mathf.Sign(clipPlane.x),
                Mathf.Sign(clipPlane.y),
                1.0f,
                1.0f
            );
             var c = clipPlane * (2.0F / (Vector4.Dot (clipPlane, q)));
            // third row = clip plane - fourth row
            projection[2] = c.x - projection[3];
            projection[6] = c.y - projection[7];
            projection[10] = c.z - projection[11];
            projection[14] = c.w - projection[15];
 
            return projection;
        }
        
        void OnPreCull () {
            var projection = camera.projectionMatrix;
            var eye = camera.worldToCameraMatrix;
 
            Vector3 pos = eye.MultiplyPoint (plane.position);
            Vector3 normal = eye.MultiplyVector (-Vector3.up);
            normal.Normalize ();
            Vector4 clipPlane  = normal;
            // The normal is world down in camera space, and w set to minus dot(normal, pos) puts
            // the plane through the plane object's position.
            clipPlane.w = -Vector3.Dot(normal, pos);
 
            camera.projectionMatrix = CalculateObliqueMatrix (projection, clipPlane);
        }
	}
