using UnityEngine;
using System.Collections;

/// <summary>
/// Camera rig that keeps orbiting its target. Each frame it eases toward a point `distance` behind
/// the target, at a damped `height`, and turns to face the target.
/// </summary>
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollowCSharpDeer : MonoBehaviour
{
	// The target we are following
	public Transform target;
	//The distance in the x-z plane to the target
	public float distance = 10f;
	// the height we want the camera to be above the target
	public float height = 5f;

	public float heightDamping = 2f;
	public float rotationDamping = 3f;

	public float rotationOffset;
	public float heightOffset;
	 [HideInInspector]
	public float oldRotationOffset;
	 [HideInInspector] 
	public float oldHeightOffset;
	 [HideInInspector] 
	public float oldHeight = 5f;
	 [HideInInspector] 
	public float oldDistance = 10f;
	 [HideInInspector] 
	public float oldRotationDamping = 3f;
	 [HideInInspector] 
	public float oldHeightDamping = 2f;
	
	public Transform CameraObject;
	float startTime;
	bool stopUpdate;
	Vector3 velocity = Vector3.zero;
	float time = 0.5f;
	float cVel; // Speed of current blend
	float fracComplete;
	
	private void Start()
	{
		// Snapshot of the inspector tuning, so Reset() can put back values that other scripts
		// change at runtime.
		oldRotationOffset = rotationOffset;
		oldHeightOffset = heightOffset;
		oldHeight = this.height;
		oldDistance = this.distance;
		oldRotationDamping = this.rotationDamping;
		oldHeightDamping = this.heightDamping;
		startTime = Time.time;
	}
	
	void OnEnable()
	{
	}

	public void Reset()
	{
		rotationOffset = oldRotationOffset;
		heightOffset = oldHeightOffset;
		height = oldHeight;
		distance = oldDistance;
		rotationDamping = oldRotationDamping;
		heightDamping = oldHeightDamping;
	}

	public void SetTarget(Transform _target)
	{
		// Restarting startTime makes the position blend and the rotation slerp start slow again
		// for the new target.
		startTime = Time.time;
		stopUpdate = true;
		target = _target;
	}
	
	IEnumerator LookTargetComplete(float delay, Transform _target)
	{
		yield return new WaitForSeconds (delay);
		stopUpdate = false;
	}


	// Update is called once per frame
	void LateUpdate () {
		
		// Early out if we don't have a target
		if (!target) return;

		// Lowered by 0.1 degrees every frame, so the camera keeps circling at a
		// frame-rate-dependent speed; at 60 fps that is 6 degrees per second.
		rotationOffset-=0.1f;
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y + rotationOffset;
		
		// Damp the height
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		float rotationAngle = Mathf.SmoothDampAngle (transform.eulerAngles.y, wantedRotationAngle, ref cVel, time);
		
		currentRotationAngle = rotationAngle;
		// Closes heightDamping*deltaTime of the gap each frame; with damping 2 at 60 fps that is
		// about 3.3% of the gap per frame.
		currentHeight=Mathf.Lerp(currentHeight,wantedHeight,heightDamping*Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		float lookDuration = 30f;
		// Rises from 0 at startTime to 1 after 30 s; 3 s in it is 0.1. Vector3.Lerp clamps
		// anything past 1.
		fracComplete = (Time.time - startTime) / lookDuration;
		
		Vector3 wantedPosition=target.position - currentRotation * Vector3.forward * distance;
		
		transform.position=Vector3.Lerp(transform.position,new Vector3(wantedPosition.x,currentHeight,wantedPosition.z),fracComplete);
		
		// Forces y back to the damped height, so the positional blend only ever affects x and z.
		transform.position=new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		
		Quaternion wantedRotation = Quaternion.LookRotation(target.position - CameraObject.position);
		// Turn speed ramps from 2 to 200 over the first 4 s after startTime; 2 s in it is 101, and
		// after that the camera snaps to face the target.
		transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * Mathf.Lerp(2,200,(Time.time - startTime)/4));
		
	}
}
