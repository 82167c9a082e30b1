using UnityEngine;

[System.Serializable]
public partial class FixRingPosition : MonoBehaviour {
	public void Start() {
	}
	
	public void Update() {
		if (transform.position.x != 0) {
			int posX = 0;
			// transform.position returns a copy, so the edited struct must be assigned back.
			Vector3 position = transform.position;
			position.x = posX;
			transform.position = position;
		}
		// These are raw quaternion components, not Euler angles; after both checks only x and w
		// can stay nonzero.
		if (transform.localRotation.y != 0) {
			int rotY = 0;
			Quaternion rotation = transform.localRotation;
			rotation.y = rotY;
			transform.localRotation = rotation;
		}
		if (transform.localRotation.z != 0) {
			int rotZ = 0;
			Quaternion rotation = transform.localRotation;
			rotation.z = rotZ;
			transform.localRotation = rotation;
		}
	}
}
