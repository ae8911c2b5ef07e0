// Stand-in for the Unity player loop: the host registers levels, starts one, feeds input and runs frames; the engine builds the level, sends the scripts' messages, runs Invoke, coroutines and physics, and keeps each frame's GUI and log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// The host calls Start, then feeds input and calls Frame once per frame. Frame sends Start to
	/// new scripts, then runs fixed 0.02-second physics steps, Update, due Invoke calls, due
	/// coroutines and OnGUI, and it loads a requested level at its end.
	/// </summary>
	public static class Player
	{
		public struct Drawn
		{
			public string kind;
			public Rect rect;
			public string text;
			public float alpha;
			public Color textColor;
		}

		private sealed class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double time;
		}

		private sealed class Routine
		{
			public IEnumerator body;
			public int frame;
			public double time;
		}

		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static readonly List<string> log = new List<string>();
		public static List<Drawn> gui = new List<Drawn>();
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static List<Drawn> drawing = new List<Drawn>();
		internal static double time;
		internal static double levelLoadTime;
		internal static int frameCount;
		private static double fixedTime;
		private static string pendingLevel;
		private static readonly List<Invocation> invocations = new List<Invocation>();
		private static readonly List<Routine> routines = new List<Routine>();

		public static void Start(string level)
		{
			time = 0;
			fixedTime = 0;
			frameCount = 0;
			Time.timeScale = 1f;
			quit = false;
			log.Clear();
			gui.Clear();
			Input.Reset();
			PlayerPrefs.Load();
			Load(level);
		}

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = Time.timeScale / 60f;
			time += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts().Where(script => !script.started))
			{
				script.started = true;
				script.Send("Start");
			}
			while (fixedTime + 0.02 <= time)
			{
				fixedTime += 0.02;
				Send("FixedUpdate");
				Physics.Simulate(0.02f);
			}
			Send("Update");
			foreach (Invocation due in invocations.Where(invocation => invocation.time <= time).OrderBy(invocation => invocation.time).ToList())
			{
				if (invocations.Remove(due))
				{
					due.target.Send(due.method);
				}
			}
			foreach (Routine due in routines.Where(routine => routine.frame < frameCount && routine.time <= time).ToList())
			{
				routines.Remove(due);
				Advance(due);
			}
			drawing = new List<Drawn>();
			GUI.clickUsed = false;
			foreach (MonoBehaviour script in Scripts())
			{
				GUI.Reset();
				script.Send("OnGUI");
			}
			gui = drawing;
			Input.EndFrame();
			if (pendingLevel != null)
			{
				Load(pendingLevel);
			}
		}

		public static void Touch(TouchPhase phase, Vector2 position)
		{
			Input.SetTouch(phase, position);
		}

		public static void Key(KeyCode key, bool down)
		{
			Input.SetKey(key, down);
		}

		public static void Type(string text)
		{
			if (iPhoneKeyboard.current != null && iPhoneKeyboard.current.active)
			{
				iPhoneKeyboard.current.text = text;
			}
		}

		public static void ApplicationPause(bool paused)
		{
			Send("OnApplicationPause", paused);
		}

		internal static void Log(string line)
		{
			log.Add(line);
		}

		internal static string Number(float value)
		{
			return value.ToString("0.###", CultureInfo.InvariantCulture);
		}

		internal static void LoadLevel(string level)
		{
			pendingLevel = level;
		}

		private static void Load(string level)
		{
			// Scripts of the old level get only OnDisable; Unity also sends OnDestroy.
			Send("OnDisable");
			objects.Clear();
			invocations.Clear();
			routines.Clear();
			Physics.Clear();
			pendingLevel = null;
			levelLoadTime = time;
			Log("level " + level);
			levels[level]();
			foreach (MonoBehaviour script in Scripts())
			{
				script.Send("Awake");
				script.Send("Main");
			}
		}

		internal static List<MonoBehaviour> Scripts()
		{
			return objects.Where(gameObject => gameObject.activeInHierarchy).SelectMany(gameObject => gameObject.Components.OfType<MonoBehaviour>()).ToList();
		}

		internal static void Send(string message, params object[] args)
		{
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.gameObject.activeInHierarchy)
				{
					script.Send(message, args);
				}
			}
		}

		internal static void Invoke(MonoBehaviour target, string method, float delay)
		{
			invocations.Add(new Invocation { target = target, method = method, time = time + delay });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invocations.RemoveAll(invocation => invocation.target == target && invocation.method == method);
		}

		internal static void StartCoroutine(IEnumerator body)
		{
			Advance(new Routine { body = body });
		}

		private static void Advance(Routine routine)
		{
			if (routine.body.MoveNext())
			{
				// Any yield other than WaitForSeconds waits one frame, including a nested
				// coroutine, which Unity waits for.
				WaitForSeconds wait = routine.body.Current as WaitForSeconds;
				routine.frame = frameCount;
				routine.time = time + (wait != null ? wait.seconds : 0f);
				routines.Add(routine);
			}
		}
	}
}
