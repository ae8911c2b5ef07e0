/*
 * Plays real shots through touch input and checks physics, guides, sounds, fouls and turns in each
 * mode. PotFirstBall moves ball 1 to the table centre and aims it at the pocket at 12,24.8;
 * PotCueBall aims the cue ball itself at the point 12,0 and waits for the balls to stop. Both
 * depend on Play.Aim turning the cue by drags. Direction rounds vectors to two decimals so they
 * can be compared exactly.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShotTests
{
	private const string TwoPlayer = "click 860 335";

	private static ballScript Game()
	{
		return (ballScript)GameObject.Find("gola").GetComponent("ballScript");
	}

	private static string PotFirstBall()
	{
		// Ball 1 at the centre makes the shot independent of the rack; Ok is always clicked, as
		// every caller starts with ball in hand.
		Play.Place("1", 0f, 0f);
		return Play.Do(GameTests.Ok, "wait 1") + Play.Aim(Play.YawToPot("1", 12f, 24.8f)) + Play.Do(GameTests.Strike, "wait 2");
	}

	private static string PotCueBall()
	{
		// Confirms placement only while the prompt shows, so it can be called again after each
		// foul; the second wait lets the balls settle before the next call.
		string output = Play.Screen().Contains("\"Place the Cue Ball\"") ? Play.Do(GameTests.Ok, "wait 1") : string.Empty;
		Vector3 cueBall = Play.Position("gola");
		output += Play.Aim((float)(Math.Atan2(12f - cueBall.x, -cueBall.z) * 180 / Math.PI));
		return output + Play.Do(GameTests.Strike, "wait 1.5") + Play.Do("wait 6.5");
	}

	private static Vector3 Direction(Vector3 velocity)
	{
		return new Vector3((float)Math.Round(velocity.normalized.x, 2), (float)Math.Round(velocity.normalized.y, 2), (float)Math.Round(velocity.normalized.z, 2));
	}

	[Fact]
	public void GuideShowsTheAimRingAndDirectionLinesOrInExpertOnlyTheLineToTheRail()
	{
		Play.Game(GameTests.TimeTrial);
		Play.Do(GameTests.Ok, "wait 0.1");
		// With the cue facing +z from 0,−12, the aim ring sits one unit in front of ball 1 at
		// 0,12, the offset YawToPot uses, and the line is 22.56 long.
		Assert.Equal(new Vector3(0f, 13.93f, 11f).ToString(), Play.Position("aimColRing").ToString());
		Assert.Equal(new Vector3(0f, 0f, 1f), Direction(GameObject.Find("aimDirectionTarget").transform.forward));
		Assert.Equal(22.56f, GameObject.Find("ballLine").transform.localScale.y, 2);
		Play.Aim(Play.YawToPot("1", 12f, 24.8f));
		Vector3 target = GameObject.Find("aimDirectionTarget").transform.forward;
		// Ball 1's line points within 1.5 degrees of 12,12.8, the way from 0,12 to the pocket, and
		// the cue ball's line is at 90 degrees to it.
		Assert.InRange(Vector3.Angle(new Vector3(12f, 0f, 12.8f), target), 0f, 1.5f);
		Assert.Equal(90f, Vector3.Angle(target, GameObject.Find("aimDirectionStriker").transform.forward), 1);
		Assert.True(GameObject.Find("aimDirectionTarget/aimDirectionLine").renderer.enabled);
		Play.Start();
		// 790,440 switches Guide Mode to Expert and 470,270 the table to blue; Expert stretches
		// the line to 36.8, to the rail, and hides the ring and the cue ball's line.
		Play.Do("key Space", "wait 3", "click 860 455", "wait 1", "click 790 440", "click 470 270", "click 118 575", "wait 1", GameTests.TimeTrial, "wait 2", GameTests.Ok, "wait 0.1");
		Assert.Equal("TopBlue", GameObject.Find("Table").renderer.materials[1].mainTexture.name);
		Assert.Equal(36.8f, GameObject.Find("ballLine").transform.localScale.y, 2);
		Assert.True(GameObject.Find("ballLine").renderer.enabled);
		Assert.False(GameObject.Find("aimColRing").renderer.enabled);
		Assert.False(GameObject.Find("aimDirectionStriker/aimDirectionLine").renderer.enabled);
	}

	[Fact]
	public void SetPowerStrikesWithTheMeterPowerAndTheAimedBallTakesItsShare()
	{
		Play.Game(GameTests.TimeTrial);
		Play.Place("1", 0f, -6f);
		Play.Do(GameTests.Ok, "wait 1", "press 1030 300");
		// The meter reads 75% after the drag, and the strike gives 78.75, which is 105 × 0.75,
		// along +z.
		Assert.Contains("\"75%\"", Play.Do("move 1030 432"));
		Play.Do("release", GameTests.Strike);
		Assert.Equal(78.75f, GameObject.Find("gola").rigidbody.velocity.magnitude, 1);
		Assert.Equal(new Vector3(0f, 0f, 1f), Direction(GameObject.Find("gola").rigidbody.velocity));
		// Ball 1 at 0,−6 lies straight ahead, so a full hit passes the motion on: ball 1 moves
		// along +z faster than 60, the cue ball stops and ball 2 is untouched.
		Play.Do("wait 0.2");
		Assert.Equal(new Vector3(0f, 0f, 1f), Direction(GameObject.Find("1").rigidbody.velocity));
		Assert.True(GameObject.Find("1").rigidbody.velocity.magnitude > 60f);
		Assert.Equal(Vector3.zero, GameObject.Find("gola").rigidbody.velocity);
		Assert.Equal(0f, GameObject.Find("2").rigidbody.velocity.magnitude);
	}

	[Fact]
	public void PowerFlickStrikesWhenTheThumbIsFlickedBackUp()
	{
		Play.Start();
		// One click on 220,270 selects the flick control, which shows the strike button at
		// 982,180; the drag down alone does not shoot.
		Play.Do("key Space", "wait 3", "click 860 455", "wait 1", "click 220 270", "click 118 575", "wait 1", GameTests.TimeTrial, "wait 2", GameTests.Ok, "wait 1");
		Assert.Contains("texture 982,180,98,98 \"strikeBtn_n\"", Play.Screen());
		Play.Do("press 1030 230", "move 1030 400");
		Assert.Equal(Vector3.zero, GameObject.Find("gola").rigidbody.velocity);
		Assert.Contains("sound cueball-hit 1", Play.Do("move 1030 200"));
		// Flicking back up fires at 105 × 188/376 = 52.5, half of the 105 seen at full power.
		Assert.Equal(105f * 188f / 376f, GameObject.Find("gola").rigidbody.velocity.magnitude, 0);
	}

	[Fact]
	public void HitWithCueStrikesWhenTheCueIsPulledBackAndLetGo()
	{
		Play.Start();
		// Two clicks select hitting with the cue; screen points use 640 − y for top-down
		// coordinates, and pressing on the cue 2 units behind the ball then pulling down draws it
		// back without a shot.
		Play.Do("key Space", "wait 3", "click 860 455", "wait 1", "click 220 270", "click 220 270", "click 118 575", "wait 1", GameTests.TimeTrial, "wait 2", GameTests.Ok, "wait 1");
		Transform cue = GameObject.Find("cue").transform;
		Vector3 onCue = Camera.main.WorldToScreenPoint(Play.Position("gola") - cue.forward * 2f);
		Play.Do(Play.Touch("press", onCue.x, 640f - onCue.y), Play.Touch("move", onCue.x, 740f - onCue.y));
		Assert.True(Play.Position("cue").z < cue.position.z + 0.1f);
		Assert.Equal(Vector3.zero, GameObject.Find("gola").rigidbody.velocity);
		// Pushing forward past the start and releasing strikes.
		Assert.Contains("sound cueball-hit 1", Play.Do(Play.Touch("move", onCue.x, 660f - onCue.y), "release"));
		Assert.True(GameObject.Find("gola").rigidbody.velocity.magnitude > 20f);
	}

	[Fact]
	public void AStrongBreakSpreadsTheRackAndKeepsEveryBallInsideTheRails()
	{
		Play.Game(GameTests.MatrixMode);
		// A 220-pixel power drag breaks the Matrix rack; after 20 s every ball still on the table
		// is within ±11.5 by ±24.3 and the spread along z is over 24.
		Play.Do(GameTests.Ok, "wait 1", "press 1030 300", "move 1030 520", "release", GameTests.Strike, "wait 20");
		Vector3[] left = Enumerable.Range(1, 15).Select(ball => GameObject.Find(ball.ToString())).Where(ball => ball != null).Select(ball => ball.transform.position).ToArray();
		foreach (Vector3 ball in left)
		{
			Assert.InRange(ball.x, -11.5f, 11.5f);
			Assert.InRange(ball.z, -24.3f, 24.3f);
		}
		Assert.True(left.Max(ball => ball.z) - left.Min(ball => ball.z) > 24f);
	}

	[Fact]
	public void TheCueBallsFirstRailContactReboundsItAlongTheGuide()
	{
		Play.Game(GameTests.TimeTrial);
		Play.Do(GameTests.Ok, "wait 1");
		Play.Aim(120f);
		Vector3 guide = GameObject.Find("aimDirectionStriker").transform.forward;
		// Yaw 120 heads along sin 120, cos 120, that is 0.87, −0.5, into the rail at +x; the guide
		// shows the rebound with the x part reversed.
		Assert.Equal(Direction(new Vector3(-0.87f, 0f, -0.5f)), Direction(guide));
		Assert.Contains("sound rail-hit", Play.Do(GameTests.Strike, "wait 0.4"));
		// After the rail sound the velocity matches the guide and the ball is back inside x 11.
		Assert.Equal(Direction(guide), Direction(GameObject.Find("gola").rigidbody.velocity));
		Assert.True(Play.Position("gola").x < 11f);
	}

	[Fact]
	public void BallsSlowTurnAndComeToRestThenTheCueAndGuideReturn()
	{
		Play.Game(GameTests.TimeTrial);
		PotFirstBall();
		// While balls roll the cue and line are hidden and the cue ball slows; after 12 s it is
		// stopped and both return.
		Assert.False(GameObject.Find("cue").renderer.enabled);
		Assert.False(GameObject.Find("ballLine").renderer.enabled);
		float speed = GameObject.Find("gola").rigidbody.velocity.magnitude;
		Play.Do("wait 0.5");
		Assert.True(GameObject.Find("gola").rigidbody.velocity.magnitude < speed);
		Play.Do("wait 12");
		Assert.Equal(Vector3.zero, GameObject.Find("gola").rigidbody.velocity);
		Assert.True(GameObject.Find("cue").renderer.enabled);
		Assert.True(GameObject.Find("ballLine").renderer.enabled);
		Play.Game(GameTests.TimeTrial);
		Play.Do(GameTests.Ok, GameTests.Strike, "wait 0.5");
		// On a straight break ball 1's child mesh turns as it rolls and its shadow child shifts.
		Assert.NotEqual(Quaternion.identity.eulerAngles, GameObject.Find("1/ball1").transform.rotation.eulerAngles);
		Assert.NotEqual(0f, GameObject.Find("1/shadow-ball-1").transform.localPosition.z);
	}

	[Fact]
	public void PottedBallsScoreInEachMode()
	{
		Play.Game(GameTests.TimeTrial);
		string potted = PotFirstBall();
		// One Time Trial pot scores 250, counts in totalBallsPocketed, adds time so the clock
		// reads 04:0x and enters the potted row.
		Assert.Contains("sound ball-pocket 1\n", potted);
		Assert.Null(GameObject.Find("1"));
		Assert.Equal(1, PlayerPrefs.GetInt("totalBallsPocketed", 0));
		string hud = Play.Screen();
		Assert.Contains("label 20,44,300,40 \"250\"", hud);
		Assert.Contains("\"04:0", hud);
		Assert.Contains("texture 344,26,44,44 \"1\"", hud);
		Play.Game(GameTests.MatrixMode);
		// In Matrix potting ball 1 first scores 1 and marks its place.
		PotFirstBall();
		hud = Play.Screen();
		Assert.Contains("label 20,44,300,40 \"1\"", hud);
		Assert.Contains("\"ball-place-1-pot\"", hud);
		Play.Game(TwoPlayer, "wait 0.1", "click 900 575");
		PotFirstBall();
		Play.Do("wait 12");
		hud = Play.Screen();
		// In two-player mode player 1 scores 1 and both labels end without alpha, so the turn
		// stays with player 1 after a pot.
		Assert.Contains("label 200,44,300,40 \"1\"\n", hud);
		Assert.Contains("label 20,14,300,40 \"" + mainMenu.player1String + "\"\n", hud);
	}

	[Fact]
	public void PottingTheCueBallIsAFoulInEachModeAndGivesBallInHandAnywhere()
	{
		Play.Game(GameTests.MatrixMode);
		// A Matrix foul costs a life, from 3 to 2, and gives ball in hand at 0,−12 that may go
		// anywhere: 400 pixels left now reaches z 8, past the opening limit of −12.
		Assert.Contains("\"FOUL\\n1 Life Lost\"", PotCueBall());
		Assert.Contains("label 850,44,200,40 \"2\"", Play.Screen());
		Assert.Contains("\"Place the Cue Ball\"", Play.Screen());
		Assert.Equal(new Vector3(0f, 13.93f, -12f).ToString(), Play.Position("gola").ToString());
		Play.Do("press 540 320", "move 140 320", "release");
		Assert.Equal(8f, Play.Position("gola").z, 3);
		Play.Do("press 540 320", "move 540 340", "release");
		// Two more fouls use the last lives and end the game with a score of 0.
		PotCueBall();
		string over = PotCueBall();
		Assert.Contains("score 0 to 3dpg_matrix_mode: no player is signed in\n", over);
		Assert.Contains("\"Play Again\"", over);
		Play.Game(GameTests.TimeTrial);
		// In Time Trial the foul costs time, and the clock is checked against 230 seconds minus
		// time since load.
		Assert.Contains("\"FOUL\\nCue Ball Pocketed\"", PotCueBall());
		int left = (int)(230f - Time.timeSinceLevelLoad);
		Assert.Contains(FormattableString.Invariant($"\"0{left / 60}:{left % 60:00}\""), Play.Screen());
		Play.Game(TwoPlayer, "wait 0.1", "click 900 575");
		// Player 1 loses a life, from 3 to 2, and the turn, so their lives dim and player 2's name
		// shows at full opacity.
		Assert.Contains("\"FOUL\\n" + mainMenu.player1String + " Lost 1 Life\"", PotCueBall());
		string hud = Play.Screen();
		Assert.Contains("label 320,44,300,40 \"2\" alpha 0.4\n", hud);
		Assert.Contains("label 760,14,300,40 \"" + mainMenu.player2String + "\"\n", hud);
	}

	[Fact]
	public void AMissPassesTheTurnAndAFinishedRackShowsTheDrawCountsItGivesLivesAndReRacks()
	{
		Play.Game(TwoPlayer, "wait 0.1", "click 900 575");
		Play.Do(GameTests.Ok, "wait 1");
		Play.Aim(90f);
		Play.Do(GameTests.Strike, "wait 12");
		// A 90-degree miss pots nothing and passes the turn, dimming player 1's name.
		Assert.Contains("label 20,14,300,40 \"" + mainMenu.player1String + "\" alpha 0.4\n", Play.Screen());
		for (int foul = 0; foul < 4; foul++)
		{
			PotCueBall();
		}
		// The fifth foul ends the rack as a draw with lives 2 and 1, re-racks ball 1 to 0,12, and
		// the notice is gone ten seconds later.
		Assert.Contains("\"The match is Draw\"", PotCueBall());
		string hud = Play.Screen();
		Assert.Contains("\"0 [1] 0\"", hud);
		Assert.Contains("label 320,44,300,40 \"2\"", hud);
		Assert.Contains("label 460,44,300,40 \"1\"", hud);
		Assert.Equal(new Vector3(0f, 13.93f, 12f).ToString(), Play.Position("1").ToString());
		Assert.DoesNotContain("\"The match is Draw\"", Play.Do("wait 10"));
	}

	[Fact]
	public void ShotsPlayTheirSoundsAndNoneWithSoundFxOff()
	{
		Play.Game(GameTests.TimeTrial);
		string sounds = PotFirstBall();
		// A potting shot plays the cue, ball-hit and pocket sounds; the ball-hit name has a
		// variant suffix.
		Assert.Contains("sound cueball-hit 1\n", sounds);
		Assert.Contains("sound ball-hit-", sounds);
		Assert.Contains("sound ball-pocket 1\n", sounds);
		Play.Game(GameTests.TimeTrial);
		Play.Place("1", -6f, -12f);
		// Ok turns the cue toward ball 1, placed level with the cue ball at −6,−12, so the full
		// hit stops the cue ball and ball 1 runs into the rail.
		Play.Do(GameTests.Ok, "wait 1", GameTests.Strike, "wait 0.1");
		Assert.Equal(0f, GameObject.Find("gola").rigidbody.velocity.magnitude, 1);
		Assert.Contains("sound rail-hit", Play.Do("wait 0.2"));
		Play.Start();
		// With Sound FX off (790,170) music still plays, but shots make no sound at all.
		Assert.Contains("sound music 1", Play.Do("key Space", "wait 3", "click 860 455", "wait 1", "click 790 170", "click 118 575", "wait 1", GameTests.TimeTrial, "wait 2"));
		Assert.DoesNotContain("sound ", PotFirstBall() + PotCueBall());
	}
}
