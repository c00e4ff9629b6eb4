// Stand-in for Unity's UnityEngine.Input (engine not available here): keys and taps given by the host
// or a test are down during the next frame and up the frame after; keys can be asked for by KeyCode
// or by Unity's key names ("space", "c", "f5", "up", "joystick button 0"); the input module's
// axis and button names map to the arrow keys, Return and Escape.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class Input
	{
		private static HashSet<KeyCode> queuedKeys = new HashSet<KeyCode>();
		private static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		private static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		private static bool tapQueued;
		private static bool tapBegan;
		private static bool tapEnded;
		private static Dictionary<string, KeyCode> keysByName;

		public static DeviceOrientation deviceOrientation { get; set; } = DeviceOrientation.Unknown;

		/// <summary>Host/test API: the key goes down during the next frame and up the frame after.</summary>
		public static void PressKey(KeyCode key)
		{
			queuedKeys.Add(key);
		}

		/// <summary>Host/test API: a touch begins during the next frame and ends the frame after.</summary>
		public static void Tap()
		{
			tapQueued = true;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetKeyDown(string name)
		{
			return keysDown.Contains(KeyFromName(name));
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return keysUp.Contains(key);
		}

		public static bool GetKeyUp(string name)
		{
			return keysUp.Contains(KeyFromName(name));
		}

		public static int touchCount
		{
			get { return tapBegan || tapEnded ? 1 : 0; }
		}

		public static Touch GetTouch(int index)
		{
			if (index != 0 || touchCount == 0)
			{
				throw new ArgumentException("Index out of bounds.");
			}
			return new Touch { phase = tapBegan ? TouchPhase.Began : TouchPhase.Ended };
		}

		/// <summary>-1, 0 or 1 for an axis key pressed this frame ("Horizontal": left/right, "Vertical": down/up).</summary>
		internal static int GetAxisPress(string axis)
		{
			switch (axis)
			{
				case "Horizontal":
					return Direction(KeyCode.LeftArrow, KeyCode.RightArrow);
				case "Vertical":
					return Direction(KeyCode.DownArrow, KeyCode.UpArrow);
				default:
					return 0;
			}
		}

		/// <summary>Whether the button ("Submit": Return, "Cancel": Escape) went down this frame.</summary>
		internal static bool GetButtonDown(string button)
		{
			switch (button)
			{
				case "Submit":
					return GetKeyDown(KeyCode.Return);
				case "Cancel":
					return GetKeyDown(KeyCode.Escape);
				default:
					return false;
			}
		}

		/// <summary>Makes the queued presses current and lets go of last frame's.</summary>
		internal static void BeginFrame()
		{
			keysUp = keysDown;
			keysDown = queuedKeys;
			queuedKeys = new HashSet<KeyCode>();
			tapEnded = tapBegan;
			tapBegan = tapQueued;
			tapQueued = false;
		}

		internal static void Reset()
		{
			queuedKeys.Clear();
			keysDown.Clear();
			keysUp.Clear();
			tapQueued = tapBegan = tapEnded = false;
			deviceOrientation = DeviceOrientation.Unknown;
		}

		private static int Direction(KeyCode negative, KeyCode positive)
		{
			return (GetKeyDown(positive) ? 1 : 0) - (GetKeyDown(negative) ? 1 : 0);
		}

		private static KeyCode KeyFromName(string name)
		{
			if (keysByName == null)
			{
				keysByName = new Dictionary<string, KeyCode>();
				foreach (KeyCode key in Enum.GetValues<KeyCode>())
				{
					keysByName.TryAdd(KeyName(key), key);
				}
			}
			if (!keysByName.TryGetValue(name, out KeyCode found))
			{
				throw new ArgumentException("Input Key named: " + name + " is unknown");
			}
			return found;
		}

		/// <summary>Unity's name of a key: "a", "0", "f5", "up", "left shift", "joystick 1 button 0".</summary>
		private static string KeyName(KeyCode key)
		{
			string code = key.ToString();
			if (key >= KeyCode.Alpha0 && key <= KeyCode.Alpha9)
			{
				return code.Substring("Alpha".Length);
			}
			if (key >= KeyCode.F1 && key <= KeyCode.F15)
			{
				return code.ToLowerInvariant();
			}
			if (key >= KeyCode.UpArrow && key <= KeyCode.LeftArrow)
			{
				return code.Substring(0, code.Length - "Arrow".Length).ToLowerInvariant();
			}
			return Regex.Replace(code, "(?<=[a-z])(?=[A-Z0-9])|(?<=[0-9])(?=[A-Z])", " ").ToLowerInvariant();
		}
	}
}
