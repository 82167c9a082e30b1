/*
 * Each frame, pins the object's world x position to zero and clears the y and z components of its
 * local rotation quaternion.
 */
using UnityEngine;

[System.Serializable]
public partial class FixRingPosition : MonoBehaviour {
	public void Start() {
	}
	
	public void Update() {
		if (transform.position.x != 0) {
			Vector3 position = transform.position;
			position.x = 0;
			transform.position = position;
		}
		// These are raw quaternion components, not Euler angles; once y and z are cleared only x
		// and w remain, which describes a turn about the x axis.
		if (transform.localRotation.y != 0) {
			Quaternion rotation = transform.localRotation;
			rotation.y = 0;
			transform.localRotation = rotation;
		}
		if (transform.localRotation.z != 0) {
			Quaternion rotation = transform.localRotation;
			rotation.z = 0;
			transform.localRotation = rotation;
		}
	}
}
