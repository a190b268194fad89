using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the host's part: lays out the objects that the game's scene would hold, with the tags that the scripts
/// look up, and runs frames of the engine's stand-in from typed commands.
/// </summary>
public class Level {
	/// <summary>
	/// Seconds per frame: wait S runs Math.Round(S / FRAME) frames, so wait 0.5 runs 10 frames and
	/// wait 0.02 runs none.
	/// </summary>
	public const float FRAME = 0.05f;
	/// <summary>
	/// The PCs' x positions. Each index is a PC's exerciseId and its door's tag suffix, and the
	/// array's length sets how many PCs there are.
	/// </summary>
	public static readonly float[] PC_X = { 0, 6, -6, 12, -12 };
	public const float PC_Z = 6;
	public const float DOOR_Z = 9;

	public GameObject player, mainCamera, mainLight, gameController;
	public List<PCPlayerDetection> pcs = new List<PCPlayerDetection> ();
	public List<Transform> doors = new List<Transform> ();
	private List<string> lastDrawn = new List<string> ();

	public Level () {
		// The engine's state is static, so the reset comes first; without it, a second Level would
		// share the objects of the first.
		Engine.Reset ();
		player = place ("Player", new Vector3 (0, 0, 0));
		player.AddComponent<ThirdPersonController> ();
		sphere (player, 0.5f, false);
		mainCamera = place ("MainCamera", new Vector3 (0, 6, -6));
		mainCamera.AddComponent<MDBCameraController> ();
		mainLight = place ("mainLight", new Vector3 (0, 10, 0));
		mainLight.AddComponent<Light> ().color = Color.white;
		place ("AudioManager", new Vector3 (0, 0, 0)).AddComponent<AudioManager> ();
		gameController = place ("GameController", new Vector3 (0, 0, 0));
		gameController.AddComponent<MBDGameController> ();
		for (int id = 0; id < PC_X.Length; id++) {
			GameObject pc = place ("PC", new Vector3 (PC_X[id], 0, PC_Z));
			pcs.Add (pc.AddComponent<PCPlayerDetection> ());
			pcs[id].exerciseId = id;
			// A trigger of radius 1 against the player's solid radius of 0.5: with the player at x
			// 0, they overlap once its z passes 4.5.
			sphere (pc, 1, true);
			GameObject door = place ("door" + id, new Vector3 (PC_X[id], 0, DOOR_Z));
			door.AddComponent<DoorController> ();
			new GameObject ("porta").transform.parent = door.transform;
			// doorAngle reads this child's rotation, not the door's own.
			doors.Add (door.transform.FindChild ("porta"));
		}
		GameObject cctv = place ("CCTV", new Vector3 (0, 0, -10));
		cctv.AddComponent<CCTVPlayerDetection> ();
		sphere (cctv, 5, true);
		// Inside the camera's trigger, so that the player straight in front of it, at z -6, is out of its sight.
		sphere (place ("Wall", new Vector3 (0, 0, -7)), 1, false);
	}

	private static GameObject place (string tag, Vector3 position) {
		GameObject go = new GameObject (tag);
		go.tag = tag;
		go.transform.position = position;
		return go;
	}

	private static void sphere (GameObject go, float radius, bool isTrigger) {
		SphereCollider collider = go.AddComponent<SphereCollider> ();
		collider.radius = radius;
		collider.isTrigger = isTrigger;
	}

	/// <summary>
	/// Runs one command: space, move X Z, click N or wait S; anything else is answered with the list of commands.
	/// </summary>
	public void execute (string line) {
		// Extra spaces yield no empty words; an empty line yields none and falls through to the
		// list of commands.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			if (words.Length == 1 && words[0] == "space") {
				Input.ReleaseKey (KeyCode.Space);
			} else if (words.Length == 3 && words[0] == "move") {
				float x = number (words[1]), z = number (words[2]);
				Input.SetAxis ("Horizontal", x);
				Input.SetAxis ("Vertical", z);
			} else if (words.Length == 2 && words[0] == "click") {
				Engine.Click (int.Parse (words[1]));
			} else if (words.Length == 2 && words[0] == "wait") {
				for (int frames = (int)Math.Round (number (words[1]) / FRAME); frames > 0; frames--) {
					frame ();
				}
			} else {
				throw new FormatException ();
			}
			// Printed after every accepted command, though space and move run no frame, so their
			// effect shows only after a wait.
			Console.WriteLine (status ());
		} catch (FormatException) {
			Console.WriteLine ("commands: space | move X Z | click N | wait S");
		}
	}

	private static float number (string word) {
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	private void frame () {
		Engine.RunFrame (FRAME);
		// Prints the frame's lines only when they differ, so a still screen appears once. Keeping
		// the reference is enough, because RunFrame builds a new list each frame.
		if (!Engine.drawn.SequenceEqual (lastDrawn)) {
			foreach (string drawn in Engine.drawn) {
				Console.WriteLine ("  | " + drawn);
			}
		}
		lastDrawn = Engine.drawn;
	}

	public float doorAngle (int id) {
		return doors[id].localRotation.eulerAngles.z;
	}

	public List<string> playing () {
		return Engine.All<AudioSource> ().Where (s => s.isPlaying).Select (s => s.clip.name).ToList ();
	}

	public string status () {
		return string.Format (CultureInfo.InvariantCulture, "time {0:F2}, player {1}, camera {2}, light {3}, doors {4}, playing {5}",
			Time.time, player.transform.position, mainCamera.transform.position, mainLight.GetComponent<Light> ().color,
			string.Join (" ", doors.Select ((d, id) => doorAngle (id).ToString ("F1", CultureInfo.InvariantCulture))),
			string.Join (" ", playing ()));
	}
}
