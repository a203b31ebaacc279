using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]

public class SmoothFollowCSharp : MonoBehaviour {

// The target we are following
public Transform target;
// The distance in the x-z plane to the target
public float distance = 10.0f;
// the height we want the camera to be above the target
public float height = 5.0f;
// How fast the height and rotation follow the target
public float heightDamping = 2.0f;
public float rotationDamping = 3.0f;

// Called once per frame after all Update calls
void LateUpdate () {
	// Early out if we don't have a target
	if (!target)
		return;
	
	// Calculate the current rotation angles
	var wantedRotationAngle = target.eulerAngles.y;
	var wantedHeight = target.position.y + height;
	
	// LerpAngle takes the short way across 0/360. With damping 3 at 60 fps, each frame closes 3/60
	// = 5% of the gap.
	var currentRotationAngle = transform.eulerAngles.y;
	var currentHeight = transform.position.y;
	
	// Damp the rotation around the y-axis
	currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

	// Damp the height
	currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

	// Convert the angle into a rotation
	var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
	
	// Set the position of the camera on the x-z plane to:
	// distance meters behind the target
	transform.position = target.position;
	// Only yaw builds the offset, so the target's pitch and roll never tilt the camera. The height
	// is set separately next.
	transform.position -= currentRotation * Vector3.forward * distance;

	// Set the height of the camera
	transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
	
		
	// Always look at the target
	transform.LookAt (target);
}
}
