// Stand-in for Unity's UnityEngine.Screen and Resolution (engine not available here): a 1920x1080
// full-screen display whose size and mode the code can change. As the player does, it keeps the
// last size and mode in PlayerPrefs and opens with them at the next start.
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
		private const string WidthKey = "ScreenWidth";
		private const string HeightKey = "ScreenHeight";
		private const string FullScreenKey = "ScreenFullScreen";
		private static bool loaded;
		private static int currentWidth;
		private static int currentHeight;
		private static bool currentFullScreen;

		public static int width { get { Load(); return currentWidth; } }

		public static int height { get { Load(); return currentHeight; } }

		public static bool fullScreen
		{
			get { Load(); return currentFullScreen; }
			set { SetResolution(width, height, value); }
		}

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
			loaded = true;
			currentWidth = newWidth;
			currentHeight = newHeight;
			currentFullScreen = newFullScreen;
			PlayerPrefs.SetInt(WidthKey, newWidth);
			PlayerPrefs.SetInt(HeightKey, newHeight);
			PlayerPrefs.SetInt(FullScreenKey, newFullScreen ? 1 : 0);
		}

		/// <summary>The size and mode kept from the last run, else 1920x1080 full screen.</summary>
		private static void Load()
		{
			if (loaded) return;
			loaded = true;
			currentWidth = PlayerPrefs.GetInt(WidthKey, 1920);
			currentHeight = PlayerPrefs.GetInt(HeightKey, 1080);
			currentFullScreen = PlayerPrefs.GetInt(FullScreenKey, 1) == 1;
		}

		internal static void Reset()
		{
			loaded = false;
			autorotateToPortrait = autorotateToPortraitUpsideDown = true;
			autorotateToLandscapeLeft = autorotateToLandscapeRight = true;
		}
	}
}
