/*
 * Plays scripted sessions through a fresh Level and checks the drawn lines, the positions, the
 * door angles, the light's colour and the playing clips. xUnit makes a new instance for each test,
 * so the field gives each test its own Level, whose constructor resets the engine's static state.
 * start and enterMindOfPc0 build the common openings.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests run one at a time: the engine's stand-in keeps static state.
// Each test plays the level that the example lays out, typing its commands at 20 frames a second.
public class GameTests {
	private Level level = new Level ();

	private void run (params string[] commands) {
		foreach (string command in commands) {
			level.execute (command);
		}
	}

	private string screen () {
		// Only the latest frame's lines; a command that runs no frame leaves them unchanged.
		return string.Join ("\n", Engine.drawn);
	}

	private void assertNear (Vector3 expected, Vector3 actual, float within = 0.05f) {
		Assert.True ((expected - actual).magnitude < within, expected + " expected, " + actual + " found");
	}

	private const string NORMAL = "Box \"NORMAL\" size 30 Bold color blue";
	private const string MIND_AVAILABLE = "Box \"Mind available!! Press Spacebar to posess\" size 30 Bold color yellow";

	// Time 0.5, NORMAL.
	private void start () {
		run ("space", "wait 0.5");
	}

	// Time 3: in PC 0's mind, its timer started at 2.6, so its result shows from 7.65 and is applied at 9.2.
	private void enterMindOfPc0 () {
		start ();
		// At 3 units a second, 2 seconds walk the player from z 0 to z 6, onto PC 0 and well
		// inside its trigger, where space possesses it.
		run ("move 0 1", "wait 2", "move 0 0", "space", "wait 0.5");
	}

	[Fact]
	public void logoScreenCentresTheLogoBlinksItsPromptAndThePlayerCannotWalk () {
		run ("move 1 0", "wait 0.5");
		Assert.Equal ("Texture logo3D at (312, 284, 400, 200)\nBox \"Press SPACEBAR to start\" size 50 BoldAndItalic color red", screen ());
		run ("wait 1");
		Assert.Equal ("Texture logo3D at (312, 284, 400, 200)", screen ());
		assertNear (new Vector3 (0, 0, 0), level.player.transform.position);
	}

	[Fact]
	public void spaceStartsTheGameMusicAndLetsThePlayerWalk () {
		start ();
		Assert.Equal (NORMAL, screen ());
		Assert.Equal (new[] { "musicaFondo" }, level.playing ());
		run ("move 1 0", "wait 1");
		assertNear (new Vector3 (3, 0, 0), level.player.transform.position);
	}

	[Fact]
	public void walkingMovesThePlayerAndTheCameraEasesToItsFarOffsetLookingAtIt () {
		start ();
		run ("move -1 0.5", "wait 2", "move 0 0", "wait 10");
		Vector3 player = level.player.transform.position, camera = level.mainCamera.transform.position;
		assertNear (new Vector3 (-6, 0, 3), player);
		assertNear (player + new Vector3 (2.5f, 4, 0), camera);
		assertNear ((player - camera).normalized, level.mainCamera.transform.forward);
	}

	[Fact]
	public void aPcOffersItsMindBlinkingWhileThePlayerIsInItsTrigger () {
		start ();
		run ("move 0 1", "wait 2");
		Assert.Equal (MIND_AVAILABLE, screen ());
		run ("move 0 0", "wait 1");
		Assert.Equal ("", screen ());
		run ("move 0 -1", "wait 1");
		// One second back leaves the player at z 3, out of the trigger's reach, which starts at
		// 4.5.
		Assert.Equal (NORMAL, screen ());
	}

	[Fact]
	public void theMindExerciseTakesTheClickedThoughtWhenItsTimeRunsOut () {
		enterMindOfPc0 ();
		string[] before = Engine.drawn.ToArray ();
		// The click applies to the next frame only, and buttons are numbered in the order that
		// frame draws them.
		run ("move 1 0", "click 3", "wait 0.5");
		string[] after = Engine.drawn.ToArray ();
		Assert.Equal ("Box \"Tengo ganas de ir al baño, pero no puedo abandonar el puesto...\"", after[0]);
		Assert.EndsWith ("color white background buttonSelectedBG", before[1]);
		Assert.NotEqual (before[2], after[2]);
		Assert.Equal ("Button 3 \"Si no voy me lo hago encima! No tardare ni un minuto...\" size 20 BoldAndItalic color white background buttonSelectedBG", after[3]);
		Assert.DoesNotContain ("Bold", after[4]);
		// The result shows from 7.65 and this frame is at 3.5, so 4.15 seconds are left.
		Assert.StartsWith ("Label \"Time left: 4.1", after[5]);
		// The held move leaves the player where it stood while the exercise runs.
		assertNear (new Vector3 (0, 0, 6), level.player.transform.position);
		Assert.Equal (new[] { "musicaPreguntas" }, level.playing ());
		run ("move 0 0", "wait 4");
		assertNear (new Vector3 (1, 0.5f, 7.5f), level.mainCamera.transform.position, 0.1f);
		run ("move 1 0", "wait 1");
		// At 8.5: after the result shows at 7.65 and before it is applied at 9.2.
		Assert.Equal ("Box \"Success!\" size 30 BoldAndItalic color green", screen ());
		Assert.True (level.player.transform.position.x > 2);
		Assert.Equal (new[] { "musicaFondo" }, level.playing ());
		run ("move 0 0", "wait 8");
		assertNear (level.player.transform.position + new Vector3 (2.5f, 4, 0), level.mainCamera.transform.position, 0.1f);
	}

	[Fact]
	public void anOkResultOpensThePcsDoorAndThePcIsNeverOfferedAgain () {
		enterMindOfPc0 ();
		// 6.5 seconds take the time to 9.5, past the 9.2 at which the result is applied; 3 more
		// let the door turn.
		run ("click 3", "wait 6.5", "wait 3");
		Assert.InRange (level.doorAngle (0), 80, 90);
		Assert.Equal (0, level.doorAngle (1));
		run ("move 0 -1", "wait 1", "move 0 1", "wait 1");
		Assert.Equal (NORMAL, screen ());
	}

	[Fact]
	public void anOkResultAtAPcWithNoDoorTaggedWithItsIdOpensNoneAndTheGameGoesOn () {
		GameObject.FindGameObjectWithTag ("door0").tag = "";
		enterMindOfPc0 ();
		run ("click 3", "wait 6.5", "wait 3");
		Assert.Equal (NORMAL, screen ());
		Assert.Equal (0, level.doorAngle (0));
	}

	[Fact]
	public void aNeutralResultOffersThePcAgainOnlyOnceThePlayerWalksOutAndBackIn () {
		enterMindOfPc0 ();
		run ("click 2", "wait 5");
		Assert.Equal ("Box \"Try again!\" size 30 BoldAndItalic color white", screen ());
		run ("wait 2.5");
		Assert.Equal (NORMAL, screen ());
		Assert.Equal (0, level.doorAngle (0));
		run ("move 0 -1", "wait 1", "move 0 1", "wait 1");
		Assert.Equal (MIND_AVAILABLE, screen ());
	}

	[Fact]
	public void aKoResultSetsTheAlarm () {
		enterMindOfPc0 ();
		// With no click, the result shown at time 8 is the error, and by 9.5 the alarm runs.
		run ("wait 5");
		Assert.Equal ("Box \"Error. Alarm set! RUN!\" size 30 BoldAndItalic color red", screen ());
		run ("wait 1.5");
		Assert.StartsWith ("Box \"ALARM ", screen ());
		Assert.Contains ("alarma", level.playing ());
	}

	[Fact]
	public void theCameraSeesThePlayerOnlyPastItsWallAndTheAlarmFlashesThenEnds () {
		start ();
		run ("move 0 -1", "wait 2");
		Assert.Equal (NORMAL, screen ());
		// At (3, 0, -6) the player is 5 from the CCTV, inside the 5.5 at which its trigger meets
		// the player's sphere. The straight line between them passes 1.8 from the wall's centre,
		// clear of its radius of 1.
		run ("move 1 0", "wait 1", "move -1 0", "wait 1", "move 0 0");
		Assert.Matches ("^Box \"ALARM [0-9.,]+'\" size 30 BoldAndItalic color red$", screen ());
		Assert.Equal (new[] { "musicaFondo", "alarma" }, level.playing ().OrderByDescending (clip => clip));
		Color[] light = Enumerable.Range (0, 20).Select (frame => { run ("wait 0.05"); return level.mainLight.GetComponent<Light> ().color; }).ToArray ();
		Assert.Contains (Color.red, light);
		Assert.Contains (light, color => color.g > 0.9f);
		run ("wait 15");
		Assert.Equal (Color.white, level.mainLight.GetComponent<Light> ().color);
		Assert.Equal (new[] { "musicaFondo" }, level.playing ());
		Assert.Equal (NORMAL, screen ());
	}

	// The seconds in the drawn "ALARM n.nn'".
	private decimal alarmLeft () {
		// The text between the first pair of quotes, less the 6 characters of "ALARM " and the
		// closing mark.
		return decimal.Parse (screen ().Split ('"')[1].Substring (6).TrimEnd ('\''));
	}

	[Fact]
	public void sightingsDuringTheAlarmDoNotRestartItsCountdown () {
		start ();
		run ("move 0 -1", "wait 2", "move 1 0", "wait 1", "move 0 0");
		decimal first = alarmLeft ();
		run ("wait 1");
		// The player still stands in sight at x 3, yet a second later the count is about a second
		// lower.
		Assert.InRange (alarmLeft (), first - 1.05m, first - 0.95m);
	}

	[Fact]
	public void aSightingDuringAMindExerciseStartsNothing () {
		enterMindOfPc0 ();
		// A sighting raised by hand while PC 0's exercise runs.
		level.gameController.GetComponent<MBDGameController> ().enterAlarm (null);
		run ("wait 1");
		Assert.StartsWith ("Label \"Time left: ", Engine.drawn.Last ());
		Assert.Equal (new[] { "musicaPreguntas" }, level.playing ());
	}

	[Fact]
	public void anExerciseIdOutsideZeroToFourGivesTheTestSet () {
		level.pcs[0].exerciseId = 9;
		enterMindOfPc0 ();
		Assert.Equal ("Box \"Test\"", Engine.drawn[0]);
	}
}
