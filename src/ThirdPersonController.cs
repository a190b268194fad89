using UnityEngine;

public class ThirdPersonController : MonoBehaviour {

	// Units per second at a full axis.
	public float speed = 3.0f;

	private bool movementEnabled = true;

	// Update is called once per frame
	void Update () {
		if (movementEnabled) {
			transform.position = transform.position + new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical")) * speed * Time.deltaTime;
		}
	}

	public void enableMovement() {
		movementEnabled = true;
	}

	public void disableMovement() {
		movementEnabled = false;
	}
}
