/*
 * Drives the running game through Play with scripted clicks, drags, key presses and waits, then
 * checks the returned screen text, object positions, camera state, Time.timeScale and PlayerPrefs
 * in the three modes. Most tests begin with Play.Game, which clears saved settings, skips the
 * splash and enters a mode, so each starts from defaults. The click constants below are shared
 * with RuleTests and ShotTests. Assertions match fragments of the screen dump, such as quoted
 * label text, a label rectangle or an alpha or colour suffix, so they break if the layout
 * coordinates move.
 */
using System;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Main menu clicks that start each single-player mode; RuleTests and ShotTests reuse them.
	/// </summary>
	public const string TimeTrial = "click 860 175";
	public const string MatrixMode = "click 860 255";
	/// <summary>
	/// Ok and Strike send the same click: the tests use Ok to confirm the cue ball placement and
	/// Strike to shoot once aiming, so what it does depends on the game state at that moment.
	/// </summary>
	public const string Ok = "click 1030 590";
	public const string Strike = "click 1030 590";
	private const string Pause = "click 50 590";

	[Fact]
	public void EachModeOpensLevelOneWithItsHud()
	{
		Play.Start();
		// Space skips the splash wait, then the mode button shows the loading background before
		// Level1 loads.
		Assert.Contains("\"loadingBG\"", Play.Do("key Space", "wait 3", TimeTrial, "wait 0.1"));
		Assert.Contains("level Level1", Play.Do("wait 2"));
		// The clock text is matched exactly, so this check is tied to the waits above.
		foreach (string hud in new[] { "\"Score\"", "\"Multiplier \"", "\"1x\"", "\"Time \"", "\"03:58\"", "\"btb-place\"", "\"hudButtonsLeft\"" })
		{
			Assert.Contains(hud, Play.Screen());
		}
		// Play.Game restarts from cleared prefs, so Matrix Mode shows three lives in the label at
		// 850,44.
		Play.Game(MatrixMode);
		foreach (string hud in new[] { "\"Score\"", "\"Life\"", "label 850,44,200,40 \"3\"", "\"ball-place-1\"", "\"hudButtonsLeftN\"" })
		{
			Assert.Contains(hud, Play.Screen());
		}
		Play.Start();
		// Two-player start with no names typed; the HUD then shows mainMenu.player1String and
		// player2String.
		Play.Do("key Space", "wait 3", "click 860 335", "wait 0.1", "click 900 575", "wait 2");
		// Player 1 is drawn at full opacity and player 2 at alpha 0.4, marking whose turn it is;
		// the middle tally "0 [0] 0" counts player 1 wins, draws and player 2 wins, as RuleTests
		// shows.
		foreach (string hud in new[] { "\"" + mainMenu.player1String + "\"\n", "\"" + mainMenu.player2String + "\" alpha 0.4", "label 200,44,300,40 \"0\"", "label 320,44,300,40 \"3\"", "\"0 [0] 0\"", "\"cueBall-twoPlayer\"" })
		{
			Assert.Contains(hud, Play.Screen());
		}
	}

	[Fact]
	public void BallInHandIsDraggedWithinItsLimitsAndOkAimsAtTheFirstBall()
	{
		// Time Trial opens with ball in hand, placed in an orthographic top view.
		Assert.Contains("\"Place the Cue Ball\"", Play.Game(TimeTrial));
		Assert.True(Camera.main.orthographic);
		// A drag moves the ball 0.05 units per pixel, with screen x moving world z and screen y
		// moving world x, both reversed: from 0,−12 this +100,+20 drag gives −1,−17.
		Play.Do("press 540 320", "move 640 340", "release");
		Assert.Equal(new Vector3(-1f, 13.93f, -17f).ToString(), Play.Position("gola").ToString());
		// This drag would reach x 15, z −2, but the opening placement clamps to x 11.5 and z −12.
		Play.Do("press 540 320", "move 240 0", "release");
		Assert.Equal(new Vector3(11.5f, 13.93f, -12f).ToString(), Play.Position("gola").ToString());
		// A 640-pixel drag down would pass −11.5, so x clamps there, and the cue parent follows
		// the ball.
		Play.Do("press 540 0", "move 540 640", "release");
		Assert.Equal(-11.5f, Play.Position("gola").x);
		Assert.Equal(-11.5f, Play.Position("cueParent").x);
		Play.Do(Ok, "wait 0.1");
		Assert.DoesNotContain("Place the Cue Ball", Play.Screen());
		Assert.False(Camera.main.orthographic);
		Vector3 toFirstBall = Play.Position("1") - Play.Position("gola");
		// Confirming leaves the top view and turns the cue toward ball 1: the expected yaw is
		// atan2(dx, dz) in degrees, which is Unity's y rotation measured from +z toward +x.
		Assert.Equal(Math.Atan2(toFirstBall.x, toFirstBall.z) * 180 / Math.PI, Play.Yaw(), 2);
		// The button at 50,292 reopens ball in hand while aiming; meanwhile the other balls are
		// kinematic and the cue is hidden.
		Assert.Contains("Place the Cue Ball", Play.Do("click 50 292", "wait 0.1"));
		Assert.True(GameObject.Find("2").rigidbody.isKinematic);
		Assert.False(GameObject.Find("cue").renderer.enabled);
		// A 20-pixel drag down moves x by −1, from −11.5 to −10.5, and confirming gives the balls
		// back their physics.
		Play.Do("press 540 320", "move 540 300", "release", Ok);
		Assert.Equal(-10.5f, Play.Position("gola").x, 3);
		Assert.False(GameObject.Find("2").rigidbody.isKinematic);
	}

	[Fact]
	public void DraggingTurnsTheCueAndTheHudButtonsSwitchTheTopCameraAndTheGuide()
	{
		Play.Game(TimeTrial);
		Play.Do(Ok, "wait 1");
		Vector3 camera = Play.Position("Camera");
		// A 100-pixel drag turns the cue and camera by 8 degrees, and the camera orbits so its x
		// changes.
		Play.Do("press 300 320", "move 400 320", "release", "wait 1");
		Assert.Equal(8f, Play.Yaw(), 3);
		Assert.Equal(8f, GameObject.Find("Camera").transform.rotation.eulerAngles.y, 3);
		Assert.NotEqual(camera.x, Play.Position("Camera").x);
		// Five pixels turn only 0.2 degrees, less than a twentieth of the 100-pixel turn, so the
		// turn grows faster than the drag length; Play.Aim depends on this.
		Play.Do("press 400 320", "move 395 320", "release");
		Assert.Equal(7.8f, Play.Yaw(), 3);
		// This move carries a third number, and after release the cue keeps turning 60 to 75 more
		// degrees within two seconds.
		Play.Do("press 300 320", "move 420 320 30", "release");
		float released = Play.Yaw();
		Play.Do("wait 2");
		Assert.InRange(Play.Yaw() - released, 60f, 75f);
		// 50,490 toggles the orthographic top camera and 50,390 toggles the guide line; a second
		// click restores each.
		Play.Do("click 50 490");
		Assert.True(Camera.main.orthographic);
		Play.Do("click 50 490");
		Assert.False(Camera.main.orthographic);
		Play.Do("click 50 390");
		Assert.False(GameObject.Find("ballLine").renderer.enabled);
		Play.Do("click 50 390");
		Assert.True(GameObject.Find("ballLine").renderer.enabled);
		Assert.True(GameObject.Find("aimColRing").renderer.enabled);
	}

	[Fact]
	public void TheCameraFollowsTheCueBallOrStandsUntilTheBallsStop()
	{
		Play.Game(TimeTrial);
		// In the default camera mode the camera stands still after a strike: z stays within 0.1
		// over 0.2 seconds.
		Play.Do(Ok, "wait 1", Strike, "wait 0.2");
		Vector3 standing = Play.Position("Camera");
		Play.Do("wait 0.2");
		Assert.InRange(Play.Position("Camera").z, standing.z - 0.1f, standing.z + 0.1f);
		Play.Start();
		// Same shot after clicking 790,350 in Settings, which MenuTests shows switches Camera Mode
		// to Follow; the camera then moves more than one unit in z in 0.2 s.
		Play.Do("key Space", "wait 3", "click 860 455", "wait 1", "click 790 350", "click 118 575", "wait 1", TimeTrial, "wait 2", Ok, "wait 1", Strike, "wait 0.2");
		Vector3 following = Play.Position("Camera");
		Play.Do("wait 0.2");
		Assert.True(Play.Position("Camera").z > following.z + 1f);
	}

	[Fact]
	public void TimeTrialClockCountsDownTurnsRedAndEndsTheGame()
	{
		// 03:58 minus 227 seconds is 00:11 in the normal colour; two seconds later, below ten, it
		// is drawn with color 1 0.1 0.
		Assert.Contains("\"03:58\"", Play.Game(TimeTrial));
		string late = Play.Do("wait 227");
		Assert.Contains("\"00:11\"\n", late);
		Assert.Contains("\"00:09\" color 1 0.1 0\n", Play.Do("wait 2"));
		// Nine more seconds run the clock out; with no signed-in player the Time Trial score
		// submission prints that message.
		string over = Play.Do("wait 9");
		Assert.Contains("score 0 to 3dpg_time_trial: no player is signed in\n", over);
		Assert.Contains("\"Play Again\"", over);
	}

	[Fact]
	public void PauseResumesOpensTheSavedSettingsAndAsksBeforeQuitting()
	{
		Play.Game(TimeTrial);
		// Pausing sets Time.timeScale to 0, and the resume button at 540,210 sets it back to 1.
		string paused = Play.Do(Pause, "wait 1");
		Assert.Contains("\"Game Paused\"", paused);
		Assert.Equal(0f, Time.timeScale);
		Play.Do("click 540 210", "wait 1");
		Assert.DoesNotContain("\"Game Paused\"", Play.Screen());
		Assert.Equal(1f, Time.timeScale);
		// The pause settings toggles write soundEnabled 0, cameraMode 0 and guideMode 1 to
		// PlayerPrefs at once.
		Play.Do(Pause, "wait 1", "click 540 410", "wait 0.1");
		Assert.Contains("\"Sound FX:  OFF\"", Play.Do("click 790 170", "click 790 260", "click 790 350"));
		Assert.Equal(0, PlayerPrefs.GetInt("soundEnabled", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("cameraMode", 1));
		Assert.Equal(1, PlayerPrefs.GetInt("guideMode", 0));
		// Back, then the quit button asks for confirmation; 380,375 declines and 700,375 confirms,
		// and a game quit this way still counts in totalGamesPlayed.
		Assert.Contains("\"Are you sure you want to Leave the Game?\"", Play.Do("click 118 575", "wait 0.1", "click 540 510", "wait 0.1"));
		Play.Do("click 380 375", "wait 0.1");
		Assert.Contains("\"Quit to Main Menu\"", Play.Screen());
		string left = Play.Do("click 540 510", "click 700 375", "wait 0.1");
		Assert.Contains("level mainMenu", left);
		Assert.Equal(1, PlayerPrefs.GetInt("totalGamesPlayed", 0));
		Play.Game(TimeTrial);
		// The host pause command leaves Time.timeScale at 1 for five seconds; the pause menu
		// appears only after resume.
		Play.Do("pause", "wait 5");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("\"Game Paused\"", Play.Do("resume", "wait 1"));
	}

	[Fact]
	public void GameOverPlaysAgainOrQuitsAndSavesTheGamesAndTimePlayed()
	{
		Play.Game(TimeTrial);
		// Letting the clock run out ends the game, saving one game played and 239 seconds of play.
		string over = Play.Do("wait 240");
		Assert.Contains("\"Quit to Main Menu\"", over);
		Assert.Equal(1, PlayerPrefs.GetInt("totalGamesPlayed", 0));
		Assert.Equal(239, PlayerPrefs.GetInt("totalTimePlayed", 0));
		// Play Again at 540,250 reloads Level1 with a fresh clock, and Quit at 540,490 returns to
		// the menu and raises the game count to 2.
		Assert.Contains("level Level1", Play.Do("click 540 250", "wait 0.1"));
		Assert.Contains("\"03:59\"", Play.Do("wait 0.1"));
		Play.Do("wait 241");
		Assert.Contains("level mainMenu", Play.Do("click 540 490"));
		Assert.Equal(2, PlayerPrefs.GetInt("totalGamesPlayed", 0));
	}

	[Fact]
	public void HoldingTheNumbersButtonShowsEachBallsNumberInMatrixAndTwoPlayerOnly()
	{
		Play.Game(MatrixMode);
		// Holding 50,150 labels all fifteen balls; each label is a 60-pixel box centred on the
		// ball's screen x, with y flipped for a 640-high screen and its top edge 54 pixels above
		// the ball.
		string held = Play.Do(Ok, "wait 1", "press 50 150", "wait 0.1");
		for (int ball = 1; ball <= 15; ball++)
		{
			Assert.Contains("\"" + ball + "\"", held);
		}
		Vector3 first = Camera.main.WorldToScreenPoint(Play.Position("1"));
		Assert.Contains(FormattableString.Invariant($"label {first.x - 30:0},{640 - first.y - 54:0},60,60 \"1\""), held);
		// Releasing removes the labels, and Time Trial shows none for the same hold.
		Assert.DoesNotContain("\"15\"", Play.Do("release"));
		Play.Game(TimeTrial);
		Assert.DoesNotContain("\"15\"", Play.Do(Ok, "wait 1", "press 50 150", "wait 0.1"));
	}
}
