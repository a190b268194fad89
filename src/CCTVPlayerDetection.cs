/*
 * Asks the game controller to raise the alarm while the player stays inside this camera's trigger
 * and a ray from the camera reaches the player before any other collider.
 */
using UnityEngine;

public class CCTVPlayerDetection : MonoBehaviour {

	private GameObject player;
	private MBDGameController mbdController;

	// Use this for initialization
	void Awake () {
		player = GameObject.FindGameObjectWithTag ("Player");
		mbdController = GameObject.FindGameObjectWithTag("GameController").GetComponent<MBDGameController>();
	}

	void OnTriggerStay(Collider other) {
		if (GameObject.ReferenceEquals(other.gameObject, player)) {

			#region Raytraced LOS
			Vector3 direction = player.transform.position - transform.position;

			RaycastHit hit;
			// The ray has no length limit and stops at the first collider it meets, so a wall
			// between camera and player blocks detection; the controller ignores the call unless
			// it is in NORMAL.
			if (	Physics.Raycast(transform.position, direction, out hit)  
			    &&  GameObject.ReferenceEquals(hit.collider.gameObject, player)) {
				#endregion
				mbdController.enterAlarm(this);
			}
		}
	}
}
