/*
 * Helpers shared by the test classes: each command goes to Host and the outputs are joined in
 * order, objects are found by name, and Aim turns the cue by synthetic drags. Start and Game clear
 * PlayerPrefs first, so tests needing saved values call Host.Start directly.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Play
{
	public static string Start()
	{
		PlayerPrefs.DeleteAll();
		return Host.Start();
	}

	public static string Do(params string[] commands)
	{
		return string.Concat(commands.Select(Host.Do));
	}

	public static string Screen()
	{
		return Host.Do("wait 0");
	}

	public static string Game(params string[] mode)
	{
		Start();
		// Skip the splash, run the mode commands, then wait for the level to load.
		return Do("key Space", "wait 3") + Do(mode) + Do("wait 2");
	}

	public static Vector3 Position(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	public static void Place(string ball, float x, float z)
	{
		GameObject.Find(ball).transform.position = new Vector3(x, 13.93f, z);
	}

	public static float Yaw()
	{
		return GameObject.Find("cue").transform.rotation.eulerAngles.y;
	}

	public static string Aim(float yaw)
	{
		string output = string.Empty;
		float delta;
		// delta is the signed shortest turn in −180..180: aiming at 10 from 350 gives 20. Each
		// pass turns at most 64 degrees, in steps of at most 0.8 degrees, with drag length set by
		// turn = 0.008 × pixels² per step, centred on x 540, until within 0.01.
		while (Math.Abs(delta = ((yaw - Yaw()) % 360f + 540f) % 360f - 180f) > 0.01f)
		{
			float turn = Math.Min(Math.Abs(delta), 64f);
			int steps = (int)Math.Ceiling(turn / 0.8f);
			float distance = steps * (float)Math.Sqrt(turn / (0.008f * steps)) * Math.Sign(delta);
			output += Do(Touch("press", 540f - distance / 2f, 320f), Touch("move", 540f + distance / 2f, 320f), "release");
		}
		return output;
	}

	public static float YawToPot(string ball, float pocketX, float pocketZ)
	{
		Vector3 target = Position(ball);
		Vector3 way = new Vector3(pocketX - target.x, 0f, pocketZ - target.z).normalized;
		// Contact point one unit back from the ball along the line to the pocket.
		Vector3 contact = target - way;
		Vector3 cueBall = Position("gola");
		return (float)(Math.Atan2(contact.x - cueBall.x, contact.z - cueBall.z) * 180.0 / Math.PI);
	}

	public static string Touch(string command, float x, float y)
	{
		return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", command, x, y);
	}
}
