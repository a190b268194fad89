/*
 * Runs the game as a single integer state machine. Update advances the status once per frame, and
 * OnGUI draws the overlay for the current status. The PC and camera trigger scripts push the
 * status out of NORMAL through mindAvailable, mindUnavailable and enterAlarm. A mind session
 * builds an exercise for the PC point that offered it, freezes the player, moves the camera in and
 * counts the exercise's timeout down; its result then marks the point done, sends the game back to
 * NORMAL to retry, or starts an alarm. An alarm lasts a random 5 to 14 seconds, flashing the main
 * light and looping the alarm sound.
 */
using UnityEngine;

public class MBDGameController : MonoBehaviour {
	/// <summary>
	/// Start-up states are negative; Awake leaves the game in LOGO, and START_GAME lasts a single
	/// Update.
	/// </summary>
	public const int LOGO = -2;
	public const int HISTORY = -1;
	public const int START_GAME = -3;
	
	public const int NORMAL = 0;
	
	public const int MIND_AVAILABLE = 7;
	
	/// <summary>
	/// ENTERING_MIND lasts one Update, while LEAVING_MIND waits about 1.5 seconds so the result can
	/// be shown.
	/// </summary>
	public const int ENTERING_MIND = 1;
	public const int IN_MIND = 2;
	public const int LEAVING_MIND = 3;
	
	/// <summary>
	/// ENTERING_ALARM and LEAVING_ALARM each last one Update, doing the set-up and tear-down around
	/// IN_ALARM.
	/// </summary>
	public const int ENTERING_ALARM = 4;
	public const int IN_ALARM = 5;
	public const int LEAVING_ALARM = 6;
	
	private FrasesGenerator frasesGenerator;
	/// <summary>
	/// Set when a session starts and read until its result is handled; afterwards it still holds
	/// the last exercise.
	/// </summary>
	private FrasesExercise currentExercise;
	
	
	public GUISkin customSkin;

	private Light mainLight;
	private ThirdPersonController playerController; 
	private AudioManager audioController;
	


	/// <summary>
	/// The PC point that offered the session; mindAvailable sets it, mindUnavailable clears it, and
	/// ENTERING_MIND and LEAVING_MIND both dereference it.
	/// </summary>
	private PCPlayerDetection currentGuardPoint; 
	private CCTVPlayerDetection currentAlarmPoint; 
	private MDBCameraController camController;
	
	/// <summary>
	/// Seconds of alarm left, counted down in IN_ALARM and shown by showAlarmGUI.
	/// </summary>
	private float alarmTimeout;
	/// <summary>
	/// Time.time at which the result banner ends; it stays -1 until the first session runs out of
	/// time.
	/// </summary>
	private float currentMessageEndTime = -1;
	
	private Texture2D selectedBG;
	private Texture2D gameLogo;
	private Texture2D introText;
	

	/// <summary>
	/// Holds one of the constants above; Update and OnGUI both switch on it, and a status without a
	/// case does nothing there.
	/// </summary>
	private int status; 
	
	// Use this for initialization
	void Awake () {
		frasesGenerator = new FrasesGenerator ();
		
		selectedBG = (Texture2D) Resources.Load("buttonSelectedBG");
		gameLogo = (Texture2D) Resources.Load("logo3D");
		introText = (Texture2D) Resources.Load("logo3D");


		camController = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<MDBCameraController> ();

		status = LOGO;
		currentGuardPoint = null;
		
		mainLight = GameObject.FindGameObjectWithTag ("mainLight").GetComponent<Light> ();
		playerController = GameObject.FindGameObjectWithTag ("Player").GetComponent<ThirdPersonController> ();
		// The player starts frozen behind the logo screen and can move only from START_GAME on.
		playerController.disableMovement ();
		audioController = GameObject.FindGameObjectWithTag ("AudioManager").GetComponent<AudioManager>();
	}
	
