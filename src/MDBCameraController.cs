/*
 * Keeps the camera aimed at the player and eases it toward the player's position plus an offset,
 * which getClose and getFar switch.
 */
using UnityEngine;

public class MDBCameraController : MonoBehaviour {

	private GameObject target;
	public Vector3 offset;
	private Vector3 FAR = new Vector3(2.5f, 4, 0);
	private Vector3 CLOSE = new Vector3(1f, 0.5f, 1.5f);
	void Awake () {
		this.target = GameObject.FindGameObjectWithTag("Player");
		this.offset = FAR;
	}

	void Update ()
	{
		transform.LookAt (target.transform);
		// Lerp by deltaTime covers a fraction of the gap each frame, so a change of offset glides
		// rather than snaps.
		transform.position = Vector3.Lerp(transform.position, target.transform.position + offset, Time.deltaTime);
	}
	
	public void getClose()
	{
		this.offset = CLOSE;
	}
	
	public void getFar()
	{
		this.offset = FAR;
	}
}
