// The host: plays Unity's part for the game's scripts. It builds each level's objects, starts at "logo", turns typed commands into touches, keys and time, and prints what each command made happen.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Prints the first report, then runs one command per input line and prints its report, until
	/// input ends or Player.quit is set, as Application.Quit does.
	/// </summary>
	public static void Main()
	{
		Console.Write(Start());
		string line;
		while (!Player.quit && (line = Console.ReadLine()) != null)
		{
			Console.Write(Do(line));
		}
	}

	public static string Start()
	{
		// Builders are registered by level name before Player.Start runs; the logo script's image
		// is a 1x1 texture named "logo", which is the name a drawn texture is reported by.
		Player.levels["logo"] = () => Make("logo").AddComponent<logo>().logoImage = new Texture2D(1, 1) { name = "logo" };
		Player.levels["startup"] = () => Make("startup").AddComponent<startup>();
		Player.levels["mainMenu"] = BuildMainMenu;
		Player.levels["Level1"] = BuildLevel1;
		Player.Start("logo");
		Player.Frame();
		return Report();
	}

	public static string Do(string command)
	{
		// Splits off only the command word, so the text for "type" keeps its spaces.
		string[] words = command.Trim().Split(' ', 2);
		string[] numbers = words.Length > 1 ? words[1].Split(' ', StringSplitOptions.RemoveEmptyEntries) : new string[0];
		// A missing or unreadable number becomes NaN, which the when guards reject, so "click 10"
		// gets the unknown-command reply.
		float x = numbers.Length > 0 && float.TryParse(numbers[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) ? x : float.NaN;
		// Rows are typed from the top but touches count from the bottom: on the 640-high screen
		// "click 100 40" touches y 600, and GUI.Button flips it back to 40.
		float y = numbers.Length > 1 && float.TryParse(numbers[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y) ? Screen.height - y : float.NaN;
		switch (words[0])
		{
			// Seconds become frames at 60 a second, rounded: "wait 0.5" runs 30 frames and "wait
			// 0.001" runs none.
			case "wait" when !float.IsNaN(x):
				Frames((int)Math.Round(x * 60f));
				break;
			case "click" when !float.IsNaN(y):
				// Press and release get separate frames, and GUI.Button answers the release.
				Touch(TouchPhase.Began, x, y);
				Touch(TouchPhase.Ended, x, y);
				break;
			case "press" when !float.IsNaN(y):
				Touch(TouchPhase.Began, x, y);
				break;
			case "move" when !float.IsNaN(y):
				Vector2 from = Input.mousePosition;
				// The optional third number caps each step's length; it falls back to 10 when
				// missing, unreadable or not positive, which keeps the division below off zero.
				float most = numbers.Length > 2 && float.TryParse(numbers[2], NumberStyles.Float, CultureInfo.InvariantCulture, out most) && most > 0f ? most : 10f;
				// From (0, 0) to (30, 40) with a cap of 10 the distance is 50, giving 5 steps; a
				// zero-length move still makes one step.
				int steps = Math.Max(1, (int)Math.Ceiling(Math.Sqrt((x - from.x) * (x - from.x) + (y - from.y) * (y - from.y)) / most));
				for (int step = 1; step <= steps; step++)
				{
					// Points are measured from the start, so the last one lands exactly on (x, y);
					// with no touch down, Input.SetTouch drops them.
					Touch(TouchPhase.Moved, from.x + (x - from.x) * step / steps, from.y + (y - from.y) * step / steps);
				}
				break;
			case "release":
				Touch(TouchPhase.Ended, Input.mousePosition.x, Input.mousePosition.y);
				break;
			// The key must parse to a KeyCode other than None; down and up fall in separate
			// frames.
			case "key" when Enum.TryParse(words.Length > 1 ? words[1] : string.Empty, out KeyCode key) && key != KeyCode.None:
				Player.Key(key, true);
				Player.Frame();
				Player.Key(key, false);
				Player.Frame();
				break;
			case "type":
				Player.Type(words.Length > 1 ? words[1] : string.Empty);
				Player.Frame();
				break;
			case "pause":
			case "resume":
				Player.ApplicationPause(words[0] == "pause");
				Player.Frame();
				break;
			default:
				return "unknown command: " + command + "\n";
		}
		return Report();
	}

	private static void Frames(int count)
	{
		for (int frame = 0; frame < count && !Player.quit; frame++)
		{
			Player.Frame();
		}
	}

	private static void Touch(TouchPhase phase, float x, float y)
	{
		Player.Touch(phase, new Vector2(x, y));
		Player.Frame();
	}

	/// <summary>
	/// Clears Player.log so each line prints once, but lists Player.gui as it stands: a 100 by 40
	/// button at 10, 20 reading "Play" prints as button 10,20,100,40 "Play", with newlines shown as
	/// \n to keep one element per line.
	/// </summary>
	private static string Report()
	{
		StringBuilder report = new StringBuilder();
		foreach (string line in Player.log)
		{
			report.Append(line).Append('\n');
		}
		Player.log.Clear();
		foreach (Player.Drawn drawn in Player.gui)
		{
			report.Append(FormattableString.Invariant($"  {drawn.kind} {drawn.rect.x:0},{drawn.rect.y:0},{drawn.rect.width:0},{drawn.rect.height:0} \"{drawn.text.Replace("\n", "\\n")}\""));
			if (drawn.alpha < 1f)
			{
				report.Append(FormattableString.Invariant($" alpha {drawn.alpha:0.##}"));
			}
			Color color = drawn.textColor;
			if (drawn.kind != "texture" && drawn.text != string.Empty && (color.r < 1f || color.g < 1f || color.b < 1f))
			{
				report.Append(FormattableString.Invariant($" color {color.r:0.##} {color.g:0.##} {color.b:0.##}"));
			}
			report.Append('\n');
		}
		return report.ToString();
	}

	/// <summary>
	/// Position is set before parenting; the Transform.parent setter keeps the world position, so
	/// x, y and z stay world coordinates.
	/// </summary>
	private static GameObject Make(string name, float x = 0f, float y = 0f, float z = 0f, GameObject parent = null)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, z);
		if (parent != null)
		{
			made.transform.parent = parent.transform;
		}
		return made;
	}

	private static void BuildMainMenu()
	{
		Make("mainMenu").AddComponent<mainMenu>();
		Make("music").AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
	}

	private static void BuildLevel1()
	{
		const float ballY = 13.93f;
		GameObject cueBall = Make("gola", 0f, ballY, -12f);
		ballScript game = cueBall.AddComponent<ballScript>();
		// Balls use layer 8, rails 9 (see Rail) and the cue 10; the ball line mask, 768, covers
		// balls and rails.
		game.ballLineLayerMask = 1 << 8 | 1 << 9;
		game.ballsLayerMask = 1 << 8;
		game.tableLayerMask = 1 << 9;
		game.cueLayerMask = 1 << 10;
		cueBall.AddComponent<Rigidbody>();
		cueBall.AddComponent<SphereCollider>();
		cueBall.AddComponent<AudioSource>();
		Make("shadow-ball-gola", 0f, ballY, -12f, cueBall);
		int number = 0;
		// Racks 15 balls, row r holding r + 1: slot - row / 2 centres a row (row 2 gives -1, 0, 1)
		// and z grows 0.87 per row from 12.
		for (int row = 0; row < 5; row++)
		{
			for (int slot = 0; slot <= row; slot++)
			{
				string name = (++number).ToString();
				GameObject ball = Make(name, slot - row / 2f, ballY, 12f + 0.87f * row);
				ball.tag = "ballTag";
				ball.layer = 8;
				ball.AddComponent<rotateBall>();
				ball.AddComponent<Rigidbody>();
				ball.AddComponent<SphereCollider>();
				foreach (string child in new[] { "ball" + name, "shadow-ball-" + name, "spec" })
				{
					Make(child, slot - row / 2f, ballY, 12f + 0.87f * row, ball);
				}
			}
		}
		GameObject cue = Make("cue", 0f, ballY, -23f);
		cue.layer = 10;
		cue.AddComponent<Renderer>();
		BoxCollider cueCollider = cue.AddComponent<BoxCollider>();
		cueCollider.size = new Vector3(0.3f, 0.3f, 18f);
		cueCollider.isTrigger = true;
		Make("cueParent", 0f, ballY, -12f);
		Camera camera = Make("Camera").AddComponent<Camera>();
		camera.gameObject.tag = "MainCamera";
		camera.fieldOfView = 60f;
		camera.orthographicSize = 15f;
		Make("ballInHandIndicator", 0f, ballY, -12f);
		Make("ballPlaceLine", 0f, ballY, -12f);
		foreach (string name in new[] { "ballLine", "aimColRing" })
		{
			Make(name).AddComponent<Renderer>();
		}
		foreach (string name in new[] { "aimDirectionStriker", "aimDirectionTarget" })
		{
			Make("aimDirectionLine", 0f, 0f, 0f, Make(name)).AddComponent<Renderer>();
		}
		GameObject holes = Make("eachHolesForceTriggers");
		for (int hole = 0; hole < 6; hole++)
		{
			// Even holes sit at x -12 and odd ones at 12; hole / 2 - 1 steps z through -24.8, 0
			// and 24.8, pairing the holes end, middle, end.
			GameObject pocket = Make("Cube" + (hole + 1), hole % 2 == 0 ? -12f : 12f, ballY, (hole / 2 - 1) * 24.8f, holes);
			pocket.AddComponent<eachHolesForce>();
			BoxCollider trigger = pocket.AddComponent<BoxCollider>();
			trigger.size = new Vector3(2f, 2f, 2f);
			trigger.isTrigger = true;
		}
		GameObject holesTrigger = Make("holesTrigger", 0f, 9f, 0f);
		holesTrigger.AddComponent<holesTrigger>();
		BoxCollider under = holesTrigger.AddComponent<BoxCollider>();
		under.size = new Vector3(40f, 4f, 70f);
		under.isTrigger = true;
		Rail(12.5f, 11.9f, 1f, 21.8f);
		Rail(12.5f, -11.9f, 1f, 21.8f);
		Rail(-12.5f, 11.9f, 1f, 21.8f);
		Rail(-12.5f, -11.9f, 1f, 21.8f);
		Rail(0f, 25.3f, 20f, 1f);
		Rail(0f, -25.3f, 20f, 1f);
		Make("railHitAudioObj").AddComponent<AudioSource>();
		Make("Table").AddComponent<Renderer>().materials = new[] { new Material(), new Material() };
	}

	private static void Rail(float x, float z, float width, float length)
	{
		GameObject rail = Make("rail", x, 13.93f, z);
		rail.tag = "colSideTag";
		rail.layer = 9;
		rail.AddComponent<BoxCollider>().size = new Vector3(width, 2f, length);
	}
}