	// Update is called once per frame
	void Update () {

		switch (status)
		{
		case LOGO:
			//Intro
			if (Input.GetKeyUp (KeyCode.Space)) {
				Debug.Log ("status LOGO to START_GAME");
				status = START_GAME;
			}
			break;
		case HISTORY:
			//Intro
			if (Input.GetKeyUp (KeyCode.Space)) {
				Debug.Log ("status HISTORY to START_GAME");
				status = START_GAME;
			}
			break;
		// Runs once: it unfreezes the player, starts the game music and settles in NORMAL, which
		// waits for the triggers.
		case START_GAME:
			//Arrancar musica
			Debug.Log ("status START_GAME to NORMAL");
			playerController.enableMovement ();
			status = NORMAL;
			audioController.playMusic ();
			break;
		case ENTERING_ALARM:
			status = IN_ALARM;
			Debug.Log ("status ENTERING_ALARM to IN_ALARM");
			// Integer arguments choose the integer overload, whose upper bound is exclusive, so
			// the alarm lasts 5 to 14 whole seconds.
			alarmTimeout = Random.Range (5, 15);
			audioController.startAlarm();
			break;
		case IN_ALARM:
			if (alarmTimeout > 0)
			{
				// Clamping at 0 keeps the displayed countdown from going negative; for example,
				// 0.01 left minus a 0.02-second frame becomes 0, and the else branch runs on the
				// next frame.
				alarmTimeout = System.Math.Max (alarmTimeout - Time.deltaTime, 0);
				// sin(time*4) repeats about every 1.57 seconds; Lerp clamps its factor to 0..1, so
				// the light holds red for half of each cycle and fades toward white and back in
				// the other half.
				mainLight.color = Color.Lerp(Color.red, Color.white, Mathf.Sin(Time.time * 4));
				
			}
			else
			{
				Debug.Log ("status IN_ALARM to LEAVING_ALARM");
				mainLight.color = Color.white;
				status = LEAVING_ALARM;
				
			}
			break;
		case LEAVING_ALARM:
			status = NORMAL;
			Debug.Log ("status LEAVING_ALARM to NORMAL");
			mainLight.color = Color.white;
			audioController.stopAlarm();
			break;
		// Waits for Space; if the player walks off the PC first, mindUnavailable sends the game
		// back to NORMAL.
		case MIND_AVAILABLE:
			if (Input.GetKeyUp (KeyCode.Space))
			{
				Debug.Log ("status MIND_AVAILABLE to ENTERING_MIND");
				status = ENTERING_MIND;
			}
			
			break;
		case ENTERING_MIND:
			Debug.Log ("status ENTERING_MIND to IN_MIND");
			// Relies on currentGuardPoint set by mindAvailable; the generator gives every exercise
			// a 5-second timeout.
			currentExercise = frasesGenerator.getFraseExercise (currentGuardPoint.exerciseId);
			playerController.disableMovement ();
			//Camera inMind
			camController.getClose();
			status = IN_MIND;
			audioController.playMindMusic();
			break;
		case IN_MIND: 
			// Counts the exercise's own timeout down, clamped at 0 so the label never shows a
			// negative time.
			if (currentExercise.getTimeout() > 0) {
				currentExercise.setTimeout(System.Math.Max(currentExercise.getTimeout() - Time.deltaTime, 0));
			}
			else
			{
				// When time runs out, whatever answer is selected stands; movement, music and
				// camera are restored at once, while the result banner stays up for 1.5 seconds.
				status = LEAVING_MIND;
				currentMessageEndTime = Time.time + 1.5f;
				playerController.enableMovement();
				Debug.Log ("status IN_MIND to LEAVING_MIND, currentMessageEndTime:" + currentMessageEndTime);
				audioController.playMusic();
				camController.getFar();
			}
			break;
		case LEAVING_MIND:
			
			if (currentMessageEndTime < Time.time)
			{
				// OK marks the PC point done and opens its door; NEUTRAL and KO set the point back
				// to pending, so re-entering its trigger offers the mind again, and KO also starts
				// an alarm.
				switch (currentExercise.getResult())
				{
				case Frase.OK://OK
					Debug.Log ("status LEAVING_MIND to NORMAL, OK");
					currentGuardPoint.done();
					status = NORMAL;
					break;
				case Frase.NEUTRAL://RETRY
					Debug.Log ("status LEAVING_MIND to NORMAL, NEUTRAL");
					currentGuardPoint.notDone ();
					status = NORMAL;
					break;
				case Frase.KO:
					Debug.Log ("status LEAVING_MIND to ENTERING_ALARM");
					currentGuardPoint.notDone();
					status = ENTERING_ALARM;
					break;			
				}
			}
			
			break;
		}
	}
	
	
	/// <summary>
	/// START_GAME, ENTERING_MIND, ENTERING_ALARM and LEAVING_ALARM have no overlay; each of them
	/// passes in a single Update.
	/// </summary>
	void OnGUI() {
		switch (status)
		{
		case LOGO:
			showLogoGUI();
			break;
		case HISTORY:
			showIntroGUI();
			break;
		case MIND_AVAILABLE:
			showMindAvailableGUI();
			break;
		case IN_ALARM:
			showAlarmGUI();
			break;
		case IN_MIND:
			showInMindGameGUI();
			break;
		case NORMAL:
			showNormalGUI();
			break;
		case LEAVING_MIND:
			showResultGUI();
			break;
		}
	}
	
