// Stand-in for Unity's input (UnityEngine.Input, Touch, TouchPhase, KeyCode): one touch, fed by the host, that also drives the mouse as on a phone, and the keys the host presses.
namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
	}

	public enum KeyCode
	{
		None,
		Space,
		Escape,
	}

	public struct Touch
	{
		public TouchPhase phase { get; internal set; }

		public Vector2 position { get; internal set; }

		public Vector2 deltaPosition { get; internal set; }
	}

	public static class Input
	{
		private static bool touching;
		private static Touch touch;
		private static KeyCode keyDown;
		private static KeyCode keyUp;

		public static Vector3 mousePosition
		{
			get { return touch.position; }
		}

		public static int touchCount
		{
			get { return touching ? 1 : 0; }
		}

		public static Touch GetTouch(int index)
		{
			return touch;
		}

		/// <summary>
		/// The button number is ignored here, so every button reads the single touch, unlike
		/// Unity's separate mouse buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button)
		{
			return touching && touch.phase == TouchPhase.Began;
		}

		public static bool GetMouseButton(int button)
		{
			return touching && touch.phase != TouchPhase.Ended;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return touching && touch.phase == TouchPhase.Ended;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keyDown == key;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return keyUp == key;
		}

		public static float GetAxis(string axisName)
		{
			// Always 0 in this stub; Unity reads the named axis from its input settings.
			return 0f;
		}

		internal static void SetTouch(TouchPhase phase, Vector2 position)
		{
			if (phase != TouchPhase.Began && !touching)
			{
				return;
			}
			touching = true;
			touch.deltaPosition = phase == TouchPhase.Began ? Vector2.zero : new Vector2(position.x - touch.position.x, position.y - touch.position.y);
			touch.position = position;
			touch.phase = phase;
		}

		internal static void SetKey(KeyCode key, bool down)
		{
			if (down)
			{
				keyDown = key;
			}
			else
			{
				keyUp = key;
			}
		}

		internal static void EndFrame()
		{
			touching = touching && touch.phase != TouchPhase.Ended;
			touch.phase = TouchPhase.Stationary;
			touch.deltaPosition = Vector2.zero;
			keyDown = KeyCode.None;
			keyUp = KeyCode.None;
		}

		internal static void Reset()
		{
			touching = false;
			touch = new Touch();
			EndFrame();
		}
	}
}
