// Stand-in for Unity's UnityEngine.Screen and Resolution (engine not available here): a 1920x1080
// full-screen display whose size and mode the code can change.
namespace UnityEngine
{
	public struct Resolution
	{
		public int width;
		public int height;

		public override string ToString()
		{
			return width + " x " + height;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; }

		public static int height { get; private set; }

		public static bool fullScreen { get; set; }

		public static bool autorotateToPortrait { get; set; }

		public static bool autorotateToPortraitUpsideDown { get; set; }

		public static bool autorotateToLandscapeLeft { get; set; }

		public static bool autorotateToLandscapeRight { get; set; }

		/// <summary>The display's modes, smallest first (the largest is last, as on desktop).</summary>
		public static Resolution[] resolutions
		{
			get
			{
				return new[]
				{
					new Resolution { width = 1280, height = 720 },
					new Resolution { width = 1600, height = 900 },
					new Resolution { width = 1920, height = 1080 },
				};
			}
		}

		static Screen()
		{
			Reset();
		}

		public static void SetResolution(int newWidth, int newHeight, bool newFullScreen)
		{
			width = newWidth;
			height = newHeight;
			fullScreen = newFullScreen;
		}

		internal static void Reset()
		{
			SetResolution(1920, 1080, true);
			autorotateToPortrait = autorotateToPortraitUpsideDown = true;
			autorotateToLandscapeLeft = autorotateToLandscapeRight = true;
		}
	}
}
