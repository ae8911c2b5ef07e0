/*
 * Tests scoring and rack rules by calling ballScript's pocket handlers directly instead of playing
 * shots, then reading the HUD. Game finds the ballScript on the cue ball gola; Pot calls
 * holesTriggerOnEnter for each ball number in the order given, and PotCueBall passes the pocket
 * trigger collider to OnTriggerEnter as if the cue ball fell in. Every test enters its mode
 * through Play.Game first.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
	private static ballScript Game()
	{
		return (ballScript)GameObject.Find("gola").GetComponent("ballScript");
	}

	private static void Pot(params int[] balls)
	{
		foreach (int ball in balls)
		{
			Game().holesTriggerOnEnter(ball);
		}
	}

	private static void PotCueBall()
	{
		Game().OnTriggerEnter(GameObject.Find("holesTrigger").GetComponent<Collider>());
	}

	[Fact]
	public void MatrixMultipliesByTheDifferenceDividesByALowerBallAndOneToFifteenInOrderEndsAtOneAndReRacks()
	{
		// Matrix score: 3 is scored first, then 5 multiplies it by 5−3 to make 6, then the lower 2
		// divides 6 by 2 to make 3.
		Play.Game(GameTests.MatrixMode);
		Pot(3);
		Assert.Contains("label 20,44,300,40 \"3\"", Play.Do("wait 0.1"));
		Pot(5);
		Assert.Contains("label 20,44,300,40 \"6\"", Play.Do("wait 0.1"));
		Pot(2);
		Assert.Contains("label 20,44,300,40 \"3\"", Play.Do("wait 0.1"));
		Play.Game(GameTests.MatrixMode);
		// Potting 1 to 15 in order multiplies by 1 each time, so the score ends at 1; the
		// fifteenth pot re-racks, with ball 1 back at 0,12 and removed balls restored.
		Pot(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14);
		Assert.Null(GameObject.Find("14"));
		Pot(15);
		string hud = Play.Do("wait 0.1");
		Assert.Contains("label 20,44,300,40 \"1\"", hud);
		Assert.DoesNotContain("\"ball-place-1-pot\"", hud);
		Assert.Equal(new Vector3(0f, 13.93f, 12f).ToString(), Play.Position("1").ToString());
		Assert.NotNull(GameObject.Find("14"));
	}

	[Fact]
	public void TimeTrialMultiplierRisesByBackToBackPotsFallsOnAMissAndOnTheCueBall()
	{
		Play.Game(GameTests.TimeTrial);
		Play.Do(GameTests.Ok, "wait 1");
		// Two pots are made during a 90-degree shot, and the HUD is read after twelve seconds,
		// once the balls stop.
		Play.Aim(90f);
		Play.Do(GameTests.Strike);
		Pot(2, 3);
		string hud = Play.Do("wait 12");
		// Two balls at 250 each make 500, and the potted balls appear as textures 58 pixels apart.
		Assert.Contains("label 20,44,300,40 \"500\"", hud);
		Assert.Contains("\"1x\"", hud);
		Assert.Contains("texture 344,26,44,44 \"2\"", hud);
		Assert.Contains("texture 402,26,44,44 \"3\"", hud);
		// After that two-ball shot the multiplier reads 2x.
		Assert.Contains("\"2x\"", Play.Do(GameTests.Strike, "wait 12"));
		Play.Do(GameTests.Strike);
		PotCueBall();
		hud = Play.Do("wait 0.02");
		int left = (int)(250f - Time.timeSinceLevelLoad);
		// Potting the cue ball drops 2x to 1.5x at once, and the clock is checked against 250
		// seconds minus time since load.
		Assert.Contains("\"1.5x\"", hud);
		Assert.Contains(System.FormattableString.Invariant($"\"0{left / 60}:{left % 60:00}\""), hud);
		hud = Play.Do("wait 12");
		// When that shot ends without a pot the multiplier falls again to 1.3x and ball in hand
		// follows.
		Assert.Contains("\"1.3x\"", hud);
		Assert.Contains("\"Place the Cue Ball\"", hud);
		Play.Do(GameTests.Ok, "wait 1");
		Play.Aim(90f);
		Play.Do(GameTests.Strike);
		Pot(4, 5, 6, 7, 8);
		Play.Do("wait 12", GameTests.Strike);
		Pot(9, 10);
		hud = Play.Do("wait 0.02");
		// The potted row ends with ball 10 at 634, and no slot at 692 is drawn.
		Assert.Contains("texture 634,26,44,44 \"10\"", hud);
		Assert.DoesNotContain("texture 692,", hud);
		Assert.Contains("\"8.3x\"", Play.Do("wait 12"));
	}

	[Fact]
	public void TwoPlayerRackEndsOverSixtyPointsWithAWinnerOrAfterFifteenBallsWithADraw()
	{
		// 15+14+13+12 makes 54 for player 1; adding 7 makes 61, over sixty, so player 1 wins, the
		// tally becomes 1 [0] 0, scores reset and ball 15 is back.
		Play.Game("click 860 335", "wait 0.1", "click 900 575");
		Pot(15, 14, 13, 12);
		Assert.Contains("label 200,44,300,40 \"54\"", Play.Do("wait 0.1"));
		Pot(7);
		string hud = Play.Do("wait 0.1");
		Assert.Contains("\"" + mainMenu.player1String + " is the Winner\"", hud);
		Assert.Contains("\"1 [0] 0\"", hud);
		Assert.Contains("label 200,44,300,40 \"0\"", hud);
		Assert.Contains("label 320,44,300,40 \"5\"", hud);
		Assert.NotNull(GameObject.Find("15"));
		Play.Game("click 860 335", "wait 0.1", "click 900 575");
		// 54 plus 6 is exactly 60, not over, so no one wins; after a cue-ball foul the rest go
		// down and all fifteen end as a draw, counted in the middle.
		Pot(15, 14, 13, 12, 6);
		PotCueBall();
		Pot(1, 2, 3, 4, 5, 7, 8, 9, 10, 11);
		hud = Play.Do("wait 0.1");
		Assert.Contains("\"The match is Draw\"", hud);
		Assert.Contains("\"0 [1] 0\"", hud);
		Assert.Contains("label 320,44,300,40 \"3\"", hud);
		Assert.Contains("label 460,44,300,40 \"4\"", hud);
		Play.Game("click 860 335", "wait 0.1", "click 900 575");
		// Five cue-ball fouls with ball 15 potted after the first make player 2 the winner; one
		// more foul after that leaves the tally 0 [0] 1.
		PotCueBall();
		Pot(15);
		PotCueBall();
		PotCueBall();
		PotCueBall();
		PotCueBall();
		Assert.Contains("\"" + mainMenu.player2String + " is the Winner\"", Play.Do("wait 0.1"));
		PotCueBall();
		hud = Play.Do("wait 0.1");
		Assert.Contains("\"0 [0] 1\"", hud);
		Assert.Contains("label 320,44,300,40 \"3\"", hud);
		Assert.Contains("label 460,44,300,40 \"2\"", hud);
	}
}
