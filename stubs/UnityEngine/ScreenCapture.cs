// Stand-in for Unity's UnityEngine.ScreenCapture (engine not available here): writes a blank
// one-pixel PNG where a screenshot is asked for.
using System;
using System.IO;

namespace UnityEngine
{
	public static class ScreenCapture
	{
		private const string BlankPng =
			"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==";

		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(filename, Convert.FromBase64String(BlankPng));
		}
	}
}
