using System;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    /// <summary>
    /// Camera that stays distance metres behind the target, easing round to its yaw and toward height
    /// metres above it, and keeps looking at it.
    /// </summary>
    public class SmoothFollow : MonoBehaviour
    {
        [SerializeField] private Transform target;

		[SerializeField] private float rotationDamping;

		[SerializeField] private float heightDamping;

		[SerializeField] private float distance = 10.0f;

		[SerializeField] private float height = 5.0f;

		// Use this for initialization
		private void Start() { }

        // Update is called once per frame
        private void LateUpdate()
        {
            // Early out if we don't have a target
            if (!target)
                return;

            // Calculate the wanted rotation angle and height, and the current ones
            var wantedRotationAngle = target.eulerAngles.y;
            var wantedHeight = target.position.y + height;

            float currentRotationAngle = transform.eulerAngles.y;
			var currentHeight = transform.position.y;

			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);

			// Damp the height
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping*Time.deltaTime);

			// Convert the angle into a rotation
			var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = target.position;
			// Only the yaw is used, so the offset stays flat on the x-z plane; the height is
			// replaced on the next line.
			transform.position -= currentRotation*Vector3.forward*distance;

			// Set the height of the camera
			transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

			// Always look at the target
			transform.LookAt(target);
        }
    }
}
