using UnityEngine;

/// <summary>
/// Guard states: PENDING can be offered, IN_COURSE is offered or in use, DONE never again.
/// </summary>
public class PCPlayerDetection : MonoBehaviour {
	public const int PENDING = 0;
	public const int IN_COURSE = 1;
	public const int DONE = 2;
		
	private GameObject player;
	private MBDGameController mbdController;
	private int guardStatus;

	public int exerciseId;

	// Use this for initialization
	void Awake () {
		player = GameObject.FindGameObjectWithTag ("Player");
		mbdController = GameObject.FindGameObjectWithTag("GameController").GetComponent<MBDGameController>();
		guardStatus = PENDING;
	}
	
	void OnTriggerEnter(Collider other) {
		Debug.Log ("OnTriggerEnter at PC #" + exerciseId + ", status:" + guardStatus);
		// Sets IN_COURSE even if the controller refused because it was not NORMAL, so that PC
		// stays unoffered until the player leaves its trigger.
		if (GameObject.ReferenceEquals (other.gameObject, player) && (guardStatus == PENDING)) {
			mbdController.mindAvailable(this);
			guardStatus = IN_COURSE;
		}
	}
	
	void OnTriggerExit(Collider other) {
		// Reset to PENDING only from IN_COURSE, so a DONE PC stays done.
		if (GameObject.ReferenceEquals(other.gameObject, player) && (guardStatus == IN_COURSE)) {
			mbdController.mindUnavailable(this);
			guardStatus = PENDING;
		}
	}
	
	public void notDone() {
		Debug.Log ("PCPlayerDetection notDone!");
		guardStatus = PENDING;
	}

	public void done() {
		Debug.Log ("PCPlayerDetection done!");
		guardStatus = DONE;

		// Matches the door by tag "door" + exerciseId; a PC with no door tagged with its id opens none,
		// as FindGameObjectWithTag gives null when none is tagged.
		GameObject doorGo = GameObject.FindGameObjectWithTag ("door" + exerciseId);
		DoorController doorController = doorGo != null ? doorGo.GetComponent<DoorController> () : null;
		if (doorController != null) {
			doorController.openDoor ();
		}
	}
}