	/// <summary>
	/// Shows the outcome of the finished exercise in a 400 by 100 area at the top left, coloured
	/// green, white or red by result type.
	/// </summary>
	private void showResultGUI()
	{
		GUI.skin = customSkin;
		GUIStyle textStyle = new GUIStyle (GUI.skin.box);
		textStyle.fontSize = 30;
		textStyle.normal.textColor = Color.red;
		textStyle.fontStyle = FontStyle.BoldAndItalic;
		textStyle.normal.background = null;
		
		GUILayout.BeginArea (new Rect (0, 0, 400, 100));
		switch (currentExercise.getResult())
		{
		case Frase.OK:
			textStyle.normal.textColor = Color.green;
			GUILayout.Box("Success!", textStyle);
			
			break;
		case Frase.NEUTRAL:
			textStyle.normal.textColor = Color.white;
			GUILayout.Box("Try again!", textStyle);
			break;
		case Frase.KO:
			textStyle.normal.textColor = Color.red;
			GUILayout.Box("Error. Alarm set! RUN!", textStyle);
			break;			
		}
		GUILayout.EndArea ();
	}
	
	private void showAlarmGUI()
	{
		GUI.skin = customSkin;
		GUIStyle textStyle = new GUIStyle (GUI.skin.box);
		textStyle.fontSize = 30;
		textStyle.normal.textColor = Color.red;
		textStyle.fontStyle = FontStyle.BoldAndItalic;
		textStyle.normal.background = null;
		
		GUILayout.BeginArea (new Rect (0, 0, 400, 100));
		// Casting to decimal lets Math.Round keep two places; for example, 7.4567 seconds shows as
		// 7.46.
		GUILayout.Box("ALARM " + System.Math.Round((decimal)alarmTimeout, 2) + "'" , textStyle);
		GUILayout.EndArea ();
	}
	
	private void showMindAvailableGUI()
	{
		GUI.skin = customSkin;
		GUIStyle textStyle = new GUIStyle (GUI.skin.box);
		textStyle.fontSize = 30;
		textStyle.normal.textColor = Color.blue;
		textStyle.fontStyle = FontStyle.Bold;
		textStyle.normal.background = null;
		
		GUILayout.BeginArea (new Rect (0, 0, 400, 100));
		// CeilToInt(time) % 2 alternates every second, so the prompt blinks: it shows for time in
		// (0,1], hides in (1,2], and so on.
		if (Mathf.CeilToInt(Time.time) % 2 != 0)
		{
			textStyle.normal.textColor = Color.yellow;
			GUILayout.Box("Mind available!! Press Spacebar to posess", textStyle);
		}
		GUILayout.EndArea ();
	}
	
	private void showLogoGUI() {
		GUI.skin = customSkin;
		GUIStyle textStyle = new GUIStyle (GUI.skin.box);
		textStyle.fontSize = 50;
		textStyle.normal.textColor = Color.red;
		textStyle.fontStyle = FontStyle.BoldAndItalic;
		textStyle.normal.background = null;

		GUI.DrawTexture (logoRect(gameLogo), gameLogo);
		if (Mathf.CeilToInt(Time.time) % 2 != 0)
		{
			GUI.Box( new Rect((Screen.width - 400) / 2, Screen.height - 200, 400, 200), "Press SPACEBAR to start", textStyle);
		}
	}
	
	private void showIntroGUI() {
		GUI.skin = customSkin;
		GUIStyle textStyle = new GUIStyle (GUI.skin.box);
		textStyle.fontSize = 50;
		textStyle.normal.textColor = Color.white;
		textStyle.fontStyle = FontStyle.BoldAndItalic;
		textStyle.normal.background = null;
		
		GUI.DrawTexture (logoRect(introText), introText);
		if (Mathf.CeilToInt(Time.time) % 2 != 0)
		{
			GUI.Box( new Rect((Screen.width - 400) / 2, Screen.height - 200, 400, 2100), "Press SPACEBAR to start", textStyle);
		}
	}
	
