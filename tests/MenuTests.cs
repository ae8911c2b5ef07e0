/*
 * Covers the splash and the main menu: the timed logo fade and load, each menu screen and how Back
 * or Escape leaves it, settings kept in PlayerPrefs, two-player name entry, stats, credits and
 * scrolling rules. Most tests go through Play, which clears PlayerPrefs on every start. The
 * settings test instead starts the game as a separate dotnet process through Run, so values saved
 * by one run are read by the next. Output is checked as text, including level loads, sounds, quit
 * and open commands.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Opens Settings; 118,575 is its back button in later steps.
	/// </summary>
	private const string Settings = "click 860 455";

	[Fact]
	public void SplashFadesInThenLoadsTheMenuAfterFourSecondsOrAtOnceOnSpace()
	{
		// The logo starts fully transparent; by 3.9 s it has faded in with no alpha suffix and
		// nothing has loaded, and by 4.1 s Loading is shown.
		Assert.Contains("\"logo\" alpha 0", Play.Start());
		string faded = Play.Do("wait 3.9");
		Assert.DoesNotContain("level startup", faded);
		Assert.DoesNotContain("alpha", faded);
		string loading = Play.Do("wait 0.2");
		Assert.Contains("\"Loading...\"", loading);
		// startup loads first, then mainMenu, and the music starts.
		Assert.Contains("level startup\nlevel mainMenu\nsound music 1\n", Play.Do("wait 0.6"));
		Assert.Equal(1080, mainMenu.SCREEN_WIDTH);
		Play.Start();
		// Space shows Loading at once instead of waiting out the fade.
		Assert.Contains("\"Loading...\"", Play.Do("key Space"));
		Assert.Contains("level mainMenu", Play.Do("wait 0.7"));
	}

	[Fact]
	public void MainMenuOpensEachScreenAndBackOrEscapeReturnsAndEscapeQuits()
	{
		Play.Start();
		string menu = Play.Do("key Space", "wait 3");
		// Button rectangles are matched exactly, so moving any menu button breaks this list.
		foreach (string button in new[] { "700,130,320,90 \"Time Trial\"", "700,210,320,90 \"Matrix Mode\"", "700,290,320,90 \"Two Player - 15 Ball\"", "700,410,320,90 \"Settings\"", "700,490,320,90 \"Rules\"", "\"[gmgBtn_n]\"", "\"[infoBtn_n]\"", "\"[statsBtn]\"" })
		{
			Assert.Contains(button, menu);
		}
		// Each screen is opened and left, alternating its back button and Escape; the Rules button
		// label shows the main menu is back.
		Assert.Contains("\"Player 1 Name\"", Play.Do("click 860 335", "wait 0.1"));
		Assert.Contains("\"Rules\"", Play.Do("click 180 575", "wait 1"));
		Assert.Contains("\"Select Control:\"", Play.Do(Settings, "wait 0.1"));
		Assert.Contains("\"Rules\"", Play.Do("click 118 575", "wait 1"));
		Assert.Contains("\"Total Time Played", Play.Do("click 90 540", "wait 0.1"));
		Assert.Contains("\"Rules\"", Play.Do("key Escape", "wait 1"));
		Assert.Contains("Copyright", Play.Do("click 89 445", "wait 0.1"));
		Assert.Contains("\"Rules\"", Play.Do("click 70 570", "wait 1"));
		Assert.Contains("Pass And Play Mode", Play.Do("click 860 535", "wait 0.1"));
		Assert.Contains("\"Rules\"", Play.Do("key Escape", "wait 1"));
		// Escape on the main menu itself quits, printing quit and setting Player.quit.
		Assert.DoesNotContain("quit", Play.Screen());
		Assert.Contains("quit", Play.Do("key Escape"));
		Assert.True(Player.quit);
	}

	[Fact]
	public void EachSettingIsToggledSavedAndReadBackOnTheNextStart()
	{
		// Start from empty prefs; Run clears nothing between runs.
		PlayerPrefs.DeleteAll();
		// 220,270 twice and 470,270 twice cycle the control and table colour, 220,455 switches the
		// hand, and the 790 column switches Sound FX, Music, Camera Mode and Guide Mode; Music off
		// sets its volume to 0.
		string toggled = Run("key Space", "wait 3", Settings, "wait 1", "click 220 270", "click 220 270", "click 220 455", "click 470 270", "click 470 270", "click 790 170", "click 790 260", "click 790 350", "click 790 440", "wait 0.1");
		Assert.Contains("volume music 0\n", toggled);
		string readBack = Run("key Space", "wait 3", Settings, "wait 1");
		// With Music saved off, the next start plays no music and every setting reads back as
		// left.
		Assert.DoesNotContain("sound music", readBack);
		foreach (string setting in new[] { "\"Hit With Cue\"", "\"Left Handed\"", "\"Red\"", "\"Sound FX:  OFF\"", "\"Music:  OFF\"", "\"Camera Mode:  Follow\"", "\"Guide Mode:  Expert\"" })
		{
			Assert.Contains(setting, readBack);
		}
		// One click on Music turns it back on and the music starts at once.
		Assert.Contains("sound music 1\n", Run("key Space", "wait 3", Settings, "wait 1", "click 790 260"));
	}

	/// <summary>
	/// Runs the built game as a child dotnet process, writing the commands one per line and closing
	/// stdin to end input, then returns all it printed. Output is read to the end before
	/// WaitForExit so a full pipe cannot block the child.
	/// </summary>
	private static string Run(params string[] commands)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "example.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
		using (Process host = Process.Start(start))
		{
			host.StandardInput.Write(string.Join("\n", commands) + "\n");
			host.StandardInput.Close();
			string output = host.StandardOutput.ReadToEnd();
			host.WaitForExit();
			return output;
		}
	}

	[Fact]
	public void TwoPlayerNamesAreCutToTenLettersRefusedWhenEmptyAndSavedOnStart()
	{
		Play.Start();
		// The final type command carries no text, so one name stays empty and Start is refused
		// without loading a level.
		Play.Do("key Space", "wait 3", "click 860 335", "wait 0.1", "click 400 215", "type");
		string refused = Play.Do("click 900 575", "wait 1");
		Assert.Contains("\"Please enter both player names.\"", refused);
		Assert.DoesNotContain("level Level1", refused);
		// Names are cut to ten characters, so the first becomes Alexandrin; filling both fields
		// removes the warning.
		string named = Play.Do("type Alexandrina the Great", "click 800 215", "type Bo");
		Assert.Contains("\"Alexandrin\"", named);
		Assert.DoesNotContain("Please enter", named);
		// Starting saves both names and sets the two-player mode.
		Assert.Contains("level Level1", Play.Do("click 900 575", "wait 1"));
		Assert.Equal(GAME_MODE.TWO_PLAYER_15_BALL, mainMenu.gameMode);
		Assert.Equal("Alexandrin", PlayerPrefs.GetString("player1name", null));
		Assert.Equal("Bo", PlayerPrefs.GetString("player2name", null));
	}

	[Fact]
	public void StatsShowTheSavedTimeGamesAndBalls()
	{
		PlayerPrefs.DeleteAll();
		// 3723 s is 1 h 2 m 3 s; the stats label joins time, games and balls with blank lines,
		// shown escaped in the dump.
		PlayerPrefs.SetInt("totalTimePlayed", 3723);
		PlayerPrefs.SetInt("totalGamesPlayed", 4);
		PlayerPrefs.SetInt("totalBallsPocketed", 56);
		// Host.Start is used instead of Play.Start so the prefs set above are not cleared.
		Host.Start();
		Assert.Contains("\"1h 2m 3s\\n\\n4\\n\\n56\"", Play.Do("key Space", "wait 3", "click 90 540", "wait 0.1"));
	}

	[Fact]
	public void AboutShowsCreditsAndItsButtonsOpenTheirAddresses()
	{
		Play.Start();
		string about = Play.Do("key Space", "wait 3", "click 89 345", "click 89 445", "wait 0.1");
		Assert.Contains("open market://search?q=weltaria\n", about);
		Assert.Contains("\"v1.0.0\\n\\nCopyright © WeltaRia", about);
		Assert.StartsWith("open http://www.weltaria.example/\n", Play.Do("click 790 446"));
		Assert.StartsWith("open market://details?id=com.weltaria.PoolGame3D\n", Play.Do("click 870 570"));
		Assert.StartsWith("open http://www.facebook.com/weltaria\n", Play.Do("click 495 570"));
		Assert.StartsWith("open http://twitter.com/weltaria\n", Play.Do("click 585 570"));
	}

	[Fact]
	public void RulesScrollWhenDraggedAndEaseBackAtTheEnds()
	{
		Play.Start();
		// The rules are one tall label at y 104; a 400-pixel upward drag moves it to −296, pixel
		// for pixel.
		Assert.Contains("label 140,104,800,1740 \"\\nPot as many", Play.Do("key Space", "wait 3", "click 860 535", "wait 0.1"));
		Assert.Contains("label 140,-296,800,1740 \"\\nPot as many", Play.Do("press 540 500", "move 540 100"));
		// Dragging 600 pixels down past the top end holds it away from 104, and after release it
		// eases back within two seconds.
		Play.Do("release", "wait 1", "press 540 20", "move 540 620");
		Assert.DoesNotContain("label 140,104,800,1740 \"\\nPot as many", Play.Screen());
		Assert.Contains("label 140,104,800,1740 \"\\nPot as many", Play.Do("release", "wait 2"));
	}
}
