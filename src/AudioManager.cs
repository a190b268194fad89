/*
 * Owns two looping audio channels on one object that survives scene loads: an effects source
 * preloaded with the alarm clip, and a music source whose clip is swapped between the game track
 * and the question track. The public methods start or stop the alarm and switch the music, and all
 * of them use sources created in Awake, so they only work after Awake has run.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	//SFX
	private AudioClip alarmSound;

	//Music
	private AudioClip gameMusic;
	private AudioClip preguntasMusic;

	//SFX
	private AudioSource fXAudioSource;

	//Music
	private AudioSource musicAudioSource;

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad(transform.gameObject);

		alarmSound = Resources.Load<AudioClip>("Audio/alarma");
		gameMusic = Resources.Load<AudioClip>("Audio/musicaFondo");
		preguntasMusic = Resources.Load<AudioClip>("Audio/musicaPreguntas");
	
		// Both sources sit on this same object, so they persist with it; the effects source keeps
		// the alarm clip for its whole life, and startAlarm and stopAlarm only play or stop it.
		fXAudioSource = gameObject.AddComponent<AudioSource>();
		fXAudioSource.volume = 0.4f;
		fXAudioSource.loop = true;
		fXAudioSource.clip = alarmSound;

		musicAudioSource = gameObject.AddComponent<AudioSource>();
		musicAudioSource.volume = 0.4f;
		musicAudioSource.loop = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void startAlarm() {
		fXAudioSource.Play ();
	}

	public void stopAlarm() {
		fXAudioSource.Stop ();
	}

	public void playMusic() {
		// Stopping and then playing means each call restarts the track from the beginning, even
		// when the same music is already playing.
		musicAudioSource.Stop ();
		musicAudioSource.clip = gameMusic;
		musicAudioSource.Play ();
	}

	public void playMindMusic() {
		musicAudioSource.Stop ();
		musicAudioSource.clip = preguntasMusic;
		musicAudioSource.Play ();
	}
}
