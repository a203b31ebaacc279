/*
 * Turns the object from mouse movement on both axes or on one. Mouse deltas are scaled by
 * sensitivity and added to running yaw and pitch angles. These are clamped and applied as
 * rotations on top of the local rotation captured in Start.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Mouse Look")]
public class SmoothMouseLook  : MonoBehaviour {
	
	
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 15f;
	public float sensitivityY = 15f;

	public float minimumX = -360f;
	public float maximumX = 360f;

	public float minimumY = -60f;
	public float maximumY = 60f;

	float rotationX = 0f;
	float rotationY = 0f;

	Quaternion originalRotation;
	
	void Update ()
	{
		if (axes == RotationAxes.MouseXAndY)
		{
		rotationX += Input.GetAxis ("Mouse X") * sensitivityX;
		rotationY += Input.GetAxis ("Mouse Y") * sensitivityY;
		rotationX = ClampAngle (rotationX, minimumX, maximumX);
		rotationY = ClampAngle (rotationY, minimumY, maximumY);
		
		Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
		Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);
		
		// The rotation is rebuilt from originalRotation, yaw and pitch each frame, so the angles
		// never pile up on the current orientation.
		transform.localRotation = originalRotation * xQuaternion * yQuaternion;

		}
		else if (axes == RotationAxes.MouseX)
		{
			rotationX += Input.GetAxis ("Mouse X") * sensitivityX;
			rotationX = ClampAngle (rotationX, minimumX, maximumX);
			
			Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
			transform.localRotation = originalRotation * xQuaternion;
		}
		else
		{
			rotationY += Input.GetAxis ("Mouse Y") * sensitivityY;
			rotationY = ClampAngle (rotationY, minimumY, maximumY);

			Quaternion yQuaternion = Quaternion.AngleAxis (-rotationY, Vector3.right);
            transform.localRotation = originalRotation * yQuaternion;
		}
	}
	
	void Start ()
	{
        // Make the rigid body not change rotation
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
		 // Captured once, and every Update rebuilds the rotation from this base.
		 originalRotation = transform.localRotation;
	}
	
	
	/// <summary>
	/// Shifts an angle by one full turn if it passed ±360, then clamps it. For example, 370 with
	/// limits -360 and 360 becomes 10, and 100 with limits -60 and 60 becomes 60.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max)
	{
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		
		return Mathf.Clamp (angle, min, max);
	}
	
	
}
