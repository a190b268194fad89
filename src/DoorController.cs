/*
 * Turns the child named porta about its local z axis toward targetAngle every frame; openDoor sets
 * 90 degrees and closeDoor sets 0.
 */
using UnityEngine;

public class DoorController : MonoBehaviour {

	public float targetAngle;

	private Transform doorTransform;

	void Awake() {
		doorTransform = transform.FindChild ("porta");
	}

	void Update() {
		// Lerp by deltaTime covers only a fraction of the remaining angle each frame, so the door
		// eases toward the target.
		doorTransform.localRotation = Quaternion.Euler(	0, 
		                                               	0, 
		                                               	Mathf.Lerp(doorTransform.localRotation.eulerAngles.z, targetAngle, Time.deltaTime));
	}

	public void openDoor() {
		targetAngle = 90;
	}

	public void closeDoor() {
		targetAngle = 0;
	}
}