	/// <summary>
	/// Centres the texture and clips it to the screen when it is larger; for example, a 1200-wide
	/// texture on an 800-wide screen gets x 0 and width 800.
	/// </summary>
	private Rect logoRect(Texture2D texture)
	{
		
		return new Rect(
			Mathf.Max(((Screen.width - texture.width) / 2), 0),
			Mathf.Max(((Screen.height - texture.height) / 2), 0),
			Mathf.Min(texture.width, Screen.width),
			Mathf.Min(texture.height, Screen.height)
			);
		
		
		
	}
	
	private void showNormalGUI() {
		GUI.skin = customSkin;
		GUIStyle textStyle = new GUIStyle (GUI.skin.box);
		textStyle.fontSize = 30;
		textStyle.normal.textColor = Color.blue;
		textStyle.fontStyle = FontStyle.Bold;
		textStyle.normal.background = null;
		
		GUILayout.BeginArea (new Rect (0, 0, 400, 100));
		GUILayout.Box("NORMAL", textStyle);
		GUILayout.EndArea ();
	}
	
	private static int MARGIN = 10;
	private static int OUTER_MARGIN = 50;
	private void showInMindGameGUI()
	{
		GUI.skin = customSkin;
		// One style object is reused for every button, so each branch below must set all four
		// properties, or one answer's look would carry over to the next.
		GUIStyle text2Style = new GUIStyle (GUI.skin.button);
		
		// Leaves a 50-pixel outer margin and a 10-pixel inner margin on each side; on a 1024-wide
		// screen that gives 1024 - 100 - 20 = 904 pixels.
		int textWidth = Screen.width - 2 * OUTER_MARGIN - 2 * MARGIN;
		text2Style.fixedWidth = textWidth;
		
		GUILayout.BeginArea (new Rect (OUTER_MARGIN, OUTER_MARGIN, Screen.width - 2 * OUTER_MARGIN, Screen.height - 2 * OUTER_MARGIN));
		GUILayout.Box (currentExercise.getIntroFrase(), GUILayout.Width(textWidth));
		GUILayout.Space (20f);
		
		foreach (Frase f in currentExercise.getFrases()) {
			
			// The selected answer is drawn in white on selectedBG at a steady DEFAULT_SIZE; the
			// others use their own colour and pulsing size.
			if (f.Equals (currentExercise.getSelected())) {
				text2Style.normal.textColor = Color.white;
				text2Style.fontStyle = FontStyle.BoldAndItalic;
				text2Style.fontSize = Frase.DEFAULT_SIZE;
				text2Style.normal.background = selectedBG;
			} else {
				text2Style.normal.textColor = f.getTextColor();
				text2Style.fontStyle = GUI.skin.button.fontStyle;
				text2Style.fontSize = f.getFontSize();
				text2Style.normal.background = null;
			}
			// A click only moves the selection; the choice becomes final when the timeout reaches
			// 0 in Update.
			if (GUILayout.Button (f.getText (), text2Style)) {
				currentExercise.setSelected(f);
			}
		}
		GUILayout.Space (20f);
		
		GUILayout.Label("Time left: " + System.Math.Round((decimal)currentExercise.getTimeout(), 2) + "'" , GUILayout.Width(textWidth));
		GUILayout.EndArea ();
	}
	
	/// <summary>
	/// Accepted only in NORMAL, so an offer that arrives during an alarm or another session is
	/// ignored.
	/// </summary>
	public void mindAvailable(PCPlayerDetection gPoint)
	{
		if (status == NORMAL)
		{
			status = MIND_AVAILABLE;
			Debug.Log ("status " + status + " to MIND_AVAILABLE");
			currentGuardPoint = gPoint;
		}
	}
	
	/// <summary>
	/// Only cancels a pending offer; once Space has been pressed, the status is no longer
	/// MIND_AVAILABLE and the call has no effect.
	/// </summary>
	public void mindUnavailable(PCPlayerDetection gPoint)
	{
		if (status == MIND_AVAILABLE)
		{
			status = NORMAL;
			Debug.Log ("status MIND_AVAILABLE to NORMAL");
			currentGuardPoint = null;
		}
	}
	
	/// <summary>
	/// Cameras call this every physics step while they see the player; only a call made in NORMAL
	/// has any effect, so a running alarm is never restarted.
	/// </summary>
	public void enterAlarm(CCTVPlayerDetection aPoint) {
		if (status == NORMAL) {
			status  = ENTERING_ALARM;
			Debug.Log ("status NORMAL to ENTERING_ALARM");
		}
	}
}
